/*
 * Helpers for the e-document sign-and-download flow. checkDownloadURL saves each split part of a
 * document into a Temp folder under the document's directory. It accepts a part only when
 * getSHA512 of the saved file matches the digest at the same list position. The date helpers turn
 * Gregorian timestamps into ROC-era strings, GetSymbolCount counts substring matches, and
 * GetAgentCaseNo reads the agent case number through CaseNoMapResponse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using log4net;
using DalvaTec.DB.Response;
using DalvaTec.Service;
using DalvaTec.Util;

namespace IssueSign.util
{
    /// <summary>
    /// 電子公文簽收下載：分割檔下載、SHA-512、民國日期、代理人案號
    /// </summary>
    public class IssueSignUtil
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>
        /// 下載公文分割檔(FILE_URL)至 issueNoDir\Temp，依序存為 001.zip、002.zip…(合併順序)，
        /// 各分割檔的 SHA-512 須與其 FILE_DIGEST_ADV 相符
        /// </summary>
        public bool checkDownloadURL(List<string> FileURL, string issueNoFile, string issueNoDir, string serialNumber, List<string> HASH, out string ErrMsg)
        {
            ErrMsg = null;
            string tempPath = Path.Combine(issueNoDir, "Temp");
            try
            {
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                // FileURL and HASH are parallel lists, so part i is checked against HASH[i]; a
                // HASH list shorter than FileURL raises an exception that the catch turns into
                // false. An empty FileURL still creates Temp and returns true.
                for (int i = 0; i < FileURL.Count; i++)
                {
                    // Index 0 is saved as 001.zip and index 9 as 010.zip, so the file names sort
                    // in list order.
                    string partFile = Path.Combine(tempPath, (i + 1).ToString("000") + ".zip");
                    using (MyWebClient client = new MyWebClient())
                    {
                        if (Config.GetConfigInfo("ProxySetting").Equals("1"))
                        {
                            client.Proxy = new WebProxy(new Uri("http://" + Config.GetConfigInfo("ProxySettingAddresses") + ":" + Config.GetConfigInfo("ProxySettingPort")), true);
                            client.Proxy.Credentials = new NetworkCredential(Config.GetConfigInfo("ProxySettingID"), Config.GetConfigInfo("ProxySettingPassword"), Config.GetConfigInfo("ProxySettingDomain"));
                        }
                        client.DownloadFile(FileURL[i], partFile);
                    }
                    // The method stops at the first mismatching part and returns false, and the
                    // parts already saved stay in Temp.
                    if (!getSHA512(partFile).Equals(HASH[i], StringComparison.OrdinalIgnoreCase))
                    {
                        ErrMsg = "公文分割檔下載不完整：" + FileURL[i];
                        _logger.Error(ErrMsg);
                        return false;
                    }
                    _logger.Info(issueNoFile + "---->下載分割檔" + (i + 1) + "/" + FileURL.Count);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from creating the folder, downloading or hashing ends here, so the
                // caller sees only false and ErrMsg.
                ErrMsg = "公文分割檔下載失敗：" + ex.Message;
                _logger.Error(ErrMsg, ex);
                return false;
            }
        }

        /// <summary>
        /// 檔案的 SHA-512(大寫十六進位)
        /// </summary>
        public static string getSHA512(string path)
        {
            using (SHA512 sha512 = SHA512.Create())
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // BitConverter yields pairs such as "0A-1F". Dropping the dashes leaves 128
                // uppercase hex digits for the 64-byte digest, which checkDownloadURL compares
                // ignoring case.
                return BitConverter.ToString(sha512.ComputeHash(fileStream)).Replace("-", "");
            }
        }

        /// <summary>
        /// 民國日期時間 yyy/MM/dd HH:mm:ss
        /// </summary>
        public string convertToRocDate(DateTime date)
        {
            // The year is shifted by 1911 and padded to three digits, so year 2000 becomes "089".
            // The invariant culture keeps the separators as "/" and ":".
            return (date.Year - 1911).ToString("000") + date.ToString("/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 西元 yyyy/MM/dd HH:mm:ss 轉民國日期時間
        /// </summary>
        public string dateTimeConvert(string dateTime)
        {
            // ParseExact accepts only the exact yyyy/MM/dd HH:mm:ss shape and throws
            // FormatException otherwise, and nothing here catches it.
            return convertToRocDate(DateTime.ParseExact(dateTime, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 字串中 symbol 出現的次數
        /// </summary>
        public int GetSymbolCount(string text, string symbol)
        {
            // Removing every match shortens the text by count times symbol.Length: for "a,b,c" and
            // "," that is (5-3)/1 = 2. Matches don't overlap, so "aaa" with "aa" gives 1. symbol
            // must not be empty.
            return (text.Length - text.Replace(symbol, "").Length) / symbol.Length;
        }

        /// <summary>
        /// 申請案號對應的代理人案號(CaseNoMap)，無則空字串
        /// </summary>
        public string GetAgentCaseNo(string applyCaseNo)
        {
            CaseNoMapResponse response = new CaseNoMapResponse();
            try
            {
                // The finally block closes and disposes the response even when the lookup throws.
                return response.getAgentCaseNo(applyCaseNo);
            }
            finally
            {
                response.close();
                response.Dispose();
            }
        }
    }
}
