/*
 * Exercises the site's data layer through its admin actions and, where needed, directly through
 * psql. A Whyus card is created, ordered, updated and deleted. A service is read back with its
 * category. Rows must survive a restart, and survive a restart while the stored Entity Framework
 * model in __MigrationHistory no longer matches. The Sql helper runs one psql command and returns
 * its trimmed output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The PostgreSQL stand-in under the site's own repositories.</summary>
    [Collection("site")]
    public class StoreTests
    {
        [Fact]
        public void Whyus_card_is_added_changed_deleted_and_read_back_in_order()
        {
            var b = Browser.Admin();
            string late = Make.Name("Soru"), early = Make.Name("Soru");
            // The card with the larger Order is added first, so reading it back in Order proves
            // the list is sorted and not in insertion order.
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", late, "Answer", "ilk", "Order", 900002)["result"]);
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", early, "Answer", "ikinci", "Order", 900001)["result"]);

            var cards = b.List("Admin/Get_whyuses").Select(w => (string)w["Question"]).ToList();
            Assert.True(cards.IndexOf(early) >= 0 && cards.IndexOf(early) < cards.IndexOf(late));

            var id = (int)b.List("Admin/Get_whyuses").Single(w => (string)w["Question"] == late)["Whyusid"];
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", id, "Question", late, "Answer", "değişti", "Order", 900002)["result"]);
            Assert.Equal("değişti", b.List("Admin/Get_whyuses").Single(w => (int)w["Whyusid"] == id)["Answer"]);

            // Deleting an id that exists returns true.
            Assert.True((bool)b.Ajax("Admin/Whyus_delete", "whyusid", id)["result"]);
            Assert.DoesNotContain(b.List("Admin/Get_whyuses"), w => (int)w["Whyusid"] == id);
            // A second delete of the same id finds no row and returns false.
            Assert.False((bool)b.Ajax("Admin/Whyus_delete", "whyusid", id)["result"]);
        }

        [Fact]
        public void Include_and_find_read_a_service_with_its_category()
        {
            var b = Browser.Admin();
            var category = Make.Name("Kategori");
            var service = Make.Name("Hizmet");
            var id = Catalog.Service(b, Catalog.Category(b, "Servicecategory", "Servicecategories", category), service);

            // The services list row must show the category name, which comes from the category
            // loaded with the service.
            var row = Read.Row(b.Page("Admin/Services"), service);
            Assert.Contains(category, row);
            Assert.Contains("value=\"" + service + "\"", b.Page("Admin/Servicedetail/" + id));
        }

        [Fact]
        public void A_restart_keeps_what_was_stored()
        {
            var b = Browser.Admin();
            var question = Make.Name("Kalıcı");
            b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", question, "Answer", "a", "Order", 1);
            new Site(); // serve/start.sh stops the running site before it starts it again
            Assert.Contains(Browser.Admin().List("Admin/Get_whyuses"), w => (string)w["Question"] == question);

            // A model that no longer matches the stored one: the database keeps its rows.
            var model = Sql("select encode(\"Model\", 'base64') from dbo.\"__MigrationHistory\"").Replace("\n", "");
            // The stored model is base64 with the line breaks that PostgreSQL's encode inserts
            // removed, and gzip-compressed EDMX underneath.
            string xml;
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(model)), CompressionMode.Decompress))
                xml = new StreamReader(gzip).ReadToEnd();
            // The stored model declares Question as a text column.
            Assert.Contains("<Property Name=\"Question\" Type=\"text\"", xml);
            var changed = new MemoryStream();
            // The gzip stream must be disposed before changed.ToArray() is called, or the
            // compressed bytes are incomplete.
            using (var gzip = new GZipStream(changed, CompressionMode.Compress))
            {
                // Retyping Question as varchar(50) makes the stored model differ from the site's
                // own model.
                var bytes = Encoding.UTF8.GetBytes(xml.Replace("<Property Name=\"Question\" Type=\"text\"", "<Property Name=\"Question\" Type=\"varchar\" MaxLength=\"50\""));
                gzip.Write(bytes, 0, bytes.Length);
            }
            Sql("update dbo.\"__MigrationHistory\" set \"Model\" = decode('" + Convert.ToBase64String(changed.ToArray()) + "', 'base64')");
            try
            {
                new Site();
                // After the restart, one public page is requested. The row is then counted
                // directly in the database rather than through the site.
                new Browser().Get("Home/Insankaynaklari");
                Assert.Equal("1", Sql("select count(*) from dbo.\"Whyus\" where \"Question\" = '" + question + "'"));
            }
            finally
            {
                // The original model is written back and the site restarted even if the check
                // failed, so later tests in the collection see a matching model.
                Sql("update dbo.\"__MigrationHistory\" set \"Model\" = decode('" + model + "', 'base64')");
                new Site();
            }
        }

        private static string Sql(string command)
        {
            // -A and -t make psql print bare values without headers. The command sits inside
            // double quotes, so any double quotes in it are backslash-escaped.
            var info = new ProcessStartInfo("psql", "-h 127.0.0.1 -U drasavex -d drasavex -At -c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            info.EnvironmentVariables["PGPASSWORD"] = "drasavex";
            using (var p = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // stall psql.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Trimming drops psql's trailing newline, so a count compares as a plain "1".
                return output.Trim();
            }
        }
    }
}
