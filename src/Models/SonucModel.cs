/*
 * Carries an operation outcome as a flag, header, content, redirect URL and an arbitrary data
 * object.
 */
using System.Web;

namespace DrasaVex.Models
{
    public class SonucModel
    {
        /// <summary>
        /// Only redirecturl is initialized, so it is an empty string rather than null on a new
        /// instance, while result starts false.
        /// </summary>
        public SonucModel()
        {
            redirecturl = string.Empty;
        }

        bool _result;
        public bool result { get => _result; set => _result = value; }
        string _header;
        public string header { get => _header; set => _header = value; }
        string _content;
        public string content { get => _content; set => _content = value; }
        string _redirecturl;
        public string redirecturl { get => _redirecturl; set => _redirecturl = value; }
        object _data;
        public object data { get => _data; set => _data = value; }
    }
}
