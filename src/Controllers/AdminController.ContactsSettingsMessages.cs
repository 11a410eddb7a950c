/*
 * Serves the admin pages for contact details, site settings and visitor messages, plus the Ajax
 * POST endpoints that change them. Each page action puts the route's controller name in ViewBag,
 * takes the logged-in user from session, loads its data through a repository and renders the view.
 * Each POST action hands the write to a repository and turns its boolean outcome into a SonucModel
 * with a success or error header and message, returned as JSON. The banner upload writes the image
 * file to disk only after the repository has accepted the generated file name.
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
    public partial class AdminController : Controller
    {

        #region Contacts
        /// <summary>
        /// Contact Action
        /// </summary>
        [AdminFiltre]
        public ActionResult Contacts()
        {
            // The route's controller value becomes ViewBag.activePage; the other page actions here
            // begin the same way.
            ViewBag.activePage = RouteData.Values[AppStrings.CONTROLLER];
            ContactViewModel model = new ContactViewModel();
            var rep = new ContactRepository();
            model.Contact = rep.GetContact();

            // Using as means a missing or differently typed session entry yields a null User
            // instead of throwing.
            model.User = Session["User"] as User;
            return View(model);
        }

        /// <summary>
        /// AjaxOnly has the lower Order, so MVC runs it before AdminFiltre.
        /// </summary>
        [HttpPost, AdminFiltre(Order = 2), AjaxOnly(Order = 1)]
        [ValidateInput(false)]
        public ActionResult Contact_add_update(Contact model)
        {
            var rep = new ContactRepository();
            // A false result from the repository still returns JSON, with result false and the
            // IletisimKaydedilemedi message.
            var control = rep.Add_Update(model);
            SonucModel sonuc = new SonucModel();
            if (control)
            {
                sonuc.result = true; sonuc.header = MesajStrings.BasariliHeader;
                sonuc.content = MesajStrings.IletisimKaydedildi;
            }
            else {
                sonuc.result = false; sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.IletisimKaydedilemedi;
            }
            return Json(sonuc);
        }
        #endregion

        #region Settings
        /// <summary>
        /// Settings Action
        /// </summary>
        [AdminFiltre]
        public ActionResult Settings()
        {
            ViewBag.activePage = RouteData.Values[AppStrings.CONTROLLER];
            SettingsViewModel model = new SettingsViewModel();
            model.User = Session["User"] as User;
            // The using block disposes the repository once settings are read, before the view
            // renders.
            using (SettingRepository rep = new SettingRepository())
            {
                model.Settings = rep.GetSetting();
            }
            return View(model);
        }

        [HttpPost, AdminFiltre(Order = 2), AjaxOnly(Order = 1)]
        public ActionResult Settings_add_update(Setting model)
        {
            // control is assigned inside the using block, so the repository is disposed before the
            // response is built.
            bool control;
            using (SettingRepository rep = new SettingRepository())
            {
                control = rep.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel();
            if (control)
            {
                sonuc.result = true; sonuc.header = MesajStrings.BasariliHeader;
                sonuc.content = MesajStrings.AyarlarKaydedildi;
            }
            else
            {
                sonuc.result = false; sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.AyarlarKaydedilemedi;
            }
            return Json(sonuc);
        }

        [AdminFiltre(Order = 2), AjaxOnly(Order = 1), HttpPost]
        public ActionResult Popupbanner_Upload(HttpPostedFileBase File)
        {
            SonucModel sonuc = new SonucModel();
            // A null file and a zero-length file both get the same FotoDegerlendirilemedi error
            // with empty data.
            if (File != null)
            {
                if (File.ContentLength > 0)
                {
                    // A new GUID plus the uploaded extension forms the stored name; for banner.png
                    // the name is the GUID text followed by .png, so the client's file name is not
                    // used on disk.
                    string name = Guid.NewGuid().ToString();
                    string ext = Path.GetExtension(File.FileName);
                    name = String.Format("{0}{1}", name, ext);
                    using (SettingRepository rep = new SettingRepository())
                    {
                        // The repository returns the name to use; a null or empty result is
                        // treated as failure and no file is written.
                        name = rep.Popupbanner_Upload(name);
                    }
                    if (!string.IsNullOrEmpty(name))
                    {
                        // The image goes into the folder mapped from
                        // GlobalOptions.PersonelImagesPath, under the name the repository
                        // returned.
                        string path = Path.Combine(Server.MapPath(GlobalOptions.PersonelImagesPath), name);
                        var image = new WebImage(File.InputStream);
                        // A null format keeps the image's own format, and false stops WebImage
                        // from changing the path's extension.
                        image.Save(path, null, false);
                        sonuc.result = true;
                        sonuc.header = MesajStrings.BasariliHeader;
                        sonuc.content = MesajStrings.FotoBasariylaKaydedildi;
                        // data returns the stored file name to the client.
                        sonuc.data = name;
                    }
                    else
                    {
                        sonuc.result = false;
                        sonuc.header = MesajStrings.HataHeader;
                        sonuc.content = MesajStrings.FotoKaydedilemedi;
                        sonuc.data = string.Empty;
                    }
                }
                else
                {
                    sonuc.result = false;
                    sonuc.header = MesajStrings.HataHeader;
                    sonuc.content = MesajStrings.FotoDegerlendirilemedi;
                    sonuc.data = string.Empty;
                }
            }
            else
            {
                sonuc.result = false;
                sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.FotoDegerlendirilemedi;
                sonuc.data = string.Empty;
            }
            return Json(sonuc);
        }
        #endregion

        #region Messages
        /// <summary>
        /// Messages Action
        /// </summary>
        [AdminFiltre]
        public ActionResult Messages()
        {
            ViewBag.activePage = RouteData.Values[AppStrings.CONTROLLER];
            MessageViewModel model = new MessageViewModel();
            model.User = Session["User"] as User;
            using (MessageRepository rep = new MessageRepository())
            {
                model.Messages = rep.Get_Messages();
            }
            return View(model);
        }

        [HttpPost, AdminFiltre(Order = 2), AjaxOnly(Order = 1)]
        public ActionResult Message_delete(int messageid)
        {
            bool control = false;
            using (MessageRepository rep = new MessageRepository())
            {
                // control starts false and takes the repository's delete result for messageid;
                // that result picks MesajKaldirildi or MesajKaldirilamadi.
                control = rep.Message_Delete(messageid);
            }
            SonucModel sonuc = new SonucModel();
            if (control)
            {
                sonuc.result = true;
                sonuc.header = MesajStrings.BasariliHeader;
                sonuc.content = MesajStrings.MesajKaldirildi;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = MesajStrings.HataHeader;
                sonuc.content = MesajStrings.MesajKaldirilamadi;
            }
            return Json(sonuc);
        }

        #endregion

    }
}
