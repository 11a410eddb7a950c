/*
 * Reads and writes projects and the rows hung off them (detail sections and images) through one
 * Entity Framework context that the repository creates and owns until Dispose. Most write methods
 * are upserts: they look up the row by key with Find, insert the model if nothing is found,
 * otherwise copy selected fields onto the tracked row, then call SaveChanges. Write methods do not
 * throw; they turn any exception into a sentinel return value (-2, false or an empty string), so
 * callers must check the result. Lists such as services and categories are loaded whole for
 * pickers.
 */
namespace DrasaVex.DAL
{
    using DrasaVex.ExtensionMethods;
    using DrasaVex.Models;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Web;

    public class ProjectRepository : IDisposable
    {
        /// <summary>
        /// Shared by every method and released only in Dispose, so tracked entities persist across
        /// calls on the same instance.
        /// </summary>
        private ALVETRAContext db;

        public ProjectRepository()
        {
            this.db = new ALVETRAContext();
        }
        /// <summary>
        /// Returns the project id on success and -2 on any failure, including a null Name, since
        /// Name is trimmed without a null check.
        /// </summary>
        public int Add_Update(Project model)
        {
            int result = -2;
            try
            {
                var proj = db.Projects.Find(model.Projectid);
                if(proj == null)
                {
                    // The SEO url is always derived from the trimmed name, so renaming a project
                    // on update also changes its url.
                    model.Seourl = model.Name.Trim().To_Seo_Url();
                    // New projects start without a cover image and not completed;
                    // Upload_CoverImage sets the cover later.
                    model.Coverimagename = "";
                    model.Completed = false;
                    db.Projects.Add(model);
                    db.SaveChanges();
                    // SaveChanges has filled in the store-generated key by this point, so the
                    // caller receives the new id.
                    result = model.Projectid;
                }
                else
                {
                    // Coverimagename is deliberately not copied, so an edit keeps the existing
                    // cover image; Title, Keyword and Desc are stored untrimmed.
                    proj.Completed = model.Completed;
                    proj.Name = model.Name.Trim();
                    proj.Seourl = model.Name.Trim().To_Seo_Url();
                    proj.Projectcategoryid = model.Projectcategoryid;
                    proj.Serviceid = model.Serviceid;
                    proj.Header = model.Header?.Trim();
                    proj.Longdesc = model.Longdesc?.Trim();
                    proj.Order = model.Order;
                    proj.Shortdesc = model.Shortdesc?.Trim();
                    proj.Title = model.Title;
                    proj.Keyword = model.Keyword;
                    proj.Desc = model.Desc;
                    db.SaveChanges();
                    result = model.Projectid;
                }
            }
            catch (Exception)
            {
                result = -2;
            }
            return result;
        }
        /// <summary>
        /// Returns true when the project was removed or did not exist, for example Delete(5) with
        /// no project 5 still gives true.
        /// </summary>
        public bool Delete(int projectid)
        {
            var result = false;
            try
            {
                var proj = db.Projects.Find(projectid);
                if(proj != null)
                {
                    // Details and images are marked for removal before the project, and a single
                    // SaveChanges commits them together.
                    var projd = db.Projectdetails.Where(x => x.Projectid == projectid);
                    if(projd != null)
                        db.Projectdetails.RemoveRange(projd);
                    var projimg = db.Projectimages.Where(x => x.Projectid == projectid).ToList();
                    if(projimg != null)
                        db.Projectimages.RemoveRange(projimg);
                    db.Projects.Remove(proj);
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns null when no project has the id, but a new empty Project if the lookup throws.
        /// </summary>
        public Project Get_Project(int projectid)
        {
            try
            {
                return db.Projects.Find(projectid);
            }
            catch(Exception)
            {
                return new Project();
            }
        }
        public List<Project> Get_Projects()
        {
            // Eager-loads each project's category so callers can read it after the query returns.
            return db.Projects.Include("Projectcategory").ToList();
        }
        public List<Service> Get_AllServices()
        {
            return db.Services.ToList();
        }
        public List<ProjectCategory> Get_All_ProjectCategories()
        {
            return db.Projectcategories.ToList();
        }
        public List<ServiceCategory> Get_All_ServiceCategories()
        {
            var categories = db.Servicecategories.ToList();
            try
            {
                categories = db.Servicecategories.ToList();
            }
            catch (Exception)
            {
                categories = new List<ServiceCategory>();
            }
            return categories;
        }
        
        /// <summary>
        /// Upsert keyed by Imageid; on update only Imagename changes, so the image stays attached
        /// to its original project.
        /// </summary>
        public bool Upload_ProjectImage(ProjectImage model)
        {
            var result = false;
            try
            {
                var modl = db.Projectimages.Find(model.Imageid);
                if(modl != null)
                {
                    modl.Imagename = model.Imagename;
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    db.Projectimages.Add(model);
                    db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the stored file name on success, or an empty string when the project is missing
        /// or saving fails.
        /// </summary>
        public string Upload_CoverImage(int projectid, string coverimagename)
        {
            var result = "";
            try
            {
                var proj = db.Projects.Find(projectid);
                if(proj != null)
                {
                    proj.Coverimagename = coverimagename;
                    db.SaveChanges();
                    result = coverimagename;
                }
            }
            catch(Exception)
            {
                result = "";
            }
            return result;
        }
        public List<ProjectImage> Get_ProjectImages(int projectid)
        {
            return db.Projectimages.Where(x => x.Projectid == projectid).ToList();
        }
        /// <summary>
        /// Returns false both when the image id is unknown and when removal fails.
        /// </summary>
        public bool Del_ProjectImage(int imageid)
        {
            var result = false;
            try
            {
                var img = db.Projectimages.Find(imageid);
                if(img != null)
                {
                    db.Projectimages.Remove(img);
                    db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Upsert keyed by Projectdetailid; an update changes only Header, Content and Order, never
        /// which project the detail belongs to.
        /// </summary>
        public bool Projectdetail_Add_Update(ProjectDetail model)
        {
            var result = false;
            try
            {
                var projdetail = db.Projectdetails.Find(model.Projectdetailid);
                if(projdetail == null)
                {
                    db.Projectdetails.Add(model);
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    projdetail.Header = model.Header?.Trim();
                    projdetail.Content = model.Content?.Trim();
                    projdetail.Order = model.Order;
                    db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Returns false for an unknown id as well as on failure.
        /// </summary>
        public bool Projectdetail_delete(int projectdetailid)
        {
            var result = false;
            try
            {
                var projd = db.Projectdetails.Find(projectdetailid);
                if(projd != null)
                {
                    db.Projectdetails.Remove(projd);
                    db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }
        public List<ProjectDetail> Get_ProjectDetails(int projectid)
        {
            var result = new List<ProjectDetail>();
            try
            {
                // Ascending Order gives the display sequence of a project's sections; a failed
                // query yields an empty list.
                result = db.Projectdetails.Where(x => x.Projectid == projectid).OrderBy(y => y.Order).ToList();
            }
            catch(Exception)
            {
                result = new List<ProjectDetail>();
            }
            return result;
        }
        /// <summary>
        /// Disposes the owned context; the repository must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
