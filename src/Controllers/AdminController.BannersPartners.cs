/*
 * Admin actions that manage banner images, a banner video and partner logos. The two list pages
 * load records from a repository into a view model together with the session user; every other
 * action is a POST that answers with a SonucModel as JSON (result flag, header, message). Uploads
 * check that a file is present, non-empty and of the right media type, give it a Guid-based name,
 * and store that name through a repository. The file is written under /uploadfile/bannerImage/
 * only when that repository call returns true. Each repository is created per request and disposed
 * by a using block.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DrasaVex.DAL;
using System.IO;
using System.Web.Helpers;
using DrasaVex.Filters;
using DrasaVex.Models;
using DrasaVex.ViewModels.Admin;

namespace DrasaVex.Controllers
{
    public partial class AdminController : Controller
    {
        /// <summary>
        /// Renders the banner admin page. Banners come from BannerRepository.Get_Banners.
        /// </summary>
        [AdminFiltre]
        public ActionResult Banners()
        {

            // Stores the current action's route value for the view, e.g. "Banners" for this
            // action.
            ViewBag.page = RouteData.Values["action"];

            var model = new BannerViewModel();
            // The as cast gives null rather than throwing when the session has no entry or holds
            // another type.
            model.User = Session["User"] as User;

            using (var bannerrep = new BannerRepository())
            {
                model.Banners = bannerrep.Get_Banners();
            }
            return View(model);
        }
        /// <summary>
        /// Stores a banner image record and then writes the image file. The client gets a
        /// SonucModel either way, so a failure shows up as result false with a message, not as an
        /// HTTP error.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Banner_Imageupload(BannerImageUpload model)
        {



            var sonuc = new SonucModel();

            if (model.File != null)
            {
                // Rejects zero-length uploads and names whose extension does not map to an image
                // MIME type. This path and the null-file path below send the same message.
                if (model.File.ContentLength > 0 && HasMediaFileExtension(model.File.FileName, "image"))
                {
                    // Only the client's extension is kept. For example, "summer.PNG" becomes "<new
                    // guid>.PNG", so two uploads with the same client name cannot overwrite each
                    // other.
                    var fileName = Guid.NewGuid().ToString();
                    var extension = Path.GetExtension(model.File.FileName);
                    fileName = fileName + extension;

                    var uploaditem = new BannerImage();
                    uploaditem.Imageid = model.Imageid;
                    uploaditem.Order = model.Order;
                    uploaditem.Imagename = fileName;//Resim ismi Guid olarak yaratiliyor

                    bool result = false;
                    using (var bannerrep = new BannerRepository())
                    {
                        // The repository decides between add and update from the given Imageid and
                        // Order. Its boolean alone decides whether the file is written.
                        result = bannerrep.Banner_Add_Update(uploaditem);
                    }

                    if (result)
                    {
                        // MapPath resolves the web-relative folder to a physical path. The Guid
                        // name is appended to that path.
                        string Dizin = Path.Combine(Server.MapPath("/uploadfile/bannerImage/"), fileName);
                        WebImage Resim = new WebImage(model.File.InputStream);
                        // A null format and false for forceCorrectExtension leave the extension
                        // alone, so the file on disk keeps exactly the name stored in the record.
                        // Banner images are saved at their uploaded size, unlike partner logos.
                        Resim.Save(Dizin, null, false);

                        sonuc.result = true;
                        sonuc.header = "Banner";
                        sonuc.content = "Resim Yükleme İşlemi başarıyla tamamlanmıştır.";
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = "Banner Hata";
                        sonuc.content = "Resim yükleme işleminde sorun oluştu.";
                    }


                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = "Banner Hata";
                    sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
            }




            // DenyGet makes the result refuse to serialize on GET requests, which matches the
            // [HttpPost] restriction.
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }
        /// <summary>
        /// Deletes the banner with the given imageid and reports the repository's boolean as the
        /// JSON result.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Banner_Delete(int imageid)
        {

           var result = false;
            using (var banner = new BannerRepository())
            {
                result = banner.Banner_Delete(imageid);
            }

            var sonuc = new SonucModel();
            if (result)
            {
                sonuc.result = true;
                sonuc.header = "Banner";
                sonuc.content = "Banner silme işlemi tamamlanmıştır.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Banner silme işleminde sorun oluştu.";
            }



            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }
        /// <summary>
        /// Sets the order value of one banner to the posted order. Other banners are passed nothing
        /// here, so any reordering of them is left to the repository.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Banner_changeorder(int imageid, int order)
        {

            var result = false;
            using (var banner = new BannerRepository())
            {
                result = banner.Banner_Changeorder(imageid, order);
            }

            var sonuc = new SonucModel();
            if (result)
            {
                sonuc.result = true;
                sonuc.header = "Banner";
                sonuc.content = "Banner sıralama işlemi tamamlanmıştır.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Banner sıralama işleminde sorun oluştu.";
            }



            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Videoupload(HttpPostedFileBase File)
        {

            var sonuc = new SonucModel();

            if (File != null)
            {
                // The same gate as for images, but the extension must map to a "video/" MIME type.
                // For example, ".mp4" gives "video/mp4".
                if (File.ContentLength > 0 && HasMediaFileExtension(File.FileName, "video"))
                {
                    var result = false;

                    var fileName = Guid.NewGuid().ToString();
                    var extension = Path.GetExtension(File.FileName);
                    fileName = fileName + extension;

                    using (var setrepo = new SettingRepository())
                    {
                        // The setting repository receives only the file name, with no id.
                        result = setrepo.Bannervideo_Upload(fileName);
                    }

                    if (result)
                    {
                        string Dizin = Path.Combine(Server.MapPath("/uploadfile/bannerImage/"), fileName);
                        // SaveAs writes the uploaded bytes as they are, with no WebImage decoding.
                        // The video lands in the same folder as banner images.
                        File.SaveAs(Dizin);

                        sonuc.result = true;
                        sonuc.header = "Banner";
                        sonuc.content = "Video Yükleme İşlemi başarıyla tamamlanmıştır.";
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = "Banner Hata";
                        sonuc.content = "Resim yükleme işleminde sorun oluştu.";
                    }


                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = "Banner Hata";
                    sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
            }

            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Banner_Videodelete()
        {
            var result = false;
            using (var setrepo = new SettingRepository())
            {
                result = setrepo.Bannervideo_Delete();
            }

            var sonuc = new SonucModel();
            if (result)
            {
                sonuc.result = true;
                sonuc.header = "Banner";
                sonuc.content = "Video Silme işlemi tamamlanmıştır.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Video Silme işleminde sorun oluştu.";
            }

            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }

        /// <summary>
        /// Renders the partner admin page in the same way as Banners, using
        /// PartnerRepository.Get_Partners.
        /// </summary>
        [AdminFiltre]
        public ActionResult Partners()
        {
            ViewBag.page = RouteData.Values["action"];

            var model = new PartnerViewModel();
            model.User = Session["User"] as User;

            using (var partnerrep = new PartnerRepository())
            {
                model.Partners = partnerrep.Get_Partners();
            }
            return View(model);
        }
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Partner_ImageUpload(AboutusImageUpload model)
        {

            var sonuc = new SonucModel();

            if (model.File != null)
            {
                if (model.File.ContentLength > 0 && HasMediaFileExtension(model.File.FileName, "image"))
                {
                    var fileName = Guid.NewGuid().ToString();
                    var extension = Path.GetExtension(model.File.FileName);
                    fileName = fileName + extension;

                    var uploaditem = new PartnerImage();
                    uploaditem.Imageid = model.Imageid;
                    // Only the Guid-based name and the Imageid are stored. The repository decides
                    // between add and update.
                    uploaditem.Imagename = fileName;//Resim ismi Guid olarak yaratiliyor

                    bool result = false;
                    using (var partnerrep = new PartnerRepository())
                    {
                        result = partnerrep.Partner_Add_Update(uploaditem);
                    }

                    if (result)
                    {
                        string Dizin = Path.Combine(Server.MapPath("/uploadfile/bannerImage/"), fileName);
                        WebImage Resim = new WebImage(model.File.InputStream);
                        // Resize(width 200, height 50, preserveAspectRatio false, preventEnlarge
                        // true) stretches the logo to 200 by 50, with the last argument keeping
                        // smaller images from being enlarged. For example, 800x400 becomes 200x50.
                        Resim = Resim.Resize(200, 50, false, true);
                        Resim.Save(Dizin, null, false);

                        sonuc.result = true;
                        sonuc.header = "Banner";
                        sonuc.content = "Resim Yükleme İşlemi başarıyla tamamlanmıştır.";
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = "Banner Hata";
                        sonuc.content = "Resim yükleme işleminde sorun oluştu.";
                    }


                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = "Banner Hata";
                    sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Yüklemek istediğiniz dosya geçersiz.";
            }




            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }
        /// <summary>
        /// Deletes the partner record for imageid, with the same JSON reply pattern as
        /// Banner_Delete.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Partner_Delete(int imageid)
        {

            var result = false;
            using (var partnerrep = new PartnerRepository())
            {
                result = partnerrep.Partner_Delete(imageid);
            }

            var sonuc = new SonucModel();
            if (result)
            {
                sonuc.result = true;
                sonuc.header = "Banner";
                sonuc.content = "Fotoğraf silme işlemi tamamlanmıştır.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Banner Hata";
                sonuc.content = "Fotoğraf silme işleminde sorun oluştu.";
            }



            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.DenyGet };
        }

        /// <summary>
        /// Judges a file by its extension only, not its contents. mediaType is the MIME top-level
        /// type to require, such as "image" or "video".
        /// </summary>
        private static bool HasMediaFileExtension(string fileName, string mediaType)
        {
            // A name with no extension, e.g. "logo" or "logo.", is rejected before any MIME
            // lookup.
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
                return false;
            // The trailing slash stops a prefix match on a longer type name. The comparison
            // ignores case. Extensions unknown to MimeMapping map to "application/octet-stream",
            // so they fail both the image and the video check.
            return MimeMapping.GetMimeMapping(fileName).StartsWith(mediaType + "/", StringComparison.OrdinalIgnoreCase);
        }


       
    }
}
