/*
 * Reads and replaces the site's single contact record, stored under key 1, through one owned
 * context.
 */
using System;
using System.Data.Entity;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.DAL
{
    public class ContactRepository : IDisposable
    {
        private ALVETRAContext context;

        public ContactRepository()
        {
            context = new ALVETRAContext();
        }

        public bool Add_Update(Contact model)
        {
            bool result = true;
            try
            {
                 // Forcing the key to 1 lets SetValues copy every scalar of model onto the tracked
                 // row without changing its key. If row 1 is missing, Entry(null) throws and false
                 // is returned.
                 model.Contactid = 1;
                 var Contact1 = context.Contacts.Find(1);
                 context.Entry(Contact1).CurrentValues.SetValues(model);
                 context.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;

        }

        public Contact GetContact()
        {
            return context.Contacts.Find(1);
        }
        public void Dispose()
        {
            context.Dispose();
        }
    }
}
