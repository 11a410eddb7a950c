/*
 * Core admin controller part. It handles login and logout against UserRepository and keeps the
 * user object in Session["User"]. It also serves pages and AJAX actions for users, mail settings,
 * the about-us text and images, Whyus cards and Personel records. Page actions fill a view model
 * with the session user and repository data. AJAX actions, filtered by AjaxOnly and then
 * AdminFiltre by Order, call one repository method and return a SonucModel as JSON. Login,
 * Login_Check and Logout carry no AdminFiltre of their own.
 */
using DrasaVex.DAL;
using DrasaVex.Filters;
using DrasaVex.Helper;
using DrasaVex.Models;
using DrasaVex.Resources;
using DrasaVex.ViewModels.Admin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace DrasaVex.Controllers
{
    [AlvetraFiltre]
    public partial class AdminController : Controller
    {
        /// <summary>
        /// The Controller.Json overloads all end in this overload, so every Json(...) call here
        /// (Get_whyuses, the Personel actions) serializes with no practical length cap. Actions
        /// that build new JsonResult { ... } directly bypass this and keep the serializer's default
        /// limit.
        /// </summary>
        protected override JsonResult Json(object data, string contentType, System.Text.Encoding contentEncoding, JsonRequestBehavior behavior)
        {
            return new JsonResult()
            {
                Data = data,
                ContentType = contentType,
                ContentEncoding = contentEncoding,
                JsonRequestBehavior = behavior,
                MaxJsonLength = Int32.MaxValue
            };
        }
        // GET: Admin
        public ActionResult Login()
        {
            return View("Login");
        }

        /// <summary>
        /// The placeholder User is overwritten by the repository result. null means no match and
        /// sends the browser back to Login with no message.
        /// </summary>
        [HttpPost]
        public ActionResult Login_Check(string username, string password)
        {
            User user = new User();
            using (var repository = new UserRepository())
            {
                user = repository.Login_Check(username, password);
            }
            if (user != null)
            {
                // The whole User object is stored in the session, and the other actions read it
                // back into model.User.
                Session["User"] = user;
                return RedirectToAction("Index", "Admin");
            }
            else
                return RedirectToAction("Login", "Admin");

        }
        /// <summary>
        /// `as` yields null instead of throwing when the session holds no User.
        /// </summary>
        [AdminFiltre]
        public ActionResult Index()
        {
            BaseViewModel model = new BaseViewModel();
            model.User = Session["User"] as User;
            return View(model);
        }
        public ActionResult Logout()
        {
            // Session.Abandon discards the session at the end of this request, so the next request
            // starts a new one where Session["User"] is null.
            Session.Abandon();
            return RedirectToAction("Login", "Admin");
        }

        /// <summary>
        /// Loads every user through Get_All for the list page. The repository is disposed before
        /// the view renders.
        /// </summary>
        [AdminFiltre]
        public ActionResult Users()
        {
            ViewBag.menu = RouteData.Values["action"]; // menü listelerinde kullanılıyor bu active olan.
            UserViewModel model = new UserViewModel();
            model.User = Session["User"] as User;
            using (var repository = new UserRepository())
            {
                model.Users = repository.Get_All();
            }
            return View(model);
        }

        /// <summary>
        /// The repository is disposed before the reply is built, and its single bool picks the
        /// message.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult User_add_update(DrasaVex.Models.User model)
        {
            bool result;
            using (var repository = new UserRepository())
            {
                result = repository.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = "Kullanıcı Bilgileri Kaydedildi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = "Kullanıcı Bilgileri Kaydedilirken Hata Oluştu! Lütfen Tekrar Deneyin.";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Takes a full User bound from the form rather than an id, and Delete receives that
        /// object.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult User_delete(DrasaVex.Models.User model)
        {
            bool result;
            using (var repository = new UserRepository())
            {
                result = repository.Delete(model);
            }
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = "Kullanıcı Bilgileri Silindi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = "Kullanıcı Bilgileri Silinirken Hata Oluştu! Lütfen Tekrar Deneyin.";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }



        /// <summary>
        /// Loads the mail settings record through GetMail for the settings page.
        /// </summary>
        [AdminFiltre]
        public ActionResult Mails()
        {
            ViewBag.menu = RouteData.Values["action"]; // menü listelerinde kullanılıyor bu active olan.
            MailViewModel model = new MailViewModel();
            model.User = Session["User"] as User;
            using (var repository = new MailRepository())
            {
                model.Mail = repository.GetMail();
            }
            return View(model);

        }
        /// <summary>
        /// ValidateInput(false) lets the posted Mail fields contain HTML without request validation
        /// rejecting them.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Mail_add_update(Mail model)
        {
            bool result;
            using (var repository = new MailRepository())
            {
                result = repository.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = "Mail Bilgileri Kaydedildi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = "Mail Bilgileri Kaydedilirken Hata Oluştu! Lütfen Tekrar Deneyin.";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }


        /// <summary>
        /// A missing or empty file gets its own "select an image" message, separate from the
        /// repository-failure reply.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Aboutus_ImageUpload(AboutusImageUpload model)
        {
            SonucModel sonuc = new SonucModel();
            if (model.File != null && model.File.ContentLength > 0)
            {
                var repository = new AboutusRepository();
                Guid imagename = Guid.NewGuid();
                string _FileName = imagename.ToString();
                string _path = Path.GetExtension(model.File.FileName);
                // The stored name is a new GUID plus the original extension including its dot, for
                // example "<guid>.jpg".
                _FileName = _FileName + _path;
                AboutusImage image = new AboutusImage();
                image.Imageid = model.Imageid;
                image.Imagename = _FileName;

                // The record is written first, and the file goes to ~/Content/Upload/aboutus only
                // when the repository returns true.
                var result = repository.Upload_AboutusImage(image);
                if (result == true)
                {
                    string reScaleSavePath = Path.Combine(Server.MapPath("~/Content/Upload/aboutus"), _FileName);
                    WebImage reScaleimage = new WebImage(model.File.InputStream);
                    // Save with only a path uses the default arguments, the same as passing null
                    // and true in the service uploads.
                    reScaleimage.Save(reScaleSavePath);

                    sonuc.result = true;
                    sonuc.header = "Başarılı!";
                    sonuc.content = "Kurumsal Resimleri Kaydedildi.";
                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = "Uyarı!";
                    sonuc.content = "Kurumsal Resimleri Kaydedilirken Hata Oluştu! Lütfen Tekrar Deneyin.";
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = "Lütfen Resim Seçin..!";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// This action has no HttpPost, so GET requests reach it and AllowGet keeps the JsonResult
        /// from throwing on GET. result is always true.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Get_aboutusimages()
        {
            List<AboutusImage> list = new List<AboutusImage>();
            using (var repository = new AboutusRepository())
            {
                list = repository.Get_Aboutusimages();
            }
            SonucModel sonuc = new SonucModel();
            sonuc.data = list;
            sonuc.result = true;
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }
        /// <summary>
        /// Deletes by image id. The reply depends only on the bool from Del_Aboutusimage.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Aboutusimage_delete(int imageid)
        {
            var repository = new AboutusRepository();
            bool del = repository.Del_Aboutusimage(imageid);
            SonucModel son = new SonucModel();
            if (del == true)
            {
                son.result = true;
                son.header = "Başarılı!";
                son.content = " Resim Silindi.";
            }
            else
            {
                son.result = false;
                son.header = "Uyarı!";
                son.content = " Resim Silinirken hata oluştu!";
            }
            return new JsonResult { Data = son, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Loads the about-us record through Getaboutus for the edit page.
        /// </summary>
        [AdminFiltre]
        public ActionResult Aboutus()
        {
            ViewBag.menu = RouteData.Values["action"]; // menü listelerinde kullanılıyor bu active olan.

            AboutusRepository repository = new AboutusRepository();
            AboutusViewModel model = new AboutusViewModel();
            model.User = Session["User"] as User;
            model.Aboutus = repository.Getaboutus();
            return View(model);
        }
        /// <summary>
        /// ValidateInput(false) lets the about-us text carry HTML markup through model binding.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Aboutus_add_update(Aboutus model)
        {
            AboutusRepository repository = new AboutusRepository();
            bool result = repository.Add_Update(model);
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = " Kurumsal Bilgileri Kaydedildi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = " Kurumsal Bilgileri Kaydedilirken Hata Oluştu!Lütfen Tekrar Deneyin.";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Saves one Whyus card through Whyus_Add_Update and reports the bool outcome.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Whyus_addupdate(Whyus model)
        {
            AboutusRepository repository = new AboutusRepository();
            bool result = repository.Whyus_Add_Update(model);
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = " Kartlar Kaydedildi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = " Kartlar Kaydedilirken Hata Oluştu!Lütfen Tekrar Deneyin..";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Removes a Whyus card by id. The reply carries only the flag and message.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Whyus_delete(int whyusid)
        {
            AboutusRepository repository = new AboutusRepository();
            bool result = repository.Del_Whyus(whyusid);
            SonucModel sonuc = new SonucModel() { };
            if (result == true)
            {
                sonuc.result = true;
                sonuc.header = "Başarılı!";
                sonuc.content = " Kart Silindi.";
            }
            else
            {
                sonuc.result = false;
                sonuc.header = "Uyarı!";
                sonuc.content = " Kart Silinirken Hata Oluştu!Lütfen Tekrar Deneyin..";
            }
            return new JsonResult { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Goes through the overridden Json, so large card lists are not cut off by the default
        /// length limit. AllowGet is passed because this action accepts GET.
        /// </summary>
        [AjaxOnly(Order = 1), AdminFiltre(Order = 2)]
        public ActionResult Get_whyuses()
        {
            var rep = new AboutusRepository();
            List<Whyus> whyus = rep.Get_Whyuses();
            SonucModel sonuc = new SonucModel();
            sonuc.data = whyus;
            sonuc.result = true;
            return Json(sonuc, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The messages come from the MesajStrings resource class instead of inline Turkish
        /// strings.
        /// </summary>
        [HttpPost, AjaxOnly(Order = 1), AdminFiltre(Order = 2)]
        public ActionResult Personel_addupdate(Personel model)
        {
            var rep = new AboutusRepository();
            var control = rep.Personel_Add_Update(model);
            SonucModel sonuc = new SonucModel();
            if (control)
            {
                sonuc.result = true;
                sonuc.header = MesajStrings.BasariliHeader; sonuc.content = MesajStrings.PersonelKaydedildi;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = MesajStrings.HataHeader; sonuc.content = MesajStrings.PersonelKaydedilemedi;
            }
            // Json without a behavior uses DenyGet. This is consistent here because HttpPost
            // already limits the action to POST.
            return Json(sonuc);
        }

        [HttpPost, AjaxOnly(Order = 1), AdminFiltre(Order = 2)]
        public ActionResult Personel_Delete(int personelid)
        {
            var rep = new AboutusRepository();
            var control = rep.Personel_Delete(personelid);
            SonucModel sonuc = new SonucModel();
            if (control)
            {
                sonuc.result = true; sonuc.header = MesajStrings.BasariliHeader;
                sonuc.content = MesajStrings.PersonelSilindi;
            }
            else
            {
                sonuc.result = false; sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.PersonelSilinemedi;
            }
            return Json(sonuc);
        }


        /// <summary>
        /// Returns all Personel records in data, always with result true, through the overridden
        /// Json.
        /// </summary>
        [AjaxOnly(Order = 1), AdminFiltre(Order = 2)]
        public ActionResult Get_Personels()
        {
            var rep = new AboutusRepository();
            var personels = rep.Get_Personels();
            var sonuc = new SonucModel();
            sonuc.data = personels;
            sonuc.result = true;
            return Json(sonuc, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Checks for a null file, then an empty one, and both failures share the
        /// ProfilFotoyukleHata message.
        /// </summary>
        [AjaxOnly(Order = 1), AdminFiltre(Order = 2), HttpPost]
        public ActionResult Personel_Imageupload(PersonelImageUpload model)
        {
            SonucModel sonuc = new SonucModel();
            if (model.File != null)
            {
                if (model.File.ContentLength > 0)
                {
                    string name = Guid.NewGuid().ToString();
                    string ext = Path.GetExtension(model.File.FileName);
                    // "photo.JPG" becomes the GUID followed by ".JPG", because the extension's
                    // case is kept.
                    name = String.Format("{0}{1}", name, ext);
                    var rep = new AboutusRepository();
                    var control = rep.Personel_Imageupload(model.Personelid, name);
                    if(control)
                    {
                        // GlobalOptions.PersonelImagesPath is an application-relative folder that
                        // MapPath resolves to a physical directory.
                        string path = Path.Combine(Server.MapPath(GlobalOptions.PersonelImagesPath),name);
                        var image = new WebImage(model.File.InputStream);
                        // forceCorrectExtension is false, so the file is saved under exactly the
                        // name stored by Personel_Imageupload, even when its extension does not
                        // match the image format.
                        image.Save(path, null, false);
                        sonuc.result = true;
                        sonuc.header = MesajStrings.BasariliHeader;
                        sonuc.content = MesajStrings.ProfilFotoyukleBasarili;
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = MesajStrings.HataHeader;
                        sonuc.content = MesajStrings.ProfilFotoyukleHata;
                    }
                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = MesajStrings.HataHeader;
                    sonuc.content = MesajStrings.ProfilFotoyukleHata;
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.ProfilFotoyukleHata;
            }
            return Json(sonuc);
        }
    }
}
