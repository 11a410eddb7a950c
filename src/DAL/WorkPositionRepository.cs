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
                var item = context.Workpositions.Find(model.Workpositionid);
                if (item == null)
                {
                    var newmodel = context.Workpositions.Add(model);
                    var save = context.SaveChanges();
                    retval = true;
                }
                else
                {
                    item.Name = model.Name.Trim();
                    item.Text = model.Text;
                    item.Order = model.Order;
                    item.Active = model.Active;
                    
                    var save = context.SaveChanges();
                    retval = true;
                }
            }
            catch (Exception exc)
            {
                String Err = exc.Message.ToString();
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
                    var deleted = context.Workpositions.Remove(item);
                    var save = context.SaveChanges();
                    retval = true;
                }
                else
                {
                    retval = false;
                }
            }
            catch (Exception exc)
            {
                String Err = exc.Message.ToString();
                retval = false;
            }
            return retval;
        }

        public List<WorkPosition> Get_All()
        {
            var List = context.Workpositions.OrderBy(a=>a.Order).ToList();
            return List;
        }

        public void Dispose()
        {
            context.Dispose();
        }
    }
}
