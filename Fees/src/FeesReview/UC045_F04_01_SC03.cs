/*
 * Re-downloads electronic receipts for each row of docTable and shows the progress in two HTML
 * views. The caller must fill docTable (columns receiptNo, rdcIssueNo, giveDate and caseNo) and
 * ithisFunction before the form loads. Load picks the target folder, renders the receipt list into
 * webViewList with one placeholder per receipt, and starts backgroundWorker1. For each row the
 * worker sends a request XML to getElecRcp, signs the returned HASH_CODE and sends it to
 * signElecRcp, then calls downloadReceiptDoc, which saves the PDF, writes the ElecReceipt row and
 * confirms through FinishElecRcp. Status lines build up in msgList for webViewDetail, and each
 * placeholder is swapped for an OK or error icon.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using log4net;
using Fees.Properties;
using DalvaTec.DB;
using FeesReview.Util;
using syvebex.s050.common.vo;
using DalvaTec.Util;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace FeesReview
{
    public partial class UC045_F04_01_SC03 : Form
    {
        /// <summary>
        /// Selects the download folder in SetBaseSetting. It must be set before Load runs. With 0
        /// or any code other than 10403, sFilePath and (for 0) sDOWNLOAD_SN stay empty.
        /// </summary>
        public int ithisFunction = 0;
        /// <summary>
        /// Incremented only when downloadReceiptDoc returns 1. The progress and completion handlers
        /// derive the failure count from it.
        /// </summary>
        private int successCount = 0;
        /// <summary>
        /// Rows processed so far, incremented after every row whether it succeeded or failed.
        /// ProgressChanged computes the percentage from it.
        /// </summary>
        private int iExecCount = 0;
        /// <summary>
        /// Icon for the receipt just processed, set to imgOKB64 or imgErrorB64 before it is
        /// embedded as a data URI in the receipt list.
        /// </summary>
        private string img64= "";
        private string imgErrorB64 = "";
        private string imgOKB64 = "";
        /// <summary>
        /// HTML list template from resources. AppendMsg inserts each new row just before its
        /// "&lt;msgListRowTMP&gt;" marker, so the marker always stays last and rows appear oldest
        /// first.
        /// </summary>
        private string msgList = "";
        /// <summary>
        /// Row template whose "&lt;Msg&gt;" token is replaced by one formatted message.
        /// </summary>
        private string msgRowTmp = "";
        /// <summary>
        /// Last server error text captured by checkError in GetElecReceiptDoc. It is written on the
        /// worker thread and read by DoWork's catch to build its failure line.
        /// </summary>
        private string errMsg = "";
        /// <summary>
        /// Comma-separated receipt numbers whose download returned 0, shown when the failure count
        /// is clicked. Appending ",X" and trimming the leading comma turns "" into "X" and "X" into
        /// "X,Y".
        /// </summary>
        private string sErrReceiptNOList = "";
        /// <summary>
        /// Debug log
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        /// <summary>
        /// Input rows supplied by the caller. gentDownloadList and the worker read them, and the
        /// counts shown at completion use its row count.
        /// </summary>
        public System.Data.DataTable docTable = new System.Data.DataTable();
        private string sFilePath = "";
        /// <summary>
        /// Batch serial: the signer Id followed by a 14-digit yyyyMMddHHmmss timestamp, set once in
        /// SetBaseSetting. It is stored in every ElecReceipt and ElecReceiptLog row and sent in
        /// each FinishElecRcp message.
        /// </summary>
        private string sDOWNLOAD_SN = "";
        /// <summary>
        /// Full HTML of the receipt list. Each processed receipt's placeholder is replaced inside
        /// this string and the whole page is rendered again.
        /// </summary>
        private string webBrowserText = "";
        /// <summary>
        /// Plain-text copy of every status message, each followed by its time.
        /// </summary>
        private StringBuilder msgBuilder = new StringBuilder();
        /// <summary>
        /// Helper whose checkDownloadURL fetches the receipt PDF into sFilePath.
        /// </summary>
        private FeesReviewUtil obj = new FeesReviewUtil();
        /// <summary>
        /// Delegate types that let AddDetailMsg and AddListMsg re-invoke themselves on the UI
        /// thread.
        /// </summary>
        private delegate Task ShowDwnMessage(string sMessage);
        private delegate Task ShowDwnDetial(string sMessage);

        public UC045_F04_01_SC03()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 畫面載入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC045_F04_01_SC03_Load(object sender, EventArgs e)
        {
            // Starts each load with an empty failure list so the failure-number popup only lists
            // this run.
            sErrReceiptNOList = "";
            //畫面圖片資源
            f_LoadResources();
            //SET-讀取 下載參數
            SetBaseSetting();
            // Code 10 is the running state: it shows the progress bar, percentage and stop button
            // and hides the finish button.
            setControlsVisible(10);
            // Must run before the worker starts, because the worker replaces placeholders inside
            // the webBrowserText this call builds.
            gentDownloadList();
            using (Fees.UC045F04_01Service.UC045F01ServiceImplService service = new Fees.UC045F04_01Service.UC045F01ServiceImplService())
            {
                service.Timeout = 300000;
                if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                {
                    string ProxySettingID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                    string ProxySettingPassword = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                    string ProxySettingDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                    string ProxyIP = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                    service.Proxy = new System.Net.WebProxy(new Uri(ProxyIP), true);
                    if (ProxySettingDomain.Length > 0)
                    {
                        service.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);//若使用Proxy代理伺服器的話，需透過Credentials來填入網域、使用者名稱及密碼
                        service.Proxy.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);
                    }
                    else if (ProxySettingDomain.Equals(""))
                    {
                        service.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword);//若使用Proxy代理伺服器的話，需透過Credentials來填入網域、使用者名稱及密碼
                        service.Proxy.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword);
                    }
                }
            }
            // RunWorkerAsync runs DoWork on a thread-pool thread, so Load returns and the form
            // appears while downloads proceed.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.RunWorkerAsync();

        } //end-UC045_F04_01_SC03_Load

        /// <summary>
        /// 載入畫面資源
        /// </summary>
        private void f_LoadResources()
        {
            // The templates give the starting HTML for the message view. AppendMsg keeps rewriting
            // msgList from here on.
            msgList = Fees.Properties.Resources.msgListTableTMP;
            msgRowTmp = Fees.Properties.Resources.msgListRowTMP;

            // Both icons are encoded as base64 PNG so they can go into the list HTML as data URIs
            // without any file on disk.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Bitmap img = Fees.Properties.Resources.Error;
                img.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                byte[] bitmapBytes = memoryStream.ToArray();
                imgErrorB64 = Convert.ToBase64String(bitmapBytes);
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                Bitmap img = Fees.Properties.Resources.OK;
                img.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                byte[] bitmapBytes = memoryStream.ToArray();
                imgOKB64 = Convert.ToBase64String(bitmapBytes);
            }
        }

        /// <summary>
        /// SET-讀取 下載參數
        /// </summary>
        private void SetBaseSetting()
        {
            try
            {
                // With 0, return before anything is set: no batch serial, no folder, and no
                // directory is created.
                if (0 == ithisFunction)
                {
                    return;
                }
                // Example shape: the signer Id followed directly by 14 timestamp digits, with no
                // separator between them.
                sDOWNLOAD_SN = string.Format("{0}{1}", syvebex.s050.common.vo.Signer.LoginSigner.Id.ToString(), DateTime.Now.ToString("yyyyMMddHHmmss"));
                switch (ithisFunction)
                {
                    // The only supported code. "elecReceiptDir" is appended to _s045Path with no
                    // separator added, so any separator must already end _s045Path.
                    case 10403:
                        sFilePath = string.Format(@"{0}{1}",Util_Common._s045Path,"elecReceiptDir");
                        break;                  
                    // Any other code returns here too, leaving sFilePath empty and creating no
                    // directory.
                    default:
                        return;
                }

                //檢查檔案路徑
                if (!Directory.Exists(sFilePath))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(sFilePath);
                }
            }
            catch (Exception ex)
            {
                // After logging, the exception is rethrown, so a failure here escapes the Load
                // handler before the worker starts.
                _logger.Error("SetBaseSetting 異常： " + ex.Message);
                _logger.Error(ex.StackTrace);
                throw ex;
            }
        }//SetBaseSetting


        /// <summary>
        /// 初始化畫面
        /// </summary>
        /// <param name="iType"></param>
        private void setControlsVisible(int iType)
        {
            // 10 marks running and 20 marks finished. Any other value returns before the dependent
            // lines below, so nothing changes.
            switch (iType)
            {
                case 10:
                    progressBar1.Visible = true;
                    break;
                case 20:
                    progressBar1.Visible = false;
                    break;
                default:
                    return;
            }
            // The percentage label and stop button follow the bar's visibility, while the finish
            // button takes the opposite.
            lbprogress.Visible = progressBar1.Visible;
            btnStop.Visible = progressBar1.Visible;
            btnUCNEC0901_SCN01.Visible = !progressBar1.Visible;
        }

        /// <summary>
        /// Builds the left-hand HTML: a heading with the receipt count, then one small table per
        /// docTable row giving its receipt number, case number, issue number, issue date and a
        /// result cell that starts as a placeholder.
        /// </summary>
        private void gentDownloadList()
        {
            string msgA = "";
            string msgB = "";
            string msgC = "";

            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE HTML PUBLIC \" -//W3C//DTD HTML 4.0 Transitional//EN\">");
            sb.Append("<html>");
            sb.Append("<head>");

            sb.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
            sb.Append("<title></title>\t");

            sb.Append("<style>");
            sb.Append("p {font-size:16px;color:blue;font-weight:bold}");
            sb.Append("body {font-size:16px;color:blue;align:left}");
            sb.Append("table {font-size:16px;color:blue;align:left}");
            sb.Append("</style>");

            sb.Append("</head>");
            sb.Append("<body> ");
            // The heading shows docTable.Rows.Count, so an empty table renders just the heading
            // with 0.
            sb.Append(string.Format("<p>{0}：{1}</p>", "下載收據數", docTable.Rows.Count.ToString()));
            msgA = sb.ToString();

            msgC = "</body></html>";

            sb = new StringBuilder();
            for (int i = 0; i < docTable.Rows.Count; i++)
            {
                DataRow row = docTable.Rows[i];
                string sReceiptNo = row["receiptNo"].ToString();
                string sRdcIssueNo = row["rdcIssueNo"].ToString();
                string sGiveDate = row["giveDate"].ToString();
                string sCaseNo = row["caseNo"].ToString();

                // Each row gets its own table; the first line carries the 1-based row number and
                // the other lines use &nbsp; in that column.
                msgB += "<table >";
                msgB += string.Format("<tr><td>{0}</td><td>{1}：</td><td>{2}</td></tr>", (i + 1).ToString(), "收據號碼", sReceiptNo);
                msgB += string.Format("<tr><td>{0}</td><td>{1}：</td><td>{2}</td></tr>", "&nbsp;", "案號", sCaseNo);
                msgB += string.Format("<tr><td>{0}</td><td>{1}：</td><td>{2}</td></tr>", "&nbsp;", "收/發文文號", sRdcIssueNo);
                msgB += string.Format("<tr><td>{0}</td><td>{1}：</td><td>{2}</td></tr>", "&nbsp;", "開立日期", sGiveDate);

                // The visible part is "...", and the HTML comment makes the placeholder unique per
                // receipt number. For receipt "X" it is "...<!--X-->", which GetElecReceiptDoc
                // later replaces with an icon. Rows sharing a receipt number share one placeholder
                // text, so one Replace changes all of them.
                string sHash = string.Format("...<!--{0}-->", sReceiptNo);
                msgB += string.Format("<tr><td>{0}</td><td>{1}：</td><td>{2}</td></tr>", "&nbsp;", "下載結果", sHash);
                msgB += "</table>";
            }

            // Head, rows and closing tags are joined and kept in webBrowserText for later
            // placeholder replacement.
            webBrowserText = msgA + msgB + msgC;
            // The returned Task is not awaited, so this method returns before the page has
            // rendered.
            AddDetailMsg(webBrowserText);
        }

        /// <summary>
        /// From the worker thread, Invoke runs this same method on the UI thread and blocks the
        /// worker until that call returns at its first await. On the UI thread it hands the HTML to
        /// Web1.
        /// </summary>
        private async Task AddDetailMsg(string msg)
        {
            if (InvokeRequired)
            {
                ShowDwnMessage d = new ShowDwnMessage(AddDetailMsg);
                Invoke(d, new object[] { msg });
            }
            else
            {
                Web1(msg);
            }
        }

        /// <summary>
        /// Initialises the WebView2 core, then renders the HTML string. If either step throws, the
        /// HTML goes to webBrowser1 instead. Because webBrowser1 was added to panel2 before
        /// webViewList, it sits in front once made visible.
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
                this.webBrowser1.Visible = true;
                this.webBrowser1.DocumentText = html;
            }

        }

        /// <summary>
        /// 中斷按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click_1(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the worker running untouched.
            if (MessageBox.Show(this, "確認中斷下載??", "確認中斷", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // This line is appended before CancelAsync because AppendMsg stops rendering once
                // CancellationPending is true; in the other order it would never show.
                AppendMsg("執行中斷......", "red");
                // CancelAsync only raises CancellationPending. The worker checks it at the start
                // of each row and after signing, so the step in progress finishes first.
                backgroundWorker1.CancelAsync();
                btnStop.Visible = false;
                // The close button replaces stop so the user can leave while the worker winds
                // down.
                btnGetToFail.Visible = true;
            }
        }//btnStop_Click_1

        /// <summary>
        /// 關閉-按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetToFail_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog, and the caller sees No.
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// 完成下載-按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUCNEC0901_SCN01_Click(object sender, EventArgs e)
        {
            // Closes the dialog with OK; this button is only visible once the run has finished or
            // before it starts.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// BackgroundWorker Start
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            float prog = 0;
            // Rows are handled one at a time, each with a fresh service instance configured by
            // fCheckProxy.
            for (int i = 0; i < docTable.Rows.Count; ++i)
            {
                DataRow row = docTable.Rows[i];
                using (Fees.UC045F04_01Service.UC045F01ServiceImplService service = new Fees.UC045F04_01Service.UC045F01ServiceImplService())
                {
                    fCheckProxy(service);
                    // Checked before any request for the row, so cancelling stops before the next
                    // receipt. Setting e.Cancel makes RunWorkerCompleted see Cancelled.
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    _logger.Info("==== 開始下載,文號: " + row["receiptNo"].ToString() + " ====");
                    // A failure for one row is reported and the loop moves on to the next row.
                    try
                    {
                        GetElecReceiptDoc(service, row, ref prog, e);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex.StackTrace);
                        string sLogger = "執行發生錯誤......" + errMsg + "...";
                        fWriteFailMSG(row["receiptNo"].ToString(), sLogger, ref prog, row);
                    }
                }
                // Counts every attempted row, failed ones included. The row at which cancellation
                // breaks the loop is not counted.
                iExecCount++;
            }

            // Also runs after cancellation; then AppendMsg still logs the line but does not render
            // it.
            AppendMsg("========== 全部下載完成 ==========", "");

        }//end-backgroundWorker1_DoWork

        /// <summary>
        /// 下載電子收據
        /// </summary>
        /// <param name="service"></param>
        /// <param name="row"></param>
        /// <param name="prog"></param>
        /// <param name="e"></param>
        private void GetElecReceiptDoc(Fees.UC045F04_01Service.UC045F01ServiceImplService service, DataRow row, ref float prog, DoWorkEventArgs e)
        {
            try
            {
                string sReceiptNo = row["receiptNo"].ToString();
                // The case type is the fifth character of the receipt number (index 4); for
                // "ABCDEFG" that is "E". Numbers shorter than five characters throw here and go to
                // the catch below.
                string sCaseType = sReceiptNo.Substring(4, 1);
                string SignerId = syvebex.s050.common.vo.Signer.LoginSigner.id;
                string datetime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // A per-request serial, separate from the batch serial sDOWNLOAD_SN that
                // downloadReceiptDoc stores.
                string download_sn = SignerId + datetime;
                //組XML指令
                string postXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                                 "\r\n<ELEC_RECEIPT>" +
                                 "\r\n<DOWNLOAD_SN>" + download_sn + "</DOWNLOAD_SN>" +
                                 "\r\n<RECEIPT_NO>" + sReceiptNo + "</RECEIPT_NO>" +
                                 "\r\n<CASE_TYPE>" + sCaseType + "</CASE_TYPE>" +
                                 "\r\n<SIGNER_ID>" + SignerId + "</SIGNER_ID>" +
                                 "\r\n<SERIAL_NO>" + syvebex.s050.common.vo.Signer.LoginSigner.serialNumber + "</SERIAL_NO>" +
                                 "\r\n</ELEC_RECEIPT>\r\n";
                _logger.Info("Client勾選下載的 Xml: " + postXml);

                // The request XML is encoded with Encoding.Default and sent as base64 text.
                string clientXMl = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(postXml));

                AppendMsg(string.Format("開始下載 {0} ---------------", sReceiptNo), "");
                AppendMsg("正在與伺服器連接......", "");

                // getElecRcp gets 60 seconds; the timeout returns to 300000 ms (five minutes)
                // afterwards.
                service.Timeout = 60000;

                string retPostXml = service.getElecRcp(clientXMl);
                service.Timeout = 300000;

                AppendMsg("伺服器連接成功......", "");
                // Both a null reference and the literal text "null" count as no response and are
                // reported as a failure.
                if (retPostXml == null || retPostXml.Equals("null"))
                {
                    string failLog = "取得遠端電子收據號碼 :[" + sReceiptNo + "]失敗(null)";
                    fWriteFailMSG(sReceiptNo, failLog, ref prog, row); //寫入錯誤log
                }

                // The response is base64 text of UTF-8 XML.
                byte[] byretPostXml = Convert.FromBase64String(retPostXml);

                string Server_doc_str = System.Text.Encoding.UTF8.GetString(byretPostXml);
                XmlDocument serverDoc = new XmlDocument();
                // An empty decoded response skips parsing and signing; serverDoc stays empty and
                // its OuterXml, an empty string, is what gets sent for signing.
                if (!string.IsNullOrEmpty(Server_doc_str))
                {
                    serverDoc.LoadXml(Server_doc_str);
                    Server_doc_str = serverDoc.InnerXml;
                    _logger.Info("Server回傳勾選下載 Xml: " + Server_doc_str);
                    // An ERROR element anywhere in the response is reported as a failure with the
                    // server's text, which is also kept in errMsg.
                    if (checkError(serverDoc, out errMsg))
                    {
                        string failLog = string.Format("下載收據檔案失敗，該收據無法正常下載，請重新嘗試......<br>{0}<br>", errMsg);
                        fWriteFailMSG(sReceiptNo, failLog, ref prog, row); //寫入錯誤log
                    }
                    XmlNodeList serverXl = serverDoc.SelectNodes("//ELEC_RECEIPT");
                    // HASH_CODE and SIGNER_ID must be present. If either is missing,
                    // SelectSingleNode returns null, InnerText throws, and the catch below handles
                    // it.
                    string serverHashValue = serverDoc.SelectSingleNode("//HASH_CODE").InnerText;
                    string SID = serverDoc.SelectSingleNode("//SIGNER_ID").InnerText;

                    XmlNode dataxn = serverDoc.CreateNode(XmlNodeType.Element, "SIGN_DATA", null);
                    // The signer is looked up by the SIGNER_ID the server returned, and
                    // TextSignature signs the hash text with it.
                    syvebex.s050.common.vo.Signer helpSigner = Signer.SignerSet[SID];
                    string str = Signer.TextSignature(helpSigner, serverHashValue);
                    XmlCDataSection cdataxml = serverDoc.CreateCDataSection(str);
                    // Only the CDATA section's Data string is used, assigned as InnerXml, so the
                    // signature text is parsed as XML content of SIGN_DATA rather than wrapped in
                    // CDATA.
                    dataxn.InnerXml = cdataxml.Data;
                    XmlNode rootNode = serverDoc.DocumentElement;
                    // SIGN_DATA is appended as the last child of the root, and the whole document
                    // is sent back below.
                    rootNode.AppendChild(dataxn);
                }
                // The document now carries SIGN_DATA; it is serialized, base64 encoded and passed
                // to signElecRcp.
                Server_doc_str = serverDoc.OuterXml;
                _logger.Info("Client下載檔案 Xml: " + Server_doc_str);
                Server_doc_str = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(Server_doc_str));
                retPostXml = service.signElecRcp(Server_doc_str);   //簽章作業
                service.Timeout = 300000;

                // Same null or "null" test as the first call, reported as a signing failure.
                if (retPostXml == null || retPostXml.Equals("null"))
                {
                    string failLog = string.Format("電子收據 :[{0}] 執行電子簽章失敗(null)", sReceiptNo);
                    fWriteFailMSG(sReceiptNo, failLog, ref prog, row); //寫入錯誤log
                }

                AppendMsg("簽章驗證完成......", "");
                // Second cancellation point: after signing, before any file is written or any
                // database change.
                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                string retvalue = null;
                // The result is 0 for failure and 1 for success, and retvalue carries the failure
                // text.
                int result = downloadReceiptDoc(service, row, retPostXml, out retvalue);

                if (result == 0) //下載失敗
                {
                    _logger.Error(retvalue);
                    string failLog = "電子收據 :[" + sReceiptNo + "]下載電子收據發生問題，" + retvalue;
                    fWriteFailMSG(sReceiptNo, failLog, ref prog, row); //寫入錯誤log

                    //標記連續失敗的標記
                    img64 = imgErrorB64;
                    // Added only when downloadReceiptDoc returns 0; earlier failures in this
                    // method do not reach this list.
                    sErrReceiptNOList = (sErrReceiptNOList + string.Format(",{0}", sReceiptNo)).TrimStart(',');
                }
                else
                {
                    AppendMsg("電子收據下載完成......", "");
                    _logger.Info("==== 電子收據下載成功,收據號碼: " + sReceiptNo + " ====");

                    prog = prog + 1;
                    // The percentage argument is ignored. ProgressChanged reads the shared
                    // counters when it runs on the UI thread, and the row object is passed along
                    // only as state.
                    backgroundWorker1.ReportProgress(0, row);

                    img64 = imgOKB64;
                    successCount++;
                }

                string sHash = "";
                // A 20x20 inline PNG built from the icon chosen above.
                sHash = string.Format("<img src=\"data:image/png;base64,{0}\" alt=\"\" width=\"20\" height=\"20\" />", img64);

                // Replaces this receipt's placeholder in the list and renders the page again. If
                // the method returned early on cancellation or threw, the placeholder keeps its
                // "..." text.
                webBrowserText = webBrowserText.Replace(string.Format("...<!--{0}-->", sReceiptNo), sHash);
                AddDetailMsg(webBrowserText);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends here and is only logged. The row still
                // counts toward iExecCount in DoWork.
                _logger.Error("下載收據發生問題。", ex);
            }
            finally
            {
                _logger.Info("計算成功筆數(getElecIssue)：" + successCount);
            }
        }


        /// <summary>
        /// 下載電子收據
        /// </summary>
        /// <param name="service"></param>
        /// <param name="row">請求下載的列資料</param>
        /// <param name="getXML">Server已簽名後的XML</param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        private int downloadReceiptDoc(Fees.UC045F04_01Service.UC045F01ServiceImplService service, DataRow row, string getXML, out string ErrMsg)
        {
            // Returns 1 after the PDF is saved and the ElecReceipt row written; otherwise returns
            // 0 with ErrMsg set where the failing step gives text.
            ErrMsg = null;
            string sReceiptNo = row["receiptNo"].ToString();
            _logger.Info(string.Format("開始下載的檔案: {0}", sReceiptNo));

            AppendMsg("電子收據下載......", "");
            try
            {
                // The returned size is discarded; the call's effect is to force a full collection
                // first.
                GC.GetTotalMemory(true);
                // A missing signed response ends the receipt with 0 and two red messages, and
                // ErrMsg copies the raw value.
                if (getXML == null || getXML.Equals("null"))
                {
                    AppendMsg(getXML, "red");
                    AppendMsg("收據號碼：[" + row["receiptNo"].ToString() + "]之電子收據下載失敗，請於[規費][下載電子收據]再下載一次即可。", "red");
                    ErrMsg = getXML;
                    return 0;
                }

                //加密過的XML轉為byte[]在轉為實際String
                byte[] getXMLByte = Convert.FromBase64String(getXML);
                string getXMLStr = System.Text.Encoding.UTF8.GetString(getXMLByte);
                //釋放記憶體
                getXMLByte = null;
                GC.Collect();
                XmlDocument serverDoc = new XmlDocument();
                serverDoc.LoadXml(getXMLStr);
                // An ERROR element in the signed response returns 0 with the server's text in
                // ErrMsg.
                if (checkError(serverDoc, out ErrMsg))
                {
                    return 0;
                }
                // Parameters are added below by name. ISCompleted starts false and is set true
                // only after the server acknowledges receipt.
                string ins_sql = "INSERT INTO ElecReceipt ( SIGNER_ID, SIGNER_NAME, DOWNLOAD_TIME, DOWNLOAD_SN," +
                                                            "UUID, CASE_TYPE , CASE_REASON, ISHISTORY, ISCompleted, RECEIPT_NO, GIVE_DATE , RDC_ISSUE_NO, " +
                                                            "CASE_NO, CASE_NAME, FEE_TYPE, FEE_YEAR , PAYMENT_DATE, PAYMENT_TOOL, FEE_AMOUNT, PAYER, PATENT_NO  , " +
                                                            "TRADEMARK_NO, AGENCY_NO, FILE_URL,RECEIPT_TITLE, TRANSACTION_TYPE) " +
                                            " values(@SIGNER_ID, @SIGNER_NAME, @DOWNLOAD_TIME, @DOWNLOAD_SN,@UUID, @CASE_TYPE , @CASE_REASON, @ISHISTORY, @ISCompleted, @RECEIPT_NO, @GIVE_DATE , @RDC_ISSUE_NO, " +
                                            " @CASE_NO, @CASE_NAME, @FEE_TYPE, @FEE_YEAR , @PAYMENT_DATE, @PAYMENT_TOOL, @FEE_AMOUNT, @PAYER, @PATENT_NO , " +
                                            " @TRADEMARK_NO, @AGENCY_NO, @FILE_URL,@RECEIPT_TITLE, @TRANSACTION_TYPE) ";

                ArrayList Parers = new ArrayList();
                Parers.Add(DBUtility.Para("@SIGNER_ID", fGetXMLNodeValue(serverDoc, "SIGNER_ID")));
                // The signer name comes from the logged-in signer, while SIGNER_ID comes from the
                // server XML.
                Parers.Add(DBUtility.Para("@SIGNER_NAME", syvebex.s050.common.vo.Signer.LoginSigner.Name.ToString()));
                Parers.Add(DBUtility.Para("@DOWNLOAD_TIME", DateTime.Now.ToString("yyyyMMddHHmmss")));
                Parers.Add(DBUtility.Para("@DOWNLOAD_SN", sDOWNLOAD_SN));
                Parers.Add(DBUtility.Para("@UUID", fGetXMLNodeValue(serverDoc, "UUID")));
                Parers.Add(DBUtility.Para("@CASE_TYPE", fGetXMLNodeValue(serverDoc, "CASE_TYPE")));
                Parers.Add(DBUtility.Para("@CASE_REASON", fGetXMLNodeValue(serverDoc, "CASE_REASON")));
                Parers.Add(DBUtility.Para("@ISHISTORY", false));
                Parers.Add(DBUtility.Para("@ISCompleted", false));
                // The server's RECEIPT_NO, not the requested row's number, names the PDF and keys
                // the delete, update and log rows.
                string receipt_no = fGetXMLNodeValue(serverDoc, "RECEIPT_NO");
                Parers.Add(DBUtility.Para("@RECEIPT_NO", fGetXMLNodeValue(serverDoc, "RECEIPT_NO")));
                Parers.Add(DBUtility.Para("@GIVE_DATE", fGetXMLNodeValue(serverDoc, "GIVE_DATE")));
                Parers.Add(DBUtility.Para("@RDC_ISSUE_NO", fGetXMLNodeValue(serverDoc, "RDC_ISSUE_NO")));
                Parers.Add(DBUtility.Para("@CASE_NO", fGetXMLNodeValue(serverDoc, "CASE_NO")));
                Parers.Add(DBUtility.Para("@CASE_NAME", fGetXMLNodeValue(serverDoc, "CASE_NAME")));
                string feesType = "";
                // The numeric FEE_TYPE code is turned into a label whose table depends on
                // CASE_TYPE; unknown codes store an empty string.
                feesType = GetFeeType(fGetXMLNodeValue(serverDoc, "FEE_TYPE"), fGetXMLNodeValue(serverDoc, "CASE_TYPE"));
                Parers.Add(DBUtility.Para("@FEE_TYPE", feesType));
                Parers.Add(DBUtility.Para("@FEE_YEAR", fGetXMLNodeValue(serverDoc, "FEE_YEAR")));
                Parers.Add(DBUtility.Para("@PAYMENT_DATE", fGetXMLNodeValue(serverDoc, "PAYMENT_DATE")));
                string payTool = "";
                payTool = GetPayTool(fGetXMLNodeValue(serverDoc, "PAYMENT_TOOL"));
                Parers.Add(DBUtility.Para("@PAYMENT_TOOL", payTool));
                Parers.Add(DBUtility.Para("@FEE_AMOUNT", fGetXMLNodeValue(serverDoc, "FEE_AMOUNT")));
                Parers.Add(DBUtility.Para("@PAYER", fGetXMLNodeValue(serverDoc, "PAYER")));
                Parers.Add(DBUtility.Para("@PATENT_NO", fGetXMLNodeValue(serverDoc, "PATENT_NO")));
                Parers.Add(DBUtility.Para("@TRADEMARK_NO", fGetXMLNodeValue(serverDoc, "TRADEMARK_NO")));
                string agentCaseNo = "";
                string caseNo = fGetXMLNodeValue(serverDoc, "CASE_NO");
                // AGENCY_NO from the server wins. When it is empty and CASE_NO is not, the agent
                // case number is looked up in CaseNoMap; if both are empty, "" is stored.
                if (fGetXMLNodeValue(serverDoc, "AGENCY_NO").Equals(""))
                {
                    if (!caseNo.Equals(""))
                    {
                        agentCaseNo = GetAgentCaseNo(caseNo);
                    }
                }
                else
                {
                    agentCaseNo = fGetXMLNodeValue(serverDoc, "AGENCY_NO");
                }
                Parers.Add(DBUtility.Para("@AGENCY_NO", agentCaseNo));
                Parers.Add(DBUtility.Para("@FILE_URL", fGetXMLNodeValue(serverDoc, "FILE_URL")));
                Parers.Add(DBUtility.Para("@RECEIPT_TITLE", fGetXMLNodeValue(serverDoc, "RECEIPT_TITLE")));
                string transactionType = "";
                transactionType = GetTransactionType(fGetXMLNodeValue(serverDoc, "TRANSACTION_TYPE"));
                Parers.Add(DBUtility.Para("@TRANSACTION_TYPE", transactionType));
                GC.GetTotalMemory(true);

                //下載 pdf 檔案
                string path_file = string.Format("{0}{1}", receipt_no, ".pdf");
                if (!IsPlainFileName(path_file))
                {
                    ErrMsg = "電子收據號碼格式不符：" + receipt_no;
                    return 0;
                }
                string file_url = fGetXMLNodeValue(serverDoc, "FILE_URL");
                _logger.Info("下載檔案...start ---" + path_file);
                // Without FILE_URL there is nothing to fetch, so the receipt fails with a fixed
                // message.
                if (!file_url.Equals(""))
                {
                    // The target path is sFilePath, a backslash and the file name. A false result
                    // returns 0 with the helper's out message in ErrMsg.
                    bool IsDownload = obj.checkDownloadURL(file_url, sFilePath, string.Format(@"{0}\{1}", sFilePath, path_file), syvebex.s050.common.vo.Signer.LoginSigner.serialNumber, out ErrMsg);
                    if (IsDownload)
                    {
                        // Database writes happen only after the file is fetched. Deleting by
                        // receipt number first means a re-download leaves a single ElecReceipt row
                        // per number.
                        string del_sql = "delete from ElecReceipt where RECEIPT_NO=@RECEIPT_NO ";
                        ArrayList delParers = new ArrayList();
                        delParers.Add(DBUtility.Para("@RECEIPT_NO", receipt_no));
                        DBUtility.execCommand(del_sql, delParers);
                        DBUtility.execCommand(ins_sql, Parers);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    ErrMsg = "伺服器未回傳電子收據檔案位置，該收據無法正常下載.....";
                    return 0;
                }
                GC.Collect();
                //送XML到Server告知己收到下載的電子收據
                string algetXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +//編碼
                                  "\r\n<ELEC_RECEIPT>" +//報文開始
                                  "\r\n<DOWNLOAD_SN>" + sDOWNLOAD_SN + "</DOWNLOAD_SN>" +
                                  "\r\n<UUID>" + fGetXMLNodeValue(serverDoc, "UUID") + "</UUID>" +
                                  "\r\n<RESULT>S</RESULT>" +
                                  "\r\n<RECEIPT_NO>" + receipt_no + "</RECEIPT_NO>" +
                                  "\r\n<SIGNER_ID>" + fGetXMLNodeValue(serverDoc, "SIGNER_ID") + "</SIGNER_ID>" +
                                  "\r\n</ELEC_RECEIPT>\r\n";//XML結束
                _logger.Info("Client回覆下載成功 Xml: " + algetXml);
                string Temp_doc_str = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(algetXml)); //Client下載成功主動送告知已下載電子收據成功
                string temp_ret_getXml = service.FinishElecRcp(Temp_doc_str);
                // On a missing acknowledgement the ElecReceipt row already inserted stays with
                // ISCompleted false.
                if (temp_ret_getXml == null || temp_ret_getXml.Equals("null"))
                {
                    ErrMsg = "伺服器回傳送達時間異常，該收據無法正常下載.....";
                    return 0;
                }
                GC.GetTotalMemory(true);
                //加密過的XML轉為byte[]在轉為實際String
                byte[] FinishgetXMLByte = Convert.FromBase64String(temp_ret_getXml);
                string FinishgetXMLStr = System.Text.Encoding.UTF8.GetString(FinishgetXMLByte);
                //釋放記憶體
                FinishgetXMLByte = null;
                GC.Collect();
                XmlDocument FinishDoc = new XmlDocument();
                FinishDoc.LoadXml(FinishgetXMLStr);
                // Without an ERROR, the row is marked completed with the server's DOWNLOAD_TIME
                // and a log row is added. If DOWNLOAD_TIME is missing, InnerText throws and the
                // catch returns 0 after the insert.
                if (!checkError(FinishDoc, out ErrMsg))
                {
                    string serverdownloadTime = FinishDoc.SelectSingleNode("//DOWNLOAD_TIME").InnerText;
                    string up_sql = "update ElecReceipt set ISCompleted=true,DOWNLOAD_TIME=@DOWNLOAD_TIME where RECEIPT_NO=@RECEIPT_NO ";
                    ArrayList upParers = new ArrayList();
                    upParers.Add(DBUtility.Para("@DOWNLOAD_TIME", serverdownloadTime));
                    upParers.Add(DBUtility.Para("@RECEIPT_NO", receipt_no));
                    DBUtility.execCommand(up_sql, upParers);

                    // The log insert reuses the Parers list after clearing it, keeping the batch
                    // serial and the server's download time.
                    ins_sql = "INSERT INTO ElecReceiptLog ( SIGNER_ID, SIGNER_NAME, DOWNLOAD_TIME, DOWNLOAD_SN , ISCompleted, RECEIPT_NO,UPDATE_DATE,UPDATE_TIME ) " +
                         " values(@SIGNER_ID, @SIGNER_NAME, @DOWNLOAD_TIME, @DOWNLOAD_SN , @ISCompleted, @RECEIPT_NO,@UPDATE_DATE,@UPDATE_TIME ) ";

                    Parers.Clear();
                    Parers.Add(DBUtility.Para("@SIGNER_ID", fGetXMLNodeValue(serverDoc, "SIGNER_ID")));
                    Parers.Add(DBUtility.Para("@SIGNER_NAME", syvebex.s050.common.vo.Signer.LoginSigner.Name.ToString()));
                    Parers.Add(DBUtility.Para("@DOWNLOAD_TIME", serverdownloadTime));
                    Parers.Add(DBUtility.Para("@DOWNLOAD_SN", sDOWNLOAD_SN));
                    Parers.Add(DBUtility.Para("@ISCompleted", true));
                    Parers.Add(DBUtility.Para("@RECEIPT_NO", receipt_no));
                    // UPDATE_DATE and UPDATE_TIME use local time as yyyyMMdd and HH:mm:ss.
                    Parers.Add(DBUtility.Para("@UPDATE_DATE", DateTime.Now.ToString("yyyyMMdd")));
                    Parers.Add(DBUtility.Para("@UPDATE_TIME", DateTime.Now.ToString("HH:mm:ss")));
                    DBUtility.execCommand(ins_sql, Parers);
                    _logger.Info("Server回傳下載成功 Xml: " + FinishgetXMLStr);
                }
                // Reached whether or not the acknowledgement held an ERROR; in that case the row
                // keeps ISCompleted false and no log row is written.
                return 1;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above returns 0 and shows the exception message in
                // red.
                _logger.Error(ex.StackTrace);
                AppendMsg("下載電子收據失敗：" + ex.Message, "red");
                return 0;
            }
            finally
            {
                _logger.Info("計算成功筆數(download)：" + successCount);
            }



        }//downloadReceipt

        /// <summary>
        /// 加入訊息內容
        /// </summary>
        /// <param name="msg">訊息內容</param>
        /// <param name="color">字體顏色</param>
        private void AppendMsg(string msg, string color)
        {
            // Every message is logged, even those that are not rendered.
            _logger.Info(msg);
            string fontStart = "";
            string fontEnd = "";
            if (!string.IsNullOrEmpty(color))
            {
                // A non-empty color wraps the text in a size-2 font tag; an empty color keeps the
                // template's styling.
                fontStart = "<font  SIZE=2 color='" + color + "'>";
                fontEnd = "</font>";
            }

            // The time is appended directly after the text with no separator.
            string sTime = DateTime.Now.ToLongTimeString();

            msgBuilder.AppendLine(msg + sTime);
            // The formatted message replaces "<Msg>" in a copy of the row template.
            msg = msgRowTmp.Replace("<Msg>", fontStart + msg + sTime + fontEnd);

            // The new row goes in front of the marker, so msgList keeps growing with the marker at
            // the end.
            msgList = msgList.Replace("<msgListRowTMP>", msg + "<msgListRowTMP>");

            // Rendering stops once the form is disposed or cancellation is requested, but msgList
            // still grows, so a later render would show every line.
            if (!this.IsDisposed && !backgroundWorker1.CancellationPending)
            {
                AddListMsg(msgList);
            }
        }//AppendMsg

        /// <summary>
        /// Same thread marshalling as AddDetailMsg, but it renders into the right-hand view through
        /// Web2.
        /// </summary>
        private async Task AddListMsg(string msg)
        {
            if (InvokeRequired)
            {
                ShowDwnDetial d = new ShowDwnDetial(AddListMsg);
                Invoke(d, new object[] { msg });
            }
            else
            {
                Web2(msg);
            }

        }

        /// <summary>
        /// Same fallback as Web1, using webBrowser2, which sits in front of webViewDetail in
        /// panel1.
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
                this.webBrowser2.Visible = true;
                this.webBrowser2.DocumentText = html;
            }
        }

        /// <summary>
        /// 寫入錯誤log
        /// </summary>
        /// <param name="receiptNo">收據號碼</param>
        /// <param name="failLog">log字串</param>
        /// <param name="prog">progressBar1的進度</param>
        /// <param name="row"></param>
        private void fWriteFailMSG(string receiptNo, string failLog, ref float prog, DataRow row)
        {
            // Writes two red lines and reports progress. The counters and icons are left alone;
            // the failure count comes from iExecCount minus successCount.
            AppendMsg(failLog, "red");
            AppendMsg("收據號碼：[" + receiptNo + "]之電子收據下載失敗，請於[規費][下載電子收據]再下載一次即可。", "red");
            backgroundWorker1.ReportProgress(0, row);
        }

        /// <summary>
        /// Proxy檢查
        /// </summary>
        /// <param name="service"></param>
        private void fCheckProxy(Fees.UC045F04_01Service.UC045F01ServiceImplService service)
        {
            if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
            {
                string ProxySettingID = DalvaTec.Util.Config.GetConfigInfo("ProxySettingID");
                string ProxySettingPassword = DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword");
                string ProxySettingDomain = DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain");
                string ProxyIP = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                service.Proxy = new System.Net.WebProxy(new Uri(ProxyIP), true);
                // A non-empty domain adds it to the credentials, and an empty domain uses name and
                // password only. The same credentials go to both the service and the proxy.
                if (ProxySettingDomain.Length > 0)
                {
                    service.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);//若使用Proxy代理伺服器的話，需透過Credentials來填入網域、使用者名稱及密碼
                    service.Proxy.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword, ProxySettingDomain);
                }
                else if (ProxySettingDomain.Equals(""))
                {
                    service.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword);//若使用Proxy代理伺服器的話，需透過Credentials來填入網域、使用者名稱及密碼
                    service.Proxy.Credentials = new System.Net.NetworkCredential(ProxySettingID, ProxySettingPassword);
                }
            }
        }//end-fCheckProxy

        private static bool IsPlainFileName(string fileName)
        {
            // Null, empty, or any character from GetInvalidFileNameChars, which on Windows
            // includes both slashes, gives false.
            if (string.IsNullOrEmpty(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            // True only when the name has no directory part, for example "X.pdf".
            return fileName.Equals(Path.GetFileName(fileName));
        }

        private string fGetXMLNodeValue(XmlDocument serverDoc, string sTagName)
        {
            string sValue = "";
            // "//" matches the first element with this name anywhere in the document.
            XmlNode hashNode = serverDoc.SelectSingleNode(string.Format("//{0}", sTagName));
            // A missing element gives "", so callers test for absence by comparing with "".
            if (hashNode == null)
            {
                sValue = "";
            }
            else
            {
                sValue = hashNode.InnerText;
            }
            return sValue;
        }

        /// <summary>
        /// 檢查XML是否有發生ERROR(從Server回傳來)
        /// </summary>
        /// <param name="xml">Server</param>
        /// <param name="errMsg">錯誤訊息</param>
        /// <returns></returns>
        private bool checkError(XmlDocument xml, out string errMsg)
        {
            bool hasError = false;
            errMsg = null;
            try
            {
                // True when an ERROR element exists anywhere; errMsg then takes the text of the
                // first ERROR in the document, since the inner "//" path searches from the root
                // again.
                XmlNode errorNode = xml.SelectSingleNode("//ERROR");
                if (errorNode != null)
                {
                    hasError = true;
                    errMsg = errorNode.SelectSingleNode("//ERROR").InnerText;
                }
            }
            catch
            {
                // An exception during the lookup also counts as an error, with a null message.
                hasError = true;
                errMsg = null;
            }
            return hasError;
        }
        /// <summary>
        /// 規費類別
        /// </summary>
        /// <param name="feeType"></param>
        /// <param name="caseType"></param>
        /// <returns></returns>
        private string GetFeeType(string feeType, string caseType)
        {
            // CASE_TYPE is compared case-insensitively, so "p" and "P" select the same table. The
            // result is never null because fGetXMLNodeValue returns "" for missing values.
            if (caseType.ToUpper().Equals("P"))
            {
                // The P table has no code 8, so "8" and any other unlisted code give "".
                switch (feeType)
                {
                    case "1":
                        feeType = "年費";
                        break;
                    case "2":
                        feeType = "專利新案";
                        break;
                    case "3":
                        feeType = "年證費";
                        break;
                    case "4":
                        feeType = "補正";
                        break;
                    case "5":
                        feeType = "閱卷";
                        break;
                    case "6":
                        feeType = "IC電路布局";
                        break;
                    case "7":
                        feeType = "證照證明書";
                        break;
                    case "9":
                        feeType = "微生物寄存";
                        break;
                    default:
                        feeType = "";
                        break;
                }
            }
            else if (caseType.ToUpper().Equals("T"))
            {
                switch (feeType)
                {
                    case "1":
                        feeType = "商標新案";
                        break;
                    case "2":
                        feeType = "其他案";
                        break;
                    case "3":
                        feeType = "繳一期註冊費";
                        break;
                    case "4":
                        feeType = "繳二期註冊費";
                        break;
                    case "5":
                        feeType = "繳全期註冊費";
                        break;
                    case "6":
                        feeType = "變更案(B)";
                        break;
                    case "8":
                        feeType = "補換發註冊證";
                        break;
                    case "9":
                        feeType = "閱卷";
                        break;
                    case "10":
                        feeType = "加倍補繳(二期註冊費)";
                        break;
                    case "11":
                        feeType = "延展案";
                        break;
                    default:
                        feeType = "";
                        break;
                }
            }
            else
            {
                // Case types other than P and T always store an empty fee label.
                feeType = "";
            }
            return feeType;
        }

        /// <summary>
        /// 付款工具
        /// </summary>
        /// <param name="paymentTool"></param>
        /// <returns></returns>
        private string GetPayTool(string paymentTool)
        {
            // Only the digits 1 to 7, 9 and the uppercase letters A to E are mapped; "8",
            // lowercase letters and other values give "".
            switch (paymentTool)
            {
                case "1":
                    paymentTool = "支票";
                    break;
                case "2":
                    paymentTool = "臨櫃信用卡";
                    break;
                case "3":
                    paymentTool = "轉帳存匯";
                    break;
                case "4":
                    paymentTool = "每日約定自動扣繳";
                    break;
                case "5":
                    paymentTool = "現金";
                    break;
                case "6":
                    paymentTool = "劃撥";
                    break;
                case "7":
                    paymentTool = "定期自動扣繳";
                    break;
                case "9":
                    paymentTool = "郵局匯票";
                    break;
                case "A":
                    paymentTool = "線上信用卡";
                    break;
                case "B":
                    paymentTool = "線上約定帳號扣款";
                    break;
                case "C":
                    paymentTool = "電匯";
                    break;
                case "D":
                    paymentTool = "臨櫃金融卡";
                    break;
                case "E":
                    paymentTool = "暫收";
                    break;
                default:
                    paymentTool = "";
                    break;
            }

            return paymentTool;
        }

        /// <summary>
        /// 商標原案號轉為國外代理人案號
        /// </summary>
        /// <param name="case_no"></param>
        /// <returns></returns>
        private string GetAgentCaseNo(string case_no)
        {
            string agent_case_no = "";
            // Single quotes in the case number are doubled before it goes into the SQL text, and
            // only rows with STATUS '1' match.
            string sqlexe = string.Format("SELECT AGENT_CASE_NO FROM CaseNoMap WHERE STATUS='1' AND APPLY_CASE_NO='{0}'", (case_no ?? "").Replace("'", "''"));
            object obj = DBUtility.ExecuteScalar(sqlexe);
            // A missing row gives "".
            if (obj != null)
            {
                agent_case_no = (string)obj;
            }
            return agent_case_no;
        }

        /// <summary>
        /// 申請類型
        /// </summary>
        /// <param name="transaction_type"></param>
        /// <returns></returns>
        private string GetTransactionType(string transaction_type)
        {
            // Only I, R, C and D are mapped; anything else, including "", becomes "".
            switch (transaction_type)
            {
                case ("I"):
                    transaction_type = "首次";
                    break;
                case ("R"):
                    transaction_type = "退費";
                    break;
                case ("C"):
                    transaction_type = "誤繕";
                    break;
                case ("D"):
                    transaction_type = "作廢";
                    break;
                default:
                    transaction_type = "";
                    break;
            }
            return transaction_type;
        }

        /// <summary>
        /// backgroundWorker1 進度值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The integer division happens before the result is stored as float. With 3 of 7 rows
            // done, 300 / 7 gives 42. DoWork only reports inside its loop, so Rows.Count is at
            // least 1 here.
            float progressBarValue = ((iExecCount) * 100) / docTable.Rows.Count;
            // The percentage is capped at 100.
            progressBarValue = progressBarValue > 100 ? 100 : progressBarValue;
            progressBar1.Value = (int)progressBarValue;//更新進度條

            lbprogress.Text = string.Format("{0} %", progressBarValue.ToString());
            // Shows the number of the row being processed. With iExecCount 2 and successCount 1,
            // the labels read 3 in total, 1 success and 2 failures.
            lbfileCount.Text = (iExecCount + 1).ToString();
            lbfileCount1.Text = successCount <= 0 ? "0" : successCount.ToString();
            lbfileCount2.Text = (iExecCount + 1 - successCount).ToString();

        }//END - backgroundWorker1_ProgressChanged

        /// <summary>
        /// backgroundWorker1 結束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After cancellation the bar resets to 0 and the buttons stay as the stop click left
            // them, with the close button showing.
            if (e.Cancelled)
            {
                lbprogress.Text = "0 %";
                progressBar1.Value = 0;
                pnlStep.Visible = true;
            }
            else
            {
                // On normal completion the finish button replaces stop.
                lbprogress.Text = "100 %";
                progressBar1.Value = 100;
                pnlStep.Visible = true;
                btnUCNEC0901_SCN01.Visible = true;
                btnStop.Visible = false;
            }
            // The final figures use the whole table, so after cancellation rows never attempted
            // count as failures.
            lbfileCount.Text = docTable.Rows.Count.ToString();   //總檔案數                                                                
            lbfileCount1.Text = successCount <= 0 ? "0" : successCount.ToString(); //成功筆數

            //失敗
            int iCount = docTable.Rows.Count - successCount;
            // With 7 rows and 5 successes this shows 2; a negative difference shows 0.
            lbfileCount2.Text = Convert.ToString(iCount <= 0 ? 0 : docTable.Rows.Count - successCount);
        }//END - backgroundWorker1_RunWorkerCompleted

        /// <summary>
        /// 畫面準備關閉
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC045_F04_01_SC03_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancellation is only requested and e.Cancel is not set, so the form still closes
            // while the worker runs until its next check.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
                return;
            }
        }//end-UC045_F04_01_SC03_FormClosing

        /// <summary>
        /// 顯示下載失敗的收據號碼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbfileCount2_Click(object sender, EventArgs e)
        {
            // Nothing is shown when no failures were recorded.
            if (sErrReceiptNOList.Equals("")) { return; }

            Util_Comm_function.fShowMessageBox("info", string.Format("下載失敗的收據號碼如下：\r\n{0}", sErrReceiptNOList), "下載失敗的收據號碼");
        }

    }//end-partial class UC045_F04_01_SC03
}
