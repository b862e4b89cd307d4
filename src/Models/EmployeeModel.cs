/*
 * Holds five email fields as plain string properties, with no validation or sending logic.
 */
using System.Web;

namespace MvcApplication2.Models
{
    public class EmployeeModel
    {


 
     
public string ToEmail { get; set; }
 
public string EMailBody { get; set; }
 
public string EmailSubject { get; set; }
 
public string EmailCC { get; set; }
 
public string EmailBCC { get; set; }




    }
}
