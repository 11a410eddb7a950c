/*
 * Pairs a posted file with an integer Projectid so both arrive together in one form post.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class ProjectCoverUploadModel
    {
        public ProjectCoverUploadModel()
        {

        }

        public System.Web.HttpPostedFileBase File { get; set; }

        public int Projectid { get; set; }
    }
}
