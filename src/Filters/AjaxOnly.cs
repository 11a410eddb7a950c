using System.Web.Mvc;

namespace DrasaVex.Filters
{
    /// <summary>
    /// Yalnızca AJAX (X-Requested-With: XMLHttpRequest) isteklerine cevap verir, diğerlerine 404 döner.
    /// </summary>
    public class AjaxOnly : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (!filterContext.HttpContext.Request.IsAjaxRequest())
            {
                filterContext.Result = new HttpNotFoundResult();
            }
        }
    }
}
