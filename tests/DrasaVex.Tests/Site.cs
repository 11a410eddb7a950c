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
        public const int Port = 8091;
        public static readonly string Root = FindRoot();
        public static readonly string WebRoot = Path.Combine(Root, "src");

        public Site()
        {
            Run("start.sh");
        }

        public void Dispose()
        {
            Run("stop.sh");
        }

        private static void Run(string script)
        {
            var info = new ProcessStartInfo("/bin/sh", Path.Combine(Root, "serve", script)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.EnvironmentVariables["PORT"] = Port.ToString();
            info.EnvironmentVariables["FCGI_PORT"] = (Port + 1000).ToString();
            using (var p = Process.Start(info))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(script + " failed: " + output.Result + error);
            }
        }

        private static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "serve", "start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }

    /// <summary>A browser: keeps its cookies, follows no redirects, posts AJAX forms like Scripts/site.js.</summary>
    public class Browser
    {
        private readonly HttpClient http;

        public Browser()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            { BaseAddress = new Uri("http://127.0.0.1:" + Site.Port + "/") };
        }

        public static Browser Admin()
        {
            var b = new Browser();
            var r = b.PostForm("Admin/Login_Check", "username", "admin", "password", "admin");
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
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            return r.Content.ReadAsStringAsync().Result;
        }

        public HttpResponseMessage PostForm(string url, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return http.PostAsync(url, new FormUrlEncodedContent(pairs)).Result;
        }

        /// <summary>Posts multipart form data with X-Requested-With, as Scripts/site.js does, and answers the SonucModel.</summary>
        public Dictionary<string, object> Ajax(string url, params object[] fields)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
            {
                var upload = fields[i + 1] as Upload;
                if (upload != null)
                    content.Add(new ByteArrayContent(upload.Bytes), (string)fields[i], upload.FileName);
                else
                    content.Add(new StringContent(Convert.ToString(fields[i + 1]), Encoding.UTF8), (string)fields[i]);
            }
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
            request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            var response = http.SendAsync(request).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + (int)response.StatusCode + " " + text);
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
        }

        /// <summary>The data list of a Get_* action.</summary>
        public List<Dictionary<string, object>> List(string url, params object[] fields)
        {
            var answer = Ajax(url, fields);
            var list = new List<Dictionary<string, object>>();
            foreach (var item in (System.Collections.ArrayList)answer["data"]) list.Add((Dictionary<string, object>)item);
            return list;
        }
    }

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
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static byte[] Png(int width = 400, int height = 300)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static Size ImageSize(string file)
        {
            using (var image = Image.FromFile(file)) return image.Size;
        }
    }

    /// <summary>A one-message SMTP sink on 127.0.0.1: answers the SMTP dialogue and keeps what DATA carried.</summary>
    public class SmtpSink : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread thread;
        public string Data;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public SmtpSink()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 sink");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 sink");
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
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
            thread.Join(TimeSpan.FromSeconds(30));
            return Data;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
