using System.Web;

namespace DrasaVex.Models
{
    public class ProductionImageUpload
    {
        public HttpPostedFileBase File { get; set; }
        public int Imageid { get; set; }
        public int Productionid { get; set; }
    }
}
