/*
 * Prepares one filing case for submission and checks it against its schema files. The constructor
 * reads the current case from the manager and the version data in clientupdate.xml. TransformXML
 * is the main entry point. It patches the contact and application XML by filling placeholder IDs,
 * names, countries and "後補" markers, and calls AssembleAppFiles to copy the DTD, PDFs, sound,
 * motion and attachment files into the case folder. It then merges the two documents, runs the
 * case's XSL and validates the output, including any sequence-listing XML, against DTDs.
 * getFilesHash separately records SHA-512 hashes of the source XML and of every XSD, XSL and DTD
 * the case uses, and progress and failures reach callers only through the three events.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using DalvaTec;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.CLS;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using DalvaTec.Validator;
using Validator.Lib;
using Validator.Properties;

namespace Validator.Lib
{
    /// <summary>
    /// Holds per-case state taken from the manager when it is constructed, so an instance works on
    /// one case and must be rebuilt for another. Public string fields are outputs read back by the
    /// caller after getFilesHash or TransformXML.
    /// </summary>
    public class Importer_Folder
    {
        /// <summary>
        /// Raised when TransformXML or AssembleAppFiles begins. TransformXML calls
        /// AssembleAppFiles, so listeners see an assemble start/end pair nested inside the
        /// transform pair.
        /// </summary>
        public event ValidStartedEventHandler validStarted;
        /// <summary>
        /// Raised for each problem found. Several checks raise it and keep going, so one run can
        /// report many errors before it returns.
        /// </summary>
        public event ValidErrorEventHandler validError;
        /// <summary>
        /// Raised only when the step finished without an exception. A step that reported errors
        /// through validError can still end here and return true.
        /// </summary>
        public event ValidEndedEventHandler validEnded;

        /// <summary>
        /// The manager supplies the current case and the m_WithContact flag, which TransformXML
        /// re-reads on each call.
        /// </summary>
        ManagerTrans m_Manager;

        /// <summary>
        /// Case, application file, contact file and specification list are all captured from the
        /// manager's current case in the constructor.
        /// </summary>
        Case045 m_Case;
        File045 m_App;
        /// <summary>
        /// Contact-data file found by code A9801 for patents or B9801 otherwise. Only read when the
        /// case's m_WithContact is not "n".
        /// </summary>
        File045 m_ContactFile;
        List<Spec045> m_Specs = new List<Spec045>();

        /// <summary>
        /// Both are filled by the constructor from the first clientupdate.xml update-item whose
        /// update-type is ALL.
        /// </summary>
        public string eset_version_Tag;
        public string eset_lastupdate_Tag;

        #region hash值
        /// <summary>
        /// Names and lowercase hex SHA-512 hashes of the main application's XML, XSD, sequence XSD,
        /// XSL and DTD, all set by getFilesHash.
        /// </summary>
        public string XML_FileName;
        public string XSD_FileName;
        public string XSDSEQ_FileName;
        public string XSL_FileName;
        public string DTD_FileName;
        public string XML_hash;
        public string XSD_hash;
        public string XSDSEQ_hash;
        public string XSL_hash;
        public string DTD_hash;
        /// <summary>
        /// The specification XSL/DTD and sequence DTD values are overwritten for each specification
        /// or sequence file found, so they hold the last one processed.
        /// </summary>
        public string SpecXsl;
        public string SpecDtd;
        public string SeqDtd;
        public string SpecXsl_hash;
        public string SpecDtd_hash;
        public string SeqDtd_hash;
        /// <summary>
        /// Each list grows in pairs: a file name followed by its hash. For example, SpecXml[0] is a
        /// spec XML name and SpecXml[1] its hash.
        /// </summary>
        public List<string> SpecXml = new List<string>();
        public List<string> SpecXsd = new List<string>();
        public List<string> SpecXsdSeq = new List<string>();
        #endregion

        /// <summary>
        /// Set to true by onXMLValidError when a DTD validation message is not one of the tolerated
        /// placeholder cases. ValidDTD and ValidWIPODTD read it after their read loops finish.
        /// </summary>
        private bool isDTDError;

        #region 【第二次發明、實用新型專利申請、第二次設計專利申請重複提送的檢測程式】
        /// <summary>
        /// Set to "後補" by InsertNoIDCode_ReplaceComma when the matching title is that placeholder,
        /// then passed into XMLUtil.MergeXml for the transform input.
        /// </summary>
        public string secondInventionChinese = string.Empty;
        public string secondInventionEnglish = string.Empty;
        public string secondUtilityChinese = string.Empty;
        public string secondUtilityEnglish = string.Empty;
        public string secondDesignChinese = string.Empty;
        public string secondDesignEnglish = string.Empty;
        #endregion

        /// <summary>
        /// The program folder taken from the user-scoped S045 variable. The constructor replaces it
        /// with the current base directory when it is missing or different. Later path building
        /// concatenates subfolder names directly onto it, so it must end with a directory
        /// separator, as AppDomain.BaseDirectory does.
        /// </summary>
        readonly string s045 = Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User);

        /// <summary>
        /// default是xml匯入
        /// </summary>
        public bool m_isImport = true;
        /// <summary>
        /// Construction order matters: the S045 folder is settled first because clientupdate.xml is
        /// loaded from it at the end.
        /// </summary>
        public Importer_Folder(ManagerTrans manager)
        {
            #region 設定環境變數S045
            // Compares exactly against AppDomain.BaseDirectory, so running from another folder
            // rewrites the user variable to the new location on the next construction.
            if (string.IsNullOrEmpty(s045) || !AppDomain.CurrentDomain.BaseDirectory.Equals(s045))
            {//如果因為windows update導致環境變數消失則再設定一次
                // Assigning the readonly field here is allowed because this is the constructor.
                s045 = AppDomain.CurrentDomain.BaseDirectory;
                Environment.SetEnvironmentVariable("S045", s045, EnvironmentVariableTarget.User);
            }

            #endregion

            // Configures log4net from the application configuration on every construction, so each
            // importer reapplies the same logging setup.
            log4net.Config.XmlConfigurator.Configure();

            this.m_Manager = manager;
            this.m_Case = manager.m_NowCase;
            this.m_App = m_Case.m_App;
            this.m_Specs = m_Case.m_Specs;

            // The two checks are complementary, so exactly one contact code is searched for each
            // case.
            if (m_Case.m_isPatent)
            {
                m_ContactFile = m_Case.FindFile045viaCode("A9801");
            }
            if (!m_Case.m_isPatent)
            {
                m_ContactFile = m_Case.FindFile045viaCode("B9801");
            }

            XmlDocument clientupdateXmlDoc = new XmlDocument();
            //Load the file into the XmlDocument

            string cl_updatePath = Path.Combine(s045, "clientupdate.xml");
            // clientupdate.xml must exist in the S045 folder and contain an update-item whose
            // update-type text is ALL. Otherwise Load throws, or updateNode is null and reading
            // its parent fails, so construction fails.
            clientupdateXmlDoc.Load(cl_updatePath);

            //宣告取得第一筆、version-num：最新的電子申請系統年。ex.[2020]
            XmlNode updateNode = clientupdateXmlDoc.SelectSingleNode("//update-item/update-type[text()='ALL']");

            //宣告取得第一筆、version-num：最新的電子申請系統年。ex.[2020]
            eset_version_Tag = updateNode.ParentNode.SelectSingleNode("version-num").InnerText;//取得ParentNode--trans-program(第一層)->version-info(第二層)
            // Both values come from siblings under the parent of the matched update-type node, not
            // from the whole document.
            eset_lastupdate_Tag = updateNode.ParentNode.SelectSingleNode("lastupdate").InnerText;//取得ParentNode--trans-program(第一層)->version-info(第二層)
        }

        /// <summary>
        /// Only computes and stores hashes and names. It copies and validates nothing, and it needs
        /// the schema files to already exist under the S045 XSD, XSL and DTD folders, because any
        /// missing file throws from getSHA512 and ends the method.
        /// </summary>
        public void getFilesHash(ManagerTrans manager)
        {
            #region 取得XML、XSD、XSL、DTD HASH值
            #region 取得XML
            string XMLPath = m_App.m_MappingPath;
            XML_hash = getSHA512(XMLPath);
            // Takes the last backslash-separated segment as the file name, e.g.
            // "C:\case\XML\P0101.xml" gives "P0101.xml".
            string[] xmlNameIndex = XMLPath.Split('\\');
            XML_FileName = xmlNameIndex[xmlNameIndex.Length - 1].ToString();
            #endregion

            #region 取得XSD

            // Names are derived from the case's root element name. For example, a root of
            // "sound-mark-application" gives "045_sound-mark-application.xsd",
            // "045_sound-mark-application-seq.xsd" and "sound-mark-application.xsl", and
            // getFileName maps the DTD to "trademark-application.dtd".
            XSD_FileName = "045_" + m_Case.m_AppRoot + ".xsd";
            XSDSEQ_FileName = "045_" + m_Case.m_AppRoot + "-seq.xsd";
            XSL_FileName = m_Case.m_AppRoot + ".xsl";
            DTD_FileName = getFileName(m_Case.m_AppRoot);
            // The subfolder is appended to s045 by string concatenation before Path.Combine, which
            // relies on s045 ending in a separator.
            string XSDPath = Path.Combine(s045 + @"XSD\", XSD_FileName);
            XSD_hash = getSHA512(XSDPath);

            string XSDSEQPath = Path.Combine(s045 + @"XSD\", XSDSEQ_FileName);
            XSDSEQ_hash = getSHA512(XSDSEQPath);
            #endregion

            #region 取得XSL
            #region 取得XSL檔案
            string XSLPath = Path.Combine(s045 + @"XSL\", XSL_FileName);
            XSL_hash = getSHA512(XSLPath);
            #endregion

            #endregion

            #region 取得DTD
            string DTDPath = Path.Combine(s045 + @"DTD\", DTD_FileName);
            DTD_hash = getSHA512(DTDPath);
            #endregion

            #region 取得說明書XML、XSD(含-seq)、XSL、DTD
            // Only the first specification's file count gates the block. Once it passes, every
            // specification in the case is walked, including any with no files.
            if (m_Specs.Count > 0 && m_Specs[0].m_Files.Count > 0)
            {
                foreach (Spec045 specFile045 in m_Case.m_Specs)
                {
                    for (int i = 0; i < specFile045.m_Files.Count; i++)
                    {
                        // Specification files whose document has no text are skipped, so they add
                        // no name/hash pairs.
                        if (specFile045.m_Files[i].m_Doc.InnerText != "")
                        {
                            #region 說明書xml
                            string[] xmlSepSpecIndex = specFile045.m_Files[i].m_MappingPath.Split('\\');
                            SpecXml.Add(xmlSepSpecIndex[xmlSepSpecIndex.Length - 1].ToString());
                            SpecXml.Add(getSHA512(specFile045.m_Files[i].m_MappingPath));
                            #endregion

                            #region 說明書xsd

                            // The XSD name is built from each spec document's root element name,
                            // so specs of different types pull in different schema files.
                            SpecXsd.Add("045_" + specFile045.m_Files[i].m_Doc.DocumentElement.Name + ".xsd");
                            string SpecXSDPath = Path.Combine(s045 + @"XSD\", "045_" + specFile045.m_Files[i].m_Doc.DocumentElement.Name + ".xsd");

                            SpecXsd.Add(getSHA512(SpecXSDPath));
                            #endregion

                            #region 說明書xsd-seq

                            SpecXsdSeq.Add("045_" + specFile045.m_Files[i].m_Doc.DocumentElement.Name + "-seq.xsd");
                            string SpecXSDSeqPath = Path.Combine(s045 + @"XSD\", "045_" + specFile045.m_Files[i].m_Doc.DocumentElement.Name + "-seq.xsd");

                            SpecXsdSeq.Add(getSHA512(SpecXSDSeqPath));
                            #endregion

                        }
                    }

                    #region 說明書xsl
                    // These assignments sit outside the inner loop, so they run once per
                    // specification even when all its files were skipped. The last specification's
                    // XSL and DTD win.
                    SpecXsl = specFile045.m_XslName + ".xsl";
                    string XSLSpecPath = Path.Combine(s045 + @"XSL\", SpecXsl);
                    SpecXsl_hash = getSHA512(XSLSpecPath);
                    #endregion

                    #region 說明書dtd
                    SpecDtd = specFile045.m_DtdName + ".dtd";
                    string DTDSpecPath = Path.Combine(s045 + @"DTD\", SpecDtd);
                    SpecDtd_hash = getSHA512(DTDSpecPath);
                    #endregion


                }
            } //if
            #endregion

            #region 取得序列表DTD
            // Scans the case output XML folder, so files written by AssembleAppFiles count here.
            // Any name containing "_PSEQ", such as "A0101_OR_PSEQ.xml", means the sequence-listing
            // DTD is hashed. Repeated matches only recompute the same hash.
            string[] seqXmlFileList = Directory.GetFiles(manager.m_NowCase.m_Path0 + "\\XML\\", "*.xml");
            foreach (string s in seqXmlFileList)
            {
                if (s.IndexOf("_PSEQ") > -1)
                {
                    SeqDtd = "ST26SequenceListing.dtd";
                    string DTDSeqPath = Path.Combine(s045 + @"DTD\", "ST26SequenceListing.dtd");
                    SeqDtd_hash = getSHA512(DTDSeqPath);
                }
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// DTD特殊規則
        /// </summary>
        /// <param name="FilenName"></param>
        /// <returns></returns>
        private string getFileName(string FilenName)
        {

            switch (FilenName)
            {
                #region [商標]
                case "cancel-authorize-trademark-application":
                case "cancel-reauthorize-trademark-application":
                case "reauthorize-trademark-application":
                    FilenName = "authorize-trademark-application.dtd";
                    break;
                case "color-certification-mark":
                case "sound-certification-mark":
                case "three-d-certification-mark":
                    FilenName = "certification-mark.dtd";
                    break;
                case "color-collective-membership-mark":
                case "sound-collective-membership-mark":
                case "three-d-collective-membership-mark":
                    FilenName = "collective-membership-mark.dtd";
                    break;
                case "color-mark-application":
                case "hologram-trademark-application":
                case "motion-marks-application":
                case "others-mark-application":
                case "sound-mark-application":
                case "three-d-mark-application":
                    FilenName = "trademark-application.dtd";
                    break;
                #endregion

                #region [專利]
                case "derivative-design-application":
                case "derivative-to-design-application":
                case "design-to-derivative-application":
                case "invention-to-design-application":
                case "separation-derivative-application":
                case "separation-design-application":
                case "utility-to-design-application":
                    FilenName = "design-application.dtd";
                    break;
                case "design-to-utility-application":
                case "invention-to-utility-application":
                case "separation-utility-application":
                    FilenName = "utility-application.dtd";
                    break;
                case "patent-simple-A-agent-register-change":
                case "patent-simple-A-new-creation":
                case "patent-simple-A-third-party-opinion":
                    FilenName = "patent-simple-A.dtd";
                    break;
                case "separation-invention-application":
                case "utility-to-invention-application":
                    FilenName = "invention-application.dtd";
                    break;
                #endregion

                #region 團體
                case "color-collective-trademark":
                case "sound-collective-trademark":
                case "three-d-collective-trademark":
                    FilenName = "collective-trademark.dtd";
                    break;
                #endregion

                #region 其他
                case "utility-specification":
                    FilenName = "utility-model-specification.dtd";
                    break;
                #endregion

                default:
                    FilenName += ".dtd";
                    break;
            }


            return FilenName;
        }

        /// <summary>
        /// Reads the whole file through SHA-512 and returns 128 lowercase hex characters (64 bytes,
        /// two digits each via "x2"). A missing path throws from the FileStream constructor, before
        /// any hashing.
        /// </summary>
        private string getSHA512(string FilePath)
        {
            SHA512 sha512 = SHA512CryptoServiceProvider.Create();
            FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            //Compute the hash value from the file stream
            byte[] binaryHash = sha512.ComputeHash(fileStream);
            //Convert the hash value to hexadecimal format
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < binaryHash.Length; j++)
                sb.Append(binaryHash[j].ToString("x2"));
            string hexHash = sb.ToString();

            // Closed only after hashing succeeds. If ComputeHash throws, the stream is left for
            // the garbage collector.
            fileStream.Close();
            return hexHash;
        }

        /// <summary>
        /// wipoxml
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static string GetSHA512(string FilePath)
        {
            SHA512 sha512 = SHA512CryptoServiceProvider.Create();
            FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
            //Compute the hash value from the file stream
            byte[] binaryHash = sha512.ComputeHash(fileStream);
            //Convert the hash value to hexadecimal format
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < binaryHash.Length; j++)
                sb.Append(binaryHash[j].ToString("x2"));
            string hexHash = sb.ToString();

            fileStream.Close();
            return hexHash;
        }

        /// <summary>
        /// Shared logger named AppLogger. It receives progress lines and the validation messages
        /// that set isDTDError.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("AppLogger");
        /// <summary>
        /// Static list shared by all instances. TransformXML and AssembleAppFiles take their own
        /// parameter of the same name, which hides this field inside them.
        /// </summary>
        public static ArrayList Linkpdf = new ArrayList();

        /// <summary>
        /// 轉換xml並帶入validator裡的dtd，轉至對應案件資料夾，並且轉換pdf至匯入案件資料夾
        /// </summary>
        /// <param name="Linkpdf"></param>
        /// <returns></returns>
        public bool TransformXML(System.Collections.ArrayList Linkpdf)
        {
            XmlDocument m_Doc = null;
            // m_WithContact equal to "n" means the case has no contact file. Every contact step
            // below uses the same guard, so m_Doc stays null only when it is never read.
            if (!m_Manager.m_NowCase.m_WithContact.Equals("n"))
            {
                m_Doc = m_ContactFile.m_Doc;
            }
            // Re-reads the application file from the case, because the constructor's copy may no
            // longer be the current one.
            m_App = m_Case.m_App;
            XmlDocument m_ngenDoc = m_App.m_Doc;

            if (validStarted != null)
            {
                validStarted(this, new Args_ValidEvent(Resources.STEP_XML_TRANSFORM + Resources.STATUS_STARTED));
            }

            try
            {

                #region 聯絡資料

                if (!m_Manager.m_NowCase.m_WithContact.Equals("n"))
                {
                    #region 處理無證號情形
                    // Runs first so that IDs and countries are filled while NA and 後補 markers are
                    // still present. The stripping step below would erase the values these checks
                    // look for.
                    InsertNoIDCode_ReplaceComma();


                    //新增專利聯絡資料代理人姓名無上線時，應該要將【姓名代碼檔】及【姓名簡稱代碼檔】轉換資料填入
                    ReplaceNameCode();

                    #endregion                  
                }


                #region 處理編輯器匯入變成NA,NA情況

                // Only whole-element text is cleared. For example "<x>NA</x>" becomes "<x></x>",
                // but "<x>NA value</x>" is kept. The IndexOf test is just a quick pre-check, and
                // resetting InnerXml rebuilds all child nodes, so node references taken earlier no
                // longer point into the live document.
                if (m_ngenDoc.DocumentElement.InnerXml.IndexOf("NA") > -1 || m_ngenDoc.DocumentElement.InnerXml.IndexOf("後補") > -1)
                {
                    m_ngenDoc.DocumentElement.InnerXml = m_ngenDoc.DocumentElement.InnerXml.Replace(">NA<", "><").Replace(">後補<", "><").Replace(">NA,NA<", "><");
                }
                if (!m_Manager.m_NowCase.m_WithContact.Equals("n"))
                {
                    if (m_Doc.DocumentElement.InnerXml.IndexOf("NA") > -1 || m_Doc.DocumentElement.InnerXml.IndexOf("後補") > -1)
                    {
                        m_Doc.DocumentElement.InnerXml = m_Doc.DocumentElement.InnerXml.Replace(">NA<", "><").Replace(">後補<", "><").Replace(">NA,NA<", "><");
                    }
                }
                if (!m_Manager.m_NowCase.m_WithContact.Equals("n"))
                {
                    #region 判斷是否屬於公司（羅）
                    // Must follow the stripping above: InsertComname and InsertAddressText fill
                    // empty elements with "後補", and stripping is what turns NA entries into empty
                    // ones.
                    ReplaceComnameCode();
                    ReplaceAddressText();
                    #endregion
                }

                #endregion
                #region 處理【原申請案號】移出【附送書件】

                // Removes the same-apply element only when it is empty or holds that exact
                // standard sentence. Any other text is kept.
                if (m_ngenDoc.DocumentElement.InnerXml.IndexOf("same-apply") > -1)
                {
                    m_ngenDoc.DocumentElement.InnerXml = m_ngenDoc.DocumentElement.InnerXml.Replace("<same-apply></same-apply>", "").Replace("<same-apply>本分割改請案係自[原申請案號]分割同時改請</same-apply>", "");
                }
                #endregion
                #endregion

                #region 【基本資料-聲明事項】【各項期間天數】

                FilterItemsPeriod();

                #endregion

                #region 【附送書件】重新組合
                // Copies all files before the XSL runs. It also clears the Linkpdf list passed in,
                // so the caller's list is empty afterwards.
                AssembleAppFiles(Linkpdf);
                // Passes the application document by ref, but the method only edits its root
                // InnerXml, so the reference itself is not replaced.
                cl_other_documentReplace(ref m_ngenDoc);
                #endregion

                #region 帶入XSL定義檔，取得對應的TPA格式含聯絡資訊。

                // Uses the XSL named after the case root in the program folder, with script blocks
                // enabled. Without EnableScript, a stylesheet containing msxsl:script fails to
                // load.
                XslCompiledTransform xslt = new XslCompiledTransform();
                string xslpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XSL\\" + m_Case.m_AppRoot + ".xsl");
                XsltSettings settings = new XsltSettings();
                settings.EnableScript = true;
                xslt.Load(xslpath, settings, null);//對應案件類型的XSL

                //START--XML FILE
                XPathDocument doc;

                // When there is no contact file, an empty parties shell is merged instead, so the
                // stylesheet still finds a contact element.
                string contactXml = "<contact><parties></parties></contact>";

                if (!m_Manager.m_NowCase.m_WithContact.Equals("n"))
                {
                    contactXml = m_ContactFile.m_Doc.OuterXml;

                }

                // The merged text joins the application XML, the contact XML and the six
                // second-filing title flags into one input document for the XSL.
                doc = new XPathDocument(StreamFromString.generate(XMLUtil.MergeXml(m_Case.m_App.m_Doc.OuterXml, contactXml, secondInventionChinese, secondInventionEnglish, secondUtilityChinese, secondUtilityEnglish, secondDesignChinese, secondDesignEnglish)));
                //END--XML FILE

                if (!string.IsNullOrEmpty(m_App.m_AppCode))
                {

                    // Output goes to the case's XML folder, named by the application code, e.g.
                    // "P0101" gives XML\P0101.xml. With no application code, nothing is
                    // transformed or copied.
                    string destPath = Path.Combine(m_Case.m_Path0, "XML\\" + m_App.m_AppCode + ".xml");

                    //app xml
                    XmlWriterSettings writerSettings = xslt.OutputSettings;
                    // Uses the stylesheet's own output settings so the XSL's xsl:output encoding
                    // and indentation decide how the file is written.
                    using (System.Xml.XmlWriter fs0 = System.Xml.XmlWriter.Create(destPath, writerSettings))
                    {
                        xslt.Transform(doc, fs0);//轉至【XML】目錄
                    }

                    //將聯絡資料及代理人資料尾端不索引的空白去除
                    XmlDocument aaaXmlDoc = new XmlDocument();
                    //Load the file into the XmlDocument

                    aaaXmlDoc.Load(destPath);
                    #region 檢核有無【聯絡資料】中文本收件人-代理人(營育非代理人所以不刪除)姓名尾端空白-----------------------------
                    // Reloads the written file and trims leading and trailing spaces from
                    // last-name and first-name under each Chinese (lang='tw') addressbook. A
                    // last-name element is the trigger, and first-name is then expected beside it.
                    XmlNodeList nameNodeList = aaaXmlDoc.SelectNodes("//addressbook [@lang='tw']");//取出所有節點
                    if (nameNodeList.Count > 0)
                    {
                        foreach (XmlNode nameXmlDocNode in nameNodeList)
                        {
                            if (nameXmlDocNode.SelectNodes("./last-name").Count > 0)
                            {
                                nameXmlDocNode.SelectSingleNode("./last-name").InnerText = nameXmlDocNode.SelectSingleNode("./last-name").InnerText.Trim();//if last-name.trim != ""
                                nameXmlDocNode.SelectSingleNode("./first-name").InnerText = nameXmlDocNode.SelectSingleNode("./first-name").InnerText.Trim();//if first-name.trim != ""
                            }
                        }
                    }
                    #endregion

                    // Rewrites the file as UTF-8 without a byte-order mark, overwriting the
                    // transform output.
                    using (var m_XmlStream = new StreamWriter(destPath, false, new UTF8Encoding(false)))//false, Encoding.UTF8
                    {
                        aaaXmlDoc.Save(m_XmlStream);//輸出新檔
                    }
                    aaaXmlDoc = null;

                    // ValidDTD reports its own result first. ValidWIPODTD then resets isDTDError
                    // before checking the sequence listings, so the two checks raise separate
                    // errors.
                    ValidDTD(destPath);
                    ValidWIPODTD();

                    XmlDocument m_xml = new XmlDocument();
                    // For a resubmission, not an import, escaped character references are turned
                    // back into real ones. For example "&amp;#65;" becomes "&#65;", which
                    // re-parses as "A" when reloaded.
                    if (!m_isImport)
                    {
                        m_xml.Load(destPath);
                        string outerXml = m_xml.OuterXml;
                        outerXml = outerXml.Replace("&amp;#", "&#");
                        m_xml.LoadXml(outerXml);
                        m_xml.Save(destPath);
                    }

                    //app pdf
                    //used to count file size, so must use formal copy !!!!!

                    string pdfdestPath = Path.Combine(m_Case.m_Path0, "PDF\\" + m_App.m_AppCode + ".pdf"); ;
                    // Import copies the PDF unchanged. Otherwise PdfUtil copies it while removing
                    // metadata.
                    if (m_isImport)
                    {
                        File.Copy(m_App.m_FileSrcPath, pdfdestPath, true);
                    }
                    else
                    {
                        PdfUtil.CopyRemoveMetaData(m_App.m_FileSrcPath, pdfdestPath);
                    }
                }
                doc = null;
                xslt = null;

                #endregion

            }
            catch (Exception ex)
            {
                if (validError != null)
                {
                    // Messages containing "序列表", such as the sequence-listing errors thrown by
                    // ValidWipoXml, are shown by text only. Any other failure includes the full
                    // exception text with its stack trace.
                    if (ex.Message.IndexOf("序列表") > -1)
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040130", new string[] { Resources.STEP_XML_TRANSFORM + Resources.STATUS_FAILED + ex.Message }).getMsgText()));
                    }
                    else
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040130", new string[] { Resources.STEP_XML_TRANSFORM + Resources.STATUS_FAILED + ex.ToString() }).getMsgText()));
                    }
                }
                return false;
            }

            if (validEnded != null)
            {
                validEnded(this, new Args_ValidEvent(Resources.STEP_XML_TRANSFORM));
            }

            return true;
        }

        /// <summary>
        /// 處理如果【附送書件】【他文件】如果填寫\"後補\"會導致XSL把【doc-filename】連同【file-name】、【hash-code】移除無法用空白補足的狀態，因此做額外處理。"
        /// </summary>
        /// <returns></returns>
        private void cl_other_documentReplace(ref XmlDocument m_Doc)
        {
            try
            {
                // The "//" path searches the whole document even though it is called on the root
                // element.
                XmlNodeList doc_filenameNodes = m_Doc.DocumentElement.SelectNodes("//doc-filename");
                List<XmlNode> removeDocFilenameNodes = new List<XmlNode>();
                foreach (XmlNode doc_filenameNode in doc_filenameNodes)
                {
                    if (doc_filenameNode.InnerText == "後補")
                    {
                        // Parents are collected first and edited afterwards, because setting
                        // InnerXml during the loop would rebuild the nodes being enumerated.
                        removeDocFilenameNodes.Add(doc_filenameNode.ParentNode);
                    }
                }
                if (removeDocFilenameNodes.Count > 0)
                {
                    foreach (XmlNode item in removeDocFilenameNodes)
                    {
                        m_Doc.DocumentElement.InnerXml = m_Doc.DocumentElement.InnerXml.Replace(item.InnerXml, "");
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("處理【附送書件】【其他文件】填寫\"後補\"的情況發生錯誤:" + e.Message);
            }
        }

        /// <summary>
        /// 檢查dtd的合法性，最後完成pdf
        /// </summary>
        private void ValidDTD(string destXMLPath)
        {
            logger.Info(string.Format("------進入 Importer_Folder.{0}", "ValidDTD()"));

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            // The resolver carries the current user's default network credentials, so a DTD
            // referenced on a network share can still be fetched.
            XmlUrlResolver resolver = new XmlUrlResolver();
            resolver.Credentials = CredentialCache.DefaultCredentials;
            settings.XmlResolver = resolver;
            settings.ValidationType = ValidationType.DTD;
            settings.ValidationEventHandler += new ValidationEventHandler(onXMLValidError);

            XmlReader r = XmlReader.Create(destXMLPath, settings);

            // The empty loop only drives the reader, because validation happens as each node is
            // read.
            while (r.Read()) { }
            r.Close();

            if (isDTDError)
            {
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040137", new string[] { Environment.NewLine }).getMsgText()));
                }
            }
        }

        //交出來需要檢核序列表的DTD
        private void ValidWIPODTD()
        {
            string XMLPath = Path.Combine(m_Case.m_Path0, "XML");
            string XMLIMGPath = Path.Combine(XMLPath, "IMG-1");
            string DTDPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DTD\ST26SequenceListing.dtd");
            // Copy target for the DTD, so the relative system id written by ValidWipoXml resolves
            // next to the temporary file.
            string DTDPathXMLDir = Path.Combine(m_Case.m_Path0, @"XML\DTD\ST26SequenceListing.dtd");
            // Reset here so only sequence-listing problems decide the error raised at the end of
            // this method.
            isDTDError = false;

            string[] allXMLPath = Directory.GetFiles(XMLPath, "*.xml");

            foreach (string xmlPath in allXMLPath)
            {
                if (xmlPath.IndexOf("_PSEQ.xml") > -1)
                {
                    ChangeXMLDir(DTDPath, DTDPathXMLDir, xmlPath, XMLPath, "中文本");
                }
            }

            //簡體字本
            var XMLZHPath = Path.Combine(XMLIMGPath, "A0905");
            if (Directory.Exists(XMLZHPath))
            {
                string[] zhssFilePath = Directory.GetFiles(XMLZHPath, "*.xml");
                if (zhssFilePath.Length > 0)
                {
                    foreach (string xmlPath in zhssFilePath)
                    {
                        ChangeXMLDir(DTDPath, DTDPathXMLDir, xmlPath, XMLPath, "簡體字本");
                    }
                }
            }

            //外文本
            string XMLEnPath = Path.Combine(XMLIMGPath, "A0904");
            if (Directory.Exists(XMLEnPath))
            {
                string[] enFilePath = Directory.GetFiles(XMLEnPath, "*.xml");
                if (enFilePath.Length > 0)
                {
                    foreach (string xmlPath in enFilePath)
                    {
                        ChangeXMLDir(DTDPath, DTDPathXMLDir, xmlPath, XMLPath, "外文本");
                    }
                }
            }

            if (isDTDError)
            {
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040136").getMsgText()));
                }
            }
        }

        /// <summary>
        /// Despite its name, dir is the path of one XML file. The DTD is copied once if missing,
        /// the file is rewritten to a temporary file in XMLPath with a fixed DOCTYPE, and ReaderDTD
        /// validates and then deletes that temporary file.
        /// </summary>
        private void ChangeXMLDir(string originDTDPath, string destDTDPath, string dir, string XMLPath, string SEQName)
        {
            if (!File.Exists(destDTDPath))
            {
                File.Copy(originDTDPath, destDTDPath, true);
            }

            string destPath = "";
            string xml = File.ReadAllText(dir);
            string pdfdestPath = "";

            //chcekdtd and add dtd path to temp xml
            pdfdestPath = ValidWipoXml(xml, XMLPath, SEQName);

            // The returned path is split and recombined with XMLPath, giving the same
            // XMLPath\WIPOXml.xml location.
            string[] xmlNameIndex = pdfdestPath.Split('\\');
            string pdfdestPathCut = xmlNameIndex[xmlNameIndex.Length - 1].ToString();

            destPath = Path.Combine(XMLPath, pdfdestPathCut);

            ReaderDTD(destPath, XMLPath);

        }

        /// <summary>
        /// Requires a DOCTYPE whose text mentions ".dtd". Otherwise it throws a MyException naming
        /// SEQName. A parse failure or missing DOCTYPE also becomes a MyException, and both
        /// messages contain "序列表", so TransformXML shows only the message.
        /// </summary>
        private string ValidWipoXml(string getXml, string XMLPath, string SEQName)
        {
            string destPath = "";

            string getDtd = "";
            XmlDocument xml = new XmlDocument();
            // Keeps whitespace so the temporary copy matches the original content apart from its
            // DOCTYPE.
            xml.PreserveWhitespace = true;
            try
            {
                xml.LoadXml(getXml);
                getDtd = xml.DocumentType.OuterXml;
            }
            catch (Exception)
            {
                throw new File045.MyException("解析" + SEQName + "序列表XML發生錯誤，請確認序列表結構完整。");
            }

            if (getDtd.IndexOf(".dtd") > -1)
            {
                // Replaces whatever DTD the file referenced with a relative
                // "DTD\ST26SequenceListing.dtd" system id. The temporary file lives in XMLPath, so
                // this resolves to the copy made in XML\DTD.
                XmlDocumentType completeDTD = xml.CreateDocumentType("ST26SequenceListing", "-//WIPO//DTD Sequence Listing 1.2//EN", "DTD\\ST26SequenceListing.dtd", null);
                xml.RemoveChild(xml.DocumentType);
                xml.InsertBefore(completeDTD, xml.DocumentElement);

                destPath = XMLPath + @"\WIPOXml.xml";
                // AppendAllText adds to any existing file. The temporary file starts empty each
                // time only because ReaderDTD deletes it after every validation.
                System.IO.File.AppendAllText(destPath, xml.OuterXml);
            }
            else
            {
                throw new File045.MyException("檢查" + SEQName + "序列表XML發生錯誤，請確認序列表結構完整。");
            }

            return destPath;
        }

        /// <summary>
        /// Validates the temporary file with the same callback as ValidDTD, but without network
        /// credentials on the resolver, and then deletes the temporary file. A malformed file
        /// throws before the delete runs.
        /// </summary>
        private void ReaderDTD(string destXMLPath, string XMLPath)
        {
            logger.Info(string.Format("------進入 Transformer_spec.{0}", "ValidWIPODTD()"));


            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            XmlUrlResolver resolver = new XmlUrlResolver();
            settings.XmlResolver = resolver;
            settings.ValidationType = ValidationType.DTD;
            settings.ValidationEventHandler += new ValidationEventHandler(onXMLValidError);

            XmlReader r = XmlReader.Create(destXMLPath, settings);

            while (r.Read()) { }
            r.Close();

            if (File.Exists(XMLPath + @"\WIPOXml.xml"))
            {
                File.Delete(XMLPath + @"\WIPOXml.xml");
            }
        }


        /// <summary>
        /// Messages mentioning NA, 後補, 未變更本案基本資料 or 外審無須附送 are treated as placeholder content and
        /// not counted. This is a plain substring test, so any message containing the capital
        /// letters "NA" is ignored. Every other message is logged and sets isDTDError.
        /// </summary>
        private void onXMLValidError(object sender, ValidationEventArgs args)
        {
            if (args.Message.IndexOf("NA", 0) > -1 || args.Message.IndexOf("後補", 0) > -1 || args.Message.IndexOf("未變更本案基本資料", 0) > -1 || args.Message.IndexOf("外審無須附送", 0) > -1)
            {
                //不判定為錯誤
            }
            else
            {
                logger.Info(string.Format("------進入 {0}，error={1}", "onXMLValidError()", args.Message.ToString()));
                isDTDError = true;
            }
        }

        /// <summary>
        /// 組合附件
        /// </summary>
        private void AssembleAttachments()
        {
            using (AttachmentsTableAdapter attachmentsAdapter = new AttachmentsTableAdapter())
            using (edit.AttachmentsDataTable m_AppFormats = attachmentsAdapter.GetData(m_Case.m_DestID))
            {
                foreach (edit.AttachmentsRow datRow in m_AppFormats.Rows)
                {
                    // Remaps sequence-listing rows before the prefix tests. For example "序列表"
                    // becomes "A0101_OR_PSEQ", which starts with A0101 and is treated as required.
                    // "修正部分劃線之序列表" becomes "A0203_WA_PSEQ", which matches no prefix and is placed
                    // under IMG-1\A0203.
                    datRow.dirname = seqAddDirname(datRow.dirname, datRow.description);

                    if (m_App.m_AppCode.Equals("P0106"))
                    {
                        if (datRow.dirname.StartsWith("A0101") || //申請書件
                            datRow.dirname.StartsWith("A0202") ||
                            datRow.dirname.StartsWith("A0302") ||
                            //A0302 modified for pct 必備文件不同
                            datRow.dirname.StartsWith("A3202"))
                        {
                            // Required documents are skipped only for NA and 後補. The other branch
                            // also skips 未變更本案基本資料 and 外審無須附送.
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補"))//新申請
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileConfigurate(datRow.hyperlink, datRow.dirname, datRow.description, datRow.FileName);
                                }
                            }
                        }
                        else//【policy】
                        {
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補") && !datRow.FileName.Trim().Equals("未變更本案基本資料") && !datRow.FileName.Trim().Equals("外審無須附送"))
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileAttechmentConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileValidationAndConfigurate(datRow.hyperlink, datRow.dirname, datRow.FileName);
                                }
                            }
                        }
                    }
                    else if (m_App.m_AppCode.Equals("P2401") || m_App.m_AppCode.Equals("P1001") || m_App.m_AppCode.Equals("P0401") ||
                        m_App.m_AppCode.Equals("P0501"))
                    {
                        if (datRow.dirname.StartsWith("A0101") || //申請書件
                            datRow.dirname.StartsWith("A0102") ||
                            datRow.dirname.StartsWith("A0202") ||
                            datRow.dirname.StartsWith("A0302") || datRow.dirname.StartsWith("A3202"))//A0302 PCT必備文件不同
                        {
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補"))//新申請
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileConfigurate(datRow.hyperlink, datRow.dirname, datRow.description, datRow.FileName);
                                }
                            }
                        }
                        else//【policy】
                        {
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補") && !datRow.FileName.Trim().Equals("未變更本案基本資料") && !datRow.FileName.Trim().Equals("外審無須附送"))
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileAttechmentConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileValidationAndConfigurate(datRow.hyperlink, datRow.dirname, datRow.FileName);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (datRow.dirname.StartsWith("A0101") || //申請書件
                            datRow.dirname.StartsWith("A0202") ||
                            datRow.dirname.StartsWith("A0302") ||

                            //A0302 modified for pct 必備文件不同
                            datRow.dirname.StartsWith("A3202"))
                        {
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補"))//新申請
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileConfigurate(datRow.hyperlink, datRow.dirname, datRow.description, datRow.FileName);
                                }
                            }
                        }
                        else//【policy】
                        {
                            if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補") && !datRow.FileName.Trim().Equals("未變更本案基本資料") && !datRow.FileName.Trim().Equals("外審無須附送"))
                            {
                                if (datRow.description.IndexOf("序列表") > -1)
                                {
                                    seqFileAttechmentConfigurate(datRow.dirname, datRow.FileName, datRow.hyperlink);
                                }
                                else
                                {
                                    fileValidationAndConfigurate(datRow.hyperlink, datRow.dirname, datRow.FileName);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the "other documents" rows into numbered folders XML\IMG-1\&lt;A9999 or
        /// B9901&gt;\1, \2, and so on, one per row in table order. B9901 is used when the
        /// application code does not start with "P".
        /// </summary>
        private void AssembleAttachmentOthers()
        {
            using (AttachmentOthersTableAdapter attachmentOthersAdapter = new AttachmentOthersTableAdapter())
            using (edit.AttachmentOthersDataTable m_OtherFormats = attachmentOthersAdapter.GetData(m_Case.m_DestID))
            {
                int i = 0;
                string src;
                string OthersDir = "A9999";
                if (!m_App.m_AppCode.StartsWith("P"))//商標是B9901
                {
                    OthersDir = "B9901";
                }
                foreach (edit.AttachmentOthersRow datRow in m_OtherFormats.Rows)
                {
                    i = i + 1;

                    // The typed row throws when the hyperlink column is null. The catch turns that
                    // into an empty string so the branch below can use the local path.
                    try
                    {
                        src = datRow.hyperlink;
                    }
                    catch
                    {
                        datRow.hyperlink = "";
                    }
                    if (!datRow.hyperlink.Equals(""))
                    {
                        src = datRow.hyperlink;
                    }
                    else
                    {
                        // Without a hyperlink, the source is the numbered folder of an earlier
                        // submission. Removing the last four characters turns a path ending in
                        // "\PDF" into its parent, e.g. "C:\case\PDF" becomes "C:\case". An import
                        // reads straight from the import folder instead.
                        src = Path.Combine(m_Case.m_FolderPath.Substring(0, m_Case.m_FolderPath.Length - 4), "XML\\IMG-1\\" + OthersDir + "\\" + i + "\\" + datRow.FileName);
                        if (m_isImport)
                        {
                            src = Path.Combine(m_Case.m_FolderPath, datRow.FileName);
                        }
                    }

                    string destination = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\" + OthersDir + "\\" + i);

                    // The numbered folder is created even when the file is skipped below as NA or
                    // 後補.
                    Directory.CreateDirectory(destination);
                    string fileDestPath = Path.Combine(destination, datRow.FileName);

                    //校驗附送檔名不得為符號
                    string fileName = Path.GetFileNameWithoutExtension(datRow.FileName);
                    string T2 = "~!@#$%^&*+|:\"<>?`=;',/";//不合法字元
                    // A forbidden character in the name only raises an error event. The file is
                    // still copied.
                    if (IsSymbol(fileName, T2))
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040130", new string[] { datRow.FileName }).getMsgText()));
                    }

                    if (!datRow.FileName.Trim().Equals("NA") && !datRow.FileName.Trim().Equals("後補"))//新申請
                    {
                        if (m_isImport)
                        {
                            File.Copy(src, fileDestPath, true);
                        }
                        else
                        {
                            PdfUtil.CopyRemoveMetaData(src, fileDestPath);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Applies InsertName to each party role of the contact document, so empty-placeholder
        /// Chinese names become "後補,後補" before the XSL runs. The inventor role is processed twice,
        /// and the second pass finds the values already rewritten.
        /// </summary>
        private void ReplaceNameCode()
        {
            XmlDocument m_TactDoc = m_ContactFile.m_Doc;
            XmlDocument tNgenDoc = m_App.m_Doc;

            InsertName(m_TactDoc, "//parties/inventor", "in-tw-iid", "in-tw-name", "in-en-name");
            InsertName(m_TactDoc, "//parties/applicant", "ap-tw-iid", "ap-tw-name", "ap-en-name");
            InsertName(m_TactDoc, "//parties/changeapplicant", "chap-tw-iid", "chap-tw-name", "chap-en-name");
            InsertName(m_TactDoc, "//parties/assignee", "as-tw-iid", "as-tw-name", "as-en-name");
            InsertName(m_TactDoc, "//parties/assignor", "ass-tw-iid", "ass-tw-name", "ass-en-name");
            InsertName(m_TactDoc, "//parties/inheritor", "inh-tw-iid", "inh-tw-name", "inh-en-name");
            InsertName(m_TactDoc, "//parties/inventor", "in-tw-iid", "in-tw-name", "in-en-name");
            InsertName(m_TactDoc, "//parties/creator", "cr-tw-iid", "cr-tw-name", "cr-en-name");
            InsertName(m_TactDoc, "//parties/designer", "ds-tw-iid", "ds-tw-name", "ds-en-name");
            InsertName(m_TactDoc, "//parties/authorized", "au-tw-iid", "au-tw-name", "au-en-name");
            InsertName(m_TactDoc, "//parties/toauthorized", "toau-tw-iid", "toau-tw-name", "toau-en-name");
            InsertName(m_TactDoc, "//parties/opposer", "op-tw-iid", "op-tw-name", "op-en-name");
            InsertName(m_TactDoc, "//parties/raters", "ra-tw-iid", "ra-tw-name", "ra-en-name");
            InsertName(m_TactDoc, "//parties/canceler", "ca-tw-iid", "ca-tw-name", "ca-en-name");
            InsertName(m_TactDoc, "//parties/otoauthorized", "otoau-tw-iid", "otoau-tw-name", "otoau-en-name");
            InsertName(m_TactDoc, "//parties/atoauthorized", "atoau-tw-iid", "atoau-tw-name", "atoau-en-name");
            InsertName(m_TactDoc, "//parties/trustee", "tr-tw-iid", "tr-tw-name", "tr-en-name");
            InsertName(m_TactDoc, "//parties/appointor", "appo-tw-iid", "appo-tw-name", "appo-en-name");
            InsertName(m_TactDoc, "//parties/submitter", "sub-tw-iid", "sub-tw-name", "sub-en-name");
            InsertName(m_TactDoc, "//parties/agent-assignee", "agas-tw-iid", "agas-tw-name", "agas-en-name");
            InsertName(m_TactDoc, "//parties/agent-assignor", "agass-tw-iid", "agass-tw-name", "agass-en-name");
            InsertName(m_TactDoc, "//parties/agent-authorized", "agau-tw-iid", "agau-tw-name", "agau-en-name");
            InsertName(m_TactDoc, "//parties/agent-toauthorized", "agtoau-tw-iid", "agtoau-tw-name", "agtoau-en-name");
            InsertName(m_TactDoc, "//parties/agent-otoauthorized", "agotoau-tw-iid", "agotoau-tw-name", "agotoau-en-name");
            InsertName(m_TactDoc, "//parties/agent-atoauthorized", "agatoau-tw-iid", "agatoau-tw-name", "agatoau-en-name");
            InsertName(m_TactDoc, "//parties/agent-trustee", "agtr-tw-iid", "agtr-tw-name", "agtr-en-name");
            InsertName(m_TactDoc, "//parties/agent-appointor", "agappo-tw-iid", "agappo-tw-name", "agappo-en-name");
        }

        /// <summary>
        /// Fills empty Chinese company names with "後補" for each role whose name type marks a
        /// company. Roles without a name-type element get an empty NameType argument.
        /// </summary>
        private void ReplaceComnameCode()
        {
            XmlDocument m_TactDoc = m_ContactFile.m_Doc;
            XmlDocument tNgenDoc = m_App.m_Doc;

            InsertComname(m_TactDoc, "//parties/applicant", "ap-name-type", "ap-tw-iid", "ap-tw-comname", "ap-en-comname");
            InsertComname(m_TactDoc, "//parties/changeapplicant", "chap-name-type", "chap-tw-iid", "chap-tw-comname", "chap-en-comname");
            InsertComname(m_TactDoc, "//parties/assignee", "as-name-type", "as-tw-iid", "as-tw-comname", "as-en-comname");
            InsertComname(m_TactDoc, "//parties/assignor", "ass-name-type", "ass-tw-iid", "ass-tw-comname", "ass-en-comname");
            InsertComname(m_TactDoc, "//parties/inheritor", "inh-name-type", "inh-tw-iid", "inh-tw-comname", "inh-en-comname");
            InsertComname(m_TactDoc, "//parties/inventor", "", "in-tw-iid", "in-tw-comname", "in-en-comname");
            InsertComname(m_TactDoc, "//parties/creator", "", "cr-tw-iid", "cr-tw-comname", "cr-en-comname");
            InsertComname(m_TactDoc, "//parties/designer", "", "ds-tw-iid", "ds-tw-comname", "ds-en-comname");
            InsertComname(m_TactDoc, "//parties/authorized", "au-name-type", "au-tw-iid", "au-tw-comname", "au-en-comname");
            InsertComname(m_TactDoc, "//parties/toauthorized", "toau-name-type", "toau-tw-iid", "toau-tw-comname", "toau-en-comname");
            InsertComname(m_TactDoc, "//parties/opposer", "op-name-type", "op-tw-iid", "op-tw-comname", "op-en-comname");
            InsertComname(m_TactDoc, "//parties/raters", "ra-name-type", "ra-tw-iid", "ra-tw-comname", "ra-en-comname");
            InsertComname(m_TactDoc, "//parties/canceler", "ca-name-type", "ca-tw-iid", "ca-tw-comname", "ca-en-comname");
            InsertComname(m_TactDoc, "//parties/otoauthorized", "otoau-name-type", "otoau-tw-iid", "otoau-tw-comname", "otoau-en-comname");
            InsertComname(m_TactDoc, "//parties/atoauthorized", "atoau-name-type", "atoau-tw-iid", "atoau-tw-comname", "atoau-en-comname");
            InsertComname(m_TactDoc, "//parties/trustee", "tr-name-type", "tr-tw-iid", "tr-tw-comname", "tr-en-comname");
            InsertComname(m_TactDoc, "//parties/appointor", "appo-name-type", "appo-tw-iid", "appo-tw-comname", "appo-en-comname");
            InsertComname(m_TactDoc, "//parties/submitter", "sub-name-type", "sub-tw-iid", "sub-tw-comname", "sub-en-comname");
        }

        /// <summary>
        /// Fills empty Chinese addresses with "後補" for each role, but only when that party lives in
        /// TW中華民國.
        /// </summary>
        private void ReplaceAddressText()
        {
            XmlDocument m_TactDoc = m_ContactFile.m_Doc;
            XmlDocument tNgenDoc = m_App.m_Doc;

            InsertAddressText(m_TactDoc, "//parties/applicant", "ap-tw-iid", "ap-tw-address", "ap-living-country");
            InsertAddressText(m_TactDoc, "//parties/changeapplicant", "chap-tw-iid", "chap-tw-address", "chap-living-country");
            InsertAddressText(m_TactDoc, "//parties/assignee", "as-tw-iid", "as-tw-address", "as-living-country");
            InsertAddressText(m_TactDoc, "//parties/assignor", "ass-tw-iid", "ass-tw-address", "ass-living-country");
            InsertAddressText(m_TactDoc, "//parties/inheritor", "inh-tw-iid", "inh-tw-address", "inh-living-country");
            InsertAddressText(m_TactDoc, "//parties/inventor", "in-tw-iid", "in-tw-address", "");
            InsertAddressText(m_TactDoc, "//parties/creator", "cr-tw-iid", "cr-tw-address", "");
            InsertAddressText(m_TactDoc, "//parties/designer", "ds-tw-iid", "ds-tw-address", "");
            InsertAddressText(m_TactDoc, "//parties/authorized", "au-tw-iid", "au-tw-address", "au-living-country");
            InsertAddressText(m_TactDoc, "//parties/toauthorized", "toau-tw-iid", "toau-tw-address", "toau-living-country");
            InsertAddressText(m_TactDoc, "//parties/opposer", "op-tw-iid", "op-tw-address", "op-living-country");
            InsertAddressText(m_TactDoc, "//parties/raters", "ra-tw-iid", "ra-tw-address", "ra-living-country");
            InsertAddressText(m_TactDoc, "//parties/canceler", "ca-tw-iid", "ca-tw-address", "ca-living-country");
            InsertAddressText(m_TactDoc, "//parties/otoauthorized", "otoau-tw-iid", "otoau-tw-address", "otoau-living-country");
            InsertAddressText(m_TactDoc, "//parties/atoauthorized", "atoau-tw-iid", "atoau-tw-address", "atoau-living-country");
            InsertAddressText(m_TactDoc, "//parties/trustee", "tr-tw-iid", "tr-tw-address", "tr-living-country");
            InsertAddressText(m_TactDoc, "//parties/appointor", "appo-tw-iid", "appo-tw-address", "appo-living-country");
            InsertAddressText(m_TactDoc, "//parties/submitter", "sub-tw-iid", "sub-tw-address", "sub-living-country");
        }

        /// <summary>
        /// 處理或編輯器匯入無證號情形，讓檢測程式能過
        /// </summary>
        private void InsertNoIDCode_ReplaceComma()
        {
            XmlDocument tactDoc = m_ContactFile.m_Doc;
            XmlDocument ngenDoc = m_App.m_Doc;

            //加入判定【變更後】、【第二次設計專利申請案件】【第二次發明專利申請案件】、【第二次新型專利申請案件】各項標題是否填入"後補"
            if (ngenDoc.InnerXml.IndexOf("invention-title-tw", 0) > -1)
            {
                // The text search covers the whole document, but the lookup reads only a direct
                // child of the root. A title nested deeper passes the test, and the lookup then
                // finds nothing.
                if (ngenDoc.DocumentElement.SelectSingleNode("invention-title-tw").InnerXml.ToString().Equals("後補"))
                {
                    secondInventionChinese = "後補";
                }
            }
            else if (ngenDoc.InnerXml.IndexOf("utility-title-tw", 0) > -1)
            {
                if (ngenDoc.DocumentElement.SelectSingleNode("utility-title-tw").InnerXml.ToString().Equals("後補"))
                {
                    secondUtilityChinese = "後補";
                }
            }
            else if (ngenDoc.InnerXml.IndexOf("design-title-tw", 0) > -1)
            {
                if (ngenDoc.DocumentElement.SelectSingleNode("design-title-tw").InnerXml.ToString().Equals("後補"))
                {
                    secondDesignChinese = "後補";
                }
            }


            if (ngenDoc.InnerXml.IndexOf("invention-title-en", 0) > -1)
            {
                if (ngenDoc.DocumentElement.SelectSingleNode("invention-title-en").InnerXml.ToString().Equals("後補"))
                {
                    secondInventionEnglish = "後補";
                }
            }
            else if (ngenDoc.InnerXml.IndexOf("utility-title-en", 0) > -1)
            {
                if (ngenDoc.DocumentElement.SelectSingleNode("utility-title-en").InnerXml.ToString().Equals("後補"))
                {
                    secondUtilityEnglish = "後補";
                }
            }
            else if (ngenDoc.InnerXml.IndexOf("design-title-en", 0) > -1)
            {
                if (ngenDoc.DocumentElement.SelectSingleNode("design-title-en").InnerXml.ToString().Equals("後補"))
                {
                    secondDesignEnglish = "後補";
                }
            }


            // A missing contact document only raises an error here. The calls below then run
            // against that null document.
            if (tactDoc == null && validError != null)
            {
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040134").getMsgText()));
            }

            InsertNoIdCode(m_App, tactDoc, "//parties/applicant", "ap-tw-iid", "ap-country", "ap-name-type", "ap-living-country", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//申請人
            InsertNoIdCode(m_App, tactDoc, "//parties/changeapplicant", "chap-tw-iid", "chap-country", "chap-name-type", "chap-living-country", "chap-tw-name", "chap-tw-comname", "chap-tw-address", "chap-en-address");//變更後之申請人
            InsertNoIdCode(m_App, tactDoc, "//parties/assignee", "as-tw-iid", "as-country", "as-name-type", "as-living-country", "as-tw-name", "as-tw-comname", "as-tw-address", "as-en-address");//受讓人
            InsertNoIdCode(m_App, tactDoc, "//parties/assignor", "ass-tw-iid", "ass-country", "ass-name-type", "ass-living-country", "ass-tw-name", "ass-tw-comname", "ass-tw-address", "ass-en-address");//讓與人
            InsertNoIdCode(m_App, tactDoc, "//parties/inheritor", "inh-tw-iid", "inh-country", "inh-name-type", "inh-living-country", "inh-tw-name", "inh-tw-comname", "inh-tw-address", "inh-en-address");//繼承人
            InsertNoIdCode(m_App, tactDoc, "//parties/inventor", "in-tw-iid", "in-country", "", "in-living-country", "in-tw-name", "in-tw-comname", "in-tw-address", "in-en-address");//發明人
            InsertNoIdCode(m_App, tactDoc, "//parties/creator", "cr-tw-iid", "cr-country", "", "cr-living-country", "cr-tw-name", "cr-tw-comname", "cr-tw-address", "cr-en-address");//創作人
            InsertNoIdCode(m_App, tactDoc, "//parties/designer", "ds-tw-iid", "ds-country", "", "ds-living-country", "ds-tw-name", "ds-tw-comname", "ds-tw-address", "ds-en-address");//設計人
            InsertNoIdCode(m_App, tactDoc, "//parties/authorized", "au-tw-iid", "au-country", "au-name-type", "au-living-country", "au-tw-name", "au-tw-comname", "au-tw-address", "au-en-address");//授權人
            InsertNoIdCode(m_App, tactDoc, "//parties/toauthorized", "toau-tw-iid", "toau-country", "toau-name-type", "toau-living-country", "toau-tw-name", "toau-tw-comname", "toau-tw-address", "toau-en-address");//被授權人
            InsertNoIdCode(m_App, tactDoc, "//parties/opposer", "op-tw-iid", "op-country", "op-name-type", "op-living-country", "op-tw-name", "op-tw-comname", "op-tw-address", "op-en-address");//異議人
            InsertNoIdCode(m_App, tactDoc, "//parties/raters", "ra-tw-iid", "ra-country", "ra-name-type", "ra-living-country", "ra-tw-name", "ra-tw-comname", "ra-tw-address", "ra-en-address");//評定人
            InsertNoIdCode(m_App, tactDoc, "//parties/canceler", "ca-tw-iid", "ca-country", "ca-name-type", "ca-living-country", "ca-tw-name", "ca-tw-comname", "ca-tw-address", "ca-en-address");//撤銷人
            InsertNoIdCode(m_App, tactDoc, "//parties/otoauthorized", "otoau-tw-iid", "otoau-country", "otoau-name-type", "otoau-living-country", "otoau-tw-name", "otoau-tw-comname", "otoau-tw-address", "otoau-en-address");//原授權人
            InsertNoIdCode(m_App, tactDoc, "//parties/atoauthorized", "atoau-tw-iid", "atoau-country", "atoau-name-type", "atoau-living-country", "atoau-tw-name", "atoau-tw-comname", "atoau-tw-address", "atoau-en-address");//追認被授權人
            InsertNoIdCode(m_App, tactDoc, "//parties/trustee", "tr-tw-iid", "tr-country", "tr-name-type", "tr-living-country", "tr-tw-name", "tr-tw-comname", "tr-tw-address", "tr-en-address");//信託人
            InsertNoIdCode(m_App, tactDoc, "//parties/appointor", "appo-tw-iid", "appo-country", "appo-name-type", "appo-living-country", "appo-tw-name", "appo-tw-comname", "appo-tw-address", "appo-en-address");//委任人
            InsertNoIdCode(m_App, tactDoc, "//parties/submitter", "sub-tw-iid", "sub-country", "sub-name-type", "sub-living-country", "sub-tw-name", "sub-tw-comname", "sub-tw-address", "sub-en-address");//送件人
            // Agent roles pass no country, name-type or living-country tag, so only
            // validateSpecialAgent gives them an ID.
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-assignee", "agas-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//受讓人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-assignor", "agass-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//讓與人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-authorized", "agau-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//授權人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-toauthorized", "agtoau-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//被授權人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-otoauthorized", "agotoau-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//原被授權人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-atoauthorized", "agatoau-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//追認被授權人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-trustee", "agtr-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//信託人代理人代表人
            InsertNoIdCode(m_App, tactDoc, "//parties/agent-appointor", "agappo-tw-iid", "", "", "", "ap-tw-name", "ap-tw-comname", "ap-tw-address", "ap-en-address");//委任人代理人代表人

            ReplaceComma(tactDoc, "//parties/applicant/ap-tw-representative");//申請書【申請人】【台灣地區代表人】
            ReplaceComma(tactDoc, "//parties/changeapplicant/chap-tw-representative");//變更證明【變更後申請人】【台灣地區代表人】
            ReplaceComma(tactDoc, "//parties/assignee/as-tw-representative");//讓與書【受讓人】【台灣地區代表人】
            ReplaceComma(tactDoc, "//parties/assignor/ass-tw-representative");//讓與書【讓與人】【台灣地區代表人】

            // Reloading the document from its own serialized text rebuilds it from the many
            // InnerXml edits made above.
            tactDoc.LoadXml(tactDoc.OuterXml);
        }

        /// <summary>
        /// For each party node, an ID that is present, non-empty and free of NA/後補 is kept.
        /// Otherwise patent codes (containing "P") go through ValidateP_pplID and trademark codes
        /// (containing "T") through ValidateT_pplID. Agent and country rules are then applied. Any
        /// exception skips the rest of that node without stopping the others.
        /// </summary>
        private void InsertNoIdCode(File045 appli, XmlDocument doc, string xPath, string idTag, string country, string typeTag, string resident, string twName, string twComname, string twAddress, string enAddress)
        {
            //此段是判定沒填入身分字號表格申請人要補申請人編號
            foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
            {
                string orgDoc = doc.OuterXml;
                string orgNode = node.OuterXml;

                char[] delimiterChars = { '-' };
                // Takes the role prefix before the first hyphen, e.g. "ap-tw-iid" gives "ap".
                // Other tag names are rebuilt from this prefix.
                string[] array = idTag.Split(delimiterChars);//將idTag的"-"去除

                try
                {
                    //person   --有證號NA代表user沒有編輯
                    //TW       --有證號NA代表user沒有編輯
                    //  otherID --有證號NA代表user沒有編輯
                    //corp     --無證號NA代表user沒有編輯
                    #region 【證號】 if (NA||""){ var 判定送出格式必為 UnrecordID;//後補證號 }else{ var 判定送出格式必為有身分資料; }

                    string orgID = string.Empty;//org=original(原本的)
                    string newComnumber = string.Empty;
                    bool hasEdit = false;
                    if (node.SelectNodes("./" + idTag).Count > 0 && node.SelectSingleNode("./" + idTag).InnerText != "" && node.SelectSingleNode("./" + idTag).InnerText.IndexOf("NA") < 0 && node.SelectSingleNode("./" + idTag).InnerText.IndexOf("後補") < 0)
                    {
                        orgID = node.SelectSingleNode("./" + idTag).InnerText;
                        node.SelectSingleNode("./" + idTag).InnerText = orgID;
                        hasEdit = true;//用idTag是否有被編輯過
                    }

                    //PATENT only
                    if (appli.m_AppCode.IndexOf("P") > -1 && !hasEdit)//是專利且token==false --token:使用者是否有編輯過只有NA，user沒有編輯
                    {
                        node.InnerXml = ValidateP_pplID(node, doc, array[0], xPath, idTag, orgID);
                    }

                    //TRADEMARK only
                    if (appli.m_AppCode.IndexOf("T") > -1 && !hasEdit)//是商標且token==false
                    {
                        node.InnerXml = ValidateT_pplID(node, appli, doc, array[0], idTag);
                    }

                    //AGENT
                    node.InnerXml = validateSpecialAgent(node, idTag);//代理人特殊規則
                    node.InnerXml = validateConRes(appli, node, resident, country);//依據string.Empty重新判斷living country & country
                    #endregion
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 特殊代理人檢驗，檢查或編輯器匯入代理人之證號或ID應填入特殊"統一編號"
        /// </summary>
        /// <param name="node"></param>
        /// <param name="idTag"></param>
        /// <returns></returns>
        private static string validateSpecialAgent(XmlNode node, string idTag)
        {
            string unrecord = string.Empty;
            if (idTag.Equals("agas-tw-iid") ||
                idTag.Equals("agass-tw-iid") ||
                idTag.Equals("agau-tw-iid") ||
                idTag.Equals("agtoau-tw-iid") ||
                idTag.Equals("agotoau-tw-iid") ||
                idTag.Equals("agatoau-tw-iid") ||
                idTag.Equals("agtr-tw-iid") ||
                idTag.Equals("agappo-tw-iid"))
            {
                if (node.SelectSingleNode("./" + idTag).InnerText == "" ||
                    node.SelectSingleNode("./" + idTag).InnerText == "NA" ||
                    node.SelectSingleNode("./" + idTag).InnerText == "後補")
                {
                    unrecord = "P999999999";
                    node.SelectSingleNode("./" + idTag).InnerText = unrecord;
                }

            }
            return node.InnerXml;
        }

        /// <summary>
        /// 檢查項目居住地國籍
        /// </summary>
        /// <param name="appli"></param>
        /// <param name="node"></param>
        /// <param name="resident"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        private static string validateConRes(File045 appli, XmlNode node, string resident, string country)
        {
            string unrecord = string.Empty;
            if (node.SelectNodes("./" + resident).Count > 0)
            {
                if (validateNA(node, resident) || node.SelectSingleNode("./" + resident).InnerText == "NA")
                {
                    unrecord = "90其他";
                    node.SelectSingleNode("./" + resident).InnerText = unrecord;
                }
            }

            if (validateNA(node, country) || node.SelectSingleNode("./" + country).InnerText == "NA")
            {
                if (appli.m_AppCode.IndexOf("T") > -1)
                {
                    unrecord = "99容後補陳";
                    node.SelectSingleNode("./" + country).InnerText = unrecord;
                }
                else
                {
                    unrecord = "90其他";
                    node.SelectSingleNode("./" + country).InnerText = unrecord;
                }

            }

            return node.InnerXml;
        }

        /// <summary>
        /// 專利當事人檢驗
        /// 首先確認是哪個流程再去檢視證號是否為NA或""，以及autho是誰
        /// </summary>
        /// <param name="node">資料行</param>
        /// <param name="doc">整份聯絡文件</param>
        /// <param name="TagType">第一碼縮寫</param>
        /// <param name="xPath">特別指定位置</param>
        /// <param name="idTag">TagType加上"-tw-iid"</param>
        /// <param name="noIDCode">若為""或NA，進行後補證號</param>
        /// <returns></returns>
        private static string ValidateP_pplID(XmlNode node, XmlDocument doc, string TagType, string xPath, string idTag, string noIDCode)
        {
            string country = string.Format("{0}-country", TagType);//in-country
            string typeTag = string.Format("{0}-name-type", TagType);//in-name-type
            string resident = string.Format("{0}-living-country", TagType);//in-living-country
            string twName = string.Format("{0}-tw-name", TagType);//in-tw-name
            string twComname = string.Format("{0}-tw-comname", TagType);
            string twAddress = string.Format("{0}-tw-address", TagType);
            string enAddress = string.Format("{0}-en-address", TagType);

            if (xPath == "//parties/inventor" ||
                xPath == "//parties/creator" ||
                xPath == "//parties/designer")
            {
                if (node.SelectSingleNode("./" + twName).InnerText == "NA" || node.SelectSingleNode("./" + twName).InnerText == "後補")
                {
                    noIDCode = "P800138717";
                    node.InnerXml = changeID(node, doc, idTag, noIDCode);
                }
                else
                {
                    // Name-type examples: "法人公司機關學校" gives "C999999999", both 商號 forms give
                    // "S999999999", and "自然人", anything else or a missing tag gives "P999999999".
                    var nameTypeText = SetnameType(node, typeTag);

                    switch (nameTypeText)
                    {
                        case "自然人":
                            noIDCode = "P999999999";
                            break;
                        case "法人公司機關學校":
                            noIDCode = "C999999999";
                            break;
                        case "商號行號工廠":
                        case "商號行號工廠非法人團體":
                            noIDCode = "S999999999";
                            break;
                        default:
                            noIDCode = "P999999999";
                            break;
                    }
                    node.InnerXml = changeID(node, doc, idTag, noIDCode);
                }
            }
            else if (node.SelectSingleNode("./" + country).InnerText == "後補" || node.SelectSingleNode("./" + country).InnerText == "NA")
            {
                noIDCode = "P800138717";
                node.InnerXml = changeID(node, doc, idTag, noIDCode);
            }
            else
            {
                // The return value is not needed here because validateCHNameCHcom edits the same
                // node object. The InnerXml returned below already includes its changes.
                validateCHNameCHcom(node, doc, TagType, idTag, noIDCode);
            }

            return node.InnerXml;
        }
        /// <summary>
        /// 藉由typeTag取得中文名稱判定
        /// </summary>
        /// <param name="node"></param>
        /// <param name="typeTag"></param>
        /// <returns></returns>
        private static string SetnameType(XmlNode node, string typeTag)
        {
            string nameTypeText = "";//nameTypeText
            if (typeTag != "" && node.SelectNodes("./" + typeTag).Count > 0)
            {
                nameTypeText = node.SelectSingleNode("./" + typeTag).InnerText.Trim();
            }
            else
            {
                nameTypeText = "";
            }

            return nameTypeText;
        }

        /// <summary>
        /// 新方法讀取區別人名及公司名去證號
        /// </summary>
        /// <param name="node"></param>
        /// <param name="doc"></param>
        /// <param name="TagType"></param>
        /// <param name="idTag"></param>
        /// <param name="noIDCode"></param>
        /// <returns></returns>
        private static string validateCHNameCHcom(XmlNode node, XmlDocument doc, string TagType, string idTag, string noIDCode)
        {
            string country = string.Format("{0}-country", TagType);//in-country
            string typeTag = string.Format("{0}-name-type", TagType);//in-name-type
            string resident = string.Format("{0}-living-country", TagType);//in-living-country
            string twName = string.Format("{0}-tw-name", TagType);//in-tw-name
            string twComname = string.Format("{0}-tw-comname", TagType);
            string twAddress = string.Format("{0}-tw-address", TagType);
            string enAddress = string.Format("{0}-en-address", TagType);

            string TagName = "";
            if (node.SelectNodes("./" + twName).Count > 0 && node.SelectNodes("./" + twComname).Count == 0)
            {
                TagName = twName;
                node.InnerXml = SetID(node, doc, TagType, idTag, noIDCode, TagName);
            }
            else if (node.SelectNodes("./" + twName).Count == 0 && node.SelectNodes("./" + twComname).Count > 0)
            {
                TagName = twComname;
                node.InnerXml = SetID(node, doc, TagType, idTag, noIDCode, TagName);
            }
            else if (node.SelectSingleNode("./" + twName).InnerText == "後補" || (node.SelectSingleNode("./" + twName).InnerText == "NA" && node.SelectSingleNode("./" + twComname).InnerText == "後補" || node.SelectSingleNode("./" + twComname).InnerText == "NA"))
            {
                noIDCode = "P800138717";
                node.InnerXml = changeID(node, doc, idTag, noIDCode);
            }
            else
            {
                //若中文姓名和中文公司名未填寫(NA)，只會檢查 in-country
                node.InnerXml = validateCountry(node, doc, TagType, idTag, noIDCode);
            }
            return node.InnerXml;
        }

        /// <summary>
        /// A placeholder in the chosen name tag gives "P800138717". Any real value goes on to the
        /// address-based choice in validateCountry.
        /// </summary>
        private static string SetID(XmlNode node, XmlDocument doc, string TagType, string idTag, string noIDCode, string TagName)
        {
            string country = string.Format("{0}-country", TagType);//in-country
            string typeTag = string.Format("{0}-name-type", TagType);//in-name-type
            string resident = string.Format("{0}-living-country", TagType);//in-living-country
            string twAddress = string.Format("{0}-tw-address", TagType);
            string enAddress = string.Format("{0}-en-address", TagType);

            if (node.SelectSingleNode("./" + TagName).InnerText == "後補" || node.SelectSingleNode("./" + TagName).InnerText == "NA")
            {
                noIDCode = "P800138717";
                node.InnerXml = changeID(node, doc, idTag, noIDCode);
            }
            else
            {
                node.InnerXml = validateCountry(node, doc, TagType, idTag, noIDCode);
            }

            return node.InnerXml;
        }

        /// <summary>
        /// 商標當事人檢驗
        /// </summary>
        /// <param name="node">資料行</param>
        /// <param name="appli"></param>
        /// <param name="doc">整份聯絡文件</param>
        /// <param name="TagType">第一碼縮寫</param>
        /// <param name="idTag">TagType加上"-tw-iid"</param>
        /// <returns></returns>
        private static string ValidateT_pplID(XmlNode node, File045 appli, XmlDocument doc, string TagType, string idTag)
        {
            string noIDCode = string.Empty; ;
            string unrecord = string.Empty;
            string country = string.Format("{0}-country", TagType);//in-country
            string typeTag = string.Format("{0}-name-type", TagType);//in-name-type
            string resident = string.Format("{0}-living-country", TagType);//in-living-country

            if (node.SelectNodes("./" + typeTag).Count > 0)
            {
                string nameTypeText = typeTag != "" ? node.SelectSingleNode("./" + typeTag).InnerText.Trim() : "";//nameTypeText

                switch (nameTypeText)
                {
                    case "自然人":
                        noIDCode = "P999999999";
                        break;
                    case "法人公司機關學校":
                        noIDCode = "C999999999";
                        break;
                    case "商號行號工廠":
                    case "商號行號工廠非法人團體":
                        noIDCode = "S999999999";
                        break;
                    default:
                        noIDCode = "P999999999";
                        break;
                }

                node.InnerXml = changeID(node, doc, idTag, noIDCode);
            }

            return node.InnerXml;
        }

        /// <summary>
        /// Writes getID's result into the ID element, adding one if absent. A node with no
        /// living-country element gets an empty ID, because getID then returns an empty string.
        /// </summary>
        private static string validateCountry(XmlNode node, XmlDocument doc, string TagType, string idTag, string noIDCode)
        {
            string country = string.Format("{0}-country", TagType);//in-country
            string typeTag = string.Format("{0}-name-type", TagType);//in-name-type
            string resident = string.Format("{0}-living-country", TagType);//in-living-country
            string twAddress = string.Format("{0}-tw-address", TagType);
            string enAddress = string.Format("{0}-en-address", TagType);

            noIDCode = getID(node, country, typeTag, resident, twAddress, enAddress);

            if (node.SelectNodes("./" + idTag).Count > 0)
            {
                node.SelectSingleNode("./" + idTag).InnerText = noIDCode;
            }
            else
            {
                XMLUtil.AddElement(doc, node, idTag, noIDCode);
            }

            return node.InnerXml;
        }

        /// <summary>
        /// Overwrites the existing ID text, or appends a new ID element when the node has none.
        /// </summary>
        private static string changeID(XmlNode node, XmlDocument doc, string idTag, string noIDCode)
        {
            if (node.SelectNodes("./" + idTag).Count > 0)
            {
                node.SelectSingleNode("./" + idTag).InnerText = noIDCode;
            }
            else
            {
                XMLUtil.AddElement(doc, node, idTag, noIDCode);
            }

            return node.InnerXml;
        }

        /// <summary>
        /// Chooses which address decides the code. If the living country is filled, it is looked up
        /// in the four-entry list. Otherwise the country is used. A listed value means the Chinese
        /// address is checked and anything else the English one. For example "HK香港" selects the
        /// Chinese address, while an unlisted code selects the English one. Matches are exact, and
        /// the country element must exist.
        /// </summary>
        private static string getID(XmlNode node, string country, string typeTag, string resident, string twAddress, string enAddress)
        {
            string useNoIDString = string.Empty;
            string chNotationType = string.Empty;
            string[] residentList = new string[] { "TW中華民國", "CN中國大陸", "HK香港", "MO澳門" };//要檢查居住地國籍為中國大陸 不該使用_countryList

            if (node.SelectNodes("./" + resident).Count > 0)
            {
                string countryChecked = node.SelectSingleNode("./" + country).InnerText;
                string residentChecked = node.SelectSingleNode("./" + resident).InnerText;

                int countryPro = Array.IndexOf(residentList, countryChecked);
                int residentPro = Array.IndexOf(residentList, residentChecked);

                if (node.SelectSingleNode("./" + resident).InnerText.IndexOf("後補") < 0 && node.SelectSingleNode("./" + resident).InnerText.IndexOf("NA") < 0)
                {
                    if (residentPro >= 0)
                    {
                        useNoIDString = GetID(node, twAddress, typeTag);
                    }
                    else if (residentPro < 0)
                    {
                        useNoIDString = GetID(node, enAddress, typeTag);
                    }
                }
                else
                {
                    if (countryPro >= 0)
                    {                        
                        useNoIDString = GetID(node, twAddress, typeTag);
                    }                   
                    else if (countryPro < 0)
                    {                        
                        useNoIDString = GetID(node, enAddress, typeTag);
                    }
                }
            }

            return useNoIDString;
        }

        /// <summary>
        /// A missing, empty, NA or 後補 address gives "P800138717". A filled address gives a code by
        /// name type, with an empty typeTag falling to the default "P999999999".
        /// </summary>
        private static string GetID(XmlNode node, string Address, string typeTag)
        {
            string chNotationType = string.Empty;
            string useNoIDString = string.Empty;

            if (node.SelectNodes("./" + Address).Count > 0)
            {
                if (node.SelectSingleNode("./" + Address).InnerText != "後補" && node.SelectSingleNode("./" + Address).InnerText != "NA" && node.SelectSingleNode("./" + Address).InnerText != "")
                {
                    chNotationType = typeTag != "" ? node.SelectSingleNode("./" + typeTag).InnerText.Trim() : "";
                    switch (chNotationType)
                    {
                        case "自然人":
                            useNoIDString = "P999999999";
                            break;
                        case "法人公司機關學校":
                            useNoIDString = "C999999999";
                            break;
                        case "商號行號工廠":
                        case "商號行號工廠非法人團體":
                            useNoIDString = "S999999999";
                            break;
                        default:
                            useNoIDString = "P999999999";
                            break;
                    }
                }
                else
                {
                    useNoIDString = "P800138717";
                }
            }
            else
            {
                useNoIDString = "P800138717";
            }

            return useNoIDString;
        }

        /// <summary>
        /// 地址文字有逗號省略即可
        /// </summary>
        /// <param name="m_TactDoc"></param>
        /// <param name="xPath"></param>
        private void ReplaceComma(XmlDocument m_TactDoc, string xPath)
        {
            foreach (XmlNode node in m_TactDoc.SelectNodes(xPath))
            {
                node.InnerXml = node.InnerXml.Replace(",", "").Replace("，", "");
            }
        }

        /// <summary>
        /// 中文|英文姓名欄位為後補時改為"後補,後補"
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xPath"></param>
        /// <param name="idTag"></param>
        /// <param name="Cname"></param>
        /// <param name="Ename"></param>
        private void InsertName(XmlDocument doc, string xPath, string idTag, string Cname, string Ename)
        {
            foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
            {
                try
                {
                    #region 中文|英文姓名代碼檔欄位"NA,NA"轉為"後補,後補"

                    if (doc.InnerXml.IndexOf(Cname, 0) > -1 && validateNA(node, Cname))
                    {
                        node.SelectSingleNode("./" + Cname).InnerText = "後補,後補";
                    }
                    if (doc.InnerXml.IndexOf(Ename, 0) > -1)
                    {
                        if (node.SelectSingleNode("./" + Ename).InnerText == "後補" || node.SelectSingleNode("./" + Ename).InnerText == "後補,後補")
                        {
                            node.SelectSingleNode("./" + Ename).InnerText = "後補,後補";
                        }
                    }
                    #endregion
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only nodes whose name-type text is one of the three company-like types are handled. An
        /// empty Chinese company name becomes "後補", and an empty English one stays empty. A node
        /// without the name-type tag throws and is skipped by the catch.
        /// </summary>
        private static void InsertComname(XmlDocument doc, string xPath, string NameType, string idTag, string Ccomname, string Ecomname)
        {
            List<string> serchCom;
            List<string> list = new List<string>()
            {
            "法人公司機關學校",
            "商號行號工廠",
            "商號行號工廠非法人團體"
        };
            serchCom = list;

            foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
            {
                try
                {
                    if (!serchCom.Contains(node.SelectSingleNode("./" + NameType).InnerText))
                    {
                        continue;
                    }

                    if (node.InnerXml.IndexOf(Ccomname, 0) > -1 && node.SelectSingleNode("./" + Ccomname).InnerText == "")
                    {
                        node.SelectSingleNode("./" + Ccomname).InnerText = "後補";
                    }
                    if (node.InnerXml.IndexOf(Ecomname, 0) > -1 && node.SelectSingleNode("./" + Ecomname).InnerText == "")
                    {
                        node.SelectSingleNode("./" + Ecomname).InnerText = "";
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sets "後補" only when the living country is exactly "TW中華民國" and the Chinese address is
        /// empty. Nodes missing either tag are skipped through the catch.
        /// </summary>
        private static void InsertAddressText(XmlDocument doc, string xPath, string idTag, string Address, string ApLivingCountry)
        {
            foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
            {
                try
                {
                    if (doc.InnerXml.IndexOf(Address, 0) > -1 && node.SelectSingleNode("./" + ApLivingCountry).InnerText == "TW中華民國" && node.SelectSingleNode("./" + Address).InnerText == "")
                    {
                        node.SelectSingleNode("./" + Address).InnerText = "後補";
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Exact matches only, against the ten placeholder spellings listed above. A value such as
        /// " 後補" with a leading space returns false, and a missing tag throws to the caller.
        /// </summary>
        private static bool validateNA(XmlNode NodeName, string TagName)
        {
            //後補, 後補,後補, (後補), （後補）, 容後補陳, (容後補陳), （容後補陳）, 容後補呈, （容後補呈）

            if (NodeName.SelectSingleNode("./" + TagName).InnerText == "後補" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "後補,後補" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "(後補)" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "（後補）" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "容後補陳" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "(容後補陳)" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "（容後補陳）" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "容後補呈" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "(容後補呈)" ||
                NodeName.SelectSingleNode("./" + TagName).InnerText == "（容後補呈）"
              )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 過濾商品服務項目欄位結尾的句點
        /// </summary>
        private void FilterItemsPeriod()
        {

            if (m_App.m_Doc.SelectNodes("//goodsandservicelist/items").Count > 0)
            {
                foreach (XmlNode node in m_App.m_Doc.SelectNodes("//goodsandservicelist/items"))
                {
                    node.InnerText = node.InnerText.TrimEnd('。');
                }
            }

            m_App.LoadXml(m_App.m_Doc.OuterXml);
        }

        /// <summary>
        /// Copies everything the transform and validation need into the case output folder: the DTD
        /// into XML\DTD, a duplicate application into IMG-1, sound and motion files, the attachment
        /// rows and the other-document rows. Linkpdf is cleared only when all of this succeeds. Any
        /// exception raises validError and returns false.
        /// </summary>
        public bool AssembleAppFiles(ArrayList Linkpdf)
        {
            if (validStarted != null)
            {
                validStarted(this, new Args_ValidEvent(Resources.STEP_ASSEMBLE + Resources.STATUS_STARTED));
            }

            try
            {
                //建立DTD目錄

                Directory.CreateDirectory(Path.Combine(m_Case.m_Path0, "XML\\DTD"));
                // Comm.FindDtd picks the DTD name here, not getFileName. ValidDTD resolves the
                // output XML's DOCTYPE against this copy.
                string srcDTD = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DTD\\" + Comm.FindDtd(m_Case.m_AppRoot) + ".dtd");
                string destDTD = Path.Combine(m_Case.m_Path0, "XML\\DTD\\" + Comm.FindDtd(m_Case.m_AppRoot) + ".dtd");
                File.Copy(srcDTD, destDTD, true);

                Directory.CreateDirectory(Path.Combine(m_Case.m_Path0, "PDF"));
                string appImagesDir_dup = Path.Combine(m_Case.m_Path0, "XML\\IMG-1");
                if (!Directory.Exists(appImagesDir_dup))
                {
                    Directory.CreateDirectory(appImagesDir_dup);
                }
                //另存一個檔名為-1的申請書到IMG-1的目錄中
                m_App.SaveAppImagesDup("", m_Case.m_Path0);

                //聲音檔--SoundMark
                if (m_App.m_Doc.SelectSingleNode("//cl-sound-mark") != null && !String.IsNullOrEmpty(m_App.m_Doc.SelectSingleNode("//cl-sound-mark").InnerText))
                {
                    string soundName = m_App.m_Doc.SelectSingleNode("//cl-sound-mark").InnerText;

                    bool flagSoundMark = false;
                    string srcPath;
                    if (Linkpdf.Count != 0)
                    {
                        // A non-empty Linkpdf list supplies its second entry as the source. The
                        // list must hold at least two items, or the lookup throws into this
                        // method's catch.
                        srcPath = Linkpdf[1].ToString();
                    }
                    else
                    {
                        srcPath = m_Case.m_FolderPath + "\\" + soundName;
                        flagSoundMark = true;
                    }
                    //2019第二次重覆提送
                    if (!m_isImport)
                    {
                        // For a resubmission, any earlier choice is replaced by the previous
                        // submission's SoundMark folder, found by swapping "\PDF" in the folder
                        // path.
                        srcPath = m_Case.m_FolderPath.Replace("\\PDF", "\\XML\\IMG-1\\SoundMark\\" + soundName);
                    }

                    string destPath = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\SoundMark\\" + soundName);
                    string destDir = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\SoundMark");
                    if (!Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }

                    // Removing "file:" prefixes keeps the plain path, e.g. "file:C:\x\a.mp3" gives
                    // "C:\x\a.mp3". The first remaining segment is used.
                    string[] src_array = srcPath.Split(new[] { "file:" }, StringSplitOptions.RemoveEmptyEntries);
                    //按副檔名搬送聲音檔
                    m_App.SaveAppSound(src_array[0].ToString(), destPath, soundName);

                    //檢查複製檔案後是否為0
                    if (flagSoundMark)
                    {
                        FileInfo fileInfo = new FileInfo(destPath);
                        if (fileInfo.Length == 0)
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040129", new string[] { soundName, "不應為0" }).getMsgText()));
                        }
                        fileInfo = null;
                    }
                }


                //累績影像--MotionMark
                if (m_App.m_Doc.SelectSingleNode("//multimedia") != null && !String.IsNullOrEmpty(m_App.m_Doc.SelectSingleNode("//multimedia").InnerText))
                {
                    string mmName = m_App.m_Doc.SelectSingleNode("//multimedia").InnerText;

                    bool flagSoundMark = false;
                    string mmPath;
                    if (Linkpdf.Count != 0)
                    {
                        mmPath = Linkpdf[1].ToString();
                    }
                    else
                    {
                        mmPath = m_Case.m_FolderPath + "\\" + mmName;
                        flagSoundMark = true;
                    }
                    //2019第二次重覆提送
                    if (!m_isImport)
                    {
                        mmPath = m_Case.m_FolderPath.Replace("\\PDF", "\\XML\\IMG-1\\MotionMark\\" + mmName);
                    }

                    string destPath = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\MotionMark\\" + mmName);
                    string destDir = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\MotionMark");

                    if (!Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }

                    string[] mm_array = mmPath.Split(new[] { "file:" }, StringSplitOptions.RemoveEmptyEntries);
                    //按副檔名搬送影像檔
                    m_App.SaveAppMotion(mm_array[0].ToString(), destPath, mmName);

                    //檢查複製檔案後是否為0或大於15MB
                    if (flagSoundMark)
                    {
                        FileInfo fileInfo = new FileInfo(destPath);
                        if (fileInfo.Length == 0)
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040129", new string[] { mmName, "應大於0" }).getMsgText()));
                        }
                        else if (fileInfo.Length > 15728640)
                        {
                            // 15728640 bytes is 15 × 1024 × 1024, the 15MB limit named in the
                            // message.
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040129", new string[] { mmName, "應小於15MB" }).getMsgText()));
                        }
                        fileInfo = null;
                    }
                }

                // Attachments are copied after the application files. The sequence-listing XML
                // placed in XML here is what ValidWIPODTD and getFilesHash later look for.
                AssembleAttachments();//聯絡資料、申請案件、申請明細表件處理
                AssembleAttachmentOthers();//聯絡資料-其他附送文件處理

                Linkpdf.Clear();
            }
            catch (Exception ex)
            {
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(Resources.STEP_ASSEMBLE + Resources.STATUS_FAILED + ex.ToString()));
                }
                return false;
            }

            if (validEnded != null)
            {
                validEnded(this, new Args_ValidEvent(Resources.STEP_ASSEMBLE));
            }

            return true;
        }

        /// <summary>
        /// Copies the saved source case's "0" folder into the output folder and takes its XML. It
        /// rejects files with no app-edit-type or with "040" or an empty value, raising two errors
        /// and throwing. Otherwise it rewrites attachment originalPath entries and saves the result
        /// as SAVE\&lt;DestID&gt;\s050.xml, deleting the copied XML.
        /// </summary>
        public void Valid050Md5()
        {
            FileUtil.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + m_Case.m_SrcID + "\\0"), m_Case.m_Path0);
            string s050_f = "";

            // When several XML files exist, the last one returned by GetFiles is used.
            foreach (string var in Directory.GetFiles(m_Case.m_Path0))
            {
                if (var.ToLower().EndsWith(".xml")) s050_f = var;
            }

            XmlDocument s050_doc = new XmlDocument();
            s050_doc.Load(s050_f);

            if (s050_doc.SelectNodes("//app-edit-type").Count > 0)//2008/1/2起即停止使用舊申編器
            {
                if (s050_doc.SelectSingleNode("//app-edit-type").InnerText == "040" || "" == s050_doc.SelectSingleNode("//app-edit-type").InnerText)//if IN (040,空值)
                {
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040132").getMsgText()));//後來新增
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040133").getMsgText()));
                    throw new ArgumentException("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」");
                }
            }
            else
            {
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040132").getMsgText()));//後來新增
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040133").getMsgText()));
                throw new ArgumentException("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」");
            }


            string[] s050PathParts = s050_f.Split(new char[] { '\\' });
            // The XML file's base name is replaced by "0" in each originalPath. For example, with
            // "abc.xml", "...\abc\x.pdf" becomes "...\0\x.pdf".
            string XMLname = s050PathParts[s050PathParts.Length - 1].Replace(".xml", "");
            foreach (XmlNode n in s050_doc.SelectNodes("//attachments/attachment"))
            {
                XmlNode originalPath = n.SelectSingleNode("./originalPath");
                if (originalPath != null)
                {
                    originalPath.InnerXml = originalPath.InnerXml.Replace(XMLname, "0");
                }
            }

            string s050_new = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + m_Case.m_DestID + "\\s050.xml");
            using (var m_XmlStream = new StreamWriter(s050_new, false, new UTF8Encoding(false)))//false, Encoding.UTF8
            {
                s050_doc.Save(m_XmlStream);
            }
            File.Delete(s050_f);
        }

        /// <summary>
        /// Returns true as soon as any character of T1 appears in T2, e.g. "a#b" against the
        /// forbidden set is true. An empty T1 returns false.
        /// </summary>
        public bool IsSymbol(string T1, string T2)
        {
            bool result = false;

            char[] c1 = T1.ToCharArray();
            char[] c2 = T2.ToCharArray();
            foreach (Char char1 in c1)
            {
                foreach (Char char2 in c2)
                {
                    if (char1.Equals(char2))
                    {
                        return result = true;
                    }
                }
            }
            return result;
        }

        #region 貼文切割判斷規格檢測序列表
        /// <summary>
        /// 序列表檔名轉換
        /// </summary>
        /// <param name="dirname"></param>
        /// <returns></returns>
        private static string PseqNameChange(string dirname, string fileExtension)
        {
            string finalNmae = "";
            switch (dirname)
            {
                case "A0101_OR_PSEQ":
                    finalNmae = "A0101_OR_PSEQ";
                    break;
                case "A0202_WL_PSEQ":
                    finalNmae = "A0202_WL_PSEQ";
                    break;
                case "A0202_MA_PSEQ":
                    finalNmae = "A0202_MA_PSEQ";
                    break;
                case "A0203_WA_PSEQ":
                    finalNmae = "A0203_WA_PSEQ";
                    break;
                case "A3203_WM_PSEQ":
                    finalNmae = "A3203_WM_PSEQ";
                    break;
                case "A0302_CO_PSEQ":
                    finalNmae = "A0302_CO_PSEQ";
                    break;
                case "A3202_MI_PSEQ":
                    finalNmae = "A3202_MI_PSEQ";
                    break;
                case "A0102_WF_PSEQ":
                    finalNmae = "A0102_WF_PSEQ";
                    break;
            }
            return (finalNmae + fileExtension.ToLower());
        }

        /// <summary>
        /// 序列表檔名判斷及檔名清單轉換
        /// </summary>
        /// <param name="dirname"></param>
        /// <returns></returns>
        private static string seqAddDirname(string dirname, string description)
        {
            string descrip = description;
            switch (descrip)
            {
                case "序列表":
                    dirname = "A0101_OR_PSEQ";
                    break;
                case "修正後之序列表":
                    dirname = "A0202_WL_PSEQ";
                    break;
                case "訂正後修正無劃線之序列表":
                    dirname = "A0202_MA_PSEQ";
                    break;
                case "修正部分劃線之序列表":
                    dirname = "A0203_WA_PSEQ";
                    break;
                case "訂正後無劃線之序列表":
                    dirname = "A3202_MI_PSEQ";
                    break;
                case "訂正部分劃線之序列表":
                    dirname = "A3203_WM_PSEQ";
                    break;
                case "更正後之序列表":
                    dirname = "A0302_CO_PSEQ";
                    break;
                case "訂正後更正無劃線之序列表":
                    dirname = "A0102_WF_PSEQ";
                    break;
            }
            return dirname;
        }

        /// <summary>
        /// 序列表檔名及檔名清單轉換，並搬移序列表檔案及產生dirname的目錄
        /// </summary>
        /// <param name="dirname">檔名</param>
        /// <param name="fileName">檔名及副檔名</param>
        /// <param name="hyperLink">檔案來源路徑</param>
        private void seqFileConfigurate(string dirname, string fileName, string hyperLink)
        {
            string fileSrc, filedestPath;
            string fileExtension = System.IO.Path.GetExtension(fileName);//檔名的副檔名
            dirname = PseqNameChange(dirname, fileExtension);
            if (!hyperLink.Equals(""))
            {
                fileSrc = hyperLink.ToString();
            }
            else
            {
                if (m_isImport)
                {
                    fileSrc = Path.Combine(m_Case.m_FolderPath, fileName);
                }
                else if (fileName.IndexOf(".xml") > -1 || fileName.IndexOf(".XML") > -1)
                {
                    string xmlfolderPath = m_Case.m_FolderPath;
                    xmlfolderPath = xmlfolderPath.Replace("\\PDF", "\\XML");
                    fileSrc = Path.Combine(xmlfolderPath, dirname);
                }
                else
                {
                    fileSrc = Path.Combine(m_Case.m_FolderPath, dirname);
                }
            }

            if (fileName.IndexOf(".xml") > -1 || fileName.IndexOf(".XML") > -1)
            {
                filedestPath = Path.Combine(m_Case.m_Path0, "XML\\" + dirname);
            }
            else
            {
                filedestPath = Path.Combine(m_Case.m_Path0, "PDF\\" + dirname);
            }

            File.Copy(fileSrc, filedestPath, true);
        }

        /// <summary>
        /// 序列表檔名及檔名清單轉換，並搬移序列表檔案及產生dirname的目錄
        /// </summary>
        /// <param name="dirname"></param>
        /// <param name="fileName"></param>
        /// <param name="hyperLink"></param>
        private void seqFileAttechmentConfigurate(string dirname, string fileName, string hyperLink)
        {
            string fileSrc;
            if (!hyperLink.Equals(""))
            {
                fileSrc = hyperLink.ToString();
            }
            else
            {
                if (m_isImport)
                {
                    fileSrc = Path.Combine(m_Case.m_FolderPath, fileName);
                }
                else
                {
                    // For a resubmission, the source is the earlier case's IMG-1 folder, found as
                    // the parent of m_FolderPath.
                    fileSrc = Path.Combine(m_Case.m_FolderPath.Substring(0, m_Case.m_FolderPath.LastIndexOf('\\')), "XML\\IMG-1\\" + dirname.Substring(0, 5) + "\\" + fileName);
                }
            }

            string filedestPath = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\" + dirname.Substring(0, 5) + "\\" + fileName);
            string destDir = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\" + dirname.Substring(0, 5));

            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }

            File.Copy(fileSrc, filedestPath, true);
        }

        /// <summary>
        /// 配置檔案並略過序列表的檔案
        /// </summary>
        /// <param name="hyperLink">檔案來源路徑</param>
        /// <param name="dirName">檔名</param>
        /// <param name="description">說明</param>
        /// <param name="fileName">檔名及副檔名</param>
        private void fileConfigurate(string hyperLink, string dirName, string description, string fileName)
        {
            logger.Info("===從連結開始配置檔案：" + description + "===");
            string fileSrc;
            if (!hyperLink.Equals(""))
            {
                fileSrc = hyperLink.ToString();
            }
            else
            {
                fileSrc = Path.Combine(m_Case.m_FolderPath, dirName + ".pdf");
                if (m_isImport)
                {
                    fileSrc = Path.Combine(m_Case.m_FolderPath, fileName);
                }
            }

            string filedestPath = Path.Combine(m_Case.m_Path0, "PDF\\" + dirName + ".pdf");

            if (m_isImport)
            {
                File.Copy(fileSrc, filedestPath, true);
                logger.Info("===" + description + "成功配置到SAVE資料夾");
            }
            else
            {
                PdfUtil.CopyRemoveMetaData(fileSrc, filedestPath);
                logger.Info("===" + description + "成功移除資料");
            }

        }

        /// <summary>
        /// 檢查檔名的符號並配置檔案，檔名以附件明細所記載者為準
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <param name="dirName"></param>
        /// <param name="fileName"></param>
        private void fileValidationAndConfigurate(string hyperLink, string dirName, string fileName)
        {
            string fileSrc;
            if (!hyperLink.Equals(""))
            {
                fileSrc = hyperLink.ToString();
            }
            else
            {
                fileSrc = Path.Combine(m_Case.m_FolderPath.Substring(0, m_Case.m_FolderPath.Length - 4), "XML\\IMG-1\\" + dirName + "\\" + fileName.Replace("/", ""));
                if (m_isImport)
                {
                    fileSrc = Path.Combine(m_Case.m_FolderPath, fileName.Replace("/", ""));
                }
            }

            string fileDestPath = Path.Combine(m_Case.m_Path0, "XML\\IMG-1\\" + dirName);
            Directory.CreateDirectory(fileDestPath);

            string fName = fileName.Replace("/", ""); //fileName值為相對路徑

            //校驗附送檔名不得為符號
            string fileNameOrg = Path.GetFileNameWithoutExtension(fName);
            string T2 = "~!@#$%^&*+|:\"<>?`=;',/";//不合法字元
            if (IsSymbol(fileNameOrg, T2))
            {
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040130", new string[] { fName }).getMsgText()));
            }

            string filedestPath = Path.Combine(fileDestPath, fName); //src->targetPath

            File.Copy(fileSrc, filedestPath, true);
        }
        #endregion
    }
}
