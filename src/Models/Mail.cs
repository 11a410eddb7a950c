/*
 * Entity Framework entity holding one mail account's address and password, plus its SMTP and POP
 * server settings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace DrasaVex.Models
{
    public class Mail
    {
        /// <summary>
        /// The database does not generate this key, so Emailid must be set before inserting.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int Emailid { get; set; }
        public string EMail { get; set; }
        public string Password { get; set; }
        public string Smtpaddress { get; set; }
        public int Smtpport { get; set; }

        public string Popaddress { get; set; }
        public int Popport { get; set; }
        public bool Ssl { get; set; }
    }
}
