/*
 * Entity Framework entity for a service category, with an Order value, a main-page flag and an SEO
 * url; Service rows point here through Servicecategoryid.
 */
namespace DrasaVex.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    public class ServiceCategory
    {

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Servicecategoryid { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public bool Showinmainpage { get; set; }
        public string Seourl { get; set; }
    }
}
