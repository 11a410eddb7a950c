/*
 * Adds, edits, removes and lists Review rows through one Entity Framework context. Each repository
 * instance creates that context and all its methods share it, so the caller must dispose the
 * repository when done. Each write method looks the row up by key, saves, and reports success as a
 * bool. Any exception is caught and turned into false instead of being thrown.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;

namespace DrasaVex.DAL
{
    public class ReviewRepository : IDisposable
    {
        private ALVETRAContext db = new ALVETRAContext();
        public ReviewRepository()
        {
        }
        public bool Add_Update(Review model)
        {
            bool result = false;
            try
            {
                // A null result means no row has this key, so the model is inserted; otherwise the
                // row tracked by the context is edited in place.
                Review _review = db.Reviews.Find(model.Reviewid);

                if (_review == null)
                {
                    // A new review starts with no image name; an image is attached later through
                    // Upload_Image with the saved Reviewid.
                    model.Imagename = "";
                    db.Reviews.Add(model);
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    // Only these four fields are copied, so the stored Imagename is kept on edit
                    // whatever the incoming model carries.
                    _review.Name = model.Name;
                    _review.Company = model.Company;
                    _review.Text = model.Text;
                    _review.Order = model.Order;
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
        public bool Delete(int reviewid)
        {
            bool result = false;
            try
            {
                Review _rev = db.Reviews.Find(reviewid);
                // A missing key returns false, the same as a failed save, so callers cannot tell
                // the two apart.
                if (_rev != null)
                {
                    db.Reviews.Remove(_rev);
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
        public bool Upload_Image(int reviewid, string imagename)
        {
            bool result = false;
            try
            {
                Review _rev = db.Reviews.Find(reviewid);
                if (_rev != null)
                {
                    // Only the image name changes; the other fields stay as stored.
                    _rev.Imagename = imagename;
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
        public List<Review> Get_Reviews()
        {
            // Loads every review with no filter and no sort, so Order is not applied here.
            return db.Reviews.ToList();
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
