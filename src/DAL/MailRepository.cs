/*
 * Reads and overwrites one Mail row, the one with key 1, through a context that the repository
 * creates on construction and releases in Dispose.
 */
using DrasaVex.Models;
using System;

namespace DrasaVex.DAL
{
    public class MailRepository : IDisposable
    {
        ALVETRAContext db = null;

        public MailRepository()
        {
            db = new ALVETRAContext();
        }

        public bool Add_Update(DrasaVex.Models.Mail model)
        {
            var status = false;
            try
            {
            
                // This method only updates and never inserts: if no row with key 1 exists, Entry
                // receives null and throws, so the catch returns false.
                var _mail = db.Mails.Find(1);
                db.Entry(_mail).CurrentValues.SetValues(model);
                db.SaveChanges();
                status = true;
            }
            catch (Exception)
            {

                status = false;
            }
            return status;
        }

        public Models.Mail GetMail()
        {
            

            return db.Mails.Find(1);
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
