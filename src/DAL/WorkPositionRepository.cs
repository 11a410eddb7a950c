/*
 * Keeps the list of work positions: it adds or edits one, deletes by id and lists all sorted by
 * Order, through a single context created in the constructor and released in Dispose. Write
 * methods return false on any exception rather than throwing.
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

    public class WorkPositionRepository : IDisposable
    {
        private ALVETRAContext context;
        public WorkPositionRepository()
        {
            context = new ALVETRAContext();
        }

        public bool Add_Update(WorkPosition model)
        {
            bool retval = false;
            try
            {
                // An id that matches no row inserts the model as given; otherwise Name (trimmed),
                // Text, Order and Active are copied onto the stored row and no other field
                // changes.
                var item = context.Workpositions.Find(model.Workpositionid);
                if (item == null)
                {
                    context.Workpositions.Add(model);
                    context.SaveChanges();
                    retval = true;
                }
                else
                {
                    // A null Name throws here and the catch reports it as false.
                    item.Name = model.Name.Trim();
                    item.Text = model.Text;
                    item.Order = model.Order;
                    item.Active = model.Active;
                    
                    context.SaveChanges();
                    retval = true;
                }
            }
            catch (Exception)
            {
                retval = false;
            }
            return retval;
        }


        public bool Delete(int workpositionid)
        {
            bool retval = false;
            try
            {
                var item = context.Workpositions.Find(workpositionid);
                if (item != null)
                {
                    context.Workpositions.Remove(item);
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

        public List<WorkPosition> Get_All()
        {
            // Sorted ascending by Order with no filter on Active, so inactive positions are
            // included.
            return context.Workpositions.OrderBy(a=>a.Order).ToList();
        }

        public void Dispose()
        {
            context.Dispose();
        }
    }
}
