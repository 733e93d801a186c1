/*
 * On application start, registers MVC areas and then fills the global route table from
 * RouteConfig.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace test
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
