using MyWebClient = Updater.Common.MyWebClient;
using log4net.Layout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using DalvaTec;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Service;
using Updater.util;

namespace Updater
{
    public partial class Updater : Form
    {
        /// <summary>
        /// One logger serves both the schema check and the update flow; warnings mark the phase
        /// boundaries, and errors carry stack traces for the update steps.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("AppLogger");

        string tempPath = Path.GetTempPath() + "ESET";
        string s045Root;
        /// <summary>
        /// Three XML locations: the temp copy of the update list, which wins when present; the copy
        /// inside UpdateZip, used as a fallback; and the grid-ready list that CreateUpdateWindow
        /// writes and toUnzipFiles reads back.
        /// </summary>
        string UpdateItemXmlTemp, UpdateItemXmlLocal, UpdateItemWinXml;
        /// <summary>
        /// Starts as a progress value derived from the URL count and is later replaced by the count
        /// returned from toUnzipFiles.
        /// </summary>
        int stepNum = 0;
        /// <summary>
        /// Both are recomputed at the start of every CopyFolder call, recursive calls included;
        /// fileMaxPer caps how far the folder-copy steps may push count, and updatePer is the size
        /// of each step.
        /// </summary>
        int updatePer = 0;
        int fileMaxPer = 0;
        /// <summary>
        /// Codes passed to DownloadFiles.logUploadVersion to mark the start and the end of the
        /// download batch.
        /// </summary>
        private static int Type_Log_Start = 1;
        private static int Type_Log_Finish = 2;
        /// <summary>
        /// Running progress percentage shared by CheckZip, toUnzipFiles, CopyFolder and the
        /// hash-error report; it starts at 5 and only grows, by 5 per download or unzip step and by
        /// updatePer per copied folder level.
        /// </summary>
        private int count = 5;
        public Updater()
        {
            // The schema work below runs inside the constructor, so it finishes before
            // Updater_Load fires and before the form is shown.
            InitializeComponent();
            // The user-level environment variable is the install root. The code appends names such
            // as "UpdateZip" and "clientupdate.xml" directly to it, so it is expected to end with
            // a path separator.
            // On Mono the user variable is neither read nor kept: the working directory is the install root.
            s045Root = System.Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User) ?? Environment.CurrentDirectory + Path.DirectorySeparatorChar;
            // These paths are fixed once here; CreateUpdateWindow and DoWork both prefer the temp
            // file and fall back to the UpdateZip copy only when it is absent.
            UpdateItemXmlTemp = tempPath + @"\update-items.xml";
            UpdateItemXmlLocal = s045Root + "UpdateZip" + @"\update-items.xml";
            // Written by CreateUpdateWindow before the worker starts, then bound to the grid and
            // re-read by toUnzipFiles to pair each zip with its version row.
            UpdateItemWinXml = tempPath + @"\Win-update-items.xml";

            //在啟動就新增備份資料欄位
            logger.Warn("===進行資料庫欄位檢核!!!===");
            // Disposing the connection at the end of the using block releases it even when a check
            // throws.
            using (OleDbConnection conn = new OleDbConnection())
            {
                // The database file lives directly under the install root; every check below and
                // every helper method shares this one connection object.
                conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + s045Root + "\\edit.mdb";
                logger.Warn("===現在抓取路徑:" + s045Root + "===");
                // One try covers every check and the three helpers, so the first failure skips all
                // later checks; the error is logged, a message box is shown and construction
                // carries on to show the form.
                try
                {
                    //修改備忘錄長度
                    OleDbCommand ALTER_SelectCmd = conn.CreateCommand();
                    // Each check follows the same pattern: select one column with SchemaOnly,
                    // which returns metadata without reading rows, then read ColumnSize from row 0
                    // of the schema table, the row describing the first selected column.
                    ALTER_SelectCmd.CommandText = "SELECT ChangeLog FROM BoxUpdate";
                    conn.Open();
                    OleDbDataReader rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    DataTable dt = rdrAlt.GetSchemaTable();
                    int size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // The connection is closed before the ALTER here and reopened for it, whereas
                    // several later checks run their ALTER while the connection is still open.
                    conn.Close();
                    // A reported size below 254 turns ChangeLog into MEMO; a column already
                    // reporting 254 or more is left as it is.
                    if (size < 254)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxUpdate ALTER COLUMN ChangeLog MEMO";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();
                    logger.Info("===更新欄位檢查開始===");
                    //add RECEIVE_TYPE to ElecIssue
                    ALTER_SelectCmd.CommandText = "SELECT RECEIVE_TYPE FROM ElecIssue";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // A reported size of zero is the condition for adding the column; any nonzero
                    // size leaves ElecIssue unchanged.
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ADD COLUMN RECEIVE_TYPE VARCHAR(4)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT hyperlink FROM Attachments";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // hyperlink has two cases: a size of zero adds it as MEMO, and a size of
                    // exactly 50 converts the existing text column to MEMO; any other size is left
                    // alone.
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE Attachments ADD COLUMN hyperlink MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    if (size == 50)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE Attachments ALTER COLUMN hyperlink MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT hyperlink FROM AttachmentOthers";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // Same two-case rule as for Attachments, applied to AttachmentOthers.
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE AttachmentOthers ADD COLUMN hyperlink MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    if (size == 50)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE AttachmentOthers ALTER COLUMN hyperlink MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add AGENT_CASE_NO to BoxDoc
                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxDoc";
                    // AGENT_CASE_NO is added as VARCHAR(50) here; the widening checks further down
                    // then raise any size below 60 to 60, so on a database lacking the column both
                    // steps run in one pass.
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxDoc ADD COLUMN AGENT_CASE_NO VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add AGENT_CASE_NO to BoxNotice
                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxNotice";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxNotice ADD COLUMN AGENT_CASE_NO VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add AGENT_CASE_NO to RdcDoc
                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM RdcDoc";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE RdcDoc ADD COLUMN AGENT_CASE_NO VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add AGENT_CASE_NO to BoxDoc
                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxDoc";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxDoc ADD COLUMN AGENT_CASE_NO VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add AGENT_CASE_NO to BoxNotice
                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxNotice";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxNotice ADD COLUMN AGENT_CASE_NO VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add FeeAmount to BoxSent
                    ALTER_SelectCmd.CommandText = "SELECT FeeAmount FROM BoxSent";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // FeeAmount is added to both BoxSent and BoxIn as VARCHAR(255) when the
                    // reported size is zero.
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN FeeAmount VARCHAR(255)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add FeeAmount to BoxIn
                    ALTER_SelectCmd.CommandText = "SELECT FeeAmount FROM BoxIn";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ADD COLUMN FeeAmount VARCHAR(255)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT FeeAmount FROM BoxSent";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN FeeAmount VARCHAR(255)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    //add table(ElecReceipt)
                    string sql_Command = "";
                    // Table existence goes through DBUtility rather than conn; the ElecReceipt
                    // column checks further down depend on this block having run first, because
                    // selecting from a missing table throws and ends every remaining check.
                    if (!DalvaTec.DB.DBUtility.CheckTableIsExist("ElecReceipt"))
                    {
                        // ID is an AUTOINCREMENT primary key and the two BIT flags default to 0;
                        // every other field is text, including dates and amounts.
                        sql_Command =
                                  @"CREATE TABLE ElecReceipt(
                                  ID             AUTOINCREMENT PRIMARY KEY,
                                  SIGNER_ID      VARCHAR(15),
                                  SIGNER_NAME    VARCHAR(20),
                                  DOWNLOAD_TIME  VARCHAR(50),
                                  DOWNLOAD_SN    VARCHAR(50),
                                  UUID           VARCHAR(50),
                                  CASE_TYPE      VARCHAR(1),
                                  CASE_REASON    VARCHAR(50),
                                  ISHISTORY      BIT DEFAULT 0,
                                  ISCompleted    BIT DEFAULT 0,
                                  RECEIPT_NO     VARCHAR(20),
                                  GIVE_DATE      VARCHAR(30),
                                  RDC_ISSUE_NO   VARCHAR(20),
                                  CASE_NO        VARCHAR(20),
                                  CASE_NAME      VARCHAR(255),
                                  FEE_TYPE       VARCHAR(20),
                                  FEE_YEAR       VARCHAR(10),
                                  PAYMENT_DATE   VARCHAR(30),
                                  PAYMENT_TOOL   VARCHAR(20),
                                  FEE_AMOUNT     VARCHAR(30),
                                  PAYER          VARCHAR(50),
                                  PATENT_NO      VARCHAR(20),
                                  TRADEMARK_NO   VARCHAR(20),
                                  AGENCY_NO      VARCHAR(20),
                                  FILE_URL       VARCHAR(255),
                                  TRANSACTION_TYPE  VARCHAR(10),
                                  RECEIPT_TITLE      MEMO
                                  )";

                        DalvaTec.DB.DBUtility.execCommand(sql_Command);
                        // The four indexes are created only in the same run that creates the
                        // table; an existing ElecReceipt is not checked for them.
                        sql_Command = "CREATE INDEX IX_ElecReceipt_1 ON ElecReceipt(RECEIPT_NO)";
                        DalvaTec.DB.DBUtility.execCommand(sql_Command);

                        sql_Command = "CREATE INDEX IX_ElecReceipt_2 ON ElecReceipt(CASE_TYPE)";
                        DalvaTec.DB.DBUtility.execCommand(sql_Command);

                        sql_Command = "CREATE INDEX IX_ElecReceipt_3 ON ElecReceipt(ISHISTORY)";
                        DalvaTec.DB.DBUtility.execCommand(sql_Command);


                        sql_Command = "CREATE INDEX IX_ElecReceipt_4 ON ElecReceipt(SIGNER_ID)";
                        DalvaTec.DB.DBUtility.execCommand(sql_Command);

                        logger.Info(string.Format("----DORDELIN 新增資料表{0} 成功 ! ({1})", "ElecReceipt", DateTime.Now.ToString()));
                    }
                    else
                    {
                        logger.Warn(string.Format("----DORDELIN 資料表{0} 已存在!! ! ({1})", "ElecReceipt", DateTime.Now.ToString()));
                    }


                    // Must run before ALTER_CHNameLength, which reads SIGNER_NAME from
                    // ElecReceiptLog.
                    if (!DalvaTec.DB.DBUtility.CheckTableIsExist("ElecReceiptLog"))
                    {
                        sql_Command =
                                  @"CREATE TABLE ElecReceiptLog(
                                  ID             AUTOINCREMENT PRIMARY KEY,
                                  DOWNLOAD_SN    VARCHAR(50),
                                  RECEIPT_NO     VARCHAR(20),
                                  SIGNER_ID      VARCHAR(15),
                                  SIGNER_NAME    VARCHAR(20),
                                  DOWNLOAD_TIME  VARCHAR(50),
                                  ISCompleted    BIT DEFAULT 0,
                                  UPDATE_DATE    VARCHAR(30),
                                  UPDATE_TIME    VARCHAR(20)
                                  )";
                        DalvaTec.DB.DBUtility.execCommand(sql_Command);

                        logger.Info(string.Format("----DORDELIN 新增資料表{0} 成功 ! ({1})", "ElecReceiptLog", DateTime.Now.ToString()));
                    }
                    else
                    {
                        logger.Warn(string.Format("----DORDELIN 資料表{0} 已存在!! ! ({1})", "ElecReceiptLog", DateTime.Now.ToString()));
                    }

                    //修改欄位長度 ALTER TABLE ElecIssue ALTER COLUMN RCV_TITLE MEMO
                    ALTER_SelectCmd.CommandText = "SELECT RCV_TITLE FROM ElecIssue";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // Only a size of exactly 100 converts RCV_TITLE to MEMO; other widths are left
                    // unchanged.
                    if (size == 100)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ALTER COLUMN RCV_TITLE MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    // The CREATE above gives CASE_NAME a width of 255, which is not below 254, so
                    // a freshly created table keeps it as text; only a narrower existing column is
                    // converted.
                    ALTER_SelectCmd.CommandText = "SELECT CASE_NAME FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    // This block closes the connection before testing, and reopens it only when it
                    // alters.
                    if (size < 254)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ALTER COLUMN CASE_NAME MEMO";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    // ORIDOWNLOAD_TIME is added as VARCHAR(20) to ElecIssue when the reported size
                    // is zero.
                    ALTER_SelectCmd.CommandText = "SELECT ORIDOWNLOAD_TIME FROM ElecIssue";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ADD COLUMN ORIDOWNLOAD_TIME VARCHAR(20)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    // TRANSACTION_TYPE, UUID, FEE_TYPE and RECEIPT_TITLE are all in the CREATE
                    // statement above, so these checks act only on an ElecReceipt table that lacks
                    // them.
                    ALTER_SelectCmd.CommandText = "SELECT TRANSACTION_TYPE FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ADD COLUMN TRANSACTION_TYPE VARCHAR(10)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT UUID FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ADD COLUMN UUID VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT FEE_TYPE FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ADD COLUMN FEE_TYPE VARCHAR(20)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT RECEIPT_TITLE FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ADD COLUMN RECEIPT_TITLE MEMO";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();
                    //更新成功與失敗記號(rdcdoc-9月至5月) 
                    ALTER_SelectCmd.CommandText = "SELECT SUCCESS FROM RdcDoc";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    // SUCCESS is added to RdcDoc as VARCHAR(50) when the reported size is zero.
                    if (size == 0)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE RdcDoc ADD COLUMN SUCCESS VARCHAR(50)";
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                    }
                    conn.Close();

                    ALTER_SelectCmd.CommandText = "SELECT FEE_YEAR FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    // The CREATE gives FEE_YEAR a width of 10, so a new table is untouched; a
                    // narrower existing column is widened to 10.
                    if (size < 10)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ALTER COLUMN FEE_YEAR VARCHAR(10)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    ALTER_SelectCmd.CommandText = "SELECT AGENCY_NO FROM ElecReceipt";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    // Worked case: the CREATE above gives AGENCY_NO a width of 20, and 20 < 60, so
                    // a table created in this run is widened to VARCHAR(60) in the same run.
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ALTER COLUMN AGENCY_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    //修改案件編號長度20->60

                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxDoc";
                    // This check and the ones after it raise AGENT_CASE_NO to 60 in BoxDoc,
                    // BoxNotice, CaseNoMap, ElecIssue and RdcDoc, and raise BoxIn's
                    // file-reference-id to 60; a column added as VARCHAR(50) earlier in this run
                    // is widened here.
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxDoc ALTER COLUMN AGENT_CASE_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM BoxNotice";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxNotice ALTER COLUMN AGENT_CASE_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM CaseNoMap";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE CaseNoMap ALTER COLUMN AGENT_CASE_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM ElecIssue";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ALTER COLUMN AGENT_CASE_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    ALTER_SelectCmd.CommandText = "SELECT AGENT_CASE_NO FROM RdcDoc";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE RdcDoc ALTER COLUMN AGENT_CASE_NO VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    // Column names containing hyphens must be quoted with backticks in Jet SQL,
                    // both in the SELECT and in the ALTER.
                    ALTER_SelectCmd.CommandText = "SELECT `file-reference-id` FROM BoxIn";
                    conn.Open();
                    rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                    dt = rdrAlt.GetSchemaTable();
                    size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
                    conn.Close();
                    if (size < 60)
                    {
                        OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ALTER COLUMN `file-reference-id` VARCHAR(60)";
                        conn.Open();
                        ALTER_InsertCmd.ExecuteNonQuery();
                        ALTER_InsertCmd.Dispose();
                        conn.Close();
                    }

                    // The helpers called next each open the connection themselves, and opening a
                    // connection that is already open throws, so it must be closed at this point.
                    conn.Close();

                    //修改欄位類型 BoxSent, FileSize to varchar(60)
                    ALTER_SetDBCommand(conn, 1);
                    // Each numbered call checks one column; ALTER_SetDBCommand holds the mapping
                    // from number to table and column, and only adds columns, never resizing them.
                    ALTER_SetDBCommand(conn, 2);
                    ALTER_SetDBCommand(conn, 3);
                    ALTER_SetDBCommand(conn, 4);
                    ALTER_SetDBCommand(conn, 5);
                    ALTER_SetDBCommand(conn, 6);
                    ALTER_SetDBCommand(conn, 7);
                    // Any exception thrown inside these helpers propagates to the catch below,
                    // which skips the helpers that follow.
                    ALTER_CertificatePinCode(conn);
                    //字串長度大於255修改成memo
                    ALTER_CHNameLength(conn);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged here, with no stack trace.
                    logger.Error(ex.Message);
                    MessageBox.Show("執行發生錯誤!!", "執行發生錯誤!!");
                }
                finally
                {
                    // Closing an already closed connection does nothing, so this is harmless after
                    // the helpers have closed it.
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Converts Certificate.pincode to MEMO when its reported size is below 100. The caller
        /// must pass a closed connection, because the method opens it.
        /// </summary>
        private void ALTER_CertificatePinCode(OleDbConnection conn)
        {
            // conn2 is the same object as conn, so opening or closing either one affects the
            // caller's connection.
            OleDbConnection conn2 = conn;
            OleDbCommand ALTER_SelectCmd = new OleDbCommand();
            ALTER_SelectCmd.Connection = conn2;
            ALTER_SelectCmd.CommandText = "SELECT pincode FROM Certificate";
            conn.Open();

            OleDbDataReader rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            DataTable dt = rdrAlt.GetSchemaTable();

            int ChgDBSize = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            // The connection is closed after reading the size and reopened only if an ALTER is
            // needed, so the method returns with it closed.
            conn.Close();

            if (ChgDBSize < 100)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE Certificate ALTER COLUMN pincode MEMO";
                conn.Open();
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
                conn.Close();
            }
        }
        /// <summary>
        /// Converts name columns in BoxIn, BoxNotice, Certificate, ElecIssue, ElecReceipt and
        /// ElecReceiptLog to MEMO when their reported size falls below the limit. It needs a closed
        /// connection on entry, and it reuses one command object by swapping its text.
        /// </summary>
        private void ALTER_CHNameLength(OleDbConnection conn)
        {
            OleDbConnection conn2 = conn;
            OleDbCommand ALTER_SelectCmd = new OleDbCommand();
            ALTER_SelectCmd.Connection = conn2;
            // With two columns selected, the schema table has one row per column in select order:
            // row 0 describes app-names and row 1 describes agent-names.
            ALTER_SelectCmd.CommandText = "SELECT `app-names`,`agent-names` FROM BoxIn";
            conn.Open();

            OleDbDataReader rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            DataTable dt = rdrAlt.GetSchemaTable();

            int ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            int ChgDBSize_AgentName = System.Convert.ToInt32(dt.Rows[1]["ColumnSize"]);

            // BoxIn uses "at most 255", so a 255-wide app-names or agent-names is converted; the
            // later checks use "below 255", which leaves a 255-wide column as text.
            if (ChgDBSize_AppName < 255 || ChgDBSize_AppName == 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ALTER COLUMN `app-names` MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }

            if (ChgDBSize_AgentName < 255 || ChgDBSize_AgentName == 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ALTER COLUMN `agent-names` MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();

            // BoxNotice.RECEIVER is converted to MEMO when its reported size is below 255.
            ALTER_SelectCmd.CommandText = "SELECT RECEIVER FROM BoxNotice";
            conn.Open();
            rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            dt = rdrAlt.GetSchemaTable();

            ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);

            if (ChgDBSize_AppName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE BoxNotice ALTER COLUMN RECEIVER MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();

            // Certificate.name is converted to MEMO when its reported size is below 255.
            ALTER_SelectCmd.CommandText = "SELECT name FROM Certificate";
            conn.Open();
            rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            dt = rdrAlt.GetSchemaTable();

            ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);

            if (ChgDBSize_AppName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE Certificate ALTER COLUMN name MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();

            // Row 0 describes SIGNER_NAME and row 1 describes RECEIVER_NAME; each is converted on
            // its own test.
            ALTER_SelectCmd.CommandText = "SELECT SIGNER_NAME,RECEIVER_NAME FROM ElecIssue";
            conn.Open();
            rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            dt = rdrAlt.GetSchemaTable();

            ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            ChgDBSize_AgentName = System.Convert.ToInt32(dt.Rows[1]["ColumnSize"]);

            if (ChgDBSize_AppName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ALTER COLUMN SIGNER_NAME MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }

            if (ChgDBSize_AgentName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE ElecIssue ALTER COLUMN RECEIVER_NAME MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();


            // A freshly created ElecReceipt has SIGNER_NAME at 20 and PAYER at 50, both below 255,
            // so both become MEMO on the first run.
            ALTER_SelectCmd.CommandText = "SELECT SIGNER_NAME,PAYER FROM ElecReceipt";
            conn.Open();
            rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            dt = rdrAlt.GetSchemaTable();

            ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            ChgDBSize_AgentName = System.Convert.ToInt32(dt.Rows[1]["ColumnSize"]);

            if (ChgDBSize_AppName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ALTER COLUMN SIGNER_NAME MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }

            if (ChgDBSize_AgentName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceipt ALTER COLUMN PAYER MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();

            // ElecReceiptLog is created with SIGNER_NAME VARCHAR(20), so a new log table has it
            // converted to MEMO here as well.
            ALTER_SelectCmd.CommandText = "SELECT SIGNER_NAME FROM ElecReceiptLog";
            conn.Open();
            rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            dt = rdrAlt.GetSchemaTable();
            ChgDBSize_AppName = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            if (ChgDBSize_AppName < 255)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                ALTER_InsertCmd.CommandText = "ALTER TABLE ElecReceiptLog ALTER COLUMN SIGNER_NAME MEMO";
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            conn.Close();

        }
        /// <summary>
        /// Adds one missing column chosen by Type, 1 to 7, when the schema reports a size of zero.
        /// The connection is opened at the start and closed at the end, so it must be closed when
        /// the method is called.
        /// </summary>
        private void ALTER_SetDBCommand(OleDbConnection conn, int Type)
        {
            OleDbConnection conn2 = conn;
            OleDbCommand ALTER_SelectCmd = new OleDbCommand();
            ALTER_SelectCmd.Connection = conn2;

            conn.Open();
            // Mapping: 1 isShowExport, 2 fileSize and 3 zipName on BoxSent; 4 fileSize on BoxIn; 5
            // CaseCode on BoxSent; 6 and 7 FeeName on BoxIn and BoxSent. A Type outside 1–7 leaves
            // the command text empty, and ExecuteReader throws.
            switch (Type)
            {
                case 1:
                    ALTER_SelectCmd.CommandText = "SELECT isShowExport FROM BoxSent";
                    break;
                case 2:
                    ALTER_SelectCmd.CommandText = "SELECT fileSize FROM BoxSent";
                    break;
                case 3:
                    ALTER_SelectCmd.CommandText = "SELECT zipName FROM BoxSent";
                    break;
                case 4:
                    ALTER_SelectCmd.CommandText = "SELECT fileSize FROM BoxIn";
                    break;
                case 5:
                    ALTER_SelectCmd.CommandText = "SELECT CaseCode FROM BoxSent";
                    break;
                case 6:
                    ALTER_SelectCmd.CommandText = "SELECT  FeeName FROM BoxIn";
                    break;
                case 7:
                    ALTER_SelectCmd.CommandText = "SELECT  FeeName FROM BoxSent";
                    break;
            }

            OleDbDataReader rdrAlt = ALTER_SelectCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
            DataTable dt = rdrAlt.GetSchemaTable();
            int size = System.Convert.ToInt32(dt.Rows[0]["ColumnSize"]);
            // Only the zero-size case acts; a column that already exists keeps its type and width
            // whatever they are.
            if (size == 0)
            {
                OleDbCommand ALTER_InsertCmd = conn.CreateCommand();
                switch (Type)
                {
                    //改成bit比較好用
                    case 1:
                        // isShowExport is created as a bit column, so it holds a true/false flag
                        // rather than text.
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN isShowExport bit";
                        break;
                    case 2:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN fileSize VARCHAR(60)";
                        break;
                    case 3:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN zipName MEMO";
                        break;
                    case 4:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ADD COLUMN fileSize VARCHAR(60)";
                        break;
                    case 5:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN CaseCode VARCHAR(60)";
                        break;
                    case 6:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxIn ADD COLUMN FeeName MEMO";
                        break;
                    case 7:
                        ALTER_InsertCmd.CommandText = "ALTER TABLE BoxSent ADD COLUMN FeeName MEMO";
                        break;
                }
                ALTER_InsertCmd.ExecuteNonQuery();
                ALTER_InsertCmd.Dispose();
            }
            // The connection is closed here, so the next helper call can open it again.
            conn.Close();
        }
        /// <summary>
        /// btnOK is the form's AcceptButton, so Enter also triggers this once the button is
        /// enabled. It starts the updated program from the install root, then closes the updater.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Path.Combine: Mono names the process after the last '/' of the path (GetProcessesByName finds it).
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(s045Root, "E-SET.exe"));
            Process.Start(startInfo);
            this.Close();
        }

        private void Updater_Load(object sender, EventArgs e)
        {
            // OK stays disabled until RunWorkerCompleted re-enables it, so the updated program
            // cannot be started while files are still being copied.
            btnOK.Enabled = false;
            btnOK.Image = global::Updater.Properties.Resources.btnOK;

            //Close Process
            Process[] localByName = Process.GetProcessesByName("E-SET");
            // Every process named E-SET is killed wherever it runs from, so its files under the
            // install root are not held open while they are overwritten.
            foreach (Process process in localByName)
            {
                process.Kill();
            }

            // vshost processes are killed only when their StartInfo.WorkingDirectory contains the
            // install root; IndexOf(string) here is case-sensitive and uses the current culture.
            localByName = Process.GetProcessesByName("E-SET.vshost");
            foreach (Process process in localByName)
            {
                string ESETPath = process.StartInfo.WorkingDirectory;
                if (ESETPath.IndexOf(s045Root) > -1)
                {
                    process.Kill();
                }
            }

            // The same working-directory test is applied to Updater.vshost processes.
            localByName = Process.GetProcessesByName("Updater.vshost");
            foreach (Process process in localByName)
            {
                string UpdPath = process.StartInfo.WorkingDirectory;
                if (UpdPath.IndexOf(s045Root) > -1)
                {
                    process.Kill();
                }
            }

            // Runs last, after the kills, because it may start the background worker that
            // overwrites the program files.
            CreateUpdateWindow();
        }

        /// <summary>
        /// Builds the grid-ready update list, binds it to the grid, and either starts the worker or
        /// closes the form when neither update-items.xml file exists.
        /// </summary>
        private void CreateUpdateWindow()
        {

            Dictionary<string, string> showColumn = new Dictionary<string, string>();
            showColumn.Add("更新項目", "更新項目");
            showColumn.Add("更新前版本", "更新前版本");
            showColumn.Add("更新後版本", "更新後版本");
            string updateXml = "";
            XmlDocument UpdateDocAll = new XmlDocument();
            XmlDocument xmlDoc2 = new XmlDocument();

            // The temp copy is preferred; the UpdateZip copy is used only when the temp file is
            // absent, the same order DoWork uses.
            if (File.Exists(UpdateItemXmlTemp))
            {
                UpdateDocAll.Load(UpdateItemXmlTemp);
                updateXml = getUpdateItemForWin(UpdateDocAll);
                // The result is written to disk because the DataSet below reads it back from that
                // path, and toUnzipFiles reads the same file later.
                File.WriteAllText(UpdateItemWinXml, updateXml);
            }
            else
            {
                if (File.Exists(UpdateItemXmlLocal))
                {
                    UpdateDocAll.Load(UpdateItemXmlLocal);
                    updateXml = getUpdateItemForWin(UpdateDocAll);
                    File.WriteAllText(UpdateItemWinXml, updateXml);
                }
            }
            // updateXml is empty only when neither source file exists; getEachTypeLastestVersion
            // returns a non-empty wrapper element even when no item qualifies, so in that case the
            // worker still starts.
            if (updateXml != "")
            {
                DataSet ds = new DataSet();
                // ReadXml names a table after the repeating UPDATE element, which is why
                // DataMember is set to "UPDATE"; its columns OLD_VERSION_NO, VERSION_NO, MSG and
                // file-url match the designer's DataPropertyNames.
                ds.ReadXml(UpdateItemWinXml);
                dataGridView1.DataSource = ds.DefaultViewManager;
                dataGridView1.DataMember = "UPDATE";

                string headerName;
                // Any column whose header text is not one of the three keys is hidden.
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    headerName = column.HeaderText;
                    if (!showColumn.ContainsKey(headerName))
                    {
                        column.Visible = false;
                    }
                }
                // DoWork runs on a thread-pool thread; from there the worker may touch controls
                // only through ReportProgress or the Invoke-based UpdateUI helpers.
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                // Closing here ends the updater without starting the program, since btnOK_Click is
                // never reached.
                this.Close();
            }

        }

        /// <summary>
        /// Chooses the XML shown in the grid: for the "UpdateByHand" flow with more than one URL,
        /// the items marked with lastupdate in clientupdate.xml; otherwise the update document
        /// itself. Example: "UpdateByHand" with 2 URLs takes the clientupdate list, and with 1 URL
        /// takes the document.
        /// </summary>
        private string getUpdateItemForWin(XmlDocument UpdateDoc)
        {
            XmlDocument clientupdate = new XmlDocument();
            clientupdate.Load(Path.Combine(s045Root, "clientupdate.xml"));
            string lastestUpdateItem = getEachTypeLastestVersion(clientupdate.SelectNodes("//update-item"));
            // The update document must contain a FLOW_TYPE element; if it is missing,
            // SelectSingleNode returns null and reading InnerText throws.
            string FlowType = UpdateDoc.SelectSingleNode("//FLOW_TYPE").InnerText;

            string ResultUpdateItem = "";
            // Counts every URL element anywhere in the update document; the comparison below needs
            // more than one.
            int count = UpdateDoc.SelectNodes("//URL").Count;

            if (FlowType == "UpdateByHand" && count > 1)
            {
                ResultUpdateItem = lastestUpdateItem;
            }
            else
            {
                // In this branch the document's XML goes to the grid unchanged, so it must hold
                // UPDATE elements with the same child names for the binding and for toUnzipFiles.
                ResultUpdateItem = UpdateDoc.InnerXml;
            }
            return ResultUpdateItem;
        }


        /// <summary>
        /// Turns clientupdate.xml update-item nodes into the grid format, one UPDATE element with
        /// OLD_VERSION_NO, VERSION_NO, MSG and file-url per item that has a lastupdate child, all
        /// wrapped in one UPDATE-ITEMS root.
        /// </summary>
        public static string getEachTypeLastestVersion(XmlNodeList list)
        {
            XmlDocument updateListXml = new XmlDocument();
            string updateXml = "";
            string VerNum, VerLocalNum, XmlLog, FileUrl;
            XmlNode UPDATE, OLD_VERSION_NO, VERSION_NO, MSG, file_url;
            foreach (XmlNode node in list)
            {
                // Items without a lastupdate child are skipped entirely, so they produce no grid
                // row and no version row for toUnzipFiles.
                if (node.SelectNodes("lastupdate").Count > 0)
                {
                    // version-num, version-local-num and change-log must exist on every qualifying
                    // item; a missing one makes SelectSingleNode return null and InnerText throw.
                    VerNum = node.SelectSingleNode("version-num").InnerText;
                    VerLocalNum = node.SelectSingleNode("version-local-num").InnerText;
                    XmlLog = node.SelectSingleNode("change-log").InnerText;
                    FileUrl = "";
                    // file-url is used when present and file-url2 otherwise; an item that has
                    // neither throws.
                    if (node.SelectNodes("file-url").Count > 0)
                    {
                        FileUrl = node.SelectSingleNode("file-url").InnerText;
                    }
                    else
                    {
                        FileUrl = node.SelectSingleNode("file-url2").InnerText;
                    }
                    // The elements are created by updateListXml but never attached to it; only
                    // their OuterXml text is kept and collected below.
                    UPDATE = updateListXml.CreateElement("UPDATE");

                    OLD_VERSION_NO = updateListXml.CreateElement("OLD_VERSION_NO");
                    // Assigning InnerText escapes the values, so "<" and "&" are kept as plain
                    // text.
                    OLD_VERSION_NO.InnerText = VerLocalNum;
                    UPDATE.AppendChild(OLD_VERSION_NO);

                    VERSION_NO = updateListXml.CreateElement("VERSION_NO");
                    VERSION_NO.InnerText = VerNum;
                    UPDATE.AppendChild(VERSION_NO);

                    MSG = updateListXml.CreateElement("MSG");
                    MSG.InnerText = XmlLog;
                    UPDATE.AppendChild(MSG);

                    file_url = updateListXml.CreateElement("file-url");
                    file_url.InnerText = FileUrl;
                    UPDATE.AppendChild(file_url);

                    // Rows are joined as XML text in the order of the node list, which fixes the
                    // row order used later by toUnzipFiles.
                    updateXml += UPDATE.OuterXml;
                }
            }
            XmlNode rootNode = updateListXml.CreateElement("UPDATE-ITEMS");
            // Setting InnerXml parses the joined text back into child elements, so the result
            // reads like <UPDATE-ITEMS><UPDATE>…</UPDATE><UPDATE>…</UPDATE></UPDATE-ITEMS>.
            rootNode.InnerXml = updateXml;
            return rootNode.OuterXml;
        }

        /// <summary>
        /// Worker body: loads the update list, downloads and unzips packages, copies them over the
        /// install root, stamps the server date into clientupdate.xml and deletes UpdateZip,
        /// reporting progress all the way. Any exception thrown before the try below ends DoWork;
        /// RunWorkerCompleted still runs and enables OK.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(UpdateItemXmlTemp))
            {
                xmlDoc.Load(UpdateItemXmlTemp);
            }
            else
            {
                // Reached only when the temp list is absent; if the UpdateZip copy is missing too,
                // Load throws before the try block.
                xmlDoc.Load(UpdateItemXmlLocal);
            }

            XmlNodeList list = xmlDoc.SelectNodes("//URL");

            logger.Warn("================背景執行元件更新================");
            XmlDocument clientupdateXml = new XmlDocument();
            // This first load only supplies xmlNroot; the document is loaded again, from the same
            // folder, just before its lastupdate values are changed.
            clientupdateXml.Load(s045Root + @"\clientupdate.xml");

            XmlNode xmlNroot = clientupdateXml.DocumentElement;
            // Worked values: 2 URLs give 100 / 4 = 25, and 3 URLs give 100 / 6 = 16 under integer
            // division; the value is then replaced by the return of toUnzipFiles.
            stepNum = 100 / (list.Count * 2);
            try
            {

                string xmlContent = string.Empty;

                // QUEUE_NO and FLOW_TYPE must both be present; CheckZip passes them on to the
                // download and logging calls.
                string Queue_No = xmlDoc.SelectSingleNode("//QUEUE_NO").InnerText;
                string UpdateWay = xmlDoc.SelectSingleNode("//FLOW_TYPE").InnerText;
                List<string> FileZip = CheckZip(list, Queue_No, UpdateWay);

                try
                {
                    // Status codes written to UpdateRecord.xml in order: "20" when downloads
                    // begin, "50" before unzipping, "60" after each copied package, "70" once
                    // clientupdate.xml is saved, and "00" on failure.
                    UpdateStatus("50");
                    // toUnzipFiles returns the running count, so the next report continues from
                    // where unzipping left off.
                    stepNum = toUnzipFiles(FileZip);
                }
                catch (Exception ex)
                {
                    logger.Error(string.Format("[更新FLOW]_解壓或覆蓋檔案時發生錯誤[{0}]{1}", ex.Message, ex.StackTrace));
                    // Rethrowing as MyException sends unzip and copy failures to the outer catch;
                    // the message no longer contains the hash-error text, so they take the generic
                    // failure branch.
                    throw new MyException(string.Format("解壓或覆蓋檔案時發生錯誤[{0}]{1}", ex.Message, ex.StackTrace));
                }

                logger.Info("[更新FLOW]_更新:clientupdate.xml,  更新最後更新時間(lastupdate).....");
                using (MyWebClient webClient = new MyWebClient())
                {
                    string xmlStrTime = "";
                    try
                    {
                        // The server time comes from the URL in the S045UtilServert setting; a
                        // failure here is handled locally and does not reach the outer catch.
                        xmlStrTime = webClient.DownloadString(global::Updater.Properties.Settings.Default.S045UtilServert);
                    }
                    catch (Exception ex)
                    {
                        UpdateUI2("無法連線至045DMZ，無法取得現在時間，請稍後再試!");
                        logger.Error("無法連線至045DMZ，無法取得現在時間，請稍後再試!"+ ex.StackTrace);
                        backgroundWorker1.ReportProgress(50, "發生錯誤執行終止......");
                        // Returning here leaves UpdateZip and the last status code in place and
                        // skips the lastupdate stamp; the form still enables OK when the worker
                        // completes.
                        return;
                    }
                    // Splitting on both tags drops empty pieces, so the text before the opening
                    // tag is piece 0 and the timestamp is piece 1; the response must therefore
                    // have some text before ServerTimetamp for index 1 to be the time.
                    string[] xmlSplit = xmlStrTime.Split(new string[] { "<ServerTimetamp>", "</ServerTimetamp>" }, StringSplitOptions.RemoveEmptyEntries);
                    // The timestamp must be exactly fourteen digits in yyyyMMddHHmmss order, or
                    // ParseExact throws into the outer catch.
                    DateTime ctResult = DateTime.ParseExact(xmlSplit[1].ToString(), "yyyyMMddHHmmss", new CultureInfo("zh-TW", true));
                    // Only the date part is kept, so lastupdate holds an eight-digit yyyyMMdd
                    // value.
                    string c = ctResult.ToString("yyyyMMdd");
                    logger.Warn("抓取lastupdateServer節點");
                    UpdateUI2("");
                    backgroundWorker1.ReportProgress(stepNum, "更新最後更新時間...");
                    // The document is reloaded so the changes below start from the file as it is
                    // now on disk.
                    clientupdateXml.Load(s045Root + "clientupdate.xml");
                    string xmlData = clientupdateXml.InnerXml;
                    XmlNodeList nodelist = clientupdateXml.SelectNodes("//update-item");
                    int j = 0;
                    // Only items that already have a lastupdate child get the new date; items
                    // without one are written back unchanged.
                    foreach (XmlNode node in nodelist)
                    {
                        if (node.SelectNodes("lastupdate").Count > 0)
                        {
                            node.SelectSingleNode("lastupdate").InnerText = c;
                        }

                        // Both selections use the same query on the same document, so position j
                        // in one is the node at position j in the other.
                        clientupdateXml.SelectNodes("//update-item")[j].InnerXml = node.InnerXml;
                        j++;
                    }
                    clientupdateXml.Save(s045Root + "clientupdate.xml");
                    //到此等於更新已完成
                    UpdateStatus("70");
                    // The recursive delete removes the zips and any unpacked leftovers, which
                    // makes the next run download again, because CheckZip downloads only when no
                    // saved zip exists.
                    System.IO.Directory.Delete(s045Root + "UpdateZip\\", true);
                    backgroundWorker1.ReportProgress(100, "更新完成。");
                }

            }
            catch (Exception ex)
            {
                // Failure path: status "00" is written first, then UpdateZip is removed, so a
                // retry starts from a clean download.
                UpdateStatus("00");
                System.IO.Directory.Delete(s045Root + "UpdateZip\\", true);
                logger.Error("發生錯誤執行終止" + ex.StackTrace);
                // The hash branch is chosen only by the exception message containing that text;
                // any other message, including wrapped unzip errors, takes the generic branch
                // below.
                if (ex.Message.IndexOf("雜湊值比對錯誤") > -1)
                {
                    // This branch reports the current count rather than 100, so the bar stops
                    // where the failure happened.
                    backgroundWorker1.ReportProgress(count, "雜湊值比對錯誤，本次更新失敗...");
                    MessageBox.Show("雜湊值比對錯誤，本次更新失敗!", "雜湊值比對");
                }
                else
                {
                    MessageBox.Show("更新失敗可能原因為：\n1.請確認網路環境正常，再重新點選雙箭頭更新\n2.如有正在執行中的送件流程或是下載流程，請務必等候全部流程結束後再執行更新作業。", "E-SET更新發生錯誤");
                    backgroundWorker1.ReportProgress(100, "發生錯誤執行終止......");
                }
            }
        }

        /// <summary>
        /// Works out the local zip path for each URL and downloads every zip only when none of them
        /// already exists in UpdateZip. It returns all paths in URL order whether or not anything
        /// was downloaded, and toUnzipFiles pairs that order with the grid rows by index.
        /// </summary>
        private List<string> CheckZip(XmlNodeList list, string Queue_No, string UpdateWay)
        {
            List<string> CheckFiles = new List<string>();
            List<string> DownloadUrl = new List<string>();
            bool checkCancel = true;
            foreach (XmlNode node in list)
            {
                string UpdateFile = node.InnerText;
                // The file name is the text after the last '/', so a URL ending in "a/b/pkg.zip"
                // is saved as UpdateZip\pkg.zip under the install root.
                string[] getUrl = UpdateFile.Split(new Char[] { '/' });
                int getUrlCount = getUrl.Length;
                string getZipName = getUrl[getUrlCount - 1].ToString();
                string savePath = s045Root + "UpdateZip\\" + getZipName;
                // A single existing zip switches off every download, including those for zips that
                // are still missing; toUnzipFiles then logs and skips the missing ones.
                if (File.Exists(savePath))
                {
                    checkCancel = false;
                }
                CheckFiles.Add(savePath);
                DownloadUrl.Add(UpdateFile);
            }

            if (checkCancel)
            {
                // Disposed in the finally block; the downloads themselves go through
                // DownloadFiles.
                MyWebClient webClient = new MyWebClient();
                try
                {
                    // This sets TLS 1.2 for every later connection in the process, not just for
                    // these downloads.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // The start log entry and status "20" are written before the first download,
                    // so they exist even when a download throws.
                    DownloadFiles.logUploadVersion(Type_Log_Start, Queue_No, UpdateWay);
                    DownloadFiles.UpdateStatus("20");
                    foreach (string UpdateFile in DownloadUrl)
                    {
                        string[] getUrl = UpdateFile.Split(new Char[] { '/' });
                        int getUrlCount = getUrl.Length;
                        string getZipName = getUrl[getUrlCount - 1].ToString();
                        string savePath = s045Root + "UpdateZip\\" + getZipName;

                        UpdateUI2("");
                        // Each file moves the bar by 5 before and 5 after its download; with count
                        // at 5, two files report 10, 15, 20 and 25.
                        count += 5;
                        backgroundWorker1.ReportProgress(count, "下載" + getZipName);

                        // Any exception from this call leaves the loop and reaches the outer catch
                        // in DoWork, where a hash-error message gets its own report.
                        DownloadFiles.DownLoadUpdateFile(UpdateFile, savePath, UpdateWay, Queue_No);

                        count += 5;
                        backgroundWorker1.ReportProgress(count, "確認已下載更新檔..." + getZipName);
                    }
                    // The finish entry is logged only when every download returned normally.
                    DownloadFiles.logUploadVersion(Type_Log_Finish, Queue_No, UpdateWay);
                }
                finally
                {
                    if (webClient != null)
                        webClient.Dispose();
                }
            }
            return CheckFiles;
        }

        /// <summary>
        /// Unzips each downloaded package into UpdateZip, copies the unpacked folder over the
        /// install root and records one BoxUpdate row per package. It returns the running progress
        /// count.
        /// </summary>
        private int toUnzipFiles(List<string> FileZip)
        {
            string expDir = s045Root + "UpdateZip";
            // One timestamp, taken before any work starts, is used for every row inserted by this
            // call.
            string updateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            int index = 0;
            string itemName = "";
            List<string> oldVersions = new List<string>();
            List<string> newVersions = new List<string>();
            List<string> messages = new List<string>();
            XmlDocument winXml = new XmlDocument();
            // The grid file supplies three parallel lists; the zip at position index in FileZip is
            // recorded with the versions and message of the UPDATE row at that same position.
            winXml.Load(UpdateItemWinXml);
            XmlNodeList updateNodes = winXml.SelectNodes("//UPDATE");
            foreach (XmlNode node in updateNodes)
            {
                oldVersions.Add(node.SelectSingleNode("OLD_VERSION_NO").InnerText);
                newVersions.Add(node.SelectSingleNode("VERSION_NO").InnerText);
                messages.Add(node.SelectSingleNode("MSG").InnerText);
            }

            foreach (string zipPath in FileZip)
            {
                // A missing zip is only logged and reported, but index still advances, so later
                // zips stay paired with their own rows.
                if (File.Exists(zipPath))
                {
                    logger.Warn("解壓縮:" + zipPath + ",  to expDir:" + expDir + ",  更新模組.....");
                    // The zip path is built with backslashes in CheckZip, so the last piece after
                    // splitting on '\' is the file name.
                    string[] pathParts = zipPath.Split(new Char[] { '\\' });
                    count += 5;
                    backgroundWorker1.ReportProgress(count, "解壓縮檔案..." + pathParts[pathParts.Length - 1].ToString());
                    // Packages are unpacked into UpdateZip itself, beside the zip files, with an
                    // empty password string.
                    ZipLib.UnZip(zipPath, expDir, "");
                    // Only the first subdirectory of UpdateZip is copied; loose files unpacked at
                    // its top level are not.
                    string[] dirs = Directory.GetDirectories(expDir);
                    if (dirs.Length > 0)
                    {
                        logger.Warn("將解壓縮完的資料:" + expDir + ",  to s045Root:" + s045Root + ",  更新模組.....");
                        logger.Warn("===更新開始===");
                        CopyFolder(dirs[0], s045Root, FileZip);
                        logger.Warn("===更新完成===");
                        UpdateStatus("60");
                        // The folder deleted is UpdateZip\E-SET, so the next package starts with
                        // UpdateZip holding only zips only when each package unpacks into a top
                        // folder named E-SET.
                        System.IO.Directory.Delete(s045Root + "UpdateZip\\E-SET", true);
                    }
                    logger.Warn("紀錄更新LOG to DB,  更新紀錄.....");
                    // The zip's file name picks the item label: DOC, UP or ALL.
                    itemName = getItemName(pathParts[pathParts.Length - 1].ToString());
                    using (OleDbConnection conn = new OleDbConnection())
                    {
                        conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + s045Root + "\\edit.mdb";
                        try
                        {
                            // A new connection is made per package; the adapter receives it
                            // through SetOleDbConnection before inserting.
                            using (BoxUpdateTableAdapter adapter = new BoxUpdateTableAdapter())
                            {
                                adapter.SetOleDbConnection(conn);
                                adapter.Insert(itemName, oldVersions[index], newVersions[index], updateTime, messages[index]);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("紀錄更新LOG to DB,ERROR  更新紀錄....." + ex.StackTrace);
                            MessageBox.Show("Failed to connect to data source");
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
                else
                {
                    logger.Warn(zipPath + "模組不存在......");
                    backgroundWorker1.ReportProgress(count, zipPath + "模組不存在......");
                }
                // Incremented for found and missing zips alike, which keeps the position in step
                // with the version lists.
                index++;
            }
            return count;
        }

        /// <summary>
        /// Copies a tree recursively, overwriting files. A file that fails to copy is logged and
        /// ends the copy, and the update is reported failed.
        /// </summary>
        public void CopyFolder(string sourceFolder, string destFolder, List<string> FileZip)
        {
            // Missing destination folders are created level by level as the recursion descends, so
            // new subfolders in a package appear under the install root.
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }
            string[] files = Directory.GetFiles(sourceFolder);

            string[] folders = Directory.GetDirectories(sourceFolder);

            string[] filess = Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories);
            // The progress budget depends on how many zips there are: with more than one zip and
            // count below 50, folders may push count up to 45; otherwise up to 90. Example: count
            // 30 and 2 subfolders gives (45 - 30) / 3 = 5 per level.
            if (FileZip.Count > 1 && count < 50)
            {
                fileMaxPer = 45;
                updatePer = (45 - count) / (folders.Length + 1);
                // Integer division can give 0 once count nears the cap, so the step is held at 1
                // at least.
                if (updatePer < 1)
                {
                    updatePer = 1;
                }
            }
            else
            {
                fileMaxPer = 90;
                updatePer = (90 - count) / (folders.Length + 1);
                if (updatePer < 1)
                {
                    updatePer = 1;
                }
            }
            // Only the files directly in sourceFolder are copied here; subfolders are handled by
            // the recursive calls after the progress step.
            for (int i = 0; i < files.Length; i++)
            {
                string fileName = Path.GetFileName(files[i]);
                string destfile = Path.Combine(destFolder, fileName);

                try
                {
                    // Both status labels are updated through Invoke, so each file waits for the UI
                    // thread before it is copied.
                    UpdateUI("正在更新 :" + fileName);

                    logger.Info("正在更新=====>[" + fileName + "]");
                    UpdateUI2("正在更新資料夾:" + destFolder + "底下的檔案，剩餘" + (files.Length - i) + "/" + files.Length + "個檔案");

                    logger.Info("正在更新資料夾:=====>[" + destFolder + "](" + (files.Length - i) + "/" + files.Length + ")");
                    // Existing files are overwritten; a file still locked by a running process
                    // makes File.Copy throw.
                    File.Copy(files[i], destfile, true);
                }
                catch (Exception ex)
                {
                    logger.Error("更新檔案發生錯誤：[" + fileName + "]" + ex.Message + ex.StackTrace);
                    logger.Error("更新資料夾檔案發生錯誤：[" + destfile + "]" + ex.Message + ex.StackTrace);
                    // The rethrow ends the whole copy, so files after this one and in later
                    // subfolders are not copied; DoWork wraps the exception and reports failure.
                    throw;
                }
            }

            // One step per folder level, and only while count is below its cap.
            if (count < fileMaxPer)
            {
                count += updatePer;
                backgroundWorker1.ReportProgress(count, "");
            }

            // Each recursive call recomputes fileMaxPer and updatePer from the current count and
            // its own subfolder count, so steps shrink as count approaches the cap.
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest, FileZip);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The bar keeps its default 0–100 range, so every reported value
        /// must stay within it or setting Value throws.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int per = e.ProgressPercentage;
            progressBar1.Value = per;
            // Every ReportProgress call in this class passes a string, some of them empty, so
            // UserState is never null here.
            lbMsg.Text = e.UserState.ToString();
            lbMsg.Refresh();
            lbProgress.Text = "已完成" + per.ToString() + "%";
            lbProgress.Refresh();
        }

        /// <summary>
        /// The result and any error are not read; OK is enabled after both success and failure so
        /// the user can leave, and Stop is disabled.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnOK.Enabled = true;
            btnOK.Image = global::Updater.Properties.Resources.btnFin;
            btnStop.Enabled = false;
        }

        /// <summary>
        /// Labels a package by its file name: "DOC" is checked before "UP", so "DOC_UP.zip" gives
        /// DOC. The test is case-sensitive, so "update.zip" gives ALL.
        /// </summary>
        private string getItemName(string ItemName)
        {
            string V = "";
            if (ItemName.IndexOf("DOC") > -1)
            {
                V = "DOC";
            }
            else if (ItemName.IndexOf("UP") > -1)
            {
                V = "UP";
            }
            else
            {
                V = "ALL";
            }
            return V;
        }

        /// <summary>
        /// CancelAsync works only because the designer sets WorkerSupportsCancellation; it sets
        /// CancellationPending and does not stop the worker by itself.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// Handler shaped for WebClient.DownloadFileCompleted; the download's UserState is expected
        /// to hold the module name and must be non-null.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An error reports 100 percent together with the failure text, which fills the bar
                // to its end.
                backgroundWorker1.ReportProgress(100, e.UserState.ToString() + "模組下載發生錯誤執行終止。" + e.Error.Message);
                logger.Error(e.UserState.ToString() + "模組下載發生錯誤執行終止。" + e.Error.StackTrace);
            }
            else
            {
                string value = e.UserState.ToString() + "模組下載完成";
                UpdateUI(value);
            }
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Sizes use integer division by 1024, so 1536 bytes show as 1 KB; when the total is
            // unknown, WebClient reports -1 bytes, which shows as 0.
            string value = e.UserState.ToString() + "模組已下載" + (e.BytesReceived / 1024).ToString() + "/" + (e.TotalBytesToReceive / 1024).ToString() + "KB，已完成" + e.ProgressPercentage + "%";
            UpdateUI(value);
        }

        /// <summary>
        /// Signature shared by UpdateUI and UpdateUI2, so each can pass itself to Invoke.
        /// </summary>
        private delegate void UpdateUICallBack(string value);

        /// <summary>
        /// Called from the worker thread; Invoke runs the same method again on the UI thread and
        /// blocks the worker until lbMsg is set.
        /// </summary>
        private void UpdateUI(string value)
        {
            if (this.InvokeRequired)
            {
                UpdateUICallBack updateUI = UpdateUI;
                this.Invoke(updateUI, value);
            }
            else
            {
                lbMsg.Text = value;
            }
        }

        /// <summary>
        /// Same marshalling as UpdateUI, but for updatelabel, the wide label above the progress
        /// bar.
        /// </summary>
        private void UpdateUI2(string value)
        {
            if (this.InvokeRequired)
            {
                UpdateUICallBack updateUI2 = UpdateUI2;
                this.Invoke(updateUI2, value);
            }
            else
            {
                updatelabel.Text = value;
            }
        }



        /// <summary>
        /// Replaces the whole of Config\UpdateRecord.xml with a single FLOW value, so only the
        /// latest status survives; the Config folder must already exist under the install root.
        /// </summary>
        private void UpdateStatus(string Status)
        {
            string xmlResult = "<UPDATE><FLOW>" + Status + "</FLOW></UPDATE>";
            System.IO.File.WriteAllText(s045Root + @"Config\UpdateRecord.xml", xmlResult);
            logger.Info(string.Format("[更新FLOW]_更新狀態紀錄UpdateStatus=「{0}」", Status));
        }
        /// <summary>
        /// Carries only a message; the outer catch in DoWork looks at that text to choose between
        /// the hash-error report and the generic report.
        /// </summary>
        public class MyException : Exception
        {
            public MyException(string message)
                : base(message)
            {
            }
        }
    }


}
