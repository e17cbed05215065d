/*
 * Builds small UPDATE XML strings that describe the state of a client update. The data comes
 * either from the local clientupdate.xml under the folder named by the user-level S045 environment
 * variable or from an XML reply passed in as a string. getLocalXml and getServerXml each take a
 * version, URLs, a message and a queue number from their source and pass them to getUpdateXml.
 * getUpdateXml chooses the element layout from which of those values are present. Each result is
 * logged through the AppLogger log4net logger before it is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using log4net;

namespace DalvaTec.Util
{
    public static class UpdateCheck
    {
        /// <summary>
        /// Read once from the user environment. The file name is appended to it with no separator,
        /// so the value must end with one.
        /// </summary>
        private static string s045Root = Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User);
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        public static string getLocalXml(string UpdateWay)
        {
            string Version = "";
            string localxml = "";

            List<string> Urls = new List<string>();

            XmlDocument webdoc = new XmlDocument();

            webdoc.Load(s045Root + "clientupdate.xml");

            List<XmlNode> LastestVersion = Util_Common.getEachTypeLastestVersion(webdoc.SelectNodes("//update-item"));

            foreach (var item in LastestVersion)
            {
                // Only items whose update-type is ALL, in any case, set the version. If several
                // qualify, the last one in the list wins; if none do, Version stays empty.
                string updateType = item.SelectSingleNode("update-type").InnerText.ToUpper();

                if (updateType == "ALL")
                {
                    Version = item.SelectSingleNode("version-num").InnerText;

                    // For the GetWIPODTDVersion flow, the DTD version replaces the program
                    // version.
                    if (UpdateWay == "GetWIPODTDVersion")
                        Version = item.SelectSingleNode("dtd-version-num").InnerText;

                }
            }

            // With no URLs, message or queue number, this always lands in getUpdateXml's branch
            // that writes VERSION_NO, APP_NAME Client, UPDATE_TYPE ALL, FLOW_TYPE and an empty
            // QUEUE_NO.
            localxml = getUpdateXml(Version, Urls, "", UpdateWay, "", ""); //最後兩個參數不需給值

            _logger.Info($"[更新FLOW]_建立Local版本資訊檔：{localxml}");

            return localxml;
        }

        public static string getServerXml(string UpdateWay, string serverXml, string old_version)
        {
            string Version = "";
            string localxml = "";

            XmlDocument serverdoc = new XmlDocument();
            serverdoc.LoadXml(serverXml);

            List<string> Urls = new List<string>();

            //--FOR GET SERVER XML--//
            if (serverdoc.SelectNodes("//URL").Count > 0)
            {
                // Empty URL elements are skipped so that they do not push getUpdateXml into its
                // URL branch.
                foreach (XmlNode item in serverdoc.SelectNodes("//URL")) //取得可更新URL
                {
                    string url = item.InnerText;
                    if (url != "")
                        Urls.Add(url);
                }
            }
            // VERSION_NO and MSG must be present in the reply, because a missing one makes
            // SelectSingleNode return null and the InnerText access throw. QUEUE_NO is optional
            // and stays empty when absent.
            Version = serverdoc.SelectSingleNode("//VERSION_NO").InnerText;

            string MSG = serverdoc.SelectSingleNode("//MSG").InnerText;
            string Queue_No = "";

            if (serverdoc.SelectNodes("//QUEUE_NO").Count > 0)
            {
                Queue_No = serverdoc.SelectSingleNode("//QUEUE_NO").InnerText; //取得QueueNo
            }

            // old_version is used only to fill OLD_VERSION_NO in the URL and queue branches.
            localxml = getUpdateXml(Version, Urls, MSG, UpdateWay, Queue_No, old_version);
            _logger.Info($"[更新FLOW]_建立Server回傳更新資訊檔：{localxml}");

            return localxml;
        }

        public static string getUpdateXml(string Version, List<string> upDateUrl, string upDateMsg, string upDateWay, string upDateNo, string old_version)
        {
            // The UPDATE element is created by this document but never attached to it. Its
            // OuterXml is the result, with no XML declaration.
            XmlDocument xmldoc = new XmlDocument();

            XmlNode xmlnode = xmldoc.CreateElement("UPDATE");

            // A message of OK overrides everything else: only VERSION_NO, MSG and FLOW_TYPE are
            // written, and any URLs or queue number are dropped.
            if (upDateMsg != "" && upDateMsg == "OK")
            {
                XmlNode VERSION_NO = xmldoc.CreateElement("VERSION_NO");
                // InnerXml parses its value as markup, so a version, message or flow containing <
                // or & must be well-formed XML or this throws. URLs use InnerText and are escaped
                // instead.
                VERSION_NO.InnerXml = Version;
                xmlnode.AppendChild(VERSION_NO);

                XmlNode MSG = xmldoc.CreateElement("MSG");
                MSG.InnerXml = upDateMsg;
                xmlnode.AppendChild(MSG);

                XmlNode FLOWTYPE = xmldoc.CreateElement("FLOW_TYPE");
                FLOWTYPE.InnerXml = upDateWay;
                xmlnode.AppendChild(FLOWTYPE);
            }
            else
            {
                // With no queue number and no URLs, this writes the local-style record that
                // getLocalXml produces.
                if (upDateNo == "" && upDateUrl.Count == 0) //符合代表_無URL、MSG、UpDateNo
                {
                    XmlNode VERSION_NO = xmldoc.CreateElement("VERSION_NO");
                    VERSION_NO.InnerXml = Version;
                    xmlnode.AppendChild(VERSION_NO);

                    XmlNode APP_NAME = xmldoc.CreateElement("APP_NAME");
                    APP_NAME.InnerXml = "Client";
                    xmlnode.AppendChild(APP_NAME);

                    XmlNode UPDATE_TYPE = xmldoc.CreateElement("UPDATE_TYPE");
                    UPDATE_TYPE.InnerXml = "ALL";
                    xmlnode.AppendChild(UPDATE_TYPE);

                    XmlNode FLOWTYPE = xmldoc.CreateElement("FLOW_TYPE");
                    FLOWTYPE.InnerXml = upDateWay;
                    xmlnode.AppendChild(FLOWTYPE);

                    XmlNode QUEUE_NO = xmldoc.CreateElement("QUEUE_NO");
                    QUEUE_NO.InnerXml = upDateNo;
                    xmlnode.AppendChild(QUEUE_NO);
                }
                else
                {
                    // Reached only when a queue number or at least one URL exists, so one of the
                    // two inner branches always applies. URLs take priority over a queue number.
                    if (upDateUrl != null && upDateUrl.Count > 0)
                    {
                        XmlNode VERSION_NO = xmldoc.CreateElement("VERSION_NO");
                        VERSION_NO.InnerXml = Version;
                        xmlnode.AppendChild(VERSION_NO);

                        XmlNode OLD_VERSION_NO = xmldoc.CreateElement("OLD_VERSION_NO");
                        OLD_VERSION_NO.InnerXml = old_version;
                        xmlnode.AppendChild(OLD_VERSION_NO);

                        // Writes one URL element per address, in the order received.
                        foreach (string url in upDateUrl)
                        {
                            XmlNode URL = xmldoc.CreateElement("URL");
                            URL.InnerText = url;
                            xmlnode.AppendChild(URL);
                        }

                        XmlNode MSG = xmldoc.CreateElement("MSG");
                        MSG.InnerXml = upDateMsg;
                        xmlnode.AppendChild(MSG);

                        XmlNode QUEUE_NO = xmldoc.CreateElement("QUEUE_NO");
                        QUEUE_NO.InnerXml = upDateNo;
                        xmlnode.AppendChild(QUEUE_NO);

                        XmlNode FLOWTYPE = xmldoc.CreateElement("FLOW_TYPE");
                        FLOWTYPE.InnerXml = upDateWay;
                        xmlnode.AppendChild(FLOWTYPE);
                    }
                    else if (upDateNo != "")
                    {
                        XmlNode VERSION_NO = xmldoc.CreateElement("VERSION_NO");
                        VERSION_NO.InnerXml = Version;
                        xmlnode.AppendChild(VERSION_NO);

                        XmlNode OLD_VERSION_NO = xmldoc.CreateElement("OLD_VERSION_NO");
                        OLD_VERSION_NO.InnerXml = old_version;
                        xmlnode.AppendChild(OLD_VERSION_NO);

                        XmlNode UPDATE_TYPE = xmldoc.CreateElement("UPDATE_TYPE");
                        UPDATE_TYPE.InnerXml = "ALL";
                        xmlnode.AppendChild(UPDATE_TYPE);

                        XmlNode MSG = xmldoc.CreateElement("MSG");
                        MSG.InnerXml = upDateMsg;
                        xmlnode.AppendChild(MSG);

                        XmlNode QUEUE_NO = xmldoc.CreateElement("QUEUE_NO");
                        QUEUE_NO.InnerXml = upDateNo;
                        xmlnode.AppendChild(QUEUE_NO);

                        XmlNode FLOWTYPE = xmldoc.CreateElement("FLOW_TYPE");
                        FLOWTYPE.InnerXml = upDateWay;
                        xmlnode.AppendChild(FLOWTYPE);
                    }

                }
            }
            return xmlnode.OuterXml.ToString();
        }
    }
}
