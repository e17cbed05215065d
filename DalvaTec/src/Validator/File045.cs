/*
 * Holds one loaded form XML document and prepares it for import. Loading through LoadXml strips
 * newlines and orgName attributes, moves the version, edit-type, update-date and environment
 * elements out into string properties, and normalizes goods-item separators. Mapping metadata, set
 * by SetMappingFileInfo or the two-argument constructor, fills the form names and codes that later
 * path-building and file-naming steps read, so it must be set before SetFilePath or the image
 * savers run. The image savers parse m_Img, write each image under the output tree, rewrite the
 * matching file references in m_Doc and reload it through LoadXml, so each rewrite reruns that
 * cleanup.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using DalvaTec.Service;
using DalvaTec.Util;


namespace DalvaTec.Validator
{
    /// <summary>
    /// Disposal only drops the references to m_Doc and m_Img; once that happens, any method that
    /// reads m_Doc fails with a null reference.
    /// </summary>
    public class File045 : IDisposable
    {
        /// <summary>
        /// The working form document; the constructor, LoadXml and the image and media savers all
        /// replace or edit its content.
        /// </summary>
        public XmlDocument m_Doc = new XmlDocument();

        /// <summary>
        /// Form name taken from the mapping file name or the mapping node's name attribute;
        /// SetIsGroup searches it for fixed markers.
        /// </summary>
        public string m_TwName_long;

        /// <summary>
        /// The long name with one fixed suffix removed; CheckPDFnoMod compares it against its list
        /// of excluded names.
        /// </summary>
        public string m_TwName_short;

        /// <summary>
        /// Path of the source file, set by SetAppPath or SetFilePath; it stays unchanged when
        /// neither finds a match.
        /// </summary>
        public string m_FileSrcPath { get; set; }

        /// <summary>
        /// Location of the mapping XML that IsXmlAccordMapping loads.
        /// </summary>
        public string m_MappingPath { get; set; }

        /// <summary>
        /// Form code from the mapping node's code attribute; SetFilePath picks the PDF or image
        /// path by its prefix, and SaveSpecImages uses it to build replacement image names.
        /// </summary>
        public string m_AppCode;

        public string m_TagCode;

        public string m_UnzipPath { get; set; }

        public string m_ZipPath { get; set; }

        public string m_ZipName { get; set; }

        /// <summary>
        /// XML text holding image elements whose fileName and src attributes describe the images
        /// and whose text carries base64 data or, for big files, a path relative to m_UnzipPath.
        /// </summary>
        public string m_Img;

        /// <summary>
        /// Filled by processEditType from the removed app-edit-type element; this and the following
        /// tag properties keep only the first matching element's inner XML.
        /// </summary>
        public string appEdiy_Tag { get; set; }

        public string specEdiy_Tag { get; set; }

        // Art 60-1
        public string environment_Info { get; set; }

        /// <summary>
        /// Filled from the removed sp_environment_Info element.
        /// </summary>
        public string sp_environment_Info { get; set; }

        public string version_Tag { get; set; }

        /// <summary>
        /// Filled from an img under reason, then overwritten by one under with-reason when both
        /// exist.
        /// </summary>
        public string imgEdiy_Tag { get; set; }


        /// <summary>
        /// Filled from the lastupdate element, not from an ap_-prefixed one.
        /// </summary>
        public string ap_lastupdate_Tag { get; set; }
        public string sp_lastupdate_Tag { get; set; }

        public string ap_version_Tag { get; set; }
        public string sp_version_Tag { get; set; }

        /// <summary>
        /// When true, SaveSpecImages copies image files from m_UnzipPath instead of decoding base64
        /// text.
        /// </summary>
        public bool m_isBigFile;

        /// <summary>
        /// Set to true by SetIsGroup when either marker appears in the long name; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool m_IsGroup;

        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        public File045()
        { }

        /// <summary>
        /// Loads the text as given, without the ProcessXml cleanup that LoadXml applies.
        /// </summary>
        public File045(string xml, string mapping)
        {
            m_Doc.LoadXml(xml);
            m_MappingPath = mapping;

            // Takes the text after the last backslash and removes ".xml", so @"C:\maps\Form.xml"
            // yields "Form".
            m_TwName_long = mapping.Substring(mapping.LastIndexOf(@"\") + 1).Replace(".xml", "");
            m_TwName_short = m_TwName_long.Replace("申請書", "");
            // Tag and app codes stay null on this path, so SetFilePath's sent branch would fail
            // here until SetMappingFileInfo supplies a code.
            m_TagCode = null;
            m_AppCode = null;

            this.SetIsGroup();
        }
        /// <summary>
        /// Builds BaseDirectory\XSD\045_{rootName}.xsd and throws FileNotFoundException if the file
        /// is missing; for a name such as "abc-sequence", where "sequence" starts at index 4, it
        /// returns an empty string before any lookup.
        /// </summary>
        public static string XsdFull(string rootName)
        {
            // 可避免sequence XSD值抓錯
            if (rootName.IndexOf("sequence") > 1)
            {
                return "";
            }

            string xsdPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XSD\045_" + rootName + ".xsd");
            if (!File.Exists(xsdPath))
            {
                throw new FileNotFoundException("XSD檔案不存在", xsdPath);
            }
            return xsdPath;
        }

        /// <summary>
        /// Same lookup as XsdFull but for the {rootName}-seq.xsd file, with no sequence check.
        /// </summary>
        public static string XsdSeqFull(string rootName)
        {
            string xsdPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XSD\045_" + rootName + "-seq.xsd");
            if (!File.Exists(xsdPath))
            {
                throw new FileNotFoundException("XSD檔案不存在", xsdPath);
            }
            return xsdPath;
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears managed references only; there is no finalizer work, since the disposing flag
        /// gates everything.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Doc != null)
                {
                    this.m_Doc = null;
                }

                if (m_Img != null)
                {
                    this.m_Img = null;
                }
            }
        }
        /// <summary>
        /// Runs the text through ProcessXml before loading, so the extracted tag properties are
        /// refreshed and goods-item validation can throw on each call.
        /// </summary>
        public void LoadXml(string xml)
        {
            m_Doc.LoadXml(this.ProcessXml(xml));
        }


        /// <summary>
        /// Returns early when the CheckPDFnoModSwitch setting is "0". Otherwise it throws
        /// MyException carrying the file name, the part after the last backslash, when the PDF's
        /// CreationDate and ModDate entries differ, except for the four listed form names.
        /// </summary>
        public void CheckPDFnoMod(string FilePath)
        {
            if (Config.GetConfigInfo("CheckPDFnoModSwitch") == "0") { return; }

            iTextSharp.text.pdf.PdfReader reader = null;
            // The reader is opened before the try block, so the finally block closes it on every
            // path inside the try, including the early return for excluded forms.
            reader = new iTextSharp.text.pdf.PdfReader(FilePath);
            try
            {
            string CreationInfo = reader.Info["CreationDate"];
            string ModInfo = reader.Info["ModDate"];

            // 檢查審查表結構不回傳
            List<string> notShowTw = new List<string>() { "專利再酌案審查表", "專利分割案審查表", "專利申請案審查表", "專利再審查案審查表" };
            // This check runs after the dates are read but before they are compared, so excluded
            // forms never throw.
            if (notShowTw.Contains(this.m_TwName_short)) { return; }

            if (CreationInfo != ModInfo)
            {
                string[] FilePathAry = FilePath.Split('\\');
                throw new MyException(FilePathAry[FilePathAry.Length - 1].ToString());
            }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Resolves the mapping file under BaseDirectory\html2xml-mapping from the node's inner XML
        /// and copies name, tag and code attributes into the fields; a missing name attribute
        /// throws, while missing tag or code attributes leave the previous values in place.
        /// </summary>
        public void SetMappingFileInfo(XmlNode existsNode, bool isPatent)
        {
            m_MappingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"html2xml-mapping\" + existsNode.InnerXml);
            m_TwName_long = existsNode.Attributes["name"].Value;
            m_TwName_short = m_TwName_long.Replace("申請書", "");

            if (existsNode.Attributes["tag"] != null)
            {
                m_TagCode = existsNode.Attributes["tag"].Value;
            }
            if (existsNode.Attributes["code"] != null)
            {
                m_AppCode = existsNode.Attributes["code"].Value;
            }

            // A9801 becomes B9801 only when isPatent is false, and this runs after the code
            // attribute is read.
            if ("A9801".Equals(m_AppCode) && isPatent == false)
            {
                m_AppCode = "B9801";
            }    

            this.SetIsGroup();
        }
        private void SetIsGroup()
        {
            // Each of the two markers sets the flag independently; a name containing neither
            // leaves the flag at its earlier value.
            if (m_TwName_long.IndexOf("團體") >= 0)
            {
                m_IsGroup = true;
            }
            if (m_TwName_long.IndexOf("證明標章") >= 0)
            {
                m_IsGroup = true;
            }
        }

        /// <summary>
        /// Finds the source PDF by file-name pattern in the top folder only, and keeps the first
        /// entry returned. For import and valid, item "Form.xml" gives "*form*.pdf"; if nothing
        /// matches and the name has a hyphen, "A-B.xml" gives "*[A][b]*.pdf", with only the part
        /// after the hyphen lowercased. For sent, the item's code attribute is uppercased into
        /// "*CODE*.pdf".
        /// </summary>
        public void SetAppPath(TransType transType, string folderPath, XmlNode item)
        {
            String[] patentPath = new string[] { };
            if (transType == TransType.import || transType == TransType.valid)
            {
                patentPath = Directory.GetFiles(folderPath, "*" + item.InnerXml.ToLower().Replace(".xml", "*.pdf"), SearchOption.TopDirectoryOnly);

                if (patentPath == null || patentPath.Length == 0)
                {
                    if (item.InnerXml.ToLower().IndexOf('-') > -1)
                    {
                        string tempIdx1 = item.InnerXml.Substring(0, item.InnerXml.IndexOf('-'));
                        string tempIdx2 = item.InnerXml.Substring(item.InnerXml.IndexOf('-') + 1, item.InnerXml.Length - (item.InnerXml.IndexOf('-') + 1));

                        patentPath = Directory.GetFiles(folderPath, "*[" + tempIdx1 + "][" + tempIdx2.ToLower().Replace(".xml", "]*.pdf"), SearchOption.TopDirectoryOnly);
                    }
                }
            }

            if (transType == TransType.sent)
            {
                patentPath = Directory.GetFiles(folderPath, "*" + item.Attributes["code"].Value.ToUpper() + "*.pdf", SearchOption.TopDirectoryOnly);
            }

            // When no pattern matched, m_FileSrcPath keeps its earlier value.
            if (patentPath != null && patentPath.Length > 0)
            {
                this.m_FileSrcPath = patentPath[0];
            }
        }

        /// <summary>
        /// For import and valid the path is simply folder plus file name. For sent, a folder ending
        /// in "0\PDF" is cut back to "0", so "D:\t\0\PDF" becomes "D:\t\0". The code then chooses
        /// either PDF\{code}.pdf or XML\IMG-1\{code}\{fileName}. Codes outside the listed prefixes
        /// leave the path unchanged, and a null m_AppCode throws.
        /// </summary>
        public void SetFilePath(TransType transType, string folderPath, string fileName)
        {
            if (transType == TransType.import || transType == TransType.valid)
            {
                this.m_FileSrcPath = Path.Combine(folderPath, fileName);
            }

            if (transType == TransType.sent)
            {
                string TreePath = folderPath.Replace(@"0\PDF", "0");

                if (this.m_AppCode.StartsWith("A0101_"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "PDF\\" + m_AppCode + ".pdf");
                }
                if (this.m_AppCode.StartsWith("A0202_"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "PDF\\" + this.m_AppCode + ".pdf");
                }
                if (this.m_AppCode.StartsWith("A0102_"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "PDF\\" + this.m_AppCode + ".pdf");
                }
                if (this.m_AppCode.StartsWith("A0302_"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "PDF\\" + this.m_AppCode + ".pdf");
                }
                if (this.m_AppCode.StartsWith("A3202_"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "PDF\\" + this.m_AppCode + ".pdf");
                }
                if (this.m_AppCode.Equals("A9801"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "XML\\IMG-1\\" + this.m_AppCode + @"\" + fileName);
                }
                if (this.m_AppCode.Equals("B9801"))
                {
                    this.m_FileSrcPath = Path.Combine(TreePath, "XML\\IMG-1\\" + this.m_AppCode + @"\" + fileName);
                }
            }
        }

        /// <summary>
        /// Loads the mapping file on each call and returns true only when its root's name attribute
        /// equals the local name of the loaded document's root; a mapping root without that
        /// attribute throws.
        /// </summary>
        public bool IsXmlAccordMapping()
        {
            XmlDocument mapping = new XmlDocument();
            mapping.Load(this.m_MappingPath);
            if (mapping.DocumentElement.Attributes["name"].InnerText.Equals(this.m_Doc.DocumentElement.LocalName))
            {
                mapping = null;
                return true;
            }
            mapping = null;
            return false;
        }

        /// <summary>
        /// Newlines are removed before parsing; the cleanup then runs in a fixed order. orgName
        /// removal comes first, then metadata extraction and removal, then goods-item
        /// normalization, which can throw.
        /// </summary>
        private string ProcessXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml.Replace(Environment.NewLine, ""));

            this.Process(doc);

            this.processEditType(doc);

            this.NormalizeItemsSeparator(doc);

            return doc.OuterXml;
        }


        private void processEditType(XmlDocument doc)
        {
            // Each lookup takes only the first match anywhere in the document, stores its inner
            // XML and detaches the element. When an element is absent, the property keeps its
            // earlier value.
            XmlNode appEdit = doc.SelectSingleNode("//app-edit-type");
            if (appEdit != null)
            {
                this.appEdiy_Tag = appEdit.InnerXml;
                XmlNode parentNode = appEdit.ParentNode;
                parentNode.RemoveChild(appEdit);
            }

            XmlNode spEdit = doc.SelectSingleNode("//spec-edit-type");
            if (spEdit != null)
            {
                this.specEdiy_Tag = spEdit.InnerXml;
                XmlNode parentNode2 = spEdit.ParentNode;
                parentNode2.RemoveChild(spEdit);
            }

            XmlNode version = doc.SelectSingleNode("//version");
            if (version != null)
            {
                this.version_Tag = version.InnerXml;
                XmlNode parentNode3 = version.ParentNode;
                parentNode3.RemoveChild(version);
            }

            XmlNode img = doc.SelectSingleNode("//reason//img");
            if (img != null)
            {
                this.imgEdiy_Tag = img.InnerXml;
                XmlNode parentNode6 = img.ParentNode;
                parentNode6.RemoveChild(img);
            }

            XmlNode img2 = doc.SelectSingleNode("//with-reason//img");
            if (img2 != null)
            {
                this.imgEdiy_Tag = img2.InnerXml;
                XmlNode parentNode7 = img2.ParentNode;
                parentNode7.RemoveChild(img2);
            }

            // Art60-1
            XmlNode environment = doc.SelectSingleNode("//environment_Info");
            if (environment != null)
            {
                this.environment_Info = environment.InnerXml;
                XmlNode parentNode4 = environment.ParentNode;
                parentNode4.RemoveChild(environment);
            }

            XmlNode sp_environment = doc.SelectSingleNode("//sp_environment_Info");
            if (sp_environment != null)
            {
                this.sp_environment_Info = sp_environment.InnerXml;
                XmlNode parentNode5 = sp_environment.ParentNode;
                parentNode5.RemoveChild(sp_environment);
            }


            // <ap_version>0</ap_version>

            XmlNode ap_version = doc.SelectSingleNode("//ap_version");
            if (ap_version != null)
            {
                this.ap_version_Tag = ap_version.InnerXml;
                XmlNode node = ap_version.ParentNode;
                node.RemoveChild(ap_version);
            }

            // <lastupdate>20130924</lastupdate>
            XmlNode lastupdate = doc.SelectSingleNode("//lastupdate");
            if (lastupdate != null)
            {
                this.ap_lastupdate_Tag = lastupdate.InnerXml;
                XmlNode node = lastupdate.ParentNode;
                node.RemoveChild(lastupdate);
            }

            // <sp_lastupdate>20130924</sp_lastupdate>
            XmlNode sp_lastupdate = doc.SelectSingleNode("//sp_lastupdate");
            if (sp_lastupdate != null)
            {
                this.sp_lastupdate_Tag = sp_lastupdate.InnerXml;
                XmlNode node = sp_lastupdate.ParentNode;
                node.RemoveChild(sp_lastupdate);
            }
            // <sp_version>0</sp_version>

            XmlNode sp_version = doc.SelectSingleNode("//sp_version");
            if (sp_version != null)
            {
                this.sp_version_Tag = sp_version.InnerXml;
                XmlNode node = sp_version.ParentNode;
                node.RemoveChild(sp_version);
            }
        }

        /// <summary>
        /// Runs on every items element under goodsandservicelist. ASCII semicolons become
        /// full-width ones and trailing full-width periods are trimmed before validation, so
        /// "pens;ink。" becomes "pens；ink".
        /// </summary>
        private void NormalizeItemsSeparator(XmlDocument doc)
        {
            String GoodItems = "";
            if (doc.SelectNodes("//goodsandservicelist/items").Count > 0)
            {
                foreach (XmlNode fileNameNode in doc.SelectNodes("//goodsandservicelist/items"))
                {
                    if (fileNameNode.InnerXml.IndexOf(";") > -1)
                    {
                        GoodItems = fileNameNode.InnerXml;

                        fileNameNode.InnerXml = GoodItems.Replace(";", "；");
                    }

                    fileNameNode.InnerXml = fileNameNode.InnerXml.TrimEnd('。');

                    this.ValidGoodItems(fileNameNode.InnerXml);
                }
            }
        }

        /// <summary>
        /// Splits on the full-width semicolon and throws ERROR_GOODITEMS when any piece contains no
        /// character outside the ASCII and full-width digits. That covers "12" and an empty piece
        /// left by a trailing separator, while "pens" passes.
        /// </summary>
        private void ValidGoodItems(string GoodItems)
        {
            string[] ItemList = GoodItems.Split('；');
            Regex notNumber = new Regex(@"[^１２３４５６７８９０1234567890]");

            foreach (string Item in ItemList)
            {
                if (!notNumber.IsMatch(Item))
                {
                    throw new File045.MyException("ERROR_GOODITEMS");
                }
            }
        }

        /// <summary>
        /// The root is handled here and again by the two-argument overload; children are reached
        /// only through that overload.
        /// </summary>
        private void Process(XmlNode node)
        {
            XMLUtil.RemoveAttribute(node, "orgName");

            if (node.HasChildNodes)
            {
                this.Process(node, 0);
            }
        }

        /// <summary>
        /// Depth-first walk that calls XMLUtil.RemoveAttribute for orgName on each node reached.
        /// </summary>
        private void Process(XmlNode node, int level)
        {
            XMLUtil.RemoveAttribute(node, "orgName");

            foreach (XmlNode child in node.ChildNodes)
            {
                this.Process(child, level+1);
            }
        }

        /*1.將舊檔名取出
         * 2.替換新檔名
         * 3.xml取出
         * 4.詢問舊檔名並替換成新檔名
         * 5.重新載入xml    重複一次
         * 6.另存圖*/
        public void SaveSpecImages(string p_Prefix, string path0)
        {
            // 說明書
            if (string.IsNullOrEmpty(m_Img)
                || m_Img.ToString().Equals("System.Collections.ArrayList")
                || m_Img.ToString().Equals("1"))
            {
                // Nothing is saved when m_Img is empty or equals either of the two fixed strings
                // checked above.
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(m_Img);

            // Counter for renamed images only, so names with only ASCII letters, digits and dots
            // do not advance it.
            int chineseIndex = 1;
            /*說明書圖檔名稱清單 */
            ArrayList XmlImgs = new ArrayList();

            foreach (XmlNode node in xmlDoc.GetElementsByTagName("image"))
            {
                string oldFileName = node.Attributes["fileName"].Value;

                string newFileName = string.Empty;
                string xmlFileName = string.Empty;
                string saveFileName = string.Empty;

                //儲存有SPEC XML裡的img標籤中，出現過的圖檔名稱
                XmlImgs.Add(node.InnerText);

                /*解決區別申請書圖檔名重複問題*/
                string src = node.Attributes["src"].Value;
                // An empty src stops the whole import with an exception; files already written for
                // earlier images stay on disk.
                if (src == string.Empty || src == "")
                {
                    _logger.Error(string.Format("說明書圖片資訊異常，請重新轉檔後，再行匯入。"));
                    throw new Exception("說明書的圖片資訊異常，請重新轉檔匯入。");
                }

                // A name failing the ASCII check is replaced. With m_AppCode "A0202_1", p_Prefix
                // "02_" and the first such file "my pic.png", the new name is "A0202_1_1.png", the
                // reference becomes "IMG-2/Draw/02_A0202_1_1.png", and the file goes to
                // path0\XML\IMG-2\Draw\02_A0202_1_1.png.
                if (isChinese(oldFileName))
                {
                    newFileName = m_AppCode + "_" + chineseIndex.ToString() + Path.GetExtension(oldFileName);
                    xmlFileName = "IMG-2/Draw/" + p_Prefix + newFileName;
                    saveFileName = Path.Combine(path0, @"XML\IMG-2\Draw\" + p_Prefix + newFileName);
                    chineseIndex++;
                }
                else
                {
                    xmlFileName = "IMG-2/Draw/" + p_Prefix + oldFileName;
                    saveFileName = Path.Combine(path0, @"XML\IMG-2\Draw\" + p_Prefix + oldFileName);
                }

                // Replaces every quoted occurrence of the old name in the document text and
                // reloads through LoadXml, which reruns ProcessXml on the whole document for each
                // image.
                LoadXml(this.m_Doc.OuterXml.Replace("\"" + oldFileName + "\"", "\"" + xmlFileName + "\""));

                /*1.影像檔大於2M，圖檔不壓縮轉成base64字串，匯入後會將圖檔複製至對應的路徑底下 
                 * 2.小於2M，將圖檔base64字串->binary->IMG-2->draw底下 */

                if (this.m_isBigFile)
                {
                    // File.Copy without overwrite throws if the target already exists, as does
                    // CreateNew in the other branch, so saving the same prefix twice into one tree
                    // fails.
                    System.IO.File.Copy(Path.Combine(this.m_UnzipPath, node.InnerText), saveFileName);
                }
                else
                {
                    using (FileStream fs = new FileStream(saveFileName, FileMode.CreateNew))
                    {
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(Convert.FromBase64String(node.InnerText));
                        bw.Close();
                    }
                }
            }

            // Runs only after every image is written, so the file count in the Draw folder
            // includes all of them.
            CompareXmlImgandPic(path0, p_Prefix, XmlImgs);

            xmlDoc = null;
        }



        /// <summary>
        /// 比較XML和IMG-2內有沒有包含不存在的圖測
        /// </summary>
        /// <param name="XmlPath"></param>
        /// <param name="SpcNo"></param>
        /// <param name="XmlImgs"></param>
        public void CompareXmlImgandPic(string XmlPath, string SpcNo,ArrayList XmlImgs)
        {
            // Counts files in XML\IMG-2\Draw whose names start with the prefix, then compares them
            // with the distinct img file references in m_Doc, including those inside tables. A
            // mismatch throws; a mismatch between those references and the distinct names in
            // XmlImgs only logs a warning. Example: references 02_a.png, 02_a.png and 02_b.png
            // give 2 distinct, so the folder must hold exactly two 02_ files.
            string FilePath = Path.Combine(XmlPath, @"XML\IMG-2\Draw\");
            string[] File = System.IO.Directory.GetFiles(FilePath, SpcNo+"*");
            int fileCnt = File.Length;

            ArrayList XmlSpec = new ArrayList();
            ArrayList XmlBigSpec = new ArrayList();
            ArrayList XmlTabSpec = new ArrayList();

            /* p_Prefix ，01 摘要、02 說明書、03 申請專利範圍 .....*/
            string SpcName = "";
            // Only these four prefixes get a display name; any other prefix leaves it empty in the
            // messages.
            switch (SpcNo)
            {
                case "01_":
                    SpcName = "摘要";
                    break;
                case "02_":
                    SpcName = "說明書";
                    break;
                case "03_":
                    SpcName = "申請專利範圍";
                    break;
                case "04_":
                    SpcName = "圖式";
                    break;
            }

            foreach (XmlNode node in m_Doc.GetElementsByTagName("img"))
            {
                // A missing file attribute throws a null reference, while an empty one is logged
                // and rethrown with the section name.
                string src = node.Attributes["file"].Value;
                if (src == string.Empty || src == "")
                {
                    _logger.Error(string.Format("[{0}]取得圖片FILE資訊，發生異常，取得的圖片資訊[{1}]", SpcName, node.OuterXml));
                    throw new Exception(string.Format("[{0}]圖片資訊異常，請重新轉檔後，再行匯入。", SpcName));
                }

                XmlSpec.Add(src);
            }

            foreach (XmlNode node in m_Doc.GetElementsByTagName("table"))
            {
                // Each table's content, with CDATA markers removed, must parse as a single XML
                // element, or LoadXml throws.
                string table = node.InnerXml;
                table = table.Replace("<![CDATA[", "");
                table = table.Replace("]]>", "");

                XmlDocument XmlTableDoc = new XmlDocument();
                XmlTableDoc.LoadXml(table);

                foreach (XmlNode node2 in XmlTableDoc.GetElementsByTagName("img"))
                {
                    string src = node2.Attributes["file"].Value;

                    if (src == string.Empty || src == "")
                    {
                        _logger.Error(string.Format("[{0}]取得TABLE內的圖片FILE資訊時，發生異常，取得的圖片資訊[{1}]", SpcName, node2.OuterXml));
                        throw new Exception(string.Format("[{0}]圖片資訊異常，請重新轉檔後，再行匯入。", SpcName));
                    }

                    XmlSpec.Add(src);
                }
            }

            // Both lists start empty, so FilterTag yields the distinct values in first-seen order.
            XmlTabSpec = this.FilterTag(XmlTabSpec, XmlSpec);
            XmlBigSpec = this.FilterTag(XmlBigSpec, XmlImgs);

            /* SPEC XML的圖片個數要和IMG的XML相同 
             * 但是XML內的圖片個數必須比IMG-2圖片個數少或等於XML的圖片個數 */
            Int32 XmlBigCnt = XmlBigSpec.Count;
            Int32 XmlTabCnt = XmlTabSpec.Count;

            if (XmlBigCnt != XmlTabCnt)
            {
                _logger.Warn(string.Format("IMG的XML圖片數量為:[{0}]；匯入之後SPEC的XML圖片名稱數量為:[{1}]，兩邊數量比對不符。", XmlBigCnt, XmlTabCnt));
            }

            if (fileCnt != XmlTabCnt)
            {
                _logger.Error(string.Format("匯入之後的XML圖片名稱數量為:[{0}]；IMG-2資料夾內的圖片數量為:[{1}]，兩邊數量比對不符。", XmlTabCnt, fileCnt));
                throw new Exception(string.Format("[{0}]轉檔後的圖片資訊不完整，請將[{1}]重新轉檔後，再行匯入。", SpcName, SpcName));
            }
        }

        /// <summary>
        /// 過濾已匯入之XML 的IMG標籤
        /// </summary>
        public ArrayList FilterTag(ArrayList FilterList, ArrayList OriList)
        {
            for (int i = 0; i < OriList.Count; i++)
            {
                if (FilterList.Contains(OriList[i]) == false)
                {
                    FilterList.Add(OriList[i]);
                }
            }

            return FilterList;
        }

        /// <summary>
        /// Saves each image from m_Img into its own folder, numbered from 1. With p_Prefix "P_",
        /// the second image "logo.jpg" gets the reference "IMG-1/TradeMark2/P_logo.jpg" and the
        /// file path0\XML\IMG-1\TradeMark2\P_logo.jpg. Each reference rewrite reloads m_Doc through
        /// LoadXml.
        /// </summary>
        public void SaveAppImages(string p_Prefix, string path0)
        {
            // 商標
            if (string.IsNullOrEmpty(m_Img))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(m_Img);

            int i = 0;

            foreach (XmlNode node in xmlDoc.GetElementsByTagName("image"))
            {
                i++;
                string fileName = node.Attributes["fileName"].Value;

                string temp = "IMG-1/TradeMark" + i + "/" + p_Prefix + fileName;

                LoadXml(this.m_Doc.OuterXml.Replace("\"" + fileName + "\"", "\"" + temp + "\""));

                SaveAppImage(p_Prefix, path0, i, node, fileName);
            }

            xmlDoc = null;
        }

        /// <summary>
        /// Creates the numbered folder if needed, and throws MyException with the given name when
        /// the resolved path lands outside that folder, as "..\x.jpg" would. It then decodes the
        /// node's base64 text into a new file. The node must not be null, and an existing file
        /// makes CreateNew throw.
        /// </summary>
        private static void SaveAppImage(string p_Prefix, string path0, int i, XmlNode node, string oldFileName)
        {
            string imgXMLTemp = Path.Combine(path0, @"XML\IMG-1\TradeMark" + i);
            if (!Directory.Exists(imgXMLTemp))
            {
                Directory.CreateDirectory(imgXMLTemp);
            }

            string fileName = Path.Combine(path0, @"XML\IMG-1\TradeMark" + i + @"\" + p_Prefix + oldFileName);

            string imgDirFull = Path.GetFullPath(imgXMLTemp).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(fileName).StartsWith(imgDirFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new MyException(oldFileName);
            }

            using (FileStream fs = new FileStream(fileName, FileMode.CreateNew))
            {
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(Convert.FromBase64String(node.InnerText));
            }
        }

        /// <summary>
        ///  代理人檔，應備註資料如有修改請說明
        /// </summary>
        /// <param name="p_Prefix"></param>
        /// <param name="path0"></param>
        public void SaveAppImagesDup(string p_Prefix, string path0)
        {
            // Numbers img elements by document position; those under a reason element are skipped
            // but still advance the counter, so a later image keeps its TradeMark number.
            int i = 0;
            foreach (XmlNode node in m_Doc.GetElementsByTagName("img"))
            {
                if (node.ParentNode.Name.Equals("reason"))
                {
                    i++;
                    continue;
                }

                i++;
                string fileName = node.Attributes["file"].Value;
                string temp = "IMG-1/TradeMark" + i + "/" + p_Prefix + fileName;

                // Only the attribute value changes, so the live element list being iterated stays
                // intact; the data comes from the m_Img image whose fileName matches the original
                // name.
                node.Attributes["file"].InnerXml = temp;

                // GetImageNode returns null when m_Img is empty or has no matching name, and
                // SaveAppImage then fails reading that node.
                SaveAppImage(p_Prefix, path0, i, GetImageNode(fileName), fileName);
            }

            // One reload after all rewrites, so ProcessXml runs once here rather than once per
            // image.
            LoadXml(this.m_Doc.OuterXml);
        }

        /// <summary>
        ///  新型初報的申請書 image 在補充說明裡
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private XmlNode GetImageNode(string fileName)
        {
            if (string.IsNullOrEmpty(m_Img))
            {
                return null;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(m_Img);

            foreach (XmlNode imgNode in xmlDoc.GetElementsByTagName("image"))
            {
                if (imgNode.Attributes["fileName"].Value.ToLower().Equals(fileName.ToLower()))
                {
                    return imgNode;
                }
            }

            xmlDoc = null;

            return null;
        }

        // 匯入聲音檔
        public void SaveAppSound(string origPath, string destPath, string fileName)
        {
            if (m_Doc.SelectSingleNode("//cl-sound-mark") == null) // miss sound mark
            {
                return;
            }

            m_Doc.SelectSingleNode("//cl-sound-mark").InnerXml = "IMG-1/SoundMark/" + fileName;

            this.m_Doc.LoadXml(this.m_Doc.OuterXml);

            File.Copy(origPath, destPath, true);
        }

        // 匯入動態圖檔
        public void SaveAppMotion(string origPath, string destPath, string fileName)
        {
            if (m_Doc.SelectSingleNode("//multimedia") == null)
            {
                return;
            }

            m_Doc.SelectSingleNode("//multimedia").InnerXml = "IMG-1/MotionMark/" + fileName;

            this.m_Doc.LoadXml(this.m_Doc.OuterXml);

            File.Copy(origPath, destPath, true);
        }

        // 驗證圖片檔名中文
        static public bool isChinese(string strChinese)
        {
            Boolean result = true;

            Regex EngNum = new Regex("^[A-Za-z0-9.]+$");
            if (!EngNum.IsMatch(strChinese))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Carries a bare file name or error key as its message, so a caller can tell these
        /// failures apart from other exceptions.
        /// </summary>
        public class MyException : Exception
        {
            public MyException(string message) : base(message) { }
        }
    }
}
