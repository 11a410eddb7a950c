/*
 * Starts the web site for the tests and gives them a browser and helpers. Site runs the serve
 * scripts, starting the site before the first test of the "site" collection and stopping it after
 * the last. Browser wraps HttpClient with its own cookies and no redirect following, posts plain
 * or AJAX multipart forms and decodes the JSON answer. Upload, Make and SmtpSink supply files,
 * unique names, PNG images and a one-message mail server. Read scrapes ids, image names and table
 * rows from admin HTML, and Catalog posts the admin forms for categories, services, productions,
 * projects and settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>Starts the site the README's way (serve/start.sh) on its own ports and stops it afterwards.</summary>
    public class Site : IDisposable
    {
        /// <summary>
        /// FCGI_PORT is set to this plus 1000, e.g. 9091.
        /// </summary>
        public const int Port = 8091;
        /// <summary>
        /// Resolved once when the class is first used; tests look for uploaded files under WebRoot.
        /// </summary>
        public static readonly string Root = FindRoot();
        public static readonly string WebRoot = Path.Combine(Root, "src");

        public Site()
        {
            // Throws if start.sh exits non-zero, so the collection fails before any test runs.
            Run("start.sh");
        }

        public void Dispose()
        {
            Run("stop.sh");
        }

        private static void Run(string script)
        {
            // Output is redirected so it can be put into the exception on failure.
            var info = new ProcessStartInfo("/bin/sh", Path.Combine(Root, "serve", script)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["PORT"] = Port.ToString();
            info.EnvironmentVariables["FCGI_PORT"] = (Port + 1000).ToString();
            using (var p = Process.Start(info))
            {
                // stdout is read asynchronously while stderr is read to the end, so neither pipe
                // fills up and blocks the script while the other is drained.
                var output = p.StandardOutput.ReadToEndAsync();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(script + " failed: " + output.Result + error);
            }
        }

        private static string FindRoot()
        {
            // Walks up from the test binaries' folder until one holds serve/start.sh. TrimEnd
            // drops a trailing slash so GetDirectoryName gives the parent, not the same folder. If
            // no folder up to the root holds it, the loop ends in an exception.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "serve", "start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>
    /// Binds the "site" name used by the test classes to one shared Site fixture.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>A browser: keeps its cookies, follows no redirects, posts AJAX forms like Scripts/site.js.</summary>
    public class Browser
    {
        /// <summary>
        /// One HttpClient per Browser, so each Browser is a separate session.
        /// </summary>
        private readonly HttpClient http;

        public Browser()
        {
            // AllowAutoRedirect false lets tests assert on 302 responses and their Location.
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            { BaseAddress = new Uri("http://127.0.0.1:" + Site.Port + "/") };
        }

        public static Browser Admin()
        {
            var b = new Browser();
            var r = b.PostForm("Admin/Login_Check", "username", "admin", "password", "admin");
            // Strips the host prefix so the check passes whether Location is absolute or relative;
            // a failed sign-in fails here.
            Assert.Equal("/Admin", r.Headers.Location.OriginalString.Replace("http://127.0.0.1:" + Site.Port, ""));
            return b;
        }

        public HttpResponseMessage Get(string url)
        {
            return http.GetAsync(url).Result;
        }

        public string Page(string url)
        {
            var r = Get(url);
            // Any status other than 200, including a redirect to login, fails the calling test.
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            return r.Content.ReadAsStringAsync().Result;
        }

        public HttpResponseMessage PostForm(string url, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            // Fields alternate name and value, e.g. ("username", "admin") becomes username=admin;
            // an odd count throws at fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return http.PostAsync(url, new FormUrlEncodedContent(pairs)).Result;
        }

        /// <summary>Posts multipart form data with X-Requested-With, as Scripts/site.js does, and answers the SonucModel.</summary>
        public Dictionary<string, object> Ajax(string url, params object[] fields)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
            {
                // An Upload value becomes a file part with its file name; any other value is
                // turned into text with Convert.ToString, so 0 becomes "0".
                var upload = fields[i + 1] as Upload;
                if (upload != null)
                    content.Add(new ByteArrayContent(upload.Bytes), (string)fields[i], upload.FileName);
                else
                    content.Add(new StringContent(Convert.ToString(fields[i + 1]), Encoding.UTF8), (string)fields[i]);
            }
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
            // The site answers AJAX actions only with this header; without it they give 404, as
            // SignInTests checks.
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            var response = http.SendAsync(request).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            // The failure message carries the status and body, so a server error shows its text.
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + (int)response.StatusCode + " " + text);
            // JavaScriptSerializer gives objects as dictionaries, arrays as ArrayList and whole
            // numbers that fit as int, which is why callers cast data to int.
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
        }

        /// <summary>The data list of a Get_* action.</summary>
        public List<Dictionary<string, object>> List(string url, params object[] fields)
        {
            var answer = Ajax(url, fields);
            var list = new List<Dictionary<string, object>>();
            // data must be a JSON array of objects; each item is cast to a dictionary.
            foreach (var item in (System.Collections.ArrayList)answer["data"]) list.Add((Dictionary<string, object>)item);
            return list;
        }
    }

    /// <summary>
    /// One file for Ajax: FileName is sent as the part's file name and Bytes as its content.
    /// </summary>
    public class Upload
    {
        public string FileName;
        public byte[] Bytes;

        public Upload(string fileName, byte[] bytes)
        {
            FileName = fileName;
            Bytes = bytes;
        }
    }

    public static class Make
    {
        public static string Name(string prefix)
        {
            // e.g. "Kat" becomes "Kat 3f2a9c1b", the first 8 hex digits of a new GUID.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// A solid PNG, 400 by 300 unless other sizes are given.
        /// </summary>
        public static byte[] Png(int width = 400, int height = 300)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                // The Graphics is disposed before saving, so the fill is finished.
                using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static Size ImageSize(string file)
        {
            // Disposing the image releases the file, which Image.FromFile keeps open while loaded.
            using (var image = Image.FromFile(file)) return image.Size;
        }
    }

    /// <summary>A one-message SMTP sink on 127.0.0.1: answers the SMTP dialogue and keeps what DATA carried.</summary>
    public class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; Port reads it back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread thread;
        public string Data;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpSink()
        {
            listener.Start();
            // A background thread, so a sink still waiting for a client does not keep the test
            // process alive.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            // Accepts only one client; when that connection ends, the thread finishes.
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                // Greets first; the writer ends lines with CRLF and flushes each one, so every
                // reply reaches the client at once.
                writer.WriteLine("220 sink");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the first word counts; MAIL, RCPT and any other command get a plain
                    // 250.
                    var verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 sink");
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        // Collects body lines until the lone "." that ends DATA; the dot line is
                        // not kept.
                        var data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
                        // Written on this thread and read by Wait after the join.
                        Data = data.ToString();
                        writer.WriteLine("250 kept");
                    }
                    else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
            }
        }

        public string Wait()
        {
            // Waits at most 30 seconds for the session to end; if it has not ended, Data may still
            // be null.
            thread.Join(TimeSpan.FromSeconds(30));
            return Data;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

namespace DrasaVex.Tests
{
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>Reads ids and file names back from the admin pages, as an editor sees them.</summary>
    public static class Read
    {
        /// <summary>The value of the hidden id field of the form whose fields hold the given text.</summary>
        public static int Id(string page, string idField, string text)
        {
            // Each piece after a split on this marker starts with an id value and runs up to the
            // next id field of that name.
            var marker = "name=\"" + idField + "\" value=\"";
            // Pieces are checked in page order and the first match wins, e.g. with text
            // value="ayse", the piece 42"><input name="Username" value="ayse"> gives 42; with
            // empty text, the first id field is taken.
            foreach (var part in page.Split(new[] { marker }, StringSplitOptions.None).Skip(1))
                if (part.Contains(text))
                    return int.Parse(part.Substring(0, part.IndexOf('"')));
            // Thrown when no id field's piece holds the text.
            throw new Exception(text + " is not on the page");
        }

        public static List<string> Images(string page, string folder)
        {
            // Captures the file name after the folder in each src attribute, in page order,
            // keeping duplicates.
            return Regex.Matches(page, "src=\"" + Regex.Escape(folder) + "([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>The table row of the page that holds the given text.</summary>
        public static string Row(string page, string text)
        {
            // Single throws if no row or more than one row holds the text, so the text must be
            // unique on the page.
            return page.Split(new[] { "<tr>" }, StringSplitOptions.None).Single(r => r.Contains(text));
        }

        public static bool Ok(Dictionary<string, object> answer)
        {
            // Throws if the answer has no result key.
            return (bool)answer["result"];
        }

        public static string Seo(string asciiName)
        {
            // e.g. "Kat 1A2b" becomes "kat-1a2b"; only spaces are replaced.
            return asciiName.ToLowerInvariant().Replace(' ', '-');
        }
    }

    /// <summary>Catalog records made through the admin actions, the way the admin pages post them.</summary>
    public static class Catalog
    {
        public static int Category(Browser b, string kind, string page, string name)
        {
            // kind names both the action and its id field, e.g. Servicecategory gives
            // Admin/Servicecategory_addupdate and Servicecategoryid; id 0 adds.
            var r = b.Ajax("Admin/" + kind + "_addupdate", kind + "id", 0, "Name", name, "Order", 1, "Showinmainpage", "false");
            Assert.True((bool)r["result"]);
            // The id is found on the list page by the slug form of the name in a table cell.
            return Read.Id(b.Page("Admin/" + page), kind + "id", "<td>" + Read.Seo(name) + "</td>");
        }

        public static int Service(Browser b, int categoryid, string name)
        {
            var r = b.Ajax("Admin/Service_addupdate", "Serviceid", 0, "Servicecategoryid", categoryid, "Ikonid", 1, "Ikonname", "fa fa-bank",
                "Name", name, "Header", name + " başlık", "Shortdesc", "kısa", "Longdesc", name + " uzun", "Order", 1, "Title", name, "Keyword", "k", "Desc", "d");
            Assert.True((bool)r["result"]);
            // The new record's id comes back in data.
            return (int)r["data"];
        }

        public static int Production(Browser b, int categoryid, string name)
        {
            var r = b.Ajax("Admin/Production_addupdate", "Productionid", 0, "Productioncategoryid", categoryid, "Ikonid", 1, "Ikonname", "fa fa-bank",
                "Name", name, "Header", name + " başlık", "Shortdesc", "kısa", "Longdesc", name + " uzun", "Order", 1, "Title", name, "Keyword", "k", "Desc", "d");
            Assert.True((bool)r["result"]);
            return (int)r["data"];
        }

        public static int Project(Browser b, int categoryid, int serviceid, string name)
        {
            var r = b.Ajax("Admin/Project_addupdate", "Projectid", 0, "Projectcategoryid", categoryid, "Serviceid", serviceid,
                "Name", name, "Header", name + " başlık", "Shortdesc", "kısa", "Longdesc", name + " uzun", "Order", 1, "Title", name, "Keyword", "k", "Desc", "d", "Completed", "false");
            Assert.True((bool)r["result"]);
            return (int)r["data"];
        }

        /// <summary>Posts the Settings form with every field, changed where given.</summary>
        public static Dictionary<string, object> Settings(Browser b, params object[] changes)
        {
            // A value for every field the form posts; Settingid 1 is the one settings row.
            var fields = new Dictionary<string, object>
            {
                { "Settingid", 1 }, { "Color", "transparent" }, { "Showtextonbanner", "false" }, { "Popupdelay", 0 }, { "Popupactive", "false" },
                { "Videoactive", "false" }, { "Text", "" }, { "Subtext", "" }, { "Homepagetitle", "Anasayfa" }
            };
            // Later pairs replace defaults or add unlisted fields, e.g. ("Color", "#123abc")
            // replaces "transparent".
            for (int i = 0; i < changes.Length; i += 2) fields[(string)changes[i]] = changes[i + 1];
            // Flattens to name, value, name, value as Ajax expects; with no changes this resets
            // every listed field to its default.
            return b.Ajax("Admin/Settings_add_update", fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray());
        }
    }
}
