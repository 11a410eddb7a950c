/*
 * Holds one about-us record as a plain data class, with Aboutusid marked as its key.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class Aboutus
    {
        public Aboutus()
        {

        }
        [System.ComponentModel.DataAnnotations.Key]
        public int Aboutusid { get; set; }

        public string Imagename { get; set; }

        public string Alt { get; set; }

        public string Header { get; set; }

        /// <summary>
        /// MaxLength with no size sets no length limit, so Content can hold text of any length.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength]
        public string Content { get; set; }

        public string Shortcontent { get; set; }

        public string Title { get; set; }

        public string Keyword { get; set; }

        public string Desc { get; set; }
    }
}
