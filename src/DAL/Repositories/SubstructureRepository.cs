/*
 * Stores and edits substructure entries, each with a header, text, order and image name, through
 * one database context per repository instance that Dispose releases. Add_Update inserts a model
 * whose key is not found, and otherwise copies header, text and order onto the stored row while
 * leaving its image name as it was. Upload_Image sets that image name, but only on a row that
 * already exists. Each write returns true after SaveChanges succeeds and false on a missing row or
 * any exception, and Get_Substructures returns all entries sorted by Order.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    public class SubstructureRepository : IDisposable
    {
        private ALVETRAContext db;

        public SubstructureRepository()
        {
            this.db = new ALVETRAContext();
        }

        public bool Add_Update(Substructure model)
        {
            bool result = false;
            try
            {
                var data = db.Substructures.Find(model.Substructureid);
                if (data == null)
                {
                    db.Substructures.Add(model);
                    db.SaveChanges();
                    result = true;
                }
                else
                {
                    data.Header = model.Header;
                    data.Text = model.Text;
                    data.Order = model.Order;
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

        public bool Delete(int substructureid)
        {
            bool result = false;
            try
            {
                var data = db.Substructures.Find(substructureid);
                if (data != null)
                {
                    db.Substructures.Remove(data);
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

        public bool Upload_Image(int substructureid, string imagename)
        {
            bool result = false;
            try
            {
                // A missing key returns false without creating a row, so an entry must be saved
                // before its image name can be set.
                var data = db.Substructures.Find(substructureid);
                if (data == null)
                {
                    result = false;
                }
                else
                {
                    data.Imagename = imagename;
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

        public List<Substructure> Get_Substructures()
        {
            return db.Substructures.OrderBy(i => i.Order).ToList();
        }

        public void Dispose()
        {
            db.Dispose();
        }
    }
}
