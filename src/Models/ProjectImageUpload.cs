/*
 * Holds a posted file plus image and project ids for MVC model binding.
 */
using System.Web;
using System.Web.Mvc;

namespace DrasaVex.Models
{
    public class ProjectImageUpload
    {
        public HttpPostedFileBase File { get; set; }
        public int Imageid { get; set; }
        public int Projectid { get; set; }
    }
}
