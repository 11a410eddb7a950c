/*
 * Inserts, edits, removes and lists production categories through a context owned by each
 * repository instance and released by Dispose. Add_Update chooses insert or update by whether the
 * key is found, and sets Seourl from the Name on both paths. Delete removes only a row that
 * exists. Every write method reports a missing row or any exception as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    using DrasaVex.ExtensionMethods;
    using DrasaVex.Models;

    public class ProductionCategoryRepository : IDisposable
    {
        private ALVETRAContext db;

        public ProductionCategoryRepository()
        {
            this.db = new ALVETRAContext();
        }

        public bool Add_Update(ProductionCategory model)
        {
            bool result = false;

            try
            {
                ProductionCategory dbProductionCategory = this.db.Productioncategories.Find(model.Productioncategoryid);

                if (dbProductionCategory == null)
                {
                    // A null Name throws here, and the catch turns that into a false result with
                    // nothing saved.
                    model.Seourl = model.Name.Trim().To_Seo_Url();

                    this.db.Productioncategories.Add(model);

                    this.db.SaveChanges();

                    result = true;
                }
                else
                {
                    // Fields are copied onto the tracked row instead of attaching the model, so
                    // any column not listed here keeps its stored value.
                    dbProductionCategory.Name = model.Name.Trim();
                    dbProductionCategory.Seourl = model.Name.To_Seo_Url();
                    dbProductionCategory.Order = model.Order;
                    dbProductionCategory.Showinmainpage = model.Showinmainpage;

                    this.db.SaveChanges();

                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public bool Delete(int productioncategoryid)
        {
            bool result = false;

            try
            {
                ProductionCategory dbProductionCategory = this.db.Productioncategories.Find(productioncategoryid);

                if (dbProductionCategory != null)
                {
                    this.db.Productioncategories.Remove(dbProductionCategory);

                    this.db.SaveChanges();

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

        public List<ProductionCategory> Get_All()
        {
            // ToList runs the query immediately, in ascending Order, so the caller gets a finished
            // list.
            return this.db.Productioncategories.OrderBy(x => x.Order).ToList();
        }

        public void Dispose()
        {
            this.db.Dispose();
        }
    }
}
