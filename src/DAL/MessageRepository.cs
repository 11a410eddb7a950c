/*
 * Saves, lists and deletes Message rows through one context per repository instance. Adding and
 * deleting return false on failure instead of throwing, while listing lets exceptions through.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.DAL
{
    public class MessageRepository : IDisposable
    {
        ALVETRAContext db = null;

        public MessageRepository()
        {
            db = new ALVETRAContext();
        }
        
        public bool Add_Message(DrasaVex.Models.Message model)
        {
            var status = false;

            try
            {
                // The creation time is set here from the local server clock, replacing any value
                // the caller supplied. Get_Messages sorts on this field, oldest first.
                model.Createdate = DateTime.Now;

                db.Messages.Add(model);
                db.SaveChanges();
                status = true;
            }
            catch (Exception)
            {
                status = false;
                
            }

            return status;
        }

        public List<Message> Get_Messages()
        {
            return db.Messages.OrderBy(m => m.Createdate).ToList();
        }

        public bool Message_Delete(int messageid)
        {
            var status = false;
            try
            {
                var _msg = db.Messages.Find(messageid);

                // An id that is not found returns false, the same result as a database error, so
                // callers cannot tell the two cases apart.
                if (_msg!=null)
                {
                    db.Messages.Remove(_msg);
                    db.SaveChanges();
                    status = true;
                }
                else
                    status = false;

            }
            catch (Exception)
            {
                status = false;
               
            }

            return status;
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
