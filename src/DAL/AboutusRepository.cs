/*
 * Reads and writes the about-us content through one ALVETRAContext. The context is opened in the
 * constructor and released in Dispose. It covers the single about-us row with key 1, its gallery
 * images, the why-us entries and the staff list, and why-us entries and staff come back sorted by
 * their Order field. Each write first finds the tracked row by key, then adds a row, copies values
 * onto it or removes it, and calls SaveChanges, reporting success as a bool. Any exception is
 * caught and becomes false, so callers never see error detail.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.DAL
{
    public class AboutusRepository : IDisposable
    {
        /// <summary>
        /// Created once per repository and shared by every method, so entities found in one call
        /// stay tracked for later calls until Dispose releases the context.
        /// </summary>
        private ALVETRAContext db;

        public AboutusRepository()
        {
            db = new ALVETRAContext();
        }

        public Aboutus Getaboutus()
        {
            // The about-us content is kept as the row with key 1, so this returns that row, or
            // null when it does not exist.
            return db.Aboutuses.Find(1);
        }

        public bool Add_Update(Aboutus model)
        {
            bool result = false;
            try
            {
                var aboutus = db.Aboutuses.Find(1);
                // Forcing the key to 1 means SetValues copies the same key onto the tracked row
                // and does not try to change it.
                model.Aboutusid = 1;
                // Carries the stored image name over, so saving the text never clears the image.
                // If row 1 is missing, aboutus is null here, and the thrown exception ends in
                // false.
                model.Imagename = aboutus.Imagename;
                db.Entry(aboutus).CurrentValues.SetValues(model);
                db.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public List<AboutusImage> Get_Aboutusimages()
        {
            return db.Aboutusimages.ToList();
        }

        public bool Upload_AboutusImage(AboutusImage model)
        {
            bool result = false;
            try
            {
                // This is an upsert by Imageid: an existing image gets only its new file name,
                // while an id with no row, such as 0, adds model as a new row.
                var image = db.Aboutusimages.Find(model.Imageid);
                if (image != null)
                {
                    image.Imagename = model.Imagename;
                }
                else
                {
                    db.Aboutusimages.Add(model);
                }
                db.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool Del_Aboutusimage(int imageid)
        {
            bool result = false;
            try
            {
                // Returns false both when no image has this id and when the delete throws, so the
                // caller cannot tell the two cases apart.
                var image = db.Aboutusimages.Find(imageid);
                if (image != null)
                {
                    db.Aboutusimages.Remove(image);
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

        public List<Whyus> Get_Whyuses()
        {
            return db.Whyuses.OrderBy(x => x.Order).ToList();
        }

        public bool Whyus_Add_Update(Whyus model)
        {
            bool result = false;
            try
            {
                // Find on Whyusid decides between add and update; an id with no row, such as 0,
                // inserts model exactly as given.
                var whyus = db.Whyuses.Find(model.Whyusid);
                if (whyus == null)
                {
                    db.Whyuses.Add(model);
                }
                else
                {
                    db.Entry(whyus).CurrentValues.SetValues(model);
                }
                db.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool Del_Whyus(int whyusid)
        {
            bool result = false;
            try
            {
                var whyus = db.Whyuses.Find(whyusid);
                if (whyus != null)
                {
                    db.Whyuses.Remove(whyus);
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

        public List<Personel> Get_Personels()
        {
            return db.Personels.OrderBy(x => x.Order).ToList();
        }

        public bool Personel_Add_Update(Personel model)
        {
            bool result = false;
            try
            {
                var personel = db.Personels.Find(model.Personelid);
                if (personel == null)
                {
                    db.Personels.Add(model);
                }
                else
                {
                    // Keeps the stored file name, so an edit that leaves Imagename empty does not
                    // clear the photo. Personel_Imageupload is the method here that sets it.
                    model.Imagename = personel.Imagename;
                    db.Entry(personel).CurrentValues.SetValues(model);
                }
                db.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool Personel_Delete(int personelid)
        {
            bool result = false;
            try
            {
                var personel = db.Personels.Find(personelid);
                if (personel != null)
                {
                    db.Personels.Remove(personel);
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

        public bool Personel_Imageupload(int personelid, string imagename)
        {
            bool result = false;
            try
            {
                var personel = db.Personels.Find(personelid);
                if (personel != null)
                {
                    // Changing the tracked entity is enough for SaveChanges to write this one
                    // changed field.
                    personel.Imagename = imagename;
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

        public void Dispose()
        {
            db.Dispose();
        }
    }
}
