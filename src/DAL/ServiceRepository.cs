/*
 * Stores and edits services and their images through one Entity Framework context that the
 * repository creates and frees in Dispose, so a caller should wrap each instance in a using block.
 * Each write method looks the row up by key, inserts or changes it, calls SaveChanges and turns
 * any exception into a failure value of 0, false or the default cover name. Creating a service
 * gives it a URL slug from its name and a placeholder cover. Upload_CoverImage later replaces that
 * cover, and image rows are handled by their own methods.
 */
using DrasaVex.ExtensionMethods;
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    public class ServiceRepository : IDisposable
    {
        /// <summary>
        /// Owned by this instance. Every method shares it, so entities it loads stay tracked until
        /// Dispose.
        /// </summary>
        ALVETRAContext context;

        public ServiceRepository()
        {
            context = new ALVETRAContext();
        }

        /// <summary>
        /// Upsert keyed on Serviceid. It returns the saved id, or 0 when anything throws.
        /// </summary>
        public int Add_Update(Service model)
        {
            int result = 0;
            try
            {

                Service service = context.Services.Find(model.Serviceid);
                if (service == null)
                { 
                    // The slug is made from the trimmed name, so surrounding spaces do not reach
                    // the URL.
                    model.Seourl = model.Name.Trim().To_Seo_Url();
                    model.Coverimagename = "noproject.jpg";

                    context.Services.Add(model);
                    context.SaveChanges();
                    // This is read after SaveChanges so that a key generated by the store is
                    // returned for a new row.
                    result = model.Serviceid;
                }
                else
                {
                    // Every editable field is copied except Coverimagename, which only
                    // Upload_CoverImage changes on an existing service.
                    service.Name = model.Name.Trim();
                    service.Seourl = model.Name.Trim().To_Seo_Url();
                    service.Servicecategoryid = model.Servicecategoryid;
                    service.Ikonid = model.Ikonid;
                    service.Ikonname = model.Ikonname?.Trim();
                    service.Header = model.Header?.Trim();
                    service.Longdesc = model.Longdesc?.Trim();
                    service.Order = model.Order;
                    service.Shortdesc = model.Shortdesc?.Trim();
                    service.Title = model.Title;
                    service.Keyword = model.Keyword;
                    service.Desc = model.Desc;
                    context.SaveChanges();
                    result = model.Serviceid;
                }
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Removes the service together with its image rows. It is true only when SaveChanges
        /// reports at least one affected row.
        /// </summary>
        public bool Delete(int serviceid)
        {
            bool result = false;
            try
            {
                Service service = context.Services.Find(serviceid);
                if (service != null)
                {
                    var serviceimages = from a in context.Serviceimages where a.Serviceid == serviceid select a;

                    if (serviceimages != null)
                    {
                        // The image rows are marked for removal before the service, and both go
                        // out in the single SaveChanges below.
                        context.Serviceimages.RemoveRange(serviceimages);
                    }

                    context.Services.Remove(service);
                    int updated = context.SaveChanges();
                    result = updated == 0 ? false : true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
         
        public Service Get_Service(int serviceid)
        {
            return context.Services.Find(serviceid);
        }

        public List<Service> Get_Services()
        {
            return context.Services.Include("Servicecategory").ToList();
        }

        public List<ServiceCategory> Get_All_ServiceCategories()
        {
            return context.Servicecategories.ToList();
        }

        public List<Ikon> Get_Ikons()
        {
            return context.Ikons.ToList();
        }

        /// <summary>
        /// Upsert keyed on Imageid. An existing image only gets a new file name; otherwise the
        /// whole model is added.
        /// </summary>
        public bool Upload_ServiceImage(ServiceImage model)
        {
            bool result = false;
            try
            {
                ServiceImage image = context.Serviceimages.Find(model.Imageid);
                if (image != null)
                {
                    image.Imagename = model.Imagename; 
                    int updated = context.SaveChanges();
                    result = (updated >0);
                }
                else
                {
                    context.Serviceimages.Add(model);
                    int updated = context.SaveChanges();
                    result = (updated > 0);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// It returns the name now stored. If the service is missing or saving fails, it returns
        /// the placeholder, so the caller always has a file name to show.
        /// </summary>
        public string Upload_CoverImage(int serviceid, string coverimagename)
        {
            string result = "noproject.jpg";
            try
            {
                Service service = context.Services.Find(serviceid);
                if (service != null)
                {
                    service.Coverimagename = coverimagename;
                    context.SaveChanges();
                    result = coverimagename;
                }
            }
            catch (Exception)
            {
                result = "noproject.jpg";
            }

            return result;
        }
        public List<ServiceImage> Get_ServiceImages(int serviceid)
        {
            return context.Serviceimages.Where(a => a.Serviceid == serviceid).ToList();
        }

        public bool Del_ServiceImage(int imageid)
        {
            bool result = false;
            try
            {
               // The image is looked up with a query on Imageid rather than Find, but the result
               // is the same single row or null.
               ServiceImage image =context.Serviceimages.Where(a => a.Imageid == imageid).FirstOrDefault();
                if(image != null)
                {
                    context.Serviceimages.Remove(image);
                    context.SaveChanges();
                    // This is true once SaveChanges returns without throwing; the affected-row
                    // count is not checked.
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        #region IDisposable Support

        public void Dispose()
        {
            context.Dispose();
        }
         
        #endregion
    }
}
