/*
 * Stages a client update and hands it off. DoUpdate wraps the server's update items in a new
 * client-update root and writes them, with the updater and its support files, into a fixed
 * subfolder of the user's temp folder. When the XML has any URL element it starts the staged
 * updater and kills the named client processes. Otherwise it asks whether to wait in the
 * background and, given a queue number, calls CreateRoCheck to start a hidden polling program.
 * CreateRoCheck reads the S045 user environment variable that Util_Common methods set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using log4net;
using System.Text;

using DalvaTec.DB;
using DalvaTec.Service;
using System.Xml.Schema;




namespace DalvaTec.Util
{
    /// <summary>
    /// 處理更新包資料夾
    /// </summary>
    public static class UpdateFolder
    {
        /// <summary>
        /// Path.GetTempPath ends with a separator, so this names a subfolder of the user's temp
        /// folder; DoUpdate creates it, and every staged file goes there.
        /// </summary>
        private static string tempPath = Path.GetTempPath() + "ESET";
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        /// <summary>
        /// Read once, when the class is first used. CreateRoCheck prepends it to file names with no
        /// separator, so the stored value must end with one; when the variable is unset it is null
        /// and the names resolve against the current directory.
        /// </summary>
        private static string s045Root = Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User);
        
        public static void DoUpdate(string UpdateXml)
        {
            try
            {
                XmlDocument oDoc = new XmlDocument();
                oDoc.LoadXml(UpdateXml);
                StringBuilder sBuilder = new StringBuilder();
                sBuilder.AppendLine("<client-update>");
                // Iterating an XmlDocument visits its top-level child nodes, so the markup of each
                // one is copied under the new root.
                foreach (XmlNode node in oDoc)
                {
                    sBuilder.AppendLine(node.OuterXml);
                }
                sBuilder.AppendLine("</client-update>");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                File.WriteAllText(tempPath + "\\update-items.xml", sBuilder.ToString());
                // These relative source names resolve against the current working directory. Each
                // copy overwrites the target, and a missing file throws, which skips the remaining
                // copies and lands in the catch.
                File.Copy("ICSharpCode.SharpZipLib.dll", tempPath + "\\ICSharpCode.SharpZipLib.dll", true);
                File.Copy("DalvaTec.dll", tempPath + "\\DalvaTec.dll", true);
                File.Copy("log4net.dll", tempPath + "\\log4net.dll", true);
                File.Copy("Updater.exe", tempPath + "\\Updater.exe", true);
                File.Copy("Updater.exe.config", tempPath + "\\Updater.exe.config", true);
                File.Copy("config.xml", tempPath + "\\config.xml", true);
                File.Copy("TCOT_config.xml", tempPath + "\\TCOT_config.xml", true);

                if (oDoc.SelectNodes("//URL").Count > 0)
                {
                    //執行更新程式
                    // Path.Combine: Mono takes the updater's own folder (where its DLLs are) from the last '/'.
                    ProcessStartInfo startInfo = new ProcessStartInfo(Path.Combine(tempPath, "Updater.exe"));
                    Process.Start(startInfo);

                    //關掉當前程式避免更新失敗
                    Process[] myProc = null;
                    myProc = Process.GetProcessesByName("E-SET");
                    foreach (Process pp in myProc)
                    {
                        pp.Kill();
                    }

                    myProc = Process.GetProcessesByName("E-SET.vshost");
                    foreach (Process pp in myProc)
                    {
                        pp.Kill();
                    }
                }
                else
                {
                    DialogResult result = MessageBox.Show("目前等待更新人數過多，是否確認於背景等待下載更新檔?", "E-SET更新作業", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // When there is no QUEUE_NO element, SelectSingleNode returns null and
                        // reading InnerText throws, which the outer catch logs.
                        string ssss = oDoc.SelectSingleNode("//QUEUE_NO").InnerText;
                        if (ssss != "")
                        {
                            CreateRoCheck();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error("=========DoUpdate失敗=========");
                logger.Error(ex.Message);
                logger.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the polling program only when no process of that name is running, so repeated
        /// calls do not start a second copy. It first copies the program and its config into the
        /// temp folder, which throws if DoUpdate has not created that folder yet; nothing is caught
        /// here.
        /// </summary>
        public static void CreateRoCheck()
        {

            Process[] myProc = null;
            myProc = Process.GetProcessesByName("ClientUpdaterCheck");

            logger.Info("[更新FLOW]_啟動背景輪巡程式，與045DMZ確認是否可以更新。");

            if (myProc.Length <= 0)
            {
                //Copy 
                ProcessStartInfo startInfo = new ProcessStartInfo();
                
                File.Copy(s045Root + "ClientUpdaterCheck.exe", tempPath + "\\ClientUpdaterCheck.exe", true);
                File.Copy(s045Root + "ClientUpdaterCheck.exe.config", tempPath + "\\ClientUpdaterCheck.exe.config", true);

                // Disposing the Process object only releases its handle; the started program keeps
                // running.
                using (Process p = new Process())
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = tempPath + "\\ClientUpdaterCheck.exe";
                    info.CreateNoWindow = true;
                    info.UseShellExecute = true;
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                    p.StartInfo = info;

                    p.Start();
                }


            }

        }
    }
}
