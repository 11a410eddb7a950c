/*
 * View model that holds a list of Certificate items for a view, adding to BaseViewModel.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class SertifikaViewModel : BaseViewModel
    {
        private List<Certificate> _certificates;

        public SertifikaViewModel()
        {
        }
        /// <summary>
        /// The constructor creates no list, so this stays null until it is assigned.
        /// </summary>
        public List<Certificate> Certificates
        {
            get
            {
                return _certificates;
            }

            set
            {
                _certificates = value;
            }
        }
    }
}
