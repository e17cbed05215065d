/*
 * Prepares a case for submission by writing a name and SHA-512 digest for the attachment zip into
 * the case XML and saving it. FillSendDigest then asks ConnectionUtil.ReceiveCaseService for a
 * case send number and, on success, hands the zip to a ZipSender whose progress events are
 * forwarded through this object's own events. ExportSendZip instead builds a file name from XML
 * fields and manager data, then packs the zip into a SAVE subfolder named after the destination
 * ID. Both methods read the same two paths given to the constructor.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using DalvaTec.Validator;
using Validator.Properties;

namespace Validator.Lib
{
    /// <summary>
    /// 案件資料之送件元件 - 內部實作
    /// </summary>
    public class CaseSender : IDisposable
    {
        #region 宣告成員
        /// <summary>記錄器</summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>存放案件資料XML的新路徑及檔名</summary>
        private string m_PathXML;

        /// <summary>存放案件資料Attach的新路徑及檔名(zip壓縮)</summary>
        private string m_PathZip;

        /// <summary>申請案實體</summary>
        public File045 m_App = new File045();

        /// <summary>驗證開始事件</summary>
        public event ValidStartedEventHandler validStarted;

        /// <summary>驗證錯誤事件</summary>
        public event ValidErrorEventHandler validError;

        /// <summary>驗證結束事件</summary>
        public event ValidEndedEventHandler validEnded;

        /// <summary>案件送件編號</summary>
        private string m_UniqKey;

        /// <summary>壓縮檔類別</summary>
        public ZipType m_ZipType;
        #endregion

        /// <summary>
        /// 初始化案件資料之送件元件
        /// </summary>
        /// <param name="pXML">存放案件資料XML的新路徑及檔名</param>
        /// <param name="pZip">存放案件資料Attach的新路徑及檔名(zip壓縮)</param>
        public CaseSender(string pXML, string pZip)
        {
            // Both paths are stored as given; each public method loads the XML from m_PathXML and
            // overwrites it, and hashes the file at m_PathZip.
            m_PathXML = pXML;
            m_PathZip = pZip;
        }

        #region public method
        /// <summary>
        /// 資源回收
        /// </summary>
        public void Dispose()
        {
            // Calls the overridable Dispose with true, so a derived class can add its own cleanup
            // in one place.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 資源回收methode
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the two path references are cleared, so calling FillSendDigest or ExportSendZip
            // after Dispose passes null paths to FileInfo and XmlDocument.Load.
            if (disposing)
            {
                if (m_PathXML != null)
                { m_PathXML = null; }

                if (m_PathZip != null)
                { m_PathZip = null; }
            }
        }

        /// <summary>{壓縮與測檔的送件流程}
        /// 取得案件送件編號 -> 測檔 Send()
        /// </summary>
        /// <param name="sender">{object}BackgroundWorker(e.Argument)</param>
        /// <param name="e">DoWorkEventArgs{object UserState,object Argument}</param>
        /// <param name="manager">{DalvaTec.Validator.ManagerTrans}交換資料存放所在</param>
        /// <returns>{Hashtable}存放每個驗證的物件</returns>
        public System.Collections.Hashtable FillSendDigest(object sender, DoWorkEventArgs e, ManagerTrans manager)
        {
            validStarted?.Invoke(this, new Args_ValidEvent(Resources.STEP_RECEIVE_CASE + Resources.STATUS_STARTED));

            // FileInfo is used only for its Name, which becomes the zip element's name text.
            FileInfo file = new FileInfo(m_PathZip);

            XmlDocument xmld = new XmlDocument();
            xmld.Load(m_PathXML);
            #region //加入digest認證
            _logger.Info(string.Format("查看資訊：[{0}]", m_PathXML));
            // The new zip element goes under the first application node below Syvebex, so the
            // digest travels inside the XML sent to the service.
            XmlNode xmlZipNode = XMLUtil.AddElement(xmld, xmld.SelectSingleNode("//Syvebex/application"), "zip", "");
            XMLUtil.AddElement(xmld, xmlZipNode, "name", file.Name);
            // The digest is computed from the attachment zip at m_PathZip, so that file must
            // already exist and not change before it is sent.
            XMLUtil.AddElement(xmld, xmlZipNode, "digest", Importer_Folder.GetSHA512(m_PathZip.Trim()));

            // The XML file is overwritten as UTF-8 without a byte-order mark.
            using (StreamWriter streamWriter = new StreamWriter(m_PathXML, false, new UTF8Encoding(false)))
            {
                xmld.Save(streamWriter);
            }
            #endregion//加入digest認證
            xmld = null;

            System.Collections.Hashtable result;
            // Starts as an empty array, so an exception thrown by ReceiveCaseService leaves it
            // empty and goes to the catch.
            string[] resultArray = new string[] { };
            try
            {
                #region 取得案件送件編號
                resultArray = ConnectionUtil.ReceiveCaseService(m_PathXML);

                // On FAIL every array entry, including the FAIL marker at index 0, is raised as a
                // separate ER20040122 error.
                if (resultArray[0].ToUpper().Equals("FAIL"))
                {
                    foreach (string error in resultArray)
                    {
                        validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040122", error).getMsgText()));
                    }
                }
                #endregion

                #region 取得送件編號成功後,進行案件資料的送測
                // The receive step is reported as ended whether the reply was FAIL or SUCCESS.
                validEnded?.Invoke(this, new Args_ValidEvent(Resources.STEP_RECEIVE_CASE));

                // Only SUCCESS continues, with index 1 taken as the send number; any other reply
                // falls through to return null.
                if (resultArray[0].ToUpper().Equals("SUCCESS"))
                {
                    m_UniqKey = resultArray[1];

                    // The ZipSender events are wired before Send so its progress reaches this
                    // object's subscribers, with the original sender kept.
                    using (ZipSender zipSender = new ZipSender(m_PathZip))
                    {
                        zipSender.validStarted += zipSender_validStarted;
                        zipSender.validError += zipSender_validError;
                        zipSender.validEnded += zipSender_validEnded;

                        zipSender.Send(sender, e, manager, m_UniqKey);
                        result = zipSender.getResult();
                        return result;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in the receive or send step becomes one ER20040122 error, and the
                // caller gets null instead of a result table.
                validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040122", ex.Message).getMsgText()));
                return null;
            }

            return null;
        }

        /// <summary>
        /// 申請流程的案件壓縮 -> 加入digest認證後存檔，再打包成壓縮檔
        /// </summary>
        /// <param name="sender">{object}BackgroundWorker(e.Argument)</param>
        /// <param name="e">DoWorkEventArgs{object UserState,object Argument}</param>
        /// <param name="manager">{DalvaTec.Validator.ManagerTrans}交換資料存放所在</param>
        /// <returns>{String}壓縮檔名</returns>
        public string ExportSendZip(object sender, DoWorkEventArgs e, ManagerTrans manager)
        {
            validStarted?.Invoke(this, new Args_ValidEvent("案件打包成壓縮檔" + Resources.STATUS_STARTED));
            
            FileInfo file = new FileInfo(m_PathZip);

            XmlDocument xmld = new XmlDocument();
            xmld.Load(m_PathXML);
            #region //加入digest認證
            XmlNode xmlZipNode = XMLUtil.AddElement(xmld, xmld.SelectSingleNode("//Syvebex/application"), "zip", "");
            XMLUtil.AddElement(xmld, xmlZipNode, "name", file.Name);
            XMLUtil.AddElement(xmld, xmlZipNode, "digest", Importer_Folder.GetSHA512(m_PathZip.Trim()));
            using (StreamWriter streamWriter = new StreamWriter(m_PathXML, false, new UTF8Encoding(false)))
            {
                xmld.Save(streamWriter);
            }
            #endregion//加入digest認證

            try
            {
                #region 壓縮檔命名：大類碼_自訂案號_案件編號_申請號_機關代碼後五碼.zip
                // This is the same document that already holds the added zip element.
                XmlNode xmld2 = xmld;
                List<string> fileName = new List<string>();
                // The first name part is the first character of the application code; an empty
                // code throws and is reported by the catch.
                fileName.Add(manager.m_NowCase.m_App.m_AppCode.Substring(0, 1));

                //自訂案號
                if (xmld2.SelectNodes("//case-code").Count > 0)
                {
                    fileName.Add(xmld2.SelectSingleNode("//case-code").InnerText);
                }

                //案件編號
                if (xmld2.SelectNodes("//file-reference-id").Count > 0)
                {
                    var referenceId = xmld2.SelectSingleNode("//file-reference-id").InnerText;
                    // Only the file reference ID is cleaned by ReplaceSpecial; case-code and
                    // applyCaseNo are used as read, which is why the catch adds a hint about
                    // characters in the custom case number.
                    referenceId = ReplaceSpecial(referenceId);
                    fileName.Add(referenceId);
                }

                //申請號
                if (xmld2.SelectNodes("//applyCaseNo").Count > 0)
                {
                    fileName.Add(xmld2.SelectSingleNode("//applyCaseNo").InnerText);
                }

                //存入機關代碼後五碼
                fileName.Add(manager.m_NowCase.m_DestID.Substring(manager.m_NowCase.m_DestID.Length - 5));
                // The destination ID must be at least five characters long for the Substring call
                // above, or it throws. List.Remove drops only the first empty entry. For example,
                // app code "A12", case-code "C1", reference "X/Y", applyCaseNo "123" and
                // destination ID "ABCDE12345" give "A_C1_X_Y_123_12345.zip".
                fileName.Remove("");
                string fName = string.Join("_", fileName) + ".zip";
                #endregion

                //壓縮先取得金鑰
                string keyPath = RSAKeys.Decrypt(Base.KeyRSA_Pri);

                //把新的xml檔和附加檔整合成zip檔
                DalvaTec.Service.ZipLib.Zip(m_PathZip, "SAVE" + "\\" + manager.m_NowCase.m_DestID + @"\" + fName, 5, keyPath);
                // The archive was written just above under SAVE\<destination ID>\<name>; the case
                // code is passed as null when the XML has no case-code node.
                manager.m_NowCase.setExpCaseCode(xmld2.SelectSingleNode("//case-code")?.InnerText);

                //export完成事件
                validEnded?.Invoke(this, new Args_ValidEvent("案件打包成壓縮檔"));

                // The logged path is the application base directory followed by the relative path
                // used for the zip.
                _logger.Info(string.Format("案件打包成壓縮檔路徑：{0}", AppDomain.CurrentDomain.BaseDirectory + "SAVE" + "\\" + manager.m_NowCase.m_DestID + @"\" + fName));

                return fName;
            }
            catch (Exception ex)
            {
                _logger.Info(string.Format("將案件打包成壓縮檔發生錯誤：[{0}]:{1}", ex.Message, ex.StackTrace));
                string ps = "";
                // When the exception message contains the word for path, a hint listing characters
                // not allowed in the custom case number is added to the ER20040123 error.
                if (ex.Message.Contains("路徑")) ps = "（例如：自訂案件編號不可有 * ? \" < > | 字元）";
                validError?.Invoke(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040123", ex.Message, ps).getMsgText()));
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Replaces each of \ / : * ? " &lt; &gt; | with an underscore, so "A:B/C" becomes "A_B_C";
        /// the IndexOf checks only skip Replace when a character is absent and do not change the
        /// result.
        /// </summary>
        private string ReplaceSpecial(string ReferenceId)
        {
            if (ReferenceId.IndexOf('\\') > -1)
            {
                ReferenceId = ReferenceId.Replace('\\', '_');
            }
            if (ReferenceId.IndexOf('/') > -1)
            {
                ReferenceId = ReferenceId.Replace('/', '_');
            }
            if (ReferenceId.IndexOf(':') > -1)
            {
                ReferenceId = ReferenceId.Replace(':', '_');
            }
            if (ReferenceId.IndexOf('*') > -1)
            {
                ReferenceId = ReferenceId.Replace('*', '_');
            }
            if (ReferenceId.IndexOf('?') > -1)
            {
                ReferenceId = ReferenceId.Replace('?', '_');
            }
            if (ReferenceId.IndexOf('"') > -1)
            {
                ReferenceId = ReferenceId.Replace('"', '_');
            }
            if (ReferenceId.IndexOf('<') > -1)
            {
                ReferenceId = ReferenceId.Replace('<', '_');
            }
            if (ReferenceId.IndexOf('>') > -1)
            {
                ReferenceId = ReferenceId.Replace('>', '_');
            }
            if (ReferenceId.IndexOf('|') > -1)
            {
                ReferenceId = ReferenceId.Replace('|', '_');
            }
            return ReferenceId;
        }
        
        #region private method
        /// <summary>對應zipSender驗證開始事件觸發</summary>
        /// <param name="sender">觸發驗證開始事件的物件</param>
        /// <param name="e">驗證開始事件參數</param>
        private void zipSender_validStarted(object sender, Args_ValidEvent e)
        {
            // Re-raises the ZipSender event unchanged, so listeners see the ZipSender as the
            // sender.
            validStarted?.Invoke(sender, e);
        }

        /// <summary>對應zipSender驗證錯誤事件觸發</summary>
        /// <param name="sender">觸發驗證錯誤事件的物件</param>
        /// <param name="e">驗證錯誤事件參數</param>
        private void zipSender_validError(object sender, Args_ValidEvent e)
        {
            // Errors from ZipSender reach the same handlers as this object's own errors.
            validError?.Invoke(sender, e);
        }

        /// <summary>對應zipSender驗證結束事件觸發</summary>
        /// <param name="sender">觸發驗證結束事件的物件</param>
        /// <param name="e">驗證結束事件參數</param>
        private void zipSender_validEnded(object sender, Args_ValidEvent e)
        {
            // End events from ZipSender steps are passed on with their original arguments.
            validEnded?.Invoke(sender, e);
        }
        #endregion
    }
}
