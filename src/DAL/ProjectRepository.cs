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
        private ALVETRAContext db;

        public ProjectRepository()
        {
            this.db = new ALVETRAContext();
        }
        public int Add_Update(Project model)
        {
            int result = -2;
            try
            {
                var proj = db.Projects.Find(model.Projectid);
                if(proj == null)
                {
                    model.Seourl = model.Name.Trim().To_Seo_Url();
                    model.Coverimagename = "";
                    model.Completed = false;
                    var project = db.Projects.Add(model);
                    var rc = db.SaveChanges();
                    result = model.Projectid;
                }
                else
                {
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
                    var rc = db.SaveChanges();
                    result = model.Projectid;
                }
            }
            catch (Exception e)
            {
                var mes = e.Message.ToString();
                result = -2;
            }
            return result;
        }
        public bool Delete(int projectid)
        {
            var result = false;
            try
            {
                var proj = db.Projects.Find(projectid);
                if(proj != null)
                {
                    var projd = db.Projectdetails.Where(x => x.Projectid == projectid);
                    if(projd != null)
                        db.Projectdetails.RemoveRange(projd);
                    var projimg = db.Projectimages.Where(x => x.Projectid == projectid).ToList();
                    if(projimg != null)
                        db.Projectimages.RemoveRange(projimg);
                    var prdel = db.Projects.Remove(proj);
                    var rc = db.SaveChanges();
                    result = true;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                var mes = e.Message.ToString();
                result = false;
            }
            return result;
        }
        public Project Get_Project(int projectid)
        {
            try
            {
                var proj = db.Projects.Find(projectid);
                return proj;
            }
            catch(Exception e)
            {
                var msj = e.Message.ToString();
                return new Project();
            }
        }
        public List<Project> Get_Projects()
        {
            var projs = db.Projects.Include("Projectcategory").ToList();
            return projs;
        }
        public List<Service> Get_AllServices()
        {
            var services = db.Services.ToList();
            return services;
        }
        public List<ProjectCategory> Get_All_ProjectCategories()
        {
            var sectors = db.Projectcategories.ToList();
            return sectors;
        }
        public List<ServiceCategory> Get_All_ServiceCategories()
        {
            var pcats = db.Servicecategories.ToList();
            try
            {
                pcats = db.Servicecategories.ToList();
            }
            catch (Exception e)
            {
                pcats = new List<ServiceCategory>();
                var msg = e.Message.ToString();
            }
            return pcats;
        }
        
        public bool Upload_ProjectImage(ProjectImage model)
        {
            var result = false;
            try
            {
                var modl = db.Projectimages.Find(model.Imageid);
                if(modl != null)
                {
                    modl.Imagename = model.Imagename;
                    var rc = db.SaveChanges();
                    result = true;
                }
                else
                {
                    var img = db.Projectimages.Add(model);
                    var rc = db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception e)
            {
                var mesj = e.Message.ToString();
                result = false;
            }
            return result;
        }
        public string Upload_CoverImage(int projectid, string coverimagename)
        {
            var result = "";
            try
            {
                var proj = db.Projects.Find(projectid);
                if(proj != null)
                {
                    proj.Coverimagename = coverimagename;
                    var rs = db.SaveChanges();
                    result = coverimagename;
                }
            }
            catch(Exception e)
            {
                var mex = e.Message.ToString();
                result = "";
            }
            return result;
        }
        public List<ProjectImage> Get_ProjectImages(int projectid)
        {
            var projimgs = db.Projectimages.Where(x => x.Projectid == projectid).ToList();
            return projimgs;
        }
        public bool Del_ProjectImage(int imageid)
        {
            var result = false;
            try
            {
                var img = db.Projectimages.Find(imageid);
                if(img != null)
                {
                    var imgd = db.Projectimages.Remove(img);
                    var rs = db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception e)
            {
                var hat = e.Message.ToString();
                result = false;
            }
            return result;
        }
        public bool Projectdetail_Add_Update(ProjectDetail model)
        {
            var result = false;
            try
            {
                var projdetil = db.Projectdetails.Find(model.Projectdetailid);
                if(projdetil == null)
                {
                    var pr = db.Projectdetails.Add(model);
                    var rc = db.SaveChanges();
                    result = true;
                }
                else
                {
                    projdetil.Header = model.Header?.Trim();
                    projdetil.Content = model.Content?.Trim();
                    projdetil.Order = model.Order;
                    var rc = db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception e)
            {
                var mesaj = e.Message.ToString();
                result = false;
            }
            return result;
        }
        public bool Projectdetail_delete(int projectdetailid)
        {
            var result = false;
            try
            {
                var projd = db.Projectdetails.Find(projectdetailid);
                if(projd != null)
                {
                    var deled = db.Projectdetails.Remove(projd);
                    var rs = db.SaveChanges();
                    result = true;
                }
            }
            catch(Exception e)
            {
                var hhh = e.Message.ToString();
                result = false;
            }
            return result;
        }
        public List<ProjectDetail> Get_ProjectDetails(int projectid)
        {
            var result = new List<ProjectDetail>();
            try
            {
                result = db.Projectdetails.Where(x => x.Projectid == projectid).OrderBy(y => y.Order).ToList();
            }
            catch(Exception e)
            {
                var dhh = e.Message.ToString();
                result = new List<ProjectDetail>();
            }
            return result;
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
