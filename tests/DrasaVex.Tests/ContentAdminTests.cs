/*
 * Exercises the admin actions for users, mail settings, about-us images and staff, contact
 * details, site settings, visitor messages, banners, partner logos and reviews over HTTP. Each
 * test saves through an Admin action and reads the result back from an admin page or JSON list. It
 * then checks the public page a fresh Browser sees, or the file written under Site.WebRoot, and
 * usually deletes what it made. Refused inputs such as a missing file, a wrong record id or a
 * non-image are checked to report failure.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The admin pages for the site's content (A2–A10).</summary>
    [Collection("site")]
    public class ContentAdminTests
    {
        /// <summary>
        /// xUnit creates the class anew for each test, so each test gets a fresh admin browser,
        /// while public pages are read with new Browser instances made on the spot.
        /// </summary>
        private readonly Browser admin = Browser.Admin();

        [Fact]
        public void Users_are_added_changed_and_deleted_and_a_new_user_signs_in()
        {
            // Spaces are stripped from the generated name before it is used as the username and
            // looked up on the Users page.
            var username = Make.Name("kullanici").Replace(" ", "");
            Assert.True(Read.Ok(admin.Ajax("Admin/User_add_update", "Userid", 0, "Name", "Ayse", "Surname", "Kaya", "Username", username, "Password", "gizli", "Active", "true")));
            var id = Read.Id(admin.Page("Admin/Users"), "Userid", "value=\"" + username + "\"");
            Assert.True(Read.Ok(admin.Ajax("Admin/User_add_update", "Userid", id, "Name", "Ayse", "Surname", "Yilmaz", "Username", username, "Password", "yeni", "Active", "true")));
            Assert.Contains("value=\"Yilmaz\"", admin.Page("Admin/Users"));

            // A separate browser signs in with the changed password, and a redirect whose Location
            // ends in /Admin marks success.
            var r = new Browser().PostForm("Admin/Login_Check", "username", username, "password", "yeni");
            Assert.EndsWith("/Admin", r.Headers.Location.OriginalString);

            Assert.True(Read.Ok(admin.Ajax("Admin/User_delete", "Userid", id)));
            Assert.DoesNotContain(username, admin.Page("Admin/Users"));
            // Deleting the same id a second time must report failure.
            Assert.False(Read.Ok(admin.Ajax("Admin/User_delete", "Userid", id)));
        }

        [Fact]
        public void Mail_settings_change_the_one_mail_row()
        {
            // Only the row with Emailid 1 is edited. The page must show the new values, with the <
            // and > in the password HTML-encoded, and exactly one Emailid field, while a save for
            // Emailid 2 is refused.
            Assert.True(Read.Ok(admin.Ajax("Admin/Mail_add_update", "Emailid", 1, "EMail", "posta@alvetra.test", "Password", "<MAIL_PASSWORD>", "Smtpaddress", "smtp.alvetra.test",
                "Smtpport", 2525, "Popaddress", "pop.alvetra.test", "Popport", 995, "Ssl", "true")));
            var page = admin.Page("Admin/Mails");
            Assert.Contains("value=\"smtp.alvetra.test\"", page);
            Assert.Contains("value=\"2525\"", page);
            Assert.Contains("value=\"&lt;MAIL_PASSWORD&gt;\"", page);
            Assert.Equal(1, page.Split(new[] { "name=\"Emailid\"" }, System.StringSplitOptions.None).Length - 1);
            Assert.False(Read.Ok(admin.Ajax("Admin/Mail_add_update", "Emailid", 2, "EMail", "x@alvetra.test", "Smtpport", 1, "Popport", 1, "Ssl", "false")));
        }

        [Fact]
        public void About_us_images_and_staff_are_uploaded_listed_and_deleted()
        {
            Assert.True(Read.Ok(admin.Ajax("Admin/Aboutus_ImageUpload", "Imageid", 0, "File", new Upload("a.png", Make.Png()))));
            // The last listed image is taken as the one just uploaded; its file must exist under
            // Content/Upload/aboutus and show on the public about page.
            var image = admin.List("Admin/Get_aboutusimages").Last();
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/aboutus", (string)image["Imagename"])));
            Assert.Contains((string)image["Imagename"], new Browser().Page("Home/Hakkimizda"));
            Assert.True(Read.Ok(admin.Ajax("Admin/Aboutusimage_delete", "imageid", image["Imageid"])));
            Assert.DoesNotContain(admin.List("Admin/Get_aboutusimages"), i => (int)i["Imageid"] == (int)image["Imageid"]);
            // An about-us image upload with no File must be refused.
            Assert.False(Read.Ok(admin.Ajax("Admin/Aboutus_ImageUpload", "Imageid", 0)));

            var name = Make.Name("Personel");
            Assert.True(Read.Ok(admin.Ajax("Admin/Personel_addupdate", "Personelid", 0, "Name", name, "Work", "Muhendis", "Order", 1)));
            var id = (int)admin.List("Admin/Get_Personels").Single(p => (string)p["Name"] == name)["Personelid"];
            Assert.True(Read.Ok(admin.Ajax("Admin/Personel_Imageupload", "Personelid", id, "File", new Upload("p.png", Make.Png()))));
            // Saving the staff record after its photo upload changes Work only. The repository
            // copies the stored Imagename over, so the file check below still finds the photo.
            Assert.True(Read.Ok(admin.Ajax("Admin/Personel_addupdate", "Personelid", id, "Name", name, "Work", "Mimar", "Order", 1)));
            var person = admin.List("Admin/Get_Personels").Single(p => (int)p["Personelid"] == id);
            Assert.Equal("Mimar", person["Work"]);
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/personel", (string)person["Imagename"])));
            Assert.True(Read.Ok(admin.Ajax("Admin/Personel_Delete", "personelid", id)));
            Assert.DoesNotContain(name, new Browser().Page("Home/Hakkimizda"));
        }

        [Fact]
        public void Contact_information_shows_on_the_contact_page()
        {
            var company = Make.Name("Firma");
            Assert.True(Read.Ok(admin.Ajax("Admin/Contact_add_update", "Contactid", 1, "Companyname", company, "Address", "Cadde 1", "Tel", "0212",
                "Email", "iletisim@alvetra.test", "Workhours", "09-18", "Title", "Iletisim Basligi", "Keyword", "k", "Desc", "d")));
            var page = new Browser().Page("Home/Iletisim");
            Assert.Contains(company, page);
            Assert.Contains("<title>Iletisim Basligi</title>", page);
            Assert.Contains(company, admin.Page("Admin/Contacts"));
        }

        [Fact]
        public void Settings_keep_the_popup_image_and_video_that_uploads_set()
        {
            var popup = admin.Ajax("Admin/Popupbanner_Upload", "File", new Upload("popup.png", Make.Png()));
            Assert.True(Read.Ok(popup));
            // The popup image's file name comes back in data, and the file lands in
            // Content/Upload/personel, the folder GlobalOptions.PersonelImagesPath names.
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/personel", (string)popup["data"])));
            Assert.True(Read.Ok(admin.Ajax("Admin/Videoupload", "File", new Upload("film.mp4", Encoding.ASCII.GetBytes("video")))));

            // With both flags on, the home page must show the popup image and the video-banner
            // block, and the settings page must keep the popup path.
            Assert.True(Read.Ok(Catalog.Settings(admin, "Popupactive", "true", "Videoactive", "true")));
            var home = new Browser().Page("");
            Assert.Contains("/Content/Upload/personel/" + popup["data"], home);
            Assert.Contains("class=\"video-banner\"", home);
            Assert.Contains("/Content/Upload/personel/" + popup["data"], admin.Page("Admin/Settings"));

            // Deleting the video removes the video-banner block from the home page even though
            // Videoactive stays set.
            Assert.True(Read.Ok(admin.Ajax("Admin/Banner_Videodelete")));
            Assert.DoesNotContain("video-banner", new Browser().Page(""));
            Assert.False(Read.Ok(admin.Ajax("Admin/Popupbanner_Upload")));
            Catalog.Settings(admin);
        }

        [Fact]
        public void Messages_are_listed_and_deleted()
        {
            var name = Make.Name("Gonderen");
            // The message is posted by a fresh visitor through the public Home action, then found
            // on the admin page by the sender's name and deleted.
            new Browser().Ajax("Home/Addmessage", "Name", name, "Email", "g@alvetra.test", "Subject", "Konu", "Content", "Icerik");
            var id = Read.Id(Read.Row(admin.Page("Admin/Messages"), name), "messageid", "");
            Assert.True(Read.Ok(admin.Ajax("Admin/Message_delete", "messageid", id)));
            Assert.DoesNotContain(name, admin.Page("Admin/Messages"));
        }

        [Fact]
        public void Banners_are_uploaded_ordered_and_deleted_and_only_images_are_taken()
        {
            // Comparing against the image names listed before the upload isolates the one new
            // file, whatever banners already exist.
            var before = Read.Images(admin.Page("Admin/Banners"), "/uploadfile/bannerImage/");
            Assert.True(Read.Ok(admin.Ajax("Admin/Banner_Imageupload", "Imageid", 0, "Order", 5, "File", new Upload("b.png", Make.Png()))));
            var name = Read.Images(admin.Page("Admin/Banners"), "/uploadfile/bannerImage/").Except(before).Single();
            Assert.Contains("/uploadfile/bannerImage/" + name, new Browser().Page(""));

            var id = Read.Id(Read.Row(admin.Page("Admin/Banners"), name), "imageid", "");
            // The new order 7 must show up as the input value in that banner's row.
            Assert.True(Read.Ok(admin.Ajax("Admin/Banner_changeorder", "imageid", id, "order", 7)));
            Assert.Contains("value=\"7\"", Read.Row(admin.Page("Admin/Banners"), name));
            Assert.True(Read.Ok(admin.Ajax("Admin/Banner_Delete", "imageid", id)));
            Assert.DoesNotContain(name, admin.Page("Admin/Banners"));

            // A text file is refused with the same text as Messages.Generic.Security, and a PNG
            // sent to the video upload is refused as well.
            var refused = admin.Ajax("Admin/Banner_Imageupload", "Imageid", 0, "Order", 1, "File", new Upload("b.txt", Encoding.ASCII.GetBytes("text")));
            Assert.False(Read.Ok(refused));
            Assert.Equal("Yüklemek istediğiniz dosya geçersiz.", refused["content"]);
            Assert.False(Read.Ok(admin.Ajax("Admin/Videoupload", "File", new Upload("b.png", Make.Png()))));
        }

        [Fact]
        public void Partner_logo_is_resized_to_200_by_50_and_deleted()
        {
            var before = Read.Images(admin.Page("Admin/Partners"), "/uploadfile/bannerImage/");
            // An 800 by 200 PNG must be stored at exactly 200 by 50.
            Assert.True(Read.Ok(admin.Ajax("Admin/Partner_ImageUpload", "Imageid", 0, "File", new Upload("logo.png", Make.Png(800, 200)))));
            var name = Read.Images(admin.Page("Admin/Partners"), "/uploadfile/bannerImage/").Except(before).Single();
            Assert.Equal(new System.Drawing.Size(200, 50), Make.ImageSize(Path.Combine(Site.WebRoot, "uploadfile/bannerImage", name)));
            Assert.Contains(name, new Browser().Page(""));

            var page = admin.Page("Admin/Partners");
            // The imageid is read from the page starting at the logo's first appearance, so the
            // first id found belongs to this logo.
            Assert.True(Read.Ok(admin.Ajax("Admin/Partner_Delete", "imageid", Read.Id(page.Substring(page.IndexOf(name)), "imageid", ""))));
            Assert.DoesNotContain(name, admin.Page("Admin/Partners"));
            // PNG bytes under a name ending in .txt are still refused.
            Assert.False(Read.Ok(admin.Ajax("Admin/Partner_ImageUpload", "Imageid", 0, "File", new Upload("logo.gif.txt", Make.Png()))));
        }


        [Fact]
        public void Reviews_are_added_changed_given_an_image_and_deleted()
        {
            var name = Make.Name("Musteri");
            Assert.True(Read.Ok(admin.Ajax("Admin/Review_addupdate", "Reviewid", 0, "Name", name, "Company", "Firma", "Text", "Guzel is", "Order", 1)));
            var id = Read.Id(admin.Page("Admin/Reviews"), "Reviewid", "value=\"" + name + "\"");
            Assert.True(Read.Ok(admin.Ajax("Admin/Review_addupdate", "Reviewid", id, "Name", name, "Company", "Firma", "Text", "Cok guzel is", "Order", 1)));
            // The review image's file name is read from the admin row and must exist under
            // Content/Upload/review.
            Assert.True(Read.Ok(admin.Ajax("Admin/Review_ImageUpload", "Reviewid", id, "File", new Upload("r.png", Make.Png()))));
            var home = new Browser().Page("");
            Assert.Contains("Cok guzel is", home);
            var row = Read.Row(admin.Page("Admin/Reviews"), name);
            Assert.True(File.Exists(Path.Combine(Site.WebRoot, "Content/Upload/review", Read.Images(row, "/Content/Upload/review/").Single())));

            // Without a File the review image upload is refused.
            Assert.False(Read.Ok(admin.Ajax("Admin/Review_ImageUpload", "Reviewid", id)));
            Assert.True(Read.Ok(admin.Ajax("Admin/Review_delete", "Reviewid", id)));
            Assert.DoesNotContain(name, admin.Page("Admin/Reviews"));
        }
    }
}
