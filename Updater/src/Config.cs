/*
 * Reads and writes named settings in config.xml in the application's base directory, laid out as a
 * configuration root holding setting elements, each with a name attribute and a value child. Each
 * call loads the file anew and nothing is cached, so a value saved by SetConfigInfo is seen by the
 * next GetConfigInfo.
 */
using System;
using System.Xml;

namespace Updater
{
    public class Config
    {

        public static string GetConfigInfo(string settingname)
        {
            // Returned unchanged when no setting matches, so callers get "" rather than null.
            string returnstr = "";

            string sPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + "config.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(sPath);

            XmlNode root = doc.SelectSingleNode("configuration");

            string nodename;
            foreach (XmlNode childnode in root.SelectNodes("setting"))
            {
                // Names are upper-cased on both sides, so lookup ignores case and the first match
                // in document order wins.
                nodename = childnode.Attributes["name"].InnerText.ToUpper();

                if (nodename.Equals(settingname.ToUpper()))
                {
                    returnstr = childnode.SelectSingleNode("value").InnerText;
                    break;
                }
            }

            return returnstr;
        }

        public static void SetConfigInfo(string settingname, string setvalue)
        {

            string sPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + "config.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(sPath);

            XmlNode root = doc.SelectSingleNode("configuration");

            XmlNode existing = null;
            foreach (XmlNode childnode in root.SelectNodes("setting"))
            {
                XmlAttribute nameAttr = childnode.Attributes["name"];

                // Unlike GetConfigInfo, this match is case-sensitive, so a name differing only in
                // case adds a new element.
                if (nameAttr != null && nameAttr.Value == settingname)
                {
                    existing = childnode;
                    break;
                }
            }

            if (existing != null)
            {
                existing.SelectSingleNode("value").InnerText = setvalue;
            }
            else // 없으면 새로 만든다.
            {
                XmlElement newNode = (XmlElement)doc.CreateNode(XmlNodeType.Element, "setting", null);
                newNode.SetAttribute("name", settingname);

                XmlElement value = (XmlElement)doc.CreateNode(XmlNodeType.Element, "value", null);
                value.InnerText = setvalue;

                newNode.AppendChild(value);

                // New settings are appended after all existing ones.
                root.AppendChild(newNode);
            }

            // Writes the whole document back, replacing the file.
            doc.Save(sPath);
        }
    }
}
