/*
 * A pop-up form for one case's received or issued document. It lists that document's files and
 * downloads or opens any file the user clicks. The caller sets the string properties before
 * showing the form. Load copies them into the header labels and calls Query, which starts an
 * asynchronous paging query on the received-document or issued-document web service, chosen by
 * DataType. The matching completed handler turns the result into rows of queryTable and binds the
 * grid to them. A click on a cell starts backgroundWorker1, which reads the current row and opens
 * a cached copy of the file or downloads it into a folder under the application directory.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using BoxDoc.SCNEC0901Services;
using BoxDoc.SCNEC1001Services;
using DalvaTec;
using syvebex.s050.common.vo;
using log4net;

namespace CaseReview
{
    public partial class FmCaseReview1002_SCN01 : Form
    {
        /// <summary>
        /// Shared by every instance of this form. It records stack traces from failed queries and
        /// failed result handling.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        public FmCaseReview1002_SCN01()
        {
            InitializeComponent();

            //解決The request was aborted: Could not create SSL/TLS secure channel
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The grid's columns bind to these names through their DataPropertyName values:
            // FILE_TYPE, FILE_NAME, OBJECT_ID and ID, with DOC_NO shown through the hidden
            // gvRDC_DOC_ID column. TYPE_NAME is filled but has no grid column. Every column is
            // untyped and therefore holds strings, which matters for the sort in the handlers.
            queryTable = new DataTable();
            queryTable.Columns.Add("FILE_TYPE");
            queryTable.Columns.Add("FILE_NAME");
            queryTable.Columns.Add("OBJECT_ID");
            queryTable.Columns.Add("DOC_NO");
            queryTable.Columns.Add("TYPE_NAME");
            queryTable.Columns.Add("ID");
        }
        #region 屬性
        string docDate = string.Empty;
        public string DocDate
        {
            get { return this.docDate; }
            set { this.docDate = value; }
        }
        /// <summary>
        /// Query compares this value exactly with "收文" and "發文". Any other value, including the
        /// empty default, makes Query do nothing, so the grid stays empty.
        /// </summary>
        string dataType = string.Empty;
        public string DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }
        /// <summary>
        /// Sent to both query services as the document number to look up, and shown in
        /// lbRDC_DOC_ID.
        /// </summary>
        string docNo = string.Empty;
        public string DocNo
        {
            get { return this.docNo; }
            set { this.docNo = value; }
        }
        /// <summary>
        /// Shown in lbAPPLY_CASE_NO, and passed as the application number when an issued document
        /// is downloaded.
        /// </summary>
        string applNo = string.Empty;
        public string ApplNo
        {
            get { return this.applNo; }
            set { this.applNo = value; }
        }
        /// <summary>
        /// Despite its name, this is displayed in the case-reason label; the completed handlers use
        /// their own local typeName.
        /// </summary>
        string typeName = string.Empty;
        public string TypeName
        {
            get { return this.typeName; }
            set { this.typeName = value; }
        }
        string caseChiName = string.Empty;
        public string CaseChiName
        {
            get { return this.caseChiName; }
            set { this.caseChiName = value; }
        }
        /// <summary>
        /// 申請案ID
        /// </summary>
        public int RdcDocID
        {
            get { return this.rdcDocID; }
            set { this.rdcDocID = value; }
        }
        private int rdcDocID;
        private DalvaTec.DB.edit.RdcDocDataTable rdcDocTable;
        private DalvaTec.DB.edit.RdcDocFileDataTable rdcDocFileTable;

        private System.Data.DataTable queryTable;
        /// <summary>
        /// Downloaded received-document files are cached here in one subfolder per document ID, so
        /// a second click on the same file opens the saved copy instead of calling the service.
        /// </summary>
        private String rdcDir = AppDomain.CurrentDomain.BaseDirectory + "/RdcDocDir";
        /// <summary>
        /// Issued-document downloads are cached the same way here, in one subfolder per issue
        /// number.
        /// </summary>
        private String issueDir = AppDomain.CurrentDomain.BaseDirectory + "/issueDir";
        
        #endregion




        /// <summary>
        /// 收發文GW接口 查詢
        /// </summary>
        private void Query()
        {
            // Empty start and end dates are passed unchanged to the service. With offset 0 and a
            // count argument of 100, the call asks for the first page only.
            string queryStartDate = "";
            string queryEndDate = "";
            int queryMaxCount = 100;
            int offset = 0;

            if ("收文".Equals(this.dataType))
            {
                try
                {
                    using (SCNEC1001Service service = new SCNEC1001Service())
                    {
                        // Timeout is in milliseconds, so each call may take up to 60 seconds.
                        service.Timeout = 60000;

                        if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                        {
                            string proxyID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                            string proxyPw = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                            string proxyDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                            string proxyUrlAddress = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                            System.Net.WebProxy myProxy = new System.Net.WebProxy(new Uri(proxyUrlAddress), true);
                            service.Proxy = myProxy;

                            if (proxyDomain.Length > 0)
                            {
                                service.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                                service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                            }
                            else if (proxyDomain.Equals(""))
                            {
                                service.Credentials = new NetworkCredential(proxyID, proxyPw);
                                service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw);
                            }
                        }

                        // The handler is attached before the async call starts, so the result
                        // cannot arrive unobserved. The call returns at once; the completed event
                        // delivers the data later, and that handler closes the waiting form shown
                        // next.
                        service.queryPagingRdcDocCompleted += new queryPagingRdcDocCompletedEventHandler(service_queryPagingRdcDocCompleted);
                        service.queryPagingRdcDocAsync(Signer.LoginSigner.Id, this.docNo, queryStartDate, queryEndDate, "", queryMaxCount, true, offset, true);
                        WaitingForm.ShowForm("");
                    }
                }
                catch (Exception ex)
                {
                    // Only failures raised while the call is being set up or started reach here.
                    // Failures of the remote call itself arrive later through e.Error in the
                    // completed handler.
                    MessageBox.Show(ex.Message, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if ("發文".Equals(this.dataType))
            {
                try
                {
                    using (SCNEC0901Service service = new SCNEC0901Service())
                    {
                        service.Timeout = 60000;

                        if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                        {
                            string proxyID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                            string proxyPw = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                            string proxyDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                            string proxyUrlAddress = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                            System.Net.WebProxy myProxy = new System.Net.WebProxy(new Uri(proxyUrlAddress), true);
                            service.Proxy = myProxy;

                            if (proxyDomain.Length > 0)
                            {
                                service.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                                service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                            }
                            else if (proxyDomain.Equals(""))
                            {
                                service.Credentials = new NetworkCredential(proxyID, proxyPw);
                                service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw);
                            }
                        }

                        // The issued-document branch mirrors the received-document branch, with a
                        // different service, event and handler.
                        service.queryPagingIssueDocCompleted += new queryPagingIssueDocCompletedEventHandler(service_queryPagingIssueDocCompleted);
                        service.queryPagingIssueDocAsync(Signer.LoginSigner.Id, this.docNo, queryStartDate, queryEndDate, "", queryMaxCount, true, offset, true);
                        WaitingForm.ShowForm("");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// 收文查詢
        /// </summary>
        private void service_queryPagingRdcDocCompleted(object sender, queryPagingRdcDocCompletedEventArgs e)
        {
            try
            {
                // The trace is logged before anything else, so an error is recorded even when the
                // form has already been closed and the method returns below.
                if (e.Error != null)
                {
                    _logger.Error(e.Error.StackTrace);
                }
                // The waiting form is closed before the disposal and cancel checks, so it never
                // stays open after the call ends.
                WaitingForm.CloseForm();

                if (IsDisposed)
                    return;

                if (e.Cancelled)
                    return;

                if (e.Error != null)
                    MessageBox.Show(this, e.Error.Message);

                // The catch at the end unwraps InnerException, so when the failure comes wrapped,
                // the underlying message is the one shown.
                QueryRdcDoc data = e.Result;

                // Results from an earlier run are cleared first, so a null or zero-count result
                // leaves the table empty rather than stale.
                queryTable.Clear();
                if (data == null || data.queryRowCount == 0)
                {
                    MessageBox.Show(this, "查無資料", "查無資料", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (BoxDoc.SCNEC1001Services.RdcDoc i in data.rdcDocList)
                {
                    // typeName is reset for every RdcDoc and then changed by each inner loop. For
                    // example, a document with an application file, two specification files and
                    // one attachment adds four rows, labelled application, specification,
                    // specification and attach.
                    string typeName = "application";
                    if (i != null)
                    {
                        if (i.applicationDoc != null)
                        {
                            System.Data.DataRow bDataRow = queryTable.NewRow();
                            bDataRow["FILE_TYPE"] = "收文";
                            // Backslashes and slashes become their full-width forms (＼ and ／). The
                            // name is later appended to a folder path, so this keeps it a single
                            // file name instead of a nested path.
                            bDataRow["FILE_NAME"] = i.applicationDoc.fileName.Replace("\\", "＼").Replace("/", "／");
                            bDataRow["OBJECT_ID"] = i.applicationDoc.objectId;
                            bDataRow["DOC_NO"] = i.applicationDoc.rdcDocId;
                            bDataRow["TYPE_NAME"] = typeName;
                            // A fresh GUID gives each row its own ID, even when several files
                            // share one DOC_NO.
                            bDataRow["ID"] = Guid.NewGuid().ToString();
                            queryTable.Rows.Add(bDataRow);
                        }

                        foreach (DMRdcDoc j in i.specificationDocList)
                        {
                            typeName = "specification";
                            if (j != null)
                            {
                                System.Data.DataRow bDataRow = queryTable.NewRow();
                                bDataRow["FILE_TYPE"] = "收文";
                                bDataRow["FILE_NAME"] = j.fileName.Replace("\\", "＼").Replace("/", "／");
                                bDataRow["OBJECT_ID"] = j.objectId;
                                bDataRow["DOC_NO"] = j.rdcDocId;
                                bDataRow["TYPE_NAME"] = typeName;
                                bDataRow["ID"] = Guid.NewGuid().ToString();
                                queryTable.Rows.Add(bDataRow);
                            }
                        }

                        foreach (DMRdcDoc m in i.attachDocList)
                        {
                            typeName = "attach";
                            if (m != null)
                            {
                                System.Data.DataRow bDataRow = queryTable.NewRow();
                                bDataRow["FILE_TYPE"] = "收文";
                                bDataRow["FILE_NAME"] = m.fileName.Replace("\\", "＼").Replace("/", "／");
                                bDataRow["OBJECT_ID"] = m.objectId;
                                bDataRow["DOC_NO"] = m.rdcDocId;
                                bDataRow["TYPE_NAME"] = typeName;
                                bDataRow["ID"] = Guid.NewGuid().ToString();
                                queryTable.Rows.Add(bDataRow);
                            }
                        }
                    }
                }

                DataView resultsDataView = queryTable.DefaultView;
                // DOC_NO is a string column, so the sort is by text: in descending order "9" comes
                // before "10". Binding to DefaultView keeps the sort applied to queryTable's rows.
                resultsDataView.Sort = "DOC_NO DESC";
                dataGridView1.DataSource = resultsDataView;
            }
            catch (Exception exp)
            {
                _logger.Error(exp.StackTrace);
                MessageBox.Show((exp.InnerException ?? exp).Message, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 發文查詢
        /// </summary>
        private void service_queryPagingIssueDocCompleted(object sender, queryPagingIssueDocCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    _logger.Error(e.Error.StackTrace);
                }
                WaitingForm.CloseForm();

                if (IsDisposed)
                    return;

                if (e.Cancelled)
                    return;

                if (e.Error != null)
                    MessageBox.Show(this, e.Error.Message);

                BoxDoc.SCNEC0901Services.QueryIssueDoc data = e.Result;
                queryTable.Clear();

                if (data == null || data.queryRowCount == 0)
                {
                    MessageBox.Show(this, "查無資料", "查無資料", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each issued document yields one row for its main file, named from issueTypeC
                // plus ".pdf", followed by one row per enclosure.
                foreach (BoxDoc.SCNEC0901Services.IssueDoc i in data.issueDoc)
                {
                    if (i != null)
                    {
                        string typeName = "issuedoc";
                        string enclosureName = i.issueTypeC + ".pdf";
                        string issueNo = i.issueNo;
                        System.Data.DataRow bDataRow = queryTable.NewRow();
                        bDataRow["FILE_TYPE"] = "發文";
                        bDataRow["FILE_NAME"] = enclosureName.Replace("\\", "＼").Replace("/", "／");
                        // Issued files are downloaded by issue number and file type, not by object
                        // ID, so this column stays empty for them.
                        bDataRow["OBJECT_ID"] = "";
                        bDataRow["DOC_NO"] = issueNo;
                        bDataRow["TYPE_NAME"] = typeName;
                        bDataRow["ID"] = Guid.NewGuid().ToString();
                        queryTable.Rows.Add(bDataRow);

                        foreach (Dt090PatentIssueEnclosure j in i.enclosures)
                        {
                            typeName = "enclosure";
                            if (j != null)
                            {
                                enclosureName = j.enclosureName;
                                // Each enclosure row takes its own issueNo, which may differ from
                                // the parent's. The enclosure is then downloaded from the folder
                                // for that number.
                                issueNo = j.issueNo;
                                System.Data.DataRow bDataRow2 = queryTable.NewRow();
                                bDataRow2["FILE_TYPE"] = "發文";
                                bDataRow2["FILE_NAME"] = enclosureName.Replace("\\", "＼").Replace("/", "／");
                                bDataRow2["OBJECT_ID"] = "";
                                bDataRow2["DOC_NO"] = issueNo;
                                bDataRow2["TYPE_NAME"] = typeName;
                                bDataRow2["ID"] = Guid.NewGuid().ToString();
                                queryTable.Rows.Add(bDataRow2);
                            }
                        }
                    }
                }

                DataView resultsDataView = queryTable.DefaultView;
                resultsDataView.Sort = "DOC_NO DESC";
                dataGridView1.DataSource = resultsDataView;
            }
            catch (Exception exp)
            {
                _logger.Error(exp.StackTrace);
                MessageBox.Show((exp.InnerException ?? exp).Message, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// The properties must be set before the form is shown, because they are copied into the
        /// labels here and Query reads DataType and DocNo right after.
        /// </summary>
        private void FmUCNEC1002_SCN03_Load(object sender, EventArgs e)
        {
            this.lbRDC_DOC_ID.Text = this.docNo;
            this.lbAPPLY_CASE_NO.Text = this.applNo;
            this.lbRDC_DATE_TIME.Text = this.docDate;
            this.lbCASE_CHI_NAME.Text = this.caseChiName;
            this.lbCASE_REASON.Text = this.typeName;
            Query();
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void btnUCNEC1002_SCN01_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form that was shown modally, and the caller receives
            // OK.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 檔案超連結
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The download runs off the UI thread. A click while an earlier download is still
            // running is ignored.
            if (backgroundWorker1.IsBusy)
                return;
            // The worker does not receive the clicked cell. DoWork reads dataGridView1.CurrentCell
            // itself, and the click normally makes that cell current.
            backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// 下載收文檔案
        /// </summary>
        private void downloadRdcDoc(string rdc_doc_id, string object_id, string file_name)
        {
            // The path is the cache folder, then the document ID, then the file name. For example,
            // ID "A1" and "x.pdf" give BaseDirectory + "/RdcDocDir/A1/x.pdf".
            string save_path = this.rdcDir + "/" + rdc_doc_id + "/";

            if (File.Exists(save_path + file_name))
            {
                // Process.Start with a file path asks the shell to open the file in its associated
                // application. A cached file is opened without any service call.
                System.Diagnostics.Process.Start(save_path + file_name);
                return;
            }

            using (BoxDoc.SCNEC1001Services.SCNEC1001Service service = new BoxDoc.SCNEC1001Services.SCNEC1001Service())
            {
                if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                {
                    string proxyID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                    string proxyPw = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                    string proxyDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                    string proxyUrlAddress = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                    System.Net.WebProxy myProxy = new System.Net.WebProxy(new Uri(proxyUrlAddress), true);
                    service.Proxy = myProxy;

                    if (proxyDomain.Length > 0)
                    {
                        service.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                        service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                    }
                    else if (proxyDomain.Equals(""))
                    {
                        service.Credentials = new NetworkCredential(proxyID, proxyPw);
                        service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw);
                    }
                }

                // This is a blocking call, made on the worker thread that runs DoWork. The
                // document is identified by the logged-in signer, the document ID and the object
                // ID from the hidden grid column.
                BoxDoc.SCNEC1001Services.DMDoc dMDoc = service.downloadRdcDoc(Signer.LoginSigner.Id, rdc_doc_id, object_id);

                // Nothing is saved or opened when the service returns null or success is false,
                // and the user gets no message in that case.
                if (dMDoc != null && dMDoc.success == true)
                {
                    if (!Directory.Exists(save_path))
                    {
                        Directory.CreateDirectory(save_path);
                    }

                    byte[] result = Convert.FromBase64String(dMDoc.fileContent);
                    // Only a non-empty content string is written and opened; empty content leaves
                    // no file. WriteAllBytes replaces any file already at that path.
                    if (dMDoc.fileContent.Length > 0)
                    {
                        File.WriteAllBytes(save_path + file_name, result);

                        if(File.Exists(save_path + file_name))
                        {
                            System.Diagnostics.Process.Start(save_path + file_name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 下載發文檔案
        /// </summary>
        private void downloadIssueDoc(string issue_no, string file_type, string file_name)
        {
            // Adds ".pdf" unless ".PDF" appears after the first character, ignoring case. For
            // example, "notice.Pdf" stays as it is, while "notice" becomes "notice.pdf". This lets
            // the cache check below match the file written by the same code.
            file_name = (file_name.ToUpper().IndexOf(".PDF") > 0) ? file_name : file_name + ".pdf";
            string save_path = this.issueDir + "/" + issue_no + "/";

            if (File.Exists(save_path + file_name))
            {
                System.Diagnostics.Process.Start(save_path + file_name);
                return;
            }

            using (BoxDoc.SCNEC0901Services.SCNEC0901Service service = new BoxDoc.SCNEC0901Services.SCNEC0901Service())
            {
                if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                {
                    string proxyID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                    string proxyPw = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                    string proxyDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                    string proxyUrlAddress = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                    System.Net.WebProxy myProxy = new System.Net.WebProxy(new Uri(proxyUrlAddress), true);
                    service.Proxy = myProxy;

                    if (proxyDomain.Length > 0)
                    {
                        service.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                        service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw, proxyDomain);
                    }
                    else if (proxyDomain.Equals(""))
                    {
                        service.Credentials = new NetworkCredential(proxyID, proxyPw);
                        service.Proxy.Credentials = new NetworkCredential(proxyID, proxyPw);
                    }
                }

                // file_type is always "發文" here, because DoWork calls this method only for that
                // FILE_TYPE. The request pairs the form's application number with the row's issue
                // number.
                BoxDoc.SCNEC0901Services.DMDoc dMDoc = service.downloadIssueDoc(Signer.LoginSigner.Id, this.applNo, issue_no, "", file_type);

                if (dMDoc != null && dMDoc.success == true)
                {
                    if (!Directory.Exists(save_path))
                    {
                        Directory.CreateDirectory(save_path);
                    }

                    byte[] result = Convert.FromBase64String(dMDoc.fileContent);
                    if (dMDoc.fileContent.Length > 0)
                    {
                        File.WriteAllBytes(save_path + file_name, result);

                        if (File.Exists(save_path + file_name))
                        {
                            System.Diagnostics.Process.Start(save_path + file_name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread started by the grid's click handler. Because the cells are
        /// looked up by column name, renaming a grid column in the designer breaks these lookups.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            DataGridViewCell cell = this.dataGridView1.CurrentCell;
            DataGridViewRow row = cell.OwningRow;
            // gvRDC_DOC_ID is bound to DOC_NO, so this holds the received-document ID for received
            // files and the issue number for issued ones.
            string docID = row.Cells["gvRDC_DOC_ID"].Value.ToString();
            string fileName = row.Cells["gvFILE_NAME"].Value.ToString();
            string fileType = row.Cells["gvFILE_TYPE"].Value.ToString();
            string objectID = row.Cells["gvOBJECT_ID"].Value.ToString();

            // FILE_TYPE selects the service: "收文" rows are fetched by document and object ID, and
            // "發文" rows by issue number. Any other value downloads nothing.
            if (fileType.Equals("收文"))
            {
                downloadRdcDoc(docID, objectID, fileName);
            }
            else if (fileType.Equals("發文"))
            {
                downloadIssueDoc(docID, fileType, fileName);
            }
        }
    }
}
