/*
 * Database entity linking one stored image name to a project through an integer foreign key.
 */
namespace DrasaVex.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class ProjectImage
    {
        /// <summary>
        /// The database assigns Imageid when a row is inserted.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public int Imageid { get; set; }
        public int Projectid { get; set; }
        /// <summary>
        /// Binds this navigation to the Projectid column.
        /// </summary>
        [ForeignKey("Projectid")]
        public virtual Project Project { get; set; }

        public string Imagename { get; set; }
    }
}
