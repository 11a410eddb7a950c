/*
 * Pairs a posted file with an integer Serviceid so both arrive together in one form post.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class ServiceCoverUploadModel
    {
        public ServiceCoverUploadModel()
        {

        }

        public System.Web.HttpPostedFileBase File { get; set; }

        public int Serviceid { get; set; }
    }
}
