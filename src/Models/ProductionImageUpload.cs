/*
 * Carries one posted file plus the fields used to fill a ProductionImage.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class ProductionImageUpload
    {
        public HttpPostedFileBase File { get; set; }
        public int Imageid { get; set; }
        public int Productionid { get; set; }
        public bool IscapImage { get; set; }
        public int IscapImageType { get; set; }
    }
}
