/*
 * Defines project categories and projects, where each Project links to one ProjectCategory and one
 * Service through integer keys bound by ForeignKey attributes, and carries images, detail sections
 * and SEO text fields.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class ProjectCategory
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Projectcategoryid { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public bool Showinmainpage { get; set; }
        public string Seourl { get; set; }
    }
    public class Project
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Projectid { get; set; }
        /// <summary>
        /// A non-nullable int makes the category link required, since no project can lack a value
        /// here.
        /// </summary>
        public int Projectcategoryid { get; set; }
        /// <summary>
        /// ForeignKey binds this navigation to Projectcategoryid, so the id and the navigation
        /// describe one relationship.
        /// </summary>
        [ForeignKey("Projectcategoryid")]
        public virtual ProjectCategory Projectcategory { get; set; }
        public int Serviceid { get; set; }
        [ForeignKey("Serviceid")]
        public virtual Service Service { get; set; }
        public string Coverimagename { get; set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public string Shortdesc { get; set; }
        /// <summary>
        /// MaxLength with no size lets this column take the longest text the store allows.
        /// </summary>
        [MaxLength]
        public string Longdesc { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public string Keyword { get; set; }
        public string Desc { get; set; }
        public string Seourl { get; set; }
        public bool Completed { get; set; }
        /// <summary>
        /// These are the collection sides; ProjectDetail carries the matching Projectid key for its
        /// parent.
        /// </summary>
        public virtual List<ProjectImage> Images { get; set; }
        public virtual List<ProjectDetail> Projectdetails { get; set; }
    }
}
