/*
 * Drives the admin actions for substructures, certificates, service, production and project
 * catalogs, work positions and job requests over HTTP. The results are checked in admin lists, on
 * public Home pages, and in files written under Site.WebRoot. Each test creates its own records
 * with names from Make.Name, finds their ids by reading admin pages back, and ends by deleting
 * what it made. The site collection makes xUnit run these tests one after another with the other
 * classes in that collection, not in parallel.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The admin pages for the catalog (A11–A20).</summary>
    [Collection("site")]
    public class CatalogAdminTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own pair of
        /// browsers: admin calls Admin actions, while visitor only reads public Home pages.
        /// </summary>
        private readonly Browser admin = Browser.Admin();
        private readonly Browser visitor = new Browser();


        [Fact]
        public void Substructures_are_added_changed_given_an_image_and_deleted()
        {
            var header = Make.Name("Altyapi");
            // Substructureid 0 creates a record. Its id is then read from the admin row whose
            // input holds the header, and posting again with that id updates the same record.
            Assert.True(Read.Ok(admin.Ajax("Admin/Substructure_addupdate", "Substructureid", 0, "Header", header, "Text", "ilk", "Order", 1)));
            var id = Read.Id(admin.Page("Admin/Substructures"), "Substructureid", "value=\"" + header + "\"");
            Assert.True(Read.Ok(admin.Ajax("Admin/Substructure_addupdate", "Substructureid", id, "Header", header, "Text", "sonraki", "Order", 1)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Substructure_ImageUpload", "Substructureid", id, "File", new Upload("s.png", Make.Png()))));
            // Record.Exception swallows a throw, so this line passes whether the server rejects
            // the text bytes with an error or with a failed result. The check that counts comes
            // below, where the card still shows exactly one existing image.
            Record.Exception(() => admin.Ajax("Admin/Substructure_ImageUpload", "Substructureid", id, "File", new Upload("t.png", System.Text.Encoding.ASCII.GetBytes("resim değil")))); // keeps the image
            // Splits the public page at each card's class attribute; Single throws unless exactly
            // one piece contains the header, so a duplicated card fails the test.
            var card = visitor.Page("Home/Altyapimiz").Split(new[] { "class=\"card\"" }, System.StringSplitOptions.None).Single(c => c.Contains(header));
            Assert.Contains("sonraki", card);
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/substructure", Read.Images(card, "/Content/Upload/substructure/").Single())));
            // No record has id 0, so an image upload to it must report failure.
            Assert.False(Read.Ok(admin.Ajax("Admin/Substructure_ImageUpload", "Substructureid", 0, "File", new Upload("s.png", Make.Png()))));
            Assert.True(Read.Ok(admin.Ajax("Admin/Substructure_delete", "Substructureid", id)));
            Assert.DoesNotContain(header, visitor.Page("Home/Altyapimiz"));
        }

        [Fact]
        public void Certificates_are_added_changed_given_an_image_and_deleted()
        {
            var text = Make.Name("Sertifika");
            Assert.True(Read.Ok(admin.Ajax("Admin/Certificate_addupdate", "Certificateid", 0, "Text", text, "Order", 1)));
            var id = Read.Id(admin.Page("Admin/Certificates"), "Certificateid", "value=\"" + text + "\"");
            // The update changes both text and order, and the public card is then found by the new
            // text with " ISO" appended.
            Assert.True(Read.Ok(admin.Ajax("Admin/Certificate_addupdate", "Certificateid", id, "Text", text + " ISO", "Order", 2)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Certificate_ImageUpload", "Certificateid", id, "File", new Upload("c.png", Make.Png()))));
            var card = visitor.Page("Home/Sertifikalarimiz").Split(new[] { "class=\"card\"" }, System.StringSplitOptions.None).Single(c => c.Contains(text + " ISO"));
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/certificate", Read.Images(card, "/Content/Upload/certificate/").Single())));
            Assert.True(Read.Ok(admin.Ajax("Admin/Certificate_delete", "Certificateid", id)));
            Assert.DoesNotContain(text, visitor.Page("Home/Sertifikalarimiz"));
        }

        [Fact]
        public void Service_category_seourl_follows_its_name_and_a_used_category_is_not_deleted()
        {
            // The seo url is expected to be "kat-" plus this code unchanged, so the assertion
            // below relies on the trimmed code already being in url form.
            var code = Make.Name("").Trim();
            var id = Catalog.Category(admin, "Servicecategory", "Servicecategories", "Kat " + code);
            Assert.Contains("/Home/Hizmetler/kat-" + code, visitor.Page(""));

            // Renaming regenerates the seo url. For example, "Çelik Yapı Şube " + code becomes
            // "celik-yapi-sube-" + code: Turkish letters are mapped to ASCII, the text is
            // lowercased and spaces become hyphens. Both the admin table and the home page link
            // must show it.
            Assert.True(Read.Ok(admin.Ajax("Admin/Servicecategory_addupdate", "Servicecategoryid", id, "Name", "Çelik Yapı Şube " + code, "Order", 1, "Showinmainpage", "true")));
            Assert.Contains("<td>celik-yapi-sube-" + code + "</td>", admin.Page("Admin/Servicecategories"));
            Assert.Contains("/Home/Hizmetler/celik-yapi-sube-" + code, visitor.Page(""));

            Catalog.Service(admin, id, Make.Name("Hizmet"));
            // A category that holds a service must not be deleted, while an empty category created
            // just after it can be.
            Assert.False(Read.Ok(admin.Ajax("Admin/Servicecategory_delete", "servicecategoryid", id)));
            var unused = Catalog.Category(admin, "Servicecategory", "Servicecategories", Make.Name("Bos"));
            Assert.True(Read.Ok(admin.Ajax("Admin/Servicecategory_delete", "servicecategoryid", unused)));
        }

        [Fact]
        public void Service_is_saved_given_a_cover_and_gallery_and_deleted_with_its_images()
        {
            var categoryName = Make.Name("Kat");
            var category = Catalog.Category(admin, "Servicecategory", "Servicecategories", categoryName);
            var name = Make.Name("Hizmet");
            var id = Catalog.Service(admin, category, name);
            // Before any cover upload, the admin detail page shows noproject.jpg as the service
            // image.
            Assert.Contains("noproject.jpg", admin.Page("Admin/Servicedetail/" + id));
            Assert.True(Read.Ok(admin.Ajax("Admin/Service_addupdate", "Serviceid", id, "Servicecategoryid", category, "Ikonid", 2, "Ikonname", "fa fa-b2b", "Name", name + " Yeni",
                "Header", "Baslik", "Shortdesc", "kisa", "Longdesc", "uzun", "Order", 3, "Title", "t", "Keyword", "k", "Desc", "d")));
            // The public category page, addressed by the category's seo url, must link the renamed
            // service by its new seo url.
            Assert.Contains("/Home/Hizmetdetay/" + Read.Seo(name + " Yeni"), visitor.Page("Home/Hizmetler/" + Read.Seo(categoryName)));

            // The cover response's data field carries the stored file name. That file must exist
            // under Images/cropppedimages and appear on the public detail page.
            var cover = admin.Ajax("Admin/Service_Coverupload", "Serviceid", id, "File", new Upload("k.png", Make.Png()));
            Assert.True(Read.Ok(cover));
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Images/cropppedimages", (string)cover["data"])));
            Assert.Contains((string)cover["data"], visitor.Page("Home/Hizmetdetay/" + Read.Seo(name + " Yeni")));

            // Imageid 0 adds a gallery image; Single then demands that exactly one image is listed
            // for this service.
            Assert.True(Read.Ok(admin.Ajax("Admin/Service_Imageupload", "Serviceid", id, "Imageid", 0, "File", new Upload("g.png", Make.Png()))));
            var image = admin.List("Admin/Get_serviceimages", "serviceid", id).Single();
            Assert.True(Read.Ok(admin.Ajax("Admin/Serviceimage_delete", "imageid", image["Imageid"])));
            Assert.Empty(admin.List("Admin/Get_serviceimages", "serviceid", id));

            // A second gallery image is added without checking the result, so the service delete
            // below runs against a service that still has images.
            admin.Ajax("Admin/Service_Imageupload", "Serviceid", id, "Imageid", 0, "File", new Upload("g.png", Make.Png()));
            Assert.True(Read.Ok(admin.Ajax("Admin/Service_delete", "serviceid", id)));
            Assert.Empty(admin.List("Admin/Get_serviceimages", "serviceid", id));
            Assert.DoesNotContain(name, admin.Page("Admin/Services"));
        }

        [Fact]
        public void Service_without_a_name_and_covers_of_unknown_records_are_refused()
        {
            var category = Catalog.Category(admin, "Servicecategory", "Servicecategories", Make.Name("Kat"));
            // Without a Name the save is refused, and data holds 0 where a new id would be.
            var missing = admin.Ajax("Admin/Service_addupdate", "Serviceid", 0, "Servicecategoryid", category, "Ikonid", 1, "Ikonname", "fa", "Order", 1);
            Assert.False(Read.Ok(missing));
            Assert.Equal(0, missing["data"]);

            // Covers for record id 0 are refused, but the fallback data differs: noproject.jpg for
            // a service and an empty string for a project.
            var service = admin.Ajax("Admin/Service_Coverupload", "Serviceid", 0, "File", new Upload("k.png", Make.Png()));
            Assert.False(Read.Ok(service));
            Assert.Equal("noproject.jpg", service["data"]);
            var project = admin.Ajax("Admin/Project_Coverupload", "Projectid", 0, "File", new Upload("k.png", Make.Png()));
            Assert.False(Read.Ok(project));
            Assert.Equal("", project["data"]);
        }

        [Fact]
        public void Production_category_and_production_with_covers_of_one_type()
        {
            var category = Make.Name("Kat");
            var categoryid = Catalog.Category(admin, "Productioncategory", "Productioncategories", category);
            Assert.Contains("/Home/Imalatlar/" + Read.Seo(category), visitor.Page(""));
            var name = Make.Name("Imalat");
            var id = Catalog.Production(admin, categoryid, name);
            Assert.Contains(category, Read.Row(admin.Page("Admin/Productions"), name));
            Assert.Contains("value=\"" + name + "\"", admin.Page("Admin/Productiondetail/" + id));

            // Four uploads in this order: a as a type 1 cover, b as a type 2 cover, c as another
            // type 1 cover, and d as a plain gallery image.
            Assert.True(Read.Ok(admin.Ajax("Admin/Production_Imageupload", "Productionid", id, "Imageid", 0, "IscapImage", "true", "IscapImageType", 1, "File", new Upload("a.png", Make.Png()))));
            Assert.True(Read.Ok(admin.Ajax("Admin/Production_Imageupload", "Productionid", id, "Imageid", 0, "IscapImage", "true", "IscapImageType", 2, "File", new Upload("b.png", Make.Png()))));
            Assert.True(Read.Ok(admin.Ajax("Admin/Production_Imageupload", "Productionid", id, "Imageid", 0, "IscapImage", "true", "IscapImageType", 1, "File", new Upload("c.png", Make.Png()))));
            Assert.True(Read.Ok(admin.Ajax("Admin/Production_Imageupload", "Productionid", id, "Imageid", 0, "IscapImage", "false", "File", new Upload("d.png", Make.Png()))));
            // Sorting by Imageid restores upload order a, b, c, d, and the expected values show
            // one cover kept per type. c displaces a, so a ends with IscapImage false and type -1.
            // b keeps type 2, c holds type 1, and the plain image d has false and -1.
            var images = admin.List("Admin/Get_productionimages", "productionid", id).OrderBy(i => (int)i["Imageid"]).ToList();
            Assert.Equal(new[] { false, true, true, false }, images.Select(i => (bool)i["IscapImage"]));
            Assert.Equal(new[] { -1, 2, 1, -1 }, images.Select(i => (int)i["IscapImageType"]));
            // Gallery files are expected under Content/uploads/1/images, named by their stored
            // Imagename.
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/uploads/1/images", (string)images[0]["Imagename"])));
            // A production image request without a File must be refused.
            Assert.False(Read.Ok(admin.Ajax("Admin/Production_Imageupload", "Productionid", id, "Imageid", 0)));

            Assert.True(Read.Ok(admin.Ajax("Admin/Productionimage_delete", "imageid", images[3]["Imageid"])));
            // The category still holds the production, so its delete is refused until the
            // production is gone. Deleting the production also empties its image list.
            Assert.False(Read.Ok(admin.Ajax("Admin/Productioncategory_delete", "productioncategoryid", categoryid)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Production_delete", "productionid", id)));
            Assert.Empty(admin.List("Admin/Get_productionimages", "productionid", id));
            Assert.True(Read.Ok(admin.Ajax("Admin/Productioncategory_delete", "productioncategoryid", categoryid)));
            Assert.DoesNotContain(category, visitor.Page(""));
        }

        [Fact]
        public void Project_category_and_project_with_cover_gallery_and_details()
        {
            var category = Make.Name("Kat");
            var categoryid = Catalog.Category(admin, "Projectcategory", "Projectcategories", category);
            var serviceid = Catalog.Service(admin, Catalog.Category(admin, "Servicecategory", "Servicecategories", Make.Name("Kat")), Make.Name("Hizmet"));
            var name = Make.Name("Proje");
            var id = Catalog.Project(admin, categoryid, serviceid, name);
            Assert.Contains(category, Read.Row(admin.Page("Admin/Projects"), name));
            Assert.True(Read.Ok(admin.Ajax("Admin/Project_addupdate", "Projectid", id, "Projectcategoryid", categoryid, "Serviceid", serviceid, "Name", name, "Header", "Baslik",
                "Shortdesc", "kisa", "Longdesc", "uzun", "Order", 1, "Title", "t", "Keyword", "k", "Desc", "d", "Completed", "true")));
            // Saving with Completed true makes the public category page show the Tamamlandı label.
            Assert.Contains("Tamamlandı", visitor.Page("Home/Projeler/" + Read.Seo(category)));

            var cover = admin.Ajax("Admin/Project_Coverupload", "Projectid", id, "File", new Upload("k.png", Make.Png()));
            Assert.True(Read.Ok(cover));
            // Project covers are stored under Resources/ProjectContent/Images, a different folder
            // from service covers.
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Resources/ProjectContent/Images", (string)cover["data"])));
            Assert.True(Read.Ok(admin.Ajax("Admin/Project_Imageupload", "Projectid", id, "Imageid", 0, "File", new Upload("g.png", Make.Png()))));
            var image = admin.List("Admin/Get_projectimages", "projectid", id).Single();
            Assert.True(Read.Ok(admin.Ajax("Admin/Projectimage_delete", "imageid", image["Imageid"])));
            Assert.Empty(admin.List("Admin/Get_projectimages", "projectid", id));

            // Projectdetailid 0 adds a detail row, and posting again with the listed id changes
            // its content from 100 to 200. The public project page renders it as a header cell
            // followed by a value cell.
            Assert.True(Read.Ok(admin.Ajax("Admin/Projectdetail_addupdate", "Projectdetailid", 0, "Projectid", id, "Header", "Alan", "Content", "100", "Order", 1)));
            var detail = admin.List("Admin/Get_Projectdetails", "projectid", id).Single();
            Assert.True(Read.Ok(admin.Ajax("Admin/Projectdetail_addupdate", "Projectdetailid", detail["Projectdetailid"], "Projectid", id, "Header", "Alan", "Content", "200", "Order", 1)));
            Assert.Contains("<th>Alan</th><td>200</td>", visitor.Page("Home/Projedetay/" + Read.Seo(name)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Projectdetail_delete", "projectdetailid", detail["Projectdetailid"])));
            Assert.Empty(admin.List("Admin/Get_Projectdetails", "projectid", id));

            // A detail and an image are added again so the project delete must remove both. Until
            // that delete, the category delete is refused because the project still exists.
            admin.Ajax("Admin/Projectdetail_addupdate", "Projectdetailid", 0, "Projectid", id, "Header", "Kat", "Content", "3", "Order", 2);
            admin.Ajax("Admin/Project_Imageupload", "Projectid", id, "Imageid", 0, "File", new Upload("g.png", Make.Png()));
            Assert.False(Read.Ok(admin.Ajax("Admin/Projectcategory_delete", "projectcategoryid", categoryid)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Project_delete", "projectid", id)));
            Assert.Empty(admin.List("Admin/Get_Projectdetails", "projectid", id));
            Assert.Empty(admin.List("Admin/Get_projectimages", "projectid", id));
            Assert.True(Read.Ok(admin.Ajax("Admin/Projectcategory_delete", "projectcategoryid", categoryid)));
        }

        [Fact]
        public void Work_positions_show_on_human_resources_while_active()
        {
            var name = Make.Name("Pozisyon");
            // An active position is listed on the public human resources page; saving it again
            // with Active false removes it from there.
            Assert.True(Read.Ok(admin.Ajax("Admin/Workposition_addupdate", "Workpositionid", 0, "Name", name, "Text", "aranan", "Order", 1, "Active", "true")));
            Assert.Contains(name, visitor.Page("Home/Insankaynaklari"));
            var id = Read.Id(admin.Page("Admin/Workpositions"), "Workpositionid", "value=\"" + name + "\"");
            Assert.True(Read.Ok(admin.Ajax("Admin/Workposition_addupdate", "Workpositionid", id, "Name", name, "Text", "aranan", "Order", 1, "Active", "false")));
            Assert.DoesNotContain(name, visitor.Page("Home/Insankaynaklari"));
            Assert.True(Read.Ok(admin.Ajax("Admin/Workposition_delete", "workpositionid", id)));
            Assert.DoesNotContain(name, admin.Page("Admin/Workpositions"));
        }

        [Fact]
        public void Job_requests_are_added_listed_and_deleted()
        {
            var position = Make.Name("Pozisyon");
            admin.Ajax("Admin/Workposition_addupdate", "Workpositionid", 0, "Name", position, "Text", "t", "Order", 1, "Active", "true");
            var positionid = Read.Id(admin.Page("Admin/Workpositions"), "Workpositionid", "value=\"" + position + "\"");
            string name = Make.Name("Aday"), other = Make.Name("Aday"), plain = Make.Name("Aday");
            // Two requests carry a PDF whose bytes include the applicant's name, while the third
            // is saved with no File at all.
            foreach (var n in new[] { name, other })
                Assert.True(Read.Ok(admin.Ajax("Admin/Jobrequest_addupdate", "Jobrequestid", 0, "Workpositionid", positionid, "Name", n, "Tel", "1", "Email", "e@alvetra.test",
                    "Address", "a", "File", new Upload("ozgecmis.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF " + n)))));
            Assert.True(Read.Ok(admin.Ajax("Admin/Jobrequest_addupdate", "Jobrequestid", 0, "Workpositionid", positionid, "Name", plain)));
            // The regex pulls each row's link to its uploaded PDF, and fetching it must return
            // that applicant's own bytes. So the two uploads, both named ozgecmis.pdf, must not
            // overwrite each other, and the row without a file shows no UploadedFiles link.
            var page = admin.Page("Admin/Jobrequests");
            var row = Read.Row(page, name);
            Assert.Contains(position, row);
            foreach (var n in new[] { name, other }) // each CV under its own name
                Assert.Equal("%PDF " + n, visitor.Page(System.Text.RegularExpressions.Regex.Match(Read.Row(page, n), "UploadedFiles/[^\"]+\\.pdf").Value));
            Assert.DoesNotContain("/UploadedFiles/", Read.Row(page, plain));

            // The id to delete is read from the first applicant's row on the Jobrequests page.
            Assert.True(Read.Ok(admin.Ajax("Admin/Jobrequest_delete", "jobrequestid", Read.Id(row, "jobrequestid", ""))));
            Assert.DoesNotContain(name, admin.Page("Admin/Jobrequests"));
        }
    }
}
