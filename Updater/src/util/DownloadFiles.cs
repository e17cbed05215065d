/*
 * Downloads an update package, verifies it against a hash obtained from the server, and records
 * progress in a local status XML file and in the log. It also reports the start and finish of a
 * version download to a servlet. DownLoadUpdateFile makes one download and checks its hash with
 * checkHashCode. On a mismatch it hands the same client to ReDownload for up to three more
 * attempts, and throws MyException if none of them match. Progress codes "30" and "40" are written
 * through UpdateStatus. logUploadVersion builds a servlet query and sends it through callServlet,
 * which turns any failure into an empty reply.
 */
using MyWebClient = Updater.Common.MyWebClient;
using log4net;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DalvaTec.Util;

namespace Updater.util
{
    public class DownloadFiles
    {
        /// <summary>
        /// Thrown by DownLoadUpdateFile only when the first download and all three retries fail the
        /// hash check.
        /// </summary>
        public class MyException : Exception
        {
            public MyException(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// Read once, from the user-level environment, when the class loads. Paths are built by
        /// plain concatenation, so the value needs a trailing directory separator. If the variable
        /// is unset, the null concatenates as empty and the paths become relative to the working
        /// directory.
        /// </summary>
        private static string s045Root = Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User);
        private static readonly ILog logger = log4net.LogManager.GetLogger("AppLogger");
        //記錄開始下載、結束下載訊息。
        private static int Type_Log_Start = 1;
        /// <summary>
        /// logUploadVersion accepts only these two type values; it logs any other value and ignores
        /// it.
        /// </summary>
        private static int Type_Log_Finish = 2;

        //3/16 修正下載大檔時發生錯誤
        //目的: 修正下載大檔時發生錯誤，原本使用的 WebCient 物件無法下載超過 2GB 的檔案。

        //功能: 使用 DownloadFileAsync()，避免下載到的檔案格式發生錯誤

        //功能: 增加雜湊值比對，並於發生錯誤時重新下載檔案。
        public static void DownLoadUpdateFile(string Url, string FileFullPath, string UpdateWay, string Queue_No)
        {
            string zipPath = s045Root + "UpdateZip";
            if (!Directory.Exists(zipPath))
            {
                Directory.CreateDirectory(zipPath);
            }
            // With an empty Url, only the UpdateZip folder is ensured; nothing is downloaded and
            // no status is written.
            if (Url != "")
            {
                Uri uri = new Uri(Url);
                logger.Warn("[更新FLOW]_下載 uri:" + Url + ",  to Path:" + FileFullPath + ",  更新模組.....[開始]");
                MyWebClient webClient = new MyWebClient();
                // Exceptions from the first download or the status write are not caught here; they
                // propagate once the client has been disposed.
                try
                {
                    webClient.DownloadFileAsync(uri, FileFullPath, "ALL");
                    // Spins on IsBusy, so the call blocks until the asynchronous download ends and
                    // the hash check below reads the finished file.
                    do { } while (webClient.IsBusy);

                    UpdateStatus("30");//更新狀態，下載完成檔案
                    //雜湊值比對
                    bool flag = checkHashCode(uri.ToString(), FileFullPath);
                    if (!flag)
                    {
                        logger.Warn("[更新FLOW]_首次下載，雜湊值比對錯誤。");
                        logger.Info("==========啟動ReDownload更新檔機制==========");
                        // ReDownload returns the attempt that matched (1 to 3), or 4 when all
                        // three failed, so only the all-failed case exceeds 3. On success
                        // ReDownload itself writes status "40".
                        int downloadCount = ReDownload(webClient, uri, FileFullPath, Url);
                        if (downloadCount > 3)
                        {
                            logger.Error("[更新FLOW]_雜湊值比對錯誤，本次更新失敗!");
                            throw new MyException("雜湊值比對錯誤，本次更新失敗!");
                        }
                    }
                    else
                    {
                        logger.Warn("[更新FLOW]_下載 uri:" + Url + ",  to Path:" + FileFullPath + ",  更新模組.....[結束]");
                        UpdateStatus("40");//更新狀態，比對檔案成功
                    }
                }
                finally
                {
                    //錯誤手動釋放資源
                    if (webClient != null)
                    {
                        ((IDisposable)webClient).Dispose();
                    }
                }
            }
        }

        //功能: 更新最終結果尚有誤檔案
        private static int ReDownload(MyWebClient webClient, Uri uri, string FileFullPath, string Url)
        {
            int i = 1;
            // i is declared outside the loop so its value becomes the return value. A break leaves
            // i at the successful attempt; running the loop to the end leaves it at 4.
            for (; i < 4; i++)
            {
                try
                {
                    webClient.DownloadFileAsync(uri, FileFullPath, "ALL");
                    do { } while (webClient.IsBusy);
                    bool ret = checkHashCode(uri.ToString(), FileFullPath);
                    if (ret)
                    {
                        logger.Warn("[更新FLOW]_下載 uri:" + Url + ",  to Path:" + FileFullPath + ",  更新模組.....[結束]");
                        UpdateStatus("40");
                        break;
                    }
                    else
                    {
                        logger.Error(string.Format("[更新FLOW]_第{0}次====>雜湊值比對錯誤，本次更新失敗!", i));
                    }
                }
                catch (Exception e)
                {
                    // After an attempt throws, forces a full collection and waits for finalizers
                    // before retrying with the same client and file path.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    logger.Info(String.Format("===[更新FLOW]_錯誤訊息:" + e.ToString() + "。「第{0}次retry 」===", i));
                }
            }
            return i;
        }

        //2013-10-16 雜湊值比對
        //2014-2-3 修改返回參數，由exception改為boolean。避免程式例外錯誤，未執行更新版本記錄紀錄。
        ///<summary>
        ///更新版本比對error時，寫入紀錄。
        ///<para>return：比對無誤回傳 true，比對有誤 false</para>
        ///</summary> 
        private static bool checkHashCode(string sURI, string sPath)
        {
            // Starts true and becomes false on a mismatch or on any exception while fetching
            // either hash. A failure to obtain a hash therefore counts as a mismatch instead of
            // propagating.
            bool flag = true;
            try
            {
                string serverHashCode = Util_Common.GetServerFileHashCode(sURI);
                string clientHashCode = Util_Common.GetClientFileHashCode(sPath);
                logger.Info(String.Format("雜湊值比對 serverHashCode={0},clientHashCode={1}", serverHashCode, clientHashCode));
                //case : not equal
                if (!clientHashCode.Equals(serverHashCode))
                {
                    logger.Warn(string.Format("雜湊值比對錯誤，本次更新失敗!uri={0},filePath={1}", sURI, sPath));
                    logger.Warn(String.Format("serverHashCode={0},clientHashCode={1}", serverHashCode, clientHashCode));
                    flag = false;
                }
            }
            catch (Exception e)
            {
                logger.Error(string.Format("雜湊值比對錯誤!uri={0},filePath={1}", sURI, sPath));
                logger.Error(string.Format("雜湊值比對錯誤!ex={0}", e.StackTrace));
                flag = false;
            }
            return flag;
        }

        ///<summary>
        ///每次開始進行版本下載或結束時，發送Servlet，把版本下載記錄記下。
        ///</summary>
        public static void logUploadVersion(int type, string identifyId, string UpdateWay)
        {
            string servletRoot = global::Updater.Properties.Settings.Default.UpdateVersionLogServlet;
            string url = "";
            string log = "";
            String updateWay = "";
            string appName = "E-SET";


            logger.Info("版本下載紀錄");
            // Any value other than exactly "UpdateByAuto", including null, is reported as a manual
            // update (byhand=TRUE).
            if (UpdateWay != "UpdateByAuto")
            {
                updateWay = "TRUE";
            }
            else
            {
                updateWay = "FALSE";
            }

            if (type == Type_Log_Start)
            {
                // Example: type 1, UpdateWay "UpdateByAuto" and identifyId "A1" give
                // "{root}?func=updateStart&appname=E-SET&byhand=FALSE&identifyId=A1".
                url = String.Format("{0}?func=updateStart&appname={1}&byhand={2}&identifyId={3}", servletRoot, appName, updateWay, identifyId);
                log = "準備版本下載";
            }
            else if (type == Type_Log_Finish)
            {
                url = String.Format("{0}?func=updateFinish&appname={1}&byhand={2}&identifyId={3}", servletRoot, appName, updateWay, identifyId);
                log = "完成版本下載";
            }
            else
            {
                logger.Warn("執行作業指定錯誤，未執行版本下載紀錄! 指定的作業類別為 = " + type);
                return;
            }

            //發送 servlet 執行版本下載紀錄
            String returnValue = callServlet(url);
            // Only the exact reply "success" counts as recorded; the empty string returned by a
            // failed callServlet falls to the warning branch.
            if (returnValue.Equals("success"))
            {
                logger.Info(string.Format("紀錄{0}成功! 識別碼:{1}, 回傳值: {2}", log, identifyId, returnValue));
            }
            else
            {
                logger.Warn(string.Format("紀錄{0}失敗! 識別碼:{1}, 回傳值: {2}", log, identifyId, returnValue));
            }

        }


        ///<summary>
        ///執行調用Servlet方法
        /// <para>url：format = https://serverIP:port/S045folder/Servlet-Handler?param1=value1&amp;param2=value2</para>
        /// <para>return：呼叫servlet，失敗回傳 empty string</para>
        ///</summary> 
        private static String callServlet(String url)
        {
            String returnValue = "";
            using (WebClient client = new WebClient())
            {
                try
                {
                    // Any exception, such as a connection or HTTP error, is logged and swallowed,
                    // and the empty string is returned.
                    returnValue = client.DownloadString(url);
                }
                catch (Exception e)
                {
                    logger.Error("無法連線至Servlet " + e.StackTrace);
                }
            }
            return returnValue;
        }

        ///<summary>
        ///記錄更新緩存檔，提供承辦人回報問題使用
        ///</summary>
        public static void UpdateStatus(string Status)
        {
            string s = "<UPDATE>" +
                            "<FLOW>" + Status + "</FLOW>" +
                       "</UPDATE>";
            // Overwrites the whole file on each call, so it holds only the latest FLOW code. A
            // write failure is not caught here and reaches the caller.
            File.WriteAllText(s045Root + @"Config\UpdateRecord.xml", s);
            logger.Info(string.Format("[更新FLOW]_更新狀態紀錄UpdateStatus=「{0}」", Status));
        }

    }
}
