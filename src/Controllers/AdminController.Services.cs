/*
 * Admin actions for service categories, services and their images. The page actions
 * (Servicecategories, Services, Servicedetail) take the logged-in user from Session["User"], load
 * lists from the repositories and render a view model. The AJAX actions each take a posted model
 * or id and call one repository method. They wrap the outcome in a SonucModel with result, header,
 * content and sometimes data, and return it as JSON. The upload actions first record a GUID-based
 * file name through ServiceRepository, and write the image under ~/Images/cropppedimages only
 * after the repository reports success.
 */
using DrasaVex.DAL;
using DrasaVex.Filters;
using DrasaVex.Models;
using DrasaVex.ViewModels.Admin;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity.Validation;
using System.IO;
using System.Web.Helpers;

namespace DrasaVex.Controllers
{
    public partial class AdminController : Controller
    {

        /// <summary>
        /// ViewBag.PageName receives the current action name from route data, here
        /// "Servicecategories". Session["User"] is cast directly, so a missing entry gives null and
        /// an object of another type throws InvalidCastException.
        /// </summary>
        [AdminFiltre]
        public ActionResult Servicecategories()
        {
            ViewBag.PageName = RouteData.Values["action"];
            var model = new ViewModels.Admin.ServiceCategoryViewModel();

            ServiceCategoryRepository servicecategories = new ServiceCategoryRepository();

            model.User = (DrasaVex.Models.User)Session["User"];
            model.Servicecategories = servicecategories.Get_All();
            return View(model);
        }

        /// <summary>
        /// The Order values make AjaxOnly run before AdminFiltre. The bound category goes to
        /// Add_Update unchanged, and the repository's bool alone chooses between the success and
        /// error replies.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Servicecategory_addupdate(ServiceCategory model)
        {
            ServiceCategoryRepository servicerepository = new ServiceCategoryRepository();
            bool result = servicerepository.Add_Update(model);

            SonucModel sonucModel_ = new SonucModel();

            if (result)
            {
                sonucModel_.result = true;
                sonucModel_.header = "Ekleme Başarılı";
                sonucModel_.content = "Hizmet Kategoris başarıyla eklendi.";
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Hizmet Kategorisi eklenirken hata oluştu.";
            }
            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// The reply carries no data, only the result flag and a message chosen by the repository's
        /// bool.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Servicecategory_delete(int servicecategoryid)
        {
            ServiceCategoryRepository servicerepository = new ServiceCategoryRepository();
            bool result = servicerepository.Delete(servicecategoryid);

            SonucModel sonucModel_ = new SonucModel();

            if (result)
            {
                sonucModel_.result = true;
                sonucModel_.header = "Silme Başarılı";
                sonucModel_.content = "Hizmet kategorisi başarıyla silinmiştir.";
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Hizmet kategorisi silinirken bir hata oluştu. Lütfen daha sonra tekrar deneyin.";
            }
            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        /// <summary>
        /// Both lists are read while the repository is open, and the using block disposes it before
        /// the view renders.
        /// </summary>
        [AdminFiltre]
        public ActionResult Services()
        {
            ViewBag.PageName = RouteData.Values["action"];
            var model = new ServicesViewModel();

            using (ServiceRepository services = new ServiceRepository())
            {
                model.User = (DrasaVex.Models.User)Session["User"];
                model.Servicecategories = services.Get_All_ServiceCategories();
                model.Services = services.Get_Services();
            }
            return View(model);
        }

        /// <summary>
        /// Shows one service for editing, together with every category and the icon list the form
        /// offers.
        /// </summary>
        [AdminFiltre]
        public ActionResult Servicedetail(string id)
        {
            var model = new ServiceViewModel();
            try
            {
                ViewBag.PageName = RouteData.Values["action"];
                var sessionuser = (DrasaVex.Models.User)Session["User"];

                using (ServiceRepository services = new ServiceRepository())
                {
                    model.User = sessionuser;
                    model.Servicecategories = services.Get_All_ServiceCategories();
                    // Convert.ToInt32 turns a null id into 0. A non-numeric id throws
                    // FormatException, which the catch below absorbs.
                    model.Service = services.Get_Service(Convert.ToInt32(id));
                    model.Ikons = services.Get_Ikons();
                }

                // When Get_Service returns null for the id, a blank Service with empty strings and
                // Order 0 is put in its place, so the view binds non-null values.
                if (model.Service==null)
                {
                    model.Service = new Service();
                    model.Service.Desc = string.Empty;
                    model.Service.Header = string.Empty;
                    model.Service.Keyword = string.Empty;
                    model.Service.Longdesc = string.Empty;
                    model.Service.Name = string.Empty;
                    model.Service.Order = 0;
                    model.Service.Seourl = string.Empty;
                    // This is the same placeholder name Service_Coverupload sends back when no
                    // usable file was posted.
                    model.Service.Coverimagename = "default-image.png";
                }


            }
            catch (Exception)
            {
            }
            
            // This is reached both normally and after an exception in the try block, which is
            // discarded. In the exception case Service or the lists may still be null when the
            // view renders.
            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) lets fields holding HTML markup bind without request validation
        /// rejecting them. Add_Update returns an int that goes back in data either way. Any value
        /// above zero counts as success, so 42 gives result true and 0 gives the error reply.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Service_addupdate(Service model)
        {
            ServiceRepository servicerepository = new ServiceRepository();
            int result = servicerepository.Add_Update(model);

            SonucModel sonucModel_ = new SonucModel();
            sonucModel_.data = result;

            if (result > 0)
            {
                sonucModel_.result = true;
                sonucModel_.header = "Ekleme Başarılı";
                sonucModel_.content = "Hizmet başarıyla eklendi.";
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Hizmet eklenirken hata oluştu.";
            }
            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Service_delete(int serviceid)
        {
            ServiceRepository servicerepository = new ServiceRepository();
            bool result = servicerepository.Delete(serviceid);

            SonucModel sonucModel_ = new SonucModel();

            if (result)
            {
                sonucModel_.result = true;
                sonucModel_.header = "Silme Başarılı";
                sonucModel_.content = "Hizmet  başarıyla silinmiştir.";
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Hizmet silinirken bir hata oluştu. Lütfen daha sonra tekrar deneyin.";
            }
            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }




        /// <summary>
        /// A null file and a zero-length file both end in the same error reply. Only a non-empty
        /// file reaches the repository.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Service_Imageupload(ServiceImageUpload model)
        {
            SonucModel sonucModel_ = new SonucModel();
            if (model.File!=null)
            {
                if (model.File.ContentLength>0)
                {
                    // The stored name is a new GUID plus the uploaded extension, so the client's
                    // file name never becomes a path segment and names do not collide.
                    var name = Guid.NewGuid();
                    var stringname = name.ToString();
                    // Path.GetExtension includes the leading dot, or returns an empty string, so
                    // "logo.png" gives "<guid>.png" and "logo" gives just the GUID.
                    var extension = Path.GetExtension(model.File.FileName);
                    stringname = stringname + extension;

                    ServiceRepository sr = new ServiceRepository();

                    ServiceImage mdl = new ServiceImage();
                    mdl.Imageid = model.Imageid;
                    mdl.Serviceid = model.Serviceid;
                    mdl.Imagename = stringname;

                    // The database row is written first, and the file is saved only when the
                    // repository returns true.
                    bool _result = sr.Upload_ServiceImage(mdl);
                    if (_result)
                    {
                        string path = Path.Combine(Server.MapPath("~/Images/cropppedimages"),stringname);
                        WebImage img = new WebImage(model.File.InputStream);
                        // With a null format, WebImage keeps the image's own format. Because
                        // forceCorrectExtension is true, it adds the matching extension when the
                        // name's extension differs.
                        img.Save(path, null, true);

                        sonucModel_.result = true;
                        sonucModel_.header = "Ekleme Başarılı";
                        sonucModel_.content = "Resim başarıyla eklendi";
                    }
                    else
                    {
                        sonucModel_.result = false;
                        sonucModel_.header = "Hata Oluştu";
                        sonucModel_.content = "Resim eklenirken bir hata oluştu. Lütfen tekrar deneyiniz";
                    }




                }
                else
                {
                    sonucModel_.result = false;
                    sonucModel_.header = "Hata Oluştu";
                    sonucModel_.content = "Resim eklenirken bir hata oluştu. Lütfen tekrar deneyiniz";
                }
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Resim eklenirken bir hata oluştu. Lütfen tekrar deneyiniz";
            }


            return  new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        /// <summary>
        /// Upload_CoverImage receives the service id and the proposed name, and returns the name to
        /// use. That return value replaces stringname for the save and for the reply.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Service_Coverupload(ServiceCoverUploadModel model)
        {
            SonucModel sonucModel_ = new SonucModel();
            if (model.File != null)
            {
                if (model.File.ContentLength > 0)
                {
                    var name = Guid.NewGuid();
                    var stringname = name.ToString();
                    var extension = Path.GetExtension(model.File.FileName);
                    stringname = stringname + extension;

                    ServiceRepository sr = new ServiceRepository();

                    stringname = sr.Upload_CoverImage(model.Serviceid, stringname);

                   

                    // A return of "noproject.jpg" is treated as failure: no file is written and
                    // result is false.
                    if (stringname!="noproject.jpg")
                    {
                        string path = Path.Combine(Server.MapPath("~/Images/cropppedimages/"), stringname);
                        WebImage img = new WebImage(model.File.InputStream);
                        img.Save(path, null, true);
                        sonucModel_.result = true;
                        sonucModel_.header = "Ekleme Başarılı";
                        sonucModel_.content = "Kapak resmi başarıyla değiştirildi";
                    }
                    else
                    {
                        sonucModel_.result = false;
                        sonucModel_.header = "Hata Oluştu";
                        sonucModel_.content = "Kapak resmi değiştirilirken sorun oluştu Lütfen tekrar deneyin";
                    }

                    // data carries the name the repository returned in both branches, so a failed
                    // upload sends back "noproject.jpg".
                    sonucModel_.data = stringname;

                }
                else
                {
                    sonucModel_.result = false;
                    sonucModel_.header = "Hata Oluştu";
                    sonucModel_.content = "Resim eklenirken bir hata oluştu. Lütfen tekrar deneyiniz";
                    // Without a usable file, data falls back to the same default image name that
                    // Servicedetail gives a new service.
                    sonucModel_.data = "default-image.png";
                }
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Resim eklenirken bir hata oluştu. Lütfen tekrar deneyiniz";
                sonucModel_.data = "default-image.png";
            }


            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// This action has no HttpPost, so GET requests reach it. AllowGet is then required,
        /// because a JsonResult with DenyGet throws InvalidOperationException on GET. result is set
        /// to true unconditionally.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Get_serviceimages(int serviceid)
        {
            List<ServiceImage> serviceimages = new List<ServiceImage>();

            using (ServiceRepository sr = new ServiceRepository())
            {
                serviceimages = sr.Get_ServiceImages(serviceid);
            }

            SonucModel sonucModel_ = new SonucModel();
            sonucModel_.data = serviceimages;
            sonucModel_.result = true;

            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Only the repository call is made here, and this action touches no file under ~/Images.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Serviceimage_delete(int imageid)
        {
            ServiceRepository servicerepository = new ServiceRepository();
            bool result = servicerepository.Del_ServiceImage(imageid);

            SonucModel sonucModel_ = new SonucModel();

            if (result)
            {
                sonucModel_.result = true;
                sonucModel_.header = "Ekleme Başarılı";
                sonucModel_.content = "Hizmete ait resim başarıyla silinmiştir.";
            }
            else
            {
                sonucModel_.result = false;
                sonucModel_.header = "Hata Oluştu";
                sonucModel_.content = "Hizmete ait resim silinirken bir hata oluştu. Lütfen daha sonra tekrar deneyin.";
            }
            return new JsonResult() { Data = sonucModel_, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }




    }
}
