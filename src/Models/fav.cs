/*
 * Carries a worker's name and occupation text for each entry of the list that getfav builds.
 */
using System.Web;

namespace MvcApplication2.Models

{
    public class fav
    {
        
        
    

        public string name { get; set; }

        public string details { get; set; }

        public fav(int _id = 0, string _name = null, string _details = null)
        {
            
            name = _name;
            details = _details;
           

        }
    }
}
