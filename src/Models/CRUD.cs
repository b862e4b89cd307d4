/*
 * Holds static database calls, each built the same way: it opens a fresh SqlConnection from the
 * shared connectionString, runs one stored procedure or SELECT, and closes the connection in
 * finally. The int-returning procedure calls return the integer output parameter the procedure
 * sets, or -1 when a SqlException is caught. getname returns a string output or null. The list
 * readers turn each result row into a jobs, hirings, worker, fav or worker_profile object and
 * return null on a SqlException. The void calls only write errors to the console. The connection
 * string is the only shared state, so the methods can be called in any order.
 */
using MvcApplication2.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace MvcApplication2.Models
{
    public class CRUD
    {
        /// <summary>
        /// This is read once, when CRUD is first used; if the "sqlCon1" entry is missing, the
        /// lookup yields null and the initializer throws, so every later CRUD call fails with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly string connectionString = ConfigurationManager.ConnectionStrings["sqlCon1"].ConnectionString;
        public static int signin(string luname, string lpassword)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[logIn]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@uname", System.Data.SqlDbType.NVarChar, 50).Value = luname;
                cmd.Parameters.Add("@password", System.Data.SqlDbType.NVarChar, 50).Value = lpassword;
                // @status is output-only, so its value can be read only after ExecuteNonQuery has
                // returned.
                cmd.Parameters.Add("@status", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
               
                cmd.ExecuteNonQuery();

                // Convert.ToInt32 unboxes the output value; a DBNull left by the procedure would
                // throw InvalidCastException, which is not a SqlException and so is not caught
                // here.
                isset = Convert.ToInt32(cmd.Parameters["@status"].Value);
               
               
            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());  
                // The finally block still closes the connection before this -1 is returned.
                isset = -1;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;
        }

        
        public static int signup(string sname, string susername, string scnic, string sage, string sphone, char sgender,string spassword)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("signUp", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@name", System.Data.SqlDbType.VarChar, 50).Value = sname;
                cmd.Parameters.Add("@uname", System.Data.SqlDbType.VarChar, 50).Value = susername;
                cmd.Parameters.Add("@cnic", System.Data.SqlDbType.VarChar, 15).Value = scnic;
                cmd.Parameters.Add("@age", System.Data.SqlDbType.Int).Value =  sage;
                // The parameter name, '#' included, must match the signUp procedure's declaration
                // exactly, or execution raises a SqlException and the method returns -1.
                cmd.Parameters.Add("@phone#", System.Data.SqlDbType.VarChar, 15).Value = sphone;
                cmd.Parameters.Add("@gender", System.Data.SqlDbType.Char).Value = sgender;
                cmd.Parameters.Add("@password", System.Data.SqlDbType.VarChar, 25).Value = spassword;
                cmd.Parameters.Add("@status", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt32(cmd.Parameters["@status"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;
        }

        /// <summary>
        /// Stores a hiring through hireWorker; with no return value, a SqlException is only written
        /// to the console, and the caller cannot tell whether the row was stored.
        /// </summary>
        public static void hire_worker(int workerid, int customerid, string deadline, string details)
        {
          

           
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            try
            {
                SqlCommand cmd = new SqlCommand("[hireWorker]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@workerid", System.Data.SqlDbType.Int).Value = workerid;
                cmd.Parameters.Add("@customerid", System.Data.SqlDbType.Int).Value = customerid;
                // The deadline goes through as text capped by the parameter size of 20 characters,
                // and details at 300; ADO.NET truncates longer input values to these sizes.
                cmd.Parameters.Add("@deadline", System.Data.SqlDbType.NVarChar, 20).Value = deadline;
                cmd.Parameters.Add("@details", System.Data.SqlDbType.NVarChar, 300).Value = details;
               


                cmd.ExecuteNonQuery();

            }


            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }
        }

        public static int change_password(string uname,string oldpass,string newpass)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[changePassword]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@userName", System.Data.SqlDbType.NVarChar, 50).Value = uname;
                cmd.Parameters.Add("@currPassword", System.Data.SqlDbType.NVarChar, 25).Value = oldpass;
                cmd.Parameters.Add("@newPassword", System.Data.SqlDbType.NVarChar, 25).Value = newpass;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt32(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                // Returning from inside the catch still runs finally, so the connection is closed
                // before -1 reaches the caller.
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int BecomeWorker(int workerid)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[becomeWorker]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = workerid;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                // The output passes through Convert.ToInt16, so @isSet must lie within -32768 to
                // 32767; a value outside that range throws OverflowException instead of being
                // returned.
                isset = Convert.ToInt16(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int addocupation(int workerid, string details)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[addOccupation]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = workerid;
                cmd.Parameters.Add("@occupation", System.Data.SqlDbType.NVarChar,25).Value = details;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int adddetail(int workerid, string details)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[add_detail]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = workerid;
                cmd.Parameters.Add("@detail", System.Data.SqlDbType.NVarChar, 200).Value = details;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int addfav(int customerid,int workerid)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[addToFavourites]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value =customerid;
                cmd.Parameters.Add("@workerid", System.Data.SqlDbType.Int).Value = workerid;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static void requestcompleteorder(int hireid)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            try
            { SqlCommand cmd = new SqlCommand("change_worker_status", con);
         
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@hireid", System.Data.SqlDbType.Int).Value =hireid;
                cmd.Parameters.Add("@requeststatus", System.Data.SqlDbType.NVarChar,15).Value = "Completed";


                cmd.ExecuteNonQuery();

            }


            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());

            }
            finally
            {
                con.Close();
            }
        }

        public static void ordercompleted(int hireid)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            try
            {
                SqlCommand cmd = new SqlCommand("order_complete", con);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@hireid", System.Data.SqlDbType.Int).Value = hireid;
                cmd.Parameters.Add("@cus_res", System.Data.SqlDbType.NVarChar, 15).Value = "Completed";


                cmd.ExecuteNonQuery();

            }


            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());

            }
            finally
            {
                con.Close();
            }
        }

        public static void ratings(int w_id,int c_id,float _ratings,string _review)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            try
            {
                SqlCommand cmd = new SqlCommand("ratingFeedback", con);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@customerid", System.Data.SqlDbType.Int).Value = c_id;
                cmd.Parameters.Add("@workerid", System.Data.SqlDbType.NVarChar, 15).Value = w_id;
                // The float widens to double for SqlDbType.Float; 4.5f, for example, arrives as
                // exactly 4.5.
                cmd.Parameters.Add("@rating", System.Data.SqlDbType.Float).Value = _ratings;
                cmd.Parameters.Add("@feedback", System.Data.SqlDbType.NVarChar, 500).Value = _review;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;

                cmd.ExecuteNonQuery();

            }


            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());

            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns one jobs object per hiring of the given worker whose customerResponse is
        /// 'Pending', or null on a caught SqlException; an empty list means no matching rows.
        /// </summary>
        public static List<jobs> getjobs(int id)
        {
            List<jobs> l = new List<jobs>();
            // The WHERE clause tests a Response column, and NULL never equals 'Pending', so
            // hirings with no Response row are dropped and the left join acts as an inner join
            // here.
            string select = "select * from Hiring left join Response on Hiring.hireId=Response.hireId where workerId= " + Convert.ToInt16(id) + " and customerResponse='Pending'";
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();
               

                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    jobs h = new jobs();
                    
                   

                     // select * yields hireId from both tables; the reader's name lookup takes the
                     // first match, which is Hiring's. workerId is not read, so each jobs object
                     // keeps 0.
                     h.hireId = Convert.ToInt32(rdr["hireId"]);
                    
                    h.deadLine = Convert.ToString(rdr["deadLine"]);
                    h.details = Convert.ToString(rdr["details"]);
                    

                    // A NULL requestStatus becomes an empty string, because Convert.ToString maps
                    // DBNull to "".
                    h.status = Convert.ToString(rdr["requestStatus"]);

                    l.Add(h);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }


        /// <summary>
        /// Returns every hiring made by the given customer with both status columns, or null on a
        /// caught SqlException; with no status filter, hirings without a Response row are included.
        /// </summary>
        public static List<hirings> gethirings(int id)
        {
            List<hirings> l = new List<hirings>();
            string select = "select * from Hiring left join Response  on Hiring.hireId=Response.hireId where customerId= " + Convert.ToInt16(id);
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    hirings h = new hirings();



                    h.hireId = Convert.ToInt32(rdr["hireId"]);

                    h.deadLine = Convert.ToString(rdr["deadLine"]);
                    h.details = Convert.ToString(rdr["details"]);
                    h.workerId = Convert.ToInt32(rdr["workerId"]);


                    // statuscus takes requestStatus and statuswork takes customerResponse. For a
                    // hiring with no Response row, both become "" rather than the constructor's
                    // "Pending", since Convert.ToString maps DBNull to an empty string.
                    h.statuscus= Convert.ToString(rdr["requestStatus"]);
                    h.statuswork = Convert.ToString(rdr["customerResponse"]);

                    l.Add(h);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }

        /// <summary>
        /// Returns one worker per Worker row with only name filled in; the right join keeps Worker
        /// rows that have no Person match, and those get an empty name.
        /// </summary>
        public static List<worker> getworkers()
        {
            List<worker> l = new List<worker>();
            string select = "select * from Person right join Worker on personId=workerId";
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    worker cb = new worker();

                    cb.name = Convert.ToString(rdr["name"]);
                   
                    l.Add(cb);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }

        /// <summary>
        /// Lists worker-occupation pairs, either filtered to one occupation or all of them. Each
        /// row becomes its own worker, so a worker with two occupations appears twice, with details
        /// holding the occupation.
        /// </summary>
        public static List<worker> getworkers_skill(string skill)
        {
            List<worker> l = new List<worker>();
            string select = "select * from ((Worker join Occupation on Worker.workerId = Occupation.workerId) join Person on Worker.workerId = Person.personId) where occupation = @skill";
            // A null skill switches to the unfiltered query, and the @skill parameter is then left
            // out because that SQL does not use it. An empty string is not null, so it keeps the
            // filter and matches only empty occupations.
            if (skill == null)
            { select = "select Worker.workerId, name, avgRating,occupation from (Worker join Occupation on Worker.workerId = Occupation.workerId) join Person on Worker.workerId = Person.personId"; }
            
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            if (skill != null)
            { command.Parameters.AddWithValue("@skill", skill); }
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    worker cb = new worker();

                    cb.name = Convert.ToString(rdr["name"]);
                    cb.details = Convert.ToString(rdr["occupation"]);
                    cb.id = Convert.ToInt16(rdr["workerId"]);
                    // If avgRating holds a fraction, Convert.ToInt16 rounds it half to even before
                    // it is stored in the float ratings: 4.6 becomes 5 and 4.5 becomes 4.
                    cb.ratings = Convert.ToInt16(rdr["avgRating"]);

                    l.Add(cb);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }

        /// <summary>
        /// Returns one worker per Occupation row of the given worker, with only details set to the
        /// occupation text; the other fields keep their defaults.
        /// </summary>
        public static List<worker> getskills(int id)
        {
            List<worker> l = new List<worker>();
            string select = "select * from Occupation where workerId= "+ Convert.ToInt16(id);
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    worker cb = new worker();

                   
                    cb.details = Convert.ToString(rdr["occupation"]);
                    l.Add(cb);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }

        public static List<fav> getfav(int id)

        {
            List<fav> l = new List<fav>();
            // The inner join with Occupation leaves out a favourite worker who has no occupation
            // row, and lists one with two occupations twice.
            string select =   "select name,occupation from (Favourites join Person on Favourites.workerId=Person.personId)join Occupation on Favourites.workerId=Occupation.workerId where Favourites.personId=" + Convert.ToInt16(id);
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    fav f = new fav();


                
                    f.name = Convert.ToString(rdr["name"]);
                    f.details = Convert.ToString(rdr["occupation"]);


                    l.Add(f);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;
        }
            public static int getworkerid_name(string name)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[getWorkerId]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@uname", System.Data.SqlDbType.NVarChar, 50).Value = name;
                cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
               
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@id"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int getworkerid_order(int hireid)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("worker_hire_id", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@hireid", System.Data.SqlDbType.NVarChar, 50).Value = hireid;
                cmd.Parameters.Add("@w_id", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
               
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@w_id"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static int report_worker(int w_id,int c_id,string _detail)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("reportWorker", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@customerid", System.Data.SqlDbType.Int).Value = c_id;
                cmd.Parameters.Add("@workerid", System.Data.SqlDbType.Int).Value = w_id;
                cmd.Parameters.Add("@details", System.Data.SqlDbType.NVarChar,500).Value = _detail;
                cmd.Parameters.Add("@isSet", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
                 cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@isSet"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;

        }

        public static string getname(string luname, string lpassword)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
          
                try
                {
                SqlCommand cmd = new SqlCommand("[getName]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@uname", System.Data.SqlDbType.NVarChar, 50).Value = luname;
                    cmd.Parameters.Add("@password", System.Data.SqlDbType.NVarChar, 50).Value = lpassword;
                    // A string output parameter needs a size; a name returned longer than 50
                    // characters comes back truncated to that size.
                    cmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar, 50).Direction = ParameterDirection.Output;

                    cmd.ExecuteNonQuery();

                    // read the output value from @name
                    return Convert.ToString(cmd.Parameters["@name"].Value);
                  
                    
                }
                catch (SqlException ex)
                {
                    // this will help us find out if there are any errors
                    Console.WriteLine("SQL Error" + ex.Message.ToString());
                    return null;
                }
                finally
                {
                    con.Close();
                }

            

        }

        public static int getuserid_name(string name)
        {
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlCommand cmd;
            int isset = 0;
            try
            {
                cmd = new SqlCommand("[getuserid_name]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@uname", System.Data.SqlDbType.NVarChar, 50).Value = name;
                cmd.Parameters.Add("@id", System.Data.SqlDbType.Int).Direction = ParameterDirection.Output;
               
                cmd.ExecuteNonQuery();

                isset = Convert.ToInt16(cmd.Parameters["@id"].Value);


            }
            catch (SqlException ex)
            {
                // this will help us find out if there are any errors
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                isset = -1;
                return isset;


            }
            finally
            {
                // clsoe the database connection even if something bad happens, wohooo!
                con.Close();
            }

            return isset;


                    
        }

        /// <summary>
        /// Builds one worker_profile per row of the joined query. A worker with three ratings gives
        /// three objects that repeat name, details and average, each with one feedback and
        /// reviewer; a worker with no ratings gives one object with empty feedback and cus_name.
        /// </summary>
        public static List<worker_profile> prof_worker(int id)
        {
            List<worker_profile> l = new List<worker_profile>();
            // Person is joined twice under aliases: b supplies the worker's own name, and a,
            // exposed as Cus_name, supplies the name of the customer behind each rating.
            string select = "select Worker.workerId, b.[name],Worker.avgRating, Worker.details,  a.name as Cus_name, Ratings.rating, Ratings.feedback from ((Worker left join Person as b on Worker.workerId =b.personId) left join Ratings on Worker.workerId = Ratings.workerId)left join Person as a on a.personId=Ratings.customerId where Worker.workerId = " + id;
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand command = new SqlCommand(select, con);
            try
            {
                con.Open();


                SqlDataReader rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    worker_profile p = new worker_profile();

                    p.name = Convert.ToString(rdr["name"]);
                    p.details = Convert.ToString(rdr["details"]);
                    p.id = Convert.ToInt16(rdr["workerId"]);
                    // The query returns avgRating; the reader's name lookup falls back to a
                    // case-insensitive match, so "avgrating" still resolves.
                    p.ratings=Convert.ToInt16(rdr["avgrating"]);
                    p.feedback= Convert.ToString(rdr["feedback"]);
                    p.cus_name=Convert.ToString(rdr["Cus_name"]);
                
                    l.Add(p);
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine("SQL Error" + ex.Message.ToString());
                return null;

            }
            finally
            {
                con.Close();
            }

            return l;

        }
    }
}
