/*
 * Static helpers that read, build and rewrite XML. They pull values and joined text out by XPath
 * or tag name, add elements, strip an attribute from a tree, merge two documents and run an XSLT
 * stylesheet with four XML inputs into a file. They also wrap text nodes in CDATA according to a
 * mapping file. StringFromTags joins the output of StringFromNodeList, and RemoveAttribute trims
 * leaf text through the private trim helpers as it recurses. XmlDocumentAddCDATA depends on static
 * fields shared by every caller: a mapping document loaded on first use, and a flag that an
 * element sets and its text node reads on the next recursive call.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace DalvaTec.Service
{
    public class XMLUtil
    {

        /// <summary>
        /// Set when an element has an entry in the mapping file; read and then cleared by the next
        /// text node visited.
        /// </summary>
        private static bool replaceFlag = false;
        private static string replaceString = String.Empty;
        /// <summary>
        /// Loaded from disk by the first XmlDocumentAddCDATA call, while its InnerXml is still
        /// empty, and kept for the life of the process.
        /// </summary>
        private static XmlDocument mappingdoc = new XmlDocument();
        private static String xpath;

        #region 取XML值--抓option/NodeList/node of TagName
        /// <summary>
        /// Returns the text of the first node matching aPath, or defaultValue when none matches.
        /// </summary>
        public static string GetOptionValue(XmlNode doc, string aPath, string defaultValue)
        {
            string retVal = null;
            XmlNode options = doc.SelectSingleNode(aPath);

            if (options != null)
            {
                retVal = options.InnerText;

                // For paths containing "tw-name", the spaces around the first comma are removed,
                // e.g. "A , B" becomes "A,B". Text after that comma is only trimmed at its ends.
                if (retVal.IndexOf(",") > -1 && aPath.IndexOf("tw-name") > -1)
                {
                    int commaIndex = retVal.IndexOf(",");
                    string tmp1 = retVal.Substring(0, commaIndex);
                    string tmp2 = retVal.Substring(commaIndex + 1);

                    tmp1 = tmp1.Trim();
                    tmp2 = tmp2.Trim();

                    retVal = tmp1 + "," + tmp2;
                }
            }
            else
            {
                retVal = defaultValue;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the text before the first "(", e.g. "X (Y)" gives "X " with its space kept, or
        /// "" when no node matches.
        /// </summary>
        public static string GetApplyTypeValue(XmlNode doc, string aPath)
        {
            string retVal = "";
            XmlNode options = doc.SelectSingleNode(aPath);

            if (options != null)
            {
                retVal = options.InnerText;

                if (retVal.IndexOf("(") > -1)
                {
                    int parenIndex = retVal.IndexOf("(");
                    string tmp1 = retVal.Substring(0, parenIndex);

                    retVal = tmp1;
                }
            }

            return retVal;
        }

        /// <summary>
        /// A missing node returns the path itself, not a default.
        /// </summary>
        public static string GetOptionValue(XmlNode doc, string aPath)
        {
            XmlNode options = doc.SelectSingleNode(aPath);

            if (options != null)
            {
                return options.InnerText;
            }
            else
            {
                return aPath;
            }
        }

        /// <summary>
        /// Joins each node's text, with commas removed, using "; ", e.g. texts "a,b" and "c" give
        /// "ab; c". Null or an empty list gives "".
        /// </summary>
        public static string StringFromNodeList(XmlNodeList nodes)
        {
            if (nodes == null)
            {
                return "";
            }

            string retVal = "";
            foreach (XmlNode node in nodes)
            {
                retVal += node.InnerText.Replace(",", "") + "; ";
            }

            // Removes all trailing spaces and then all trailing semicolons, so any at the end of
            // the last node's own text go too.
            if (retVal.EndsWith("; "))
            {
                string tmp = retVal.TrimEnd(' ');

                retVal = tmp.TrimEnd(';');
            }

            return retVal;
        }

        /// <summary>
        /// Same joining as above, but with the caller's delimiter.
        /// </summary>
        public static string StringFromNodeList(XmlNodeList nodes, string delimiter)
        {
            if (nodes == null)
            {
                return "";
            }

            string retVal = "";
            foreach (XmlNode node in nodes)
            {
                retVal += node.InnerText.Replace(",", "") + delimiter;
            }

            // TrimEnd treats the delimiter as a set of characters and removes any trailing run of
            // them; with " / ", a last value ending in "/" loses that slash too.
            if (retVal.EndsWith(delimiter))
            {
                retVal = retVal.TrimEnd(delimiter.ToCharArray());
            }

            return retVal;
        }

        /// <summary>
        /// Collects the elements for each tag name in tag order, joins each group through
        /// StringFromNodeList and separates the groups with "; ". A tag with no elements adds an
        /// empty group.
        /// </summary>
        public static string StringFromTags(XmlDocument doc, string[] tags)
        {
            List<XmlNodeList> nodeLists = new List<XmlNodeList>();

            foreach (string tag in tags)
            {
                nodeLists.Add(doc.GetElementsByTagName(tag));
            }

            string retVal = "";
            foreach (XmlNodeList l in nodeLists)
            {
                retVal += StringFromNodeList(l) + "; ";
            }

            if (retVal.EndsWith("; "))
            {
                string tmp = retVal.TrimEnd(' ');

                retVal = tmp.TrimEnd(';');
            }
            // Runs only on a leading "; ": semicolons are stripped first, then spaces.
            if (retVal.StartsWith("; "))
            {
                string tmp1 = retVal.TrimStart(';');

                retVal = tmp1.TrimStart(' ');
            }

            return retVal;
        }

        /// <summary>
        /// Same as above with the caller's delimiter, whose characters are stripped as a set at
        /// both ends.
        /// </summary>
        public static string StringFromTags(XmlDocument doc, string[] tags, string delimiter)
        {
            System.Collections.Generic.List<XmlNodeList> nodeLists = new System.Collections.Generic.List<XmlNodeList>();

            foreach (string tag in tags)
            {
                nodeLists.Add(doc.GetElementsByTagName(tag));
            }

            string retVal = "";
            foreach (XmlNodeList l in nodeLists)
            {
                retVal += StringFromNodeList(l, delimiter) + delimiter;
            }

            if (retVal.EndsWith(delimiter))
            {
                retVal = retVal.TrimEnd(delimiter.ToCharArray());
            }
            if (retVal.StartsWith(delimiter))
            {
                retVal = retVal.TrimStart(delimiter.ToCharArray());
            }

            return retVal;
        }
        #endregion

        #region AddElement
        /// <summary>
        /// Creates the element in doc and appends it under obj, returning the appended node; obj
        /// must belong to doc, or AppendChild throws. A null or empty val gives an empty element.
        /// </summary>
        public static XmlNode AddElement(XmlDocument doc, XmlNode obj, string name, string val)
        {
            XmlElement newElt = doc.CreateElement(name);
            if (val != null && val.Length > 0)
            {
                newElt.InnerText = val;
            }
            else
            {
                newElt.InnerText = "";
            }
            return obj.AppendChild(newElt);
        }
        #endregion

        #region RemoveAttribute
        /// <summary>
        /// Walks node and all descendants, removing attName from every element. Nodes without
        /// children, which includes every text node, are also trimmed by the three helpers in
        /// order.
        /// </summary>
        public static void RemoveAttribute(XmlNode node, string attName)
        {
            XmlAttributeCollection atts = node.Attributes;
            // Attributes is null for non-element nodes such as text, so they skip removal.
            if (atts != null)
            {
                atts.Remove(atts[attName]);
            }

            if (!node.HasChildNodes)
            {
                TrimStartEndSpace(node);
                TrimNewLine(node);
                TrimAnySpace(node);
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                RemoveAttribute(childNode, attName);
            }
        }
        #endregion

        #region MergeXml-->將兩個XML Document的內容整合
        /// <summary>
        /// Loads appXml, fills empty title elements under its root from the second titles, then
        /// appends a deep copy of every child of contactXml's root and returns the merged markup.
        /// All eight strings must be non-null, because Equals is called on them.
        /// </summary>
        public static string MergeXml(string appXml, string contactXml, string secondInventionChinese,
            string secondInventionEnglish, string secondUtilityChinese, string secondUtilityEnglish,
            string secondDesignChinese, string secondDesignEnglish)
        {
            XmlDocument appDoc = new XmlDocument();
            appDoc.LoadXml(appXml);

            // Only the first non-empty Chinese title among invention, utility and design is used.
            // It is written only when the matching *-title-tw element under the root is empty, and
            // that element must exist. Values go in through InnerXml, so they are parsed as
            // markup.
            if (!secondInventionChinese.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("invention-title-tw").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("invention-title-tw").InnerXml = secondInventionChinese;
                }
            }
            else if (!secondUtilityChinese.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("utility-title-tw").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("utility-title-tw").InnerXml = secondUtilityChinese;
                }
            }
            else if (!secondDesignChinese.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("design-title-tw").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("design-title-tw").InnerXml = secondDesignChinese;
                }
            }

            // English titles follow the same first-non-empty rule into the *-title-en elements.
            if (!secondInventionEnglish.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("invention-title-en").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("invention-title-en").InnerXml = secondInventionEnglish;
                }
            }
            else if (!secondUtilityEnglish.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("utility-title-en").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("utility-title-en").InnerXml = secondUtilityEnglish;
                }
            }
            else if (!secondDesignEnglish.Equals(""))
            {
                if (appDoc.DocumentElement.SelectSingleNode("design-title-en").InnerXml.Equals(""))
                {
                    appDoc.DocumentElement.SelectSingleNode("design-title-en").InnerXml = secondDesignEnglish;
                }
            }

            XmlDocument contactDoc = new XmlDocument();
            contactDoc.LoadXml(contactXml);

            // ImportNode copies each node into appDoc's ownership, since a node from another
            // document can't be appended directly.
            foreach (XmlNode node in contactDoc.DocumentElement.ChildNodes)
            {
                XmlNode importNode = appDoc.ImportNode(node, true);
                appDoc.DocumentElement.AppendChild(importNode);
            }

            string retVal = appDoc.OuterXml;

            appDoc = null;
            contactDoc = null;

            return retVal;
        }
        #endregion

        /// <summary>
        /// 將application and admin 兩份Xml 做資料轉換
        /// </summary>
        /// <param name="xslFullName">xsl 檔名</param>
        /// <param name="destXMLPath">結果存放目錄</param>
        /// <param name="root">Node跟目錄</param>
        /// <param name="p1">root的路徑'/tw-patent-document'</param>
        /// <param name="p2">admin路徑'/tw-patent-document/admin'</param>
        /// <returns>回傳目錄</returns>
        public static string TransformWithParams(string xslFullName,
           string root, string destXMLPath, string p1, string p2,
            string p3, string p4)
        {
            // Compiles the stylesheet at xslFullName, transforms p1 with all four XML strings
            // passed as parameters, and writes the result to destXMLPath, which is then returned.
            XslCompiledTransform transform = new XslCompiledTransform();
            XsltSettings settings = new XsltSettings();
            settings.EnableScript = true;
            // Scripts in the stylesheet are allowed; with a null resolver, external resources the
            // stylesheet references are not resolved.
            transform.Load(xslFullName, settings, null);
            settings = null;

            // p1 is the document being transformed and is parsed a second time as parameter pXml1.
            // p2 to p4 reach the stylesheet only as pXml2 to pXml4, and root as the string pRoot,
            // all in the empty namespace.
            XPathDocument xsl1 = new XPathDocument(StreamFromString.generate(p1));

            XsltArgumentList argList = new XsltArgumentList();
            argList.AddParam("pXml1", "", new XPathDocument(StreamFromString.generate(p1)));
            argList.AddParam("pXml2", "", new XPathDocument(StreamFromString.generate(p2)));
            argList.AddParam("pXml3", "", new XPathDocument(StreamFromString.generate(p3)));
            argList.AddParam("pXml4", "", new XPathDocument(StreamFromString.generate(p4)));
            argList.AddParam("pRoot", "", root);


            // The writer uses the stylesheet's own xsl:output settings. The file is created or
            // overwritten and is closed by the using block before the path returns.
            XmlWriterSettings xmlSetting = transform.OutputSettings;

            using (var xmlWriter = XmlWriter.Create(destXMLPath, xmlSetting))
            {
                transform.Transform(xsl1, argList, xmlWriter);
            }
            
            xsl1 = null;
            transform = null;

            return destXMLPath;
        }

        #region TrimStartEndSpace, TrimNewLine, TrimAnySpace

        private static void TrimStartEndSpace(XmlNode node)
        {
            node.InnerText = node.InnerText.Trim();
        }

        /// <summary>
        /// Removes the platform's newline sequence only for leaves whose parent is dreason,
        /// easily-obtained or recognize3.
        /// </summary>
        private static void TrimNewLine(XmlNode node)
        {
            if (node.ParentNode.LocalName == "dreason" ||
                node.ParentNode.LocalName == "easily-obtained" ||
                node.ParentNode.LocalName == "recognize3")
            {
                node.InnerText = node.InnerText.Replace(Environment.NewLine, "");
            }
        }

        /// <summary>
        /// For leaves under elements whose name ends in "country", removes ASCII spaces, full-width
        /// spaces and newlines anywhere in the text.
        /// </summary>
        private static void TrimAnySpace(XmlNode node)
        {
            if (node.ParentNode.LocalName.EndsWith("country"))
            {
                node.InnerText = node.InnerText.Replace(" ", "").Replace("　", "").Replace(Environment.NewLine, "");
            }
        }

        /// <summary>
        /// Only Environment.NewLine as a whole sequence is removed, so a lone line feed stays where
        /// the platform newline is two characters. A null argument throws.
        /// </summary>
        public static string TrimAnySpace(string pram)
        {
            return pram.Replace("　", "").Replace(" ", "").Replace(Environment.NewLine, "");
        }

        #endregion

        #region 取Node指定屬性
        /// <summary>
        /// Returns "" when no node matches; a matching node without the target attribute throws a
        /// NullReferenceException. The catch rethrows unchanged, so load and XPath errors reach the
        /// caller.
        /// </summary>
        public static string SelectSingleAttribute(string xmlFilePath, string xPath, string target)
        {
            XmlDocument xd = new XmlDocument();

            try
            {
                xd.Load(xmlFilePath);
                XmlNode node = xd.SelectSingleNode(xPath);
                if (node == null)
                {
                    return "";
                }
                else
                {
                    return node.Attributes[target].Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region CDATA
        /// <summary>
        /// Walks from root through its descendants and following siblings, replacing the text of
        /// elements listed in the mapping with CDATA sections of the same value.
        /// </summary>
        public static void XmlDocumentAddCDATA(XmlNode root, String FormName)
        {
            // The mapping is read from the html2xml-mapping folder under the application's base
            // directory.
            if (mappingdoc.InnerXml == "")
            {
                mappingdoc.Load(AppDomain.CurrentDomain.BaseDirectory + "\\html2xml-mapping\\mapping.xml");
            }
            

            if (root is XmlElement)
            {
                // The lookup key combines FormName with this element's own name under the fixed
                // type entry; a hit arms replaceFlag for this element's text.
                xpath = "type[@name='特殊符號欄位清單']/form[@name='" + FormName + "']/file[@name='" + root.Name + "']";

                XmlNode nodeMapping = mappingdoc.DocumentElement.SelectSingleNode(xpath);

                if (nodeMapping == null)
                {
                    replaceFlag = false;
                }
                else
                {
                    replaceFlag = true;
                }

                // The first child is visited before the next sibling, so a text first child reads
                // the flag just set; a child element sets the flag again for itself.
                if (root.HasChildNodes)
                {
                    XmlDocumentAddCDATA(root.FirstChild,FormName);
                }
                if (root.NextSibling != null)
                {
                    XmlDocumentAddCDATA(root.NextSibling,FormName);
                }
            }
            else if (root is XmlText)
            {
                // Only a text node reached while the flag is armed is wrapped, and the flag is
                // cleared either way. A text node does not continue to its next sibling, and node
                // types other than elements and text end the walk at that point.
                if (replaceFlag)
                {
                    replaceString = ((XmlText)root).Value;

                    root.ParentNode.ReplaceChild(root.OwnerDocument.CreateCDataSection(replaceString), root);
                }

                replaceFlag = false;
            }
        }
        #endregion
    }
}
