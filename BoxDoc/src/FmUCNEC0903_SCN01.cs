/*
 * Downloads every issue-file record that is not yet marked successful, or a single record chosen
 * by id, through the SCNEC0901 web service, and saves each one as a PDF under issueDir. Load
 * checks the signer, fills docTable, adds two display columns, renders the list HTML and starts
 * the background worker. DoWork walks the rows on the worker thread and calls downloadIssueDoc for
 * each; a failure opens a retry dialog loop. The worker thread writes to docTable rows and to
 * msgList, and both HTML views are re-rendered through Invoke onto the UI thread. If WebView2
 * fails, a hidden WebBrowser is shown with the same HTML instead.
 */
using log4net;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using syvebex.s050.common.vo;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Util;

namespace BoxDoc
{
    public partial class FmUCNEC0903_SCN01 : Form
    {
        /// <summary>
        /// Used here only to log the stack traces of caught exceptions.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        private int qIssueFileID;

        private int successCount = 0;

        /// <summary>
        /// Set this and QIssueFileID before the form loads; Load reads them once to decide whether
        /// to query one record by id or all unfinished records of the signers.
        /// </summary>
        private bool isGetById = false;

        public bool IsGetById
        {
            get { return isGetById; }
            set { isGetById = value; }
        }

        public int QIssueFileID
        {
            get
            {
                return qIssueFileID;
            }

            set
            {
                qIssueFileID = value;
            }
        }

        /// <summary>
        /// The table templates hold end markers such as &lt;downloadListRowTMP&gt; and
        /// &lt;msgListRowTMP&gt;. Each insert replaces the marker with the new row followed by the
        /// marker again, so the marker stays last and rows pile up in order.
        /// </summary>
        private string listTableTmp;
        private string listRowTmp;
        private string msgTableTmp;
        private string msgRowTmp;

        /// <summary>
        /// A plain-text copy of every message with its time. It feeds the retry dialog and the text
        /// export.
        /// </summary>
        private StringBuilder msgBuilder = new StringBuilder();
        /// <summary>
        /// Load resets this to the empty message table, and AppendMsg then grows it by one row per
        /// message, so every render shows the whole log.
        /// </summary>
        string msgList;
        string imgErrorB64;
        string imgOKB64;
        /// <summary>
        /// Created in the constructor if missing. downloadIssueDoc resolves it with
        /// Path.GetFullPath, which also normalizes the mixed separators.
        /// </summary>
        private string issueDir = AppDomain.CurrentDomain.BaseDirectory + "/issueDir";

        /// <summary>
        /// Filled in Load. Its img64 and color columns are written on the worker thread and read by
        /// gentDownloadList.
        /// </summary>
        DataTable docTable;

        public FmUCNEC0903_SCN01()
        {
            InitializeComponent();

            listTableTmp =Properties.Resources.downloadListTableTMP;
            listRowTmp   =Properties.Resources.downloadListRowTMP;
            msgTableTmp  =Properties.Resources.msgListTableTMP;
            msgRowTmp    =Properties.Resources.msgListRowTMP;
            // The icons are encoded once, so each re-render of the list can embed them without
            // reading files.
            using (MemoryStream ms = new MemoryStream())
            {
                Bitmap bitmap = Properties.Resources.Error;
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                byte[] byteImage = ms.ToArray();
                imgErrorB64 = Convert.ToBase64String(byteImage); // Get Base64
            }
            using (MemoryStream ms = new MemoryStream())
            {
                Bitmap bitmap = Properties.Resources.OK;
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                byte[] byteImage = ms.ToArray();
                imgOKB64 = Convert.ToBase64String(byteImage); // Get Base64
            }
            if (!Directory.Exists(issueDir))
            {
                Directory.CreateDirectory(issueDir);
            }
            // Only the progress panel shows until RunWorkerCompleted swaps the two panels.
            panelStep2.Visible = false;
        }
        private void btnStop_Click(object sender, EventArgs e)
        {
            // The message is appended before CancelAsync because AppendMsg stops rendering once
            // cancellation is pending. CancelAsync only raises the flag; DoWork checks it at the
            // start of each row, so the row in progress still finishes.
            if (MessageBox.Show(this, "確認中止", "確認中止", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                AppendMsg("執行中斷......", "red");
                backgroundWorker1.CancelAsync();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void FmUCNEC0903_SCN01_Load(object sender, EventArgs e)
        {
            try
            {
                // If validation fails or throws, the form closes before any query runs or the
                // worker starts.
                if (!Signer.validate020Id())
                {
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.Message);
                Close();
                return;
            }

            msgList = msgTableTmp;

            using (BoxDocFileTableAdapter boxDocFileTableAdapter = new BoxDocFileTableAdapter())
            {
                if (isGetById)
                {
                    docTable = boxDocFileTableAdapter.GetDataByIssueFileID(qIssueFileID);
                }
                else
                {
                    // The login signer's id is added only if the signer set lacks it, so no id
                    // repeats in the IN list.
                    List<string> Qids = new List<string>(Signer.SignerSet.Keys);
                    if (!Qids.Contains(Signer.LoginSigner.Id))
                    {
                        Qids.Add(Signer.LoginSigner.Id);
                    }
                    // One placeholder per id: three ids give "?,?,?". OleDb binds "?" by position,
                    // so the values below are added in the same order as Qids.
                    string qids = "";
                    foreach (string id in Qids)
                    {
                        if (qids.Equals(""))
                        {
                            qids = qids + "?";
                        }
                        else
                        {
                            qids = qids + ",?";
                        }
                    }

                    // Jet OLE DB on edit.mdb, with |DataDirectory| resolved at run time.
                    string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\edit.mdb";

                    string query = @" SELECT          IssueFile.BOX_DOC_ID, BoxDoc.UID, BoxDoc.ISSUE_NO, BoxDoc.ISSUE_DATE, BoxDoc.APPLY_CASE_NO, 
                                            BoxDoc.ISSUE_TYPE, IssueFile.ID AS IssueFileID, IssueFile.FILE_NAME, IssueFile.ISSUE_TIME, 
                                            IssueFile.SUCCESS, IssueFile.FILE_TYPE
                                            FROM              (BoxDoc INNER JOIN  IssueFile ON BoxDoc.ID = IssueFile.BOX_DOC_ID)
                                            WHERE     BoxDoc.UID IN (" + qids + @" ) AND (IssueFile.SUCCESS <> true)  ";
                    {
                        OleDbDataAdapter adapter = new OleDbDataAdapter(query, connectionString);
                        foreach (string id in Qids)
                        {
                            adapter.SelectCommand.Parameters.AddWithValue("?", id);
                        }
                        if (docTable == null)
                        {
                            docTable = new DataTable();
                        }
                        adapter.Fill(docTable);
                    }
                }
            }
            // Both columns start as DBNull, which gentDownloadList renders as a plain file name
            // with no icon.
            docTable.Columns.Add(new DataColumn("img64", typeof(string)));
            docTable.Columns.Add(new DataColumn("color", typeof(string)));
            // The list is rendered once before the worker starts, so every pending file shows even
            // before its download begins.
            gentDownloadList();
            backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// Builds the whole list HTML from docTable and hands it to AddMsgList. It is called from
        /// Load on the UI thread and from the worker thread after each status change.
        /// </summary>
        private void gentDownloadList()
        {
            if (this.IsDisposed)
            {
                return;
            }
            string rowString;
            string tmp = listTableTmp;
            int row = 0;
            foreach (DataRow docRow in docTable.Rows)
            {
                rowString = listRowTmp;
                // Rows are numbered from 1 in table order, so the third row gets <rowNum> = 3.
                rowString = rowString.Replace("<rowNum>", (++row).ToString());
                rowString = rowString.Replace("<issueType>", docRow["ISSUE_TYPE"].ToString());
                rowString = rowString.Replace("<applyCaseNo>", docRow["APPLY_CASE_NO"].ToString());
                rowString = rowString.Replace("<issueNo>", docRow["ISSUE_NO"].ToString());

                // DBNull.ToString() gives "", so a row with no status yet takes the plain branch
                // below.
                string base64 = docRow["img64"]==null? "": docRow["img64"].ToString();
                string color  = docRow["color"] == null ? "" : docRow["color"].ToString();
                if (string.IsNullOrEmpty(base64))
                {
                    rowString = rowString.Replace("<fileName>", docRow["FILE_NAME"].ToString());
                }
                else
                {
                    string tmpString = docRow["FILE_NAME"].ToString();
                    // The color only applies when an icon is present; it wraps the file name in a
                    // font tag after the icon.
                    if (!string.IsNullOrEmpty(color))
                    {
                        tmpString = "<font  SIZE=2 color='" + color + "'>" + tmpString + "</font>";
                    }
                    string tmp2 = Properties.Resources.imgTMP;
                    tmp2 = tmp2.Replace("@base64@", base64);

                    tmpString = tmp2 + tmpString;
                    rowString = rowString.Replace("<fileName>", tmpString);
                }
                tmp = tmp.Replace("<downloadListRowTMP>", rowString + "<downloadListRowTMP>");
            }
            if (docTable != null)
            {
                // <RowCount> becomes the total number of rows, for example 8, not the number
                // finished.
                tmp = tmp.Replace("<RowCount>", docTable.Rows.Count.ToString());
            }
            // Rendering is skipped once the form is disposed or a cancel is pending, which keeps
            // Invoke away from a closing form.
            if (!this.IsDisposed && !backgroundWorker1.CancellationPending)
            {
                AddMsgList(tmp);
            }
        }
        private delegate void ShowDwnMessage(string sMessage);
        /// <summary>
        /// Called on the worker thread, it re-enters itself on the UI thread through Invoke and
        /// blocks until that call returns. On the UI thread it starts Web1 without waiting for it.
        /// </summary>
        private async void AddMsgList(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowDwnMessage(AddMsgList), msg);
            }
            else
            {
                Web1(msg);
            }
        }

        /// <summary>
        /// EnsureCoreWebView2Async sets up the control on the first call and returns quickly after
        /// that. If it or the navigation throws, the hidden webBrowser1, docked over the same
        /// panel, is shown with the HTML.
        /// </summary>
        private async Task Web1(string html)
        {
            // Webview2
            try
            {
                await webViewList.EnsureCoreWebView2Async(null);
                // show html
                webViewList.NavigateToString(html);
            }
            catch (Exception)
            {
                webBrowser1.Visible = true;
                webBrowser1.DocumentText = html;
            }
        }

        /// <summary>
        /// Runs on the worker thread. iCnt is a float so the ratio keeps its fraction: after 2 of 8
        /// rows, (2/8)*100 = 25.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            float iCnt = 0f;
            foreach (DataRow docRow in docTable.Rows)
            {
                // Each row gets its own service instance, configured and disposed within this loop
                // pass.
                BoxDoc.SCNEC0901Services.SCNEC0901Service service = new BoxDoc.SCNEC0901Services.SCNEC0901Service();
                using (service)
                {
                    if (Config.GetConfigInfo("ProxySetting").Equals("1"))
                    {
                        string ProxySettingID = Config.GetConfigInfo("ProxySettingID");
                        string ProxySettingPassword = Config.GetConfigInfo("ProxySettingPassword");
                        string ProxySettingDomain = Config.GetConfigInfo("ProxySettingDomain");
                        string ProxyAddresse = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");


                        service.Proxy = new WebProxy(new Uri(ProxyAddresse), true);
                        if (ProxySettingDomain.Length > 0)
                        {
                            service.Credentials = new NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);
                            service.Proxy.Credentials = new NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);
                        }
                        else if (ProxySettingDomain.Equals(""))
                        {
                            service.Credentials = new NetworkCredential(ProxySettingID, ProxySettingPassword);
                            service.Proxy.Credentials = new NetworkCredential(ProxySettingID, ProxySettingPassword);
                        }
                    }
                    // Cancellation is checked once per row, before the server is contacted.
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    try
                    {
                        // test() runs before each download. Any exception from it or from
                        // downloadIssueDoc goes to the retry handling below.
                        AppendMsg("正在與伺服器連接......", "");
                        service.test();
                        AppendMsg("伺服器連接成功......", "");
                        downloadIssueDoc(service, docRow);
                        iCnt++;
                        // Only rows that finish without throwing move the bar, and that includes
                        // rows the service reported as missing.
                        float fPercent = (iCnt / docTable.Rows.Count) * 100;
                        backgroundWorker1.ReportProgress((int)fPercent, docRow);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex.StackTrace);
                        AppendMsg("執行發生錯誤......" + ex.Message, "red");
                        // The row is marked red and the list re-rendered before the modal retry
                        // dialog opens.
                        docRow["img64"] = imgErrorB64;
                        docRow["color"] = "red";
                        gentDownloadList();
                        bool b = true;
                        while (b)
                        {
                            try
                            {
                                using (FmUCNEC0903_SCN02 form = new FmUCNEC0903_SCN02())
                                {
                                    form.CaseMsg = docRow["BOX_DOC_ID"].ToString() + "[" + docRow["ISSUE_TYPE"].ToString() + "]";
                                    form.ErrorMsg = ex.Message;
                                    form.DownloadMsg = msgBuilder.ToString();
                                    DialogResult res = form.ShowDialog();
                                    // Retry repeats the connection test and the download and
                                    // leaves the loop on success. Cancel requests cancellation and
                                    // returns from DoWork, which skips all remaining rows. Any
                                    // other result keeps b true, so the dialog opens again.
                                    if (res == DialogResult.Retry)
                                    {
                                        AppendMsg("正在與伺服器連接......", "");
                                        service.test();
                                        AppendMsg("伺服器連接成功......", "");
                                        downloadIssueDoc(service, docRow);
                                        iCnt++;
                                        b = false;
                                        float fPercent = (iCnt / docTable.Rows.Count) * 100;
                                        backgroundWorker1.ReportProgress((int)fPercent, docRow);
                                    }
                                    else if (res == DialogResult.Cancel)
                                    {
                                        b = false;
                                        backgroundWorker1.CancelAsync();
                                        return;
                                    }
                                }
                            }
                            catch(Exception ex2)
                            { 
                                // A failed retry marks the row red again and the loop reopens the
                                // dialog. That dialog still shows the first exception's message,
                                // because ErrorMsg reads ex, not ex2.
                                _logger.Error(ex2.StackTrace);
                                AppendMsg("執行發生錯誤......" + ex2.Message, "red");
                                docRow["img64"] = imgErrorB64;
                                docRow["color"] = "red";
                                gentDownloadList();
                            }
                        }
                    }
                }
            }
        }

        private void downloadIssueDoc(BoxDoc.SCNEC0901Services.SCNEC0901Service service, DataRow row)
        {
            string issueNo = row["ISSUE_NO"].ToString();
            string applyCaseNo = row["APPLY_CASE_NO"].ToString();
            string fileType = row["FILE_TYPE"].ToString();
            string fileName = row["FILE_NAME"].ToString();
            string uid = row["UID"].ToString();
            // ".pdf" is appended unless ".PDF" appears after the first character in any case:
            // "a.pdf" is kept and "report" becomes "report.pdf".
            fileName = fileName.ToUpper().IndexOf(".PDF") > 0 ? fileName : fileName + ".pdf";
            // Both casts need int column values; anything else throws into DoWork's retry
            // handling.
            int issueFileId = (int)row["IssueFileID"];
            int boxDocId = (int)row["BOX_DOC_ID"];
            // The issue folder must be the root or lie inside it, and the file must lie inside the
            // issue folder, or the method throws. For example, fileName "..\B.pdf" resolves to
            // root\B.pdf, which is outside root\A1, and is rejected.
            string issueRoot = Path.GetFullPath(issueDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string downloadDir = Path.GetFullPath(Path.Combine(issueRoot, issueNo)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string downloadFilePath = Path.GetFullPath(Path.Combine(downloadDir, fileName));
            if (!(string.Equals(downloadDir, issueRoot, StringComparison.OrdinalIgnoreCase) || IsUnderDirectory(issueRoot, downloadDir))
                || !IsUnderDirectory(downloadDir, downloadFilePath))
            {
                throw new InvalidOperationException(issueNo + " 文件 [" + fileName + "]路徑無效!!");
            }
            string downloadFileName = downloadDir + Path.DirectorySeparatorChar;
            
            using (IssueFileTableAdapter issueFileTableAdapter = new IssueFileTableAdapter())
            {
                try
                {
                    // 再次驗證簽核單位代號
                    if (!Signer.validate020Id())
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex.StackTrace);
                    System.Windows.Forms.MessageBox.Show(ex.Message, ex.Message);
                    return;
                }
                BoxDoc.SCNEC0901Services.DMDoc docResult = service.downloadIssueDoc(uid, applyCaseNo, issueNo, "", fileType);
                if (docResult != null && docResult.success)
                {
                    // The record is written after the content is decoded and saved. SUCCESS is
                    // true only for non-empty content, and if decoding or writing throws, the
                    // record is not updated.
                    byte[] rvBytes = Convert.FromBase64String(docResult.fileContent);
                    if (!Directory.Exists(downloadFileName))
                    {
                        Directory.CreateDirectory(downloadFileName);
                    }
                    if (docResult.fileContent.Length > 0)
                    {
                        File.WriteAllBytes(downloadFilePath, rvBytes);
                        AppendMsg(issueNo + " 文件 [" + fileName + "]下載完成!!", "");
                        row["img64"] = imgOKB64;
                    }
                    else
                    {
                        AppendMsg(issueNo + " 文件 [" + fileName + "]為空!!", "");
                        row["img64"] = imgErrorB64;
                        row["color"] = "red";
                    }
                    // The timestamp is stored as text in "yyyy/MM/dd HH:mm:ss" form, and both ids
                    // pick out the record.
                    issueFileTableAdapter.UpdateQueryById(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), (docResult.fileContent.Length > 0), issueFileId, boxDocId);
                    gentDownloadList();
                    // The count also grows for empty content, since the service reported success.
                    // The label is set through Invoke because this runs on the worker thread.
                    successCount++;
                    if (!this.IsDisposed && !backgroundWorker1.CancellationPending)
                    {
                        this.Invoke((MethodInvoker)(() => lbfileCount.Text = successCount.ToString()));
                    }
                }
                else
                {
                    // A null or unsuccessful reply is recorded as not successful with a timestamp.
                    // No exception is thrown, so no retry dialog opens for it.
                    issueFileTableAdapter.UpdateQueryById(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), false, issueFileId, boxDocId);
                    AppendMsg(issueNo + " 文件 [" + fileName + "]無此檔案!!", "red");
                    row["img64"] = imgErrorB64;
                    row["color"] = "red";
                    gentDownloadList();
                }
            }
        }

        /// <summary>
        /// A separator is appended to the base first, so "C:\issue" does not match "C:\issue2\x".
        /// The match ignores case, and the base path itself does not count as under itself.
        /// </summary>
        private static bool IsUnderDirectory(string baseDir, string fullPath)
        {
            string root = baseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The time is appended right after the message text, with no space, in both the plain log
        /// and the HTML row. This is called from both threads, and each call re-renders the full
        /// msgList.
        /// </summary>
        private void AppendMsg(string msg, string color)
        {
            string colorS = "";
            string colorE = "";
            if (!string.IsNullOrEmpty(color))
            {
                colorS = "<font  SIZE=2 color='" + color + "'>";
                colorE = "</font>";
            }
            string sysTime = DateTime.Now.ToLongTimeString();
            msgBuilder.AppendLine(msg + sysTime);
            msg = msgRowTmp.Replace("<Msg>", colorS + msg + sysTime + colorE);
            msgList = msgList.Replace("<msgListRowTMP>", msg + "<msgListRowTMP>");

            // Once cancellation is pending, messages are still recorded in msgBuilder and msgList
            // but are no longer shown.
            if (!this.IsDisposed && !backgroundWorker1.CancellationPending)
            {
                AddMsg(msgList);
            }
        }

        private delegate void ShowDwnDetial(string sMessage);
        /// <summary>
        /// Same pattern as AddMsgList: the worker thread waits on Invoke, and the UI thread starts
        /// Web2.
        /// </summary>
        private void AddMsg(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowDwnDetial(AddMsg), msg);
                return;
            }
            Web2(msg);
        }

        /// <summary>
        /// Falls back to webBrowser2 in the detail panel, the same way Web1 does for the list.
        /// </summary>
        private async Task Web2(string html)
        {
            try
            {
                // Webview2
                await webViewDetail.EnsureCoreWebView2Async(null);
                // show html
                webViewDetail.NavigateToString(html);
            }
            catch (Exception)
            {
                this.webBrowser2.Visible = true;
                webBrowser2.DocumentText = html;
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                DataRow row = (DataRow)e.UserState;
                string issueNo = row["ISSUE_NO"].ToString();
                string applyCaseNo = row["APPLY_CASE_NO"].ToString();
                string fileType = row["FILE_TYPE"].ToString();
                string fileName = row["FILE_NAME"].ToString();
            }
            // The percentage was truncated to int in DoWork, which stays within the bar's default
            // range of 0 to 100.
            progressBar1.Value = e.ProgressPercentage;
            lbprogress.Text = e.ProgressPercentage.ToString();
        }

        /// <summary>
        /// Runs on the UI thread however DoWork ended; it shows 100 and the finished panel without
        /// checking e.Cancelled or e.Error.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lbprogress.Text = "100";
            progressBar1.Value = 100;
            this.panelStep2.Visible = true;
            this.panelStep1.Visible = false;
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Saves the plain-text message log as UTF-8 to the chosen .txt file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog1.FileName;
                File.WriteAllText(fileName, msgBuilder.ToString(), Encoding.UTF8);
            }
        }

        private void btnUCNEC0901_SCN01_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void FmUCNEC0903_SCN01_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only cancellation is requested; the current row finishes, and the IsDisposed and
            // CancellationPending checks stop further rendering.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
        }
    }
}
