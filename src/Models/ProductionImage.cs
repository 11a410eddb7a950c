/*
 * Entity Framework entity for one image file that belongs to a Production, linked through
 * Productionid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class ProductionImage
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Imageid { get; set; }
        public int Productionid { get; set; }
        [ForeignKey("Productionid")]
        public virtual Production Production { get; set; }
        public string Imagename { get; set; }
        public bool IscapImage { get; set; }
        /// <summary>
        /// This is a short, while ProductionImageUpload uses an int, so copying it needs a
        /// narrowing cast.
        /// </summary>
        public short IscapImageType { get; set; }
    }
}
