/*
 * Stores, edits, removes and lists certificate rows through one context owned by each repository
 * instance. Add_Update inserts when the key is not found and otherwise copies editable fields onto
 * the stored row, while Delete and Upload_Image look the row up by id first. Every write method
 * turns a missing row or any thrown exception into false, so callers see only success or failure.
 * Dispose releases the shared context, so the instance must not be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    using DrasaVex.Models;

    public class CertificateRepository : IDisposable
    {
        /// <summary>
        /// Created in the constructor and released in Dispose; every method works through this same
        /// context.
        /// </summary>
        private ALVETRAContext db;

        public CertificateRepository()
        {
            this.db = new ALVETRAContext();
        }

        public bool Add_Update(Certificate model)
        {
            bool result = false;

            try
            {
                // Find returns the tracked row, so changing its properties below is enough for
                // SaveChanges to write them.
                Certificate dbCertificate = this.db.Certificates.Find(model.Certificateid);

                if (dbCertificate == null)
                {
                    this.db.Certificates.Add(model);

                    this.db.SaveChanges();

                    result = true;
                }
                else
                {
                    // Only Text and Order are copied, so an Imagename set earlier through
                    // Upload_Image survives an update.
                    dbCertificate.Text = model.Text;
                    dbCertificate.Order = model.Order;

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

        public bool Delete(int certificateid)
        {
            bool result = false;

            try
            {
                Certificate dbCertificate = this.db.Certificates.Find(certificateid);

                if (dbCertificate != null)
                {
                    this.db.Certificates.Remove(dbCertificate);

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

        public bool Upload_Image(int certificateid, string imagename)
        {
            bool result = false;

            try
            {
                Certificate dbCertificate = this.db.Certificates.Find(certificateid);

                if (dbCertificate != null)
                {
                    dbCertificate.Imagename = imagename;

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

        public List<Certificate> Get_Certificates()
        {
            // ToList runs the query now, lowest Order first, so the list stays usable after
            // Dispose.
            return this.db.Certificates.OrderBy(x => x.Order).ToList();
        }

        public void Dispose()
        {
            this.db.Dispose();
        }
    }
}
