/*
 * Admin actions for project categories, projects, gallery images, cover images and project detail
 * rows. Projectcategories, Projects and Projectdetail build a view model from a repository plus
 * the session user and render a view. The other actions are AJAX endpoints. Each calls one
 * repository method and wraps the outcome in a SonucModel with result, header, content and
 * sometimes data, returned as JSON. The two upload actions record a generated file name through
 * the repository first, and write the image to ~/Resources/ProjectContent/Images/ only when that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DrasaVex.DAL;
using DrasaVex.Models;
using System.IO;
using DrasaVex.ViewModels.Admin;
using DrasaVex.Filters;

namespace DrasaVex.Controllers
{
    public partial class AdminController : Controller
    {
        #region Projectcategory
        [AdminFiltre]
        public ActionResult Projectcategories ()
        {
            // Gives the view the name of the current action taken from the route values, e.g.
            // "Projectcategories".
            ViewBag.CurrentPage = RouteData.Values["action"];

            ProjectCategoryRepository db = new ProjectCategoryRepository();
            ProjectCategoryViewModel model = new ProjectCategoryViewModel();
            // A direct cast: a missing session entry gives a null User, but an object of another
            // type would throw InvalidCastException. The other page actions use as, which yields
            // null instead.
            model.User = (DrasaVex.Models.User)Session["User"];
            model.Projectcategories = db.Get_All();
            return View(model);

        }

        /// <summary>
        /// Lower Order runs first, so the AJAX check happens before the admin check on every
        /// endpoint marked this way.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Projectcategory_addupdate(ProjectCategory model)
        {
            using (ProjectCategoryRepository db = new ProjectCategoryRepository())
            {
                // Only the boolean from the repository decides the outcome. Both branches use the
                // same header and differ in result and the resource message.
                bool sonuc = db.Add_Update(model);
                SonucModel sonucModel = new SonucModel();

                if (sonuc)
                {
                    sonucModel.result = true;
                    sonucModel.header = "Proje Ana Kategorileri İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Saved;
                }
                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Proje Ana Kategorileri İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Error;
                }
                // AllowGet lets the JsonResult be written for GET requests, although HttpPost
                // already limits this action to POST.
                return new JsonResult()
                {
                    Data = sonucModel,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }

        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Projectcategory_delete(int projectcategoryid)
        {
            ProjectCategoryRepository repo = new ProjectCategoryRepository();
            // The repository's true or false is mapped to fixed success or failure messages.
            // Nothing else about the delete is reported to the client.
            bool sonuc = repo.Delete(projectcategoryid);
            SonucModel data = new SonucModel();
            if (sonuc)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = "Proje kategorisi silme işlemi başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Proje kategorisi silme işlemi gerçekleştirilirken bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
        #region Project
        [AdminFiltre]
        public ActionResult Projects()
        {
            // ActiveTab is whatever the route's id segment holds, and is null when the URL has
            // none.
            ViewBag.ActiveTab = RouteData.Values["id"];
            ProjectsViewModel model = new ProjectsViewModel();
            model.User = Session["User"] as User;
            using(ProjectRepository repo=new ProjectRepository())
            {
                // Both queries run on one repository inside the using block, so it is disposed
                // before the view renders.
                model.Projects = repo.Get_Projects();
                model.Projectcategories = repo.Get_All_ProjectCategories();
            }
            return View(model);
        }
        [AdminFiltre]
        public ActionResult Projectdetail(string id)
        {
            ViewBag.ActiveTab = RouteData.Values["id"];
            ProjectViewModel model = new ProjectViewModel();
            model.User = Session["User"] as User;
            using(ProjectRepository repo=new ProjectRepository())
            {
                model.Projectcategories = repo.Get_All_ProjectCategories();
                // Convert.ToInt32 turns a null id into 0 and throws FormatException for
                // non-numeric text such as "abc".
                model.Project = repo.Get_Project(Convert.ToInt32(id));
                model.Services = repo.Get_AllServices();
            }
            // When no project comes back, a blank Project with Projectid 0 and empty strings is
            // built so the view gets non-null fields. Its cover name default.png is the same
            // placeholder Project_Coverupload returns when no file is sent.
            if (model.Project==null)
            {
                model.Project = new Project();
                model.Project.Projectid = 0;
                model.Project.Completed = false;
                model.Project.Desc = string.Empty;
                model.Project.Header = string.Empty;
                model.Project.Keyword = string.Empty;
                model.Project.Longdesc = string.Empty;
                model.Project.Name = string.Empty;
                model.Project.Order = 0;
                model.Project.Seourl = string.Empty;
                model.Project.Coverimagename = "default.png";
            }
            
            return View(model);
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [ValidateInput(false)]
        public ActionResult Project_addupdate(Project model)
        {
            int sonuc = 0;
            SonucModel data = new SonucModel();
            using(ProjectRepository repo=new ProjectRepository())
            {
                // Add_Update returns an int rather than a bool. A positive value counts as success
                // and is sent back in data.data. For example, 15 gives result true with data 15,
                // while 0 gives the failure message with data 0.
                sonuc = repo.Add_Update(model);
            }
            data.data = sonuc;
            if (sonuc > 0)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = " Proje stre başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Proje satır kayıt işleminde bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Project_delete(int projectid)
        {
            // Starts as false, so the failure message is used unless the repository reports a
            // successful delete.
            bool sonuc = false;
            using(ProjectRepository repo=new ProjectRepository())
            {
                sonuc = repo.Delete(projectid);
            }
            SonucModel data = new SonucModel();
            if (sonuc)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = "Proje silme işlemi başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Proje silme işlemi gerçekleştirilirken bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Project_Imageupload(ProjectImageUpload model)
        {
            SonucModel data = new SonucModel();
            // A missing file and a zero-length file both produce the same "choose a file"
            // response.
            if (model.File != null)
            {
                if (model.File.ContentLength > 0)
                {
                    ProjectRepository repo = new ProjectRepository();
                    // Format "N" gives 32 hex digits with no hyphens. The original extension is
                    // kept, so photo.jpg becomes that GUID plus ".jpg". A file name without an
                    // extension gets none, because GetExtension returns an empty string.
                    string dosyaadi = Guid.NewGuid().ToString("N");
                    string extension = Path.GetExtension(model.File.FileName);
                    dosyaadi = dosyaadi + extension;
                    ProjectImage upload = new ProjectImage();
                    upload.Imageid = model.Imageid;
                    upload.Projectid = model.Projectid;
                    upload.Imagename = dosyaadi;
                    // The database row is written first, so a failed repository call leaves no
                    // file on disk.
                    if (repo.Upload_ProjectImage(upload))
                    {
                        string path = Path.Combine(Server.MapPath("~/Resources/ProjectContent/Images/"), dosyaadi);
                        // The uploaded stream is loaded as an image and saved under the generated
                        // name in the project images folder.
                        var image = new System.Web.Helpers.WebImage(model.File.InputStream);
                        image.Save(path, null, true);
                        data.result = true;
                        data.header = "İşlem Başarılı";
                        data.content = model.File.FileName + " adlı dosya yükleme işlemi başarı ile gerçekleştirilmiştir.";
                    }
                    else
                    {
                        data.result = false;
                        data.header = "İşlem Başarısız";
                        data.content = model.File.FileName + " adlı dosya yüklenirken bir hata oluştu.";
                    }
                }
                else
                {
                    data.result = false;
                    data.header = "İşlem Başarısız";
                    data.content = "Lütfen yüklemek için bir dosya seçiniz.";
                }
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Lütfen yüklemek için bir dosya seçiniz.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Project_Coverupload(ProjectCoverUploadModel model)
        {
            SonucModel data = new SonucModel();
            if (model.File != null)
            {
                if (model.File.ContentLength > 0)
                {
                    string dosyaadi = Guid.NewGuid().ToString("N");
                    string extension = Path.GetExtension(model.File.FileName);
                    dosyaadi = dosyaadi + extension;
                    ProjectRepository repo = new ProjectRepository();
                    // The repository returns the name to store, and an empty string means failure.
                    // The returned value, not the locally built name, is used for the file path
                    // and reported back.
                    dosyaadi= repo.Upload_CoverImage(model.Projectid, dosyaadi);
                    if (dosyaadi!="")
                    {
                        string path = Path.Combine(Server.MapPath("~/Resources/ProjectContent/Images/"), dosyaadi);
                        var image = new System.Web.Helpers.WebImage(model.File.InputStream);
                        image.Save(path, null, true);
                        data.result = true;
                        data.header = "İşlem Başarılı";
                        data.content = model.File.FileName + " adlı dosya yükleme işlemi başarı ile gerçekleştirilmiştir.";
                    }
                    else
                    {
                        data.result = false;
                        data.header = "İşlem Başarısız";
                        data.content = "Dosya yükleme sırasında bir hata oluştu";
                    }
                    // Set on both outcomes of this branch, so a failed cover upload sends back an
                    // empty string while a successful one sends the stored file name.
                    data.data = dosyaadi;
                }
                else
                {
                    data.result = false;
                    data.header = "İşlem Başarısız";
                    data.content = "Lütfen yüklemek için bir dosya seçiniz.";
                    // Returning default.png lets the client keep showing the placeholder cover
                    // when no file was sent.
                    data.data = "default.png";
                }
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Lütfen yüklemek için bir dosya seçiniz.";
                data.data = "default.png";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// There is no HttpPost here, so GET requests reach this action. AllowGet is what stops MVC
        /// from refusing to serialize the JsonResult on GET.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Get_projectimages(int projectid)
        {
            List<ProjectImage> images = new List<ProjectImage>();
            SonucModel data = new SonucModel();
            using(ProjectRepository repo=new ProjectRepository())
            {
                images = repo.Get_ProjectImages(projectid);
            }
            // The list from the repository is sent as data and result is always true. The client
            // checks data for the images rather than relying on result.
            data.data = images;
            data.result = true;
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Projectimage_delete(int imageid)
        {
            bool sonuc=false;
            using(ProjectRepository repo=new ProjectRepository())
            {
                // Deletes a gallery image by its own id, not by project id.
                sonuc = repo.Del_ProjectImage(imageid);
            }
            SonucModel data = new SonucModel();
            if (sonuc)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = "Resim silme işlemi başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Resim silme işlemi gerçekleştirilirken bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Projectdetail_addupdate(ProjectDetail model)
        {
            SonucModel data = new SonucModel();
            using(ProjectRepository repo=new ProjectRepository())
            {
                // The repository's boolean goes straight into result. The branches below only add
                // the matching header and content.
                data.result = repo.Projectdetail_Add_Update(model);
            }
            if (data.result)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = "Proje detay ekleme güncelleme işlemi başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Proje detay ekleme güncelleme işleminde bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Projectdetail_delete(int projectdetailid)
        {
            bool sonuc = false;
            using(ProjectRepository repo=new ProjectRepository())
            {
                // Deletes a single detail row by its own id. The repository's boolean alone
                // selects the message.
                sonuc = repo.Projectdetail_delete(projectdetailid);
            }
            SonucModel data = new SonucModel();
            if (sonuc)
            {
                data.result = true;
                data.header = "İşlem Başarılı";
                data.content = "Proje detay silme işlemi başarı ile gerçekleştirilmiştir.";
            }
            else
            {
                data.result = false;
                data.header = "İşlem Başarısız";
                data.content = "Proje detay silme işlemi gerçekleştirilirken bir hata oluştu.";
            }
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Get_Projectdetails(int projectid)
        {
            SonucModel data = new SonucModel();
            using (ProjectRepository repo = new ProjectRepository())
            {
                // The repository result is passed through as data without any check. The
                // repository is disposed before the JSON is built.
                data.data = repo.Get_ProjectDetails(projectid);
            }
            // result is set to true whatever the repository returned, so the client reads the
            // detail rows from data.
            data.result = true;
            data.header = "İşlem Başarılı";
            data.content = "Proje detay silme işlemi başarı ile gerçekleştirilmiştir.";
            return new JsonResult() { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion
    }
}
