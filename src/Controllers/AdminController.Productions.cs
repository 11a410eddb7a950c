/*
 * Admin actions for production categories, productions and their images. The page actions read the
 * user from the session and load lists through a repository before rendering a view. The POST and
 * image actions run AjaxOnly before AdminFiltre because of their Order values. They answer with a
 * SonucModel serialized as JSON, carrying a result flag, a fixed header and a message from the
 * resource file. An image upload first stores a database record under a generated file name and
 * writes the file to disk only after that record succeeds; a cap image first clears the
 * production's existing default images of the same type.
 */
namespace DrasaVex.Controllers
{
    using DrasaVex.DAL;
    using DrasaVex.Filters;
    using DrasaVex.Models;
    using DrasaVex.ViewModels.Admin;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Validation;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;

    public partial class AdminController : Controller
    {

        #region Production Categories
        /// <summary>
        /// Lists all production categories. CurrentPage takes the action name from the route data
        /// so the view knows which page is active; a missing "User" session entry casts to a null
        /// User.
        /// </summary>
        [AdminFiltre]
        public ActionResult Productioncategories()
        {
            ViewBag.CurrentPage = RouteData.Values["action"];

            ProductionCategoryRepository db=new ProductionCategoryRepository();
            ProductionCategoryViewModel model =  new ProductionCategoryViewModel();
            model.User =(DrasaVex.Models.User)Session["User"];
            model.Productioncategories = db.Get_All();
            return View(model);
            
        }

        /// <summary>
        /// One endpoint serves both add and update: the posted category is passed to Add_Update
        /// unchanged, and only its boolean result decides between the Saved and Error messages.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Productioncategory_addupdate(ProductionCategory model)
        {
            using (ProductionCategoryRepository db=new ProductionCategoryRepository())
            {
                bool sonuc = db.Add_Update(model);
                SonucModel sonucModel = new SonucModel();

                if (sonuc)
                {
                    sonucModel.result = true;
                    sonucModel.header = "Kullanici İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Saved;
                }
                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Kullanici İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Error;
                }
                // AllowGet only matters for GET requests, which HttpPost already keeps from
                // reaching this action.
                return new JsonResult()
                {
                    Data=sonucModel,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
 
        }

        /// <summary>
        /// Model binding fills productioncategoryid from the posted field of that exact name;
        /// because the parameter is a non-nullable int, a missing value fails binding instead of
        /// arriving as 0.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Productioncategory_delete(int productioncategoryid)
        {
            using (ProductionCategoryRepository db = new ProductionCategoryRepository())
            {
                bool sonuc = db.Delete(productioncategoryid);
                SonucModel sonucModel = new SonucModel();

                if (sonuc)
                {
                    sonucModel.result = true;
                    sonucModel.header = "Kullanici İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Deleted;

                }
                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Kullanici İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Error;

                }
                return new JsonResult()
                {
                    Data = sonucModel,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet

                };
            }
        }


        #endregion


        #region Productions
        /// <summary>
        /// Categories and productions both come from one repository instance, which is disposed
        /// once the view result is built.
        /// </summary>
        [AdminFiltre]
        public ActionResult Productions()
        {
            ViewBag.CurrentPage = RouteData.Values["action"];
            using (ProductionRepository db = new ProductionRepository())
            {
                ProductionsViewModel model = new ProductionsViewModel();
                model.User = (DrasaVex.Models.User)Session["User"];
                model.Productioncategories = db.Get_All_ProductionCategories();
                model.Productions = db.Get_Productions();
                return View(model);
            }

            
        }
        /// <summary>
        /// Serves the edit form. Convert.ToInt32 turns a null id into 0 and throws FormatException
        /// for non-numeric text, so any id that parses is passed to Get_Production.
        /// </summary>
        [AdminFiltre]
        public ActionResult Productiondetail(string id)
        {

            ViewBag.CurrentPage = RouteData.Values["action"];
            ProductionRepository db=new ProductionRepository();
            ProductionViewModel model = new ProductionViewModel();
            model.User = (DrasaVex.Models.User)Session["User"];
            model.Productioncategories = db.Get_All_ProductionCategories();
            model.Production = db.Get_Production(Convert.ToInt32(id));

            // The icon list is loaded whether or not a production was found.
            model.Ikons = db.Get_Ikons();


            // When no production comes back, a blank one with empty strings and Order 0 is built,
            // so the same view renders as an empty form instead of reading null fields.
            if (model.Production==null)
            {
                model.Production = new DrasaVex.Models.Production();
                model.Production.Desc = string.Empty;
                model.Production.Header = string.Empty;
                model.Production.Keyword = string.Empty;
                model.Production.Longdesc = string.Empty;
                model.Production.Name = string.Empty;
                model.Production.Order = 0;
                model.Production.Seourl = string.Empty;



            }

            return View(model);
            
        }

        /// <summary>
        /// Add_Update returns the production id. The id is placed in data before the check, so the
        /// client receives it on failure as well.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [ValidateInput(false)]
        public ActionResult Production_addupdate(Production model)
        {
            ProductionRepository db = new ProductionRepository();
            int productionId = db.Add_Update(model);

            SonucModel sonucModel = new SonucModel();
            sonucModel.data = productionId;
            // Only a positive id counts as success; 0 or a negative value produces the Error
            // message.
            if (productionId > 0)
            {
                //KAYDEDİLDİ.
                sonucModel.result = true;
                sonucModel.header = "Hizmet İşlemleri";
                sonucModel.content = Resources.Messages.Generic.Saved;
            }
            else
            {
                //Hata oluştu.
                sonucModel.result = false;
                sonucModel.header = "Hizmet İşlemleri";
                sonucModel.content = Resources.Messages.Generic.Error;
            }
            return new JsonResult()
            {
                Data = sonucModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };

        }

        /// <summary>
        /// Deletes a production by id; the response reflects only the boolean returned by the
        /// repository.
        /// </summary>
        [HttpPost]
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Production_delete(int productionid)
        {
            var db = new ProductionRepository();
            bool isSuccess = db.Delete(productionid);

            SonucModel sonucModel = new SonucModel();
            if (isSuccess)
            {
                sonucModel.result = true;
                sonucModel.header = "Hizmet İşlemleri";
                sonucModel.content = Resources.Messages.Generic.Deleted;
            }
            else
            {
                //Hata oluştu.
                sonucModel.result = false;
                sonucModel.header = "Hizmet İşlemleri";
                sonucModel.content = Resources.Messages.Generic.Error;
            }
            return new JsonResult()
            {
                Data = sonucModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };

        }


        /// <summary>
        /// Handles an image upload for a production. A null file yields Notfile_Selected and a
        /// zero-length file yields the Security message; neither case touches the repository.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        [HttpPost]
        public ActionResult Production_Imageupload(ProductionImageUpload model)
        {

            SonucModel sonucModel = new SonucModel();
            if (model.File != null) ///Dosya geldiyse.
            {
                if (model.File.ContentLength > 0) ///Dosya boyutu 0 dan büyükse.
                {
                    using (ProductionRepository db=new ProductionRepository())
                    {
                        string fileName;
                        string sExtension;

                        // The stored name is a GUID in "N" format (32 hex digits, no hyphens) plus
                        // the client file's extension with its dot, e.g. "photo.JPG" becomes "<32
                        // hex>.JPG"; a name without an extension gives the GUID alone, because
                        // GetExtension returns an empty string.
                        fileName = Guid.NewGuid().ToString("N");
                        sExtension = System.IO.Path.GetExtension(model.File.FileName);
                        fileName = string.Format("{0}{1}", fileName, sExtension);

                        ProductionImage productionImage = new ProductionImage();
                        productionImage.Imageid = model.Imageid ;
                        productionImage.Productionid = model.Productionid ;
                        productionImage.Imagename = fileName;



                        // Existing default images of this type are removed first. If that fails,
                        // the method returns Error before any record or file is written.
                        if (model.IscapImage==true)
                        {
                            ///Önce default olanlar temizlenmeli.
                             if (!db.DeleteDefaultImages(model.Productionid, model.IscapImageType)){
                                sonucModel.result = false;
                                sonucModel.header = "Hizmet İşlemleri";
                                sonucModel.content = Resources.Messages.Generic.Error;
                                return new JsonResult
                                {
                                    Data = sonucModel,
                                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                                };
                            }
                                productionImage.IscapImage = model.IscapImage;
                                // Convert.ToInt16 throws OverflowException when the type value
                                // lies outside the Int16 range.
                                productionImage.IscapImageType = Convert.ToInt16(model.IscapImageType);

                        }
                        else
                        {
                            productionImage.IscapImage = false;
                            // Non-cap images get type -1 together with IscapImage false.
                            productionImage.IscapImageType = -1;
                        }


                        // The database record comes first; the file is written to disk only when
                        // Upload_ProductionImage succeeds, and a failure returns the
                        // Saved_Database_Error message.
                        if (db.Upload_ProductionImage(productionImage))
                        {
                            // Files go under ~/Content/uploads/1/images/ with the generated name.
                            // WebImage reads the upload as an image, so the stream must hold data
                            // it can decode, and Save is called with no explicit format and
                            // forceCorrectExtension set to true.
                            var path = Path.Combine(Server.MapPath("~/Content/uploads/1/images/"), fileName);
                            var image = new WebImage(model.File.InputStream);
                            image.Save(path,null,true);
                            sonucModel.result = true;
                            sonucModel.header = "Hizmet İşlemleri";
                            sonucModel.content = Resources.Messages.Generic.Saved;
                        }
                        else
                        {
                            sonucModel.result = false;
                            sonucModel.header = "Hizmet İşlemleri";
                            sonucModel.content = Resources.Messages.ProductionImage.Saved_Database_Error;
                        }


                    }
                }
                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Hizmet İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Security;
                }
            }
            else
            {
                sonucModel.result = false;
                sonucModel.header = "Hizmet İşlemleri";
                sonucModel.content = Resources.Messages.ProductionImage.Notfile_Selected;
            }




            return new JsonResult()
            {
                Data = sonucModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }


        /// <summary>
        /// Returns a production's images as JSON. It has no HttpPost attribute, so GET requests
        /// reach it, and AllowGet is what lets the JSON be sent back to them.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [AdminFiltre(Order = 2)]
        public ActionResult Get_productionimages(int productionid)
        {
            // This empty list is replaced by the repository result; result is set to true
            // regardless of how many images come back, including none.
            List<ProductionImage> productionImages = new List<ProductionImage>();
            using (ProductionRepository db=new ProductionRepository())
            {
                productionImages = db.Get_ProductionImages(productionid);
            }
            SonucModel sonucModel = new SonucModel();
            sonucModel.data = productionImages;
            sonucModel.result = true;

            return new JsonResult()
            {
                Data = sonucModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }

        /// <summary>
        /// Deletes one image record by its id. The outcome is taken only from the repository's
        /// boolean result.
        /// </summary>
        [AjaxOnly(Order = 1)]
        [HttpPost]
        [AdminFiltre(Order = 2)]
        public ActionResult Productionimage_delete(int imageid)
        {

            using (ProductionRepository db=new ProductionRepository())
            {
                bool sonuc = db.Del_ProductionImage(imageid);
                SonucModel sonucModel = new SonucModel();
                if (sonuc)
                {
                    sonucModel.result = true;
                    sonucModel.header = "Hizmet İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Deleted;
                }
                else
                {
                    sonucModel.result = false;
                    sonucModel.header = "Hizmet İşlemleri";
                    sonucModel.content = Resources.Messages.Generic.Error;
                }

                return new JsonResult()
                {
                    Data = sonucModel,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }

        }


        #endregion


    }
}
