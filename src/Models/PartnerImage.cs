/*
 * Records one partner image by its stored file name; Imageid is generated by the database on
 * insert.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class PartnerImage
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Imageid { get; set; }
        public string Imagename { get; set; }
    }
}
