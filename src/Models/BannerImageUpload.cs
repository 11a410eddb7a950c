/*
 * Carries one posted file with two integers, Imageid and Order.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class BannerImageUpload
    {
        public BannerImageUpload()
        {

        }

        public int Imageid { get; set; }

        public System.Web.HttpPostedFileBase File { get; set; }

        /// <summary>
        /// Order has no attribute, so zero or negative values are accepted.
        /// </summary>
        public int Order { get; set; }
    }
}
