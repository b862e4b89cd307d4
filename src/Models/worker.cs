using System.Web;

namespace MvcApplication2.Models
{
    /// <summary>
    /// Holds worker fields that the CRUD list queries fill only in part: getworkers sets only name,
    /// getskills only details, and getworkers_skill sets name, details, id and ratings.
    /// </summary>
    public class worker
    {
      
       
        public int id { get; set; }
        public string name { get; set; }
        
        public string details { get; set; }
       public string intro { get; set; }
        /// <summary>
        /// ratings is a float, but getworkers_skill assigns it from Convert.ToInt16, so values
        /// coming from there are whole numbers.
        /// </summary>
        public float ratings { get; set; }
        
        public string not { get; set; }

        public worker(int _id=0, string _name=null, string _details=null, float rat=0.0f, string _not=null ,string _intro=null)
        {
            id = _id;
            name = _name;
            details = _details;
            ratings = rat;
            not = _not;
            intro = _intro;
        }
    }
}
