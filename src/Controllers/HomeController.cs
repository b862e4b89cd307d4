/*
 * Handles sign-in, sign-up and password change, which must work before anyone is signed in, so it
 * derives from Controller rather than SignedInController. A successful sign-in fills the session
 * keys the rest of the site reads. Each CRUD call here answers 1 for success, 0 for a refusal and
 * anything else for a database failure, and the actions map these codes to messages.
 */
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(string uname, string password)
        {
            int status = CRUD.signin(uname, password);
            if (status == 1)
            {
                Session["uname"] = uname;
                // This must be set before the redirect: Customer pages send the user back here
                // while Session["id"] is null, and userid unboxes it as an int.
                Session["id"] = CRUD.getuserid_name(uname);
                // getname needs the password as well as the user name, so it is fetched here while
                // the password is at hand.
                Session["name"] = CRUD.getname(uname, password);
                return RedirectToAction("Workers", "Customer");
            }
            ViewBag.Message = status == 0 ? "Wrong user name or password." : "The database failed.";
            return View();
        }

        public ActionResult Signup()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Signup(string name, string uname, string cnic, string age, string phone, char gender, string password)
        {
            int status = CRUD.signup(name, uname, cnic, age, phone, gender, password);
            if (status == 1)
            {
                TempData["Message"] = "Signed up: now sign in.";
                return RedirectToAction("Index");
            }
            ViewBag.Message = status == 0 ? "That user name is taken." : "The database failed.";
            return View();
        }

        public ActionResult ChangePassword()
        {
            // This controller has no SignedInController filter, so the check is made by hand, and
            // it tests uname rather than id.
            if (Session["uname"] == null)
            {
                return RedirectToAction("Index");
            }
            return View();
        }

        [HttpPost]
        public ActionResult ChangePassword(string oldpass, string newpass)
        {
            if (Session["uname"] == null)
            {
                return RedirectToAction("Index");
            }
            int status = CRUD.change_password((string)Session["uname"], oldpass, newpass);
            ViewBag.Message = status == 1 ? "Password changed." : status == 0 ? "The current password is wrong." : "The database failed.";
            return View();
        }
    }
}
