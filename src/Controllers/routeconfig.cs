/*
 * Registers the URL routes in order; the first pattern that matches a request path picks the
 * controller and action, and any segment left out falls back to Home and Index.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace DrasaVex
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps .axd handler requests out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // Every segment has a default, so paths of zero to three segments match; /Orders gives
            // controller Orders, action Index.
            routes.MapRoute(
                name: "POST",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );

            routes.MapRoute(
                name: "GET",
                url: "{methodName}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
