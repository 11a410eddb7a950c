/*
 * At application start, registers MVC areas and then the application's routes.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Data.SqlClient;
using System.Data.Entity;
using DrasaVex.Models;

namespace DrasaVex
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            // Runs after area registration, so any area routes come before these when requests are
            // matched.
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
