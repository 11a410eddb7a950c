/*
 * Entity Framework entity for an image that belongs to one Service, joined through the required
 * Serviceid key; the database generates Imageid.
 */
namespace DrasaVex.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ServiceImage
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Imageid { get; set; }
        public int Serviceid { get; set; }
        [ForeignKey("Serviceid")]
        public virtual Service Service { get; set; }

        public string Imagename { get; set; }
    }
}
