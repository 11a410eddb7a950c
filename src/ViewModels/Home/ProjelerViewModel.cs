/*
 * Wraps a list of Project items in a BaseViewModel subclass.
 */
using System.Collections.Generic;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Home
{
    public class ProjelerViewModel : BaseViewModel
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private List<Project> _projects;
        public List<Project> Projects { get => _projects; set => _projects = value; }
    }
}
