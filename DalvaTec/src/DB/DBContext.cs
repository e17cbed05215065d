/*
 * Runs SQL text and stored procedures against one OleDbConnection held in a field. Each command
 * family (reader, table, non-query, scalar) funnels its overloads into one KeyValuePair-array
 * overload, which builds the command through CreateOleDbCommand. The object-array overloads first
 * rename ? markers and pair the values with p1, p2 and so on. The connection is opened on demand
 * when closed. Query, Execute and ExecuteScalar close it after running; ExecuteReader leaves
 * closing to the reader, and ExecProc leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace DalvaTec.DB
{
    /// <summary>
    /// Wraps an OleDbConnection supplied by the caller. Dispose does nothing, so the caller owns
    /// the connection's lifetime.
    /// </summary>
    public class DBContext : IDisposable
    {
        /// <summary>
        /// Set only by the string constructor and not read by any method here.
        /// </summary>
        private string connstr;
        private string provider;
        /// <summary>
        /// The only state the command methods use; every command is created from and runs on this
        /// connection.
        /// </summary>
        private System.Data.OleDb.OleDbConnection Connection;


        /// <summary>
        /// DBContext建構式_紀錄目前資料庫連線
        /// </summary>
        /// <param name="DBConnection"></param>
        public DBContext(OleDbConnection DBConnection)
        {
            this.Connection = DBConnection;
        }

        /// <summary>
        /// This constructor leaves Connection null, so every command method would fail on an
        /// instance built this way.
        /// </summary>
        public DBContext(string ConnectionString, string ProviderInvariantName)
        {
            connstr = ConnectionString;
            provider = ProviderInvariantName;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 將物件陣列設置為字典
        /// </summary>
        /// <param name="ObjectArray">參數陣列</param>
        /// <returns></returns>
        private Dictionary<string, object> CreateDictionary(object[] ObjectArray)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Keys are numbered from 1 to match the @p1, @p2 names that ConvertRegularSQL writes.
            // Example: { 5, "x" } gives p1=5 and p2="x". An empty array gives an empty dictionary,
            // so no parameters are added.
            for (int i = 0; i <= ObjectArray.Length - 1; i++)
            {
                dictionary.Add("p" + (i + 1).ToString(), ObjectArray[i]);
            }
            return dictionary;
        }

        private string ConvertRegularSQL(string SQL, string ConnectionTypeName)
        {
            // The test is case-sensitive on the full type name.
            // "System.Data.OleDb.OleDbConnection" contains "OleDb" but not "oledb", so for that
            // type the markers are rewritten.
            if (!ConnectionTypeName.Contains("oledb"))
            {
                int j = 1;
                // Replaces the leftmost ? each pass, so markers are numbered left to right.
                // Example: "a=? AND b=?" becomes "a=@p1 AND b=@p2". A ? inside a string literal is
                // rewritten too.
                while (SQL.Contains("?"))
                {
                    int index = SQL.IndexOf("?");
                    SQL = SQL.Remove(index, 1);
                    SQL = SQL.Insert(index, "@p" + j.ToString());
                    j++;
                }
            }
            //@p 將@取代成:p
            if (ConnectionTypeName.ToLower().Contains("oracle"))
            {
                SQL = SQL.Replace("@", ":");
            }
            else if (ConnectionTypeName.ToLower().Contains("mysql"))
            {
                //@p 將@取代成?p
                SQL = SQL.Replace("@", "?");
            }
            else if (ConnectionTypeName.ToLower().Contains("postgre"))
            {
                SQL = SQL.Replace("@", "$");
            }
            return SQL;
        }

        /// <summary>
        /// Entries with a null or empty key are skipped, which lets the single-SQL overloads pass a
        /// placeholder pair that adds no parameter.
        /// </summary>
        private OleDbCommand CreateOleDbCommand(string CommandText, params KeyValuePair<string, object>[] ParameterArray)
        {
            OleDbCommand OleDbcmd = this.Connection.CreateCommand();
            OleDbcmd.CommandText = CommandText;
            OleDbParameter OleDbParameter;
            foreach (KeyValuePair<string, object> SourcePair in ParameterArray)
            {
                // Null values become DBNull.Value, because a parameter whose Value is null is not
                // sent as a database NULL.
                if (!string.IsNullOrEmpty(SourcePair.Key))
                {
                    OleDbParameter = OleDbcmd.CreateParameter();
                    OleDbParameter.ParameterName = SourcePair.Key;
                    OleDbParameter.Value = SourcePair.Value != null ? SourcePair.Value : DBNull.Value;
                    OleDbcmd.Parameters.Add(OleDbParameter);
                }
            }

            // The connection is opened only when Closed and is left as it is in any other state.
            // Parameters are added before the connection is opened.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
            return OleDbcmd;
        }

        /// <summary>
        /// The placeholder pair has a null key, so the command is sent with no parameters.
        /// </summary>
        public OleDbDataReader ExecuteReader(string CommandText)
        {
            return this.ExecuteReader(CommandText, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        public OleDbDataReader ExecuteReader(string CommandText, IEnumerable<KeyValuePair<string, object>> Parameters)
        {
            // The dictionary from CreateDictionary binds to this IEnumerable overload and is
            // turned into an array here before the command is built.
            return this.ExecuteReader(CommandText, Parameters.ToArray());
        }

        /// <summary>
        /// OLE DB binds by position and ignores the names, so values still have to be in marker
        /// order.
        /// </summary>
        public OleDbDataReader ExecuteReader(string CommandText, params object[] Values)
        {
            // The type name tells ConvertRegularSQL which marker style to write; the renamed SQL
            // and the p1..pN dictionary then go through the IEnumerable overload.
            return this.ExecuteReader(ConvertRegularSQL(CommandText, this.Connection.GetType().ToString()), CreateDictionary(Values));
        }

        /// <summary>
        /// The connection stays open for the reader; closing the reader closes the connection.
        /// </summary>
        public OleDbDataReader ExecuteReader(string CommandText, params KeyValuePair<string, object>[] ParameterArray)
        {
            // CloseConnection ties the connection's lifetime to the returned reader, so nothing
            // here closes it.
            return CreateOleDbCommand(CommandText, ParameterArray).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public DataTable Query(string CommandText)
        {
            return this.Query(CommandText, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        public DataTable Query(string CommandText, IEnumerable<KeyValuePair<string, object>> Parameters)
        {
            return this.Query(CommandText, Parameters.ToArray());
        }

        public DataTable Query(string CommandText, params object[] Values)
        {
            return Query(ConvertRegularSQL(CommandText, Connection.GetType().ToString()), CreateDictionary(Values));
        }

        /// <summary>
        /// The connection is closed only after Load has read every row, because closing first would
        /// end the reader.
        /// </summary>
        public DataTable Query(string CommandText, params KeyValuePair<string, object>[] ParameterArray)
        {
            DataTable dataTable = new DataTable();
            // Runs without CloseConnection, so the connection has to be closed explicitly below.
            // The using block then disposes the reader.
            using (OleDbDataReader OleDbDataReader = CreateOleDbCommand(CommandText, ParameterArray).ExecuteReader())
            {
                // Load reads every remaining row into the table. A table with no rows still gets
                // its columns.
                dataTable.Load(OleDbDataReader);
                if (Connection.State == ConnectionState.Open)
                {
                    Connection.Close();
                }
            }
            return dataTable;
        }

        public int Execute(string CommandText)
        {
            return this.Execute(CommandText, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        public int Execute(string CommandText, IEnumerable<KeyValuePair<string, object>> Parameters)
        {
            return this.Execute(CommandText, Parameters.ToArray());
        }

        public int Execute(string CommandText, params object[] Values)
        {
            return this.Execute(ConvertRegularSQL(CommandText, this.Connection.GetType().ToString()), CreateDictionary(Values));
        }

        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery and closes the connection once the
        /// call returns.
        /// </summary>
        public int Execute(string CommandText, params KeyValuePair<string, object>[] ParameterArray)
        {
            OleDbCommand command = CreateOleDbCommand(CommandText, ParameterArray);
            int iResult = command.ExecuteNonQuery();
            // Checks the command's own connection, which is the same object as the Connection
            // field.
            if (command.Connection.State == ConnectionState.Open)
            {
                command.Connection.Close();
            }
            return iResult;
        }

        public object ExecuteScalar(string CommandText)
        {
            return this.ExecuteScalar(CommandText, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        public object ExecuteScalar(string CommandText, IEnumerable<KeyValuePair<string, object>> Parameters)
        {
            return this.ExecuteScalar(CommandText, Parameters.ToArray());
        }

        public object ExecuteScalar(string CommandText, params object[] Values)
        {
            return this.ExecuteScalar(ConvertRegularSQL(CommandText, this.Connection.GetType().ToString()), CreateDictionary(Values));
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there are no rows. The
        /// connection is closed before the value is returned.
        /// </summary>
        public object ExecuteScalar(string CommandText, params KeyValuePair<string, object>[] ParameterArray)
        {
            OleDbCommand command = CreateOleDbCommand(CommandText, ParameterArray);
            object iResult = command.ExecuteScalar();
            if (command.Connection.State == ConnectionState.Open)
            {
                command.Connection.Close();
            }
            return iResult;
        }

        public int ExecProc(string ProcName)
        {
            KeyValuePair<string, object>[] placeholder = new KeyValuePair<string, object>[1];
            // Fills the single slot with a default pair whose key is null.
            placeholder[0] = new KeyValuePair<string, object>();
            // The Where drops the null-keyed default pair, so the procedure is called with an
            // empty parameter array.
            return this.ExecProc(ProcName, placeholder.Where(p => !string.IsNullOrEmpty(p.Key)).ToArray());
        }

        public int ExecProc(string ProcName, IEnumerable<KeyValuePair<string, object>> ParaList)
        {
            return this.ExecProc(ProcName, ParaList.ToArray());
        }

        /// <summary>
        /// Unlike CreateOleDbCommand, null-keyed pairs are not skipped here, and the connection is
        /// left open after execution.
        /// </summary>
        public int ExecProc(string ProcName, params KeyValuePair<string, object>[] ParameterArray)
        {
            OleDbCommand command = this.Connection.CreateCommand();
            command.CommandText = ProcName;
            // With CommandType.StoredProcedure, ProcName is a procedure name, not SQL text, and it
            // goes through no marker conversion.
            command.CommandType = CommandType.StoredProcedure;
            OleDbParameter parameter;
            foreach (KeyValuePair<string, object> item in ParameterArray)
            {
                parameter = command.CreateParameter();
                parameter.ParameterName = item.Key;
                // Null values become DBNull.Value here as well, matching CreateOleDbCommand.
                parameter.Value = item.Value != null ? item.Value : DBNull.Value;
                command.Parameters.Add(parameter);
            }
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }
            // The affected-row count is returned while the connection is still open.
            return command.ExecuteNonQuery();
        }
    }
}
