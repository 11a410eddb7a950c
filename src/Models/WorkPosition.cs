/*
 * Entity Framework entity for a work position with a name, text, an Order value and an Active
 * flag; JobRequest rows refer to it by Workpositionid.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class WorkPosition
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Workpositionid { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public int Order { get; set; }
        public bool Active { get; set; }
    }
}
