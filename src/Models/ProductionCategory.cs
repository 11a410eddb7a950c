/*
 * Entity Framework entity for a product category with a name, an Order value, a main-page flag and
 * an SEO URL.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class ProductionCategory
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Productioncategoryid { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public bool Showinmainpage { get; set; }
        public string Seourl { get; set; }
    }
}
