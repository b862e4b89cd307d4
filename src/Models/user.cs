using System.Web;

namespace MvcApplication2.Models
{
    /// <summary>
    /// Holds a person's profile fields; the constructor sets name, CNIC, age, phone and gender.
    /// </summary>
    public class user
    {
        public int personId { get; set; }
        public string name { get; set; }
    
        public string CNIC { get; set; }
    
        public int age { get; set; }
       
        public string phoneNo { get; set; }
      
        public char gender { get; set; }
       
    
        public worker hate { get; set; }

        /// <summary>
        /// gender defaults to '\0'. The constructor leaves personId at 0 and hate at null, so
        /// callers must set them afterwards.
        /// </summary>
        public user(string n=null,string cnic=null, int ag=0, string phone=null, char gen='\0')
        {
            name = n;
            CNIC = cnic;
            age = ag;
            phoneNo = phone;
            gender = gen;
            

        }


    }
}
