/*
 * Checks the public pages by seeding content through the logged-in admin's Ajax actions and then
 * fetching pages as an anonymous visitor, matching HTML fragments in the response. Every test adds
 * its own rows, so the assertions look for the names those rows were given rather than for exact
 * counts. Tests that change site settings set only the keys they check, through Catalog.Settings.
 * Mail delivery uses a local SmtpSink, and CV uploads are checked on disk under Site.WebRoot.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The public pages (P1–P13), fed through the admin actions.</summary>
    [Collection("site")]
    public class PublicSiteTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own admin and visitor
        /// browsers. Only the admin one is logged in.
        /// </summary>
        private readonly Browser admin = Browser.Admin();
        private readonly Browser visitor = new Browser();

        [Fact]
        public void Home_page_shows_banner_texts_popup_and_the_catalog()
        {
            var service = Make.Name("Hizmet");
            Catalog.Service(admin, Catalog.Category(admin, "Servicecategory", "Servicecategories", Make.Name("Kat")), service);
            var card = Make.Name("Kart");
            admin.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", card, "Answer", "cevap", "Order", 1);
            // The banner text is split on the pipe, and each part is expected as its own h2. The
            // popup delay of 3 is expected to be rendered into the page script as "3 * 1000".
            Assert.True((bool)Catalog.Settings(admin, "Showtextonbanner", "true", "Text", "Birinci|Ikinci", "Subtext", "alt yazi",
                "Popupactive", "true", "Popupdelay", 3, "Homepagetitle", "Ana Sayfa Basligi")["result"]);

            var page = visitor.Page("");
            Assert.Contains("<title>Ana Sayfa Basligi</title>", page);
            Assert.Contains("<h2>Birinci</h2>", page);
            Assert.Contains("<h2>Ikinci</h2>", page);
            Assert.Contains("id=\"popup\"", page);
            Assert.Contains("3 * 1000", page);
            Assert.Contains(service, page);
            Assert.Contains(card, page);
        }

        [Fact]
        public void Banner_text_is_turned_off_when_it_is_empty()
        {
            // Turning the banner text on with an empty text must still leave out the banner-text
            // element.
            Catalog.Settings(admin, "Showtextonbanner", "true", "Text", "");
            Assert.DoesNotContain("banner-text", visitor.Page(""));
            // With the switch off, a non-empty text must not reach the page either.
            Catalog.Settings(admin, "Showtextonbanner", "false", "Text", "Gizli");
            Assert.DoesNotContain("Gizli", visitor.Page(""));
        }

        [Fact]
        public void Service_category_page_and_service_detail_page()
        {
            var category = Make.Name("Kat");
            var categoryid = Catalog.Category(admin, "Servicecategory", "Servicecategories", category);
            // The assertions below treat the two services as distinct, so each Make.Name call must
            // give a different name.
            string first = Make.Name("Hizmet"), second = Make.Name("Hizmet");
            Catalog.Service(admin, categoryid, first);
            Catalog.Service(admin, categoryid, second);

            // The category page is addressed by the slug that Read.Seo makes from the category
            // name.
            var list = visitor.Page("Home/Hizmetler/" + Read.Seo(category));
            Assert.Contains("/Home/Hizmetdetay/" + Read.Seo(first), list);
            Assert.Contains("<h1>" + category + "</h1>", list);
            Assert.Contains("/Home/Hizmetler/" + Read.Seo(category), list); // the menu

            var detail = visitor.Page("Home/Hizmetdetay/" + Read.Seo(first));
            // The detail page is expected to show the long text as the service name followed by "
            // uzun". This test does not set that text itself.
            Assert.Contains(first + " uzun", detail);
            // A service detail page also links to the other services in its category.
            Assert.Contains("/Home/Hizmetdetay/" + Read.Seo(second), detail);
        }

        [Fact]
        public void Unknown_category_shows_an_empty_list_page()
        {
            // For each of the three list routes, a slug that matches no category must still give a
            // page with no card in it.
            foreach (var url in new[] { "Home/Hizmetler/", "Home/Imalatlar/", "Home/Projeler/" })
                Assert.DoesNotContain("class=\"card\"", visitor.Page(url + "yok-boyle-bir-kategori"));
        }

        [Fact]
        public void Production_category_page_and_production_detail_page()
        {
            var category = Make.Name("Kat");
            var categoryid = Catalog.Category(admin, "Productioncategory", "Productioncategories", category);
            string first = Make.Name("Imalat"), second = Make.Name("Imalat");
            Catalog.Production(admin, categoryid, first);
            Catalog.Production(admin, categoryid, second);

            var list = visitor.Page("Home/Imalatlar/" + Read.Seo(category));
            Assert.Contains("/Home/Imalatdetay/" + Read.Seo(second), list);
            Assert.Contains("<h1>" + category + "</h1>", list);

            var detail = visitor.Page("Home/Imalatdetay/" + Read.Seo(first));
            Assert.Contains(first + " uzun", detail);
            Assert.Contains("/Home/Imalatdetay/" + Read.Seo(second), detail);
        }

        [Fact]
        public void Project_category_page_and_project_detail_with_images_and_details()
        {
            var category = Make.Name("Kat");
            var categoryid = Catalog.Category(admin, "Projectcategory", "Projectcategories", category);
            // A project is linked to both a project category and a service, so one service is
            // created first.
            var serviceid = Catalog.Service(admin, Catalog.Category(admin, "Servicecategory", "Servicecategories", Make.Name("Kat")), Make.Name("Hizmet"));
            var project = Make.Name("Proje");
            var id = Catalog.Project(admin, categoryid, serviceid, project);
            // Imageid 0 adds a new image to the project instead of replacing an existing one.
            admin.Ajax("Admin/Project_Imageupload", "Projectid", id, "Imageid", 0, "File", new Upload("a.png", Make.Png()));
            // Projectdetailid 0 adds a new header/content row. The detail page is expected to
            // render it as a th/td pair.
            admin.Ajax("Admin/Projectdetail_addupdate", "Projectdetailid", 0, "Projectid", id, "Header", "Alan", "Content", "1200 m2", "Order", 1);

            var list = visitor.Page("Home/Projeler/" + Read.Seo(category));
            Assert.Contains("/Home/Projedetay/" + Read.Seo(project), list);
            Assert.Contains("<h1>" + category + "</h1>", list);

            var detail = visitor.Page("Home/Projedetay/" + Read.Seo(project));
            Assert.Contains("<th>Alan</th><td>1200 m2</td>", detail);
            // Only images after the first "gallery" in the page are counted, so exactly the one
            // uploaded image must appear there. If "gallery" is missing, IndexOf returns -1 and
            // Substring throws.
            Assert.Single(Read.Images(detail.Substring(detail.IndexOf("gallery")), "/Resources/ProjectContent/Images/"));
        }

        [Fact]
        public void Substructure_and_certificate_pages()
        {
            var header = Make.Name("Altyapi");
            admin.Ajax("Admin/Substructure_addupdate", "Substructureid", 0, "Header", header, "Text", "metin", "Order", 1);
            Assert.Contains(header, visitor.Page("Home/Altyapimiz"));
            var text = Make.Name("Sertifika");
            admin.Ajax("Admin/Certificate_addupdate", "Certificateid", 0, "Text", text, "Order", 1);
            // Both titles are set, but this page checks only the certificates title.
            Catalog.Settings(admin, "Certificatestitle", "Sertifika Basligi", "Humanrestitle", "IK Basligi");
            var page = visitor.Page("Home/Sertifikalarimiz");
            Assert.Contains(text, page);
            Assert.Contains("<title>Sertifika Basligi</title>", page);
        }

        [Fact]
        public void Job_application_is_stored_with_and_without_a_cv()
        {
            var position = Make.Name("Pozisyon");
            admin.Ajax("Admin/Workposition_addupdate", "Workpositionid", 0, "Name", position, "Text", "aranan", "Order", 1, "Active", "true");
            Catalog.Settings(admin, "Humanrestitle", "IK Basligi");
            var page = visitor.Page("Home/Insankaynaklari");
            Assert.Contains("<title>IK Basligi</title>", page);
            Assert.Contains("<h1>İnsan Kaynakları</h1>", page);
            // The position id is read from the select option whose text starts with the position
            // name.
            var positionid = System.Text.RegularExpressions.Regex.Match(page, "<option value=\"(\\d+)\">" + position).Groups[1].Value;

            string withCv = Make.Name("Aday"), withoutCv = Make.Name("Aday");
            // The first application sends a CV file whose bytes start with a PDF header.
            var r = visitor.Ajax("Home/Jobrequest", "Workpositionid", positionid, "Name", withCv, "Tel", "555", "Email", "a@b.test", "Address", "adres",
                "File", new Upload("cv.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 cv")));
            Assert.True((bool)r["result"]);
            // The second application leaves out the File field and must still succeed.
            Assert.True((bool)visitor.Ajax("Home/Jobrequest", "Workpositionid", positionid, "Name", withoutCv, "Tel", "555", "Email", "a@b.test", "Address", "adres")["result"]);

            var applications = admin.Page("Admin/Jobrequests");
            // The stored file name is taken from the /UploadedFiles/ link in that applicant's row.
            // The file on disk must hold exactly the bytes that were uploaded.
            var cv = System.Text.RegularExpressions.Regex.Match(Read.Row(applications, withCv), "/UploadedFiles/([^\"]+)").Groups[1].Value;
            Assert.Equal("%PDF-1.4 cv", File.ReadAllText(Path.Combine(Site.WebRoot, "UploadedFiles", cv)));
            Assert.Contains(position, Read.Row(applications, withCv));
            Assert.DoesNotContain("/UploadedFiles/", Read.Row(applications, withoutCv));

            // A file with an .aspx extension must be refused, and no .aspx file may end up in
            // UploadedFiles.
            var refused = visitor.Ajax("Home/Jobrequest", "Workpositionid", positionid, "Name", Make.Name("Aday"), "Tel", "555", "Email", "a@b.test", "Address", "adres",
                "File", new Upload("cv.aspx", System.Text.Encoding.ASCII.GetBytes("Ali Veli")));
            Assert.False((bool)refused["result"]);
            Assert.Empty(Directory.GetFiles(Path.Combine(Site.WebRoot, "UploadedFiles"), "*.aspx"));
        }

        [Fact]
        public void About_us_page_shows_the_about_text_cards_and_staff()
        {
            var header = Make.Name("Hakkimizda");
            // Aboutusid 1 updates the existing about-us row. The HTML content must later appear
            // verbatim on the page, not escaped.
            Assert.True((bool)admin.Ajax("Admin/Aboutus_add_update", "Aboutusid", 1, "Header", header, "Shortcontent", "kisa", "Content", "<p>uzun <b>metin</b></p>",
                "Alt", "alt", "Title", "Hakkimizda Basligi", "Keyword", "k", "Desc", "d")["result"]);
            string person = Make.Name("Personel"), first = Make.Name("Personel");
            // The staff member with Order 2 is added before the one with Order 1.
            admin.Ajax("Admin/Personel_addupdate", "Personelid", 0, "Name", person, "Work", "Mimar", "Order", 2);
            admin.Ajax("Admin/Personel_addupdate", "Personelid", 0, "Name", first, "Work", "Mimar", "Order", 1);
            var page = visitor.Page("Home/Hakkimizda");
            Assert.Contains(header, page);
            Assert.Contains("<p>uzun <b>metin</b></p>", page);
            Assert.Contains("<title>Hakkimizda Basligi</title>", page);
            // The page must list staff by Order, not by insertion: the Order 1 name comes first.
            Assert.True(page.IndexOf(first) > 0 && page.IndexOf(first) < page.IndexOf(person));
        }

        [Fact]
        public void Contact_message_is_stored_and_mailed_with_the_senders_fields()
        {
            // Disposing the sink at the end of the using block releases its listening port.
            using (var sink = new SmtpSink())
            {
                // Mail settings point SMTP at the local sink's port with SSL off. The POP values
                // are stored but not checked here.
                Assert.True((bool)admin.Ajax("Admin/Mail_add_update", "Emailid", 1, "EMail", "info@alvetra.test", "Password", "sifre", "Smtpaddress", "127.0.0.1",
                    "Smtpport", sink.Port, "Popaddress", "127.0.0.1", "Popport", 995, "Ssl", "false")["result"]);
                var name = Make.Name("Ziyaretci");
                Assert.Contains("Bize Yazın", visitor.Page("Home/Iletisim"));
                var r = visitor.Ajax("Home/Addmessage", "Company", "Firma", "Name", name, "Tel", "5551234", "Email", "ziyaretci@alvetra.test", "Subject", "Teklif", "Content", "Merhaba");
                Assert.True((bool)r["result"]);

                // Wait returns the mail text the sink received. The body is expected as "Label :
                // value" lines for each sender field.
                var mail = sink.Wait();
                Assert.Contains("Name : " + name, mail);
                Assert.Contains("Email : ziyaretci@alvetra.test", mail);
                Assert.Contains("Tel : 5551234", mail);
                Assert.Contains("Subject : Teklif", mail);
                Assert.Contains("Message : Merhaba", mail);
                // The message must also be stored, so it shows up on the admin Messages page.
                Assert.Contains(name, admin.Page("Admin/Messages"));
            }
        }

        [Fact]
        public void Stylesheets_carry_the_settings_colour()
        {
            Catalog.Settings(admin, "Color", "#123abc");
            // Each stylesheet is served by a Home action, and each must take the colour from the
            // settings.
            foreach (var sheet in new[] { "Home/Style", "Home/Shortcodes", "Home/Animsition" })
            {
                var r = visitor.Get(sheet);
                // The response must be sent as text/css, not as an HTML view.
                Assert.Equal("text/css", r.Content.Headers.ContentType.MediaType);
                var css = r.Content.ReadAsStringAsync().Result;
                Assert.Contains("#123abc", css);
                // Neither of the two other hex colours may remain anywhere in the sheet.
                Assert.DoesNotContain("#ff6154", css);
                Assert.DoesNotContain("#429592", css);
            }
            // This is not in a finally block, so it runs only when every assertion above has
            // passed.
            Catalog.Settings(admin);
        }
    }
}
