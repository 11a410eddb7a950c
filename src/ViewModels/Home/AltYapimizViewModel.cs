/*
 * View model that holds a list of Substructure items for a view, adding to what BaseViewModel
 * provides.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class AltYapimizViewModel : BaseViewModel
    {
        private List<Substructure> _substructures;

        public AltYapimizViewModel()
        {
        }
        /// <summary>
        /// The constructor creates no list, so this is null until a caller assigns one.
        /// </summary>
        public List<Substructure> Substructures
        {
            get
            {
                return _substructures;
            }

            set
            {
                _substructures = value;
            }
        }
    }
}
