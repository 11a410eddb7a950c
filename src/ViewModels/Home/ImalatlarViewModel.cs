/*
 * View model that holds a list of Production items for a view, adding to BaseViewModel.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class ImalatlarViewModel : BaseViewModel
    {
        private List<Production> _productions;

        public ImalatlarViewModel()
        {
        }

        /// <summary>
        /// The constructor creates no list, so this stays null until it is assigned.
        /// </summary>
        public List<Production> Productions
        {
            get
            {
                return _productions;
            }

            set
            {
                _productions = value;
            }
        }
    }
}
