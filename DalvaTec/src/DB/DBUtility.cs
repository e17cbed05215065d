/*
 * Static helpers for a Jet OLE DB database whose folder comes from a user environment variable.
 * Schema checks confirm that a table or column exists and how wide a column is. The query and
 * command wrappers each open a new DBContext over a fresh OleDbConnection for every call. These
 * wrappers log failures with the SQL text, and all except QueryDataAmount rethrow. Parameters
 * travel as name/value pairs built with Para, and the parameterless and ArrayList overloads turn
 * their input into a pair array first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Data.SqlClient;
using System.Collections;
using System.Runtime.CompilerServices;
using log4net;

namespace DalvaTec.DB
{
    public static class DBUtility
    {
        /// <summary>
        /// Log
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        //路徑自動取得，目的是為了產生的程式，目標路徑都一樣
        public static string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User) + "edit.mdb";
        /// <summary>
        /// 做只有單一條件的參數
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static KeyValuePair<string, object> Para(string Name, object Value)
        {
            // A C# null is replaced by DBNull.Value so the database receives SQL NULL rather than
            // a missing value.
            if (Value == null)
            {
                return new KeyValuePair<string, object>(Name, DBNull.Value);
            }

            return new KeyValuePair<string, object>(Name, Value);
        }


        /// <summary>
        /// Restrictions follow the OLE DB Tables schema order of catalog, schema, table; null
        /// leaves a part unfiltered. The connection opened here is closed before returning.
        /// </summary>
        public static bool CheckTableIsExist(string sTableName)
        {
            bool bResult = false;

            // 建立連線
            OleDbConnection connection = new OleDbConnection();
            OleDbCommand command = new OleDbCommand();

            connection.ConnectionString = connectionString;
            connection.Open();
            //use for jet 4.0
            System.Data.DataTable tables = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, sTableName });
            connection.Close();

            // The schema table is an in-memory DataTable, so its rows can still be counted after
            // the connection is closed; one or more matching rows means the table exists.
            bResult = (tables.Rows.Count > 0) ? true : false;

            return bResult;
        }

        /// <summary>
        /// A missing table throws instead of returning false, so false here always means the table
        /// exists but has no column of that name. The restriction array adds the column name as a
        /// fourth element after catalog, schema and table.
        /// </summary>
        public static bool CheckTableColumnIsExist(string sTableName, string sColumnName)
        {
            bool bResult = false;

            if (!CheckTableIsExist(sTableName))
                throw new Exception(string.Format("資料表 {0} 不存在", sTableName));

            // 建立連線
            OleDbConnection connection = new OleDbConnection();
            OleDbCommand command = new OleDbCommand();

            connection.ConnectionString = connectionString;
            connection.Open();
            //use for jet 4.0
            System.Data.DataTable tables = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, sTableName, sColumnName });
            connection.Close();

            bResult = (tables.Rows.Count > 0) ? true : false;

            return bResult;
        }

        /// <summary>
        /// The existence check runs first and throws if either the table or the column is missing,
        /// so callers get an exception rather than false. The size comes from the reader's schema,
        /// not the data: row 0 describes the only selected column. Example: a column of size 50
        /// with iTarSize 40 gives true, and with iTarSize 60 gives false.
        /// </summary>
        public static bool CheckTableColumnSize(string sTableName, string sColumnName, int iTarSize)
        {
            bool bResult = false;

            if (!CheckTableColumnIsExist(sTableName, sColumnName))
                throw new Exception(string.Format("資料欄位 {0}.{1} 不存在", sTableName, sColumnName));

            using (var sizeConnection = new OleDbConnection(connectionString))
            using (var context = new DBContext(sizeConnection))
            {
                // Table and column names are written straight into the SQL text because
                // identifiers cannot be passed as parameters.
                string sCommandSQL = string.Format("SELECT {0} FROM {1} ", sColumnName, sTableName);
                OleDbDataReader dr = context.ExecuteReader(sCommandSQL);
                DataTable dt = dr.GetSchemaTable();
                int length = Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                if(length >= iTarSize)
                    bResult = true;
                dr.Dispose();

                return bResult;
            }
        }

        /// <summary>
        /// Unlike the other wrappers, this one does not rethrow. Any error is logged and 0 is
        /// returned, so 0 can mean either no rows or a failure. Errors include an invalid cast,
        /// which happens when the scalar is not a boxed int.
        /// </summary>
        public static int QueryDataAmount(string sCmmdSQL,
            params KeyValuePair<string, object>[] ParameterArray)
        {
            int iResult = 0;
            try
            {
                iResult = (int) ExecuteScalar(sCmmdSQL, ParameterArray);
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
            }
            return iResult;
        }

        public static int QueryDataAmount(string sCmmdSQL)
        {
            // Like every parameterless overload here, this passes one placeholder pair with a null
            // name and a DBNull value instead of an empty array.
            return QueryDataAmount(sCmmdSQL, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        public static bool execCommand(string sCmmdSQL)
        {
            return execCommand(sCmmdSQL, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        /// <summary>
        /// Every element must be a boxed KeyValuePair&lt;string, object&gt;, otherwise the cast
        /// throws InvalidCastException before any connection is made. An empty list becomes a
        /// zero-length array.
        /// </summary>
        public static bool execCommand(string sCmmdSQL, ArrayList paramArray)
        {
            KeyValuePair<string, object>[] ParameterArray = new KeyValuePair<string, object>[paramArray.Count];
            for (int i = 0; i < paramArray.Count; i++)
                ParameterArray[i] = (KeyValuePair<string, object>)paramArray[i];

            return execCommand(sCmmdSQL, ParameterArray);
        }


        /// <summary>
        /// Success sets the result to true, and any failure is logged and rethrown, so the method
        /// either returns true or throws.
        /// </summary>
        public static bool execCommand(string sCmmdSQL,
            params KeyValuePair<string, object>[] ParameterArray)
        {
            bool bResult = false;
            try
            {
                using (var context =
                    new DBContext(new OleDbConnection(connectionString)))
                {
                    context.Execute(sCmmdSQL, ParameterArray);
                    bResult = true;
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
            return bResult;
        }

        public static OleDbDataReader ExecuteReader(string sCmmdSQL)
        {
            return ExecuteReader(sCmmdSQL, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        /// <summary>
        /// The reader is returned after the DBContext is disposed; because that Dispose is empty,
        /// the connection stays open for the reader. The caller must close it, which closes the
        /// connection too.
        /// </summary>
        public static OleDbDataReader ExecuteReader(string sCmmdSQL,
            params KeyValuePair<string, object>[] ParameterArray)
        {
            OleDbDataReader dataReader;
            try
            {
                using (var context = new DBContext(new OleDbConnection(connectionString)))
                {
                    dataReader = context.ExecuteReader(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
            return dataReader;
        }

        /// <summary>
        /// Unlike execCommand(ArrayList), the ArrayList conversion happens inside the try block, so
        /// a bad element is logged with the SQL before the exception propagates.
        /// </summary>
        public static OleDbDataReader ExecuteReader(string sCmmdSQL, ArrayList paramArray)
        {
            OleDbDataReader dataReader;
            try
            {
                using (var context = new DBContext(new OleDbConnection(connectionString)))
                {
                    KeyValuePair<string, object>[] ParameterArray = new KeyValuePair<string, object>[paramArray.Count];
                    for (int i = 0; i < paramArray.Count; i++)
                        ParameterArray[i] = (KeyValuePair<string, object>)paramArray[i];

                    dataReader = context.ExecuteReader(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
            return dataReader;
        }

        public static DataTable QueryTable(string sCmmdSQL)
        {
            return QueryTable(sCmmdSQL, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        /// <summary>
        /// Returning from inside the using block disposes the context only after Query has produced
        /// the table.
        /// </summary>
        public static DataTable QueryTable(string sCmmdSQL,
            params KeyValuePair<string, object>[] ParameterArray)
        {
            try
            {
                using (var context = new DBContext(new OleDbConnection(connectionString)))
                {
                    return context.Query(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
        }

        /// <summary>
        /// Converts the list to a pair array inside the try block, so cast failures are logged as
        /// well as rethrown.
        /// </summary>
        public static DataTable QueryTable(string sCmmdSQL, ArrayList paramArray)
        {
            try
            {
                // 建立連線
                using (var context =
                    new DBContext(
                        new OleDbConnection(connectionString)))
                {
                    KeyValuePair<string, object>[] ParameterArray = new KeyValuePair<string, object>[paramArray.Count];
                    for (int i = 0; i < paramArray.Count; i++)
                        ParameterArray[i] = (KeyValuePair<string, object>)paramArray[i];

                    return context.Query(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
        }

        public static object ExecuteScalar(string sCmmdSQL)
        {
            return ExecuteScalar(sCmmdSQL, new KeyValuePair<string, object>(null, DBNull.Value));
        }

        /// <summary>
        /// The raw scalar is returned unconverted, so each caller casts it to the type it needs.
        /// </summary>
        public static object ExecuteScalar(string sCmmdSQL,
            params KeyValuePair<string, object>[] ParameterArray)
        {
            try
            {
                using (var context = new DBContext(new OleDbConnection(connectionString)))
                {
                    return context.ExecuteScalar(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
        }

        public static object ExecuteScalar(string sCmmdSQL, ArrayList paramArray)
        {
            try
            {
                using (var context = new DBContext(new OleDbConnection(connectionString)))
                {
                    KeyValuePair<string, object>[] ParameterArray = new KeyValuePair<string, object>[paramArray.Count];
                    for (int i = 0; i < paramArray.Count; i++)
                        ParameterArray[i] = (KeyValuePair<string, object>)paramArray[i];

                    return context.ExecuteScalar(sCmmdSQL, ParameterArray);
                }
            }
            catch (Exception e)
            {
                logger.Error(String.Format("BUtility: error---{0} ,SQL={1}", e.Message, sCmmdSQL));
                throw;
            }
        }

        /// <summary>
        /// The filter is kept only if, after trimming, it starts with WHERE in any letter case;
        /// anything else is dropped and every row is counted. Example: table T with " where ID &gt;
        /// 5 " becomes "select count(*) from T where ID &gt; 5", while "ID &gt; 5" alone becomes
        /// "select count(*) from T ". A null filter fails at Trim and is logged with no SQL text,
        /// because sSQL is built only after the trim.
        /// </summary>
        public static int GetSimpleDataCount(string sTableName, string sWhereSQL)
        {
            int iResult = 0;
            string sSQL = "";
            try
            {
                sWhereSQL = sWhereSQL.Trim();
                if (!sWhereSQL.ToUpper().StartsWith("WHERE")) sWhereSQL = "";
                sSQL = String.Format("select count(*) from {0} {1}", sTableName, sWhereSQL);
                iResult = (int)ExecuteScalar(sSQL);
            }
            catch (Exception e)
            {
                logger.Error(String.Format("---讀取資料筆數失敗 error---{0} ,SQL={1}", e.Message, sSQL));
                throw;
            }
            return iResult;
        }


    }
}
