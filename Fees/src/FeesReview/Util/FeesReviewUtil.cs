/*
 * Downloads a file from a URL into a local path and reports success only when a non-empty file
 * results. It creates the target folder first and uses a proxy with credentials when configured.
 * On any exception it logs the error, fills errMsg and deletes whatever file was written.
 */
using System;
using System.IO;
using System.Net;
using log4net;

namespace FeesReview.Util
{
    /// <summary>
    /// 電子收據檔案下載
    /// </summary>
    public class FeesReviewUtil
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>
        /// 下載電子收據檔案(FILE_URL)至 saveFile，檔案存在且非空時為 true
        /// </summary>
        public bool checkDownloadURL(string fileUrl, string saveDir, string saveFile, string serialNumber, out string errMsg)
        {
            // errMsg stays empty on success and holds the reason whenever false is returned.
            errMsg = "";
            try
            {
                if (!Directory.Exists(saveDir))
                {
                    Directory.CreateDirectory(saveDir);
                }
                using (WebClientBox client = new WebClientBox())
                {
                    // Only the exact setting "1" turns the proxy on; any other value downloads
                    // directly.
                    if (DalvaTec.Util.Config.GetConfigInfo("ProxySetting").Equals("1"))
                    {
                        string ProxyIP = "http://" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingAddresses") + ":" + DalvaTec.Util.Config.GetConfigInfo("ProxySettingPort");
                        // The true argument makes requests to local addresses bypass the proxy.
                        client.Proxy = new WebProxy(new Uri(ProxyIP), true);
                        client.Proxy.Credentials = new NetworkCredential(DalvaTec.Util.Config.GetConfigInfo("ProxySettingID"), DalvaTec.Util.Config.GetConfigInfo("ProxySettingPassword"), DalvaTec.Util.Config.GetConfigInfo("ProxySettingDomain"));
                    }
                    client.DownloadFile(fileUrl, saveFile);
                }
                // A download that completes with zero bytes returns false, but the empty file is
                // left in place because only the exception path deletes.
                if (!File.Exists(saveFile) || new FileInfo(saveFile).Length == 0)
                {
                    errMsg = "電子收據檔案下載失敗(檔案為空)：" + fileUrl;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error("電子收據檔案下載失敗：" + fileUrl, ex);
                errMsg = "電子收據檔案下載失敗：" + ex.Message;
                // Deleting here stops a partial file from a failed download being mistaken later
                // for a good receipt.
                if (File.Exists(saveFile))
                {
                    File.Delete(saveFile);
                }
                return false;
            }
        }
    }
}
