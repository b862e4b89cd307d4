// Stand-in for SQL Server's client (System.Data.SqlClient): SQL Server can't be had here.
// It declares only the members that src/Models/CRUD.cs uses and hands each on to
// MySqlConnector against MariaDB, whose session runs in sql_mode MSSQL.
using System;
using System.Data;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlException : Exception
    {
        public SqlException(MySqlException inner) : base(inner.Message, inner)
        {
        }
    }

    public class SqlConnection
    {
        internal readonly MySqlConnection inner;

        public SqlConnection(string connectionString)
        {
            inner = new MySqlConnection(connectionString);
        }

        public void Open()
        {
            try
            {
                inner.Open();
                new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", inner).ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public void Close()
        {
            inner.Close();
        }
    }

    public class SqlParameter
    {
        internal readonly MySqlParameter inner;

        internal SqlParameter(MySqlParameter parameter)
        {
            inner = parameter;
        }

        public object Value
        {
            get { return inner.Value; }
            set { inner.Value = value; }
        }

        public ParameterDirection Direction
        {
            get { return inner.Direction; }
            set { inner.Direction = value; }
        }
    }

    public class SqlParameterCollection
    {
        private readonly MySqlParameterCollection inner;

        internal SqlParameterCollection(MySqlParameterCollection parameters)
        {
            inner = parameters;
        }

        public SqlParameter this[string name]
        {
            // Each lookup wraps the parameter in a new SqlParameter object, unlike SqlClient,
            // which returns the same instance every time.
            get { return new SqlParameter(inner[name]); }
        }

        public SqlParameter Add(string name, SqlDbType type)
        {
            // The SqlDbType argument is ignored in this stub, unlike SqlClient, which sets the
            // parameter's SqlDbType from it.
            return new SqlParameter(inner.Add(new MySqlParameter { ParameterName = name }));
        }

        public SqlParameter Add(string name, SqlDbType type, int size)
        {
            return new SqlParameter(inner.Add(new MySqlParameter { ParameterName = name, Size = size }));
        }

        public SqlParameter AddWithValue(string name, object value)
        {
            return new SqlParameter(inner.AddWithValue(name, value));
        }
    }

    public class SqlCommand
    {
        private readonly MySqlCommand inner;

        public SqlCommand(string text, SqlConnection connection)
        {
            inner = new MySqlCommand(text, connection.inner);
            Parameters = new SqlParameterCollection(inner.Parameters);
        }

        public SqlParameterCollection Parameters { get; private set; }

        public CommandType CommandType
        {
            get { return inner.CommandType; }
            set
            {
                inner.CommandType = value;
                if (value == CommandType.StoredProcedure)
                {
                    // Brackets are trimmed from a stored procedure's name in this stub, so
                    // "[name]" runs as name; SqlClient leaves CommandText as given.
                    inner.CommandText = inner.CommandText.Trim('[', ']');
                }
            }
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return inner.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public SqlDataReader ExecuteReader()
        {
            try
            {
                return new SqlDataReader(inner.ExecuteReader());
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }
    }

    public class SqlDataReader
    {
        private readonly MySqlDataReader inner;

        internal SqlDataReader(MySqlDataReader reader)
        {
            inner = reader;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            try
            {
                return inner.Read();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }
    }
}
