/*
 * Builds the URL routes: .axd handler paths bypass routing, and other paths map to
 * controller/action/id, defaulting to Home and Index with an optional id, so the site root reaches
 * HomeController.Index.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace test
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
