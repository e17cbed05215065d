/*
 * Starts the application. It sets up logging and visual styles, makes sure the local settings
 * files and database exist, and offers an update when the server reports a newer version. It then
 * shows each announcement still marked for display and finally runs HelpForm. CheckUpdate returns
 * an empty string when there is no update. CheckNews merges the server's announcements with the
 * user's saved display flags in NewsList.xml before filtering them.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using DalvaTec;
using DalvaTec.Service;
using DalvaTec.Util;
using TreeMenu;

[assembly: InternalsVisibleTo("E-SET.Tests")]

namespace Menu
{
    static class Program
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("AppLogger");

        /// <summary>
        /// E-SET 進入點：安裝目錄設定、版本檢查、公告，再開啟主畫面
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Logging is configured first so that SetUpFolder and the later steps can write to the
            // log.
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            // This call must come before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);

            SetUpFolder();
            string updateXml = CheckUpdate();
            if (updateXml != "")
            {
                using (UpdateForm updateForm = new UpdateForm(updateXml))
                {
                    updateForm.ShowDialog();
                }
            }
            // The announcements are shown modally one after another, before the main window opens,
            // and each one needs a CREATE_TIME child.
            foreach (XmlNode news in CheckNews())
            {
                new CheckNewsListForm(news, news["CREATE_TIME"].InnerText).ShowDialog();
            }
            Application.Run(new HelpForm());
        }

        /// <summary>
        /// 設定環境變數S045，缺少的設定檔與資料庫由伺服器或Config\下的範本補齊
        /// </summary>
        internal static void SetUpFolder()
        {
            foreach (string sType in new string[] { "product.xml", "config.xml", "TCOT_config.xml", "edit.mdb" })
            {
                Util_Common.CheckFileNotExistAndGetIt(sType);
            }
            logger.Info("商品服務名稱版本：" + Util_Common.GetLocalProductXMLVersion());
        }

        /// <summary>
        /// 以clientupdate.xml的版本詢問更新伺服器
        /// </summary>
        /// <returns>有新版 => 給UpdateForm的更新XML ; 無新版或無法連線 => ""</returns>
        internal static string CheckUpdate()
        {
            string localXml = UpdateCheck.getLocalXml("UpdateByAuto");
            string serverXml = Util_Common.CheckVersionUpdate(localXml);
            // An empty answer ends the check with no update offered.
            if (serverXml == "")
            {
                return "";
            }
            XmlDocument serverDoc = new XmlDocument();
            serverDoc.LoadXml(serverXml);
            // 已是最新版時伺服器回傳 MSG=OK
            if (serverDoc.SelectSingleNode("//MSG").InnerText == "OK")
            {
                return "";
            }
            XmlDocument localDoc = new XmlDocument();
            localDoc.LoadXml(localXml);
            // The local VERSION_NO is passed together with the server reply to build the XML for
            // UpdateForm.
            return UpdateCheck.getServerXml("UpdateByAuto", serverXml, localDoc.SelectSingleNode("//VERSION_NO").InnerText);
        }

        /// <summary>
        /// 取得智慧局公告存入NewsList.xml(保留使用者設定的「不再顯示」)
        /// </summary>
        /// <returns>仍要顯示的公告</returns>
        internal static XmlNodeList CheckNews()
        {
            string newsListXmlPath = AppDomain.CurrentDomain.BaseDirectory + "NewsList.xml";
            XmlDocument newsDoc = new XmlDocument();
            try
            {
                newsDoc.LoadXml(ConnectionUtil.UpdateService("CheckNewsList", ""));
            }
            catch (Exception ex)
            {
                logger.Error("=========取得公告失敗=========" + ex.Message);
                // On a fetch failure this selects from an empty document, which gives an empty
                // list, and NewsList.xml is left untouched.
                return newsDoc.SelectNodes("//News");
            }
            if (File.Exists(newsListXmlPath))
            {
                XmlDocument localDoc = new XmlDocument();
                localDoc.Load(newsListXmlPath);
                foreach (XmlNode news in newsDoc.SelectNodes("//News"))
                {
                    // The user's saved SHOW_NEWLIST is copied onto the matching server entry by
                    // its sn attribute, and new entries keep the server's value.
                    XmlNode show = localDoc.SelectSingleNode("//News[@sn='" + news.Attributes["sn"].Value + "']/SHOW_NEWLIST");
                    if (show != null)
                    {
                        news["SHOW_NEWLIST"].InnerText = show.InnerText;
                    }
                }
            }
            // The saved file is replaced by the server's list, so entries the server no longer
            // sends are dropped.
            newsDoc.Save(newsListXmlPath);
            return newsDoc.SelectNodes("//News[SHOW_NEWLIST='1']");
        }
    }
}
