/*
 * Checks a case against earlier records and fills a read-only rich text box with coloured
 * warnings, leaving the user to confirm or decline with Yes and No buttons that set the dialog
 * result. The first two constructors store the function type, the case and an optional basic-data
 * document, then run CheckDuplicate. CheckDuplicate reads the application number, applicant type
 * and names from the case XML and picks one check by function type. A send queries the remote
 * receive-case check service and compares file hashes, an export queries sent records, and any
 * other type queries locally imported and sent records. When no check writes anything, the result
 * is preset to Yes; the third constructor only lists oversized PDF files under a fixed warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Validator.Lib;
using Validator.ReceiveCaseCheckService;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Util;
using DalvaTec.Service;
using DalvaTec.CLS;
using DalvaTec.Dictionary;
using DalvaTec.Validator;
using syvebex.s050.common.vo;
using System.Diagnostics;
using System.Net;
using log4net;

namespace Validator
{
    public partial class PopDuplicate : Form
    {
        /// <summary>
        /// Static logger shared by all instances; failures inside CheckDuplicate are reported only
        /// here.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");

        //功能類別
        private string m_FunType;
        /// <summary>
        /// Replaced by the first two constructors; the PDF-size constructor keeps this default
        /// instance.
        /// </summary>
        private File045 m_App = new File045();
        /// <summary>
        /// Stays null unless the second constructor supplies a document; getAppIDs and getAgentIDs
        /// branch on it.
        /// </summary>
        private XmlDocument m_TactDoc = null;

        /// <summary>
        /// The ref parameter is only read. Both fields are stored before CheckDuplicate runs
        /// because every lookup reads m_App and m_FunType. DestID names the folder under SAVE where
        /// the send check looks for the imported XML.
        /// </summary>
        public PopDuplicate(string funcType, ref File045 app, string DestID)
        {
            InitializeComponent();

            m_FunType = funcType;
            m_App = app;
            CheckDuplicate(DestID);
        }

        /// <summary>
        /// Same flow as the first constructor, but the supplied document becomes the source of
        /// applicant and agent IDs for a send. appName is passed as CheckDuplicate's folder
        /// argument, so it ends up in the SAVE path.
        /// </summary>
        public PopDuplicate(string funcType, ref File045 app, ref XmlDocument tactDoc, string appName)
        {
            InitializeComponent();

            m_FunType = funcType;
            m_App = app;
            m_TactDoc = tactDoc;
            CheckDuplicate(appName);
        }

        /// <summary>
        /// The string argument only selects the designer overload with a taller text box and lower
        /// buttons; its value is not read. No result is preset here, so the dialog result comes
        /// only from the buttons.
        /// </summary>
        public PopDuplicate(List<string> FileSizeOverList)
        {
            InitializeComponent("FileSizeOver");
            CheckPDF_Size_B_Page(FileSizeOverList);
        }


        //檢查PDF是否檔案大小/頁數 大於 2MB/頁
        private void CheckPDF_Size_B_Page(List<string> FileSizeOverList)
        {
            // Setting SelectedText inserts at the caret and moves the caret past the new text, so
            // each assignment appends in the colour set just before it. An empty list still shows
            // the warning.
            foreach (string item in FileSizeOverList)
            {
                richTextBox1.SelectionColor = Color.Blue;
                richTextBox1.SelectedText = item + "\n" + "\n";
            }
            richTextBox1.SelectionColor = Color.Black;
            richTextBox1.SelectedText = "以上";
            richTextBox1.SelectionColor = Color.Red;
            richTextBox1.SelectedText = "檔案大小超過500MB";
            richTextBox1.SelectionColor = Color.Black;
            richTextBox1.SelectedText = "，且 ";
            richTextBox1.SelectionColor = Color.Red;
            richTextBox1.SelectedText = "檔案大小/頁數 大於 2MB/頁";
            richTextBox1.SelectionColor = Color.Black;
            richTextBox1.SelectedText = "，可能文件內包含高解析度圖片，建議將圖片解析度降至300dpi";
            richTextBox1.SelectionColor = Color.Blue;
            richTextBox1.SelectedText = "以利後續送件所需時間縮短!";
            richTextBox1.SelectionColor = Color.Black;
            richTextBox1.SelectedText = "\n是否繼續匯入?";
        }

        // 公文送件，查送件狀態
        internal void CheckDuplicate(string DestID)
        {
            // Any exception is logged and swallowed. The box may then hold partial text, and the
            // result is not preset to Yes.
            try
            {
                string applicationNum = "";	//案件申請書編號
                // Both start empty and are handed to helpers that return them unchanged when no
                // source field applies.
                string repType = ""; //申請人分類

                //批次件、批次件交查及規费件取得案件申請編號
                applicationNum = GetapplicationNum(m_App, applicationNum);

                //檢查如果是批次件、規費件及交查補件，SignerID要可以檢查：傳送時，申請人要可以檢查
                repType = GetrepType(m_App, repType);

                // Null when no signer is logged in; only the send check uses it, through the ID
                // helpers.
                string signerID = Signer.LoginSigner?.id;    //簽署者Id(送件時用；匯入可未登入)

                //送件狀態待確認串流碼
                string streamNO = XMLUtil.GetOptionValue(
					m_App.m_Doc, "//file-reference-id", "");
                // The element name comes from the application code and short name; a missing
                // element gives an empty string.
                string appNames = XMLUtil.GetOptionValue(
					m_App.m_Doc, "//" + Comm.FindAppName(m_App.m_AppCode, m_App.m_TwName_short), "");

                // Exact string comparison: only these two literals select the send and export
                // checks, and every other function type runs the local import check.
                if (m_FunType.Equals("送件"))
                {
                    string caseCode = XMLUtil.GetOptionValue(m_App.m_Doc, "//case-code", "");
                    string AppIDs = "";
                    string agentIDs = "";

                    //取得申請人基本資料
                    AppIDs = getAppIDs(AppIDs, repType, signerID);

                    //取得代理人基本資料
                    agentIDs = getAgentIDs(agentIDs, repType, signerID);

                    // A new service proxy is created for each check; GetProxyConfig adjusts and
                    // returns that same instance before the query.
                    ReceiveCaseCheckService.ReceiveCaseCheckService checker = new ReceiveCaseCheckService.ReceiveCaseCheckService();
                    checker = GetProxyConfig(checker);
                    // Either ID string may be empty, depending on which branch of the ID helpers
                    // ran.
                    Dt060Receivecase[] rows = checker.queryReceiveCaseCheck(
                        caseCode, AppIDs, appNames, applicationNum, agentIDs);

                    //這是XML案件匯入後的檔案路徑
                    string appXpath = m_App.m_FileSrcPath;
                    // Splitting on both separators takes the file name from either path style.
                    // Replace changes every ".pdf" occurrence and leaves other names as they are.
                    // Example: a source "C:/in/case.pdf" with DestID "D1" becomes BaseDirectory
                    // plus "SAVE\D1\0\XML\case.xml".
                    string[] pathList = appXpath.Split('\\', '/');
                    int len = pathList.Length;
                    appXpath = Path.Combine(
                        AppDomain.CurrentDomain.BaseDirectory, string.Format("SAVE\\{0}\\0\\XML\\{1}", DestID, pathList[len - 1].Replace(".pdf", ".xml")));
                    // Bullets apply only to text inserted while this is on; it is turned off
                    // afterwards so later text has no bullets.
                    richTextBox1.SelectionBullet = true;
                    // A null or empty reply writes nothing, so the result is preset to Yes below.
                    if ((rows != null) && (rows.Length > 0))
                    {
                        //取得SHA512
                        string hexString = "";
                        // If the XML file is missing, the hash stays empty and a row can match
                        // only when its stored hash text is also empty.
                        if (File.Exists(appXpath))
                        {
                            hexString = Importer_Folder.GetSHA512(appXpath);
                        }
                        // Keeps the path from the "0" folder onward with forward slashes;
                        // "...\SAVE\D1\0\XML\case.xml" becomes "0/XML/case.xml". Without the
                        // marker, IndexOf gives -1, the start becomes 0, and the whole path is
                        // kept.
                        string xpath = appXpath.Substring((appXpath.IndexOf("\\0\\XML\\") + 1)).Replace(@"\", "/");
                        //確認重覆
                        SendShowDuplicateMsg(rows, xpath, hexString);
                    }
                    richTextBox1.SelectionBullet = false;
                }
                else if (m_FunType.Equals("匯出"))
                {
                    // The export check keys on the application number, stream code, this class
                    // number and the application name.
                    string[] tags = { "classnumber" };
                    string classNumber = XMLUtil.StringFromTags(m_App.m_Doc, tags);
                    //確認重覆
                    ExpShowDuplicateMsg(applicationNum, streamNO, classNumber, appNames);
                }
                else
                {
                    // Applicant tags are looked up by application code plus applicant type, for
                    // example "P0801" followed by the text read from applicant-rep-type.
                    string appNamels = XMLUtil.StringFromTags(m_App.m_Doc, Comm.FindApplicants(m_App.m_AppCode + repType));
                    //確認重覆
                    InShowDuplicateMsg(m_FunType, m_App, streamNO, applicationNum, appNamels);
                }

                // Each check writes only when it finds a duplicate, so an empty box means none was
                // found and the result is preset to Yes.
                if (richTextBox1.Text.Length == 0) DialogResult = DialogResult.Yes;
            }
            catch (Exception exceprion)
            {
                logger.Error(string.Format("檢查重複送件發生錯誤：[{0}]{1}", exceprion.Message, exceprion.StackTrace));
            }
        }

        /// <summary>
        /// With a basic-data document, IDs are read from it by passing "|+" to StringFromTags. The
        /// other two branches only log and return the value passed in.
        /// </summary>
        string getAppIDs(string appIDs, string repType, string SignerID)
        {
            // The first constructor leaves the field null, so it reaches the other branches, as
            // does a null passed to the second constructor.
            if (m_TactDoc != null)
            {
                logger.Info("檢查是否重複送件：取得基本資料表申請人資料。");
                appIDs = XMLUtil.StringFromTags(m_TactDoc, Comm.FindApplicantIDs(m_App.m_AppCode + repType), "|+");
                logger.Info(string.Format("檢查是否重複送件：取得申請人資料[{0}]。", appIDs));
            }
            else if (agentCount(repType))
            {
                logger.Info("檢查是否重複送件：此案為未變更本案基本資料，申請書內容含有代理人資訊，故無需取得申請人資料。");
            }
            else
            {
                logger.Info(string.Format("檢查是否重複送件：此案為未變更本案基本資料，無含有代理人，取得申請人登入者ID做驗證，登入者ID[{0}]", SignerID));
            }
            return appIDs;
        }

        /// <summary>
        /// Makes the same three-way choice as getAppIDs: basic-data document first, then the
        /// logged-in signer's ID when the case XML has agent nodes, else the passed value
        /// unchanged. With no signer logged in, the second branch yields null.
        /// </summary>
        string getAgentIDs(string agentIDs, string repType, string SignerID)
        {
            if (m_TactDoc != null)
            {
                logger.Info("檢查是否重複送件：取得基本資料表代理人資料。");
                agentIDs = XMLUtil.StringFromTags(m_TactDoc, Comm.FindAgentsIDs(m_App.m_AppCode + repType), "|+");
                logger.Info(string.Format("檢查是否重複送件：取得代理人資料[{0}]。", agentIDs));
            }
            else if (agentCount(repType))
            {
                logger.Info(string.Format("檢查是否重複送件：此案為未變更本案基本資料取得代理人登入者ID做驗證，登入者ID[{0}]。", SignerID));
                agentIDs = SignerID;
            }
            else
            {
                logger.Info("檢查是否重複送件：此案為未變更本案基本資料，申請書內容無代理人資訊，故無需取得代理人資料。");
            }
            return agentIDs;
        }

        //代理人XML確認
        private bool agentCount(string repType)
        {
            // Takes the first agent element name for the code plus applicant type and reports
            // whether that element occurs anywhere in the case XML.
            if (m_App.m_Doc.SelectNodes("//" + Comm.FindAgents(m_App.m_AppCode + repType)[0]).Count > 0)
            {
                Comm.FindAgents(m_App.m_AppCode + repType);
                return true;
            }
            else
                return false;
        }

        //編輯匣匯入資料檢查是否重覆
        private void InShowDuplicateMsg(string m_FunType, File045 m_App,
            string fileReferenceId, string applicationNum, string appNames)
        {
            // Runs two separate lookups, first records already imported into the edit box, then
            // records already sent. Each block writes a bold header only when it found rows.
            using (BoxInTableAdapter boxInAdap = new BoxInTableAdapter())
            {
                //取得已匯入案件.. 
                edit.BoxInDataTable inRecords = boxInAdap.GetDuplicate(fileReferenceId, applicationNum, appNames);
                if (inRecords.Rows.Count > 0)
                {
                    // The form's own font is the prototype; regular is restored right after the
                    // header so the listed rows are not bold.
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Bold);
                    richTextBox1.SelectedText = "匯入案件重覆！！\n";
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Regular);
                }
                richTextBox1.SelectionBullet = true;
                foreach (edit.BoxInRow record in inRecords.Rows)
                {

                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = m_App.m_TwName_long + "：";
                    richTextBox1.SelectionColor = Color.Blue;
                    // Each row shows reference id and application name in blue, then time and
                    // status, and ends with a question naming the function type.
                    richTextBox1.SelectedText = record._file_reference_id + "-" + record._application_name;
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = "於" + record.InTime;
                    richTextBox1.SelectionColor = Color.Red;
                    richTextBox1.SelectedText = "已匯入[編集案件匣]。";
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = string.Format("確定要重新{0}嗎？\n", m_FunType);
                }
                richTextBox1.SelectionBullet = false;
            }

            //取得已傳送案件
            using (BoxSentViewTableAdapter boxSentAdap = new BoxSentViewTableAdapter())
            {
                edit.BoxSentViewDataTable sentRecords;
                //如果案件申請書編號為空白
                if (string.IsNullOrEmpty(applicationNum))
                {
                    sentRecords = boxSentAdap.GetNewDuplicate(fileReferenceId, appNames, m_App.m_TwName_short);
                }
                else
                {
                    sentRecords = boxSentAdap.GetDuplicate(applicationNum, fileReferenceId, appNames, m_App.m_TwName_short);
                }
                if (sentRecords.Rows.Count > 0)
                {
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Bold);
                    richTextBox1.SelectedText = "傳送案件重覆！！\n";
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Regular);
                }
                richTextBox1.SelectionBullet = true;
                foreach (edit.BoxSentViewRow record in sentRecords.Rows)
                {
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = m_App.m_TwName_long + "：";
                    richTextBox1.SelectionColor = Color.Blue;
                    richTextBox1.SelectedText = record._file_reference_id + "-" + record._application_name;
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = "於" + record.SentTime;
                    richTextBox1.SelectionColor = Color.Red;
                    richTextBox1.SelectedText = "已送件成功";
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = string.Format("，收文文號：{0}。確定要重新{1}嗎？\n", record.RDC_DOC_ID, m_FunType);
                }
                richTextBox1.SelectionBullet = false;
            }
        }
        //批次件、批次件交查及規费件取得案件申請編號XML確認
        private string GetapplicationNum(File045 m_App,string applicationNum)
        {
            // Checks application-num, then original-application-num, then design-application-num.
            // The first non-empty value wins; otherwise the passed value is returned.
            if (XMLUtil.GetOptionValue(m_App.m_Doc, "//application-num", "") != "")
            {
                applicationNum = XMLUtil.GetOptionValue(m_App.m_Doc, "//application-num", "");
            }
            else if (XMLUtil.GetOptionValue(m_App.m_Doc, "//original-application-num", "") != "")
            {
                applicationNum = XMLUtil.GetOptionValue(m_App.m_Doc, "//original-application-num", "");
            }
            else if (XMLUtil.GetOptionValue(m_App.m_Doc, "//design-application-num", "") != "")
            {
                //修正申請書之設計案號
                applicationNum = XMLUtil.GetOptionValue(m_App.m_Doc, "//design-application-num", "");
            }

            return applicationNum;
        }

        //確認申請人，專利的申請理由欄位為申請人、商標的申請理由欄位為商標申請之種類
        private string GetrepType(File045 m_App,string repType)
        {
            // The applicant type depends on the application code. P0801 and P0004 read it from the
            // case XML, T0504 uses a fixed value, T0506 to T0509 read the apply type, and P0003
            // sets a fixed value only when "simplesubmitter" appears. Any other code returns the
            // passed value, and the result is appended to the code to form lookup keys.
            if (m_App.m_AppCode.Equals("P0801"))
            {
                repType = XMLUtil.GetOptionValue(m_App.m_Doc, "//applicant-rep-type", "");
            }
            else if (m_App.m_AppCode.Equals("T0504"))
            {
                repType = "受讓人";
            }
            else if (
                m_App.m_AppCode.Equals("T0506") ||
                m_App.m_AppCode.Equals("T0507")  ||
                m_App.m_AppCode.Equals("T0508") ||
                m_App.m_AppCode.Equals("T0509")  )
            {
                repType = XMLUtil.GetApplyTypeValue(m_App.m_Doc, "//type-of-apply");
            }
            else if( m_App.m_AppCode.Equals("P0003"))
            {
                //如果有欄位simplesubmitter表示是屬於意見提交人。
                if (m_App.m_Doc.InnerXml.Contains("simplesubmitter"))
                {
                    repType = "意見提交人";
                }
            }
            else if (m_App.m_AppCode.Equals("P0004"))
            {
                // Guarded by the node count, so SelectSingleNode is read only when such a node
                // exists.
                if (m_App.m_Doc.SelectNodes("//applicant-rep-type2").Count > 0)
                {
                    repType = m_App.m_Doc.SelectSingleNode("//applicant-rep-type2").InnerText;
                }
            }
            return repType;
        }
        //編輯匣傳送資料檢查是否重覆
        private void SendShowDuplicateMsg(Dt060Receivecase[] rows, string appXpath, string hexString)
        {
            // A row counts as a duplicate only when an attachment originalPath contains the
            // relative XML path and the node right after it holds exactly the same hash text.
            foreach (Dt060Receivecase row in rows)
            {
                if (row != null)
                {
                    // Bad XML, a missing sibling or any other failure skips only that row.
                    try
                    {
                        XmlDocument xml = new XmlDocument();
                        // Only the first originalPath that contains the relative path is used.
                        xml.LoadXml(row.caseinfoXml);
                        XmlNode node = null;
                        foreach (XmlNode pathNode in xml.SelectNodes("//attachment/originalPath"))
                        {
                            if (pathNode.InnerText.Contains(appXpath))
                            {
                                node = pathNode;
                                break;
                            }
                        }
                        if (node != null)
                        {
                            // The hash is expected in the node directly after originalPath; a null
                            // sibling throws and the row is skipped.
                            XmlNode hashNode = node.NextSibling;
                            if (hexString.Equals(hashNode.InnerText))
                            {
                                richTextBox1.SelectionColor = Color.Black;
                                richTextBox1.SelectedText = row.applyFormName + "：";
                                richTextBox1.SelectionColor = Color.Blue;
                                richTextBox1.SelectedText = row.caseName;
                                richTextBox1.SelectionColor = Color.Black;
                                richTextBox1.SelectedText = "於" + DateTimeUtil.ShowDateTime(row.receiveDateTime);
                                richTextBox1.SelectionColor = Color.Red;
                                richTextBox1.SelectedText = "已收件成功";
                                richTextBox1.SelectionColor = Color.Black;
                                richTextBox1.SelectedText = string.Format("，收文文號：{0}。確定要重新{1}嗎？\n", row.rdcDocId, m_FunType);
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        private void ExpShowDuplicateMsg(string applicationNum, string fileReferenceId, string classNumber, string applicationName)
        {
            // Rows come from GetExportDuplicate on four keys; unlike the import check, there is no
            // separate query for an empty application number.
            using (BoxSentViewTableAdapter boxSentAdap = new BoxSentViewTableAdapter())
            {
                edit.BoxSentViewDataTable sentRecords = boxSentAdap.GetExportDuplicate(applicationNum, fileReferenceId, classNumber, applicationName);
                if (sentRecords.Rows.Count > 0)
                {
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Bold);
                    richTextBox1.SelectedText = "匯出案件重複！！\n";
                    richTextBox1.SelectionFont = new Font(Font, FontStyle.Regular);
                }
                richTextBox1.SelectionBullet = true;
                foreach (edit.BoxSentViewRow record in sentRecords.Rows)
                {
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = m_App.m_TwName_long + "：";
                    richTextBox1.SelectionColor = Color.Blue;
                    richTextBox1.SelectedText = record._file_reference_id + "-" + record._application_name;
                    richTextBox1.SelectionColor = Color.Red;
                    richTextBox1.SelectedText = "曾於" + record.SentTime + "匯出";
                    richTextBox1.SelectionColor = Color.Black;
                    richTextBox1.SelectedText = string.Format("確定要重新{0}嗎？\n", m_FunType);
                }
                richTextBox1.SelectionBullet = false;
            }
        }

        //確認Proxy設定 
        private ReceiveCaseCheckService.ReceiveCaseCheckService GetProxyConfig(ReceiveCaseCheckService.ReceiveCaseCheckService checker)
        {
            // Only "1" enables the proxy; any other value leaves the service with its default
            // connection settings.
            string proxySetting = Config.GetConfigInfo("ProxySetting");
            if (proxySetting.Equals("1"))
            {
                string proxyID = Config.GetConfigInfo("ProxySettingID");
                string proxyPassword = Config.GetConfigInfo("ProxySettingPassword");
                string proxyDomain = Config.GetConfigInfo("ProxySettingDomain");
                string address = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");
                checker.Proxy = new WebProxy(new Uri(address), true);
                // An empty domain selects the two-argument credential; the same credentials go to
                // both the service and the proxy.
                if (proxyDomain.Equals(""))
                {
                    checker.Credentials = new NetworkCredential(proxyID, proxyPassword);
                    checker.Proxy.Credentials = new NetworkCredential(proxyID, proxyPassword);
                }
                else
                {
                    checker.Credentials = new NetworkCredential(proxyID, proxyPassword, proxyDomain);
                    checker.Proxy.Credentials = new NetworkCredential(proxyID, proxyPassword, proxyDomain);
                }
            }
            // Returns the instance it was given, after modifying it.
            return checker;
        }

        private void btnN_Click(object sender, EventArgs e)
        {
            // The designer also gives btnN DialogResult Cancel. The button applies that before
            // raising Click, so this handler leaves No as the final result, both for a click and
            // for Escape through CancelButton.
            DialogResult = DialogResult.No;
        }

        private void btnY_Click(object sender, EventArgs e)
        {
            // Enter triggers this as AcceptButton; setting the result closes a modal dialog.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF"; null gives an
        /// empty string.
        /// </summary>
        private string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();
                for (int iter = 0; iter < bytes.Length; iter++)
                {
                    strB.Append(bytes[iter].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }
    }
}
