/*
 * Serves the start page and a user form: GET shows the empty form, and POST takes the model-bound
 * user plus a separate State_ID, inserts it through a short-lived Rep_Users, then shows the form
 * again.
 */
using System;
using System.Web;
using System.Web.Mvc;
using test.Models.DomainModel;
using test.Models.Repository;

namespace test.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        public ActionResult Add_User()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Add_User(tbl_user _Usr , int State_ID)
        {
            Rep_Users rep = new Rep_Users();
            rep.Add(_Usr, State_ID);
            rep.Dispose();
            return View();
        }
    }
}
