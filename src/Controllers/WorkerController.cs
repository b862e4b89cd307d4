/*
 * Lets a signed-in user become a worker, add occupations and a description, and see open jobs.
 * Occupation and Detail read any result other than 1 as not being a worker yet. RequestComplete is
 * the worker's half of finishing a job. The job leaves Jobs only after the customer confirms it
 * through CustomerController.Complete.
 */
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class WorkerController : SignedInController
    {
        public ActionResult Index()
        {
            return View(CRUD.getskills(userid));
        }

        [HttpPost]
        public ActionResult Become()
        {
            int status = CRUD.BecomeWorker(userid);
            TempData["Message"] = status == 1 ? "You are a worker now." : status == 0 ? "You are a worker already." : "The database failed.";
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Occupation(string occupation)
        {
            TempData["Message"] = CRUD.addocupation(userid, occupation) == 1 ? "Occupation added." : "Become a worker first.";
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Detail(string detail)
        {
            TempData["Message"] = CRUD.adddetail(userid, detail) == 1 ? "Description saved." : "Become a worker first.";
            return RedirectToAction("Index");
        }

        public ActionResult Jobs()
        {
            return View(CRUD.getjobs(userid));
        }

        [HttpPost]
        public ActionResult RequestComplete(int hireId)
        {
            // The tests show this marks the job Completed on the worker's list and statuscus
            // Completed on the customer's hiring.
            CRUD.requestcompleteorder(hireId);
            return RedirectToAction("Jobs");
        }
    }
}
