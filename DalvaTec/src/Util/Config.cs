/*
 * Reads and writes name/value settings stored as setting elements, each with a name attribute and
 * a value child, under a root element of an XML file. GetConfigInfo, SetConfigInfo and
 * CheckConfigInfo work on config.xml in the application base directory under a configuration root,
 * and they keep ProxySettingPassword encrypted through AESClass. The other methods take a path and
 * root node, or fall back to the Util_Common values held in the two static fields. Every call
 * loads the file again and saves it before returning when it writes, so no document is kept
 * between calls. The collection methods read the whole root into a NameValueCollection and write
 * it back as a whole, replacing what was there.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace DalvaTec.Util
{
    public class Config
    {
        /// <summary>
        /// Default file path and root node for the parameterless overloads and for
        /// WriteSingleNodeInfo. Both are read once from Util_Common when the class is first used.
        /// </summary>
        private static string configpath = Util_Common._ReceiptConfigPath;
        private static string rootNode = Util_Common._ReceiptXMLRootNode;

        /// <summary>
        /// 讀取指定的組態設定檔之單一Node字串
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <returns></returns>
        public static string GetConfigInfo(string settingname)
        {
            // Returned unchanged when no setting matches, so a caller cannot tell a missing name
            // from a stored empty value.
            string s = "";
            // The file is always config.xml in the application base directory, not configpath, so
            // this may read a different file than ReadConfig2Collection does.
            string path = AppDomain.CurrentDomain.BaseDirectory + @"\" + "config.xml";
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.Load(path);

            XmlNode root = xmldoc.SelectSingleNode("configuration");
            XmlNodeList ns = root.SelectNodes("setting");

            foreach (XmlNode xn in ns)
            {
                // Both sides are upper-cased, so "Proxy" and "PROXY" match. The first matching
                // setting wins because each branch breaks out of the loop.
                string tmpstr = xn.Attributes["name"].InnerText.ToUpper();

                if (tmpstr.Equals(settingname.ToUpper()))
                {
                    // Only the proxy password is stored encrypted, so it is the only value passed
                    // through AESClass.Decrypt_AES before it is returned.
                    if (settingname.ToUpper().Equals("ProxySettingPassword".ToUpper()))
                    {
                        s = AESClass.Decrypt_AES(xn.SelectSingleNode("value").InnerText); //解密
                        break;
                    }
                    else
                    {
                        s = xn.SelectSingleNode("value").InnerText;
                        break;
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// 設定指定的組態設定檔單一Node值(如果元素存在則Update，反則則Append一個元素)
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setvalue">組態檔Node Value</param>
        public static void SetConfigInfo(string settingname, string setvalue)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + @"\" + "config.xml";
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.Load(path);

            XmlNode root = xmldoc.SelectSingleNode("configuration");
            XmlNodeList ns;

            // The XPath predicate compares the name attribute exactly, case included. A name that
            // differs from a stored one only in case takes the else branch and appends a second
            // setting.
            if (root.SelectNodes("setting[@name='" + settingname + "']").Count > 0)
            {
                ns = root.SelectNodes("setting[@name='" + settingname + "']");

                foreach (XmlNode xn in ns)
                {
                    string tmpstr = xn.Attributes["name"].InnerText.ToUpper();

                    if (tmpstr.Equals(settingname.ToUpper()))
                    {
                        if (settingname.ToUpper().Equals("ProxySettingPassword".ToUpper()))
                        {
                            // The password is encrypted before it is stored so that
                            // GetConfigInfo's decrypt step can read it back.
                            xn.SelectSingleNode("value").InnerText = AESClass.Encrypt_AES(setvalue);

                            // The isEncrypt flag is added at most once: it is skipped when the
                            // attribute already exists, so repeated saves do not add it again, and
                            // also when the stored text came out empty.
                            if (xn.Attributes["isEncrypt"] != null || xn.SelectSingleNode("value").InnerText.Equals(""))
                                break;

                            XmlAttribute attrib = xmldoc.CreateAttribute("isEncrypt");
                            attrib.Value = "true";
                            xn.Attributes.Append(attrib);

                            break;
                        }
                        else
                        {
                            xn.SelectSingleNode("value").InnerText = setvalue;

                            break;
                        }
                    }
                }
            }
            else
            {
                // No setting of that name exists yet, so a <setting
                // name="..."><value>...</value></setting> element is built and appended as the
                // last child of configuration.
                XmlElement xe = (XmlElement)xmldoc.CreateNode(XmlNodeType.Element, "setting", null);

                xe.SetAttribute("name", settingname);

                XmlElement xe1 = (XmlElement)xmldoc.CreateNode(XmlNodeType.Element, "value", null);

                // New password entries get the encrypted value and isEncrypt="true" on the setting
                // element straight away.
                if (settingname.ToUpper().Equals("ProxySettingPassword".ToUpper()))
                {
                    xe1.InnerText = AESClass.Encrypt_AES(setvalue); //加密

                    XmlAttribute attrib = xmldoc.CreateAttribute("isEncrypt");
                    attrib.Value = "true";
                    xe.Attributes.Append(attrib);
                }
                else
                {
                    xe1.InnerText = setvalue;
                }

                xe.AppendChild(xe1);
                root.AppendChild(xe);
            }

            // The save runs on both the update and the append path and rewrites the whole file.
            xmldoc.Save(path);
        }

        /// <summary>
        /// 檢查指定的組態設定檔是否有此Node存在
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <returns></returns>
        public static bool CheckConfigInfo(string settingname)
        {
            bool b = false;
            string path = AppDomain.CurrentDomain.BaseDirectory + @"\" + "config.xml";
            XmlDocument xmldoc = new XmlDocument();

            xmldoc.Load(path);

            XmlNode root = xmldoc.SelectSingleNode("configuration");
            XmlNodeList ns = root.SelectNodes("setting");

            // This uses the same upper-case comparison as GetConfigInfo, so a true result means
            // GetConfigInfo would find the setting.
            foreach (XmlNode xn in ns)
            {
                string tmpstr = xn.Attributes["name"].InnerText.ToUpper();

                if (tmpstr.Equals(settingname.ToUpper()))
                {
                    b = true;

                    break;
                }
            }

            return b;
        }

        /// <summary>
        /// 檢查指定的組態設定檔Node是否存在，如果沒有就產生該元素
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setValue">組態檔Node Value</param>
        public static void CheckAndConfigInfo(string settingname, string setValue)
        {
            // An existing setting keeps its value; setValue is written only when the name is
            // absent, so a default is seeded without overwriting anything.
            if (!CheckConfigInfo(settingname))
                SetConfigInfo(settingname, setValue);
        }

        /// <summary>
        /// 讀取指定的組態設定檔之Configuration Node之Collection
        /// </summary>
        /// <param name="sPath">組態設定檔路徑</param>
        /// <param name="singleNode">讀取指定的組態設定檔單一Node</param>
        /// <returns></returns>
        public static NameValueCollection ReadConfig2Collection(string sPath, string singleNode)
        {
            NameValueCollection NVClct = new NameValueCollection();
            XmlDocument xdoc = new XmlDocument();

            xdoc.Load(sPath);

            // singleNode is an XPath evaluated from the document root, such as the root element
            // name. If it matches nothing, root is null and the loop throws.
            XmlNode root = xdoc.SelectSingleNode(singleNode);

            foreach (XmlNode xn in root.SelectNodes("setting"))
            {
                string tmpstr = xn.Attributes["name"].InnerText;

                // GetValues returns null for a key not yet added, so only the first setting of
                // each name is kept. NameValueCollection compares keys without case by default, so
                // names that differ only in case also count as repeats. Values are trimmed, unlike
                // in GetConfigInfo.
                if (NVClct.GetValues(tmpstr) == null)
                    NVClct.Add(tmpstr, xn.SelectSingleNode("value").InnerText.Trim());
            }

            return NVClct;
        }

        /// <summary>
        /// 讀取指定的組態設定檔單一Node
        /// </summary>
        /// <returns></returns>
        public static NameValueCollection ReadConfig2Collection()
        {
            // Reads from the default file and root held in configpath and rootNode.
            return Config.ReadConfig2Collection(configpath, rootNode);
        }

        /// <summary>
        /// 將指定的Collection寫入指定的組態設定檔單一Node
        /// </summary>
        /// <param name="nvcConfig">完整Configuration Collection</param>
        /// <param name="sPath">組態設定檔路徑</param>
        /// <param name="singleNode">讀取指定的組態設定檔單一Node</param>
        /// <returns></returns>
        public static bool WriteCollection2Config(NameValueCollection nvcConfig, string sPath, string singleNode)
        {
            bool b = true;

            try
            {
                XmlDocument xdoc = new XmlDocument();

                xdoc.Load(sPath);

                XmlNode root = xdoc.SelectSingleNode(singleNode);

                // RemoveAll drops every child of the root, and its attributes too, so any setting
                // that is not in nvcConfig disappears from the file.
                root.RemoveAll();

                for (int i = 0; i < nvcConfig.AllKeys.Length; i++)
                {
                    XmlElement xe = (XmlElement)xdoc.CreateNode(XmlNodeType.Element, "setting", null);

                    xe.SetAttribute("name", nvcConfig.AllKeys[i]);

                    XmlElement xe1 = (XmlElement)xdoc.CreateNode(XmlNodeType.Element, "value", null);

                    // A key with several values is written as one comma-joined value. For example,
                    // key A with values x and y becomes <value>x,y</value>, which
                    // ReadConfig2Collection later reads back as the single value "x,y".
                    xe1.InnerText = (String.Join(",", nvcConfig.GetValues(nvcConfig.AllKeys[i])));

                    xe.AppendChild(xe1);
                    root.AppendChild(xe);
                }

                xdoc.Save(sPath);
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }

        /// <summary>
        /// 將指定的Collection寫入指定的組態設定檔單一Node
        /// </summary>
        /// <param name="nvcConfig">完整Configuration Collection</param>
        /// <returns></returns>
        public static bool WriteCollection2Config(NameValueCollection nvcConfig)
        {
            return Config.WriteCollection2Config(nvcConfig, configpath, rootNode);
        }

        /// <summary>
        /// 將指定的Collection寫入指定的組態設定檔單一Node 子元素node
        /// </summary>
        /// <param name="nvcConfig">完整Configuration Collection</param>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setvalue">組態檔Node Value</param>
        /// <returns></returns>
        public static bool WriteSingleNodeInfo(NameValueCollection nvcConfig, string settingname, string setvalue)
        {
            bool b = true;

            try
            {
                // Set replaces all values of the key, or adds the key, in the caller's own
                // collection. That change remains even when the write below fails.
                nvcConfig.Set(settingname, setvalue);
                // The whole collection is written to the default file, so afterwards the file
                // holds exactly the keys in nvcConfig.
                b = Config.WriteCollection2Config(nvcConfig, configpath, rootNode);
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }

        /// <summary>
        /// 設定指定的組態設定檔單一Node值(如果元素存在則Update，反則則Append一個元素)
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setvalue">組態檔Node Value</param>
        /// <param name="sPath">組態設定檔路徑</param>
        /// <param name="singleNode">讀取指定的組態設定檔單一Node</param>
        /// <returns></returns>
        public static bool SetSingleNodeInfo(string settingname, string setvalue, string sPath, string singleNode)
        {
            bool b = true;

            try
            {
                XmlDocument xdoc = new XmlDocument();

                xdoc.Load(sPath);

                XmlNode root = xdoc.SelectSingleNode(singleNode);
                XmlNodeList ns;

                // This follows the same update-or-append flow as SetConfigInfo, but for any file
                // and root. It has no password encryption and returns failures as false instead of
                // throwing.
                if (root.SelectNodes("setting[@name='" + settingname + "']").Count > 0)
                {
                    ns = root.SelectNodes("setting[@name='" + settingname + "']");

                    foreach (XmlNode xn in ns)
                    {
                        string tmpstr = xn.Attributes["name"].InnerText.ToUpper();

                        if (tmpstr.Equals(settingname.ToUpper()))
                        {
                            xn.SelectSingleNode("value").InnerText = setvalue;

                            break;
                        }
                    }
                }
                else
                {
                    XmlElement xe = (XmlElement)xdoc.CreateNode(XmlNodeType.Element, "setting", null);

                    xe.SetAttribute("name", settingname);

                    XmlElement xe1 = (XmlElement)xdoc.CreateNode(XmlNodeType.Element, "value", null);

                    xe1.InnerText = setvalue;

                    xe.AppendChild(xe1);
                    root.AppendChild(xe);
                }

                xdoc.Save(sPath);
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }

        /// <summary>
        /// 設定指定的組態設定檔單一Node值(如果元素存在則Update，反則則Append一個元素)
        /// </summary>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setvalue">組態檔Node Value</param>
        /// <returns></returns>
        public static bool SetSingleNodeInfo(string settingname, string setvalue)
        {
            return Config.SetSingleNodeInfo(settingname, setvalue, configpath, rootNode);
        }

        /// <summary>
        /// 檢查指定的組態設定檔之指定Node傳入之collection是否有此key
        /// </summary>
        /// <param name="nvcConfig">完整Configuration Collection</param>
        /// <param name="settingname">組態檔Node Name</param>
        /// <param name="setvalue">組態檔Node Value</param>
        /// <returns></returns>
        public static bool CheckSingleNodeInfo(NameValueCollection nvcConfig, string settingname, string setvalue)
        {
            bool b = false;

            try
            {
                // True only when the key exists and its first value equals setvalue, case
                // included. For example, with values a,b a setvalue of a gives true and b gives
                // false. A null collection throws, and that is reported as false.
                b = (nvcConfig.GetValues(settingname) != null && nvcConfig.GetValues(settingname)[0].Equals(setvalue)) ? true : false;
            }
            catch (Exception)
            {
                b = false;
            }

            return b;
        }
    }
}
