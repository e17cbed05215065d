/*
 * Holds the client's shared paths and settings, and the routines that keep local files current.
 * Server time comes from a web call with a 20-second timeout. On failure it returns the default
 * DateTime (00010101 as yyyyMMdd), which RefreshProductXML and RefreshWipoXml use to detect an
 * unreachable server and skip updating. The refresh methods compare a local version with the
 * server's and, when the updateProductSwitch setting is 1 or empty, ask the user before replacing
 * product.xml or the DTD; a DTD update also writes the new version into clientupdate.xml. Several
 * methods first write the base directory into the per-user S045 environment variable, and many
 * catch and log their own errors, returning an empty string, false or a default value.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using log4net;
using System.Xml;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using DalvaTec.DB;
using System.Text;
using DalvaTec.Service;
using static DalvaTec.Validator.Case045;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;

namespace DalvaTec.Util
{
    public static class Util_Common
    {
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        public static string _s045Path = AppDomain.CurrentDomain.BaseDirectory;

        public static string _connectionDBString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\edit.mdb";

        public static string _editMdbPath = Path.Combine(_s045Path, "edit.mdb");
        public static string _ClientUpdate_XML = "clientupdate.xml";

        // 電子收據設定檔位置
        public static string _ReceiptConfigPath = AppDomain.CurrentDomain.BaseDirectory + "\\TCOT_config.xml";
        // 電子收據設定檔中的根節點名稱
        public static string _ReceiptXMLRootNode = "configuration";

        // 電子收據暫存檔目錄(開啟收據目錄用)
        public static string _ReceiptDir = AppDomain.CurrentDomain.BaseDirectory + "elecReceiptDir";

        /// <summary>
        /// Starts null and is filled by the first SetReceiptNvcConfig call. Later calls reuse it,
        /// so edits to the receipt config file are not seen for the rest of the process.
        /// </summary>
        public static NameValueCollection _ReceiptNvcConfig = null;

        public static NameValueCollection SetReceiptNvcConfig() {

            // Loading is lazy; if ReadConfig2Collection returns null, the next call tries again.
            if (_ReceiptNvcConfig == null)
            {
                // 設置電子收據參數值
                _ReceiptNvcConfig = Config.ReadConfig2Collection(_ReceiptConfigPath, _ReceiptXMLRootNode);
            }        
   
            return _ReceiptNvcConfig;
        }

        public class MyWebClient : WebClient
        {
            /// <summary>
            /// Every request made through this client gets a 20000 ms timeout and a log line. The
            /// timeout governs synchronous calls such as the DownloadString used below.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                w.Timeout = 20000; // 20秒
                logger.Info(string.Format("設定Timeout時間為20秒：{0}", DateTime.Now.ToString()));
                return w;
            }
        }
        /// <summary>
        /// Nullable 時的預設 OBJ ""
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getValue(object obj)
        {
            if (obj == null)
                return "";
            return obj.ToString();
        }

        public static DateTime GetServerDateTime()
        {
            // 取得SERVER日期時間
            DateTime dt = new DateTime();
            try
            {
                string sXMLInput = string.Empty;
                logger.Info(string.Format("開始連線：{0}", DateTime.Now.ToString()));
                using (MyWebClient wc = new MyWebClient())
                {
                    sXMLInput = wc.DownloadString(Properties.Settings.Default.DalvaTec_Portal + "S045/S045UtilServert");
                    // Splitting on both tag strings, with empty pieces removed, leaves the
                    // timestamp at index 1 when one non-empty piece precedes the opening tag.
                    // Example: wrapper text, the tag, 14 digits, the closing tag and more wrapper
                    // text split into three pieces, and the digits are piece 1; a reply that
                    // begins with the tag shifts the pieces, and the parse below then fails.
                    string[] sRetArray = sXMLInput.Split(new string[] { "<ServerTimetamp>", "</ServerTimetamp>" }, StringSplitOptions.RemoveEmptyEntries);
                    CultureInfo culture = new CultureInfo("zh-TW", true); 
                    // ParseExact needs exactly 14 digits in yyyyMMddHHmmss; any other form throws,
                    // and the method returns the default DateTime.
                    dt = DateTime.ParseExact(sRetArray[1].ToString(), "yyyyMMddHHmmss", culture);
                }

            }
            catch (Exception ex)
            {
                // The dialog is skipped when Global.GetisExpSend() returns true; the error is
                // logged either way.
                if (!Global.GetisExpSend())
                {
                    System.Windows.Forms.MessageBox.Show("無法連線至045DMZ，無法取得現在時間，請稍後再試!");
                }
                logger.Error("無法連線至045DMZ，無法取得現在時間，請稍後再試!" + ex.StackTrace);
            }
            // On any failure dt keeps its default value, whose yyyyMMdd form is 00010101; the
            // refresh methods test for that string.
            return dt;

        }

        // 取得客戶端 product.xml's Version
        public static string GetLocalProductXMLVersion()
        {

            string sLocalVersion = "";
            try
            {
                string sS045 = AppDomain.CurrentDomain.BaseDirectory;
                // 設定環境變數路徑 S045
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                // A missing product.xml yields an empty string, which makes the int.Parse in
                // RefreshProductXML throw into its catch.
                if (!File.Exists(Path.Combine(sS045, "product.xml")))
                {
                    logger.Info(string.Format("GetLocalProductXMLVersion 失敗 : local product.xml 不存在"));
                    return "";
                }else {
                    XmlDocument oXmlDoc = new XmlDocument();
                    oXmlDoc.Load(Path.Combine(sS045, "product.xml"));
                    XmlNodeList xNodeList = oXmlDoc.SelectNodes("//goods-book");
                    // Only the version attribute of the first goods-book element is read. A
                    // missing element or attribute throws and is logged, and the result stays
                    // empty.
                    sLocalVersion = xNodeList[0].Attributes["version"].InnerText;
                }

                

            }
            catch (Exception ex)
            {
                logger.Error("GetLocalProductXMLVersion 失敗 :" + ex.StackTrace);
            }
            return sLocalVersion;
        }

        // 於server端的clientupdate.xml與本機clientupdate.xml比較，得知是否需要更新
        public static bool GetLocalWIPODTDVersion(string serverXml)
        {

            bool bIfDownloadNewOne = false;
            string sLocalVersion = "";

            string sServerVersion = "";
            try
            {
                string sS045 = AppDomain.CurrentDomain.BaseDirectory;
                // 設定本機環境變數路徑 S045
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                // local-----------------------------
                XmlDocument oXmlDoc = new XmlDocument();
                // A missing clientupdate.xml throws into the catch, so the method answers false.
                oXmlDoc.Load(Path.Combine(sS045, "clientupdate.xml"));
                XmlNodeList xNodeList = oXmlDoc.SelectNodes("//dtd-version-num");
                sLocalVersion = xNodeList[0].InnerText;
                sLocalVersion = sLocalVersion.Replace(".", "");
                // ----------------------------------     
                
                //server-----------------------------

                oXmlDoc.LoadXml(serverXml);
                // The same document object now holds serverXml. An empty serverXml, which
                // CheckVersionUpdate returns on failure, makes the preceding LoadXml throw, so the
                // result stays false.
                XmlNodeList oNodeList = oXmlDoc.SelectNodes("//VERSION_NO");

                sServerVersion = oNodeList[0].InnerText;
                // Removing the dots lets both versions compare as whole numbers: local 1.3 becomes
                // 13 and server 1.4 becomes 14, and since 14 > 13 a download is requested.
                sServerVersion = sServerVersion.Replace(".", "");
                //----------------------------------
                
                if (int.Parse(sServerVersion) > int.Parse(sLocalVersion))
                    bIfDownloadNewOne = true;

            }
            catch (Exception ex)
            {
                logger.Error("GetLocalWIPODTDVersion 失敗 :" + ex.StackTrace);
            }


            return bIfDownloadNewOne;
        }

        /// <summary>
        /// 根據傳入type取得client端XML之版本號
        /// </summary>
        /// <param name="sType">傳入要取得版本號的種類</param>
        /// <returns></returns>
        public static string GetClientUpdateXMLVersion_byType(string sType, string sUpdateType, string sTagName)
        {
            string sLocalVersion = "";
            try
            {
                string sS045 = AppDomain.CurrentDomain.BaseDirectory;
                // 設定環境變數路徑 S045
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Path.Combine(sS045, "clientupdate.xml"));

                List<XmlNode> updateItem = getEachTypeLastestVersion(xmlDoc.SelectNodes("//update-item"));
                foreach (XmlNode node in updateItem)
                {
                    string sChildType = node.SelectSingleNode("update-type").InnerText;
                    if (sUpdateType.ToUpper().Equals(sChildType.ToUpper()))
                    {
                        sLocalVersion = node.SelectSingleNode(sTagName.ToLower()).InnerText;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Error("GetClientUpdateXMLVersion_byType 失敗 :" + ex.StackTrace);
            }

            return sLocalVersion;
        }

        /// <summary>
        /// 檢查xml檔案是否存在，若沒有則自動下載
        /// </summary>
        /// <param name="sType">傳入要檢查的file種類</param>
        /// <returns>回傳當下的檔案是否存在</returns>
        public static bool CheckFileNotExistAndGetIt(string sType)
        {
            bool bRetVal = false;
            string sFileName = sType;
            string sS045 = AppDomain.CurrentDomain.BaseDirectory;

            string sFileNameLocal = "";

            try
            {
                
                // 設定環境變數路徑 S045
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                // template path
                string sFileUrl = "";
                if (sType.Equals("product.xml"))
                {
                    sFileUrl = Properties.Settings.Default.DalvaTec_Portal + "downloads/module040/product.xml";
                }else if (sType.Equals("config.xml"))
                {
                    sFileUrl = Properties.Settings.Default.DalvaTec_Portal + "downloads/module045/E-SET/config.xml";
                    sFileNameLocal = Path.Combine(Path.Combine(sS045, "Config"), sFileName);
                }
                else if (sType.Equals("TCOT_config.xml"))
                {
                    sFileUrl = Properties.Settings.Default.DalvaTec_Portal + "downloads/module045/E-SET/TCOT_config.xml";
                    sFileNameLocal = Path.Combine(Path.Combine(sS045, "Config"), sFileName);
                }
                else if (sType.Equals("edit.mdb"))
                {
                    // An empty URL makes the Load below throw. A missing edit.mdb is therefore
                    // always copied from the Config folder in the catch.
                    sFileUrl = "";// 替代檔案來源（local)
                    sFileNameLocal = Path.Combine(Path.Combine(sS045, "Config"), sFileName);
                }
                else
                {
                    return false;
                }


                if (!File.Exists(Path.Combine(sS045,sFileName)))
                {
                    logger.Info(string.Format("無{0}，請更新", sType));

                    //download
                    XmlDocument oDoc = new XmlDocument();
                    // XmlDocument.Load fetches the URL itself, so only well-formed XML can be
                    // obtained this way.
                    oDoc.Load(sFileUrl);

                    oDoc.Save(Path.Combine(sS045, sFileName));
                }
                bRetVal = true;

            }
            catch (Exception ex)
            {
               logger.Error("無法更新檔案-- "+sFileName+"--"+ex.StackTrace);
                
                // 無法下載使用給訂的替代檔案
                if (!sFileNameLocal.Equals(""))
                {
                   CopyFileFromLocal(sFileNameLocal, Path.Combine(sS045, sFileName), sFileName);
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// 更新程式使用到的各檔案之功能存在影響
        /// </summary>
        [STAThread()]
        public static bool RefreshProductXML()
        {
            bool bRetVal = false;
            try
            {
                if (!CheckFileNotExistAndGetIt("product.xml"))
                {
                    return false;
                }

                string sS045 = AppDomain.CurrentDomain.BaseDirectory;
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                DateTime sDTServer = GetServerDateTime();
                string sServerdate = sDTServer.ToString("yyyyMMdd");
                logger.Info(string.Format("更新product.xml --sServerdate={0}-- {1}", sServerdate, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                bool bIfDownloadNewOne = false;
                string sAction = "add";


                // Server time serves only as a reachability test; its value is not compared with
                // anything.
                if (!sServerdate.Equals("00010101"))
                {

                    string sLocalVersion = GetLocalProductXMLVersion();

                    logger.Info(string.Format("更新product.xml --sLocalVersion={0} {1}", sLocalVersion, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                    //server-----------------------------
                    XmlDocument oXmlDoc = new XmlDocument();
                    oXmlDoc.Load(Properties.Settings.Default.DalvaTec_Portal + "downloads/module045/product.xml");
                    XmlNodeList oNodeList = oXmlDoc.SelectNodes("//goods-book");
                    // Versions here are whole integers, not dotted: server 12 against local 11
                    // sets an update. An empty or non-numeric local version throws, and the catch
                    // returns false.
                    string sServerVersion = oNodeList[0].Attributes["version"].InnerText;
                    //----------------------------------
                    if (int.Parse(sServerVersion) > int.Parse(sLocalVersion))
                    {
                        bIfDownloadNewOne = true;
                        sAction = "update";
                    }

                }


                //有需要更新
                if (bIfDownloadNewOne)
                {
                    DialogResult dr1 = DialogResult.None;
                    // Starts as OK. The flag is only ever set together with the update action, so
                    // the user's answer to the prompt below decides.
                    dr1 = DialogResult.OK;

                    string sLocalVersion = GetLocalProductXMLVersion();

                    // A value of 1 or an empty value enables the update; any other value skips it
                    // and returns false.
                    if (Config.GetConfigInfo("updateProductSwitch") == "1" || Config.GetConfigInfo("updateProductSwitch") == "")
                    {
                        if (sAction == "update")
                        {
                            dr1 = MessageBox.Show("您目前商品服務名稱的版本為：" + sLocalVersion + "，已有新版更新商品服務名稱，請更新!!", "商品服務名稱更新", MessageBoxButtons.OKCancel);

                        }
                        if (dr1 == DialogResult.OK)
                        {
                            XmlDocument oXmlDoc = new XmlDocument();
                            // The server file is downloaded again here rather than reusing the one
                            // read for the comparison.
                            oXmlDoc.Load(Properties.Settings.Default.DalvaTec_Portal + "downloads/module045/product.xml");
                            XmlNodeList oNodeList = oXmlDoc.SelectNodes("//goods-book");
                            string sServerVersion = oNodeList[0].Attributes["version"].InnerText;

                            logger.Info(string.Format("更新product.xml --sServerVersion={0} {1}", sServerVersion, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                            if (File.Exists(Path.Combine(sS045, "product.xml")))
                            {
                                // The old file is kept as product_old.xml until the new one is
                                // saved; if Save throws, the backup remains and product.xml is
                                // gone. These names are relative to the current working directory,
                                // while the existence checks use the base directory.
                                File.Copy("product.xml", "product_old.xml", true);
                                File.Delete("product.xml");
                            }
                            oXmlDoc.Save("product.xml");
                            if (File.Exists(Path.Combine(sS045, "product.xml")))
                            {
                                File.Delete("product_old.xml");
                            }
                            bRetVal = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error("無法更新product.xml " + ex.StackTrace);
            }
            return bRetVal;
        }

        /// <summary>
        /// 更新程式使用到的各檔案之功能存在影響
        /// </summary>
        [STAThread()]
        public static bool RefreshWipoXml()
        {
            // Sends the request XML from UpdateCheck.getLocalXml to the update service. It
            // compares the returned VERSION_NO with the local dtd-version-num and, once the user
            // confirms, calls downloadDTD. True means the user confirmed and downloadDTD returned.
            bool bRetVal = false;
            try
            {
                string sS045 = AppDomain.CurrentDomain.BaseDirectory;
                Environment.SetEnvironmentVariable("S045", sS045, EnvironmentVariableTarget.User);

                DateTime sDTServer = GetServerDateTime();
                string sServerdate = sDTServer.ToString("yyyyMMdd");
                logger.Info(string.Format("確認更新WIPO ST26SequenceListing.dtd --sServerdate={0}-- {1}", sServerdate, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));

                bool bIfDownloadNewOne = false;
                string sAction = "add";
                string sType = "GetWIPODTDVersion";
                string serverXml = UpdateCheck.getLocalXml(sType);
                string clientXml = CheckVersionUpdate(serverXml);

                //取得wipo xml版本號
                if (!sServerdate.Equals("00010101"))
                {
                    logger.Info(string.Format("更新WIPO ST26SequenceListing.dtd --{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                    if (GetLocalWIPODTDVersion(clientXml))
                    {
                        bIfDownloadNewOne = true;
                        sAction = "update";
                    }
                }


                //有需要更新
                if (bIfDownloadNewOne)
                {
                    DialogResult dr1 = DialogResult.None;
                    dr1 = DialogResult.OK;

                    if (Config.GetConfigInfo("updateProductSwitch") == "1" || Config.GetConfigInfo("updateProductSwitch") == "")
                    {
                        if (sAction == "update")
                        {
                            dr1 = MessageBox.Show("ST.26序列表XML已有新版格式，詢問是否更新？", "WIPO ST.26序列表", MessageBoxButtons.OKCancel);
                        }
                        if (dr1 == DialogResult.OK)
                        {
                            logger.Info(string.Format("更新WIPO ST26SequenceListing.dtd --{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                            string GetDTDFile = Path.Combine(sS045, @"DTD\ST26SequenceListing.dtd");
                            downloadDTD(GetDTDFile, sS045, clientXml);
                            bRetVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("無法更新ST26SequenceListing.dtd " + ex.StackTrace);
            }
            return bRetVal;
        }

        /// <summary>
        /// Acts only when the DTD file already exists; otherwise nothing is downloaded and
        /// clientupdate.xml is left as it is. The old file is deleted first, then the thread spins
        /// on IsBusy until the asynchronous download ends, so the call blocks like a synchronous
        /// one before the version record is updated.
        /// </summary>
        private static void downloadDTD(string GetDTDFile, string s045, string serverXml)
        {
            if (File.Exists(GetDTDFile))
            {
                Uri wipoXML_uri = new Uri(Properties.Settings.Default.DalvaTec_Portal + "downloads/module045/ST26SequenceListing.dtd");
                File.Delete(GetDTDFile);
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFileAsync(wipoXML_uri, Path.Combine(s045, @"DTD\ST26SequenceListing.dtd"), "WIPODTD");
                    while (wc.IsBusy) { }
                }
                UpdateClientUpdateXML(s045, serverXml);
            }
        }

        /// <summary>
        /// Writes the server VERSION_NO, dots kept, into every update-item that has a
        /// dtd-version-num child, then saves the file. The save path joins s045 and the file name
        /// directly, so s045 must end with a separator.
        /// </summary>
        private static void UpdateClientUpdateXML(string s045, string serverXml)
        {
            string sClientUpdateFilePath = Path.Combine(s045, "clientupdate.xml");
            XmlDocument oDoc = new XmlDocument();
            oDoc.Load(sClientUpdateFilePath);
                //server-----------------------------
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(serverXml);
                XmlNodeList oNodeList = oXmlDoc.SelectNodes("//VERSION_NO");
                string sServerVersion = oNodeList[0].InnerText;

            //local-----------------------------
            string sLocalversion = oDoc.InnerXml;
            XmlNodeList oListLocal = oDoc.SelectNodes("//update-item");
            int index = 0;
            foreach (XmlNode myNode in oListLocal)
            {
                if (myNode.SelectNodes("dtd-version-num").Count > 0)
                {
                    myNode.SelectSingleNode("dtd-version-num").InnerText = sServerVersion;
                }
                oDoc.SelectNodes("//update-item")[index].InnerXml = myNode.InnerXml;
                index += 1;
            }

            oDoc.Save(s045 + "clientupdate.xml");

        }

        //複製指定的檔案到local的指定位置
        public static bool CopyFileFromLocal(string srcFilePath, string distFilePath, string sFileName)
        {

            bool bRetVal = false;
            try
            {
                if (File.Exists(srcFilePath))
                {
                    File.Copy(srcFilePath, distFilePath, true);
                    logger.Info(string.Format("更新{0}檔案成功 從{1} 到 {2}。", sFileName, srcFilePath, distFilePath));
                    bRetVal = true;
                }
                else
                {
                    logger.Info(string.Format("更新{0}檔案失敗 找不到{1}檔案", sFileName, srcFilePath));
                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("更新{0}檔案 從{1} 到 {2}。ERRMSG={3}", sFileName, srcFilePath, distFilePath, ex.StackTrace));
            }

            return bRetVal;
        }

        #region 客戶端更新

        /// <summary>
        /// 檢查client端檔案版本
        /// </summary>
        /// <param name="localXml">client端現有版本</param>
        /// <returns>回傳server端是否有新檔案，有 => 回傳最新XML ; 無 => 回傳空xml</returns>
        public static string CheckVersionUpdate(string localXml)
        {
            string sServerXml = "";

            try
            {
                sServerXml = ConnectionUtil.UpdateService("E-SET", localXml);

                if (!sServerXml.Equals(""))
                {
                    logger.Info("=========連結更新伺服器成功=========");
                }

                //Base64解碼
                sServerXml = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(sServerXml));

            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                logger.Error("=========連結更新伺服器失敗=========");
                logger.Error(ex.StackTrace);
                sServerXml = "";
            }
            return sServerXml;
        }


        /// <summary>
        /// Groups update-items by upper-cased update-type and keeps, for each type, the item with
        /// the highest version-num as judged by CompareUpdate; on a tie the first item stays. The
        /// result is ordered by type key. Example: items ALL 1.2, all 1.10 and DTD 1 give ALL 1.10,
        /// then DTD 1. The list is filled only after grouping, so an item without update-type
        /// throws and leaves the result empty.
        /// </summary>
        public static List<XmlNode> getEachTypeLastestVersion(XmlNodeList list)
        {
            List<XmlNode> list1 = new List<XmlNode>();
            try
            {
                Hashtable hash = new Hashtable();
                foreach (XmlNode node in list)
                {
                    string type = node.SelectSingleNode("update-type").InnerText.ToUpper();
                    if (!hash.ContainsKey(type))
                    {
                        hash.Add(type, node);
                    }
                    else
                    {
                        XmlNode node1 = (XmlNode)hash[type];
                        if (CompareUpdate(node1, node))
                        {
                            hash[type] = node;
                        }
                    }
                }
                {
                    ArrayList tempArr = new ArrayList(hash.Keys);
                    tempArr.Sort();
                    foreach (string s in tempArr)
                    {
                        list1.Add((XmlNode)hash[s]);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("=========" + "{0}" + "失敗=========", "getEachTypeLastestVersion"));
                logger.Error(ex.StackTrace);
            }

            return list1;
        }

        public enum MoveDataDirection
        {
            MoveToOriginal = 0, //至原始工作區
            MoveToHistory   = 1    //至歷史區
        }

        /// <summary>
        /// RefreshTreeViewCount expands ALL and Fee as groups, and only Fee_ElecRecDL and
        /// Fee_Move2Old have tree nodes mapped there.
        /// </summary>
        public enum FunctionID
        {
            ALL = 10000,

            Fee = 10400,

            Fee_FeesReview = 10401,
            Fee_FeesPayment = 10402,

            Fee_ElecRecDL = 10403,
            Fee_Move2Old = 10404,

            Fee_ExportData = 1040303,
            Fee_ExportZipData = 1040304

        }
        

        /// <summary>
        /// Returns true only when serverNode has the higher version-num, and false when the
        /// update-types differ. Versions are compared dot segment by dot segment as integers;
        /// missing segments count as 0, and unparsable ones parse to 0. Example: 1.10 against 1.9
        /// gives true at the second segment, while 1.2.0 against 1.2 runs out equal and gives
        /// false.
        /// </summary>
        private static bool CompareUpdate(XmlNode localNode, XmlNode serverNode)
        {
            bool updateFlag = false;
            if (serverNode.SelectSingleNode("update-type").InnerText.ToUpper() != localNode.SelectSingleNode("update-type").InnerText.ToUpper())
            {
                return false;
            }
            if (localNode != null && serverNode != null)
            {
                string localVersionStr = localNode.SelectSingleNode("version-num").InnerText.Trim();
                string serverVersionStr = serverNode.SelectSingleNode("version-num").InnerText.Trim();

                if (localVersionStr.Equals(serverVersionStr))
                {
                    return false;
                }

                try
                {
                    string[] arrLocalVer = localVersionStr.Split(new char[] { '.' });
                    string[] arrServerVer = serverVersionStr.Split(new char[] { '.' });
                    int maxLength = (arrLocalVer.Length < arrServerVer.Length ? arrServerVer.Length : arrLocalVer.Length);
                    for (int i = 0; i < maxLength; i++)
                    {
                        int serverVer;
                        int localVer;
                        if (arrServerVer.Length > i)
                            int.TryParse(arrServerVer[i], out serverVer);
                        else
                            serverVer = 0;
                        if (arrLocalVer.Length > i)
                            int.TryParse(arrLocalVer[i], out localVer);
                        else
                            localVer = 0;
                        if (serverVer > localVer)
                        {
                            updateFlag = true;
                            return updateFlag;
                        }
                        else if (serverVer < localVer)
                        {
                            updateFlag = false;
                            return updateFlag;
                        }
                    }
                    
                    
                }
                catch (Exception)
                {
                    // Reached only if the segment loop throws; it falls back to plain string
                    // ordering.
                    updateFlag = string.Compare(serverVersionStr, localVersionStr) > 0;
                }
            }
            return updateFlag;
        }
        #endregion


        #region 比對本機日期、最後更新日期
        //比對本機日期、最後更新日期 ,超過一年 提示
        public static bool AlterUpdateNOTICE()
        {
            try
            {
                DateTime date = DateTime.Now;
                string year = date.ToString("yyyy");
                string s045 = AppDomain.CurrentDomain.BaseDirectory;
                Environment.SetEnvironmentVariable("S045", s045, EnvironmentVariableTarget.User);
                XmlDocument oDoc = new XmlDocument();
                string sClientUpdateFilePath = Path.Combine(s045, "clientupdate.xml");
                oDoc.Load(sClientUpdateFilePath);

                string strLastupdate = "";
                XmlNode node = oDoc.SelectSingleNode("//update-item/update-type[text()='ALL']");
                if (node != null)
                {
                    strLastupdate = node.ParentNode.SelectSingleNode("lastupdate").InnerText.Trim();
                }

                decimal Lastupdate = new decimal(0);
                decimal.TryParse(strLastupdate, out Lastupdate);
                // The decimal is formatted only for display, so 12345678 becomes 1234/56/78; the
                // checks below use the raw string.
                string lsLastupdate = string.Format("{0:####/##/##}", Lastupdate);

                logger.Info(string.Format("使用者E-SET最後更新日期為:({0})，使用者電腦日期為:({1})", lsLastupdate, date.ToString("yyyyMMdd")));

                // Without an ALL item the string is empty and Substring throws; the catch then
                // shows an error and returns false.
                if (int.Parse(year.Substring(0, 4)) > int.Parse(strLastupdate.Substring(0, 4)))
                {
                    return OffLineCheck(lsLastupdate);
                }
                else
                {
                    // Within the same year, a current month of 07 to 12 against a last-update
                    // month of 01 to 06 also prompts, so an update is expected in each half-year.
                    if (int.Parse(date.ToString("yyyyMMdd").Substring(4, 2)) >= 7 && int.Parse(strLastupdate.Substring(4, 2)) < 7)
                    {
                        return OffLineCheck(lsLastupdate);
                    }
                    else
                    {
                        logger.Info(string.Format("使用者E-SET最後更新日期為:({0})，使用者電腦日期為:({1})，檢查版本符合規定。", lsLastupdate, date.ToString("yyyyMMdd")));
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("確認E-SET版本，本機日期與最後更新日期比對時，發生錯誤：" + ex.StackTrace);
                MessageBox.Show("確認E-SET版本時發生錯誤，請洽客服人員。", "E-SET版本確認發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        //提示訊息與比對確認
        private static bool OffLineCheck(string lastupdate_)
        {

            DialogResult result =MessageBox.Show("當前商品服務名稱版本最後更新日期為:(" + lastupdate_ + ")\n版本過舊可能會使送件資料不正確而導致送件失敗，請協助連線更新版本之後再重新匯出。\n選擇「是」為[中斷匯出]，選擇「否」為[繼續匯出]。"
              , "商品服務名稱版本確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.No)
            {
                //NO執行EXCEL匯出 繼續
                return true;
            }
            //YES不執行 返回後等程式更新
            return false;
        }

        #endregion
        /// <summary>
        /// Removes the portal prefix from sURI, URL-encodes the rest and asks the portal's checkOne
        /// function for the file's hash. The reply text is returned as is, or an empty string when
        /// it contains ERROR or the call fails.
        /// </summary>
        public static string GetServerFileHashCode(string sURI)
        {
            string serverHashCode = "";

            try
            {
                using (WebClient webClient = new WebClient())
                {
                    //utf8 encode
                    string uriEncode = HttpUtility.UrlEncode(sURI.ToString().Replace(Properties.Settings.Default.DalvaTec_Portal, ""));

                    serverHashCode = webClient.DownloadString(string.Format(Properties.Settings.Default.DalvaTec_Portal + @"S040/Download045File?func=checkOne&path={0}", uriEncode));

                    if (serverHashCode.IndexOf("ERROR") >= 0)
                    {
                        logger.Error("無法取得server的HashCode!" + serverHashCode);
                        serverHashCode = "";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("無法取得server的HashCode!" + ex.StackTrace);
            }

            return serverHashCode;
        }


        /// <summary>
        /// Returns the file's SHA-256 as 64 lowercase hex characters, two per byte through x2, or
        /// an empty string when the file cannot be opened or read.
        /// </summary>
        public static string GetClientFileHashCode(string sPath)
        {
            string clientHashCode = "";

            try
            {
                System.Security.Cryptography.SHA256 SHA256_Hash = System.Security.Cryptography.SHA256.Create();
                System.IO.FileStream fileStream = new System.IO.FileStream(sPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                fileStream.Position = 0;

                byte[] code = SHA256_Hash.ComputeHash(fileStream);

                StringBuilder fileHashStrBuilder = new StringBuilder();

                for (int i = 0; i < code.Length; i++)
                {
                    fileHashStrBuilder.Append(code[i].ToString("x2"));
                }

                clientHashCode = fileHashStrBuilder.ToString();

                fileStream.Close();

            }
            catch (Exception ex)
            {
                logger.Error("無法取得client的HashCode!" + ex.StackTrace);
                logger.Error("--"+ex.Message+"--");
            }
            return clientHashCode;
        }

    }
}
