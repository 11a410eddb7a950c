/*
 * Entity Framework entity for a content block with a header, text, an image file name and an Order
 * value; the database assigns Substructureid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class Substructure
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Substructureid { get; set; }
        public string Header { get; set; }
        public string Text { get; set; }
        public string Imagename { get; set; }
        public int Order { get; set; }
    }
}
