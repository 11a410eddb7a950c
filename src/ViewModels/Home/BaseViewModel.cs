/*
 * Base for public page models whose constructor loads site-wide data. Constructing any derived
 * model therefore runs five repository reads: settings, contact data, and the service, project and
 * production category lists. The repository is disposed as soon as those reads finish.
 */
using DrasaVex.DAL;
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class BaseViewModel
    {
        public BaseViewModel()
        {
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                Settings = fer.Get_Settings();
                Contact = fer.Get_Contact();
                Servicecategories = fer.Get_Servicecategories();
                Projectcategories = fer.Get_Projectcategories();
                Productioncategories = fer.Get_Productioncategories();
            }
        }

        /// <summary>
        /// The constructor does not set the page metadata fields, so they stay null until a caller
        /// fills them.
        /// </summary>
        public string Title { get; set; }
        public string Keyword { get; set; }
        public string Desc { get; set; }
        public string Breadcrumbtext { get; set; }
        public Setting Settings { get; set; }
        public Contact Contact { get; set; }
        public List<ServiceCategory> Servicecategories { get; set; }
        public List<ProjectCategory> Projectcategories { get; set; }
        public List<ProductionCategory> Productioncategories { get; set; }
    }
}
