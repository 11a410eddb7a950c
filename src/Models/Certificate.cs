/*
 * Entity Framework entity for a certificate entry that holds text, an image file name and an Order
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class Certificate
    {
        /// <summary>
        /// The database assigns this key on insert, so new instances leave it at zero.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Certificateid { get; set; }
        public string Text { get; set; }
        public string Imagename { get; set; }
        public int Order { get; set; }
    }
}
