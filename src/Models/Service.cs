/*
 * Entity Framework entity for a service, tied to one ServiceCategory and one Ikon by non-nullable
 * int keys, so both links are required, with text, Order and SEO fields plus its ServiceImage
 * rows.
 */
namespace DrasaVex.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class Service
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Serviceid { get; set; }
        public int Servicecategoryid { get; set; }
        [ForeignKey("Servicecategoryid")]
        public virtual ServiceCategory Servicecategory { get; set; }
        public int Ikonid { get; set; }
        [ForeignKey("Ikonid")]
        public virtual Ikon Ikon { get; set; }
        public string Ikonname { get; set; }
        public string Coverimagename { get; set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public string Shortdesc { get; set; }
        /// <summary>
        /// MaxLength without a length maps to the provider's largest string type, such as
        /// nvarchar(max) on SQL Server.
        /// </summary>
        [MaxLength]
        public string Longdesc { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public string Keyword { get; set; }
        public string Desc { get; set; }
        public string Seourl { get; set; }
        /// <summary>
        /// Matched through ServiceImage.Serviceid, which carries the ForeignKey attribute.
        /// </summary>
        public virtual List<ServiceImage> Images { get; set; }
    }
   


}
