/*
 * Admin pages and AJAX endpoints for three kinds of content (reviews, substructures and
 * certificates), each handled with the same pattern of four actions. A page action loads every
 * record from its repository into a view model, adds the User held in session, and renders the
 * view. The add/update, delete and image-upload actions each call one repository method inside a
 * using block. They turn its bool result into a SonucModel holding a success flag and a localized
 * header and message, and return it as JSON. Image uploads first write the file into a folder
 * named by a resource path, then store the generated file name through the repository.
 */
using DrasaVex.DAL;
using DrasaVex.Models;
using DrasaVex.ViewModels.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using DrasaVex.Filters;

namespace DrasaVex.Controllers
{
    public partial class AdminController : Controller
    {
        #region Review
        /// <summary>
        /// Renders the review list. Unlike the POST actions below, it carries only AdminFiltre, so
        /// it serves ordinary page requests.
        /// </summary>
        [AdminFiltre]
        public ActionResult Reviews()
        {
            // The current action name goes into ViewBag.page, while the other two page actions put
            // the route id into ViewBag.menu, so the views must read the matching key.
            ViewBag.page = RouteData.Values["action"];

            var model = new ReviewViewModel();
            // The as cast yields null when the session has no User or holds another type, so the
            // view must cope with a null User.
            model.User = Session["User"] as User;

            // The repository is disposed once the list is read, so the view enumerates Reviews
            // after disposal; a deferred query bound to the repository would fail there.
            using (var reviewrepo = new ReviewRepository())
            {
                model.Reviews = reviewrepo.Get_Reviews();
            }

            return View(model);
        }

        /// <summary>
        /// Order 1 and 2 make MVC run AjaxOnly before AdminFiltre among filters of the same kind,
        /// and HttpPost restricts the action to POST requests.
        /// </summary>
        [AjaxOnly(Order=1)]
        [AdminFiltre(Order=2)]
        [HttpPost]
        public ActionResult Review_addupdate(Review model)
        {
            bool Result;
            using (ReviewRepository repo = new ReviewRepository())
            {
                // The Review is bound from the posted fields. Add_Update decides between insert
                // and update, and only its bool result is used here.
                Result = repo.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel();
            // True maps to the success title and SuccessAdd, which is shown for updates as well as
            // inserts; false gives the generic error text.
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessAdd;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            // AllowGet only lifts MVC's refusal to return JSON to GET requests; with HttpPost in
            // place the action answers POST only.
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order=2)]
        [HttpPost]
        public ActionResult Review_delete(int Reviewid)
        {
            bool Result;
            using (ReviewRepository repo = new ReviewRepository())
            {
                // Reviewid is bound by name from the request. A missing or non-numeric value
                // leaves this non-nullable int unbindable, and MVC throws before the body runs.
                Result = repo.Delete(Reviewid);
            }
            SonucModel sonuc = new SonucModel();
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessDelete;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Review_ImageUpload(HttpPostedFileBase File, int Reviewid)
        {
            SonucModel model = new SonucModel();
            // A missing file and a zero-byte file both go to the else branch and report
            // ErrorImageSize.
            if (File != null && File.ContentLength > 0)
            {
                bool result = false;
                string FileName;

                Guid guid = Guid.NewGuid();
                FileName = guid.ToString();
                string Uzanti = System.IO.Path.GetExtension(File.FileName);
                // The GUID makes the stored name unique, and the extension comes from the client's
                // file name. For example, photo.png becomes <guid>.png, and a name without an
                // extension gives a bare GUID.
                FileName = string.Concat(FileName, Uzanti);
                // Server.MapPath turns the virtual folder held in the resource into a physical
                // directory on the server.
                string path = System.IO.Path.Combine(Server.MapPath(Resources.Dictionary.PathReview), FileName);
                WebImage img = new WebImage(File.InputStream);
                // The file is written before the database call, so when Upload_Image returns false
                // the saved image stays in the folder.
                img.Save(path);
                using (ReviewRepository repo = new ReviewRepository())
                {
                    // Only the bare file name is stored through the repository, not the physical
                    // path, so readers must combine it with PathReview again.
                    result = repo.Upload_Image(Reviewid,FileName);
                }
                if (result)
                {
                    model.result = true;
                    model.header = Resources.Dictionary.TitleSuccess;
                    model.content = Resources.Dictionary.SuccessImageAdd;
                }
                else
                {
                    model.result = false;
                    model.header = Resources.Dictionary.TitleError;
                    model.content = Resources.Dictionary.ErrorImageProblem;
                }
            }
            else
            {
                model.result = false;
                model.header = Resources.Dictionary.TitleError;
                model.content = Resources.Dictionary.ErrorImageSize;
            }
            return new JsonResult() { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion

        #region Substructure
        /// <summary>
        /// Same flow as Reviews, but the route id rather than the action name goes into
        /// ViewBag.menu.
        /// </summary>
        [AdminFiltre]
        public ActionResult Substructures()
        {
            // RouteData.Values returns null when the route has no id segment, so ViewBag.menu may
            // be null.
            ViewBag.menu = RouteData.Values["id"];
            SubstructureViewModel model = new SubstructureViewModel();
            model.User = Session["User"] as User;
            using(SubstructureRepository repo=new SubstructureRepository())
            {
                // The list is read before the repository is disposed at the end of the using
                // block.
                model.Substructures = repo.Get_Substructures();
            }
            return View(model);
        }

        [AjaxOnly(Order=1)]
        [AdminFiltre(Order=2)]
        [HttpPost]
        public ActionResult Substructure_addupdate(Substructure model)
        {
            bool Result;
            using (SubstructureRepository repo = new SubstructureRepository())
            {
                // Same mapping as Review_addupdate: any true result reports SuccessAdd, whether
                // the record was inserted or updated.
                Result = repo.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel();
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessAdd;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Substructure_delete(int Substructureid)
        {
            bool Result;
            using (SubstructureRepository repo = new SubstructureRepository())
            {
                // Substructureid must be present and numeric in the request, or binding of the int
                // parameter fails before this line.
                Result = repo.Delete(Substructureid);
            }
            SonucModel sonuc = new SonucModel();
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessDelete;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Substructure_ImageUpload(HttpPostedFileBase File, int Substructureid)
        {
            SonucModel model = new SonucModel();
            // The same size check as for reviews: a null or empty upload never reaches the disk or
            // the repository.
            if (File != null && File.ContentLength > 0)
            {
                bool result = false;
                string FileName;

                Guid guid = Guid.NewGuid();
                FileName = guid.ToString();
                string Uzanti = System.IO.Path.GetExtension(File.FileName);
                FileName = string.Concat(FileName, Uzanti);
                // Substructure images go into the folder named by PathSubstructure, kept apart
                // from review and certificate images.
                string path = System.IO.Path.Combine(Server.MapPath(Resources.Dictionary.PathSubstructure), FileName);
                WebImage img = new WebImage(File.InputStream);
                // As with reviews, the image is already saved when this runs, and a false result
                // does not remove it.
                img.Save(path);
                using (SubstructureRepository repo = new SubstructureRepository())
                {
                    result = repo.Upload_Image(Substructureid, FileName);
                }
                if (result)
                {
                    model.result = true;
                    model.header = Resources.Dictionary.TitleSuccess;
                    model.content = Resources.Dictionary.SuccessImageAdd;
                }
                else
                {
                    model.result = false;
                    model.header = Resources.Dictionary.TitleError;
                    model.content = Resources.Dictionary.ErrorImageProblem;
                }
            }
            else
            {
                model.result = false;
                model.header = Resources.Dictionary.TitleError;
                model.content = Resources.Dictionary.ErrorImageSize;
            }
            return new JsonResult() { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion

        #region Certificate
        [AdminFiltre]
        public ActionResult Certificates()
        {
            // Same as Substructures: the route id goes into ViewBag.menu for the view.
            ViewBag.menu = RouteData.Values["id"];
            CertificateViewModel model = new CertificateViewModel();
            model.User = Session["User"] as User;
            using (CertificateRepository repo = new CertificateRepository())
            {
                // Certificates are read in full and the repository is disposed before the view is
                // rendered.
                model.Certificates = repo.Get_Certificates();
            }
            return View(model);
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Certificate_addupdate(Certificate model)
        {
            bool Result;
            using (CertificateRepository repo = new CertificateRepository())
            {
                // A true result reports SuccessAdd and a false one ErrorProblem, as in the other
                // two add/update actions.
                Result = repo.Add_Update(model);
            }
            SonucModel sonuc = new SonucModel();
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessAdd;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Certificate_delete(int Certificateid)
        {
            bool Result;
            using (CertificateRepository repo = new CertificateRepository())
            {
                // Certificateid comes from the request by name; only the repository's bool decides
                // which message is sent back.
                Result = repo.Delete(Certificateid);
            }
            SonucModel sonuc = new SonucModel();
            if (Result == true)
            {
                sonuc.result = true;
                sonuc.header = Resources.Dictionary.TitleSuccess;
                sonuc.content = Resources.Dictionary.SuccessDelete;
            }
            else
            {
                sonuc.result = false;
                sonuc.header = Resources.Dictionary.TitleError;
                sonuc.content = Resources.Dictionary.ErrorProblem;
            }
            return new JsonResult() { Data = sonuc, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Certificate_ImageUpload(HttpPostedFileBase File, int Certificateid)
        {
            SonucModel model = new SonucModel();
            if (File != null && File.ContentLength > 0)
            {
                string FileName;

                Guid guid = Guid.NewGuid();
                FileName = guid.ToString();
                string Uzanti = System.IO.Path.GetExtension(File.FileName);
                FileName = string.Concat(FileName, Uzanti);
                // Declared after the name is built rather than at the top of the branch, as in the
                // other two uploads; the flow is otherwise the same.
                bool result = false;
                // Certificate images go into the folder named by PathCertificate.
                string path = System.IO.Path.Combine(Server.MapPath(Resources.Dictionary.PathCertificate), FileName);
                WebImage img = new WebImage(File.InputStream);
                // The image is written before Upload_Image runs, so a false result leaves the file
                // in the folder.
                img.Save(path);
                using (CertificateRepository repo = new CertificateRepository())
                {
                    result = repo.Upload_Image(Certificateid, FileName);
                }
                if (result)
                {
                    model.result = true;
                    model.header = Resources.Dictionary.TitleSuccess;
                    model.content = Resources.Dictionary.SuccessImageAdd;
                }
                else
                {
                    model.result = false;
                    model.header = Resources.Dictionary.TitleError;
                    model.content = Resources.Dictionary.ErrorImageProblem;
                }
            }
            else
            {
                model.result = false;
                model.header = Resources.Dictionary.TitleError;
                model.content = Resources.Dictionary.ErrorImageSize;
            }
            // Every branch fills the same SonucModel, so the client always receives result, header
            // and content fields.
            return new JsonResult() { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
