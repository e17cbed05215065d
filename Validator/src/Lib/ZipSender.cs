/*
 * Splits a zip file into parts no larger than a byte bound and posts them one at a time over HTTP,
 * reporting progress to a BackgroundWorker. Send reads the bound, cuts the source into the Temp
 * folder under the application directory, then hands off to SendSplit. SendSplit posts each part
 * with a query string made of a cached case-parameter prefix plus per-part fields. Each non-final
 * reply supplies the date folder and session id for the next request, so parts go in list order.
 * The last reply, or a FAIL marker set on exception, is kept for getResult.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Web.Services;
using java.net;
using syvebex.s050.common.connector;
using DalvaTec.Validator;
using DalvaTec.Service;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using log4net;
using java.text;
using Validator.Properties;
/// <summary>
/// zip並依檔案大小決定是否做分割
/// </summary>
namespace Validator.Lib
{
    public class ZipSender : IDisposable
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        private const int KBYTES = 1024;
        /// <summary>
        /// Folder under the application base directory where the split parts are written; the
        /// listed parts are later passed to FileUtil.Cleanup.
        /// </summary>
        private string TRG_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");

        /// <summary>
        /// Maximum part size in bytes, 5 * 1024 * 1024 = 5,242,880 by default; a nonzero Split
        /// value in split.xml replaces it.
        /// </summary>
        private int SPLIT_BOUND = 5 * 1024 * KBYTES;

        private static readonly string MODE_SPLIT = "SPLIT";

        /// <summary>
        /// Reads a numeric setting from split.xml beside the executable. Each setting under
        /// configuration is matched by its name attribute, case-insensitively because both sides
        /// are uppercased, and the first match's value child is parsed. Returns 0 when the file is
        /// missing or no name matches, and callers treat 0 as keeping the default.
        /// </summary>
        public static int GetConfigInfo(String settingname)
        {
        
            int settingValue = 0;
            string strconfigPath = AppDomain.CurrentDomain.BaseDirectory + "\\split.xml";
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\split.xml"))
            {
                XmlDocument m_xmlDoc = new XmlDocument();
                m_xmlDoc.Load(strconfigPath);
                XmlNode configNode = m_xmlDoc.SelectSingleNode("configuration");
              
                foreach (XmlNode setting in configNode.SelectNodes("setting"))
                {
                    string lowersettingname = setting.Attributes["name"].InnerText.ToUpper();
                    if (lowersettingname.Equals(settingname.ToUpper()))
                    {
                        // A value that is not an integer makes Convert.ToInt32 throw, and the
                        // exception leaves this method.
                        settingValue = Convert.ToInt32(setting.SelectSingleNode("value").InnerText);
                        break;
                    }
                }
              
            }
            return settingValue;
        }

        #region events
        /// <summary>
        /// Subscribers get Args_ValidEvent messages: validStarted when the split or send step
        /// begins, validError for each failed reply or exception, and validEnded when a step
        /// finishes.
        /// </summary>
        public event ValidStartedEventHandler validStarted;
        public event ValidErrorEventHandler validError;
        public event ValidEndedEventHandler validEnded;
        #endregion

        /// <summary>
        /// 欲傳送的壓縮檔
        /// </summary>
        private FileInfo m_SrcFileInfo;

        /// <summary>
        /// Sent as the literal text "null" on the first request, then replaced by the date_folder
        /// of any non-final reply that contains one.
        /// </summary>
        private string m_date_folder = "null";

        /// <summary>
        /// 分拆壓縮檔中繼檔路徑
        /// </summary>
        private String m_StrUri = Settings.Default.Validator_I060_AP01Servlet045;
        /// <summary>
        /// 分拆壓縮檔清單
        /// </summary>
        private List<String> m_FileList;

        /// <summary>
        /// received return result
        /// </summary>
        private Hashtable m_result_ht = new Hashtable();

        /// <summary>
        /// Starts as the session passed to SendSplit and is replaced by the session_id of any
        /// non-final reply that contains one.
        /// </summary>
        private string m_session_id;

        /// <summary>
        /// 呼叫緩衝檔個案基本資料檔案網址及參數
        /// </summary>
        private System.Uri m_Uri;

        /// <summary>
        /// 組成的個案參數網址
        /// </summary>
        private String m_applyCaseUrl;

        public ZipSender(String srcPath)
        {
            m_SrcFileInfo = new FileInfo(srcPath);
        }

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the result table and empties the part list, so getResult returns null afterwards;
        /// part files on disk are not touched here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_result_ht)
                {
                    m_result_ht = null;
                }
                if (null != m_FileList)
                {
                    m_FileList.Clear();
                }
            }
        }
        #endregion

        public void Send(Object sender, DoWorkEventArgs e, ManagerTrans manager, String session)

        {
            // A zero result, from a missing file or setting, keeps the current bound.
            SPLIT_BOUND = GetConfigInfo("Split") != 0 ? GetConfigInfo("Split") : SPLIT_BOUND;
            if (null != validStarted)
            {
                validStarted(this, new Args_ValidEvent(Resources.STEP_ZIP_SPLIT + Resources.STATUS_STARTED));
            }

            // SendSplit treats the order of the returned paths as send order and the last entry as
            // the one marked Complete.
            m_FileList = FileUtil.Split(m_SrcFileInfo.FullName, TRG_PATH, SPLIT_BOUND);

            if (null != validEnded)
            {
                validEnded(this, new Args_ValidEvent(Resources.STEP_ZIP_SPLIT + ":共" + m_FileList.Count + "份。"));
            }

            SendSplit(sender, e, manager, session);


        }


        /// <summary>
        /// 一個中繼檔+n個分割檔送進主機
        /// </summary>
        private void SendSplit(Object sender, DoWorkEventArgs e, ManagerTrans manager, String session)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

            sw.Reset();
            sw.Start();

            _logger.Info("用split mode傳送");
            if (null != validStarted)
            {
                validStarted(this, new Args_ValidEvent(Resources.STEP_ZIP_SEND + Resources.STATUS_STARTED));
            }

            m_session_id = session;


            try
            {
                ///計算整包送件步驟及百分比
                int total = m_FileList.Count;
                _logger.Info("===用split mode傳送，共" + total + "分割檔===。");

                // The final part is the one where iSent reaches this index; with a single part it
                // is 0, so that part goes out directly as the final request.
                int fileEnd = total - 1;
                // Each sent part adds this share of manager.m_Step to the running percentage.
                double stepPercent = manager.m_Step / total;
                double nowPercent = manager.m_Percentage;
                int iSent = 0;

                // The parts were already cut in Send; this reading feeds only the size log and the
                // estimated sent-size message.
                SPLIT_BOUND = GetConfigInfo("Split") != 0 ? GetConfigInfo("Split") : SPLIT_BOUND;
                _logger.Info("===分割檔的大小為" + (SPLIT_BOUND / 1048576) + "M。===");

                foreach (var file in m_FileList)
                {
                    FileInfo file_info = new FileInfo(file.ToString());

                    _logger.Info("name:" + file_info.Name);


                    //最後一份
                    if (iSent == fileEnd)
                    {
                        _logger.Info("用split mode傳送最後一筆資料。");
                        StringBuilder temp_last = new StringBuilder();
                        temp_last.Append(GetApplyCaseURI());
                        temp_last.Append("&file_name=" + file_info.Name);
                        temp_last.Append("&mode=" + MODE_SPLIT);
                        // The final request sends Complete instead of an index as file_order, and
                        // final_name carries the source zip's file name.
                        temp_last.Append("&file_order=Complete");
                        temp_last.Append("&session_id=" + m_session_id);
                        temp_last.Append("&date_folder=" + m_date_folder);
                        temp_last.Append("&final_name=" + m_SrcFileInfo.Name);

                        m_Uri = new System.Uri(m_StrUri + temp_last.ToString());

                        URL url045 = new URL(m_Uri.OriginalString);
                        _logger.Info("=== url ===" + url045);
                        _logger.Info("to 045 url->" + url045);
                        // The final reply replaces m_result_ht, and its date_folder and session_id
                        // are not read.
                        m_result_ht = HttpUtils050.postMessage_WebClient(m_Uri, new FileInfo(file_info.FullName));
                        _logger.Info("送件完成 : " + m_result_ht["rdcDocId"] + "_" + m_result_ht["ReceiveTime"]);



                    }
                    else
                    {             
                        _logger.Info("用split mode傳送第" + iSent +"筆。");

                        StringBuilder temp = new StringBuilder();
                        temp.Append(GetApplyCaseURI());
                        temp.Append("&file_name=" + file_info.Name);
                        temp.Append("&mode=" + MODE_SPLIT);
                        // Non-final parts send their zero-based list position as file_order, with
                        // the date folder and session id from the previous reply.
                        temp.Append("&file_order=" + iSent);
                        temp.Append("&session_id=" + m_session_id);
                        temp.Append("&date_folder=" + m_date_folder);

                        m_Uri = new System.Uri(m_StrUri + temp.ToString());
                        temp = null;
             
                        URL url045 = new URL(m_Uri.OriginalString);
                        _logger.Info("Send to 045 url: " + url045.ToString());

                        m_result_ht = HttpUtils050.postMessage_WebClient(m_Uri, new FileInfo(file_info.FullName));
                        url045 = null;
                        if (m_result_ht.ContainsKey("date_folder"))
                        {
                            this.m_date_folder = m_result_ht["date_folder"].ToString();
                        }
                        if (m_result_ht.ContainsKey("session_id"))
                        {
                            this.m_session_id = m_result_ht["session_id"].ToString();
                        }
                    }

                    file_info = null;


                    // A FAIL result, compared case-insensitively, raises validError with the
                    // reply's failReason but does not stop the loop; later parts are still sent.
                    if ((m_result_ht.ContainsKey("result")) && (m_result_ht["result"].ToString().ToUpper().Equals("FAIL")))
                    {
                        if (null != validError)
                        {
                            validError(this, new Args_ValidEvent(Convert.ToString(m_result_ht["failReason"])));
                        }
                    }

                    iSent++;

                    // Estimated from the bound, not from actual part sizes: with the default
                    // bound, after the first part iSent is 1, giving (1 + 1) * 5,242,880 / 1024 =
                    // 10,240 KB.
                    string sizeKB = NumberFormat.getInstance().format((long)((iSent + 1) * SPLIT_BOUND / KBYTES));

                    //report step status and percent

                    nowPercent += stepPercent;
                    // Truncated to an int for each report, while nowPercent keeps the fraction so
                    // the truncation does not build up over many parts.
                    manager.m_Percentage = (int)nowPercent;

                    ((BackgroundWorker)sender).ReportProgress((int)manager.m_Percentage, new State_User("Sent", "已傳送:" + sizeKB + " KB"));


                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();

                    //cancel check
                    if (isCancel(sender, e, manager)) return;

                }

                // Reached only when every part is posted without cancellation; a cancel returns
                // from inside the loop and skips the timing log, the part cleanup and validEnded.
                sw.Stop();

                string ts = sw.Elapsed.TotalMilliseconds.ToString();

                _logger.Info("===執行簽章並送件，傳送檔案所花的時間:" + ts + "===\n");
               




                // cleanup temp filestream
                FileUtil.Cleanup(m_FileList);

                if (null != validEnded)
                {
                    validEnded(this, new Args_ValidEvent(Resources.STEP_ZIP_SEND));
                }
            }
            catch (Exception ex)
            {
                // The error is logged and reported, part cleanup is tried with its own errors
                // ignored, and the result table gets FAIL plus the message so getResult shows the
                // failure.
                _logger.Error(ex);
                if (null != validError)
                {
                    validError(this, new Args_ValidEvent(ex.Message));
                }
                try
                {
                    FileUtil.Cleanup(m_FileList);
                }
                catch (Exception)
                {
                }

                m_result_ht["result"] = "FAIL";
                m_result_ht["failReason"] = ex.Message;
            }
        }//end method SendSplit

        /// <summary>
        /// When the worker has CancellationPending set, this flags the DoWork args as cancelled and
        /// tells the manager, and SendSplit returns at once.
        /// </summary>
        private Boolean isCancel(Object sender, DoWorkEventArgs e, ManagerTrans manager)
        {
            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
                manager.SetCancel();

                return true;
            }

            return false;
        }

        /// <summary>
        /// 取得個案基本資料檔之URI
        /// </summary>
        /// <returns></returns>
        private String GetApplyCaseURI()
        {
            // Builds the case-parameter prefix once and reuses it for every part; all its fields
            // go out with empty values.
            if (null != m_applyCaseUrl)
            {
                return m_applyCaseUrl;
            }

            StringBuilder temp = new StringBuilder();
            temp.Append("?fee_price=");
            temp.Append("&applicant_id=");
            temp.Append("&guardian=");
            temp.Append("&attorney_id=");
            temp.Append("&apply_case_no=");
            temp.Append("&case_name=");
            string serial_no = "";        
            temp.Append("&serial_no=" + serial_no);

            m_applyCaseUrl = temp.ToString();
            temp = null;

            return m_applyCaseUrl;
            
        }

        /// <summary>
        /// Returns the last reply's fields, such as result, failReason, rdcDocId and ReceiveTime,
        /// or the FAIL entries set on exception; null after Dispose.
        /// </summary>
        public Hashtable getResult()
        {
            return m_result_ht;
        }
    }//end class ZipSender
}//end namespace Validator.Lib
