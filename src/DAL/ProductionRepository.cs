/*
 * Maintains productions, their images and read-only lists of categories and icons, all through one
 * context owned by the instance from constructor to Dispose. Add_Update inserts or edits a
 * production and returns its id, while the image methods add, rename, unflag or remove
 * ProductionImage rows tied to a Productionid. Deleting a production removes its images in the
 * same save. Write methods catch every exception and return 0 or false, so callers see only
 * success or failure.
 */
namespace DrasaVex.DAL
{
    using DrasaVex.Models;
    using DrasaVex.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;

    public class ProductionRepository : IDisposable
    {
        private ALVETRAContext context;

        public ProductionRepository()
        {
            context = new ALVETRAContext();
        }


        /// <summary>
        /// Returns the production id on success and 0 when anything throws; a null Name throws on
        /// Trim inside the try, so it also gives 0.
        /// </summary>
        public int Add_Update(Production model)
        {
            int retval = 1;
            try
            {
                var item = context.Productions.Find(model.Productionid);
                if (item == null)
                {
                    // Seourl is rebuilt from the trimmed name in both branches, so a name of "
                    // Steel Frame " is passed to To_Seo_Url as "Steel Frame".
                    model.Seourl = model.Name.Trim().To_Seo_Url();
                    context.Productions.Add(model);
                    context.SaveChanges();
                    // Read after SaveChanges, so this is the key the model holds once the insert
                    // is saved.
                    retval = model.Productionid;
                }
                else
                {
                    // Only the listed fields are copied onto the tracked entity; optional text is
                    // trimmed through ?. so null stays null, while Title, Keyword and Desc are
                    // copied as given.
                    item.Name = model.Name.Trim();
                    item.Seourl = model.Name.Trim().To_Seo_Url();
                    item.Productioncategoryid = model.Productioncategoryid;
                    item.Ikonid = model.Ikonid;
                    item.Ikonname = model.Ikonname?.Trim();
                    item.Header = model.Header?.Trim();
                    item.Longdesc = model.Longdesc?.Trim();
                    item.Order = model.Order;
                    item.Shortdesc = model.Shortdesc?.Trim();
                    item.Title = model.Title;
                    item.Keyword = model.Keyword;
                    item.Desc = model.Desc;

                    context.SaveChanges();
                    retval = model.Productionid;
                }
            }
            catch (Exception)
            {
                retval = 0;
            }
            return retval;
        }


        public bool Delete(int productionid)
        {
            bool retval = false;
            try
            {
                var item = context.Productions.Find(productionid);
                if (item != null)
                {
                    // The production's images are queued for removal together with the production,
                    // and the single SaveChanges below writes both.
                    var imagelist = context.Productionimages.Where(k => k.Productionid == productionid);
                    if (imagelist != null)
                    {
                        context.Productionimages.RemoveRange(imagelist);
                    }

                    context.Productions.Remove(item);
                    context.SaveChanges();
                    retval = true;
                }
                else
                {
                    retval = false;
                }
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }

        

        public Production Get_Production(int productionid)
        {
            // Returns null when no production has this id.
            return context.Productions.Find(productionid);
        }


        public List<Production> Get_Productions()
        {
            // Each production comes with its Ikon loaded.
            return context.Productions.Include("Ikon").ToList();
        }


        public List<ProductionCategory> Get_All_ProductionCategories()
        {
            return context.Productioncategories.ToList();
        }

        public List<Ikon> Get_Ikons()
        {           
            return context.Ikons.ToList();
        }



        public bool Upload_ProductionImage(ProductionImage model)
        {
            bool retval = false;
            try
            {
                // An existing image id only gets its Imagename replaced; any other id adds the
                // whole model as a new row.
                var item = context.Productionimages.Find(model.Imageid);
                if (item != null)
                {
                    item.Imagename=model.Imagename;
                    context.SaveChanges();
                    retval = true;
                }
                else
                {
                    context.Productionimages.Add(model);
                    context.SaveChanges();
                    retval = true;
                }
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }


        public bool DeleteDefaultImages(int productionid, int type)
        {
            bool retval = false;
            try
            {
                // Clears the cover flag on this production's images of the given type and sets
                // their type to -1; returns true even when none match.
                var covers = context.Productionimages.Where(a => a.Productionid == productionid && a.IscapImage == true && a.IscapImageType == type).ToList();
                foreach (var cover in covers)
                {
                    cover.IscapImage = false;
                    cover.IscapImageType = -1;
                }
                context.SaveChanges();
                retval = true;
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }


        public List<ProductionImage> Get_ProductionImages(int productionid)
        {
            return context.Productionimages.Where( a => a.Productionid == productionid).ToList();
        }


        public bool Del_ProductionImage(int imageid)
        {
            bool retval = false;
            try
            {
                // An unknown id leaves retval false without an exception.
                ProductionImage model=context.Productionimages.Where( a => a.Imageid == imageid).FirstOrDefault();
                if (model != null)
                {
                    context.Productionimages.Remove(model);
                    context.SaveChanges();
                    retval = true;
                }
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }


        public void Dispose()
        {
            context.Dispose();
        }

       
    }
}
