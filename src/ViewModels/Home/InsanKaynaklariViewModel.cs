/*
 * View model that holds a list of WorkPosition items for a view, adding to BaseViewModel.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class InsanKaynaklariViewModel : BaseViewModel
    {
        private List<WorkPosition> _workpositions;

        public InsanKaynaklariViewModel()
        {
            // Starting with an empty list means a view can loop over it without a null check,
            // unless a caller later assigns null.
            Workpositions = new List<WorkPosition>();
        }

        public List<WorkPosition> Workpositions
        {
            get
            {
                return _workpositions;
            }

            set
            {
                _workpositions = value;
            }
        }
    }
}
