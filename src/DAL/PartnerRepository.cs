/*
 * Inserts, renames, lists and deletes PartnerImage rows in the Partners set. Each change is saved
 * right away through the single context the repository owns until Dispose. Failures in adding,
 * updating and deleting come back as false, not as exceptions.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.DAL
{
    public class PartnerRepository : IDisposable
    {
        ALVETRAContext db = null;

        public PartnerRepository()
        {
            db = new ALVETRAContext();
        }

        public bool Partner_Add_Update(DrasaVex.Models.PartnerImage model)
        {
            var status = false;
            try
            {
               
                // This is an upsert keyed on Imageid. An existing row gets only its Imagename
                // replaced, and the model's other values are ignored. An id that is not found adds
                // the whole model as a new row.
                var _partner = db.Partners.Find(model.Imageid);

                if (_partner != null)
                {
                    _partner.Imagename = model.Imagename;
                    db.SaveChanges();
                    status = true;
                }
                else
                {
                    db.Partners.Add(model);
                    db.SaveChanges();
                    status = true;
                }
               
            }
            catch (Exception)
            {

                status = false;
            }

            return status;
        }

        public bool Partner_Delete(int imageid)
        {
            var status = false;
            try
            {
                var _partner = db.Partners.Find(imageid);

                // An id that does not exist skips SaveChanges and leaves status false.
                if (_partner != null)
                {
                    db.Partners.Remove(_partner);
                    db.SaveChanges();
                    status = true;
                }

            }
            catch (Exception)
            {

                status = false;
            }

            return status;
        }

        public List<PartnerImage> Get_Partners()
        {

            // Returns every row with no ordering applied.
            return db.Partners.ToList();
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
