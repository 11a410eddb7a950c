/*
 * Carries one Aboutus record plus AboutusImage, Whyus and Personel lists in one
 * BaseViewModel-derived object.
 */
using System.Collections.Generic;
using System.Web;
using DrasaVex.Models;

namespace DrasaVex.ViewModels.Home
{
    public class HakkimizdaViewModel : BaseViewModel
    {
        private Aboutus _aboutus;
        public Aboutus Aboutus { get => _aboutus; set => _aboutus = value; }
        /// <summary>
        /// Each property returns its field as is, with no copy and no null check, so a caller
        /// shares the assigned list.
        /// </summary>
        private List<AboutusImage> _aboutusimages;
        public List<AboutusImage> Aboutusimages { get => _aboutusimages; set => _aboutusimages = value; }
        private List<Whyus> _whyuses;
        public List<Whyus> Whyuses { get => _whyuses; set => _whyuses = value; }
        private List<Personel> _personels;
        public List<Personel> Personels { get => _personels; set => _personels = value; }
    }
}
