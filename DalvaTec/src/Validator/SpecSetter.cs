/*
 * Fills a Case045 with its attached files by reading html2xml-mapping\mapping.xml from the
 * application folder and matching each mapped file tag against the check-list in the case's
 * application XML. For each listed file a File045 is created, added to the case, and given its
 * mapping info, its path and any hyperlink from the Attachments table. When the case has metadata
 * and the mapping asks for extra XML, the file is also loaded with the XML and images embedded in
 * the PDF, or in its companion zip for big files. Each file is then registered with the case
 * through SetSpecFiles, keyed by app code and the last two characters of its tag code. Problems
 * that should not stop processing are raised through validError, while load failures are thrown as
 * ArgumentException with user-facing messages.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using DalvaTec.DB;
using System.Data;
using DalvaTec.DB.editTableAdapters;
using System.IO;
using DalvaTec.Util;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using log4net;

namespace DalvaTec.Validator
{
    public class SpecSetter
    {
        /// <summary>
        /// Static list shared by all instances and passed on to SetFileInfo.
        /// </summary>
        public static ArrayList Linkpdf = new ArrayList();
        #region Construct
        /// <summary>
        /// Keeps a reference to the case; every file found is added to this case's m_Files.
        /// </summary>
        public SpecSetter(ref Case045 case045)
        {
            m_Case = case045;
        }
        #endregion
        public event ValidErrorEventHandler validError;
        private Case045 m_Case;
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");

        #region Set Spec Function
        /// <summary>
        /// Tags with no check-list entry are skipped and exactly one entry is processed. More than
        /// one raises ER20040199 with the mapping's name, and that tag is otherwise ignored.
        /// </summary>
        public void SetSpec(ArrayList Linkpdf)
        {

            XmlDocument XSD_Form = new XmlDocument();
            string XSD = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html2xml-mapping\\mapping.xml");
            XSD_Form.Load(XSD);

            try
            {
                
                foreach (XmlNode root in XSD_Form.SelectNodes("//file[@tag]"))
                {

                    // The tag attribute names an element under check-list, so tag "spec" selects
                    // //check-list/spec.
                    XmlNodeList checkListNodes = m_Case.m_App.m_Doc.SelectNodes("//check-list/" + root.Attributes["tag"].InnerText.Trim());
                    if (checkListNodes.Count == 1)
                    {
                        foreach (System.Xml.XmlNode existsNode in checkListNodes)
                        {
                            ValidCheckList(existsNode, root);
                        }
                    }
                    if(checkListNodes.Count > 1)
                    {
                        if (validError != null)
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040199", root.Attributes["name"].InnerText).getMsgText()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ValidCheckList(System.Xml.XmlNode node, System.Xml.XmlNode item)
        {

            // Check-list values "NA", "後補", "未變更本案基本資料" and "外審無須附送" mean no file is supplied, so
            // no File045 is created for them.
            if (node.InnerText.Trim().ToString().Equals("NA") || node.InnerText.Trim().ToString().Equals("後補") || node.InnerText.Trim().ToString().Equals("未變更本案基本資料") || node.InnerText.Trim().ToString().Equals("外審無須附送"))
            {
                return;
            }


            File045 file045 = new File045();//此次檔案

            // The file is added to the case before its info is loaded, so it is already in
            // m_Case.m_Files while SetFileInfo runs.
            m_Case.m_Files.Add(file045);

            try
            {
                SetFileInfo(file045, item, node.InnerText, Linkpdf);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);
                // ex.ToString() includes the messages of the exception and its inner exceptions,
                // so the markers below are found wherever they were set. Markers containing
                // "FileIsNotExist" come from CheckXmlData and GetPdfXml and are turned into the
                // regenerate-the-PDF message here.
                if (ex.ToString().IndexOf("FileIsNotExist") > -1)
                {
                    throw new ArgumentException("XML載入失敗：請重新使用「HTML轉檔工具/WORD增益集」產製[" + file045.m_TwName_long + "]PDF檔案或檢查檔案內容是否正確。");
                }
                else
                {
                    // A zip problem (the path in the message ends in .zip) is tolerated for
                    // check-list nodes whose names contain "complete" or "fix". It is only logged,
                    // and the file is still registered below.
                    if (ex.ToString().IndexOf(".zip") > -1)
                    {
                        if (node.Name.IndexOf("complete") > -1 || node.Name.IndexOf("fix") > -1)
                        {
                            logger.Warn("使用者後續文大檔轉檔未附送zip，不丟出錯誤，只用log警告");
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        throw ex;
                    }
                    
                }
            }


            // Takes the last two characters of the tag code, so "xx02" gives "02"; the tag code
            // needs at least two characters.
            string tagCodeFirst = file045.m_TagCode.Substring(file045.m_TagCode.Length - 2, 2);
            m_Case.SetSpecFiles(file045.m_AppCode, tagCodeFirst, file045);
        }

        /// <summary>
        /// Variant for added files: the application's XSL code is removed from each mapping tag,
        /// and only check-list entries marked add='y' are used. It has no skip list of placeholder
        /// values and no error translation, so failures from SetFileInfo propagate unchanged.
        /// </summary>
        public void Set040Spec()
        {
            //read mapping.xml
            XmlDocument XSD_Form = new XmlDocument();
            string XSD = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html2xml-mapping\\mapping.xml");
            XSD_Form.Load(XSD);

            foreach (XmlNode root in XSD_Form.SelectNodes("//file[@tag]"))
            {
                if (Get040Xsl().Length > 0)
                {
                    // Tag "spec01" in an invention application becomes
                    // //check-list/spec[@add='y']. Replace removes every occurrence of the code in
                    // the tag, not only a trailing one.
                    XmlNodeList checkListNodes = m_Case.m_App.m_Doc.SelectNodes("//check-list/" + root.Attributes["tag"].InnerText.Trim().Replace(Get040Xsl(), "") + "[@add='y']");
                   
                    if (checkListNodes.Count == 1)
                    {
                        foreach (System.Xml.XmlNode existsNode in checkListNodes)
                        {
                            File045 file045 = new File045();
                            m_Case.m_Files.Add(file045);

                            SetFileInfo(file045, root, existsNode.InnerText, Linkpdf);

                            string tagCodeFirst = file045.m_TagCode.Substring(file045.m_TagCode.Length - 2, 2);

                            m_Case.SetSpecFiles(file045.m_AppCode, tagCodeFirst, file045);
                        }
                    }
                    if (checkListNodes.Count > 1)
                    {
                        if (validError != null)
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040199", root.Attributes["name"].InnerText).getMsgText()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the root element of the application XML to an XSL code from "01" to "04". Unknown
        /// roots fall back to the type-of-patent attribute.
        /// </summary>
        private string Get040Xsl()
        {
            switch (m_Case.m_App.m_Doc.DocumentElement.Name)
            {
                case "invention-application": return "01";
                case "utility-application": return "02";
                case "design-application": return "03";
                case "derivative-design-application": return "04";
            }

            return Get040XslCaseOld();
        }

        /// <summary>
        /// This mapping has no derivative-design case, and any unrecognised or missing type
        /// defaults to "01".
        /// </summary>
        private string Get040XslCaseOld()
        {
            switch (m_Case.m_App.m_Doc.DocumentElement.GetAttribute("type-of-patent"))
            {
                case "invention": return "01";
                case "utility": return "02";
                case "design": return "03";
            }
            return "01";
        }

        /// <summary>
        /// Fills file045 from the mapping node and the case folder; fileName is the check-list text
        /// for the file. Embedded XML and images are loaded only when the case has metadata and the
        /// mapping node has ExtraXml="1".
        /// </summary>
        private void SetFileInfo(File045 file045, System.Xml.XmlNode existsNode, string fileName, ArrayList Linkpdf)
        {
            // Errors in mapping, path or hyperlink lookup are logged and then rethrown.
            try
            {
                file045.SetMappingFileInfo(existsNode, m_Case.m_isPatent);
                file045.SetFilePath(m_Case.m_TransType, m_Case.m_FolderPath, fileName);

                //2013/07/22 取超連結
                using (AttachmentsTableAdapter adpAttachments = new AttachmentsTableAdapter())
                {
                    using (edit.AttachmentsDataTable dt_Attachments = adpAttachments.GetData(m_Case.m_DestID))
                    {
                        foreach (edit.AttachmentsRow r in dt_Attachments.Rows)
                        {
                            // Every row with this file name and a non-empty hyperlink overwrites
                            // the source path, so the last such row wins.
                            if (r.FileName == fileName && !r.hyperlink.ToString().Equals(""))//若為超連結
                            {
                                file045.m_FileSrcPath = r.hyperlink.ToString();
                            }
                        }                        
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.StackTrace);
                throw;
            }


            if (m_Case.m_HasMetadata && existsNode.Attributes["ExtraXml"] != null && existsNode.Attributes["ExtraXml"].Value.ToString() == "1")//因規則放寬讀取文件內含 XML 格式開發
            {
                    // A big file carries a small XML inside the PDF that names a companion zip,
                    // its hash code and an encoded zip value. The real XML and images are read
                    // from the unzipped folder.
                    if (PdfUtil.isBigFile(file045.m_FileSrcPath))
                    {
                        XmlDocument bigFileXml = new XmlDocument();
                        bigFileXml.LoadXml(PdfUtil.GetPdfBigFileXml(file045.m_FileSrcPath));

                        string zipName = bigFileXml.SelectSingleNode("/big-file/zipName").InnerText;
                        string parentPath = Directory.GetParent(file045.m_FileSrcPath).FullName;
                        // The zip is looked for next to the PDF and unzipped into a temp folder
                        // named after it.
                        string zipPath = Path.Combine(parentPath, zipName + ".zip");
                        string unzipPath = Path.Combine(Path.GetTempPath(), zipName);
                        // zipName is read from the PDF, so both resolved paths must stay inside
                        // their base folders; a name with "..\" that leads out of either folder is
                        // rejected.
                        if (!IsInsideFolder(zipPath, parentPath) || !IsInsideFolder(unzipPath, Path.GetTempPath()))
                        {
                            throw new ArgumentException("檔案路徑：「" + zipName + "」不正確。");
                        }
                        // Falls back to a zip named after the PDF itself; see CheckFileExist.
                        zipPath = CheckFileExist(zipPath, parentPath, file045);

                        // The zip's hash from Util_Common.GetClientFileHashCode must equal the
                        // hashCode in the PDF before the zip is opened.
                        if (!bigFileXml.SelectSingleNode("/big-file/hashCode").InnerText.Equals(Util_Common.GetClientFileHashCode(zipPath)))
                        {
                            throw new ArgumentException(zipPath + " 驗證 HashCode錯誤! 請確認ZIP檔案是否正確!");
                        }

                        // The zip element is Base64 text, and its UTF-8 decoding is passed to
                        // ZipLib.UnZip as the third argument.
                        string zipMD5 = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(bigFileXml.SelectSingleNode("/big-file/zip").InnerText));
                        ZipLib.UnZip(zipPath, unzipPath, zipMD5);

                        XmlDocument xmlData = new XmlDocument();

                        try
                        {
                            //出現是後補、修正後...故不取提送文申請書xml
                            if (!fileName.ToString().Equals("NA") && !fileName.ToString().Equals("後補"))
                            {
                                xmlData.Load(Path.Combine(unzipPath, "XmlData.xml"));//取得本DOC的內容
                                file045.LoadXml(xmlData.OuterXml);
                            }
                        
                            // A mismatch with the mapping is only reported through validError and
                            // does not stop loading.
                            if (!file045.IsXmlAccordMapping())
                            {
                                if (validError != null)
                                {
                                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040198", file045.m_TwName_long).getMsgText()));
                                }
                            }
                            // xmlData is reused for the images document, which the catch below
                            // relies on to tell where loading failed.
                            xmlData.Load(Path.Combine(unzipPath, "ImagesXml.xml"));//取圖檔
                            file045.m_Img = xmlData.OuterXml;
                            file045.m_UnzipPath = unzipPath;
                            file045.m_ZipPath = zipPath;
                            file045.m_ZipName = zipName + ".zip";
                            file045.m_isBigFile = true;
                        }
                        catch (Exception)
                        {
                            // For corrected versions (names containing 修正後, 更正後 or 訂正後), a missing
                            // XmlData.xml leaves xmlData empty and is only logged. If xmlData
                            // already holds content, the failure came later, for example at
                            // ImagesXml.xml, and is thrown. Any failure for other files is thrown.
                            if (file045.m_TwName_long.IndexOf("修正後") > -1 || file045.m_TwName_long.IndexOf("更正後") > -1 || file045.m_TwName_long.IndexOf("訂正後") > -1)
                            {
                                if (xmlData != null && xmlData.OuterXml != "")
                                {
                                    throw new ArgumentException("大檔轉檔XML載入失敗：請重新使用「HTML轉檔工具/WORD增益集」產製[" + file045.m_TwName_long + "]PDF檔案或檢查檔案內容是否正確。");
                                }
                                else
                                {
                                    logger.Info("檢查發現「" + file045.m_TwName_long + "」不含有XmlData.xml，故不取xml資訊。");
                                }
                            }
                            else
                            {
                                throw new ArgumentException("大檔轉檔XML載入失敗：請重新使用「HTML轉檔工具/WORD增益集」產製[" + file045.m_TwName_long + "]PDF檔案或檢查檔案內容是否正確。");
                            }
                        }
                    }
                    else
                    {
                        // Normal-size PDFs: the XML is read from the PDF itself.
                        bool PdfXml = false;
                        try
                        {
                            //出現是後補、修正後...故不取提送文申請書xml
                            if (!fileName.ToString().Equals("NA") && !fileName.ToString().Equals("後補"))
                            {
                                // ArgumentException and File045.MyException from CheckXmlData are
                                // not caught here. They reach ValidCheckList, where their
                                // FileIsNotExist marker is recognised.
                                PdfXml = CheckXmlData(file045);
                            }
                        }
                        catch (OutOfMemoryException ex)
                        {
                            throw new ArgumentException(file045.m_FileSrcPath + "檔案太大，導致記憶體不足，" + ex.Message + "請重新啟動E-set，再次匯入檔案!!!");
                        }


                        try
                        {
                            // Any ArgumentException here, including xmlType_FileIsNotExist from
                            // CheckXMLFormate, is replaced with the generic XML load message,
                            // which carries no marker for ValidCheckList.
                            CheckXMLFormate(file045, PdfXml);
                            file045.m_Img = PdfUtil.GetPdfImg(file045.m_FileSrcPath);      
                        }
                        catch (ArgumentException)
                        {
                            throw new ArgumentException("XML載入失敗：請重新使用「HTML轉檔工具/WORD增益集」產製[" + file045.m_TwName_long + "]PDF檔案或檢查檔案內容是否正確。");
                        }
                         
                       
                    }
                } 
           
        }

        /// <summary>
        /// The base is normalised to end in exactly one separator, so "C:\Temp2\a" is not taken as
        /// inside "C:\Temp". The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Tries the given zip first, then a zip named after the PDF in the same folder ("spec.pdf"
        /// gives "spec.zip"), and throws if neither exists.
        /// </summary>
        private string CheckFileExist(string zipPath, string folderPath, File045 file045)
        {
            if (!File.Exists(zipPath))
            {
                zipPath = Path.Combine(folderPath, Path.GetFileNameWithoutExtension(file045.m_FileSrcPath) + ".zip");
                if (!File.Exists(zipPath))
                {
                    throw new ArgumentException("檔案路徑：「" + zipPath + "」檔案不存在。");
                }
            }
            return zipPath;
        }

        /// <summary>
        /// Checks mapping conformance only when XML was read from the PDF. Any exception from the
        /// check or from an event handler becomes ArgumentException "xmlType_FileIsNotExist".
        /// </summary>
        private void CheckXMLFormate(File045 file045,bool PdfXml)
        {
            try
            {
                if (PdfXml && !file045.IsXmlAccordMapping())
                {
                    if (validError != null)
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040198", file045.m_TwName_long).getMsgText()));
                    }
                }
            }
            catch
            {
                throw new ArgumentException("xmlType_FileIsNotExist");
            }
        }

        #region CheckXmlData
        /// <summary>
        /// Returns whether the PDF has embedded XML and loads that XML into file045 when it does.
        /// Files whose app code contains "A0101_" must carry embedded XML, otherwise
        /// "A0101_FileIsNotExist" is thrown.
        /// </summary>
        private bool CheckXmlData(File045 file045)
        {

            bool PdfXml = false;
            String pdfXmlText = "";
            //檢查PDF檔案內是否有XML
            PdfXml = PdfUtil.CheckPdfXml(file045.m_FileSrcPath);

            if (PdfXml)
            {
                pdfXmlText = PdfUtil.GetPdfXml(file045.m_FileSrcPath);
                // GetPdfXml loads into the same object and returns it, so file045 still refers to
                // the caller's file.
                file045 = GetPdfXml(file045, pdfXmlText);
            }

            //如果有附PDF申請書，一併判斷讀出的PDF是否存在XML碼
            if (file045.m_AppCode.IndexOf("A0101_") > -1 && !PdfXml)
            {
                throw new ArgumentException("A0101_FileIsNotExist");
            }

            return PdfXml;
        }
        /// <summary>
        /// Null or empty XML throws File045.MyException with a FileIsNotExist marker instead of
        /// loading an empty document.
        /// </summary>
        private File045 GetPdfXml(File045 file045, String GetXml)
        {
            if (GetXml != null && GetXml != "")
            {
                file045.LoadXml(GetXml);
            }
            else
            {
                throw new File045.MyException("ErrorMsg_FileIsNotExist");
            }
            return file045;
        }
        #endregion

        #endregion

    }
}
