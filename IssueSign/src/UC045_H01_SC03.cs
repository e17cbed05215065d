/*
 * Downloads and signs for electronic documents listed in a caller-supplied DataTable, showing
 * progress in two HTML views: one lists the documents and one logs messages. On load the form adds
 * result columns to DocTable, renders the list and starts a BackgroundWorker. DoWork handles the
 * rows one at a time through GetElecIssueDoc, which requests each document, signs every file hash,
 * asks the server to sign it off and then calls downloadIssueDoc to save the files, the local
 * database rows and the server's download time. Failures are written to the local failure table by
 * saveErrorMessage and reported back through Err2Server, which also removes any partial local
 * data. The worker and UI threads share successCount, errorFailNo, procStop, checkStop, tempPath
 * and the message HTML, and DocTable must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using log4net;
using DalvaTec.DB.Dto;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.DB.Response;
using DalvaTec.Service;
using DalvaTec.Util;
using syvebex.s050.common.vo;
using IssueSign.Properties;
using IssueSign.UC045H01Service;
using IssueSign.UC045H03Service;
using IssueSign.util;

namespace IssueSign
{
    public class UC045_H01_SC03 : Form
    {
        /// <summary>
        /// One logger named "AppLogger" serves every instance; all progress messages, request and
        /// reply XML and failures go through it.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        private int qIssueFileID;

        /// <summary>
        /// Raised only on the success branch of GetElecIssueDoc. showFailNo derives the failure
        /// count as rows minus this value, so it must be bumped exactly once per downloaded
        /// document.
        /// </summary>
        private int successCount;

        /// <summary>
        /// Collects the issue numbers of failed documents in saveErrorMessage, joined by '、'. For
        /// example, failures on A and then B leave "[A]、[B]". showFailNo shows it only when it is
        /// non-empty.
        /// </summary>
        private string errorFailNo = "";

        /// <summary>
        /// Holds the current document's Temp folder (issueNoDir\Temp), set in downloadIssueDoc
        /// before its file loop and read by DwnIssue, checkStopFlow, CheckToMerge and
        /// ClearTempFiles. It is overwritten for each document.
        /// </summary>
        private string tempPath = "";

        private bool isGetById;

        /// <summary>
        /// The four templates come from resources. Each table template carries a placeholder tag
        /// that gentDownloadList and AppendMsg keep replacing with a new row followed by the same
        /// tag, so that rows accumulate in order.
        /// </summary>
        private string listTableTmp;

        private string listRowTmp;

        private string msgTableTmp;

        private string msgRowTmp;

        /// <summary>
        /// Receives a plain-text copy of every AppendMsg message with the time appended, alongside
        /// the HTML version kept in msgList.
        /// </summary>
        private StringBuilder msgBuilder = new StringBuilder();

        /// <summary>
        /// Root folder for downloaded documents under the application base directory. The
        /// constructor creates it, and every case folder and file path must resolve strictly inside
        /// it (see IsInsideDirectory).
        /// </summary>
        private string elecIssueDir = AppDomain.CurrentDomain.BaseDirectory + "elecIssueDir";

        private IssueSignUtil obj = new IssueSignUtil();

        /// <summary>
        /// Scratch value overwritten for each row in gentDownloadList; it holds that row's status
        /// icon as base64.
        /// </summary>
        private string img64 = "";

        /// <summary>
        /// The whole message page HTML. It starts as the empty table template in Load and grows by
        /// one row per AppendMsg, then is pushed in full to the detail view each time.
        /// </summary>
        private string msgList;

        /// <summary>
        /// PNG icons encoded as base64 by the constructor. Storing one of them in a row's img64
        /// column makes gentDownloadList show that icon next to the document.
        /// </summary>
        private string imgErrorB64;

        private string imgOKB64;

        private string serverDownloadInfoXml;

        private string errMsg;

        /// <summary>
        /// Set only by showFailNo at the end of DoWork. It is read by RunWorkerCompleted and the
        /// finish button, so it stays 0 until the worker has gone through the rows.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// Set by the stop button and never reset. checkStopFlow throws when it is set,
        /// getDownloadTime stops retrying, and downloadIssueDoc's catch uses it to report a user
        /// stop to the server.
        /// </summary>
        private bool procStop;

        /// <summary>
        /// Cleared at the start of each row and set once signing has succeeded and file download
        /// begins. While it is false the stop button closes the dialog at once; after that,
        /// stopping is left to the download path.
        /// </summary>
        private bool checkStop;

        /// <summary>
        /// Supplied by the caller through DocTable. It must already hold issueNo, issueDate,
        /// TermEndDate, rcvSn, signerId, serialNumber and caseType columns. Load then adds the
        /// upper-case result columns plus img64 and color.
        /// </summary>
        private DataTable docTable;

        private bool m_isResumeNext;

        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private Panel panelStep1;

        private Panel panelStep2;

        private ProgressBar progressBar1;

        private Label label3;

        private Button btnStop;

        private Label label4;

        private BackgroundWorker backgroundWorker1;

        private Button btnGetToFail;

        private Button btnUCNEC0901_SCN01;

        private Label lbMsg;

        private SaveFileDialog saveFileDialog1;

        private Label label6;

        private Label lbprogress;

        private Label lbfileCount;

        private Label lbfileCount2;

        private Label lbfileCount1;

        private Label lbMsg2;

        private Label lbMsg1;

        private Label label1;

        private Label label2;

        private Panel whitepanel2;

        private Panel whitepanel;

        private Microsoft.Web.WebView2.WinForms.WebView2 webViewDetail;

        private Microsoft.Web.WebView2.WinForms.WebView2 webViewList;

        private WebBrowser webBrowser2;

        private WebBrowser webBrowser1;

        /// <summary>
        /// Lets AddMsg re-invoke itself on the UI thread with a single string argument.
        /// </summary>
        private delegate void ShowDwnDetial(string sMessage);

        private delegate void ShowDwnMessage(string sMessage, string color, string Name);

        public bool IsGetById
        {
            get
            {
                return isGetById;
            }
            set
            {
                isGetById = value;
            }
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

        public string ServerDownloadInfoXml
        {
            get
            {
                return serverDownloadInfoXml;
            }
            set
            {
                serverDownloadInfoXml = value;
            }
        }

        /// <summary>
        /// Must be assigned before the form loads, because Load adds columns to it and starts the
        /// worker over its rows.
        /// </summary>
        public DataTable DocTable
        {
            get
            {
                return docTable;
            }
            set
            {
                docTable = value;
            }
        }

        /// <summary>
        /// Prepares everything the worker and views need before Load: the HTML templates, the two
        /// status icons as base64 PNGs, and the download root folder. The result panel stays hidden
        /// until RunWorkerCompleted shows it.
        /// </summary>
        public UC045_H01_SC03()
        {
            InitializeComponent();
            listTableTmp = Resources.downloadListTableTMP;
            listRowTmp = Resources.downloadListRowTMP;
            msgTableTmp = Resources.msgListTableTMP;
            msgRowTmp = Resources.msgListRowTMP;
            // The icon is turned into base64 text so it can be placed inline in the HTML through
            // the imgTMP template's "@base64@" marker, with no image file on disk.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Resources.Error.Save(memoryStream, ImageFormat.Png);
                byte[] pngBytes = memoryStream.ToArray();
                imgErrorB64 = Convert.ToBase64String(pngBytes);
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Resources.OK.Save(memoryStream, ImageFormat.Png);
                byte[] pngBytes = memoryStream.ToArray();
                imgOKB64 = Convert.ToBase64String(pngBytes);
            }
            if (!Directory.Exists(elecIssueDir))
            {
                Directory.CreateDirectory(elecIssueDir);
            }
            panelStep2.Visible = false;
        }

        /// <summary>
        /// After the user confirms, this logs a red notice, sets procStop and asks the worker to
        /// cancel. If the current row has not reached file download (checkStop false), setting
        /// DialogResult closes the modal form right away. Otherwise the download path throws on
        /// procStop, and the next row check in DoWork closes the form.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "確認中止", "確認中止", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                AppendMsg("執行中斷......", "red");
                procStop = true;
                backgroundWorker1.CancelAsync();
                if (!checkStop)
                {
                    base.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Adds the columns that downloadIssueDoc and Err2Server fill from server XML, then renders
        /// the initial list and starts the worker. Adding a column name that already exists throws,
        /// so a DocTable that already has these columns cannot be passed in again.
        /// </summary>
        private void UC045_H01_SC03_Load(object sender, EventArgs e)
        {
            msgList = msgTableTmp;
            docTable.Columns.Add("TM_CASE_NO");
            docTable.Columns.Add("TM_CASE_NO_TYPE_DESC");
            docTable.Columns.Add("APPLY_CASE_NO");
            docTable.Columns.Add("PT_CASE_NO");
            docTable.Columns.Add("CASE_REASON");
            docTable.Columns.Add("SIGN_TIME");
            docTable.Columns.Add("DOWNLOAD_TIME");
            docTable.Columns.Add(new DataColumn("img64", typeof(string)));
            docTable.Columns.Add(new DataColumn("color", typeof(string)));
            docTable.Columns.Add("ISSUE_NO");
            docTable.Columns.Add("RCV_SN");
            docTable.Columns.Add("CASE_TYPE");
            docTable.Columns.Add("SIGNER_ID");
            docTable.Columns.Add("SERIAL_NO");
            docTable.Columns.Add("FILE_COUNT");
            docTable.Columns.Add("FILE");
            docTable.Columns.Add("SN");
            docTable.Columns.Add("HASH_CODE");
            docTable.Columns.Add("RECEIVER_ID");
            docTable.Columns.Add("RECEIVER_NAME");
            docTable.Columns.Add("ISEXPORT");
            docTable.Columns.Add("ISSUE_NO_TYPE");
            docTable.Columns.Add("HANDLING_DATE");
            docTable.Columns.Add("HANDLING_DURATION");
            docTable.Columns.Add("EXAMINER");
            docTable.Columns.Add("IPC_CODE");
            docTable.Columns.Add("AGENT_CASE_NO");
            docTable.Columns.Add("RECEIVE_TYPE");
            docTable.Columns.Add("RCV_TITLE");
            gentDownloadList();
            // Progress reporting and cancellation are already enabled in InitializeComponent, so
            // the two settings below only repeat them. DoWork may report progress from its first
            // row.
            backgroundWorker1.RunWorkerAsync();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Rebuilds the entire list HTML from the templates on every call, on load and after each
        /// progress report, so a row's icon change appears on the next redraw. It returns at once
        /// if the form is already disposed.
        /// </summary>
        private async void gentDownloadList()
        {
            if (base.IsDisposed)
            {
                return;
            }
            string listHtml = listTableTmp;
            int rowNum = 0;
            foreach (DataRow dataRow in docTable.Rows)
            {
                string rowHtml = listRowTmp;
                // Row numbers are 1-based and restart for each rebuild, so the same row always
                // gets the same number.
                rowHtml = rowHtml.Replace("<rowNum>", (++rowNum).ToString());
                rowHtml = rowHtml.Replace("<issueNo>", dataRow["issueNo"].ToString());
                rowHtml = rowHtml.Replace("<issueDate>", dataRow["issueDate"].ToString());
                rowHtml = rowHtml.Replace("<TermEndDate>", dataRow["TermEndDate"].ToString());
                rowHtml = rowHtml.Replace("<rcvSn>", dataRow["rcvSn"].ToString());
                // An unset cell holds DBNull, whose ToString is empty. Rows that have not been
                // processed yet therefore take the branch with no icon.
                img64 = ((dataRow["img64"] == null) ? "" : dataRow["img64"].ToString());
                string color = ((dataRow["color"] == null) ? "" : dataRow["color"].ToString());
                if (string.IsNullOrEmpty(img64))
                {
                    rowHtml = rowHtml.Replace("<fileName>", "");
                }
                else
                {
                    string fileNameHtml = "";
                    if (!string.IsNullOrEmpty(color))
                    {
                        // The color is applied to the empty file-name text, and then the icon HTML
                        // from imgTMP is placed in front of it.
                        fileNameHtml = "<font  SIZE=2 color='" + color + "'>" + fileNameHtml + "</font>";
                    }
                    string imgHtml = Resources.imgTMP;
                    imgHtml = imgHtml.Replace("@base64@", img64);
                    fileNameHtml = imgHtml + fileNameHtml;
                    rowHtml = rowHtml.Replace("<fileName>", fileNameHtml);
                }
                // Each row is inserted ahead of the placeholder, and the placeholder is added back
                // after it. After rows R1 and R2 the table reads "R1 R2 <downloadListRowTMP>",
                // keeping document order.
                listHtml = listHtml.Replace("<downloadListRowTMP>", rowHtml + "<downloadListRowTMP>");
            }
            if (docTable != null)
            {
                listHtml = listHtml.Replace("<RowCount>", docTable.Rows.Count.ToString());
            }
            // Rendering is skipped once the form is disposed or cancellation is pending, because
            // the view controls may no longer be usable.
            if (!base.IsDisposed && !backgroundWorker1.CancellationPending)
            {
                Web1(listHtml);
            }
        }

        /// <summary>
        /// Shows HTML in the WebView2 list view. If initialising or navigating throws, for example
        /// when the WebView2 runtime cannot be started, the hidden WebBrowser in the same panel is
        /// made visible and given the HTML instead.
        /// </summary>
        private async Task Web1(string html)
        {
            try
            {
                await webViewList.EnsureCoreWebView2Async(null);
                webViewList.NavigateToString(html);
            }
            catch (Exception)
            {
                webBrowser1.Visible = true;
                webBrowser1.DocumentText = html;
            }
        }

        /// <summary>
        /// Runs on the worker thread and handles the rows in table order. A new web service client
        /// is created and disposed for each row. prog counts finished rows and is passed by
        /// reference so every exit path in GetElecIssueDoc can advance it. Cancellation is checked
        /// before each row, and DialogResult is set through Invoke because it must change on the UI
        /// thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            float prog = 0f;
            foreach (DataRow item in docTable.Rows)
            {
                using (UC045H01ServiceImplService service = new UC045H01ServiceImplService())
                {
                    // The proxy is used only when ProxySetting is "1". The URL is built from the
                    // configured address and port. With a domain, both the service and the proxy
                    // get domain credentials; otherwise they get user and password only.
                    if (Config.GetConfigInfo("ProxySetting").Equals("1"))
                    {
                        string proxyId = Config.GetConfigInfo("ProxySettingID");
                        string proxyPassword = Config.GetConfigInfo("ProxySettingPassword");
                        string proxyDomain = Config.GetConfigInfo("ProxySettingDomain");
                        string proxyUrl = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");
                        service.Proxy = new WebProxy(new Uri(proxyUrl), true);
                        if (proxyDomain.Length > 0)
                        {
                            service.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                            service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                        }
                        else if (proxyDomain.Equals(""))
                        {
                            service.Credentials = new NetworkCredential(proxyId, proxyPassword);
                            service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword);
                        }
                    }
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        if (!base.IsDisposed)
                        {
                            Invoke((MethodInvoker)delegate { base.DialogResult = DialogResult.OK; });
                        }
                        break;
                    }
                    // Marks the new row as not yet in file download, so the stop button can still
                    // close the dialog immediately.
                    checkStop = false;
                    // ItemArray[3] is the fourth column of the caller's table, taken by position.
                    _logger.Info("==== 開始下載,文號: " + item.ItemArray[3] + " ====");
                    try
                    {
                        GetElecIssueDoc(service, item, ref prog, e);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("開始下載：" + ex.StackTrace);
                        string failMsg = "執行發生錯誤......" + ex.Message;
                        AppendMsg(failMsg, "red");
                        AppendMsg("發文文號：[" + item["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                        string issueNo = item["issueNo"].ToString();
                        string caseType = item["caseType"].ToString();
                        string termEndDate = item["TermEndDate"].ToString();
                        string rcvSn = item["rcvSn"].ToString();
                        saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                    }
                }
            }
            // Runs once after the loop, still on the worker thread, so the failure summary appears
            // before RunWorkerCompleted updates the counts.
            showFailNo();
        }

        /// <summary>
        /// Failures are rows minus successes. For example, 5 rows with 3 downloaded give 2,
        /// including rows never reached because of cancellation. The box is shown only if
        /// saveErrorMessage recorded at least one issue number.
        /// </summary>
        private void showFailNo()
        {
            errorCount = docTable.Rows.Count - successCount;
            if (errorCount > 0 && errorFailNo != "")
            {
                _logger.Info(string.Format("簽收下載失敗公文：{0}，共計{1}筆。", errorFailNo, errorCount));
                MessageBox.Show(string.Format("簽收下載失敗公文：{0}，共計{1}筆。", errorFailNo, errorCount), "電子公文簽收下載失敗", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles one row in three steps: ask the server for the document (GetElecIssue), sign
        /// each file's hash and send it back (SignElecIssue), then download through
        /// downloadIssueDoc. Each failure path adds 1 to prog, reports progress with the row,
        /// records the failure and returns. Progress percent is prog over row count times 100,
        /// clamped to 100; with 4 rows, the second finished row gives 50.
        /// </summary>
        private void GetElecIssueDoc(UC045H01ServiceImplService service, DataRow row, ref float prog, DoWorkEventArgs e)
        {
            string signerId = row["signerId"].ToString();
            string serialNumber = row["serialNumber"].ToString();
            string issueNo = row["issueNo"].ToString();
            string termEndDate = row["TermEndDate"].ToString();
            string rcvSn = row["rcvSn"].ToString();
            string caseType = row["caseType"].ToString();
            // Read once per row; the value is placed into the sign request as a SPLIT_SIZE element
            // after FILE_COUNT.
            string splitSize = Config.GetConfigInfo("splitSize");
            try
            {
                string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<ELEC_ISSUE>\r\n<ISSUE_NO>" + issueNo + "</ISSUE_NO>\r\n<RCV_SN>" + rcvSn + "</RCV_SN>\r\n<SIGNER_ID>" + signerId + "</SIGNER_ID>\r\n<SERIAL_NO>" + serialNumber + "</SERIAL_NO>\r\n<CASE_TYPE>" + caseType + "</CASE_TYPE>\r\n</ELEC_ISSUE>\r\n";
                _logger.Info("Client勾選下載的 Xml: " + xml);
                // The request XML is sent as base64 of its bytes in Encoding.Default, the platform
                // default encoding. The reply payloads are decoded as UTF-8.
                string inArg = Convert.ToBase64String(Encoding.Default.GetBytes(xml));
                AppendMsg("正在與伺服器連接......", "");
                // The service timeout is in milliseconds. The document request gets 60 seconds,
                // and the later sign and finish calls on the same client get 300 seconds.
                service.Timeout = 60000;
                string[] reply = service.GetElecIssue(inArg);
                service.Timeout = 300000;
                AppendMsg("伺服器連接成功......", "");
                // A reply is a string array: null means no answer, element 0 "FAIL" carries a
                // message in element 1, and otherwise element 1 holds the base64 document XML.
                if (reply == null)
                {
                    string failMsg = "電子公文文號 :[" + issueNo + "]" + "取得遠端電子公文失敗(null)";
                    AppendMsg(failMsg, "red");
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    prog += 1f;
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    backgroundWorker1.ReportProgress((int)percent, row);
                    saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                    return;
                }
                if (reply[0] == "FAIL")
                {
                    string failMsg = "電子公文文號 :[" + issueNo + "]取得遠端電子公文失敗(fail)，" + reply[1];
                    AppendMsg(failMsg, "red");
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    prog += 1f;
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    backgroundWorker1.ReportProgress((int)percent, row);
                    saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                    return;
                }
                byte[] bytes = Convert.FromBase64String(reply[1]);
                string issueXml = Encoding.UTF8.GetString(bytes);
                XmlDocument xmlDocument = new XmlDocument();
                // An empty payload skips parsing and signing. xmlDocument then stays empty, its
                // OuterXml is "", and that empty text is what the sign request carries.
                if (!string.IsNullOrEmpty(issueXml))
                {
                    xmlDocument.LoadXml(issueXml);
                    _logger.Info("Server回傳勾選下載 caseType : " + caseType);
                    _logger.Info("Server回傳勾選下載 Xml: " + issueXml);
                    // Any ERROR element in the reply fails the row, and its text is stored in
                    // errMsg.
                    if (checkError(xmlDocument, out errMsg))
                    {
                        string failMsg = "公文檔案下載失敗，該公文無法正常送達，請重新嘗試..." + errMsg + "...";
                        AppendMsg(failMsg, "red");
                        AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                        prog += 1f;
                        float percent = prog / (float)docTable.Rows.Count * 100f;
                        percent = (((int)percent <= 100) ? percent : 100f);
                        backgroundWorker1.ReportProgress((int)percent, row);
                        saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                        return;
                    }
                    XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//FILE");
                    // For each FILE, the hash in HASH_CODE is signed with the signer registered
                    // under the document's SIGNER_ID, and the result is added to that FILE as a
                    // SIGN_DATA child. Only the signature text itself (the CDATA section's Data)
                    // is assigned, through InnerXml.
                    foreach (XmlNode item in xmlNodeList)
                    {
                        string hashCode = item.SelectSingleNode("HASH_CODE").InnerText;
                        string xmlSignerId = xmlDocument.SelectSingleNode("//SIGNER_ID").InnerText;
                        XmlNode signDataNode = xmlDocument.CreateNode(XmlNodeType.Element, "SIGN_DATA", null);
                        Signer signer = Signer.SignerSet[xmlSignerId];
                        string signature = Signer.TextSignature(signer, hashCode);
                        XmlCDataSection signDataCData = xmlDocument.CreateCDataSection(signature);
                        signDataNode.InnerXml = signDataCData.Data;
                        item.AppendChild(signDataNode);
                    }
                    // The server's identifiers are copied into the upper-case columns.
                    // downloadIssueDoc and Err2Server read these columns rather than the caller's
                    // own.
                    row["ISSUE_NO"] = xmlDocument.SelectSingleNode("//ISSUE_NO").InnerText;
                    row["RCV_SN"] = xmlDocument.SelectSingleNode("//RCV_SN").InnerText;
                    row["CASE_TYPE"] = xmlDocument.SelectSingleNode("//CASE_TYPE").InnerText;
                    row["SIGNER_ID"] = xmlDocument.SelectSingleNode("//SIGNER_ID").InnerText;
                    row["SERIAL_NO"] = xmlDocument.SelectSingleNode("//SERIAL_NO").InnerText;
                    row["FILE_COUNT"] = xmlDocument.SelectSingleNode("//FILE_COUNT").InnerText;
                }
                AppendMsg("公文電子簽收......", "");
                issueXml = xmlDocument.OuterXml;
                // Replace touches every "</FILE_COUNT>". With splitSize "10" each becomes
                // "</FILE_COUNT><SPLIT_SIZE>10</SPLIT_SIZE>".
                string newValue = "</FILE_COUNT><SPLIT_SIZE>" + splitSize + "</SPLIT_SIZE>";
                issueXml = issueXml.Replace("</FILE_COUNT>", newValue);
                _logger.Info("Client下載檔案 Xml: " + issueXml);
                issueXml = Convert.ToBase64String(Encoding.Default.GetBytes(issueXml));
                // The sign reply, when not null or FAIL, is the download payload passed on to
                // downloadIssueDoc.
                reply = service.SignElecIssue(issueXml);
                service.Timeout = 300000;
                if (reply == null)
                {
                    string failMsg = "電子公文文號 :[" + issueNo + "]執行電子簽章失敗(null)";
                    AppendMsg(failMsg, "red");
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    prog += 1f;
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    backgroundWorker1.ReportProgress((int)percent, row);
                    saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                    return;
                }
                if (reply[0] == "FAIL")
                {
                    string failMsg = "電子公文文號 :[" + issueNo + "]執行電子簽章失敗(fail)，" + reply[1];
                    AppendMsg(failMsg, "red");
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    prog += 1f;
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    row["img64"] = imgErrorB64;
                    backgroundWorker1.ReportProgress((int)percent, row);
                    saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                    return;
                }
                AppendMsg("簽章驗證......", "");
                AppendMsg("電子公文下載......", "");
                string ErrMsg = null;
                // From here the stop button no longer closes the dialog directly. A stop now
                // surfaces through procStop inside the file download.
                checkStop = true;
                // A cancel requested after signing skips the download and closes the dialog. This
                // row is counted neither as success nor as recorded failure.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    if (!base.IsDisposed)
                    {
                        Invoke((MethodInvoker)delegate { base.DialogResult = DialogResult.OK; });
                    }
                }
                else if (downloadIssueDoc(service, row, reply, out ErrMsg) == 0)
                {
                    _logger.Error(ErrMsg);
                    string failMsg = "電子公文文號 :[" + issueNo + "]下載電子公文發生問題，" + ErrMsg;
                    AppendMsg(failMsg, "red");
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    prog += 1f;
                    row["img64"] = imgErrorB64;
                    row["color"] = "red";
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    backgroundWorker1.ReportProgress((int)percent, row);
                    saveErrorMessage(issueNo, caseType, termEndDate, failMsg, rcvSn);
                }
                else
                {
                    AppendMsg("電子公文下載完成......", "");
                    _logger.Info("==== 電子公文下載成功,文號: " + issueNo + " ====");
                    // On success the row gets the OK icon, any earlier failure record for this
                    // issue number and serial is hidden (IsShow false), and successCount grows.
                    row["img64"] = imgOKB64;
                    prog += 1f;
                    float percent = prog / (float)docTable.Rows.Count * 100f;
                    percent = (((int)percent <= 100) ? percent : 100f);
                    backgroundWorker1.ReportProgress((int)percent, row);
                    ElecIssueFailTableAdapter elecIssueFailTableAdapter = new ElecIssueFailTableAdapter();
                    try
                    {
                        elecIssueFailTableAdapter.UpdateIsShowByIssueNo(false, issueNo, rcvSn);
                    }
                    finally
                    {
                        if (elecIssueFailTableAdapter != null)
                        {
                            elecIssueFailTableAdapter.Dispose();
                        }
                    }
                    successCount++;
                }
            }
            catch (Exception ex)
            {
                Err2Server(service, row, 0, "", ex.Message);
                _logger.Error("下載公文發生問題。", ex);
                saveErrorMessage(issueNo, caseType, termEndDate, ex.Message, rcvSn);
                if (ex.Message.IndexOf("CLSID") > 0)
                {
                    AppendMsg("公文下載失敗，請點選E-SET左下角(?)的問號圖示>>[憑證元件下載]，下載安裝新的憑證元件後再重新下載。", "red");
                }
                else
                {
                    AppendMsg(ex.Message, "red");
                }
            }
            finally
            {
                _logger.Info("計算成功筆數(getElecIssue)：" + successCount);
            }
        }

        /// <summary>
        /// Returns 1 when the document has been saved and 0 on failure with ErrMsg set. While it
        /// runs, num first holds the insert count and then the new ELEC_ISSUE ID; that ID is passed
        /// to the file rows, UpdateReceiveType and Err2Server's cleanup. It is set to 1 only after
        /// all adapters are disposed.
        /// </summary>
        private int downloadIssueDoc(UC045H01ServiceImplService service, DataRow row, string[] getXML, out string ErrMsg)
        {
            int num = 0;
            string issueNoDir = null;
            ErrMsg = null;
            _logger.Info("檢查下載的文號: " + row.ItemArray[3]);
            try
            {
                // GetElecIssueDoc already screens out null and FAIL sign replies before calling,
                // so on that path this branch is not taken.
                if (getXML == null || getXML[0] == "FAIL")
                {
                    AppendMsg(getXML[1], "red");
                    _logger.Info("檢查下載的文號: " + getXML[1]);
                    AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。", "red");
                    ErrMsg = getXML[1];
                    num = 0;
                }
                else
                {
                    // The payload can embed whole files as base64. The decoded byte array is
                    // dropped and a collection forced before parsing so it is not kept alongside
                    // the string and DOM.
                    GC.GetTotalMemory(forceFullCollection: true);
                    byte[] bytes = Convert.FromBase64String(getXML[1]);
                    string issueXml = Encoding.UTF8.GetString(bytes);
                    bytes = null;
                    GC.Collect();
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(issueXml);
                    try
                    {
                        // Splitting on '<' and dropping fragments that contain FILE_BASE64 removes
                        // those tags and the base64 text from the logged copy. For example,
                        // "<FILE_BASE64>AAAA</FILE_BASE64><X>" keeps only "<X>", plus a leading
                        // "<" from the empty first fragment.
                        string[] parts = issueXml.Split('<');
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (string part in parts)
                        {
                            if (!part.Contains("FILE_BASE64"))
                            {
                                stringBuilder.Append("<" + part);
                            }
                        }
                        _logger.Info("Server回傳下載檔案 Xml: " + stringBuilder);
                    }
                    catch
                    {
                        _logger.Error("Server回傳下載檔案 Xml..  ");
                    }
                    if (checkError(xmlDocument, out ErrMsg))
                    {
                        num = 0;
                    }
                    else
                    {
                        // SIGN_TIME, CASE_TYPE, APPLY_CASE_NO, CASE_REASON, RECEIVER_ID and
                        // RECEIVER_NAME are read without null checks. If any one is missing, the
                        // code throws and ends in the outer catch with 0.
                        row["SIGN_TIME"] = xmlDocument.SelectSingleNode("//SIGN_TIME").InnerText;
                        // Case type "T" fills the TM columns and "P" fills PT_CASE_NO. For other
                        // types both stay DBNull, which later reads as "".
                        if (xmlDocument.SelectSingleNode("//CASE_TYPE").InnerText == "T")
                        {
                            if (xmlDocument.SelectSingleNode("//TM_CASE_NO") != null)
                            {
                                row["TM_CASE_NO"] = xmlDocument.SelectSingleNode("//TM_CASE_NO").InnerText;
                                // TM_CASE_NO_TYPE_DESC must exist whenever TM_CASE_NO does. Only
                                // the first ';' entry is kept, so "A;B" gives "A", and a blank
                                // first entry leaves the column unset.
                                string[] typeDescs = xmlDocument.SelectSingleNode("//TM_CASE_NO_TYPE_DESC").InnerText.Split(';');
                                if (typeDescs[0].Trim() != "")
                                {
                                    row["TM_CASE_NO_TYPE_DESC"] = typeDescs[0].Trim();
                                }
                            }
                            else
                            {
                                row["TM_CASE_NO"] = "";
                            }
                        }
                        else if (xmlDocument.SelectSingleNode("//CASE_TYPE").InnerText == "P")
                        {
                            if (xmlDocument.SelectSingleNode("//PT_CASE_NO") != null)
                            {
                                row["PT_CASE_NO"] = xmlDocument.SelectSingleNode("//PT_CASE_NO").InnerText;
                            }
                            else
                            {
                                row["PT_CASE_NO"] = "";
                            }
                        }
                        // Only the first application number is kept. If it is blank, the column
                        // stays empty and the case folder becomes elecIssueDir itself, which
                        // IsInsideDirectory rejects below.
                        string[] applyCaseNos = xmlDocument.SelectSingleNode("//APPLY_CASE_NO").InnerText.Split(';');
                        if (applyCaseNos[0].Trim() != "")
                        {
                            row["APPLY_CASE_NO"] = applyCaseNos[0].Trim();
                        }
                        row["CASE_REASON"] = xmlDocument.SelectSingleNode("//CASE_REASON").InnerText;
                        row["RECEIVER_ID"] = xmlDocument.SelectSingleNode("//RECEIVER_ID").InnerText;
                        row["RECEIVER_NAME"] = xmlDocument.SelectSingleNode("//RECEIVER_NAME").InnerText;
                        row["ISEXPORT"] = "";
                        // The optional nodes from here to RCV_TITLE each become "" when absent, so
                        // the later ToString reads and the database insert never see DBNull.
                        XmlNode issueNoTypeNode = xmlDocument.SelectSingleNode("//ISSUE_NO_TYPE");
                        if (issueNoTypeNode == null)
                        {
                            row["ISSUE_NO_TYPE"] = "";
                        }
                        else
                        {
                            row["ISSUE_NO_TYPE"] = xmlDocument.SelectSingleNode("//ISSUE_NO_TYPE").InnerText;
                        }
                        XmlNode handlingDateNode = xmlDocument.SelectSingleNode("//HANDLING_DATE");
                        if (handlingDateNode == null)
                        {
                            row["HANDLING_DATE"] = "";
                        }
                        else
                        {
                            row["HANDLING_DATE"] = xmlDocument.SelectSingleNode("//HANDLING_DATE").InnerText;
                        }
                        XmlNode handlingDurationNode = xmlDocument.SelectSingleNode("//HANDLING_DURATION");
                        if (handlingDurationNode == null)
                        {
                            row["HANDLING_DURATION"] = "";
                        }
                        else
                        {
                            row["HANDLING_DURATION"] = xmlDocument.SelectSingleNode("//HANDLING_DURATION").InnerText;
                        }
                        XmlNode examinerNode = xmlDocument.SelectSingleNode("//EXAMINER");
                        if (examinerNode == null)
                        {
                            row["EXAMINER"] = "";
                        }
                        else
                        {
                            row["EXAMINER"] = xmlDocument.SelectSingleNode("//EXAMINER").InnerText;
                        }
                        XmlNode ipcCodeNode = xmlDocument.SelectSingleNode("//IPC_CODE");
                        if (ipcCodeNode == null)
                        {
                            row["IPC_CODE"] = "";
                        }
                        else
                        {
                            row["IPC_CODE"] = xmlDocument.SelectSingleNode("//IPC_CODE").InnerText;
                        }
                        XmlNode agentCaseNoNode = xmlDocument.SelectSingleNode("//AGENT_CASE_NO");
                        if (agentCaseNoNode == null)
                        {
                            row["AGENT_CASE_NO"] = "";
                        }
                        else
                        {
                            row["AGENT_CASE_NO"] = xmlDocument.SelectSingleNode("//AGENT_CASE_NO").InnerText;
                        }
                        XmlNode rcvTitleNode = xmlDocument.SelectSingleNode("//RCV_TITLE");
                        if (rcvTitleNode == null)
                        {
                            row["RCV_TITLE"] = "";
                        }
                        else
                        {
                            row["RCV_TITLE"] = xmlDocument.SelectSingleNode("//RCV_TITLE").InnerText;
                        }
                        string issueDate = row["issueDate"].ToString();
                        string issueNo = row["issueNo"].ToString();
                        string signerId = row["SIGNER_ID"].ToString();
                        string tmCaseNo = row["TM_CASE_NO"].ToString();
                        string tmCaseNoTypeDesc = row["TM_CASE_NO_TYPE_DESC"].ToString();
                        string applyCaseNo = row["APPLY_CASE_NO"].ToString();
                        string termEndDate = row["TermEndDate"].ToString();
                        string caseReason = row["CASE_REASON"].ToString();
                        string caseType = row["CASE_TYPE"].ToString();
                        string ptCaseNo = row["PT_CASE_NO"].ToString();
                        // SIGN_TIME must be exactly 14 digits in the pattern yyyyMMddHHmmss, or
                        // ParseExact throws. The value is then converted by
                        // IssueSignUtil.convertToRocDate for storage.
                        IFormatProvider format = new CultureInfo("zh-TW", useUserOverride: true);
                        DateTime signTime = DateTime.ParseExact(row["SIGN_TIME"].ToString(), "yyyyMMddHHmmss", format);
                        string rocSignTime = obj.convertToRocDate(signTime);
                        DateTime now = DateTime.Now;
                        string nowTime = now.ToString("yyyy/MM/dd HH:mm:ss");
                        string rcvSn = row["RCV_SN"].ToString();
                        string receiverId = row["RECEIVER_ID"].ToString();
                        string receiverName = row["RECEIVER_NAME"].ToString();
                        string isExport = row["ISEXPORT"].ToString();
                        string issueNoType = row["ISSUE_NO_TYPE"].ToString();
                        string handlingDate = row["HANDLING_DATE"].ToString();
                        string formattedHandlingDate = "";
                        // A non-empty HANDLING_DATE is sliced as 3, 2 and the rest, so "abcdefg"
                        // becomes "abc/de/fg". A value shorter than five characters throws.
                        if (handlingDate != null && handlingDate != "")
                        {
                            formattedHandlingDate = handlingDate.Substring(0, 3) + "/" + handlingDate.Substring(3, 2) + "/" + handlingDate.Substring(5);
                        }
                        string handlingDuration = row["HANDLING_DURATION"].ToString();
                        string firstTmCaseNo = "";
                        string examiner = row["EXAMINER"].ToString();
                        string ipcCode = row["IPC_CODE"].ToString();
                        // A number found locally for this application takes priority; the server's
                        // AGENT_CASE_NO is used only when the lookup returns "".
                        string agentCaseNo = obj.GetAgentCaseNo(applyCaseNo);
                        if (agentCaseNo == "")
                        {
                            agentCaseNo = row["AGENT_CASE_NO"].ToString();
                        }
                        string receiveType = "";
                        string[] tmCaseNoParts = tmCaseNo.Split(';');
                        if (tmCaseNoParts[0].Trim() != "")
                        {
                            firstTmCaseNo = tmCaseNoParts[0].Trim();
                        }
                        string rcvTitle = row["RCV_TITLE"].ToString();
                        // Layout is
                        // elecIssueDir\<APPLY_CASE_NO>\<APPLY_CASE_NO>_<issueNo>_<rcvSn>. Both
                        // levels are checked to resolve strictly inside their parent before
                        // anything is written.
                        string applyCaseDir = Path.Combine(elecIssueDir, row["APPLY_CASE_NO"].ToString());
                        if (!Directory.Exists(applyCaseDir))
                        {
                            Directory.CreateDirectory(applyCaseDir);
                        }
                        issueNoDir = Path.Combine(applyCaseDir, row["APPLY_CASE_NO"].ToString() + "_" + issueNo + "_" + rcvSn);
                        if (!IsInsideDirectory(elecIssueDir, applyCaseDir) || !IsInsideDirectory(applyCaseDir, issueNoDir))
                        {
                            ErrMsg = "公文檔案下載失敗，該公文無法正常送達，請重新嘗試.....";
                            _logger.Error("公文存放目錄不正確--->" + issueNoDir);
                            Err2Server(service, row, 0, "", ErrMsg);
                            return 0;
                        }
                        if (!Directory.Exists(issueNoDir))
                        {
                            Directory.CreateDirectory(issueNoDir);
                        }
                        // The three adapters are nested in try/finally so each is disposed on
                        // every path, including the early returns of 0 inside.
                        ElecIssueTableAdapter elecIssueTableAdapter = new ElecIssueTableAdapter();
                        try
                        {
                            ElecIssueFileTableAdapter elecIssueFileTableAdapter = new ElecIssueFileTableAdapter();
                            try
                            {
                                ElecIssueApplRelTableAdapter elecIssueApplRelTableAdapter = new ElecIssueApplRelTableAdapter();
                                try
                                {
                                    // The signer must be registered under the SIGNER_ID copied
                                    // from the server XML; its Name goes into the main record and
                                    // its serialNumber into the fallback query.
                                    Signer signer = Signer.SignerSet[signerId];
                                    if (ipcCode != "")
                                    {
                                        // Only the first ';' entry of IPC_CODE is stored.
                                        string[] ipcCodes = ipcCode.Split(';');
                                        ipcCode = ipcCodes.GetValue(0).ToString();
                                    }
                                    int relationsCount = 0;
                                    string relationsCountText = "";
                                    if (ptCaseNo != "")
                                    {
                                        // The stored text is the count returned by GetSymbolCount
                                        // for ';' minus one, in the form "查詢(n)". An empty
                                        // PT_CASE_NO gives "查詢(0)".
                                        relationsCount = obj.GetSymbolCount(ptCaseNo, ";") - 1;
                                        relationsCountText = "查詢(" + relationsCount + ")";
                                    }
                                    else if (ptCaseNo == "")
                                    {
                                        relationsCountText = "查詢(0)";
                                    }
                                    // If Insert reports a row, num becomes the largest ID from
                                    // MaxIDScalarQuery and is used as this document's ID from then
                                    // on. If it reports none, num stays 0 and Err2Server later
                                    // skips local cleanup.
                                    num = elecIssueTableAdapter.Insert(signerId, signer.Name, rcvSn, issueNo, issueDate, applyCaseNo, rocSignTime, termEndDate, "", caseType, caseReason, false, false, receiverId, receiverName, isExport, firstTmCaseNo, tmCaseNoTypeDesc, issueNoType, formattedHandlingDate, handlingDuration, examiner, ipcCode, agentCaseNo, "", relationsCountText, receiveType, rcvTitle, nowTime);
                                    // Relation rows are added only when none exist for this issue
                                    // number and the split gives more than two parts. "X;Y;" gives
                                    // three parts and inserts X and Y; "X;" gives two and inserts
                                    // nothing. The TM block re-queries, so rows added by the PT
                                    // block make it skip.
                                    if (ptCaseNo != "")
                                    {
                                        DalvaTec.DB.edit.ElecIssueApplRelDataTable applRels = elecIssueApplRelTableAdapter.GetDataByIssueNo(issueNo);
                                        if (applRels.Rows.Count == 0)
                                        {
                                            string[] ptCaseNos = ptCaseNo.Split(';');
                                            if (ptCaseNos.Length > 2)
                                            {
                                                foreach (string caseNo in ptCaseNos)
                                                {
                                                    if (caseNo.Trim() != "")
                                                    {
                                                        elecIssueApplRelTableAdapter.Insert(issueNo, caseNo);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (tmCaseNo != "")
                                    {
                                        DalvaTec.DB.edit.ElecIssueApplRelDataTable applRels = elecIssueApplRelTableAdapter.GetDataByIssueNo(issueNo);
                                        if (applRels.Rows.Count == 0)
                                        {
                                            string[] tmCaseNos = tmCaseNo.Split(';');
                                            if (tmCaseNos.Length > 2)
                                            {
                                                foreach (string caseNo in tmCaseNos)
                                                {
                                                    if (caseNo.Trim() != "")
                                                    {
                                                        elecIssueApplRelTableAdapter.Insert(issueNo, caseNo);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (num > 0)
                                    {
                                        num = elecIssueTableAdapter.MaxIDScalarQuery().Value;
                                    }
                                    XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//FILE");
                                    _logger.Info("下載檔案...start");
                                    int attachCount = 0;
                                    string attachCountText = "";
                                    List<string> fileUrls = new List<string>();
                                    List<string> fileDigests = new List<string>();
                                    // Split downloads for every file of this document are staged
                                    // in the same Temp folder, which is cleared after each file.
                                    tempPath = Path.Combine(issueNoDir, "Temp");
                                    foreach (XmlNode item in xmlNodeList)
                                    {
                                        fileUrls.Clear();
                                        fileDigests.Clear();
                                        // Each FILE's SPLIT_FILE_LIST children give the part URLs
                                        // and their digests in matching order; a FILE without them
                                        // yields empty lists.
                                        fileUrls = CollectURL(xmlNodeList, item, "FILE_URL");
                                        fileDigests = CollectURL(xmlNodeList, item, "FILE_DIGEST_ADV");
                                        string fileName = item.SelectSingleNode("FILE_NAME").InnerText;
                                        string fileType = item.SelectSingleNode("FILE_TYPE").InnerText;
                                        string fileDigest = item.SelectSingleNode("FILE_DIGEST_ADV").InnerText;
                                        XmlNode fileBase64Node = item.SelectSingleNode("FILE_BASE64");
                                        XmlNode file_URL = item.SelectSingleNode("FILE_URL");
                                        _logger.Info("下載檔案名稱：" + fileName);
                                        GC.GetTotalMemory(forceFullCollection: true);
                                        string saveName = "";
                                        // Original and copy files are named
                                        // <APPLY_CASE_NO>_<type>_<rcvSn>_<name> and also set the
                                        // main record's receive type. Attachments are named
                                        // <APPLY_CASE_NO>_<name> and counted. Any other type
                                        // leaves saveName empty, so the path equals issueNoDir and
                                        // fails the check below.
                                        if (fileType.Equals("正本"))
                                        {
                                            saveName = row["APPLY_CASE_NO"].ToString() + "_" + fileType + "_" + rcvSn + "_" + fileName;
                                            elecIssueTableAdapter.UpdateReceiveType(fileType, num);
                                        }
                                        else if (fileType.Equals("副本"))
                                        {
                                            saveName = row["APPLY_CASE_NO"].ToString() + "_" + fileType + "_" + rcvSn + "_" + fileName;
                                            elecIssueTableAdapter.UpdateReceiveType(fileType, num);
                                        }
                                        else if (fileType.Equals("附件"))
                                        {
                                            saveName = row["APPLY_CASE_NO"].ToString() + "_" + fileName;
                                            attachCount++;
                                        }
                                        string issueNoFile = Path.Combine(issueNoDir, saveName);
                                        // Rejects file names that would resolve outside the
                                        // document folder, such as ones containing "..", before
                                        // any bytes are written.
                                        if (!IsInsideDirectory(issueNoDir, issueNoFile))
                                        {
                                            ErrMsg = "公文檔案下載失敗，該公文無法正常送達，請重新嘗試.....";
                                            _logger.Error("檔案名稱不正確--->" + fileName);
                                            Err2Server(service, row, num, issueNoDir, ErrMsg);
                                            return 0;
                                        }
                                        // Inline content is written first. DwnIssue is still
                                        // called, but it does nothing when there are no split
                                        // URLs. A failed or stopped split download surfaces as an
                                        // exception from checkStopFlow, not through its return
                                        // value.
                                        if (fileBase64Node != null && fileBase64Node.InnerText.Length > 0)
                                        {
                                            byte[] fileBytes = Convert.FromBase64String(fileBase64Node.InnerText);
                                            File.WriteAllBytes(issueNoFile, fileBytes);
                                            _logger.Info(issueNoFile + "---->使用base64下載檔案");
                                        }
                                        DwnIssue(fileUrls, fileDigests, issueNoDir, issueNoFile, file_URL, row, out ErrMsg);
                                        GC.Collect();
                                        string hexString = "";
                                        if (File.Exists(issueNoFile))
                                        {
                                            // The saved file's SHA-512 hex is compared with
                                            // FILE_DIGEST_ADV after upper-casing both, so letter
                                            // case does not matter. A mismatch or a missing file
                                            // rolls back through Err2Server with the new ID.
                                            hexString = util.IssueSignUtil.getSHA512(issueNoFile).ToUpper();
                                            if (!hexString.Equals(fileDigest.ToUpper()))
                                            {
                                                ErrMsg = "公文檔案下載失敗，該公文無法正常送達，請重新嘗試.....";
                                                _logger.Error("hexString：" + hexString);
                                                Err2Server(service, row, num, issueNoDir, ErrMsg);
                                                return 0;
                                            }
                                            // A file row is recorded only after its digest
                                            // matched.
                                            elecIssueFileTableAdapter.Insert(num, issueNo, fileName, nowTime, true, fileType, rcvSn);
                                        }
                                        else
                                        {
                                            ErrMsg = "公文檔案下載失敗，該公文無法正常送達，請重新嘗試.....";
                                            _logger.Error("File(issueNoFile)不存在--->" + issueNoFile);
                                            Err2Server(service, row, num, issueNoDir, ErrMsg);
                                            return 0;
                                        }
                                        ClearTempFiles(tempPath, issueNoDir);
                                    }
                                    // Stored as "開啟(n)", where n counts attachment files only.
                                    attachCountText = "開啟(" + attachCount + ")";
                                    elecIssueTableAdapter.UpdateATTACH_COUNT(attachCountText, num);
                                    // This tells the server the download finished; its reply
                                    // should carry DOWNLOAD_TIME.
                                    string inArg = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<ELEC_ISSUE>\r\n<RESULT>SUCCESS</RESULT>\r\n<ISSUE_NO>" + issueNo + "</ISSUE_NO>\r\n<RCV_SN>" + rcvSn + "</RCV_SN>\r\n<SIGNER_ID>" + signerId + "</SIGNER_ID>\r\n<CASE_TYPE>" + caseType + "</CASE_TYPE>\r\n</ELEC_ISSUE>\r\n";
                                    _logger.Info("Client回覆下載成功 Xml: " + inArg);
                                    inArg = Convert.ToBase64String(Encoding.Default.GetBytes(inArg));
                                    string value = "";
                                    XmlDocument downloadTimeDoc = new XmlDocument();
                                    try
                                    {
                                        // getDownloadTime tries up to three times and fills
                                        // downloadTimeDoc.
                                        getDownloadTime(service, inArg, downloadTimeDoc, out ErrMsg);
                                        if (checkError(xmlDocument, out ErrMsg))
                                        {
                                            _logger.Error(string.Format("Server回傳xml解析出現錯誤:{0}" + ErrMsg));
                                            return 0;
                                        }
                                        // If no DOWNLOAD_TIME came back, SelectSingleNode yields
                                        // null and this line throws. The catch below then asks the
                                        // query service instead, and the document still counts as
                                        // downloaded.
                                        DateTime downloadTime = DateTime.ParseExact(downloadTimeDoc.SelectSingleNode("//DOWNLOAD_TIME").InnerText, "yyyyMMddHHmmss", format);
                                        string rocDownloadTime = obj.convertToRocDate(downloadTime);
                                        try
                                        {
                                            elecIssueTableAdapter.UpdateDnTimebyID(rocDownloadTime, rocDownloadTime, num);
                                        }
                                        catch (Exception ex)
                                        {
                                            ErrMsg = "更新本機資料庫發生錯誤.....";
                                            _logger.Error(string.Format("更新資料庫發生錯誤:{0}\r\n{1} ", ex.Message, ex.StackTrace));
                                            return 0;
                                        }
                                        _logger.Info("Server回傳送達成功時間 Xml: " + value);
                                    }
                                    catch
                                    {
                                        // The fallback query names this issue, signer and serial
                                        // number, with an empty download date range. connWS sends
                                        // it asynchronously, and service_QueryElecIssueCompleted
                                        // writes any returned download time to the local record.
                                        XmlDocument queryDoc = new XmlDocument();
                                        queryDoc.RemoveAll();
                                        XmlElement queryRoot = queryDoc.CreateElement("QUERYROOT");
                                        queryDoc.AppendChild(queryRoot);
                                        XmlElement issueNoElement = queryDoc.CreateElement("ISSUE_NO");
                                        issueNoElement.InnerText = issueNo;
                                        queryRoot.AppendChild(issueNoElement);
                                        XmlElement signerIdElement = queryDoc.CreateElement("SIGNER_ID");
                                        signerIdElement.InnerText = signerId;
                                        queryRoot.AppendChild(signerIdElement);
                                        XmlElement serialNoElement = queryDoc.CreateElement("SERIAL_NO");
                                        serialNoElement.InnerText = signer.serialNumber;
                                        queryRoot.AppendChild(serialNoElement);
                                        XmlElement downloadDateSElement = queryDoc.CreateElement("DOWNLOAD_DATE_S");
                                        queryRoot.AppendChild(downloadDateSElement);
                                        XmlElement downloadDateEElement = queryDoc.CreateElement("DOWNLOAD_DATE_E");
                                        queryRoot.AppendChild(downloadDateEElement);
                                        XmlElement caseTypeElement = queryDoc.CreateElement("CASE_TYPE");
                                        caseTypeElement.InnerText = caseType;
                                        queryRoot.AppendChild(caseTypeElement);
                                        inArg = queryDoc.InnerXml;
                                        _logger.Info("伺服器連線發生異常....:開始查詢此筆公文Server下載狀況:" + inArg);
                                        connWS(inArg);
                                    }
                                    GC.GetTotalMemory(forceFullCollection: true);
                                    bytes = null;
                                    GC.Collect();
                                }
                                finally
                                {
                                    if (elecIssueApplRelTableAdapter != null)
                                    {
                                        elecIssueApplRelTableAdapter.Dispose();
                                    }
                                }
                            }
                            finally
                            {
                                if (elecIssueFileTableAdapter != null)
                                {
                                    elecIssueFileTableAdapter.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (elecIssueTableAdapter != null)
                            {
                                elecIssueTableAdapter.Dispose();
                            }
                        }
                        // Reached only when no step returned early, so 1 signals success no matter
                        // which ID was assigned.
                        num = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(string.Format("下載公文發生錯誤：[{0}]{1}", ex.Message, ex.StackTrace));
                if ((ErrMsg == null || ErrMsg == "") && procStop)
                {
                    Err2Server(service, row, num, issueNoDir, "使用者自行中斷下載流程...");
                }
                else
                {
                    Err2Server(service, row, num, issueNoDir, ErrMsg);
                }
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Both paths are made absolute; the base gets exactly one trailing separator; the path
        /// must be longer and start with it, ignoring case. With base "C:\a": "C:\a\b" passes,
        /// while "C:\ab" and "C:\a" itself fail.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With no split URLs it returns false and does nothing. Otherwise checkDownloadURL fetches
        /// the parts into the Temp folder, and checkStopFlow then either throws (user stop or
        /// failure) or unzips into issueNoFile.
        /// </summary>
        private bool DwnIssue(List<string> FileURL, List<string> HASH, string issueNoDir, string issueNoFile, XmlNode file_URL, DataRow row, out string ErrMsg)
        {
            ErrMsg = null;
            bool result = false;
            string serialNumber = row["serialNumber"].ToString();
            if (FileURL.Count > 0)
            {
                result = obj.checkDownloadURL(FileURL, issueNoFile, issueNoDir, serialNumber, HASH, out ErrMsg);
                checkStopFlow(result, issueNoFile, tempPath, serialNumber, file_URL);
            }
            return result;
        }

        /// <summary>
        /// Reads NodeName from each SPLIT_FILE_LIST child of the given FILE, in document order. A
        /// child without that node throws.
        /// </summary>
        private List<string> CollectURL(XmlNodeList filelist, XmlNode fileNode, string NodeName)
        {
            List<string> list = new List<string>();
            foreach (XmlNode item in fileNode.SelectNodes("SPLIT_FILE_LIST"))
            {
                list.Add(item.SelectSingleNode(NodeName).InnerText);
            }
            return list;
        }

        /// <summary>
        /// Directory.Delete without recursion throws if the folder is not empty; checkStopFlow
        /// deletes the staged parts first. temp.zip is the merged archive that CheckToMerge writes
        /// in the document folder.
        /// </summary>
        private void ClearTempFiles(string tempPath, string issueNoDir)
        {
            if (Directory.Exists(tempPath))
            {
                Directory.Delete(tempPath);
            }
            if (File.Exists(issueNoDir + "\\temp.zip"))
            {
                File.Delete(issueNoDir + "\\temp.zip");
            }
        }

        /// <summary>
        /// Sends the query to the second service with a 60 second timeout and the same proxy rules
        /// as DoWork. The answer arrives later in service_QueryElecIssueCompleted, so this method
        /// returns before any local update.
        /// </summary>
        public void connWS(string queryXML)
        {
            using (UC045H03ServiceImplService service = new UC045H03ServiceImplService())
            {
                service.Timeout = 60000;
                if (Config.GetConfigInfo("ProxySetting").Equals("1"))
                {
                    string proxyId = Config.GetConfigInfo("ProxySettingID");
                    string proxyPassword = Config.GetConfigInfo("ProxySettingPassword");
                    string proxyDomain = Config.GetConfigInfo("ProxySettingDomain");
                    string proxyUrl = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");
                    service.Proxy = new WebProxy(new Uri(proxyUrl), true);
                    if (proxyDomain.Length > 0)
                    {
                        service.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                        service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                    }
                    else if (proxyDomain.Equals(""))
                    {
                        service.Credentials = new NetworkCredential(proxyId, proxyPassword);
                        service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword);
                    }
                }
                service.QueryElecIssueCompleted += service_QueryElecIssueCompleted;
                string inArg = Convert.ToBase64String(Encoding.Default.GetBytes(queryXML));
                service.QueryElecIssueAsync(inArg);
            }
        }

        /// <summary>
        /// The error is logged before the disposed and cancelled checks, so it is kept even when
        /// nothing is shown. Reading e.Result after an error throws, which lands in the catch at
        /// the end.
        /// </summary>
        private void service_QueryElecIssueCompleted(object sender, QueryElecIssueCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    _logger.Error(e.Error.StackTrace);
                }
                if (base.IsDisposed)
                {
                    return;
                }
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    MessageBox.Show(this, e.Error.Message);
                }
                string[] reply = e.Result;
                if (reply == null)
                {
                    MessageBox.Show(this, "連線異常，請洽詢客服", "錯誤訊息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Unlike GetElecIssue, a FAIL reply here carries its message as base64 UTF-8 text.
                if (reply[0] == "FAIL")
                {
                    byte[] bytes = Convert.FromBase64String(reply[1]);
                    string failMsg = Encoding.UTF8.GetString(bytes);
                    MessageBox.Show(this, failMsg, "錯誤訊息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                byte[] xmlBytes = Convert.FromBase64String(reply[1]);
                string listXml = Encoding.UTF8.GetString(xmlBytes);
                _logger.Info("Server回傳可重新下載清單 Xml: " + listXml);
                string errMsg = null;
                IFormatProvider provider = new CultureInfo("zh-TW", useUserOverride: true);
                if (!string.IsNullOrEmpty(listXml))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(listXml);
                    if (checkError(xmlDocument, out errMsg))
                    {
                        MessageBox.Show(this, errMsg, "錯誤訊息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Each ISSUE must have ISSUE_NO, RCV_SN and DOWNLOAD_TIME children. Entries
                    // with any of them empty are logged and skipped. The others have their
                    // converted download time written locally by issue number and serial.
                    XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//ISSUE");
                    ElecIssueResponse response = new ElecIssueResponse();
                    using (ElecIssueTableAdapter ta = new ElecIssueTableAdapter())
                    {
                        foreach (XmlNode item in xmlNodeList)
                        {
                            string Download_Time_Orig = string.Empty;
                            string Download_Time = string.Empty;
                            string time_for_return = string.Empty;
                            string issueNo = item.SelectSingleNode("ISSUE_NO").InnerText;
                            string rcvSn = item.SelectSingleNode("RCV_SN").InnerText;
                            if (!string.IsNullOrEmpty(item.SelectSingleNode("DOWNLOAD_TIME").InnerText))
                            {
                                Download_Time_Orig = item.SelectSingleNode("DOWNLOAD_TIME").InnerText;
                                DateTime result = DateTime.ParseExact(Download_Time_Orig, "yyyyMMddHHmmss", provider);
                                Download_Time = obj.convertToRocDate(result);
                                time_for_return = Download_Time;
                            }
                            if (string.IsNullOrEmpty(rcvSn) || string.IsNullOrEmpty(issueNo) || string.IsNullOrEmpty(Download_Time))
                            {
                                _logger.Error("查詢此筆公文Server下載狀況為失敗，發文文號(issueNo):" + issueNo + ", 受文者序號(rcvsn):" + rcvSn + "或 送達時間(download_time):" + Download_Time + " 為空值");
                                continue;
                            }
                            _logger.Info("查詢此筆公文Server下載狀況為成功，發文文號(issueNo):" + issueNo + ",受文者序號(rcvsn):" + rcvSn + "或 送達時間(download_time):" + Download_Time);
                            DTElecIssue dtElecIssue = new DTElecIssue();
                            dtElecIssue.ISSUE_NO = issueNo;
                            dtElecIssue.RCV_SN = rcvSn;
                            dtElecIssue.DOWNLOAD_TIME = Download_Time;
                            dtElecIssue.ORIDOWNLOAD_TIME = time_for_return;
                            response.UpdateDLTimeByIssuenoAndRcvsn(dtElecIssue);
                        }
                    }
                    response.close();
                    response.Dispose();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("用重新下載至090查詢發生錯誤：" + ex.Message);
            }
        }

        /// <summary>
        /// When procStop is set it throws before touching files. On a successful download it takes
        /// the first zip in Temp, merges the parts when Temp holds more than one file, and unzips
        /// into issueNoFile using the last four characters of the serial number (at least four are
        /// needed). Staged files are deleted only if the output exists, and a false result throws.
        /// </summary>
        private void checkStopFlow(bool result, string issueNoFile, string tempPath, string serialNumber, XmlNode file_URL)
        {
            if (procStop)
            {
                _logger.Error("使用者自行中斷下載流程，停止繼續下載檔案以及解壓縮機制...");
                throw new MyException("使用者自行中斷下載流程，停止繼續下載檔案以及解壓縮機制。");
            }
            if (result)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(tempPath);
                FileInfo[] files = directoryInfo.GetFiles("*");
                FileInfo[] zipFiles = directoryInfo.GetFiles("*.zip");
                try
                {
                    _logger.Info(issueNoFile + "開始解壓縮");
                    // With no zip in Temp, zipFiles[0] throws. Like any unzip failure, it is
                    // logged with the Temp path and rethrown to downloadIssueDoc.
                    string fileName = zipFiles[0].FullName;
                    int fileCount = files.Length;
                    fileName = CheckToMerge(fileCount, fileName);
                    ZipLib.UnZipFile(fileName, issueNoFile, serialNumber.Substring(serialNumber.Length - 4));
                    _logger.Info(issueNoFile + "---->檔案解壓縮(" + serialNumber.Substring(serialNumber.Length - 4) + ")");
                }
                catch (Exception ex)
                {
                    _logger.Error(tempPath + "---->解壓縮失敗" + ex.Message);
                    throw ex;
                }
                FileInfo fileInfo = new FileInfo(issueNoFile);
                if (!fileInfo.Exists)
                {
                    return;
                }
                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo tempFile = new FileInfo(files[i].FullName.ToString());
                    try
                    {
                        tempFile.Delete();
                    }
                    catch (IOException ex2)
                    {
                        _logger.Error(tempPath + "---->暫存檔刪除失敗" + ex2.Message);
                    }
                }
            }
            else
            {
                _logger.Error("URL下載公文失敗--->" + file_URL);
                throw new MyException(string.Format("URL下載公文失敗--->{0}", file_URL));
            }
        }

        /// <summary>
        /// With more than one staged file, the parts are merged into temp.zip in the folder before
        /// the first "Temp" in tempPath, and that path is returned. With one file the original zip
        /// path comes back unchanged.
        /// </summary>
        private string CheckToMerge(int fileCount, string name)
        {
            if (fileCount > 1)
            {
                name = "temp.zip";
                string[] array = Regex.Split(tempPath, "Temp");
                name = Path.Combine(array[0], name);
                FileStream outStream = File.Create(name);
                ZipLib.Merge(tempPath, outStream);
            }
            return name;
        }

        /// <summary>
        /// Tries up to three times. It stops early on a user stop or when the reply has a
        /// DOWNLOAD_TIME node. A FAIL reply sets ErrMsg but still retries, and an exception from
        /// the call, decoding or parsing also retries. returnDoc keeps the last reply that parsed.
        /// </summary>
        private void getDownloadTime(UC045H01ServiceImplService service, string finishXML, XmlDocument returnDoc, out string ErrMsg)
        {
            ErrMsg = null;
            string[] reply = null;
            byte[] bytes = null;
            string returnXml = "";
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    reply = service.FinishElecIssue(finishXML);
                    bytes = Convert.FromBase64String(reply[1]);
                    returnXml = Encoding.UTF8.GetString(bytes);
                    returnDoc.LoadXml(returnXml);
                    // The stop check comes after the call, so one request is still sent after the
                    // user stops.
                    if (procStop)
                    {
                        _logger.Error("getDwn:使用者自行中斷下載流程，停止發送取得送達時間機制...");
                        break;
                    }
                    if (reply[0] == "FAIL")
                    {
                        _logger.Error("getDwn:與伺服器連線異常...");
                        ErrMsg = "伺服器回傳送達時間異常，該公文無法正常送達.....";
                    }
                    else if (returnDoc.SelectNodes("//DOWNLOAD_TIME").Count == 0)
                    {
                        _logger.Error($"getDwn:與伺服器連線異常啟動retry機制(可能server回應異常)：第{i+1}次retry。");
                        if (i == 2)
                        {
                            _logger.Error("getDwn:retry取得送達時間3次皆無接收到結果，停止發送請求。");
                        }
                    }
                    else
                    {
                        _logger.Info($"取得簽收下載送達時間XML：{returnXml}");
                        break;
                    }
                }
                catch
                {
                    _logger.Error($"getDwn:與伺服器連線異常啟動retry機制(可能client連線異常)：第{i+1}次retry。");
                    if (i == 2)
                    {
                        _logger.Error("getDwn:retry取得送達時間3次皆無收到結果，停止發送請求。");
                    }
                }
            }
        }

        /// <summary>
        /// Logs the message, wraps it in a font tag when a color is given, appends the current time
        /// and inserts it before the message-row placeholder. The whole page is then redrawn
        /// through AddMsg. It is called from both threads.
        /// </summary>
        private async Task AppendMsg(string msg, string color)
        {
            _logger.Info(msg);
            string fontStart = "";
            string fontEnd = "";
            if (!string.IsNullOrEmpty(color))
            {
                fontStart = "<font  SIZE=2 color='" + color + "'>";
                fontEnd = "</font>";
            }
            string time = DateTime.Now.ToLongTimeString();
            msgBuilder.AppendLine(msg + time);
            msg = msgRowTmp.Replace("<Msg>", fontStart + msg + time + fontEnd);
            msgList = msgList.Replace("<msgListRowTMP>", msg + "<msgListRowTMP>");
            try
            {
                if (!base.IsDisposed && !backgroundWorker1.CancellationPending)
                {
                    AddMsg(msgList);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls from the worker thread are sent back to the UI thread with Invoke, which waits
        /// until the redraw has been started.
        /// </summary>
        private void AddMsg(string msg)
        {
            if (base.InvokeRequired)
            {
                ShowDwnDetial method = AddMsg;
                Invoke(method, msg);
            }
            else
            {
                Web2(msg);
            }
        }

        /// <summary>
        /// Same WebView2 approach as Web1 for the message view, with webBrowser2 as the visible
        /// fallback.
        /// </summary>
        private async Task Web2(string html)
        {
            try
            {
                await webViewDetail.EnsureCoreWebView2Async(null);
                webViewDetail.NavigateToString(html);
            }
            catch (Exception)
            {
                webBrowser2.Visible = true;
                webBrowser2.DocumentText = html;
            }
        }

        /// <summary>
        /// Runs on the UI thread after each finished row. The list is rebuilt so the row's new icon
        /// shows. The percentage is already clamped to 100 by the sender, within the bar's range.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            gentDownloadList();
            progressBar1.Value = e.ProgressPercentage;
            lbprogress.Text = e.ProgressPercentage.ToString();
        }

        /// <summary>
        /// Both outcomes swap in the result panel; a cancelled run resets the bar to 0 and a
        /// completed one sets it to 100. The counts rely on showFailNo having set errorCount at the
        /// end of DoWork.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                lbprogress.Text = "0";
                progressBar1.Value = 0;
                panelStep2.Visible = true;
                panelStep1.Visible = false;
            }
            else
            {
                lbprogress.Text = "100";
                progressBar1.Value = 100;
                panelStep2.Visible = true;
                panelStep1.Visible = false;
            }
            lbfileCount.Text = docTable.Rows.Count.ToString();
            lbfileCount1.Text = ((successCount > 0) ? successCount.ToString() : "0");
            lbfileCount2.Text = Convert.ToString((errorCount > 0) ? errorCount : 0);
        }

        /// <summary>
        /// Returns No to the caller.
        /// </summary>
        private void btnGetToFail_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// The caller gets OK only when no failures were counted; otherwise it gets No, the same as
        /// the failure button.
        /// </summary>
        private void btnUCNEC0901_SCN01_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            if (errorCount != 0)
            {
                base.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// Closing only asks the worker to cancel; it does not wait. The worker sees the request at
        /// its next row or download check.
        /// </summary>
        private void UC045_H01_SC03_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Two upper-case hex digits per byte, so {0x0A, 0xFF} gives "0AFF"; null gives "".
        /// </summary>
        private string ToHexString(byte[] bytes)
        {
            string result = string.Empty;
            if (bytes != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    stringBuilder.Append(bytes[i].ToString("X2"));
                }
                result = stringBuilder.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns true when any ERROR element exists anywhere in the document, with the first
        /// one's text. The "//" in the second lookup searches the whole document again. An
        /// exception also returns true but with a null message.
        /// </summary>
        private bool checkError(XmlDocument xml, out string errMsg)
        {
            bool result = false;
            errMsg = null;
            try
            {
                XmlNode xmlNode = xml.SelectSingleNode("//ERROR");
                if (xmlNode != null)
                {
                    result = true;
                    errMsg = xmlNode.SelectSingleNode("//ERROR").InnerText;
                }
            }
            catch
            {
                result = true;
                errMsg = null;
            }
            return result;
        }

        /// <summary>
        /// Writes a failure record with the current time (via dateTimeConvert), the message
        /// prefixed with the stage label and IsShow true. It then adds the issue number to
        /// errorFailNo and shows the "move to failures" button through Invoke, since this runs on
        /// the worker thread.
        /// </summary>
        private void saveErrorMessage(string issueNo, string caseType, string termEndDate, string failLog, string rcvSn)
        {
            using (ElecIssueFailTableAdapter elecIssueFailTableAdapter = new ElecIssueFailTableAdapter())
            {
                string datetime = obj.dateTimeConvert(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                elecIssueFailTableAdapter.Insert(issueNo, caseType, datetime, termEndDate, "「簽收下載」：" + failLog, true, rcvSn);
            }
            if (errorFailNo != "")
            {
                errorFailNo = errorFailNo + '、' + "[" + issueNo + "]";
            }
            else
            {
                errorFailNo = "[" + issueNo + "]";
            }
            if (!base.IsDisposed)
            {
                Invoke((MethodInvoker)delegate { btnGetToFail.Visible = true; });
            }
        }

        /// <summary>
        /// A non-zero ID means local data exists: the document folder, its file rows, the main row
        /// and its relation rows are deleted, and errors are only logged. It then sends a FAIL
        /// message to the server, unless the message contains "ReCheck". Messages with "ReCheck"
        /// take the issue number from the server-filled ISSUE_NO column instead of the caller's
        /// issueNo.
        /// </summary>
        public void Err2Server(UC045H01ServiceImplService service, DataRow row, int elecIssuID, string issueNoDir, string ErrMsg)
        {
            if (elecIssuID != 0)
            {
                using (ElecIssueTableAdapter elecIssueTableAdapter = new ElecIssueTableAdapter())
                {
                    using (ElecIssueFileTableAdapter elecIssueFileTableAdapter = new ElecIssueFileTableAdapter())
                    {
                        using (ElecIssueApplRelTableAdapter elecIssueApplRelTableAdapter = new ElecIssueApplRelTableAdapter())
                        {
                            try
                            {
                                _logger.Error("----檔案刪除開始----");
                                if (Directory.Exists(issueNoDir))
                                {
                                    Directory.Delete(issueNoDir, recursive: true);
                                }
                                elecIssueFileTableAdapter.DeleteQueryELEC_ISSUE_ID(elecIssuID);
                                elecIssueTableAdapter.DeleteQueryById(elecIssuID);
                                if (ErrMsg != null && ErrMsg.IndexOf("ReCheck") > -1)
                                {
                                    elecIssueApplRelTableAdapter.DeleteQueryByIssueNo(row["ISSUE_NO"].ToString());
                                }
                                else
                                {
                                    elecIssueApplRelTableAdapter.DeleteQueryByIssueNo(row["issueNo"].ToString());
                                }
                                _logger.Error("----檔案刪除結束----");
                            }
                            catch (Exception ex)
                            {
                                _logger.Error("檔案刪除失敗：" + issueNoDir, ex);
                            }
                        }
                    }
                }
            }
            string xml = "";
            xml = ((ErrMsg == null || ErrMsg.IndexOf("ReCheck") <= -1) ? ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<ELEC_ISSUE>\r\n<RESULT>FAIL</RESULT>\r\n<ISSUE_NO>" + row["issueNo"].ToString() + "</ISSUE_NO>\r\n<RCV_SN>" + row["RCV_SN"].ToString() + "</RCV_SN>\r\n<SIGNER_ID>" + row["SIGNER_ID"].ToString() + "</SIGNER_ID>\r\n<CASE_TYPE>" + row["CASE_TYPE"].ToString() + "</CASE_TYPE>\r\n<ERRORMSG>  <![CDATA[ " + ErrMsg + "]]></ERRORMSG></ELEC_ISSUE>\r\n") : ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<ELEC_ISSUE>\r\n<RESULT>FAIL</RESULT>\r\n<ISSUE_NO>" + row["ISSUE_NO"].ToString() + "</ISSUE_NO>\r\n<RCV_SN>" + row["RCV_SN"].ToString() + "</RCV_SN>\r\n<SIGNER_ID>" + row["SIGNER_ID"].ToString() + "</SIGNER_ID>\r\n<CASE_TYPE>" + row["CASE_TYPE"].ToString() + "</CASE_TYPE>\r\n<ERRORMSG>  <![CDATA[ " + ErrMsg + "]]></ERRORMSG></ELEC_ISSUE>\r\n"));
            _logger.Info("Client端回傳下載失敗訊息" + xml);
            string inArg = Convert.ToBase64String(Encoding.Default.GetBytes(xml));
            try
            {
                if (ErrMsg == null || ErrMsg.IndexOf("ReCheck") < 0)
                {
                    service.FinishElecIssue(inArg);
                }
            }
            catch (Exception ex2)
            {
                _logger.Error("Base64String：" + row["issueNo"].ToString() + "公文下載失敗訊息", ex2);
                AppendMsg("發文文號：[" + row["issueNo"].ToString() + "]公文下載失敗，請於[電子公文][簽收下載]再下載一次即可。" + ErrMsg, "red");
            }
        }

        /// <summary>
        /// Rechecks a document's delivery time with its own client and proxy setup, trying up to
        /// three times. It returns {result, unknowStatus}: result is a failure message, the ERROR
        /// text, a download time or "未簽收". unknowStatus is "1" only when all three tries got no
        /// DOWNLOAD_TIME or all threw. Errors outside the loop are rethrown wrapped.
        /// </summary>
        public string[] ReCheckTo090(string finishXML, string ElecIssueNo, string issueNoDir, DataRow row, int IssueID)
        {
            string ErrMsg = null;
            string result = "";
            string unknowStatus = "";
            using (UC045H01ServiceImplService service = new UC045H01ServiceImplService())
            {
                if (Config.GetConfigInfo("ProxySetting").Equals("1"))
                {
                    string proxyId = Config.GetConfigInfo("ProxySettingID");
                    string proxyPassword = Config.GetConfigInfo("ProxySettingPassword");
                    string proxyDomain = Config.GetConfigInfo("ProxySettingDomain");
                    string proxyUrl = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");
                    service.Proxy = new WebProxy(new Uri(proxyUrl), true);
                    if (proxyDomain.Length > 0)
                    {
                        service.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                        service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword, proxyDomain);
                    }
                    else if (proxyDomain.Equals(""))
                    {
                        service.Credentials = new NetworkCredential(proxyId, proxyPassword);
                        service.Proxy.Credentials = new NetworkCredential(proxyId, proxyPassword);
                    }
                }
                string[] reply = null;
                string returnXml = "";
                XmlDocument xmlDocument = new XmlDocument();
                try
                {
                    _logger.Info("[" + ElecIssueNo + "]ReCheck與伺服器確認簽收下載的送達時間.....。");
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            reply = service.FinishElecIssue(finishXML);
                            byte[] bytes = Convert.FromBase64String(reply[1]);
                            returnXml = Encoding.UTF8.GetString(bytes);
                            xmlDocument.LoadXml(returnXml);
                            // A FAIL reply ends the retries at once with a failure message and
                            // unknowStatus left empty.
                            if (reply == null || reply[0] == "FAIL")
                            {
                                _logger.Error("ReCheck與伺服器確認傳送時間取得資訊異常.....[" + ElecIssueNo + "]，補送達時間失敗。");
                                result = "ReCheck與伺服器確認送達時間取得資訊異常.....[" + ElecIssueNo + "]，補送達時間失敗。";
                                break;
                            }
                            if (xmlDocument.SelectNodes("//DOWNLOAD_TIME").Count == 0)
                            {
                                _logger.Error($"ReCheck與伺服器確認送達時間發生異常(可能server回應異常)：第{i+1}次retry。");
                                if (i == 2)
                                {
                                    result = "ReCheck與伺服器確認送達時間發生異常(可能server回應異常).....[" + ElecIssueNo + "]，補送達時間失敗。";
                                    unknowStatus = "1";
                                }
                                continue;
                            }
                            break;
                        }
                        catch
                        {
                            _logger.Error($"ReCheck與伺服器確認傳送時間發生異常啟動retry機制(可能client連線異常).....[{ElecIssueNo}]，補送達時間失敗。第{i+1}次retry。");
                            if (i == 2)
                            {
                                result = "ReCheck與伺服器確認送達時間發生異常(可能client連線異常).....[" + ElecIssueNo + "]，補送達時間失敗。";
                                unknowStatus = "1";
                            }
                        }
                    }
                    if (result == "")
                    {
                        if (checkError(xmlDocument, out ErrMsg))
                        {
                            _logger.Error("電子公文ReCheck分析Server回傳xml解析出現錯誤:" + ErrMsg);
                            result = ErrMsg;
                        }
                        else
                        {
                            result = getServerDwnXml(service, row, IssueID, issueNoDir, xmlDocument, ElecIssueNo);
                        }
                    }
                    return new string[2] { result, unknowStatus };
                }
                catch (Exception ex2)
                {
                    _logger.Error("至Server端查詢簽收下載送達時間出現錯誤：[" + ex2.Message + "]" + ex2.StackTrace);
                    throw new Exception("至Server端查詢簽收下載送達時間出現錯誤：" + ex2.Message);
                }
            }
        }

        /// <summary>
        /// Needs DOWNLOAD_TIME and STATUS nodes. An empty time gives "". STATUS "2" (delivered) and
        /// "1" (signed) return the converted time and keep local files. Any other status returns
        /// "未簽收" and calls Err2Server with a "ReCheck" message, which deletes local data but sends
        /// nothing to the server.
        /// </summary>
        private string getServerDwnXml(UC045H01ServiceImplService service, DataRow row, int elecIssuID, string issueNoDir, XmlDocument returnDoc, string ElecIssueNo)
        {
            string status = "";
            string result = "";
            string downloadTime = "";
            string failMsg = "";
            IFormatProvider provider = new CultureInfo("zh-TW", useUserOverride: true);
            if (returnDoc.SelectSingleNode("//DOWNLOAD_TIME").InnerText != "")
            {
                DateTime serverTime = DateTime.ParseExact(returnDoc.SelectSingleNode("//DOWNLOAD_TIME").InnerText, "yyyyMMddHHmmss", provider);
                downloadTime = obj.convertToRocDate(serverTime);
            }
            status = returnDoc.SelectSingleNode("//STATUS").InnerText;
            if (status == "2")
            {
                _logger.Info("Server端回傳結果，公文文號:[" + ElecIssueNo + "]狀態為已送達，須補齊CLIENT端的送達時間[" + downloadTime + "]...。保留已下載檔案...。");
                result = downloadTime;
            }
            else if (status == "1")
            {
                _logger.Info("Server端回傳結果，公文文號:[" + ElecIssueNo + "]狀態為已簽收，須確認server端的送達狀態...。保留已下載檔案，跳出通知告知使用者須重新簽收下載...");
                result = downloadTime;
            }
            else
            {
                _logger.Error("Server端回傳結果，公文文號:[" + ElecIssueNo + "]狀態為未簽收，須請使用者重新執行簽收下載。");
                result = "未簽收";
                failMsg = "ReCheck:該公文於server端狀態為未簽收，須請使用者重新簽收下載。";
                Err2Server(service, row, elecIssuID, issueNoDir, failMsg);
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table. Each column holds a WebView2 (document list and message
        /// log) with a hidden WebBrowser fallback in the same panel. A progress panel holds the bar
        /// and stop button, and a result panel holds the counts and the two closing buttons. It
        /// also enables worker progress and cancellation and wires the worker, Load and FormClosing
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UC045_H01_SC03));
            tableLayoutPanel1 = new TableLayoutPanel();
            whitepanel2 = new Panel();
            webViewDetail = new Microsoft.Web.WebView2.WinForms.WebView2();
            label2 = new Label();
            label1 = new Label();
            whitepanel = new Panel();
            webViewList = new Microsoft.Web.WebView2.WinForms.WebView2();
            panelStep1 = new Panel();
            label6 = new Label();
            lbprogress = new Label();
            label4 = new Label();
            btnStop = new Button();
            label3 = new Label();
            progressBar1 = new ProgressBar();
            panelStep2 = new Panel();
            lbfileCount2 = new Label();
            lbfileCount1 = new Label();
            lbMsg2 = new Label();
            lbMsg1 = new Label();
            lbfileCount = new Label();
            lbMsg = new Label();
            btnGetToFail = new Button();
            btnUCNEC0901_SCN01 = new Button();
            backgroundWorker1 = new BackgroundWorker();
            saveFileDialog1 = new SaveFileDialog();
            webBrowser1 = new WebBrowser();
            webBrowser2 = new WebBrowser();
            tableLayoutPanel1.SuspendLayout();
            whitepanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webViewDetail).BeginInit();
            whitepanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webViewList).BeginInit();
            panelStep1.SuspendLayout();
            panelStep2.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Controls.Add(whitepanel2, 1, 1);
            tableLayoutPanel1.Controls.Add(label2, 1, 0);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(whitepanel, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 4.282655f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 95.71735f));
            tableLayoutPanel1.Size = new System.Drawing.Size(787, 467);
            tableLayoutPanel1.TabIndex = 0;
            whitepanel2.BackColor = System.Drawing.Color.White;
            whitepanel2.Controls.Add(webBrowser2);
            whitepanel2.Controls.Add(webViewDetail);
            whitepanel2.Location = new System.Drawing.Point(396, 22);
            whitepanel2.Name = "whitepanel2";
            whitepanel2.Size = new System.Drawing.Size(387, 442);
            whitepanel2.TabIndex = 5;
            webViewDetail.AllowExternalDrop = true;
            webViewDetail.CreationProperties = null;
            webViewDetail.DefaultBackgroundColor = System.Drawing.Color.White;
            webViewDetail.Dock = DockStyle.Fill;
            webViewDetail.Location = new System.Drawing.Point(0, 0);
            webViewDetail.Name = "webViewDetail";
            webViewDetail.Size = new System.Drawing.Size(387, 442);
            webViewDetail.TabIndex = 1;
            webViewDetail.ZoomFactor = 1.0;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(396, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(77, 12);
            label2.TabIndex = 3;
            label2.Text = "下載詳細資料";
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 12);
            label1.TabIndex = 2;
            label1.Text = "下載清單摘要";
            whitepanel.BackColor = System.Drawing.Color.White;
            whitepanel.Controls.Add(webBrowser1);
            whitepanel.Controls.Add(webViewList);
            whitepanel.Location = new System.Drawing.Point(3, 22);
            whitepanel.Name = "whitepanel";
            whitepanel.Size = new System.Drawing.Size(387, 442);
            whitepanel.TabIndex = 4;
            webViewList.AllowExternalDrop = true;
            webViewList.CreationProperties = null;
            webViewList.DefaultBackgroundColor = System.Drawing.Color.White;
            webViewList.Dock = DockStyle.Fill;
            webViewList.Location = new System.Drawing.Point(0, 0);
            webViewList.Name = "webViewList";
            webViewList.Size = new System.Drawing.Size(387, 442);
            webViewList.TabIndex = 0;
            webViewList.ZoomFactor = 1.0;
            panelStep1.Controls.Add(label6);
            panelStep1.Controls.Add(lbprogress);
            panelStep1.Controls.Add(label4);
            panelStep1.Controls.Add(btnStop);
            panelStep1.Controls.Add(label3);
            panelStep1.Controls.Add(progressBar1);
            panelStep1.Location = new System.Drawing.Point(170, 470);
            panelStep1.Name = "panelStep1";
            panelStep1.Size = new System.Drawing.Size(614, 100);
            panelStep1.TabIndex = 1;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(498, 31);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(14, 12);
            label6.TabIndex = 7;
            label6.Text = "%";
            lbprogress.AutoSize = true;
            lbprogress.Location = new System.Drawing.Point(476, 31);
            lbprogress.Name = "lbprogress";
            lbprogress.Size = new System.Drawing.Size(11, 12);
            lbprogress.TabIndex = 6;
            lbprogress.Text = "0";
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(397, 31);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(77, 12);
            label4.TabIndex = 5;
            label4.Text = "預估完成比例";
            btnStop.Image = Resources.Stop;
            btnStop.Location = new System.Drawing.Point(179, 57);
            btnStop.Name = "btnStop";
            btnStop.Size = new System.Drawing.Size(75, 26);
            btnStop.TabIndex = 4;
            btnStop.Text = "中斷";
            btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += new EventHandler(btnStop_Click);
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 5);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 12);
            label3.TabIndex = 3;
            label3.Text = "下載進度";
            progressBar1.Location = new System.Drawing.Point(3, 20);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(386, 23);
            progressBar1.TabIndex = 0;
            panelStep2.Controls.Add(lbfileCount2);
            panelStep2.Controls.Add(lbfileCount1);
            panelStep2.Controls.Add(lbMsg2);
            panelStep2.Controls.Add(lbMsg1);
            panelStep2.Controls.Add(lbfileCount);
            panelStep2.Controls.Add(lbMsg);
            panelStep2.Controls.Add(btnGetToFail);
            panelStep2.Controls.Add(btnUCNEC0901_SCN01);
            panelStep2.Location = new System.Drawing.Point(3, 470);
            panelStep2.Name = "panelStep2";
            panelStep2.Size = new System.Drawing.Size(525, 97);
            panelStep2.TabIndex = 2;
            lbfileCount2.AutoSize = true;
            lbfileCount2.Location = new System.Drawing.Point(50, 55);
            lbfileCount2.Name = "lbfileCount2";
            lbfileCount2.Size = new System.Drawing.Size(11, 12);
            lbfileCount2.TabIndex = 12;
            lbfileCount2.Text = "0";
            lbfileCount1.AutoSize = true;
            lbfileCount1.Location = new System.Drawing.Point(50, 35);
            lbfileCount1.Name = "lbfileCount1";
            lbfileCount1.Size = new System.Drawing.Size(11, 12);
            lbfileCount1.TabIndex = 11;
            lbfileCount1.Text = "0";
            lbMsg2.AutoSize = true;
            lbMsg2.Location = new System.Drawing.Point(10, 55);
            lbMsg2.Name = "lbMsg2";
            lbMsg2.Size = new System.Drawing.Size(41, 12);
            lbMsg2.TabIndex = 10;
            lbMsg2.Text = "失敗：";
            lbMsg1.AutoSize = true;
            lbMsg1.Location = new System.Drawing.Point(10, 35);
            lbMsg1.Name = "lbMsg1";
            lbMsg1.Size = new System.Drawing.Size(41, 12);
            lbMsg1.TabIndex = 9;
            lbMsg1.Text = "成功：";
            lbfileCount.AutoSize = true;
            lbfileCount.Location = new System.Drawing.Point(90, 15);
            lbfileCount.Name = "lbfileCount";
            lbfileCount.Size = new System.Drawing.Size(11, 12);
            lbfileCount.TabIndex = 8;
            lbfileCount.Text = "0";
            lbMsg.AutoSize = true;
            lbMsg.Location = new System.Drawing.Point(10, 15);
            lbMsg.Name = "lbMsg";
            lbMsg.Size = new System.Drawing.Size(77, 12);
            lbMsg.TabIndex = 7;
            lbMsg.Text = "下載公文數：";
            btnGetToFail.Image = Resources.Error;
            btnGetToFail.Location = new System.Drawing.Point(257, 36);
            btnGetToFail.Name = "btnGetToFail";
            btnGetToFail.Size = new System.Drawing.Size(128, 43);
            btnGetToFail.TabIndex = 6;
            btnGetToFail.Text = "移至[下載失敗]";
            btnGetToFail.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnGetToFail.UseVisualStyleBackColor = true;
            btnGetToFail.Visible = false;
            btnGetToFail.Click += new EventHandler(btnGetToFail_Click);
            btnUCNEC0901_SCN01.Image = Resources.OK;
            btnUCNEC0901_SCN01.Location = new System.Drawing.Point(391, 36);
            btnUCNEC0901_SCN01.Name = "btnUCNEC0901_SCN01";
            btnUCNEC0901_SCN01.Size = new System.Drawing.Size(128, 43);
            btnUCNEC0901_SCN01.TabIndex = 5;
            btnUCNEC0901_SCN01.Text = "完成下載";
            btnUCNEC0901_SCN01.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnUCNEC0901_SCN01.UseVisualStyleBackColor = true;
            btnUCNEC0901_SCN01.Click += new EventHandler(btnUCNEC0901_SCN01_Click);
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            saveFileDialog1.Filter = "文字檔 (*.txt)|*.txt";
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.Location = new System.Drawing.Point(0, 0);
            webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new System.Drawing.Size(387, 442);
            webBrowser1.TabIndex = 1;
            webBrowser1.Visible = false;
            webBrowser2.Dock = DockStyle.Fill;
            webBrowser2.Location = new System.Drawing.Point(0, 0);
            webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser2.Name = "webBrowser2";
            webBrowser2.Size = new System.Drawing.Size(387, 442);
            webBrowser2.TabIndex = 2;
            webBrowser2.Visible = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(787, 561);
            base.Controls.Add(tableLayoutPanel1);
            base.Controls.Add(panelStep2);
            base.Controls.Add(panelStep1);
            base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            base.MaximumSize = new System.Drawing.Size(1200, 600);
            base.Name = "UC045_H01_SC03";
            base.StartPosition = FormStartPosition.CenterScreen;
            Text = "電子送達公文下載-下載未完成檔案";
            base.FormClosing += new FormClosingEventHandler(UC045_H01_SC03_FormClosing);
            base.Load += new EventHandler(UC045_H01_SC03_Load);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            whitepanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)webViewDetail).EndInit();
            whitepanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)webViewList).EndInit();
            panelStep1.ResumeLayout(false);
            panelStep1.PerformLayout();
            panelStep2.ResumeLayout(false);
            panelStep2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
