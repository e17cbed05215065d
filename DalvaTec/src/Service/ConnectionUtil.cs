/*
 * Handles the client's calls to remote services: SOAP proxies for updates, member checks, case
 * receipt and program checks, plus plain WebClient downloads and uploads. Each method builds a
 * fresh client in a using block and applies the same proxy setup from static fields read once at
 * type load. It then makes its call and returns the result, and exceptions go back to the caller.
 * PostMessage alone retries, and it uses MyWebClient, whose request timeout comes from split.xml
 * in the application folder. CheckAgentID alone logs failures and rethrows them as MyException.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using DalvaTec.UpdateService;
using log4net;
using DalvaTec.Util;
using DalvaTec.ReceiveCaseService;

namespace DalvaTec.Service
{
    public static class ConnectionUtil
    {
        /// <summary>
        /// Logger named AppLogger; here it records retry notices in PostMessage and failures in
        /// CheckAgentID.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

        // Proxy的變數初始化
        static string proxySetting = Config.GetConfigInfo("ProxySetting");
        /// <summary>
        /// These static initializers run once, when the class is first used, so later changes to
        /// the configuration are not seen by this class. proxySetting equal to "1" turns the proxy
        /// on in every method below. An empty proxySettingDomain selects the two-argument
        /// NetworkCredential.
        /// </summary>
        static string proxySettingID = Config.GetConfigInfo("ProxySettingID");
        static string proxySettingPassword = Config.GetConfigInfo("ProxySettingPassword");
        static string proxySettingDomain = Config.GetConfigInfo("ProxySettingDomain");
        static string uriTradeStream = "http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort");

        /// <summary>
        /// 取得local版本號xml檔及遠端最新版本號xml檔md5值
        /// 及maxim及mdl最新版本號
        /// </summary>
        /// <param name="st"></param>
        /// <param name="LocalXml"></param>
        /// <returns></returns>
        public static string UpdateService(String st, String LocalXml)
        {
            // st picks the update query by exact, case-sensitive match on "Html2Pdf", "E-SET" or
            // "CheckNewsList". Any other value calls nothing and returns an empty string.
            try
            {
                using (ClientUpdateService clientUpdateService = new ClientUpdateService())
                {
                    // Timeout in milliseconds, 20000 = 20 seconds, for this SOAP call only; the
                    // other service proxies keep their own default.
                    clientUpdateService.Timeout = 20000;

                    // Proxy block used the same way in every method. bypassOnLocal is true, so
                    // local addresses skip the proxy. The same NetworkCredential is set on the
                    // target client and on the proxy, and the domain overload is used only when a
                    // domain is configured.
                    if (proxySetting.Equals("1"))
                    {
                        // new Uri throws UriFormatException here if the configured host or port do
                        // not form a valid URI.
                        clientUpdateService.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            clientUpdateService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            clientUpdateService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            clientUpdateService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            clientUpdateService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }

                    String returnString = "";

                    // Html2Pdf and CheckNewsList send no input and unwrap the response's return
                    // member (written @return because return is a C# keyword). Only E-SET sends
                    // LocalXml, and it gets a plain string back.
                    if (st.Equals("Html2Pdf"))
                    {
                        returnString = clientUpdateService.queryUpdateXMLHtml2Pdf().@return;
                    }
                    else if (st.Equals("E-SET"))
                    {
                        returnString = clientUpdateService.queryVersionHandler(LocalXml);
                    }
                    else if (st.Equals("CheckNewsList"))
                    {
                        returnString = clientUpdateService.queryCheck045NewsList().@return;
                    }
                    return returnString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 下載edit.mdb檔
        /// </summary>
        /// <param name="editMdbUri"></param>
        /// <param name="editMdbPath"></param>
        /// <returns></returns>
        public static String DownloadEditMdb(String editMdbUri, String editMdbPath)
        {
            // Writes the resource at editMdbUri to the file at editMdbPath and returns the fixed
            // string "succeed". Failures are thrown instead, so the return value never reports an
            // error.
            try
            {
                using (WebClient clientForDownload = new WebClient())
                {
                    if (proxySetting.Equals("1"))
                    {
                        clientForDownload.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            clientForDownload.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            clientForDownload.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            clientForDownload.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            clientForDownload.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }

                    // WebClient.DownloadFile overwrites an existing file at that path.
                    clientForDownload.DownloadFile(editMdbUri, editMdbPath);
                    return "succeed";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends filebyte as the body of an HTTP POST to uri and returns the response body. It uses
        /// MyWebClient, so each attempt's timeout comes from split.xml, with 150 seconds as the
        /// default.
        /// </summary>
        public static byte[] PostMessage(Uri uri, byte[] filebyte)
        {
            try
            {
                using (MyWebClient wc = new MyWebClient())
                {
                    if (proxySetting.Equals("1"))
                    {
                        wc.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            wc.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            wc.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            wc.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            wc.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    byte[] responseArray = null;
                    // Up to three attempts, i = 0, 1, 2. A success breaks out at once, and a
                    // failure is logged and retried. The third failure is rethrown. For example,
                    // fail, fail, succeed returns the third response after two log entries.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            responseArray = wc.UploadData(uri, filebyte);
                            break;
                        }
                        catch (Exception ex)
                        {
                            // Forces a full garbage collection and blocks until pending finalizers
                            // have run, before the next attempt starts.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            // The logged attempt number is zero-based, so the first failure logs 0
                            // and the second logs 1.
                            _logger.Info(string.Format("===錯誤訊息:{0}。「第{1}次retry 」===", ex.ToString(), i));
                            if (i == 2)
                            {
                                throw ex;
                            }
                        }
                    }

                    // Not null at this point: the loop ends without a break only by throwing on
                    // the third failure.
                    return responseArray;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends formData form-encoded to uriOriginalString, using st as the HTTP method (for
        /// example "POST"). Returns the raw response bytes and leaves decoding them to the caller.
        /// </summary>
        public static Byte[] ValidateId(String uriOriginalString, String st, System.Collections.Specialized.NameValueCollection formData)
        {
            try
            {
                using (System.Net.WebClient clientForDownload3 = new System.Net.WebClient())
                {
                    if (proxySetting.Equals("1"))
                    {
                        clientForDownload3.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            clientForDownload3.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            clientForDownload3.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            clientForDownload3.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            clientForDownload3.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    Byte[] getVersion2 = clientForDownload3.UploadValues(uriOriginalString, st, formData);
                    return getVersion2;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Issues a GET to client2dmzURL and returns the whole response body as one byte array held
        /// in memory.
        /// </summary>
        public static Byte[] DownloadZipMail(String client2dmzURL)
        {
            try
            {
                using (System.Net.WebClient clientForDownload = new System.Net.WebClient())
                {
                    if (proxySetting.Equals("1"))
                    {
                        clientForDownload.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            clientForDownload.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            clientForDownload.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            clientForDownload.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            clientForDownload.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    Byte[] getZip = clientForDownload.DownloadData(client2dmzURL);
                    return getZip;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 檢查是否存在於S080會員主檔
        /// </summary>
        public static string[] CheckMember(String m_PathXML)
        {
            // Reads the whole file at m_PathXML, sends it as one Base64 string to the member-check
            // service and returns the service's string array as is. A missing or unreadable file
            // throws before the service is called.
            try
            {
                using (MemberCheckService.MemberCheckService checkMember = new MemberCheckService.MemberCheckService())
                {
                    if (proxySetting.Equals("1"))
                    {
                        checkMember.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            checkMember.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            checkMember.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            checkMember.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            checkMember.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    // Base64 grows the payload by a third: a 3000-byte file becomes a
                    // 4000-character string.
                    string[] receivedCaseResult = checkMember.check(Convert.ToBase64String(System.IO.File.ReadAllBytes(m_PathXML)));
                    return receivedCaseResult;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 誠信收件系統檢查功能
        /// </summary>
        public static string[] ReceiveCaseService(String m_PathXML)
        {
            // Same file-to-Base64 upload as CheckMember, sent to receiveInfoXML of the
            // receive-case service.
            try
            {
                using (ReceiveCaseService.ReceiveCaseService receiveCaseService = new ReceiveCaseService.ReceiveCaseService())
                {
                    if (proxySetting.Equals("1"))
                    {
                        receiveCaseService.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            receiveCaseService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            receiveCaseService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            receiveCaseService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            receiveCaseService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    string[] receivedCaseResult = receiveCaseService.receiveInfoXML(Convert.ToBase64String(System.IO.File.ReadAllBytes(m_PathXML)));
                    return receivedCaseResult;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 程式檢查模組功能(上傳程式規格檢查應用模組)
        /// </summary>
        /// <param name="pathXML"></param>
        /// <returns></returns>
        public static string[] ComCheckService(String pathXML)
        {
            // Same pattern again: the file at pathXML goes Base64-encoded to the check operation
            // of ComCheckService, and its string array is returned unchanged.
            try
            {
                using (ComCheckService.ComCheckService comCheckService = new ComCheckService.ComCheckService())
                {
                    if (proxySetting.Equals("1"))
                    {
                        comCheckService.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            comCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            comCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            comCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            comCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    string[] parameterResult = comCheckService.check(Convert.ToBase64String(System.IO.File.ReadAllBytes(pathXML)));
                    return parameterResult;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 檢查AgentID功能(上傳程式規格檢查應用模組)
        /// </summary>
        /// <param name="AgentIDs"></param>
        /// <returns></returns>
        public static string[] CheckAgentID(String AgentIDs)
        {
            try
            {
                using (ComCheckService.ComCheckService comCheckService = new ComCheckService.ComCheckService())
                {
                    if (proxySetting.Equals("1"))
                    {
                        comCheckService.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            comCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            comCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            comCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            comCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }

                    // AgentIDs is converted to UTF-8 bytes and then to Base64 before sending. For
                    // example, "A1" becomes bytes 0x41 0x31 and then "QTE=".
                    Byte[] encTest = System.Text.Encoding.UTF8.GetBytes(AgentIDs);
                    string[] parameterResult = comCheckService.getAgentID(Convert.ToBase64String(encTest));
                    return parameterResult;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one logs the message and stack trace and then
                // throws MyException carrying only the message. Callers therefore see MyException,
                // not the network exception.
                _logger.Error("遠端連線發生錯誤：" + ex.Message + ex.StackTrace);
                throw new DalvaTec.Validator.File045.MyException(ex.Message);
            }
        }


        /// <summary>
        /// 送件時代理人身份檢查
        /// </summary>
        /// <param name="case_reason_num"></param>
        /// <param name="appIDs"></param>
        /// <param name="applicationName"></param>
        /// <param name="applicationNum"></param>
        /// <returns></returns>
        public static ReceiveCaseCheckService.Dt060Receivecase[] ReceiveCaseCheckService(string case_reason_num, string appIDs, string applicationName, string applicationNum)
        {
            // Passes the four strings to queryReceiveCaseCheck unchanged and returns the
            // Dt060Receivecase array the service sends back.
            try
            {
                using (ReceiveCaseCheckService.ReceiveCaseCheckService receiveCaseCheckService = new ReceiveCaseCheckService.ReceiveCaseCheckService())
                {
                    if (proxySetting.Equals("1"))
                    {
                        receiveCaseCheckService.Proxy = new WebProxy(new Uri(uriTradeStream), true);
                        if (proxySettingDomain.Equals(""))
                        {
                            receiveCaseCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                            receiveCaseCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword);
                        }
                        else
                        {
                            receiveCaseCheckService.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                            receiveCaseCheckService.Proxy.Credentials = new NetworkCredential(proxySettingID, proxySettingPassword, proxySettingDomain);
                        }
                    }
                    ReceiveCaseCheckService.Dt060Receivecase[] dt060Receivecase = receiveCaseCheckService.queryReceiveCaseCheck(case_reason_num, appIDs, applicationName, applicationNum);
                    return dt060Receivecase;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// WebClient that sets a request timeout from split.xml, read again for each request it
    /// creates.
    /// </summary>
    public class MyWebClient : System.Net.WebClient
    {
        /// <summary>
        /// Default timeout in milliseconds: 150 * 1000 = 150000, which is 150 seconds.
        /// </summary>
        int TIMEOUT = 150 * 1000;

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest w = base.GetWebRequest(uri);

            // A non-zero Timeout setting replaces the field, while 0 (file missing, setting absent
            // or set to 0) keeps the current value. Because the field is overwritten, a later 0 on
            // the same instance keeps the last non-zero value, not 150000.
            TIMEOUT = (GetConfigInfo("Timeout") != 0) ? GetConfigInfo("Timeout") : TIMEOUT;

            // WebRequest.Timeout is in milliseconds, so a split.xml value of 60 means 60 ms, not
            // 60 seconds.
            w.Timeout = TIMEOUT;
            return w;
        }

        /// <summary>
        /// 讀取split.xml內指定設定的數值
        /// </summary>
        /// <param name="settingname"></param>
        /// <returns></returns>
        public static int GetConfigInfo(string settingname)
        {
            // Returns 0 when split.xml is absent or holds no matching setting, which is why
            // GetWebRequest treats 0 as unset.
            int settingValue = 0;
            string splitXmlPath = AppDomain.CurrentDomain.BaseDirectory + "\\split.xml";
            if (File.Exists(splitXmlPath))
            {
                XmlDocument splitXml = new XmlDocument();
                // With no XmlResolver, the loader does not fetch external DTDs or entities
                // referenced by the file.
                splitXml.XmlResolver = null;
                splitXml.Load(splitXmlPath);
                XmlNode configurationNode = splitXml.SelectSingleNode("configuration");
                string name;
                foreach (XmlNode settingNode in configurationNode.SelectNodes("setting"))
                {
                    // Names are compared without regard to case, by upper-casing both sides, and
                    // the first matching setting element under configuration wins. Its value child
                    // must parse as an Int32, or Convert.ToInt32 throws FormatException.
                    name = settingNode.Attributes["name"].InnerText.ToUpper();
                    if (name.Equals(settingname.ToUpper()))
                    {
                        settingValue = Convert.ToInt32(settingNode.SelectSingleNode("value").InnerText);
                        break;
                    }
                }
            }
            return settingValue;
        }
    }
}
