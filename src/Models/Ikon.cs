/*
 * Entity Ikon: an integer key that the database generates on insert, and a Name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class Ikon
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Ikonid { get; set; }
        public string Name { get; set; }
    }
}
