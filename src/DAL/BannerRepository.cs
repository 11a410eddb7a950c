/*
 * Adds, updates, reorders, deletes and lists banner images through one owned context. Each write
 * finds the row by key with Find, changes or adds it and saves at once. Any exception becomes a
 * false return instead of being thrown. Listing sorts by Order, so the Order values set here
 * decide the display sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.DAL
{
    public class BannerRepository : IDisposable
    {
        private ALVETRAContext context;

        public BannerRepository()
        {
            context = new ALVETRAContext();
        }

        /// <summary>
        /// Upsert keyed on Imageid. An existing row gets only Imagename and Order from model, and
        /// its other fields are kept. A key that matches no row, such as 0 when there is no row 0,
        /// inserts model itself.
        /// </summary>
        public bool Banner_Add_Update(BannerImage model)
        {
            bool result = true;
            try
            {

                var Banner = context.Banners.Find(model.Imageid);

                if (Banner != null)
                {
                    Banner.Imagename = model.Imagename;
                    Banner.Order = model.Order;

                    context.SaveChanges();
                    result = true;
                }
                else
                {
                    context.Banners.Add(model);
                    context.SaveChanges();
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
        /// Returns false when no banner has this id as well as when the save fails.
        /// </summary>
        public bool Banner_Delete(int imageid)
        {
            bool result = false;
            try
            {

                var Banner = context.Banners.Find(imageid);

                if (Banner != null)
                {
                    context.Banners.Remove(Banner);
                    context.SaveChanges();
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;

        }
        public List<BannerImage> Get_Banners()
        {
            return context.Banners.OrderBy(x => x.Order).ToList();
        }

        /// <summary>
        /// Only this banner's Order changes and the others are not renumbered. Two banners can
        /// therefore share an Order, and Get_Banners then gives them no fixed relative order.
        /// </summary>
        public bool Banner_Changeorder(int imageid, int order)
        {
            bool result = false;
            try
            {

                var Banner = context.Banners.Find(imageid);

                if (Banner != null)
                {
                    Banner.Order = order;
                    context.SaveChanges();
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;

        }


        public void Dispose()
        {
            context.Dispose();
        }
    }
}
