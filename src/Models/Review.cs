/*
 * Holds review text with the reviewer's name, company, image file name and an integer Order;
 * Reviewid is generated by the database on insert.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class Review
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Reviewid { get; set; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Imagename { get; set; }
        public int Order { get; set; }
    }
}
