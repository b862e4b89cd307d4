using System.Web;

namespace MvcApplication2.Models

{
    /// <summary>
    /// Holds one pending hiring as getjobs reads it for a worker.
    /// </summary>
    public class jobs
    {
        public int hireId { get; set; }
        /// <summary>
        /// getjobs never sets workerId, so it stays at the constructor's default of 0.
        /// </summary>
        public int workerId { get; set; }
       
        public string deadLine { get; set; }
      
        public string details { get; set; }
       
        /// <summary>
        /// Filled from requestStatus, and empty when that column is NULL.
        /// </summary>
        public string status { get; set; }

        public jobs(int id = 0, int worker = 0, string _deadline = null, string _details = null, string _status = null)
        {
            hireId = id;
            workerId = worker;
          
            deadLine = _deadline;
            details = _details;
            status = _status;
        }
    }
}
