/*
 * Reads and writes service categories through one database context, which each repository instance
 * creates in its constructor and releases in Dispose, so all calls on one instance share that
 * context and the instance should be disposed after its last call. Add_Update inserts or edits a
 * category by key and fills its SEO url from the name, Delete removes one by key, and Get_All
 * lists them by their Order value. The write methods report success as a bool, returning false on
 * a missing row or on any exception.
 */
using DrasaVex.ExtensionMethods;
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    public class ServiceCategoryRepository : IDisposable
    {
        private ALVETRAContext db;

        public ServiceCategoryRepository()
        {
            this.db = new ALVETRAContext();
        }

        public bool Add_Update(ServiceCategory model)
        {
            bool result = false;
            try
            {
                // Find looks up the model's key, and when no stored row matches, the model is
                // treated as a new category and inserted as given.
                var data = db.Servicecategories.Find(model.Servicecategoryid);
                if (data == null)
                {
                    model.Seourl = model.Name.Trim().To_Seo_Url();
                    db.Servicecategories.Add(model);
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    data.Name = model.Name.Trim();
                    data.Seourl = model.Name.To_Seo_Url();
                    data.Order = model.Order;
                    data.Showinmainpage = model.Showinmainpage;
                    db.SaveChanges();
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool Delete(int servicecategoryid)
        {
            bool result = false;
            try
            {
                var data = db.Servicecategories.Find(servicecategoryid);
                if (data != null)
                {
                    db.Servicecategories.Remove(data);
                    db.SaveChanges();
                    result = true;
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

        public List<ServiceCategory> Get_All()
        {
            // Sorts ascending by Order, so the list follows the display order stored with each
            // category.
            return db.Servicecategories.OrderBy(i => i.Order).ToList();
        }

        public void Dispose()
        {
            db.Dispose();
        }
    }
}
