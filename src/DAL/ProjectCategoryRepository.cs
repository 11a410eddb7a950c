/*
 * Keeps project categories in step with the database through a context created for each repository
 * instance and released by Dispose. Add_Update inserts when Find returns nothing, setting Seourl
 * from the trimmed Name. Otherwise it updates Name, Seourl, Order and Showinmainpage on the stored
 * row. Delete and Add_Update return false instead of throwing, whether the row is missing or
 * saving fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    using DrasaVex.ExtensionMethods;
    using DrasaVex.Models;

    public class ProjectCategoryRepository : IDisposable
    {
        private ALVETRAContext db;

        public ProjectCategoryRepository()
        {
            this.db = new ALVETRAContext();
        }

        public bool Add_Update(ProjectCategory model)
        {
            bool result = false;

            try
            {
                ProjectCategory dbProjectCategory = this.db.Projectcategories.Find(model.Projectcategoryid);

                if (dbProjectCategory == null)
                {
                    model.Seourl = model.Name.Trim().To_Seo_Url();

                    this.db.Projectcategories.Add(model);

                    this.db.SaveChanges();

                    result = true;
                }
                else
                {
                    dbProjectCategory.Name = model.Name.Trim();
                    dbProjectCategory.Seourl = model.Name.To_Seo_Url();
                    dbProjectCategory.Order = model.Order;
                    dbProjectCategory.Showinmainpage = model.Showinmainpage;

                    // One SaveChanges writes all four changed fields together.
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

        public bool Delete(int projectcategoryid)
        {
            bool result = false;

            try
            {
                // A missing id gives false with no further database work, the same result as a
                // failed save.
                ProjectCategory dbProjectCategory = this.db.Projectcategories.Find(projectcategoryid);

                if (dbProjectCategory != null)
                {
                    this.db.Projectcategories.Remove(dbProjectCategory);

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

        public List<ProjectCategory> Get_All()
        {
            // The list is sorted by ascending Order; this query fixes no order among rows with
            // equal Order values.
            return this.db.Projectcategories.OrderBy(x => x.Order).ToList();
        }

        public void Dispose()
        {
            this.db.Dispose();
        }
    }
}
