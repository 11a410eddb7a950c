/*
 * View model that holds a single Production and a list of Production items for a view, adding to
 * BaseViewModel.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class ImalatDetayViewModel : BaseViewModel
    {
        private List<Production> _productions;
        private Production _production;

        public ImalatDetayViewModel()
        {
        }

        /// <summary>
        /// The constructor leaves this null until it is assigned.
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
        /// <summary>
        /// Set separately from Productions, and nothing here checks that it is part of that list.
        /// </summary>
        public Production Production
        {
            get
            {
                return _production;
            }

            set
            {
                _production = value;
            }
        }
    }
}
