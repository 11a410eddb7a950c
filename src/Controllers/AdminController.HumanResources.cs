/*
 * Admin actions for work positions and job applications: two pages that list every record through
 * their repositories, plus posted add/update and delete actions that answer in JSON. Each posted
 * action builds a SonucModel whose result flag, header and message are picked from the
 * repository's bool return. Adding a job request also takes an optional uploaded file: it gets a
 * new stored name, its extension is checked, and it is written to disk only after the record is
 * saved.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DrasaVex.Filters;
using DrasaVex.ViewModels.Admin;
using DrasaVex.DAL;
using DrasaVex.Models;
using System.IO;

namespace DrasaVex.Controllers
{
    public partial class AdminController : Controller
    {
       
        # region İş Pozisyonları İşlemleri
        [AdminFiltre]
        public ActionResult Workpositions()
        {
            // The action route value becomes the view's heading value, so this page gets
            // "Workpositions".
            ViewBag.Head = RouteData.Values["action"];
            WorkPositionViewModel model = new WorkPositionViewModel();
            WorkPositionRepository workpositionrepository = new WorkPositionRepository();
            // The "as" cast gives null instead of throwing when the session holds no User or holds
            // another type.
            model.User = Session["User"] as User;
            model.Workpositions = workpositionrepository.Get_All();

            return View(model);
        }

       
        /// <summary>
        /// The Order values set AjaxOnly at 1 and AdminFiltre at 2, so AjaxOnly runs first where
        /// both are filters of the same kind.
        /// </summary>
        [AdminFiltre(Order = 2)]
        [AjaxOnly(Order = 1)]
        [HttpPost]
        public ActionResult Workposition_addupdate(DrasaVex.Models.WorkPosition model)
        {
            WorkPositionRepository workpositionrepository = new WorkPositionRepository();
            // The model is bound from the posted form fields, and the bool from Add_Update alone
            // picks which of the two messages below is sent.
            bool sonuc = workpositionrepository.Add_Update(model);
            SonucModel sonucModel = new SonucModel();
            if(sonuc == true)
            {
                sonucModel.result = true;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "Pozisyon Bilgileri Başarıyla Kaydedildi";
            }

            else
            {
                sonucModel.result = false;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "Pozisyon Bilgileri Kaydedilmedi! Tekrar Deneyiniz..";

            }

            // Every posted action here sends this same result, header and content shape, so the
            // client script can treat all of them alike.
            return new JsonResult() { Data = sonucModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AdminFiltre(Order = 2)]
        [AjaxOnly(Order =1)]
        [HttpPost]
        public ActionResult Workposition_delete(int workpositionid)
        {
            WorkPositionRepository workpositionrepository = new WorkPositionRepository();
            // Only the id is posted, and a false return gives the failure message.
            bool sonuc = workpositionrepository.Delete(workpositionid);
            SonucModel sonucModel = new SonucModel();
            if (sonuc == true)
            {
                sonucModel.result = true;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "Pozisyon Bilgileri Silindi";
            }

            else
            {
                sonucModel.result = false;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "Pozisyon Bilgileri Silinemedi!Tekrar Deneyin..";

            }

            return new JsonResult() { Data = sonucModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
#endregion

        # region Gelen Talepler

        [AdminFiltre]
        public ActionResult Jobrequests()
        {
            ViewBag.Head = RouteData.Values["action"];
            JobRequestsViewModel model = new JobRequestsViewModel();
            model.User = Session["User"] as User;
            JobRequestRepository jobrequestrepository = new JobRequestRepository();
            // All job requests are loaded for the page, with no paging or filtering here.
            model.Jobrequests = jobrequestrepository.Get_All();
            return View(model);
        }

        [AjaxOnly(Order =1)]
        [HttpPost]
        [AdminFiltre(Order = 2)]
        public ActionResult Jobrequest_addupdate(JobRequestUpload model)
        {
            // The model is created before the try block so the catch can fill in the same object.
            SonucModel sonucModel = new SonucModel();
            try
            {
                JobRequestRepository jobrequestrepository = new JobRequestRepository();
                JobRequest jobrequest = new JobRequest();
                // The creation date is set to the server's local time on every call, whatever the
                // posted id is.
                jobrequest.Createdate = DateTime.Now;
                jobrequest.Jobrequestid = model.Jobrequestid;
                jobrequest.Workpositionid = model.Workpositionid;
                jobrequest.Name = model.Name;
                jobrequest.Tel = model.Tel;
                jobrequest.Email = model.Email;
                jobrequest.Address = model.Address;
                // The stored name is a new GUID plus the original extension, so "cv.pdf" becomes
                // "<guid>.pdf"; with no upload the field is an empty string.
                jobrequest.File = model.File == null ? string.Empty : Guid.NewGuid().ToString() + Path.GetExtension(model.File.FileName);
                // The extension is checked only after the name is built; a rejected file throws
                // before anything is saved, and the catch below turns HomeController's message
                // into the reply.
                if (model.File != null && !HomeController.Cv_Allowed(model.File.FileName)) throw new ArgumentException(HomeController.Cvextensionerror);

                bool sonuc = jobrequestrepository.Add_Update(jobrequest);
                if (sonuc == true)
                {
                    // The file is written only after the record is saved, so a failed save leaves
                    // nothing in ~/UploadedFiles.
                    if (model.File != null) model.File.SaveAs(Path.Combine(Server.MapPath("~/UploadedFiles"), jobrequest.File));
                    sonucModel.result = true;
                    sonucModel.header = "Sayın Yetkili! ";
                    sonucModel.content = "İş Başvurusu Kaydı Başarıyla Eklendi";
                }

                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Sayın Yetkili! ";
                    sonucModel.content = "İş Başvurunuz Kaydedilemedi! Lütfen Tekrar Deneyiniz...";

                }
            }
            catch (Exception ex)
            {
                sonucModel.result = false;
                sonucModel.header = "Sayın Yetkili! ";
                // The exception's own message goes straight to the client as the content text.
                sonucModel.content = ex.Message;
            }
           

            return new JsonResult() { Data = sonucModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [HttpPost]
        [AdminFiltre(Order = 2)]
        public ActionResult Jobrequest_delete(int jobrequestid)
        {
            JobRequestRepository jobrequestrepository = new JobRequestRepository();
            // This mirrors Workposition_delete: the bool from Delete picks the message pair.
            bool sonuc = jobrequestrepository.Delete(jobrequestid);
            SonucModel sonucModel = new SonucModel();
            if (sonuc == true)
            {
                sonucModel.result = true;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "İş Başvuruları Talepleri Başarıyla Silindi";
            }

            else
            {
                sonucModel.result = false;
                sonucModel.header = "Sayın Yetkili! ";
                sonucModel.content = "İş Başvuruları Kaydedilemedi! Tekrar Deneyiniz..";

            }

            return new JsonResult() { Data = sonucModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
#endregion
    }
}
