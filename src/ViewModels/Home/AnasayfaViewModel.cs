/*
 * Home page model. It adds the eight lists the home page shows to the settings, contact data and
 * category lists that the Home BaseViewModel constructor loads, and each added list stays null
 * until set.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Home
{
    public class AnasayfaViewModel : BaseViewModel
    {
        public List<Service> Services { get; set; }
        public List<Production> Productions { get; set; }
        public List<Project> Projects { get; set; }
        public List<Whyus> Whyuses { get; set; }
        public List<AboutusImage> Aboutusimages { get; set; }
        public List<PartnerImage> Partnerimages { get; set; }
        public List<Review> Reviews { get; set; }
        public List<BannerImage> Banners { get; set; }
    }
}
