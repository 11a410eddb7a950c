/*
 * Pairs a posted file with an integer Imageid so both arrive together in one form post.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class AboutusImageUpload
    {
        public AboutusImageUpload()
        {

        }

        public System.Web.HttpPostedFileBase File { get; set; }

        public int Imageid { get; set; }
    }
}
