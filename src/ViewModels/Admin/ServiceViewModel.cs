/*
 * Gathers one Service together with lists of ServiceCategory and Ikon items for an admin view.
 */
using DrasaVex.Models;
using System.Collections.Generic;
using System.Web;

namespace DrasaVex.ViewModels.Admin
{
    public class ServiceViewModel : BaseViewModel
    {
        public Service Service { get; set; }

        public List<ServiceCategory> Servicecategories { get; set; }

        public List<Ikon> Ikons { get; set; }

        /// <summary>
        /// Every property starts as a new empty object, so a view reading them meets empty lists or
        /// a blank Service rather than null.
        /// </summary>
        public ServiceViewModel()
        {
            Servicecategories = new List<ServiceCategory>();
            Service = new Service();
            Ikons = new List<Ikon>();
        }
    }
}
