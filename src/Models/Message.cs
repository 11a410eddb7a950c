/*
 * Holds one contact message with sender details, subject, body and creation time as a plain
 * record; the database assigns Messageid on insert, so new instances carry zero until saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Models
{
    public class Message
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Messageid { get; set; }
        public string Company { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Createdate is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Createdate { get; set; }
    }
}
