/*
 * Serves the public pages of the site: it rebuilds stylesheets with a stored theme color, renders
 * listing and detail pages, and takes contact-form and job-application posts that it answers as
 * JSON. Every action opens a FrontEndRepository (or another repository) for a single unit of work
 * and disposes of it before shaping the view model. Page actions fill Title, Keyword and Desc
 * either from the view model's Settings or Contact object or from the loaded record. Listing pages
 * fall back to a fixed breadcrumb when nothing comes back. Form actions fill a SonucModel whose
 * result, header and content the client shows to the visitor.
 */
using DrasaVex.DAL;
using DrasaVex.Filters;
using DrasaVex.Models;
using DrasaVex.ViewModels.Home;
using System;
using System.IO;
using System.Net.Mail;
using System.Web.Mvc;

namespace DrasaVex.Controllers
{
    /// <summary>
    /// A filter attribute on the controller class applies to every action below, including the CSS
    /// and JSON endpoints.
    /// </summary>
    [AlvetraFiltre]
    public class HomeController : Controller
    {
        /// <summary>
        /// Entries are lowercase and include the leading dot, so they can be compared directly with
        /// the lowered result of Path.GetExtension.
        /// </summary>
        private static readonly string[] Cvextensions = { ".pdf", ".doc", ".docx", ".odt", ".rtf", ".txt", ".jpg", ".jpeg", ".png" };
        /// <summary>
        /// Returned as the JSON content when Jobrequest rejects a CV by extension; keep it in step
        /// with Cvextensions whenever a format is added or removed.
        /// </summary>
        internal const string Cvextensionerror = "Özgeçmiş dosyası pdf, doc, docx, odt, rtf, txt, jpg veya png olmalıdır.";

        /// <summary>
        /// Only the last extension counts: "cv.PDF" becomes ".pdf" and passes, "cv.pdf.exe" gives
        /// ".exe" and fails, and a name with no dot gives an empty string, which is not in the
        /// list.
        /// </summary>
        internal static bool Cv_Allowed(string filename)
        {
            return Array.IndexOf(Cvextensions, Path.GetExtension(filename).ToLowerInvariant()) >= 0;
        }

        #region CSS Files
        /// <summary>
        /// Serves the main stylesheet recolored at request time, so changing the stored color
        /// restyles the site without rebuilding the CSS file.
        /// </summary>
        public ActionResult Style()
        {
            // The path is resolved with Server.MapPath against a relative "../Content" location,
            // so it depends on the URL this action is reached through.
            string css = System.IO.File.ReadAllText(Server.MapPath("../Content/alvetra.min.css"));
            string color= string.Empty;
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                color = fer.Get_Color();
            }
            // Both accent hex values map to the same stored color, which makes the themed
            // stylesheet single-colored. If Get_Color returns null, string.Replace removes each
            // match instead, leaving those CSS declarations without a value.
            css = css.Replace("#ff6154", color);
            css = css.Replace("#429592",color);
            return this.Content(css, "text/css");
        }

        /// <summary>
        /// Same recoloring steps as Style, applied to the shortcodes stylesheet.
        /// </summary>
        public ActionResult Shortcodes()
        {
            string css = System.IO.File.ReadAllText(Server.MapPath("../Content/shortcodes.min.css"));
            string color = string.Empty;
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                color = fer.Get_Color();
            }
            css = css.Replace("#ff6154", color);
            css = css.Replace("#429592", color);
            return this.Content(css, "text/css");
        }

        /// <summary>
        /// Same recoloring steps as Style, applied to the animsition stylesheet.
        /// </summary>
        public ActionResult Animsition()
        {
            string css = System.IO.File.ReadAllText(Server.MapPath("../Content/animsition.min.css"));
            string color = string.Empty;
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                color = fer.Get_Color();
            }
            css = css.Replace("#ff6154", color);
            css = css.Replace("#429592", color);
            return this.Content(css, "text/css");
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Saves a contact-form message and then tries to notify the site mailbox; the JSON reply
        /// depends only on the database save.
        /// </summary>
        public ActionResult Addmessage(Message model)
        {
            SonucModel sonuc = new SonucModel();

            using (var mr = new MessageRepository())
            {
                // The header and content below are chosen by this save result alone, before any
                // mail is attempted.
                sonuc.result = mr.Add_Message(model);
            }
            if (sonuc.result)
            {
                sonuc.header = "Mesajınız Gönderildi";
                sonuc.content = @"Mesajınız başarılı bir şekilde gönderilmiştir.En kısa sürede dönüş yapılacaktır.<br />
Mesaj ile ilgil ivedilikle çözüm üretilecektir.";
            }
            else
            {
                sonuc.header = "Hata Oluştu!";
                sonuc.content = @"Mesajınız gönderilemedi.'<br />
Lütfen hataların neden kaynaklı olduğunu kontrol ediniz.";
            }

            // Mail runs after the reply text is fixed, and any exception from the mail lookup,
            // address parsing or sending is caught and discarded. A failed notification therefore
            // still reports success when the message was stored.
            try
            {
                Mail mail;

                using (var mailRepository = new MailRepository())
                {
                    mail = mailRepository.GetMail();
                }
                MailMessage mailMessage = new MailMessage();
                // The configured address is both sender and recipient, so the notification lands
                // in the site's own mailbox; Trim guards against stored whitespace that
                // MailAddress would reject.
                mailMessage.To.Add(mail.EMail.Trim());
                mailMessage.From = new MailAddress(mail.EMail.Trim());
                mailMessage.Subject = "Bize Ulaşın / İletişim Formu";
                // The visitor's fields are joined into the body as plain lines, in the order Name,
                // Email, Tel, Subject, Message.
                mailMessage.Body = @"Name : " + model.Name + @"
Email : " + model.Email + @"
Tel : " + model.Tel + @"
Subject : " + model.Subject + @"
Message : " + model.Content + @"
   ";
                mailMessage.IsBodyHtml = true;
                SmtpClient smtp = new SmtpClient();
                smtp.Host = mail.Smtpaddress;
                smtp.Port = mail.Smtpport;
                smtp.UseDefaultCredentials = false;
                // Login uses the same trimmed address and the stored password, with host, port and
                // SSL all taken from the Mail record.
                smtp.Credentials = new System.Net.NetworkCredential(mail.EMail.Trim(), mail.Password.Trim());
                smtp.EnableSsl = mail.Ssl;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Send(mailMessage);
            }

            catch (Exception) { }

            return Json(sonuc, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region PAGE ACTIONS

        /// <summary>
        /// Builds the home page from Settings metadata plus every section list the front-end
        /// repository offers, all loaded over one repository instance.
        /// </summary>
        public ActionResult Anasayfa()
        {
            AnasayfaViewModel model = new AnasayfaViewModel();

            // Settings is read right after construction, so the view model itself must populate
            // it; no repository call provides it here.
            model.Title = model.Settings.Homepagetitle;
            model.Keyword = model.Settings.Homepagekeyword;
            model.Desc = model.Settings.Homepagedesc;

            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Services = fer.Get_All_Services();
                model.Productions = fer.Get_All_Productions();
                model.Projects = fer.Get_All_Projects();
                model.Whyuses = fer.Get_Whyuses();
                model.Aboutusimages = fer.Get_Aboutusimages();
                model.Partnerimages = fer.Get_Partners();
                model.Reviews = fer.Get_Reviews();
                model.Banners = fer.Get_Banners();
            }
            // When banner text is switched on but empty, the flag is cleared so the view can test
            // the flag alone.
            if (model.Settings.Showtextonbanner)
            {
                if(string.IsNullOrEmpty(model.Settings.Text))
                {
                    model.Settings.Showtextonbanner = false;
                }
                else
                {
                    // Banner lines are separated by '|': a Text of "Fast|Reliable" gives Texts of
                    // ["Fast", "Reliable"], and a text with no separator gives a single entry.
                    model.Settings.Texts = model.Settings.Text.Split('|');
                }
            }
            model.Breadcrumbtext = "Anasayfa";

            return View(model);
        }

        /// <summary>
        /// Lists projects for the category whose name arrives as the route id; the id is turned
        /// into a category number first, and that number drives the query.
        /// </summary>
        public ActionResult Projeler(string id)
        {
            ProjelerViewModel model = new ProjelerViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                int categoryId = fer.Get_Projectcategoryid_WithName(id);
                model.Projects = fer.Get_Projects_With_Categoryid(categoryId);
            }
            model.Title = model.Settings.Projectstitle;
            model.Keyword = model.Settings.Projectskeyword;
            model.Desc = model.Settings.Projectsdesc;

            if (model.Projects != null && model.Projects.Count > 0)
            {
                // The breadcrumb shows the category name taken from the first project, so every
                // returned project is assumed to carry its Projectcategory.
                model.Breadcrumbtext = model.Projects[0].Projectcategory.Name;
            }
            else
            {
                // An unknown or empty category gives no projects and falls back to this generic
                // heading.
                model.Breadcrumbtext = "Projelerimiz";
            }
            return View(model);
        }

        /// <summary>
        /// Looks a project up by its name in the route id and takes its page metadata from the
        /// project record itself.
        /// </summary>
        public ActionResult Projedetay(string id)
        {
            ProjeDetayViewModel model = new ProjeDetayViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Project = fer.Get_Project_With_Name(id);
            }
            // Returns 404 before any field is read, so the metadata lines below can dereference
            // Project safely.
            if (model.Project == null) return HttpNotFound();
            model.Title = model.Project.Title;
            model.Keyword =model.Project.Keyword;
            model.Desc = model.Project.Desc;
            model.Breadcrumbtext = model.Project.Name;
            return View(model);
        }

        /// <summary>
        /// Same pattern as Projeler for service categories: the name becomes an id, and the
        /// breadcrumb comes from the first result or a fallback.
        /// </summary>
        public ActionResult Hizmetler(string id)
        {
            HizmetlerViewModel model = new HizmetlerViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                int categoryId = fer.Get_Servicecategoryid_WithName(id);
                model.Services = fer.Get_Services_With_Categoryid(categoryId);
            }
            model.Title = model.Settings.Servicestitle;
            model.Keyword = model.Settings.Serviceskeyword;
            model.Desc = model.Settings.Servicesdesc;

            if (model.Services != null && model.Services.Count > 0)
            {
                model.Breadcrumbtext = model.Services[0].Servicecategory.Name;
            }
            else
            {
                model.Breadcrumbtext = "Hizmetlerimiz";
            }
            return View(model);
        }

        /// <summary>
        /// Loads one service by name along with the services that share its category, for the
        /// detail view.
        /// </summary>
        public ActionResult Hizmetdetay(string id)
        {
            HizmetDetayViewModel model = new HizmetDetayViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Service = fer.Get_Service_With_Name(id);
                // Returning inside the using block still disposes of the repository. The category
                // query runs only when the service exists, because it needs Servicecategoryid.
                if (model.Service == null) return HttpNotFound();
                model.Services = fer.Get_Services_With_Categoryid(model.Service.Servicecategoryid);
            }
            model.Title = model.Service.Title;
            model.Keyword = model.Service.Keyword;
            model.Desc = model.Service.Desc;
            model.Breadcrumbtext = model.Service.Name;
            return View("HizmetDetay",model);
        }

        /// <summary>
        /// Same pattern as Projeler for production categories.
        /// </summary>
        public ActionResult Imalatlar(string id)
        {
            ImalatlarViewModel model = new ImalatlarViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                int categoryId = fer.Get_Productioncategoryid_WithName(id);
                model.Productions = fer.Get_Productions_With_Categoryid(categoryId);
            }
            model.Title = model.Settings.Productionstitle;
            model.Keyword = model.Settings.Productionskeyword;
            model.Desc = model.Settings.Productionsdesc;

            if (model.Productions != null && model.Productions.Count > 0)
            {
                model.Breadcrumbtext = model.Productions[0].Productioncategory.Name;
            }
            else
            {
                model.Breadcrumbtext = "İmalatlarımız";
            }
            return View(model);
        }

        /// <summary>
        /// Same flow as Hizmetdetay: a 404 when the production name is unknown, otherwise the
        /// production plus its category siblings.
        /// </summary>
        public ActionResult Imalatdetay(string id)
        {
            ImalatDetayViewModel model = new ImalatDetayViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Production = fer.Get_Production_With_Name(id);
                if (model.Production == null) return HttpNotFound();
                model.Productions = fer.Get_Productions_With_Categoryid(model.Production.Productioncategoryid);
            }
            model.Title = model.Production.Title;
            model.Keyword = model.Production.Keyword;
            model.Desc = model.Production.Desc;
            model.Breadcrumbtext = model.Production.Name;
            return View("Imalatdetay", model);
        }

        /// <summary>
        /// Lists substructure entries under a fixed breadcrumb, with metadata from Settings.
        /// </summary>
        public ActionResult Altyapimiz()
        {
            AltYapimizViewModel model = new AltYapimizViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Substructures = fer.Get_Substructures();
            }             
            model.Title = model.Settings.Substructuretitle;
            model.Keyword = model.Settings.Substructurekeyword;
            model.Desc = model.Settings.Substructuredesc;
            model.Breadcrumbtext = "Alt Yapımız";
            return View("Altyapimiz", model);
        }

        /// <summary>
        /// Lists certificates under a fixed breadcrumb, with metadata from Settings.
        /// </summary>
        public ActionResult Sertifikalarimiz()
        {
            SertifikaViewModel model = new SertifikaViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Certificates = fer.Get_Certificates();
            }
            model.Title = model.Settings.Certificatestitle;
            model.Keyword = model.Settings.Certificateskeyword;
            model.Desc = model.Settings.Certificatesdesc;
            model.Breadcrumbtext = "Sertifikalarimiz";
            return View("Sertifikalarimiz", model);
        }

        /// <summary>
        /// Lists open work positions for the application form that posts to Jobrequest.
        /// </summary>
        public ActionResult Insankaynaklari()
        {
            InsanKaynaklariViewModel model = new InsanKaynaklariViewModel();

            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Workpositions = fer.Get_Workpositions();
            }
            model.Title = model.Settings.Humanrestitle;
            model.Keyword = model.Settings.Humanreskeyword;
            model.Desc = model.Settings.Humanresdesc;
            model.Breadcrumbtext = "İnsan Kaynakları";
            return View(model);
        }

        /// <summary>
        /// Takes a job application posted as multipart form data; the CV file is optional, and each
        /// outcome is returned as JSON.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        public ActionResult Jobrequest(JobRequestUpload model)
        {
            SonucModel sonuc = new SonucModel();
            if (model.File != null)
            {
                // A part with zero bytes is handled like a missing file: the application is saved
                // with an empty File value, and nothing is written to disk.
                if (model.File.ContentLength > 0)
                {
                    JobRequestRepository jrr = new JobRequestRepository();                    
                    // The stored file name is a fresh GUID, so two visitors uploading "cv.pdf"
                    // never overwrite each other, and the visitor's name never reaches the disk
                    // path.
                    Guid g = Guid.NewGuid();
                    string filename = g.ToString();                    
                    string fileExtension = Path.GetExtension(model.File.FileName);
                    // The check runs before any database work; a rejected extension returns right
                    // away and nothing is saved.
                    if (!Cv_Allowed(model.File.FileName))
                    {
                        sonuc.result = false;
                        sonuc.header = "İş Talebiniz Gönderilirken Hata Oluştu";
                        sonuc.content = Cvextensionerror;
                        return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                    }
                    // The original extension is kept as sent, case included, so "CV.PDF" is stored
                    // as "<guid>.PDF".
                    filename = filename + fileExtension;
                    JobRequest jb = new JobRequest();
                    jb.Workpositionid = model.Workpositionid;
                    jb.Name = model.Name;
                    jb.Tel = model.Tel;
                    jb.Email = model.Email;
                    jb.Address = model.Address;
                    jb.File = filename;
                    jb.Createdate = DateTime.Now;
                    // The file is written only after the record saves, so a failed save leaves no
                    // orphan upload. A failing SaveAs after a good save still leaves a record
                    // whose file name points at nothing.
                    if (jrr.Add_Update(jb))
                    {
                        // Uploads go to the UploadedFiles folder, again resolved relative to the
                        // request path.
                        string url = Path.Combine(Server.MapPath("../UploadedFiles"), filename);
                        model.File.SaveAs(url);

                        sonuc.result = true;
                        sonuc.header = "İş Talebiniz Gönderilmiştir";
                        sonuc.content = @"Yaptığınız iş talebi başarılı bir şekilde gönderilmiştir.En kısa sürede dönüş yapılacaktır.";
                        
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = "İş Talebiniz Gönderilirken Hata Oluştu";
                        sonuc.content = @"İş talebiniz gönderilirken hata oluştu.Lütfen gerekli alanları doldurduğunuzu kontrol ediniz.";
                    }                                       
                }
                else
                {
                    // Zero-length upload branch; it saves the same fields as the no-file branch
                    // below.
                    JobRequestRepository jrr = new JobRequestRepository();
                    JobRequest jb = new JobRequest();
                    jb.Workpositionid = model.Workpositionid;
                    jb.Name = model.Name;
                    jb.Tel = model.Tel;
                    jb.Email = model.Email;
                    jb.Address = model.Address;
                    jb.File = string.Empty;
                    jb.Createdate = DateTime.Now;
                    if(jrr.Add_Update(jb))
                    {
                        sonuc.result = true;
                        sonuc.header = "İş Talebiniz Gönderilmiştir";
                        sonuc.content = @"Yaptığınız iş talebi başarılı bir şekilde gönderilmiştir.En kısa sürede dönüş yapılacaktır.";
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = "İş Talebiniz Gönderilirken Hata Oluştu";
                        sonuc.content = @"İş talebiniz gönderilirken hata oluştu.Lütfen gerekli alanları doldurduğunuzu kontrol ediniz.";
                    }
                }
            }
            else
            {
                // No file part was posted at all; the application is stored with an empty File
                // value.
                JobRequestRepository jrr = new JobRequestRepository();
                JobRequest jb = new JobRequest();
                jb.Workpositionid = model.Workpositionid;
                jb.Name = model.Name;
                jb.Tel = model.Tel;
                jb.Email = model.Email;
                jb.Address = model.Address;
                jb.File = string.Empty;
                jb.Createdate = DateTime.Now;
                if (jrr.Add_Update(jb))
                {
                    sonuc.result = true;
                    sonuc.header = "İş Talebiniz Gönderilmiştir";
                    sonuc.content = @"Yaptığınız iş talebi başarılı bir şekilde gönderilmiştir.En kısa sürede dönüş yapılacaktır.";
                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = "İş Talebiniz Gönderilirken Hata Oluştu";
                    sonuc.content = @"İş talebiniz gönderilirken hata oluştu.Lütfen gerekli alanları doldurduğunuzu kontrol ediniz.";
                }
            }
            // Every branch that reaches here has set result, header and content, so the client
            // always gets a complete reply.
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };            
        }

        /// <summary>
        /// Builds the about page from the about-us record, its images, the why-us items and the
        /// staff list.
        /// </summary>
        public ActionResult Hakkimizda()
        {
            HakkimizdaViewModel model = new HakkimizdaViewModel();
            using (FrontEndRepository fer = new FrontEndRepository())
            {
                model.Aboutusimages = fer.Get_Aboutusimages();
                model.Aboutus = fer.Get_Aboutus();
                model.Whyuses = fer.Get_Whyuses();
                model.Personels = fer.Get_Personels();
            }
            // Page metadata comes from the Aboutus record, so Get_Aboutus must return a record or
            // this line throws.
            model.Title = model.Aboutus.Title;
            model.Keyword = model.Aboutus.Keyword;
            model.Desc = model.Aboutus.Desc;
            model.Breadcrumbtext = "Hakkimizda";
            return View(model);
        }

        /// <summary>
        /// Needs no repository, since the view model supplies Contact itself and the contact
        /// metadata is copied from it.
        /// </summary>
        public ActionResult Iletisim()
        {
            IletisimViewModel model = new IletisimViewModel();
            model.Title = model.Contact.Title;
            model.Keyword = model.Contact.Keyword;
            model.Desc = model.Contact.Desc;
            model.Breadcrumbtext = "Iletisim";
            return View(model);
        }

        #endregion
    }
}
