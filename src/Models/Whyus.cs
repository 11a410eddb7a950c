/*
 * Stores a question and answer pair with an integer Order and a database-generated identity key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class Whyus
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Whyusid { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        /// <summary>
        /// Order has no range or uniqueness check, so it can hold duplicates.
        /// </summary>
        public int Order { get; set; }
    }
}
