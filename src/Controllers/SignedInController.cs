using System.Web.Mvc;

namespace MvcApplication2.Controllers
{
    // The pages of a signed-in user: others are sent to sign in.
    public abstract class SignedInController : Controller
    {
        protected int userid
        {
            get { return (int)Session["id"]; }
        }

        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (Session["id"] == null)
            {
                filterContext.Result = RedirectToAction("Index", "Home");
            }
        }
    }
}
