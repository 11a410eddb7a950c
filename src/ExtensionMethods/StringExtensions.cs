/*
 * Builds an address-safe slug from free text one character at a time, so the result holds only
 * a-z, 0-9 and single inner hyphens.
 */
using System.Text;

namespace DrasaVex.ExtensionMethods
{
    public static class StringExtensions
    {
        /// <summary>
        /// Adresde kullanılacak metin: küçük harf, Türkçe harfler ASCII, boşluklar '-', diğer işaretler atılır.
        /// </summary>
        public static string To_Seo_Url(this string text)
        {
            StringBuilder sb = new StringBuilder();
            // A null text throws here, because Trim is called on it.
            foreach (char c in text.Trim())
            {
                switch (c)
                {
                    case 'ç': case 'Ç': sb.Append('c'); break;
                    case 'ğ': case 'Ğ': sb.Append('g'); break;
                    case 'ı': case 'I': case 'İ': sb.Append('i'); break;
                    case 'ö': case 'Ö': sb.Append('o'); break;
                    case 'ş': case 'Ş': sb.Append('s'); break;
                    case 'ü': case 'Ü': sb.Append('u'); break;
                    // A space or hyphen adds '-' only once some output exists and the last
                    // character is not already '-', so "a - b" gives "a-b".
                    case ' ': case '-': if (sb.Length > 0 && sb[sb.Length - 1] != '-') sb.Append('-'); break;
                    default:
                        if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')) sb.Append(c);
                        else if (c >= 'A' && c <= 'Z') sb.Append(char.ToLowerInvariant(c));
                        break;
                }
            }
            // Removes a trailing '-' that is left when only dropped characters follow a space:
            // "abc !" gives "abc-", which becomes "abc".
            return sb.ToString().Trim('-');
        }
    }
}
