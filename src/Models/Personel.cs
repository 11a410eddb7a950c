/*
 * Describes a staff member with a photo file name, role, social profile links and an integer
 * Order, plus a separate input shape that pairs an uploaded file with a Personelid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class Personel
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Personelid { get; set; }
        public string Imagename { get; set; }
        public string Name { get; set; }
        public string Work { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Googleplus { get; set; }
        public string Linkedin { get; set; }
        public string Instagram { get; set; }
        public int Order { get; set; }
    }

    public class PersonelImageUpload
    {
        /// <summary>
        /// Holds the file posted in a multipart form, while Personelid names the record it belongs
        /// to.
        /// </summary>
        public System.Web.HttpPostedFileBase File { get; set; }
        public int Personelid { get; set; }
    }
}
