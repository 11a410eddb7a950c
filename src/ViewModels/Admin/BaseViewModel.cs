/*
 * Base class that gives every admin page model a User property.
 */
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Admin
{
    public class BaseViewModel
    {
        public User User { get; set; }
    }
}
