// Stand-in for System.Data.OleDb with the Jet 4.0 provider (Microsoft.Jet.OLEDB.4.0), which Mono does not
// implement and these machines do not have. Only the members E-SET calls; the work is handed on to SQLite
// through Mono.Data.Sqlite: the file named by the connection string's Data Source (edit.mdb) is an SQLite
// database. Only the Jet SQL the code sends is translated (see Jet.Translate); Jet's Long integers come back
// as Int32, as Jet returns them.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, Date = 7, Boolean = 11, VarChar = 200, WChar = 130, VarWChar = 202, LongVarWChar = 203 }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    internal static class Jet
    {
        // Jet SQL -> SQLite: [name] -> "name", #date# -> 'date', true/false -> 1/0, named markers (@p1) -> ?,
        // AUTOINCREMENT columns -> INTEGER PRIMARY KEY AUTOINCREMENT. Text inside '...' stays as it is.
        public static string Translate(string sql)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Match m in Regex.Matches(sql, @"'(?:[^']|'')*'|[^']+"))
            {
                string part = m.Value;
                if (!part.StartsWith("'"))
                {
                    part = Regex.Replace(part, @"\[([^\]]+)\]", "\"$1\"");
                    part = Regex.Replace(part, @"#([^#\r\n]+)#", "'$1'");
                    part = Regex.Replace(part, @"\btrue\b", "1", RegexOptions.IgnoreCase);
                    part = Regex.Replace(part, @"\bfalse\b", "0", RegexOptions.IgnoreCase);
                    part = Regex.Replace(part, @"@\w+", "?");
                    part = Regex.Replace(part, @"\bAUTOINCREMENT\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                }
                sb.Append(part);
            }
            return sb.ToString();
        }

        // Jet's Long Integer and COUNT(*) are Int32.
        public static object Value(object v)
        {
            if (v is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
            return v;
        }
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        internal SqliteConnection Inner;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { this.ConnectionString = connectionString; }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value ?? ""; } }
        public override string Database { get { return ""; } }
        public override string DataSource
        {
            get
            {
                Match m = Regex.Match(connectionString, @"Data\s+Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                string path = m.Groups[1].Value.Trim();
                string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                path = path.Replace("|DataDirectory|", dataDir.TrimEnd('\\', '/') + "\\");
                return path.Replace('\\', IO.Path.DirectorySeparatorChar);
            }
        }
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            Inner = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null) { Inner.Dispose(); Inner = null; }
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(); }
        public new OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        // Tables: restrictions {catalog, schema, table, type}; Columns: {catalog, schema, table, column}.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            string table = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            DataTable result = new DataTable();
            result.Columns.Add("TABLE_NAME", typeof(string));
            if (schema == OleDbSchemaGuid.Tables)
            {
                result.Columns.Add("TABLE_TYPE", typeof(string));
                using (SqliteCommand cmd = new SqliteCommand("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND (? IS NULL OR name = ? COLLATE NOCASE)", Inner))
                {
                    cmd.Parameters.Add(new SqliteParameter { Value = (object)table ?? DBNull.Value });
                    cmd.Parameters.Add(new SqliteParameter { Value = (object)table ?? DBNull.Value });
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read()) result.Rows.Add(r.GetString(0), r.GetString(1) == "view" ? "VIEW" : "TABLE");
                }
            }
            else if (schema == OleDbSchemaGuid.Columns)
            {
                string column = restrictions.Length > 3 ? restrictions[3] as string : null;
                result.Columns.Add("COLUMN_NAME", typeof(string));
                foreach (DataRow t in GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, table }).Rows)
                {
                    using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(\"" + t[0] + "\")", Inner))
                    using (SqliteDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            if (column == null || string.Equals(column, r.GetString(1), StringComparison.OrdinalIgnoreCase))
                                result.Rows.Add(t[0], r.GetString(1));
                }
            }
            else throw new NotSupportedException(schema.ToString());
            return result;
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { CommandType = CommandType.Text; }
        public OleDbCommand(string cmdText) : this() { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText) { this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        private SqliteCommand Build()
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            SqliteCommand cmd = new SqliteCommand(Jet.Translate(CommandText), connection.Inner);
            foreach (OleDbParameter p in parameters)
            {
                object v = p.Value ?? DBNull.Value;
                if (v is DateTime d) v = d.ToString("yyyy/MM/dd HH:mm:ss");
                cmd.Parameters.Add(new SqliteParameter { Value = v });
            }
            return cmd;
        }

        public override int ExecuteNonQuery() { using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (SqliteCommand cmd = Build()) return Jet.Value(cmd.ExecuteScalar()); }
        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(Build().ExecuteReader(behavior)); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
    }

    public sealed class OleDbParameter : DbParameter
    {
        private OleDbType oleDbType = OleDbType.VarWChar;

        public OleDbParameter() { SourceVersion = DataRowVersion.Current; Direction = ParameterDirection.Input; }
        public OleDbParameter(string name, object value) : this() { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) : this() { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType, size) { SourceColumn = srcColumn; }
        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, byte precision, byte scale,
            string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
            : this(parameterName, dbType, size, sourceColumn)
        {
            Direction = direction; SourceVersion = sourceVersion; SourceColumnNullMapping = sourceColumnNullMapping; Value = value;
        }

        public OleDbType OleDbType { get { return oleDbType; } set { oleDbType = value; } }
        public override DbType DbType
        {
            get { return oleDbType == OleDbType.Integer ? DbType.Int32 : oleDbType == OleDbType.Boolean ? DbType.Boolean : oleDbType == OleDbType.Date ? DbType.DateTime : DbType.String; }
            set { oleDbType = value == DbType.Int32 ? OleDbType.Integer : value == DbType.Boolean ? OleDbType.Boolean : value == DbType.DateTime ? OleDbType.Date : OleDbType.VarWChar; }
        }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { oleDbType = OleDbType.VarWChar; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
        public new OleDbParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
        public new OleDbParameter this[string name] { get { return items[IndexOf(name)]; } set { items[IndexOf(name)] = value; } }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((OleDbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((OleDbParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (OleDbParameter)value; }
    }

    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override void Close() { inner.Close(); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { Type t = inner.GetFieldType(ordinal); return t == typeof(long) ? typeof(int) : t; }
        public override object GetValue(int ordinal) { return Jet.Value(inner.GetValue(ordinal)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        // ColumnSize as Jet reports it: the declared width of TEXT/VARCHAR(n), 536870910 for MEMO.
        public override DataTable GetSchemaTable()
        {
            DataTable schema = inner.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
            {
                int i = Convert.ToInt32(row["ColumnOrdinal"]);
                string declared = (inner.GetDataTypeName(i) ?? "").ToUpperInvariant();
                Match m = Regex.Match(declared, @"\((\d+)\)");
                if (m.Success) row["ColumnSize"] = int.Parse(m.Groups[1].Value);
                else if (declared.StartsWith("MEMO") || declared.StartsWith("TEXT")) row["ColumnSize"] = 536870910;
                if (row["DataType"] as Type == typeof(long)) row["DataType"] = typeof(int);
            }
            return schema;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection)) { }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }
}
