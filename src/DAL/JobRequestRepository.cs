/*
 * Stores, removes and lists job request records through one ALVETRAContext that each instance
 * creates in its constructor and releases in Dispose, so every call must come before Dispose.
 * Write methods catch any exception and report it as false.
 */
namespace DrasaVex.DAL
{
    using DrasaVex.Models;
    using DrasaVex.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;

    public class JobRequestRepository : IDisposable
    {
        private ALVETRAContext context;
        public JobRequestRepository()
        {
            context = new ALVETRAContext();
        }


        /// <summary>
        /// Always inserts the model as a new row, with no lookup by key; returns true once
        /// SaveChanges succeeds and false if adding or saving throws.
        /// </summary>
        public bool Add_Update(JobRequest model)
        {
            bool retval = false;
            try
            {
                    context.Jobrequests.Add(model);
                    context.SaveChanges();
                    retval = true;
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }


        public bool Delete(int jobrequestid)
        {
            bool retval = false;
            try
            {
                // Find returns null for an unknown id, which gives false with nothing saved.
                var item = context.Jobrequests.Find(jobrequestid);
                if (item != null)
                {
                    context.Jobrequests.Remove(item);
                    context.SaveChanges();
                    retval = true;
                }
                else
                {
                    retval = false;
                }
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }

        public List<JobRequest> Get_All()
        {
            // Loads each request's Workposition with it and sorts oldest Createdate first.
            return context.Jobrequests.Include("Workposition").OrderBy(a => a.Createdate).ToList();
        }

        public void Dispose()
        {
            context.Dispose();
        }
    }
}
