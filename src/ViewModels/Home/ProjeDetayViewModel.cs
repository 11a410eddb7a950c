/*
 * View model that holds one Project for a view, adding to BaseViewModel.
 */
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Home
{
    public class ProjeDetayViewModel : BaseViewModel
    {
        private Project _project;

        public ProjeDetayViewModel()
        {
        }

        /// <summary>
        /// This is null until it is assigned.
        /// </summary>
        public Project Project
        {
            get
            {
                return _project;
            }

            set
            {
                _project = value;
            }
        }
    }
}
