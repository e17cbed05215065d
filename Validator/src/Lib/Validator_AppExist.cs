/*
 * Validates a case folder before it is sent, exported or imported, and records its application and
 * attachments. Valid first opens every PDF near the case to prove it reads, checks the editor
 * version when sending, and then counts which patent and trademark forms from mapping.xml the case
 * contains. When exactly one form matches, SetFileInfo loads the application's XML and image into
 * m_App and the case. It then walks the attachment list through SaveAttInfo, ProcessAttachments
 * and ProcessAttOthers, which call each other recursively and write rows to the database. All
 * progress, warnings and problems go out through the four events rather than return values. The
 * methods share m_Manager and its current case, and the form scan sets m_isPatent before the
 * attachment rows are written.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using log4net;
using DalvaTec.Validator;
using DalvaTec.Service;
using DalvaTec.Util;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using System.Runtime.InteropServices;
using Validator.Properties;

namespace Validator.Lib
{
    /// <summary>
    /// 驗證申請書
    /// </summary>
    public class Validator_AppExist
    {
        /// <summary>
        /// Static, so every instance writes to the same logger named "AppLogger".
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        public static ArrayList Linkpdf = new ArrayList();
        #region - event
        #region APP驗證事件
        /// <summary>
        /// Raised when a step starts, on each problem, when a step ends, and for non-blocking
        /// warnings. Subscribers decide how to show them, and Valid itself returns nothing.
        /// </summary>
        public event ValidStartedEventHandler validStarted;
        public event ValidErrorEventHandler validError;
        public event ValidEndedEventHandler validEnded;
        public event ValidWarnEventHandler valiWarn;
        #endregion
        #endregion

        private ManagerTrans m_Manager;
        /// <summary>
        /// Taken from the manager's current case once, in the constructor. SetFileInfo receives
        /// this object and fills it from the matched form.
        /// </summary>
        private File045 m_App;

        public Validator_AppExist(ManagerTrans manager)
        {
            m_Manager = manager;
            // The manager's m_NowCase must already be set when this runs. If a different case is
            // assigned later, m_App keeps pointing at the earlier case's application.
            m_App = manager.m_NowCase.m_App;
        }

        /// <summary>
        /// 驗證入口
        /// </summary>

        //-------------------轉換驗macro-------------------//
        private string replacemark = @"\";
        /// <summary>
        /// Read only in the error paths of ProcessAttOthers, where it decides whether a vanished
        /// attachment is reported as a missing file.
        /// </summary>
        public bool m_isImport = true;
        //轉換驗證主要
        public void Valid(ArrayList Linkpdf)
        {
            // Two separate start messages are raised: a separator line, and then the folder being
            // searched.
            if (validStarted != null)
            {
                validStarted(this, new Args_ValidEvent("\n￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣￣"));
            }
            if (validStarted != null)
            {
                validStarted(this, new Args_ValidEvent("尋找申請書開始：" + m_Manager.m_NowCase.m_FolderPath));

            }
            #region PDF驗檢
            // Unreadable PDFs are reported but do not stop the scan; Valid carries on either way.
            CheckPDFisOK(m_Manager);
            #endregion
            // Only acts when the function type is "送件".
            Check040VersionSent();

            var existsCount = 0;
            XmlNode existsNode = null;
            XmlDocument docMapping = new XmlDocument();
            // mapping.xml is loaded from the application's base directory on every call. If the
            // file is missing or malformed, Load throws out of Valid.
            docMapping.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"html2xml-mapping\mapping.xml"));
            // Each child of the patent form group describes one form, and the case decides through
            // CheckAppExist whether that form is present. Every match adds to existsCount,
            // remembers the node and marks the case as a patent.
            foreach (XmlNode item in docMapping.SelectSingleNode(@"/forms/form[@name='專利申請書']").ChildNodes)
            {
                if (m_Manager.m_NowCase.CheckAppExist(item))
                {
                    existsCount++;
                    existsNode = item;
                    m_Manager.m_NowCase.m_isPatent = true;
                }
                // Once anything has matched, the scan stops at the first item that is one of the
                // three listed forms or a review form. CheckAppExist has already run for that
                // item, so it may itself be counted, but forms listed after it are never checked.
                if (existsCount > 0)
                {
                    //existsCount: 專案A 排除不驗證
                    if (item.InnerText == "專簡A-代理人相關登記及變更事項申請書.xml" || item.InnerText == "專簡A-發明專利申請案第三方意見書.xml" || item.InnerText == "專簡A-新創產業積極型專利審查申請書.xml" ||
                        ValidEvaluationForm(existsCount, item))
                    {
                        break;
                    }
                }
            }
            // Trademark forms are always scanned to the end. A match here sets m_isPatent to
            // false, and the last matching node from either group becomes existsNode.
            foreach (XmlNode item in docMapping.SelectSingleNode(@"/forms/form[@name='商標申請書']").ChildNodes)
            {
                if (m_Manager.m_NowCase.CheckAppExist(item))
                {
                    existsCount++;
                    existsNode = item;
                    m_Manager.m_NowCase.m_isPatent = false;
                }
            }
            // existsCount picks the outcome: 0 means no application, 2 or more means a duplicate,
            // and exactly 1 continues into SetFileInfo with the matched node.
            validMsg(existsCount, m_App, existsNode, Linkpdf);
        }
        //評估科專審查表
        private bool ValidEvaluationForm(int existsCount, XmlNode item)
        {
            // Returns true only after something has matched and the current item is one of the
            // four review forms, which ends the patent scan.
            if (existsCount > 0)
            {
                if (item.InnerText == "專利申請案審查表.xml" || item.InnerText == "專利再酌案審查表.xml" ||
                    item.InnerText == "專利分割案審查表.xml" || item.InnerText == "專利再審查案審查表.xml")
                {
                    return true;
                }
            }
            return false;
        }
        //驗040VERSION
        private void Check040VersionSent()
        {
            #region 送件

            //有下載040，但沒有下載041(Macro) 但只有送件才要驗證040Version
            if ((m_Manager.m_FunctionType).Equals("送件") && (Check040Version() == false))
            {
                // The && short-circuits, so Check040Version (which reads a remote XML file) runs
                // only when the function type is "送件". A false result reports ER20040146.
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040146").getMsgText()));
                }
            }

            #endregion
        }
        //提示訊息
        private void validMsg(int existsCount, File045 m_App, XmlNode existsNode, ArrayList Linkpdf)
        {
            #region 驗證申請書是否存在

            // Each branch raises exactly one event. Only the single-match branch goes on to load
            // the application.
            if (existsCount < 1)
            {
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(Resources.ERR_NO_APPLICATION));
                    return;
                }
            }
            else if (existsCount > 1)
            {
                if (validError != null)
                {
                    validError(this, new Args_ValidEvent(Resources.ERR_DUP_APPLICATION));
                    return;
                }
            }
            else
            {
                if (validEnded != null)
                {
                    validEnded(this, new Args_ValidEvent(Resources.STEP_HAS_APPLICATION));
                }

                SetFileInfo(m_App, existsNode, Linkpdf);
            }
            #endregion
        }
        //PDF驗檢
        private void CheckPDFisOK(ManagerTrans m_Manager)
        {
            // Only runs for "送件" and "匯出".
            if ((m_Manager.m_FunctionType).Equals("送件") || (m_Manager.m_FunctionType).Equals("匯出"))
            {
                // The search root is two levels above the case folder. For example, a case folder
                // C:\a\b\c gives GetDirectoryName C:\a\b, and adding ..\ points at C:\a; all
                // subfolders are then searched.
                var PATH = Path.GetDirectoryName(m_Manager.m_NowCase.m_FolderPath) + @"\..\";
                //找檔案
                string[] PDF_LIST = Directory.GetFiles(PATH, "*.pdf", SearchOption.AllDirectories);
                foreach (var PDF in PDF_LIST)
                {
                    // Opening and closing each PDF with PdfReader is the whole test. Any exception
                    // reports ER20010003 with the file name, and the loop moves on to the next
                    // file.
                    try
                    {
                        PdfReader reader = new PdfReader(PDF);
                        reader.Close();
                    }
                    catch (Exception)
                    {
                        if (validError != null)
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20010003", Path.GetFileName(PDF)).getMsgText()));
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 儲存申圖資訊
        /// </summary>
        /// <param name="appFile"></param>
        /// <param name="appNode"></param>
        //設定檔案資訊
        private void SetFileInfo(File045 file045, XmlNode existsNode, ArrayList Linkpdf)
        {
            // Order matters here: paths and mapping information are set first, then the editor
            // type is checked, the content is loaded, and finally attachments are saved.
            logger.Info("========執行『" + m_Manager.m_FunctionType + "』。=======");

            if (validStarted != null)
            {
                validStarted(this, new Args_ValidEvent("讀取申請書內容開始："));
            }
            //根據申請書名稱設定檔案路徑
            file045.SetAppPath(m_Manager.m_NowCase.m_TransType, m_Manager.m_NowCase.m_FolderPath, existsNode);
            //取得mapping.xml檔案中【相關屬性】
            file045.SetMappingFileInfo(existsNode, m_Manager.m_NowCase.m_isPatent);

            #region 送件/匯出：檢測是否為新電子申請書系統

            // For send and export, every .xml directly inside the case folder's parent must carry
            // a non-empty app-edit-type other than "040". Otherwise two errors are raised and an
            // ArgumentException escapes Valid, which ends validation.
            string PATH = "";
            if (m_Manager.m_FunctionType == "送件" || (m_Manager.m_FunctionType).Equals("匯出"))
            {
                PATH = (Directory.GetParent(m_Manager.m_NowCase.m_FolderPath)).FullName;
                var dirs = Directory.GetFiles(PATH + @"\", "*.xml");
                foreach (var dir in dirs)
                {
                    XmlDocument docXML = new XmlDocument();
                    docXML.Load(dir);

                    #region docXML節點中是不是有editorVersion節點

                    if (docXML.SelectNodes("//app-edit-type").Count > 0)
                    {
                        if (docXML.SelectSingleNode("//app-edit-type").InnerText == "040" ||
                                docXML.SelectSingleNode("//app-edit-type").InnerText == "")
                        {
                            //舊電子申請系統(申請案件編輯器)

                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040132").getMsgText()));
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040133").getMsgText()));
                            throw (new System.ArgumentException("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」!!"));
                        }
                    }
                    else
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040132").getMsgText()));
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040133").getMsgText()));
                        throw (new System.ArgumentException("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」!!"));
                    }

                    #endregion docXML節點中是不是有editorVersion節點
                }
            }

            #endregion 送件/匯出：檢測是否為新電子申請書系統

            // Stays empty unless the metadata branch below fills it. It is only passed to
            // SaveAttInfo under that same condition.
            XmlDocument xmlDoc = new XmlDocument();

            #region 讀PDF附檔
            // Any exception while loading is turned into an error message by getErrorMsg and
            // swallowed. The finally block always announces the end of the step.
            try
            {
                // 讀取申請書內容
                if (m_Manager.m_NowCase.m_HasMetadata)
                {
                    // The application XML is pulled out of the source PDF, with Linkpdf handed to
                    // PdfUtil along with the file path.
                    file045.LoadXml(PdfUtil.GetPdfXml(file045.m_FileSrcPath, Linkpdf));

                    // A mismatch with the mapping is reported with the form's long name, but
                    // loading still continues.
                    if (!file045.IsXmlAccordMapping())
                    {
                        if (validError != null)
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040145", file045.m_TwName_long).getMsgText()));
                    }
                    file045.m_Img = PdfUtil.GetPdfImg(file045.m_FileSrcPath);
                    m_Manager.m_NowCase.SetDestIdPath0();
                    m_Manager.m_NowCase.InsertBoxIn();
                    // The XML is extracted a second time into a separate XmlDocument. That
                    // document is what SaveAttInfo walks, and it is where ORGNAME attributes are
                    // later removed.
                    xmlDoc.LoadXml(PdfUtil.GetPdfXml(file045.m_FileSrcPath, Linkpdf));
                }
                else
                {
                    // Without metadata, the case is filled from the source folder instead of from
                    // the PDF.
                    m_Manager.m_NowCase.SetDestIdPath0();
                    m_Manager.m_NowCase.InsertBoxInFromSrc();
                }

            }
            catch (Exception ex)
            {
                getErrorMsg(ex);
            }
            finally
            {
                if (validEnded != null)
                {
                    validEnded(this, new Args_ValidEvent("讀取申請書內容"));
                }
                logger.Info("========讀取申請書內容結束。=======");
            }
            #endregion

            // The attachment step runs only when m_Manager.GetResult() is true at this point.
            if (m_Manager.GetResult())
            {
                // 讀取附件資訊
                try
                {
                    if (validStarted != null)
                    {
                        validStarted(this, new Args_ValidEvent("儲存附件資訊開始："));
                    }
                    logger.Info("========儲存附件資訊開始：=======");

                    if (m_Manager.m_NowCase.m_HasMetadata)
                    {
                        SaveAttInfo(xmlDoc);
                    }
                    else
                    {
                        m_Manager.m_NowCase.InsertAttachmentsSrc();
                        m_Manager.m_NowCase.InsertAttachmentOthersSrc();
                    }
                }
                catch (Exception)
                {
                    // The exception is passed on to the caller, but the finally block below still
                    // raises the end event and runs the lock check first.
                    throw;
                }
                finally
                {
                    if (validEnded != null)
                    {
                        validEnded(this, new Args_ValidEvent("儲存附件資訊"));
                    }
                    // For send and export, PDFs under the case folder's parent must not be held
                    // open. This runs even when saving attachments threw.
                    if ((m_Manager.m_FunctionType).Equals("送件") || (m_Manager.m_FunctionType).Equals("匯出"))
                    {
                        PATH = (Directory.GetParent(m_Manager.m_NowCase.m_FolderPath)).FullName;
                        CheckFilesIsLock(PATH);
                    }

                    Linkpdf = null;
                }
            }
        }
        //getErrorMsg
        private void getErrorMsg(Exception ex)
        {
            // An exception whose message is exactly "ERROR_GOODITEMS" maps to ER20040148; every
            // other exception maps to ER20040147.
            if (ex.Message == "ERROR_GOODITEMS")
            {
                validError(this,
                    new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040148").getMsgText()));
            }
            else
            {
                if (validError != null)
                {
                    validError(this,
                        new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040147").getMsgText()));
                }
            }
        }
        //儲存附加書件資訊
        private void SaveAttInfo(XmlNode node)
        {
            // Walks the tree recursively. Only children of a node named NODE_ATTACHMENTS are
            // processed: ordinary entries go to ProcessAttachments and other-attachment entries go
            // to ProcessAttOthers. Any other node is descended into, and the file names seen are
            // collected along the way.
            var GetDocDescriptionList = new List<string>();
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (node.LocalName == Resources.NODE_ATTACHMENTS
                    && childNode.LocalName != Resources.NODE_ATTACHMENTOTHERS)
                {
                    ProcessAttachments(childNode);
                    GetDocDescriptionList.Add(childNode.InnerText);
                }
                else if (node.LocalName == Resources.NODE_ATTACHMENTS
                    && childNode.LocalName == Resources.NODE_ATTACHMENTOTHERS)
                {
                    ProcessAttOthers(childNode);
                    // For other-attachment entries, the last child's text is taken as the file
                    // name.
                    GetDocDescriptionList.Add(childNode.LastChild.InnerText);
                }
                else
                {
                    SaveAttInfo(childNode);
                }
            }
            // The folder check runs only on import, only when the config value
            // CHECK_FILES_IS_UNNECESSARY is "1", and only when this level collected at least one
            // name.
            if ((GetDocDescriptionList.Count > 0) && Config.GetConfigInfo("CHECK_FILES_IS_UNNECESSARY") == "1" && m_Manager.m_FunctionType == "匯入")
            {
                CheckFilesHasUnnecessary(GetDocDescriptionList);
            }
        }
        #region 檢查指定匯入資料夾檔案</summary>
        /// <param name="CheckList"></param>
        private void CheckFilesHasUnnecessary(List<string> CheckList)
        {
            validStarted(this, new Args_ValidEvent("檢查資料夾內檔案數量開始："));
            logger.Info("========檢查資料夾內檔案數量開始。=======");

            // Only the top level of the case folder is listed, without subfolders.
            string PATH = m_Manager.m_NowCase.m_FolderPath;
            string appFPath0 = m_Manager.m_NowCase.m_App.m_FileSrcPath;
            //A0101.xml
            string[] srcName0 = appFPath0.Split('\\');
            //PDF匯入資料夾（申請書）
            string[] xmlFolderPath = Directory.GetFiles(PATH);
            List<string> GetAllFileNames = new List<string>();
            foreach (string item in xmlFolderPath)
            {
                string[] pathParts = item.Split('\\');
                int l = pathParts.Length;
                GetAllFileNames.Add(pathParts[l - 1]);
            }

            // Each listed name removes its first case-insensitive match from the folder list. The
            // break is required because removing an item while the inner foreach keeps enumerating
            // would throw.
            foreach (string CheckListItem in CheckList)
            {
                foreach (string xmlFolderDocument in GetAllFileNames)
                {
                    if (CheckListItem.ToUpper() == xmlFolderDocument.ToUpper())
                    {
                        GetAllFileNames.Remove(xmlFolderDocument);
                        break;
                    }
                }
            }
            var filePath = srcName0.Length;
            // The application's own file name is removed with an exact, case-sensitive match. For
            // example, listing ["a.pdf"] against the folder [A.PDF, A0101.xml, b.pdf] leaves
            // [A0101.xml, b.pdf], removing A0101.xml then leaves [b.pdf], and b.pdf is what gets
            // reported.
            GetAllFileNames.Remove(srcName0[filePath - 1]);

            GetAllFileNames = FilterWinsFile(GetAllFileNames);
            if (GetAllFileNames.Count > 0 && (m_Manager.m_FunctionType).Equals("匯入"))
            {
                string errorMsg = "";
                errorMsg = string.Join("、", GetAllFileNames.ToArray());

                valiWarn(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040149", errorMsg, System.Environment.NewLine).getMsgText()));

                // In batch mode the answer is taken as Yes without showing a dialog, so the import
                // is interrupted.
                DialogResult dialogResult = DalvaTec.Validator.Case045.Global.GetisBatch() ? DialogResult.Yes : MessageBox.Show("檢查指定匯入資料夾含有申請書未填寫的檔案，是否要中斷匯入?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // Interruption is signalled only by raising an error event.
                    validError(this, new Args_ValidEvent("使用者中斷匯入流程。"));
                    logger.Info("========使用者中斷匯入流程。=======");
                }
            }

            validEnded(this, new Args_ValidEvent("檢查資料夾內檔案數量"));
            logger.Info("========檢查資料夾內檔案數量結束。=======");
        }
        #region FilterWinsFile</summary>
        /// <param name="GetAllFileName"></param>
        /// <returns></returns>
        private List<string> FilterWinsFile(List<string> GetAllFileName)
        {
            // The loop iterates over a copy so that items can be removed from the list. Any name
            // containing ".db" or "~$" anywhere in it is dropped, for example Thumbs.db or
            // ~$note.docx.
            foreach (var u in GetAllFileName.ToArray())
            {
                if (u.Contains(".db"))
                {
                    GetAllFileName.Remove(u);
                }
                if (u.Contains("~$"))
                {
                    GetAllFileName.Remove(u);
                }
            }
            return GetAllFileName;
        }
        #endregion
        #endregion

        //處理附件
        private void ProcessAttachments(XmlNode node)
        {
            logger.Info("處理check-list下，非其他附件的節點 - 儲存至DB-Attachment：" + node.ToString());
            // An entry with empty text is skipped entirely: no check is made and no database row
            // is written.
            if (node.InnerText.Length <= 0)
            {
                return;
            }
            setWithContact(node);
            // The file is not checked during an Update transform, but the database row below is
            // still written.
            if (m_Manager.m_NowCase.m_TransType != TransType.Update)
            {
                string filePath;
                // When an href is present, the path is cut out of the raw OuterXml text: the part
                // after the first "href=" up to the next double quote, with "file:" removed.
                if (node.OuterXml.IndexOf(("href")) > -1)
                {
                    //save original file path.
                    logger.Info("===【附送書件】是以連結方式(original)：" + node.OuterXml.ToString());
                    var AddressValue = "";
                    var value1 = node.OuterXml.ToString();
                    var AddressSplit1 = value1.Split(new string[] { "href=" }, StringSplitOptions.RemoveEmptyEntries);
                    var AddressSplit2 = AddressSplit1[1].ToString();
                    var AddressSplit3 = AddressSplit2.Split('"');
                    AddressValue = "";
                    AddressValue = AddressSplit3[0].ToString().Replace("file:", "");
                    //change  to toPath
                    if (AddressValue.IndexOf(@":") > -1)
                    {
                        // When the value contains a colon, it is trimmed and its leading
                        // backslashes are stripped. For example, \C:\d\a.pdf becomes C:\d\a.pdf.
                        AddressValue = AddressValue.Trim().TrimStart(replacemark.ToCharArray());

                        logger.Info("===【附送書件】是以連結方式(fix)：" + AddressValue);
                   
                }
                    filePath = Path.Combine(AddressValue, "");
                    filePath = filePath.Trim();
                    //bug1168  windows10  
                    //bug1136檔名(中文也)有空白變成路徑  
                    if (filePath.IndexOf(@"\") == 0)
                    {
                        // A path that still starts with a backslash is turned into a
                        // double-backslash network path.
                        filePath = ChangetheFilePath(filePath);
                    }


                }
                else
                {
                    // Without an href, the entry text is treated as a file name inside the case
                    // folder.
                    filePath = Path.Combine(m_Manager.m_NowCase.m_FolderPath, node.InnerText);
                }

                StringBuilder always_overlay_same = new StringBuilder("");
                PdfReader reader = null;
                // A missing file goes to validFilePath, which stays silent for NA, 後補 and the two
                // fixed phrases. Existing files that are not .pdf get no further checks.
                if (!File.Exists(filePath))
                {
                    validFilePath(node, filePath);
                }
                else if (Path.GetExtension(filePath) == ".pdf")
                {
                    System.IO.FileInfo fileInfo = new FileInfo(filePath);
                    try
                    {
                        reader = new PdfReader(fileInfo.FullName);
                        if (!CheckFirstPageSizeA4Portret(reader))
                        {
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040143", Environment.NewLine, fileInfo.Name).getMsgText()));
                        }
                    }
                    catch (Exception)
                    {
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20010003", fileInfo.Name).getMsgText()));
                        return;
                    }
                    // 判斷PDF檔是否有受到密碼保護
                    if (!reader.IsOpenedWithFullPermissions)
                    {
                        always_overlay_same.AppendLine(fileInfo.FullName);
                    }
                    reader.Close();

                    var passMsg = always_overlay_same.ToString();
                    if (!String.IsNullOrEmpty(passMsg))
                    {
                        //此檔案PDF檔受到密碼保護
                        validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040144", passMsg).getMsgText()));
                    }

                    if (fileInfo.Length == 0)
                    {
                        validError(this,
                            new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040129", node.InnerText, "不應為0").getMsgText())
                     );
                    }
                    fileInfo = null;
                }
            }
            logger.Info("========開始寫入【" + node.InnerText + "】到資料庫=======");
            // The node must carry the NODE_ORGNAME attribute. Its value and the entry text are
            // written to the database, then the attribute is removed and the children are walked.
            Case045.InsertAttachments_GetA0101(m_Manager.m_NowCase.m_DestID, m_Manager.m_NowCase.m_isPatent,
                node.Attributes[Resources.NODE_ORGNAME].InnerText, (node.InnerText));
            XMLUtil.RemoveAttribute(node, Resources.NODE_ORGNAME);
            foreach (XmlNode childNode in node.ChildNodes)
            {
                SaveAttInfo(childNode);
            }
        }
        //nosearchresult
        private void setWithContact(XmlNode node)
        {
            // Sets m_WithContact to "n" for either of the two fixed phrases. Nothing in this class
            // ever sets it back.
            if (node.InnerText.Trim() == "未變更本案基本資料" || node.InnerText.Trim() == "外審無須附送")
            {
                m_Manager.m_NowCase.m_WithContact = "n";
            }
        }

        //驗證是否有附件，有的話可否讀取，無的話提示訊息
        private void validFilePath(XmlNode node, string filePath)
        {
            //140【201406-轉換】其他附件少「文件描述」相關訊息
            if (node.Name == "cl-other-document")
            {
                node = node.SelectSingleNode("//doc-filename");
            }
            // Expects trimmed text of at least two characters. An error is raised unless the text
            // starts with NA or 後補, or equals one of the two fixed phrases; for example, "NA-xyz"
            // raises nothing.
            if ((node.InnerText.Trim().Substring(0, 2)) != "NA" && (node.InnerText.Trim().Substring(0, 2)) != "後補"
                && (node.InnerText.Trim()) != "未變更本案基本資料" && (node.InnerText.Trim()) != "外審無須附送")
            {
                validError(this,
                    new Args_ValidEvent(
                        SyvebexMessageHandler.getSyvebexMessageERROR("ER20040142", filePath, Resources.ERR_FILE_NOT_EXIST).getMsgText())
                );
            }
        }
        //NA|後補
        private bool validFilePathEnds(XmlNode node)
        {
            // Unlike validFilePath, this tests how the text ends, not how it starts.
            if (node.InnerText.Trim().EndsWith("NA") ||
                node.InnerText.Trim().EndsWith("後補") ||
                node.InnerText.Trim().EndsWith("未變更本案基本資料") ||
                node.InnerText.Trim().EndsWith("外審無須附送"))
            {
                return true;
            }
            return false;
        }
        //處理其他
        private void ProcessAttOthers(XmlNode node)
        {
            String[] SplitInnerText = null;
            if (node == null)
            {
                return;
            }
            var filePath = "";
            // Passed to the database as a string: "true" when the path was built from the case
            // folder, and "false" when it came from an href.
            var originalFilePath = "false";
            try
            {
                if (m_Manager.m_NowCase.m_TransType != TransType.Update)
                {
                    if (node.OuterXml.IndexOf(("href")) > -1)
                    {
                        //save original file path.
                        logger.Info("===【附送書件】【其他】是以連結方式(original)：" + node.OuterXml.ToString());
                        // These splits assume the description marker, an href and a .pdf extension
                        // are all present. If a piece is missing, the indexing throws and the
                        // outer catch handles it.
                        var value = node.OuterXml.ToString().Split(new string[] { @"文件描述"">" }, StringSplitOptions.RemoveEmptyEntries);
                        var value1 = value[1].ToString().Split(new string[] { @"</doc-description>" }, StringSplitOptions.RemoveEmptyEntries);
                        var value2 = node.OuterXml.ToString().Split(new string[] { @"href=" }, StringSplitOptions.RemoveEmptyEntries);
                        var value3 = value2[1].ToString().Split(new string[] { @".pdf", ".PDF" }, StringSplitOptions.RemoveEmptyEntries);
                        var value4 = value3[1].ToString().Split(new string[] { @">" }, StringSplitOptions.RemoveEmptyEntries);
                        SplitInnerText = value4;
                        SplitInnerText[1] = SplitInnerText[1] + @".pdf";
                        var AddressValue = "";
                        var value5 = value2[1].ToString();
                        var value5Split = value5.Split('"');
                        AddressValue = "";
                        AddressValue = value5Split[0].ToString().Replace("file:", "");

                        //change  to toPath
                        if (AddressValue.IndexOf(@":") > -1)
                        {
                            AddressValue = AddressValue.Trim().TrimStart(replacemark.ToCharArray());

                            logger.Info("===【附送書件】【其他】是以連結方式(fix)：" + AddressValue);
                        }
                        filePath = Path.Combine(AddressValue, "");
                        filePath = filePath.Trim();

                        //bug1168  windows10  
                        //bug1136檔名(中文也)有空白變成路徑  
                        if (filePath.IndexOf(@"\") == 0)
                        {
                            filePath = ChangetheFilePath(filePath);
                        }

                    }
                    else
                    {
                        // Without an href, the doc-filename child is resolved inside the case
                        // folder.
                        filePath = Path.Combine(m_Manager.m_NowCase.m_FolderPath, node.SelectSingleNode(Resources.NODE_DOC_FILENAME).InnerXml);
                        originalFilePath = "true";
                    }
                    StringBuilder always_overlay_same = new StringBuilder("");
                    PdfReader reader = null;
                    System.IO.FileInfo fileInfo = new FileInfo(filePath);
                    // Unlike ProcessAttachments, any existing file here is opened as a PDF
                    // regardless of its extension.
                    if (!File.Exists(filePath))
                    {
                        validFilePath(node, filePath);
                    }
                    else
                    {
                        try
                        {
                            reader = new PdfReader(fileInfo.FullName);
                            if (!CheckFirstPageSizeA4Portret(reader))
                            {
                                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040143", Environment.NewLine, fileInfo.Name).getMsgText()));
                            }
                            if (!reader.IsOpenedWithFullPermissions)
                            {
                                always_overlay_same.AppendLine(fileInfo.FullName);
                            }

                            reader.Close();

                            var passMsg = always_overlay_same.ToString();
                            if (!String.IsNullOrEmpty(passMsg))
                            {
                                //此檔案PDF檔受到密碼保護
                                validError(this, new Args_ValidEvent("下列文件內容有密碼保全無法正常作業" + "\r\n" + passMsg));
                            }
                        }
                        catch (Exception)
                        {
                            // Reports the file as missing only if it has disappeared, this is an
                            // import, and the text does not end in a placeholder. Otherwise the
                            // file is reported as unreadable. Both paths return without writing a
                            // row.
                            if (!File.Exists(filePath) && m_isImport && !validFilePathEnds(node))
                            {
                                //中斷匯入，訊息提示不存在的附件
                                validError(this, new Args_ValidEvent("檔案路徑：「" + filePath + "」" + Resources.ERR_FILE_NOT_EXIST));
                                logger.Info($"===檔案路徑：「" + filePath + "」：不存在");
                                return;
                            }
                            validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20010003", fileInfo.Name).getMsgText()));
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same missing-file test as above. Any other failure is only logged as a warning,
                // and returning skips both the database row and the child walk.
                if (!File.Exists(filePath) && m_isImport && !validFilePathEnds(node))
                {
                    //中斷匯入，訊息提示不存在的附件
                    validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040142", filePath, Resources.ERR_FILE_NOT_EXIST).getMsgText()));
                    logger.Info($"===檔案路徑：「" + filePath + "」：不存在");
                    return;
                }
                logger.Warn(ex.ToString());
                return;
            }

            // Entries ending in NA or 後補 are not written to the database, but their children are
            // still walked.
            if (!node.InnerText.Trim().EndsWith("NA") && !node.InnerText.Trim().EndsWith("後補"))
            {
                logger.Info("===寫入其他附件的節點 - 儲存至DB-Attachment：" + node.InnerText.ToString());

                Case045.InsertAttachmentOthers(
                    m_Manager.m_NowCase.m_DestID,
                    node.SelectSingleNode(Resources.NODE_DOC_DESCRIPTION).InnerXml,
                    node.SelectSingleNode(Resources.NODE_DOC_FILENAME).InnerXml,
                    filePath,
                    originalFilePath
                );
                XMLUtil.RemoveAttribute(node, Resources.NODE_ORGNAME);
            }
            foreach (XmlNode childNode in node.ChildNodes)
            {
                SaveAttInfo(childNode);
            }
        }
        #region 連結
        /// <summary>
        /// Each pass trims the text and stops at the first character that is not a backslash;
        /// otherwise one character is dropped. For example, \\srv\a.pdf loses two backslashes to
        /// give srv\a.pdf, and then gets \\ added back as \\srv\a.pdf. A single leading backslash
        /// also ends up as two.
        /// </summary>
        static private string ChangetheFilePath(string filePath)
        {
            //replace two start mark to toPath
            for (int j = 0; j < filePath.Length; filePath = filePath.Substring(1, filePath.Length - 1), j++)
            {
                filePath = filePath.Trim();
                if (filePath.IndexOf(@"\") != 0)
                    break;
            }

            //Replace two-way slash mark
            filePath = string.Format(@"{0}{1}", @"\\", filePath);
            return filePath;
        }
        #endregion
        //驗證040VERSION
        private bool Check040Version()
        {
            //送件
            bool checkVersion = true;
            // 申請端做比對
            if (!m_Manager.m_NowCase.m_HasMetadata)
            {
                // 取得最新定版後的040VERSION
                string xmlFilePath = "https://filing-portal.example/S040/help/version.xml";
                bool matchxmlNode = false;
                string iversion = string.Empty;
                XmlTextReader reader = new XmlTextReader(xmlFilePath);
                // DTD processing is ignored so the remote document can be read without resolving
                // its DTD.
                reader.DtdProcessing = DtdProcessing.Ignore;
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        // The flag is reset on every element, so only attributes of a module040
                        // element are read. Its Version attribute is taken.
                        matchxmlNode = false;
                        if (reader.Name == "module040")
                        {
                            matchxmlNode = true;
                        }
                        while (reader.MoveToNextAttribute())
                        {
                            if (matchxmlNode)
                            {
                                if (reader.Name == "Version")
                                {
                                    iversion = reader.Value;
                                }
                            }
                        }
                    }
                    // Reading stops as soon as a version has been found.
                    if (iversion != string.Empty)
                    {
                        break;
                    }
                }
                // 抓取040附件的040VERSION
                string docxversion = string.Empty;
                // 抓取040File
                var dirs = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + m_Manager.m_NowCase.m_SrcID + @"\0"));
                foreach (var dir in dirs)
                {
                    if (dir.ToLower().EndsWith(".xml"))
                    {
                        XmlDocument docxml = new XmlDocument();
                        docxml.Load(dir);
                        XmlNode node = docxml.SelectSingleNode("//editorVersion");
                        if (node != null)
                            docxversion = node.InnerText;
                    }
                }

                // If no local file has editorVersion, docxversion stays empty, so any non-empty
                // remote version makes this fail.
                if (iversion != docxversion)
                {
                    checkVersion = false;
                }
                else
                {
                    checkVersion = true;
                }
            }
            return checkVersion;
        }
        /// <summary>
        /// 檢查第一頁PDF是否為A4
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool CheckFirstPageSizeA4Portret(PdfReader reader)
        {
            // Page 1 size is read in points with rotation applied, and each side is rounded to a
            // short. The page passes if it lies in 482–624 by 709–851 or in 709–851 by 482–624.
            // For example, 595×842 and 842×595 both pass, and 500×600 fails.
            iTextSharp.text.Rectangle pagerect = reader.GetPageSizeWithRotation(1);
            if (((Convert.ToInt16(pagerect.Width) <= 624) && (Convert.ToInt16(pagerect.Height) <= 851))
                || ((Convert.ToInt16(pagerect.Width) <= 851) && (Convert.ToInt16(pagerect.Height) <= 624)))
            {
                if (((Convert.ToInt16(pagerect.Width) >= 482) && (Convert.ToInt16(pagerect.Height) >= 709))
                    || ((Convert.ToInt16(pagerect.Width) >= 709) && (Convert.ToInt16(pagerect.Height) >= 482)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 檢查檔案是否被鎖定
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsFileLocked(string file)
        {
            try
            {
                // Opening for exclusive write succeeds only when no other process holds the file.
                using (File.Open(file, FileMode.Open, FileAccess.Write, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException ex)
            {
                // The low 16 bits of the HRESULT give the Win32 error code. 32 (sharing violation)
                // and 33 (lock violation) count as locked; any other failure counts as not locked.
                var errorCode = Marshal.GetHRForException(ex) & ((1 << 16) - 1);
                return errorCode == 32 || errorCode == 33;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 檢查檔案是否被鎖定
        /// </summary>
        /// <param name="PATH"></param>
        public void CheckFilesIsLock(string PATH)
        {
            // Searches PATH and all its subfolders.
            string[] PDF_LIST = Directory.GetFiles(PATH, @"*.pdf", SearchOption.AllDirectories);
            foreach (var PDF in PDF_LIST)
            {
                if (Validator_AppExist.IsFileLocked(PDF))
                {
                    if (DalvaTec.Validator.Case045.Global.GetisBatch())
                    {
                        // In batch mode, the first locked file raises an error and the check
                        // stops.
                        validError(this, new Args_ValidEvent("請先關閉，" + PDF + "。"));
                        return;
                    }
                    DialogResult dialogResult = MessageBox.Show("請先關閉，" + PDF + "，再按[確定]送件。", "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                    if (dialogResult == DialogResult.OK)
                    {
                        // After the user confirms, the whole folder is rescanned from the first
                        // file. When that returns, the outer loop carries on with the remaining
                        // files.
                        CheckFilesIsLock(PATH);
                    }
                }
            }
        }
    }
}
