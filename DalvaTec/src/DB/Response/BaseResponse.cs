/*
 * Base class for table-specific data access, built around one connection and one command object
 * that every call reuses. createCommand reopens the connection if needed, swaps in new SQL and
 * clears old parameters. Non-query calls close the connection afterwards, but reader and DataTable
 * queries leave it open. Values are bound in order to ? placeholders as strings.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace DalvaTec.DB.Response
{
    public class BaseResponse
    {
        protected IDbConnection _Conn;
        protected IDbCommand _command;

        /// <summary>
        /// The parameterless constructor opens a connection to edit.mdb in the application's base
        /// directory, which is a separate path from DBUtility.connectionString.
        /// </summary>
        public BaseResponse()
        {
            _Conn = createConnection();
            _Conn.Open();
            _command = new OleDbCommand();
            _command.Connection = _Conn;
        }

        protected IDbConnection createConnection()
        {
           return new OleDbConnection()
            {
                ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "\\edit.mdb"
            };
        }

        public BaseResponse(IDbConnection conn)
        {
            _Conn = conn;
        }

        /// <summary>
        /// Returns the shared command object itself, so a second call replaces the SQL and
        /// parameters of any earlier command.
        /// </summary>
        protected IDbCommand createCommand(string sqlstring)
        {
            openConn();
            _command.CommandText = sqlstring;
            _command.Parameters.Clear();
            return _command;
        }

        /// <summary>
        /// OLE DB binds unnamed parameters by position, so the order of values must follow the
        /// order of ? marks. A null value becomes an empty string through getValue, not NULL.
        /// </summary>
        protected IDbCommand createCommand(string sqlstring, object[] values)
        {
            IDbCommand command = createCommand(sqlstring);
            foreach (object value in values)
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.Value = getValue(value);
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// The connection is closed after execution; the next createCommand reopens it.
        /// </summary>
        protected int execNonQuery(string sqlstring)
        {
            int count = 0;
            IDbCommand command = createCommand(sqlstring);
            count = command.ExecuteNonQuery();
            closeConn();
            return count;
        }

        protected int execNonQuery(string sqlstring, params object[] values)
        {
            int count = 0;
            IDbCommand command = createCommand(sqlstring, values);
            count = command.ExecuteNonQuery();
            closeConn();
            return count;
        }

        /// <summary>
        /// The connection is left open, because closing it would make the returned reader unusable.
        /// </summary>
        protected IDataReader query(string sqlstring)
        {
            IDbCommand command = createCommand(sqlstring);
            IDataReader reader = command.ExecuteReader();
            return reader;
        }

        protected DataTable getDateTableQuery(string sqlstring)
        {
            DataTable dtResult = new DataTable();
            using (IDataReader dr = query(sqlstring))
            {
                dtResult.Load(dr);
            }
            return dtResult;
        }

        /// <summary>
        /// Load reads every row before the using block disposes the reader; the connection stays
        /// open until close or Dispose is called.
        /// </summary>
        protected DataTable getDateTableQuery(string sqlstring, params object[] values)
        {
            DataTable dtResult = new DataTable();
            using (IDataReader dr = createCommand(sqlstring, values).ExecuteReader())
            {
                dtResult.Load(dr);
            }
            return dtResult;
        }

        protected void closeConn()
        {
            if (_Conn == null)
            {
                return;
            }
            if (_Conn.State == ConnectionState.Open)
            {
                _Conn.Close();
            }
        }

        /// <summary>
        /// Recreates the connection if Dispose has cleared it, and opens it only when it is Closed.
        /// </summary>
        protected void openConn()
        {
            if (_Conn == null)
            {
                _Conn = createConnection();
            }

            if (_Conn.State == ConnectionState.Closed)
            {
                _Conn.Open();
            }
        }

        public void close()
        {
            closeConn();
        }

        /// <summary>
        /// Disposes the command first, then closes and disposes the connection. Both fields are
        /// nulled, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_command != null)
            {
                _command.Dispose();
                _command = null;
            }

            close();

            if (_Conn != null)
            {
                _Conn.Dispose();
                _Conn = null;
            }
        }

        /// <summary>
        /// Every bound value passes through here, so all parameters are sent as strings; a null
        /// becomes an empty string.
        /// </summary>
        protected string getValue(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            return obj.ToString();
        }

    }
}
