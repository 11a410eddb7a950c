/*
 * Wraps a list of Service items in a BaseViewModel subclass.
 */
using System.Collections.Generic;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Home
{
    public class HizmetlerViewModel:BaseViewModel
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private List<Service> _services;
        public List<Service> Services { get =>_services; set => _services = value; }
    }
}
