using System.Web;

namespace MvcApplication2.Models

{
    /// <summary>
    /// Holds one hiring as gethirings reads it: hire and worker ids, deadline and details text, and
    /// two status strings.
    /// </summary>
    public class hirings
    {
        public int hireId { get; set; }
        public int workerId { get; set; }
    
        public string deadLine { get; set; }

        public string details { get; set; }

        /// <summary>
        /// statuscus receives requestStatus and statuswork receives customerResponse; the "Pending"
        /// defaults apply only when the constructor's arguments are left out.
        /// </summary>
        public string statuscus { get; set; }
        public string statuswork { get; set; }

        public hirings(int id = 0, int worker = 0, string _deadline = null, string _details = null, string _status = "Pending",string _statuswork="Pending")
        {
            hireId = id;
            workerId = worker;
        
            deadLine = _deadline;
            details = _details;
           
            statuscus = _status;
            statuswork = _statuswork;
        }
    }
}
