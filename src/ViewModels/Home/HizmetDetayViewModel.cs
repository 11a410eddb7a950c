/*
 * Holds one Service alongside a Service list, on a BaseViewModel subclass.
 */
using System.Collections.Generic;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Home
{
    public class HizmetDetayViewModel: BaseViewModel
    {
        private List<Service> _services;
        public List<Service> Services { get => _services; set => _services = value; }
        /// <summary>
        /// Nothing links this to an entry in Services.
        /// </summary>
        private Service _service;
        public Service Service { get => _service; set => _service = value; }

    }
}
