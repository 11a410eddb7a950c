/*
 * Holds one record of configuration values as plain auto-properties with no validation or logic: a
 * primary key, two Google-named strings, banner, popup and video display options, banner text
 * fields, and a title, keyword and description triple for each of seven page sections.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace DrasaVex.Models
{
    public class Setting
    {
        /// <summary>
        /// Settingid is the primary key; unlike User and Whyus, no DatabaseGenerated attribute is
        /// applied to it here.
        /// </summary>
        [Key]
        public int Settingid { get; set; }
        public string Googleverificationcode { get; set; }
        public string Googlemapapikey { get; set; }

        public bool Showtextonbanner { get; set; }
        /// <summary>
        /// The class sets no unit, range or sign check on Popupdelay, so zero or negative values
        /// are accepted.
        /// </summary>
        public int Popupdelay { get; set; }
        public bool Popupactive { get; set; }
        public string Imagename { get; set; }

        public string Videobannerlink { get; set; }
        public bool Videoactive { get; set; }

        public string Text { get; set; }
        public string Subtext { get; set; }
        /// <summary>
        /// Texts starts as null, not as an empty array, until something assigns it.
        /// </summary>
        public string[] Texts { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// Each section below repeats the same title, keyword and description triple, so a new
        /// section needs all three properties.
        /// </summary>
        public string Homepagetitle { get; set; }
        public string Homepagekeyword { get; set; }
        public string Homepagedesc { get; set; }

        public string Servicestitle { get; set; }
        public string Serviceskeyword { get; set; }
        public string Servicesdesc { get; set; }

        public string Projectstitle { get; set; }
        public string Projectskeyword { get; set; }
        public string Projectsdesc { get; set; }

        public string Substructuretitle { get; set; }
        public string Substructurekeyword { get; set; }
        public string Substructuredesc { get; set; }

        public string Certificatestitle { get; set; }
        public string Certificateskeyword { get; set; }
        public string Certificatesdesc { get; set; }

        public string Humanrestitle { get; set; }
        public string Humanreskeyword { get; set; }
        public string Humanresdesc { get; set; }

        public string Productionstitle { get; set; }
        public string Productionskeyword { get; set; }
        public string Productionsdesc { get; set; }

    }
}
