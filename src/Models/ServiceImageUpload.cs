/*
 * Holds a posted file plus image and service ids for MVC model binding.
 */
using System.Web;
using System.Web.Mvc;

namespace DrasaVex.Models
{
    public class ServiceImageUpload
    {
        public HttpPostedFileBase File { get; set; }
        public int Imageid { get; set; }
        public int Serviceid { get; set; }
    }
}
