/*
 * Checks logins and adds, replaces, removes and lists User rows through one Entity Framework
 * context. Each repository instance owns that context, its methods share it, and Dispose releases
 * it. Failures are caught: a failed login returns null and a failed write returns false.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;

namespace DrasaVex.DAL
{
    public class UserRepository : IDisposable
    {
        private ALVETRAContext db = new ALVETRAContext();

        public UserRepository()
        {
        }
        public User Login_Check(string username, string password)
        {
            User _controlfind;
            try
            {
                // Single throws when zero or several active users match this username and
                // password. Both cases land in the catch and give null, so only exactly one match
                // logs in.
                _controlfind = db.Users.Where(s => s.Username == username && s.Password == password && s.Active == true).Single();
            }
            catch (Exception)
            {
                _controlfind = null;
            }
            return _controlfind;
        }
        public bool Add_Update(User model)
        {
            bool result = false;
            try
            {
                User _controlfind = db.Users.Find(model.Userid);
                if (_controlfind == null)
                {
                    db.Users.Add(model);
                }
                else
                {
                    // SetValues copies every scalar property of the model onto the tracked row, so
                    // the whole record is replaced, including Password and Active.
                    db.Entry(_controlfind).CurrentValues.SetValues(model);
                }
                // One save covers both the insert and the update path.
                db.SaveChanges();
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        public bool Delete(User model)
        {
            bool result = false;
            try
            {
                // Only model.Userid is used to find the row; the other fields of the model are
                // ignored.
                User _controlfind = db.Users.Find(model.Userid);
                if (_controlfind != null)
                {
                    db.Users.Remove(_controlfind);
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
        public List<User> Get_All()
        {
            // Sorting on a bool puts false before true, so inactive users come first and active
            // ones after.
            return db.Users.OrderBy(s => s.Active == true).ToList();
        }
        public void Dispose()
        {
            db.Dispose();
        }
    }
}
