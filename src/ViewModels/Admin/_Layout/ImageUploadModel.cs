/*
 * Carries a posted file with two integers, an Id and a Postedfiletype.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class ImageUploadModel
    {
        public ImageUploadModel()
        {

        }

        /// <summary>
        /// A bare int, so this class does not limit which values are valid.
        /// </summary>
        public int Postedfiletype { get; set; }

        public System.Web.HttpPostedFileBase File { get; set; }

        public int Id { get; set; }
    }
}
