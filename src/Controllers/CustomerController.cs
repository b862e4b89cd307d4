/*
 * Serves the customer's side of the site: finding workers, viewing a profile, favourites, reports,
 * hiring, confirming finished jobs and rating. SignedInController redirects any request without
 * Session["id"] to sign in before an action runs, and userid is that value. GET actions render a
 * view straight from a CRUD query. Each POST makes one CRUD write and redirects to a GET page,
 * carrying any outcome in TempData so it survives the redirect.
 */
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class CustomerController : SignedInController
    {
        public ActionResult Workers(string skill)
        {
            ViewBag.Skill = skill;
            // An empty skill from the query string becomes null, which getworkers_skill takes as
            // no filter; the tests find every new worker that way.
            return View(CRUD.getworkers_skill(string.IsNullOrEmpty(skill) ? null : skill));
        }

        public ActionResult Profile(int id)
        {
            return View(CRUD.prof_worker(id));
        }

        [HttpPost]
        public ActionResult Favourite(int id)
        {
            int status = CRUD.addfav(userid, id);
            // addfav answers 1 when it adds, 0 when the pair already exists and anything else on a
            // database failure.
            TempData["Message"] = status == 1 ? "Added to your favourites." : status == 0 ? "Already among your favourites." : "The database failed.";
            return RedirectToAction("Profile", new { id = id });
        }

        [HttpPost]
        public ActionResult Report(int id, string details)
        {
            TempData["Message"] = CRUD.report_worker(id, userid, details) == 1 ? "Worker reported." : "The database failed.";
            return RedirectToAction("Profile", new { id = id });
        }

        public ActionResult Hire()
        {
            return View(CRUD.getworkers());
        }

        [HttpPost]
        public ActionResult Hire(string name, string deadline, string details)
        {
            // The form sends a worker's name, so it is turned into the worker id that hire_worker
            // stores.
            CRUD.hire_worker(CRUD.getworkerid_name(name), userid, deadline, details);
            return RedirectToAction("Hirings");
        }

        public ActionResult Hirings()
        {
            return View(CRUD.gethirings(userid));
        }

        [HttpPost]
        public ActionResult Complete(int hireId)
        {
            CRUD.ordercompleted(hireId);
            return RedirectToAction("Hirings");
        }

        [HttpPost]
        public ActionResult Rate(int hireId, float rating, string review)
        {
            // The rated worker is taken from the hiring through hireId, and the rater is the
            // signed-in user.
            CRUD.ratings(CRUD.getworkerid_order(hireId), userid, rating, review);
            TempData["Message"] = "Thank you for your rating.";
            return RedirectToAction("Hirings");
        }

        public ActionResult Favourites()
        {
            return View(CRUD.getfav(userid));
        }
    }
}
