/*
 * Builds the fixed set of OleDb commands that ElecIssueTableAdapter runs against the ElecIssue
 * table, and stores them in the `_commandCollection` array so that other members can pick a
 * command by index. Index 0 and indexes 2 to 23 read rows. Each of these combines equality filters
 * on CASE_TYPE, ISHISTORY and ISREDOWNLOAD with an optional LIKE on APPLY_CASE_NO or an inclusive
 * range on ISSUE_DATE, DOWNLOAD_TIME or SIGN_TIME. Indexes 24 to 28 return a maximum, counts, or a
 * reduced list of rows still to be fetched. Index 1 deletes a row, and indexes 29 to 33 update
 * single columns. Every command shares one connection and uses positional '?' placeholders, so the
 * order of its parameters is part of its contract.
 */
namespace DalvaTec.DB.editTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class ElecIssueTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Fills `_commandCollection` with 34 ready-made commands. Each command gets the same
        /// connection, a literal SQL text and a parameter list whose order matches the '?' marks in
        /// that text. Nothing runs here: the commands are only built, and every parameter's Value
        /// starts as null. Because the array is replaced as a whole, calling this again discards
        /// earlier commands and any values set on their parameters.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitCommandCollection() {
            // The array length must equal the highest index used below plus one. Indexes 0 through
            // 33 are all assigned, so adding a command means raising this size, or the new
            // assignment throws IndexOutOfRangeException.
            this._commandCollection = new global::System.Data.OleDb.OleDbCommand[34];
            this._commandCollection[0] = new global::System.Data.OleDb.OleDbCommand();
            // Each command takes whatever `this.Connection` returns at the moment this method
            // runs. Every later command in the array is given the same reference, so all of them
            // open against one database.
            this._commandCollection[0].Connection = this.Connection;
            // Returns all 30 columns of every row, with no filter. The column order differs from
            // the similar unfiltered query at index 18, which lists the same columns
            // alphabetically. Code that matches columns by name sees the same shape from both, but
            // code that reads by ordinal gets different fields at each position.
            this._commandCollection[0].CommandText = @"SELECT             ID, SIGNER_ID, SIGNER_NAME, RCV_SN, ISSUE_NO, ISSUE_DATE, APPLY_CASE_NO, SIGN_TIME, TERM_ENDDATE, 
                              DOWNLOAD_TIME, CASE_TYPE, CASE_REASON, ISHISTORY, ISREDOWNLOAD, RECEIVER_ID, RECEIVER_NAME, ISEXPORT, 
                              TM_CASE_NO, TM_CASE_NO_TYPE_DESC, ISSUE_NO_TYPE, HANDLING_DATE, HANDLING_DURATION, EXAMINER, IPC_CODE, 
                              AGENT_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, RECEIVE_TYPE, ORIDOWNLOAD_TIME, RCV_TITLE
FROM                 ElecIssue";
            // Text means the SQL string is sent as written. With the OleDb provider, each '?' is
            // bound to the parameter in the same position in Parameters, not by parameter name.
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[1].Connection = this.Connection;
            // Deletes every row whose ID equals the single parameter, using backticks to quote the
            // identifiers. Run through ExecuteNonQuery, it reports the number of rows removed, so
            // 0 means no row had that ID.
            this._commandCollection[1].CommandText = ("DELETE FROM `ElecIssue` WHERE (`ID` = ?)  ");
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            // The ID parameter reads the Original row version when it is bound to a DataRow, so an
            // edited key still deletes the row as it was first loaded. Integer is fixed-width, so
            // a size of 0 is enough.
            this._commandCollection[1].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[2] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[2].Connection = this.Connection;
            // Filters on case type, both flags and an APPLY_CASE_NO pattern, and all four
            // conditions must hold. LIKE matches only where the value contains the provider's
            // wildcard characters. A value with no wildcards behaves as an exact match.
            this._commandCollection[2].CommandText = "SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE" +
                "_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, I" +
                "D, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_T" +
                "YPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYP" +
                "E, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_D" +
                "ESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD =" +
                " ?) AND (APPLY_CASE_NO LIKE ?)";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.Text;
            // CASE_TYPE is declared as text one character wide. The value is compared with `=`, so
            // it must match the stored character exactly.
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            // ISHISTORY is compared for equality with a Boolean value. Rows where the column is
            // NULL match neither true nor false.
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            // The pattern is declared 15 characters wide, and any wildcard characters the caller
            // adds count toward that width.
            this._commandCollection[2].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("APPLY_CASE_NO", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "APPLY_CASE_NO", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[3].Connection = this.Connection;
            // Same filters as index 2, except that the LIKE is replaced by an ISSUE_DATE range.
            // Both bounds are inclusive, so a row whose ISSUE_DATE equals either bound is
            // returned.
            this._commandCollection[3].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (ISSUE_DATE >= ?) AND (ISSUE_DATE <= ?)";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            // The first date parameter fills the `>=` placeholder and acts as the lower bound.
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            // This second parameter also points at ISSUE_DATE but has its own name. Because
            // binding is positional, it fills the `<=` placeholder and acts as the upper bound. If
            // the two values are swapped, for example lower "B" and upper "A", no row can satisfy
            // both comparisons and the result is empty.
            this._commandCollection[3].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[4].Connection = this.Connection;
            // Same as index 2 without the CASE_TYPE filter, so rows of every case type that match
            // both flags and the APPLY_CASE_NO pattern are returned. It therefore takes three
            // parameters instead of four.
            this._commandCollection[4].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (APPLY_CASE_NO LIKE ?)";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[4].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("APPLY_CASE_NO", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "APPLY_CASE_NO", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[5] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[5].Connection = this.Connection;
            // Filters on both flags and an inclusive DOWNLOAD_TIME range, across all case types. A
            // row whose DOWNLOAD_TIME is NULL fails both comparisons and never appears.
            this._commandCollection[5].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (DOWNLOAD_TIME >= ?) AND (DOWNLOAD_TIME <= ?)";
            this._commandCollection[5].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[5].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[5].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            // The bounds are passed as text up to 20 characters long. If the column also stores
            // text, `>=` and `<=` compare character by character, so "9" sorts after "10". Only a
            // fixed-width, zero-padded format keeps that order chronological.
            this._commandCollection[5].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[5].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[6] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[6].Connection = this.Connection;
            // Filters on both flags and an inclusive ISSUE_DATE range, across all case types. Its
            // parameter list matches index 3 without CASE_TYPE.
            this._commandCollection[6].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (ISSUE_DATE >= ?) AND (ISSUE_DATE <= ?)";
            this._commandCollection[6].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[6].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[6].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[6].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[6].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[7] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[7].Connection = this.Connection;
            // Filters on both flags and an inclusive SIGN_TIME range, across all case types. The
            // first SIGN_TIME parameter is the lower bound and SIGN_TIME1 is the upper bound.
            this._commandCollection[7].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (SIGN_TIME >= ?) AND (SIGN_TIME <= ?)";
            this._commandCollection[7].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[7].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[7].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[7].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[7].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[8] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[8].Connection = this.Connection;
            // Leaves out ISREDOWNLOAD entirely, so rows are returned whatever that flag holds,
            // including NULL. Only ISHISTORY and the ISSUE_DATE range restrict the result.
            this._commandCollection[8].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISSUE_DATE >= ?) AND (ISSUE_DATE <= ?)";
            this._commandCollection[8].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[8].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[8].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[8].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[9] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[9].Connection = this.Connection;
            // Filters only on ISHISTORY and an inclusive DOWNLOAD_TIME range. ISREDOWNLOAD and
            // CASE_TYPE are not checked, so rows of any value in those columns are returned.
            this._commandCollection[9].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (DOWNLOAD_TIME >= ?) AND (DOWNLOAD_TIME <= ?)";
            this._commandCollection[9].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[9].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[9].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[9].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[10] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[10].Connection = this.Connection;
            // Filters only on ISHISTORY and an inclusive SIGN_TIME range. The three placeholders
            // are filled in order: the flag, the lower bound, the upper bound.
            this._commandCollection[10].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (SIGN_TIME >= ?) AND (SIGN_TIME <= ?)";
            this._commandCollection[10].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[10].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[10].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[10].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[11] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[11].Connection = this.Connection;
            // The loosest pattern search. It needs only the ISHISTORY value and the APPLY_CASE_NO
            // pattern, and ignores case type and ISREDOWNLOAD.
            this._commandCollection[11].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (APPLY_CASE_NO LIKE ?)";
            this._commandCollection[11].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[11].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[11].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("APPLY_CASE_NO", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "APPLY_CASE_NO", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[12] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[12].Connection = this.Connection;
            // Applies all five conditions: case type, both flags and an inclusive DOWNLOAD_TIME
            // range. It takes five parameters, and they must stay in this order.
            this._commandCollection[12].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (DOWNLOAD_TIME >= ?) AND (DOWNLOAD_TIME <= ?)";
            this._commandCollection[12].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[12].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[12].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[12].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[12].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[12].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[13] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[13].Connection = this.Connection;
            // Like index 12, but the inclusive range is on SIGN_TIME instead of DOWNLOAD_TIME. The
            // flags and case type still have to match exactly.
            this._commandCollection[13].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD = ?) AND (SIGN_TIME >= ?) AND (SIGN_TIME <= ?)";
            this._commandCollection[13].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[13].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[13].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[13].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[13].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[13].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[14] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[14].Connection = this.Connection;
            // Case type, ISHISTORY and an APPLY_CASE_NO pattern, without ISREDOWNLOAD. It is index
            // 2 with the third parameter removed, so the pattern moves from the fourth to the
            // third position.
            this._commandCollection[14].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (APPLY_CASE_NO LIKE ?)";
            this._commandCollection[14].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[14].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[14].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[14].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("APPLY_CASE_NO", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "APPLY_CASE_NO", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[15] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[15].Connection = this.Connection;
            // Case type, ISHISTORY and an inclusive ISSUE_DATE range, without ISREDOWNLOAD. It
            // takes four parameters.
            this._commandCollection[15].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISSUE_DATE >= ?) AND (ISSUE_DATE <= ?)";
            this._commandCollection[15].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[15].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[15].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[15].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[15].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_DATE1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_DATE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[16] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[16].Connection = this.Connection;
            // Case type, ISHISTORY and an inclusive DOWNLOAD_TIME range, without ISREDOWNLOAD.
            this._commandCollection[16].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (DOWNLOAD_TIME >= ?) AND (DOWNLOAD_TIME <= ?)";
            this._commandCollection[16].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[16].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[16].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[16].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[16].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[17] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[17].Connection = this.Connection;
            // Case type, ISHISTORY and an inclusive SIGN_TIME range, without ISREDOWNLOAD.
            this._commandCollection[17].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (SIGN_TIME >= ?) AND (SIGN_TIME <= ?)";
            this._commandCollection[17].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[17].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[17].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[17].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[17].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME1", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[18] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[18].Connection = this.Connection;
            // Returns every row with the 30 columns in alphabetical order and takes no parameters.
            // Its result matches index 0 except for the column positions.
            this._commandCollection[18].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue";
            this._commandCollection[18].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[19] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[19].Connection = this.Connection;
            // Returns every row of one case type with the given ISHISTORY value, whatever
            // ISREDOWNLOAD holds.
            this._commandCollection[19].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?)";
            this._commandCollection[19].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[19].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[19].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[20] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[20].Connection = this.Connection;
            // Looks up rows by ID. It returns every row with that ID, or an empty result when none
            // has it.
            this._commandCollection[20].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ID = ?)";
            this._commandCollection[20].CommandType = global::System.Data.CommandType.Text;
            // Unlike the delete at index 1, this ID parameter uses the Current row version. When
            // bound to a DataRow, it therefore takes the edited value, not the one first loaded.
            this._commandCollection[20].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[21] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[21].Connection = this.Connection;
            // Exact match on case type and both flags, with no range or pattern. Index 26 applies
            // the same three filters but returns only a count.
            this._commandCollection[21].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD = ?)";
            this._commandCollection[21].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[21].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[21].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[21].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[22] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[22].Connection = this.Connection;
            // Filters on ISHISTORY alone, so rows with a NULL in that column are excluded
            // whichever value is passed.
            this._commandCollection[22].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?)";
            this._commandCollection[22].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[22].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[23] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[23].Connection = this.Connection;
            // Matches both flags across all case types. It is index 21 without CASE_TYPE.
            this._commandCollection[23].CommandText = @"SELECT AGENT_CASE_NO, APPLY_CASE_NO, ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, CASE_REASON, CASE_TYPE, DOWNLOAD_TIME, EXAMINER, HANDLING_DATE, HANDLING_DURATION, ID, IPC_CODE, ISEXPORT, ISHISTORY, ISREDOWNLOAD, ISSUE_DATE, ISSUE_NO, ISSUE_NO_TYPE, ORIDOWNLOAD_TIME, RCV_SN, RCV_TITLE, RECEIVER_ID, RECEIVER_NAME, RECEIVE_TYPE, SIGNER_ID, SIGNER_NAME, SIGN_TIME, TERM_ENDDATE, TM_CASE_NO, TM_CASE_NO_TYPE_DESC FROM ElecIssue WHERE (ISHISTORY = ?) AND (ISREDOWNLOAD = ?)";
            this._commandCollection[23].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[23].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[23].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[24] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[24].Connection = this.Connection;
            // Returns a single value named MAX_ID. On an empty table, MAX yields NULL, so a scalar
            // read gets DBNull and not a number.
            this._commandCollection[24].CommandText = @"SELECT          MAX(ID) AS MAX_ID
FROM              ElecIssue";
            this._commandCollection[24].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[25] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[25].Connection = this.Connection;
            // Counts rows that have this ISSUE_NO and SIGNER_ID together. A result of 0 means no
            // row holds that pair, and a result above 1 means the pair appears more than once.
            this._commandCollection[25].CommandText = @"SELECT          COUNT(*) AS DataCount
FROM              ElecIssue
WHERE          (ISSUE_NO = ?) AND (SIGNER_ID = ?)";
            this._commandCollection[25].CommandType = global::System.Data.CommandType.Text;
            // ISSUE_NO fills the first placeholder and SIGNER_ID the second. The two are declared
            // with widths of 20 and 15 characters.
            this._commandCollection[25].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISSUE_NO", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_NO", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[25].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGNER_ID", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "SIGNER_ID", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[26] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[26].Connection = this.Connection;
            // Counts rows matching case type and both flags, the same filter as index 21. The
            // leading `1=1` is always true and does not change which rows are counted.
            this._commandCollection[26].CommandText = @"SELECT          COUNT(*) AS CASECOUNT
FROM              ElecIssue
WHERE          1=1 AND (CASE_TYPE = ?) AND (ISHISTORY = ?) AND (ISREDOWNLOAD = ?)";
            this._commandCollection[26].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[26].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[26].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[26].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[27] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[27].Connection = this.Connection;
            // Counts rows of one case type with the given ISHISTORY value. ISREDOWNLOAD is not
            // checked, so rows with either flag value are included.
            this._commandCollection[27].CommandText = @"SELECT          COUNT(*) AS HISTORYCOUNT
FROM              ElecIssue
WHERE          (CASE_TYPE = ?) AND (ISHISTORY = ?)";
            this._commandCollection[27].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[27].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 1, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[27].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISHISTORY", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISHISTORY", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[28] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[28].Connection = this.Connection;
            // Returns only six columns for rows with the given ISREDOWNLOAD value whose SIGN_TIME
            // is later than the bound and whose DOWNLOAD_TIME is unset. Both `is null` and `= ''`
            // are needed, because an equality test never matches NULL.
            this._commandCollection[28].CommandText = @"
                      SELECT ID,ISSUE_NO,RCV_SN,SIGNER_ID,CASE_TYPE,APPLY_CASE_NO
                      FROM ElecIssue
                      WHERE (ISREDOWNLOAD = ?) AND (SIGN_TIME > ?)
                      AND ((DOWNLOAD_TIME is null) OR (DOWNLOAD_TIME = ''));
                    ";
            this._commandCollection[28].CommandType = global::System.Data.CommandType.Text;
            // The flag fills the first placeholder, ahead of the time bound, following the order
            // in the WHERE clause.
            this._commandCollection[28].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISREDOWNLOAD", global::System.Data.OleDb.OleDbType.Boolean, 2, global::System.Data.ParameterDirection.Input, 0, 0, "ISREDOWNLOAD", global::System.Data.DataRowVersion.Current, false, null));
            // The comparison here is strict, so a row whose SIGN_TIME equals this value is left
            // out. This differs from the inclusive ranges used elsewhere.
            this._commandCollection[28].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("SIGN_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "SIGN_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[29] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[29].Connection = this.Connection;
            // Sets ATTACH_COUNT on the row or rows with the given ID. The new value comes first
            // and the ID second, matching the placeholder order.
            this._commandCollection[29].CommandText = @"UPDATE          ElecIssue
SET                   ATTACH_COUNT = ?
WHERE          (ID = ?)";
            this._commandCollection[29].CommandType = global::System.Data.CommandType.Text;
            // The count is passed as text up to 10 characters long, not as a number. The value
            // assigned must therefore be its string form.
            this._commandCollection[29].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ATTACH_COUNT", global::System.Data.OleDb.OleDbType.WChar, 10, global::System.Data.ParameterDirection.Input, 0, 0, "ATTACH_COUNT", global::System.Data.DataRowVersion.Current, false, null));
            // The key uses the Original row version. When bound to a DataRow, the update therefore
            // targets the row as first loaded, even if its ID was changed in memory.
            this._commandCollection[29].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[30] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[30].Connection = this.Connection;
            // Sets CASE_NO_RELATIONS_COUNT by ID. It is built the same way as index 29, with the
            // new text value first and the Original ID second.
            this._commandCollection[30].CommandText = @"UPDATE          ElecIssue
SET                   CASE_NO_RELATIONS_COUNT = ?
WHERE          (ID = ?)";
            this._commandCollection[30].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[30].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("CASE_NO_RELATIONS_COUNT", global::System.Data.OleDb.OleDbType.WChar, 10, global::System.Data.ParameterDirection.Input, 0, 0, "CASE_NO_RELATIONS_COUNT", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[30].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[31] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[31].Connection = this.Connection;
            // Sets DOWNLOAD_TIME and ORIDOWNLOAD_TIME together in one statement for the given ID.
            // Both values are needed each time, because a null Value here would not leave the
            // column unchanged.
            this._commandCollection[31].CommandText = @"UPDATE            ElecIssue
SET                      DOWNLOAD_TIME = ?, ORIDOWNLOAD_TIME = ?
WHERE             (ID = ?)";
            this._commandCollection[31].CommandType = global::System.Data.CommandType.Text;
            // The first value fills DOWNLOAD_TIME and the second fills ORIDOWNLOAD_TIME. Swapping
            // them swaps the stored values without any error.
            this._commandCollection[31].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("DOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "DOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[31].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ORIDOWNLOAD_TIME", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ORIDOWNLOAD_TIME", global::System.Data.DataRowVersion.Current, false, null));
            // The ID is the third placeholder, after both time values, and it uses the Original
            // row version.
            this._commandCollection[31].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[32] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[32].Connection = this.Connection;
            // Sets ISEXPORT on every row that has both this ISSUE_NO and this APPLY_CASE_NO.
            // Unlike the other updates it is not keyed by ID, so one call can change several rows
            // or none.
            this._commandCollection[32].CommandText = @"UPDATE          ElecIssue
SET                   ISEXPORT = ?
WHERE          ( ISSUE_NO= ?) AND ( APPLY_CASE_NO= ?)";
            this._commandCollection[32].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[32].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("ISEXPORT", global::System.Data.OleDb.OleDbType.WChar, 10, global::System.Data.ParameterDirection.Input, 0, 0, "ISEXPORT", global::System.Data.DataRowVersion.Current, false, null));
            // Both key parameters take their Original values when bound to a DataRow. The ISSUE_NO
            // key fills the second placeholder and the APPLY_CASE_NO key fills the third.
            this._commandCollection[32].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_ISSUE_NO", global::System.Data.OleDb.OleDbType.WChar, 20, global::System.Data.ParameterDirection.Input, 0, 0, "ISSUE_NO", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[32].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_APPLY_CASE_NO", global::System.Data.OleDb.OleDbType.WChar, 15, global::System.Data.ParameterDirection.Input, 0, 0, "APPLY_CASE_NO", global::System.Data.DataRowVersion.Original, false, null));
            this._commandCollection[33] = new global::System.Data.OleDb.OleDbCommand();
            this._commandCollection[33].Connection = this.Connection;
            // Sets RECEIVE_TYPE by ID, with the new value first and the Original ID second, built
            // the same way as the other single-column updates.
            this._commandCollection[33].CommandText = @"UPDATE          ElecIssue
SET                   RECEIVE_TYPE = ?
WHERE          (ID = ?)";
            this._commandCollection[33].CommandType = global::System.Data.CommandType.Text;
            // RECEIVE_TYPE is declared as text four characters wide.
            this._commandCollection[33].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("RECEIVE_TYPE", global::System.Data.OleDb.OleDbType.WChar, 4, global::System.Data.ParameterDirection.Input, 0, 0, "RECEIVE_TYPE", global::System.Data.DataRowVersion.Current, false, null));
            this._commandCollection[33].Parameters.Add(new global::System.Data.OleDb.OleDbParameter("Original_ID", global::System.Data.OleDb.OleDbType.Integer, 0, global::System.Data.ParameterDirection.Input, 0, 0, "ID", global::System.Data.DataRowVersion.Original, false, null));
        }
    }
}
