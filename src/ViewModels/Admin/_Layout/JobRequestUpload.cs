/*
 * Carries one job request from a form: a request id, a work position id, name, phone, email,
 * address and a posted file.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class JobRequestUpload
    {
        public JobRequestUpload()
        {

        }

        /// <summary>
        /// Both ids are plain ints, so an id left unset stays 0.
        /// </summary>
        public int Jobrequestid { get; set; }

        public int Workpositionid { get; set; }


        public string Name { get; set; }




        public string Tel { get; set; }

        public string Email { get; set; }

        public string Address { get; set; }

        public System.Web.HttpPostedFileBase File { get; set; }

    }
}
