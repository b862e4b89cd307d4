using System.Web;

namespace MvcApplication2.Models
{
    /// <summary>
    /// Holds one row of a worker profile from prof_worker: the worker's id, name, details and
    /// average rating, plus the reviewer name and feedback of one rating.
    /// </summary>
    public class worker_profile
    {
           public int id { get; set; }
        public string name { get; set; }
        
        public string details { get; set; }
       public int ratings { get; set; }
        /// <summary>
        /// prof_worker never sets occupation, so it keeps the constructor's null.
        /// </summary>
        public string occupation { get; set; }
        public string cus_name { get; set;}
        public string feedback { get; set;}



          public worker_profile(int _id = 0, string _name = null, string _details = null, int rat = 0, string occ = null, string cus = null,string _feedback=null)
        {
            id = _id;
            name = _name;
            details = _details;
            ratings = rat;
            occupation = occ;
            cus_name = cus;
            feedback = _feedback;
        }
    }
}
