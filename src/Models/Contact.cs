/*
 * Holds one contact record as a plain data class: a keyed id, a header and content, Lat and Long,
 * company, address, phone, email and work hours, five social link strings, and title, keyword and
 * description strings.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class Contact
    {
        public Contact()
        {

        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Contactid { get; set; }

        public string Header { get; set; }

        /// <summary>
        /// MaxLength with no size sets no length limit on Content.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength]
        public string Content { get; set; }

        /// <summary>
        /// Lat and Long are strings, so nothing here checks that they parse as numbers or lie in
        /// any range.
        /// </summary>
        public string Lat { get; set; }

        public string Long { get; set; }

        public string Companyname { get; set; }

        public string Address { get; set; }

        public string Tel { get; set; }

        public string Email { get; set; }

        public string Workhours { get; set; }

        public string Facebook { get; set; }

        public string Twitter { get; set; }

        public string Instagram { get; set; }

        public string Googleplus { get; set; }

        public string Linkedin { get; set; }

        public string Title { get; set; }

        public string Keyword { get; set; }

        public string Desc { get; set; }

    }
}
