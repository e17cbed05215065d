/*
 * Client calls to the remote "050" server, plus a reachability check that can also target "060".
 * Each call fills a NameValueCollection whose testMethod key, or method for the reachability
 * probe, picks the server operation. It posts that collection through ConnectionUtil.ValidateId to
 * the URL from ConstantLoader and decodes the reply bytes with Encoding.Default. Replies shaped
 * like "key=value|+key=value" are turned into a Hashtable by parseCorbaResult. Failures are
 * logged, and most are turned into S050Exception with a fixed message. The calls share no state
 * apart from the static logger.
 */
using java.io;
using java.lang;
using java.net;
using java.util;
using java.util.zip;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;

using DalvaTec.Service;
using DalvaTec.Vo;
using DalvaTec.Xml;
using DalvaTec.Xml.DigitalData;
using DalvaTec.Util;
using syvebex.s050.common.exception;
using syvebex.s050.common.util;

using Exception = System.Exception;
using Hashtable = System.Collections.Hashtable;
using ArrayList = System.Collections.ArrayList;
using IOException = System.IO.IOException;
using System.Text.RegularExpressions;
using log4net;
using ViewCert.Properties;

namespace syvebex.s050.common.connector
{
    public class SendCaseClientAgent
    {

        #region logger
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        #endregion

        private bool chkMail = false;

        /// <summary>
        /// Selector values passed as system to checkConnection and getS050Exception: 50 picks the
        /// "050" URL and 60 the "060" URL.
        /// </summary>
        public const int S060_CONNECTION = 60;
        public const int S050_CONNECTION = 50;

        public SendCaseClientAgent()
        {
        }

        /// <summary>
        /// 測試與攜送案件主機是否可連線
        /// </summary>
        public static void checkConnection(int system)
        {
            // Any other system value leaves url null, so url.OriginalString throws inside the try
            // below and surfaces as S050Exception with the general failure message.
            bool connect = false;
            Uri url = null;
            switch (system)
            {
                case S050_CONNECTION:
                    url = ConstantLoader.getURL("050", "");
                    break;
                case S060_CONNECTION:
                    url = ConstantLoader.getURL("060", "");
                    break;
            }

            // 3.test初始化 攜送案件連線
            try
            {
                URL serverUrl = new URL(url.OriginalString);
                var parameters = new NameValueCollection();
                // The liveness probe uses the parameter name method, while every other call here
                // sends testMethod.
                parameters["method"] = "isAlive";
                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);

                System.Text.Encoding.Default.GetString(serverMesg);
                // Reaching this line only means the POST returned without throwing; the reply text
                // is not checked.
                connect = true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex.StackTrace);
                // Every failure, including a null URL, becomes S050Exception with
                // Error_Server_Connect_Fail and the original as inner exception, so the
                // system-specific messages of getS050Exception are not used on this path.
                throw new S050Exception(Message.Error_Server_Connect_Fail, ex);
            }
            if (!connect)
            {
                throw getS050Exception(system, null);
            }
        }

        #region 

        /// <param name="id">身分證字號</param>
        /// <param name="type">使用憑證的類型</param>
        public String validateId(String id, string type)
        {
            // Posts testMethod=check with the id and certificate type and returns the raw reply
            // text unparsed. Any failure becomes S050Exception with a fixed message, and the inner
            // exception is not attached.
            String retMesg = null;
            Uri url = ConstantLoader.getURL("050", null);
            try
            {
                var parameters = new NameValueCollection();
                parameters["testMethod"] = "check";
                parameters["id"] = id;
                parameters["type"] = type;
                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                retMesg = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.StackTrace);
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }
            return retMesg;
        }

        #endregion

        public bool downloadZipMail(string id, string param)
        {
            // Sends param as the query string, so it must already be encoded; for example
            // "a=1&b=2" gives "<url>?a=1&b=2". The zip is saved as MailZipFolder/<id>.zip,
            // replacing any earlier file of that name.
            Uri url = ConstantLoader.getURL("050", null);
            bool downLoadOk = false;

            String server_url = "";

            server_url = url.OriginalString + "?" + param;

            try
            {
                java.io.File zipfolder = new java.io.File(Resources.MailZipFolder);
                // mkdir creates only the last folder level. If the parent is missing, the folder
                // is not made and the later write fails, which surfaces as S050Exception.
                if (!zipfolder.exists())
                {
                    zipfolder.mkdir();
                }

                string fileName = Resources.MailZipFolder;
                fileName = fileName + "/" + id + ".zip";

                byte[] bytes = ConnectionUtil.DownloadZipMail(server_url);
                // An empty body returns false and writes no file. finally asks the server to
                // delete its copy only once the file has been saved.
                if (bytes.Length > 0)
                {
                    System.IO.File.WriteAllBytes(fileName, bytes);
                    downLoadOk = true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                // Network and file-write errors both end here. downLoadOk is still false in that
                // case, so finally skips the server-side delete.
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }
            finally
            {
                // Errors from the delete are swallowed so they cannot replace the download result.
                if (downLoadOk)
                {
                    try
                    {
                        delServerZip(id);
                    }
                    catch { }
                }
            }
            return downLoadOk;
        }

        public void delServerZip(string id)
        {
            // Asks the server to remove its stored zip for id with testMethod=delServerZip. The
            // reply is decoded but ignored, so only a transport failure signals an error.
            Uri url = ConstantLoader.getURL("050", null);

            URL serverUrl = new URL(url.OriginalString);
            try
            {
                var parameters = new NameValueCollection();
                parameters["testMethod"] = "delServerZip";
                parameters["id"] = id;
                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);

                System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }
        }

        /// <param name="id">國民身分證統一號碼(暫測試所以給固定字串)</param>
        /// <param name="issuer"></param>
        /// <param name="serialNumber"></param>
        public Hashtable validateId4Mail(String id, String issuer, String serialNumber, String input_card_type, String mailMax)
        {
            // Sends the certificate issuer, serial number, card type and mailbox limit with
            // testMethod=checkIdNew, and returns the reply as parsed by parseCorbaResult.
            Hashtable response = new Hashtable();
            String serverRetMesg = "";

            Uri url = ConstantLoader.getURL("050", null);
            try
            {
                var parameters = new NameValueCollection();
                parameters["testMethod"] = "checkIdNew";
                parameters["id"] = id;
                parameters["issuer"] = issuer;
                parameters["serialNumber"] = serialNumber;
                parameters["card_type"] = input_card_type;
                parameters["mailMax"] = mailMax;
                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                serverRetMesg = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                // A connection failure is fatal only when FUNCTION_Box_BoxExport is "0". Otherwise
                // it is only logged and serverRetMesg stays "", which parseCorbaResult turns into
                // an empty Hashtable, so callers must expect missing keys.
                if (Config.GetConfigInfo("FUNCTION_Box_BoxExport") == "0")
                {
                    throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
                }
            }

            try
            {
                response = parseCorbaResult(serverRetMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                // The error passed on here is the plain Exception built by parseCorbaResult, not
                // an S050Exception.
                throw e;
            }

            return response;
        }

        public string validateId4MailName(String user_id, string user_Name, String input_cardType)
        {
            // Returns only the Type field of the checkName4Mail reply. If parsing fails, the raw
            // reply text is returned instead; if the reply has no Type key, the result is null.
            string response = "";

            try
            {
                Uri url = ConstantLoader.getURL("050", null);

                var parameters = new NameValueCollection();
                parameters["testMethod"] = "checkName4Mail";
                // The name is URL-encoded before it goes into the collection; for example, a space
                // becomes +.
                parameters["name"] = HttpUtility.UrlEncode(user_Name);
                parameters["card_type"] = input_cardType;
                parameters["user_id"] = user_id;

                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                response = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }


            try
            {
                Hashtable response_hashtable = parseCorbaResult(response);
                response = (string)response_hashtable["Type"];
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
            }

            return response;
        }

        #region corba回傳訊息解析
        /// <summary>
        /// 回傳訊息結構為{回傳旗標 | 回傳內容(依function之不同而不同)...}
        /// 例如checkId的回傳內容只有一個欄位 V|NameOnCard，解析出來之後放在Hashtable
        /// </summary>
        public Hashtable parseCorbaResult(string result)
        {
            // A trailing section starting with |+param=wpt, found case-insensitively, is cut off
            // first and stored whole under "param", so |, + and = inside it are not split.
            // Example: "V|+Type=A|+param=wptX=1" gives param = "wptX=1", and the remainder
            // "V|+Type=A" yields V = "" and Type = "A".
            Hashtable ht = null;
            try
            {
                ht = new Hashtable();
                int idx = result.IndexOf("|+param=wpt", StringComparison.CurrentCultureIgnoreCase);
                if (idx != -1)
                {
                    var reg = new Regex("\\|\\+param=");

                    var param = reg.Replace(result.Substring(idx), "", 1);
                    ht.Add("param", param);
                    result = result.Substring(0, idx);
                }

                // StringTokenizer treats each character of "|+" as a separate delimiter and skips
                // empty tokens. A value holding | or + is therefore split as well: "Type=A+B"
                // becomes "Type=A" and "B".
                var tokens = parseString(result, "|+");
                for (int i = 0; i < tokens.Count; i++)
                {
                    string s = (string)tokens[i];
                    ArrayList details = parseString(s, "=");
                    // A token without = becomes a key with an empty value. A token that splits
                    // into more than two pieces, such as "a=b=c", is dropped. A repeated key makes
                    // Hashtable.Add throw, which is reported through the wrapping Exception below.
                    if (details.Count == 1)
                    {
                        ht.Add(details[0], "");
                    }
                    else if (details.Count == 2)
                    {
                        ht.Add(details[0], details[1]);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                // Any failure, including a null result string, is rethrown as a plain Exception
                // whose message is the text Error_Server_Authenticate_ResultParser.
                throw new Exception("Error_Server_Authenticate_ResultParser", e);
            }

            return ht;
        }

        /// <summary>
        /// 解析corba回傳值
        /// </summary>
        /// <param name="s"></param>
        /// <param name="delim"></param>
        /// <returns></returns>
        private ArrayList parseString(String s, String delim)
        {
            // Tokens keep their order. An empty string, or one made only of delimiter characters,
            // yields an empty list.
            ArrayList output = new ArrayList();
            StringTokenizer st = new StringTokenizer(s, delim);
            while (st.hasMoreTokens())
            {
                String token = st.nextToken();
                output.Add(token);
            }
            return output;
        }
        #endregion

        private void setChkMail(bool chkMail)
        {
            this.chkMail = chkMail;
        }

        #region 

        /// <summary>
        /// 驗證身分證字號(傳送案件)
        /// </summary>
        /// <param name="id">身分證字號</param>
        /// <returns></returns>
        public String validateIdData(String id)
        {
            // Sends the same check request as validateId but without the type parameter, and
            // returns the raw reply text unparsed.
            String retMesg = null;

            try
            {
                Uri url = ConstantLoader.getURL("050", null);

                var parameters = new NameValueCollection();

                parameters["testMethod"] = "check";
                parameters["id"] = id;

                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                retMesg = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }

            return retMesg;
        }

        #endregion

        public String getMailCount(String id, String mail_max)
        {
            // Posts the user id and mailbox limit as testMethod=mailCount and returns the Number
            // field of the parsed reply, or null when that field is absent. Transport and parse
            // errors are rethrown as they are, not as S050Exception.
            string retMesg = "";

            try
            {
                Uri url = ConstantLoader.getURL("050", null);
                var parameters = new NameValueCollection();
                parameters["testMethod"] = "mailCount";
                parameters["user_id"] = id;
                parameters["user_mail_max"] = mail_max;

                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                retMesg = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw e;
            }

            try
            {
                Hashtable response_hashtable = parseCorbaResult(retMesg);
                retMesg = (string)response_hashtable["Number"];
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw e;
            }

            return retMesg;
        }

        /// <summary>
        /// 確認userID為國民身分證統一號碼、憑證中身分證字號是否擁有電子送達的權限
        /// </summary>
        /// <param name="id"></param>
        /// <param name="issuer"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public Hashtable validateCheckElecDelivery(String id, String issuer, String serialNumber, String input_card_type, String mailMax)
        {
            // Has the same request shape as validateId4Mail but uses testMethod=checkElecDelivery.
            // A connection failure here always throws S050Exception, whatever the export setting.
            Hashtable response = new Hashtable();
            String serverRetMesg = "";

            Uri url = ConstantLoader.getURL("050", null);
            try
            {
                var parameters = new NameValueCollection();
                parameters["testMethod"] = "checkElecDelivery";
                parameters["id"] = id;
                parameters["issuer"] = issuer;
                parameters["serialNumber"] = serialNumber;
                parameters["card_type"] = input_card_type;
                parameters["mailMax"] = mailMax;
                byte[] serverMesg = ConnectionUtil.ValidateId(url.OriginalString, "POST", parameters);
                serverRetMesg = System.Text.Encoding.Default.GetString(serverMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception("遠端連線失敗，請稍後再連線，或請聯絡客服人員");
            }

            try
            {
                response = parseCorbaResult(serverRetMesg);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw e;
            }

            return response;
        }

        public String inputStream2String(System.IO.Stream dataStream)
        {
            // Decodes with StreamReader's default UTF-8 with BOM detection, unlike the
            // Encoding.Default decoding of the server replies. Both the reader and the passed
            // stream are closed, so the caller cannot use the stream afterwards.
            StreamReader srTr = new StreamReader(dataStream);
            String retStr = srTr.ReadToEnd();
            srTr.Close();
            dataStream.Close();
            return retStr;
        }

        /// <summary>
        /// 檢查是否連接 050 連線錯誤
        /// </summary>
        ///<param name="system"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static S050Exception getS050Exception(int system, Exception ex)
        {
            // Maps the system selector to a message key: 050 and 060 get their own
            // connection-failure messages, and any other value gets the general one. For 060 and
            // the default case, ex is attached as the inner exception when given; neither 050
            // branch attaches it.
            S050Exception retExcpt = null;
            switch (system)
            {
                case S050_CONNECTION:
                    if (null != ex)
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_050_Fail);
                    }
                    else
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_050_Fail);
                    }
                    break;
                case S060_CONNECTION:
                    if (null != ex)
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_060_Fail, ex);
                    }
                    else
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_060_Fail);
                    }
                    break;
                default:
                    if (null != ex)
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_Fail, ex);
                    }
                    else
                    {
                        retExcpt = new S050Exception(Message.Error_Server_Connect_Fail);
                    }
                    break;
            }

            return retExcpt;
        }
    }
}
