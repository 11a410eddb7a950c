/*
 * Wraps a list of User records for an admin view.
 */
using DrasaVex.Models;
using System.Collections.Generic;
using System.Web;

namespace DrasaVex.ViewModels.Admin
{
    public class UserViewModel : BaseViewModel
    {
        public List<User> Users { get; set; }

        public UserViewModel()
        {
            // The list starts empty, not null, so it can be iterated at once.
            Users = new List<User>();
        }
    }
}
