/*
 * Wraps a single Setting for an admin view.
 */
using DrasaVex.Models;
using System.Web;

namespace DrasaVex.ViewModels.Admin
{
    public class SettingsViewModel : BaseViewModel
    {
        public Setting Settings { get; set; }

        public SettingsViewModel()
        {
            // Creating a blank Setting here means Settings is never null on a new model.
            Settings = new Setting();

        }
    }
}
