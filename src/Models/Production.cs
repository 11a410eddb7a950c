/*
 * Entity Framework entity for a product, with display text, SEO fields and an Order value; it
 * links to one ProductionCategory, one Ikon and a list of ProductionImage rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class Production
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Productionid { get; set; }
        public int Productioncategoryid { get; set; }
        [ForeignKey("Productioncategoryid")]
        public virtual ProductionCategory Productioncategory { get; set; }

        /// <summary>
        /// Because this is a non-nullable int, each Production needs a matching Ikon row; Ikonname
        /// is stored beside it as a separate column.
        /// </summary>
        public int Ikonid { get; set; }
        [ForeignKey("Ikonid")]
        public virtual Ikon Ikon { get; set; }

        public string Ikonname { get; set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public string Shortdesc { get; set; }
        /// <summary>
        /// MaxLength with no value maps to the provider's largest string size.
        /// </summary>
        [MaxLength]
        public string Longdesc { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public string Keyword { get; set; }
        public string Desc { get; set; }
        public string Seourl { get; set; }
        /// <summary>
        /// EF pairs this list with ProductionImage.Productionid.
        /// </summary>
        public virtual List<ProductionImage> Images { get; set; }
    }
}
