using System.Web.Mvc;
using System.Web.Routing;

namespace DrasaVex.Filters
{
    /// <summary>
    /// Yönetim paneli sayfaları: oturum açmış kullanıcı yoksa Admin/Login sayfasına gönderir.
    /// </summary>
    public class AdminFiltre : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.HttpContext.Session["User"] == null)
            {
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary(new { controller = "Admin", action = "Login" }));
            }
        }
    }
}
