/*
 * Stores one headed text section of a project; Projectid is a required foreign key bound to the
 * Project navigation, and Order is a plain integer kept with each section.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class ProjectDetail
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Projectdetailid { get; set; }
        public int Projectid { get; set; }
        [ForeignKey("Projectid")]
        public virtual Project Project { get; set; }
        public string Header { get; set; }
        public string Content { get; set; }
        public int Order { get; set; }
    }
}
