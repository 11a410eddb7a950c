/*
 * Entity Framework entity for one job application, holding contact details, a file reference and a
 * creation time, and tied to one WorkPosition through Workpositionid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class JobRequest
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Jobrequestid { get; set; }
        public int Workpositionid { get; set; }
        /// <summary>
        /// This property is not virtual, so it is never lazy-loaded; use Include to load it.
        /// </summary>
        [ForeignKey("Workpositionid")]
        public WorkPosition Workposition { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string File { get; set; }
        public DateTime Createdate { get; set; }
    }
}
