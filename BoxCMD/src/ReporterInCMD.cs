/*
 * Runs the BoxCMD -v, -i and -s commands from a case folder and writes the outcome to result.xml.
 * Each public do* method calls Run, which builds a ManagerTrans over the folder and, for each case
 * it yields, chains the validators and, when importing, the transformer and zip step. All handlers
 * and stages share m_Manager and m_Messages: errors mark the current case failed, and every
 * message is kept for the <messages> element. After the stages finish, the method builds the
 * result document with NewResult, adds its own elements and writes it with Save. doSignSend must
 * redirect the server URLs and log in with the certificate before Run, then switches m_Manager to
 * a sending manager for the same case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Service;
using DalvaTec.Validator;
using SYVEBEX.Security;
using syvebex.s050.common.vo;
using Validator;
using Validator.Lib;

namespace BoxCMD
{
    /// <summary>
    /// BoxCMD 的 -v(檢核)、-i(匯入並打包)、-s(簽章送件)：不開視窗執行 ReporterIn 及 ReporterSent 的各階段。
    /// 流程中的詢問不顯示(Case045.Global 批次狀態)，會中斷流程者視為失敗。
    /// 結果寫入安裝資料夾的 result.xml：&lt;result&gt;&lt;status&gt;OK|FAIL&lt;/status&gt;[&lt;InID/&gt;&lt;zip/&gt;|&lt;receipt/&gt;]&lt;messages&gt;&lt;message/&gt;…&lt;/messages&gt;&lt;/result&gt;
    /// </summary>
    public class ReporterInCMD
    {
        /// <summary>
        /// Static, so one list is shared by every instance; the same object is passed to each Valid
        /// and TransformXML call across all stages.
        /// </summary>
        public static ArrayList Linkpdf = new ArrayList();

        /// <summary>
        /// Sits beside the executable, and each Save overwrites the file, so only the last result
        /// written by the process remains.
        /// </summary>
        public static readonly string ResultPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "result.xml");

        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

        private ManagerTrans m_Manager;

        /// <summary>
        /// Gathers text from every stage and every case, in order, and is never cleared, so a
        /// second do* call on the same instance still carries the earlier messages.
        /// </summary>
        private readonly List<string> m_Messages = new List<string>();

        //ZipSender 以 BackgroundWorker 回報傳送進度
        private readonly BackgroundWorker m_Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        /// <summary>
        /// Set only by Import after a successful zip; doBoxIn reads it only when the import result
        /// is OK.
        /// </summary>
        private string m_ZipPath;

        /// <summary>
        /// Stays null unless the server answers SUCCESS, and doSignSend needs it to report OK.
        /// </summary>
        private Hashtable m_ResultHT;

        public ReporterInCMD()
        {
            // Loads log4net settings before any stage can log, then switches Case045 into batch
            // mode so stages skip their prompts.
            log4net.Config.XmlConfigurator.Configure();
            Case045.Global.SetisBatchT();
        }

        /// <summary>
        /// 檢核案件資料夾，之後清除檢核時建立的編輯匣資料及 SAVE 目錄
        /// </summary>
        public void doValid(string ProjectPath)
        {
            Run(ProjectPath, "檢核");
            // Runs whether validation passed or failed, so check-only runs leave no box entries or
            // SAVE data behind.
            m_Manager.DeleteBoxIns(true);
            Save(NewResult(m_Manager.GetResult()));
        }

        /// <summary>
        /// 匯入案件資料夾至編輯匣(ReporterIn 的匯入)，打包的案件壓縮檔複製到 outPath 資料夾
        /// </summary>
        public void doBoxIn(string ProjectPath, string outPath)
        {
            Run(ProjectPath, "匯入");
            bool isOK = m_Manager.GetResult();
            XmlDocument doc = NewResult(isOK);
            // The InID element is always written and is empty on failure, so callers can find it
            // in every result.
            doc.DocumentElement.AppendChild(doc.CreateElement("InID")).InnerText = isOK ? m_Manager.m_NowCase.m_DestID : "";
            if (isOK)
            {
                Directory.CreateDirectory(outPath);
                string outZip = Path.Combine(outPath, Path.GetFileName(m_ZipPath));
                // Overwrites any zip of the same name already in outPath.
                File.Copy(m_ZipPath, outZip, true);
                doc.DocumentElement.AppendChild(doc.CreateElement("zip")).InnerText = outZip;
            }
            Save(doc);
        }

        /// <summary>
        /// 以安裝資料夾內的軟體憑證(*.pfx，PIN 碼 psw)登入，匯入案件資料夾後簽章送件至 reValidUrl 的電子申請伺服器
        /// </summary>
        public void doSignSend(string ProjectPath, string psw, string reValidUrl)
        {
            // Must run before the certificate login and Run, so that every service call made from
            // here on uses the given server.
            SetServer(reValidUrl);
            // Takes the first .pfx file that GetFiles returns; with none, the exception stops the
            // method before result.xml is written.
            string pfx = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.pfx").FirstOrDefault()
                ?? throw new FileNotFoundException("安裝資料夾內無軟體憑證檔(*.pfx)。");
            // Publishes the logged-in signer on the static Signer members before any case is
            // processed.
            Signer signer = GPKILib.LoginCheckPFX(pfx, psw);
            Signer.LoginSigner = signer;
            Signer.SignerSet[signer.Id] = signer;

            Run(ProjectPath, "匯入");
            if (m_Manager.GetResult())
            {
                Case045 boxIn = m_Manager.m_NowCase;
                // The import manager's current case supplies the DestID and name, and a new
                // sending manager is built from them, so the validError handler has to be attached
                // again.
                m_Manager = new ManagerTrans(new List<string> { boxIn.m_DestID }, new List<string> { boxIn.m_Name }, "送件", Global.GetisOffLine());
                m_Manager.validError += onValidError;
                while (m_Manager.GetNext())
                {
                    try
                    {
                        SignSend();
                    }
                    catch (Exception ex)
                    {
                        Fail(ex);
                    }
                    m_Messages.Add(m_Manager.GetResultMessage());
                }
            }
            // If the import failed, m_Manager is still the import manager, so its result decides;
            // a successful send also needs m_ResultHT, set only on a SUCCESS answer.
            bool isOK = m_Manager.GetResult() && m_ResultHT != null;
            XmlDocument doc = NewResult(isOK);
            XmlNode receipt = doc.DocumentElement.AppendChild(doc.CreateElement("receipt"));
            foreach (string key in new[] { "receiveNo", "rdcDocId", "applyCaseNo", "ReceiveTime", "memo" })
            {
                // An empty receipt element is still written on failure; keys the server did not
                // return are skipped.
                if (isOK && m_ResultHT.ContainsKey(key))
                {
                    string value = m_ResultHT[key].ToString();
                    // memo arrives Base64-encoded and is written as its UTF-8 text; the other keys
                    // are copied as they are.
                    receipt.AppendChild(doc.CreateElement(key)).InnerText = key == "memo" ? Encoding.UTF8.GetString(Convert.FromBase64String(value)) : value;
                }
            }
            Save(doc);
        }

        /// <summary>
        /// -v/-i 的失敗結果
        /// </summary>
        public void CreateFailXml(string msg)
        {
            m_Messages.Add(msg);
            Save(NewResult(false));
        }

        /// <summary>
        /// -s 的失敗結果(無收件資料)
        /// </summary>
        public void CreateFailXml2(string msg)
        {
            // Unlike CreateFailXml, adds an empty receipt so the -s result keeps the same shape as
            // doSignSend's.
            m_Messages.Add(msg);
            XmlDocument doc = NewResult(false);
            doc.DocumentElement.AppendChild(doc.CreateElement("receipt"));
            Save(doc);
        }

        /// <summary>
        /// 檢核/匯入各階段(ReporterIn)：申請書、附送書件、XML 驗證；匯入再轉換、打包
        /// </summary>
        private void Run(string ProjectPath, string functionType)
        {
            // One ManagerTrans per Run; GetNext steps through the cases, and the handlers act on
            // whichever case is current.
            m_Manager = new ManagerTrans(new DirectoryInfo(ProjectPath), functionType);
            m_Manager.validError += onValidError;
            // Each later stage runs only while GetResult is still true, so the first error skips
            // the rest of that case, and the loop moves on to the next case.
            while (m_Manager.GetNext())
            {
                try
                {
                    Validator_AppExist validator_AppExist = new Validator_AppExist(m_Manager);
                    validator_AppExist.validStarted += onValidStarted;
                    validator_AppExist.validError += onValidError;
                    validator_AppExist.validEnded += onValidEnded;
                    validator_AppExist.valiWarn += onValiWarn;
                    // Only an import folder does the duplicate check and import.
                    validator_AppExist.m_isImport = m_Manager.IsImportFolder();
                    validator_AppExist.Valid(Linkpdf);
                    if (m_Manager.GetResult())
                    {
                        ValidPDF();
                        if (m_Manager.GetResult() && m_Manager.IsImportFolder())
                        {
                            CheckImportDuplicate();
                        }
                        if (m_Manager.GetResult())
                        {
                            ValidXML(m_Manager.m_NowCase.m_App);
                            foreach (File045 file in m_Manager.m_NowCase.m_Files)
                            {
                                // Files whose document has no text are not XML-validated.
                                if (!(file.m_Doc.InnerText == ""))
                                {
                                    ValidXML(file);
                                }
                            }
                            if (m_Manager.GetResult() && m_Manager.IsImportFolder())
                            {
                                Import();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception fails only the current case; the loop goes on and its result
                    // message is still recorded.
                    Fail(ex);
                }
                m_Messages.Add(m_Manager.GetResultMessage());
            }
        }

        private void ValidPDF()
        {
            Validator_PDF validator_PDF = new Validator_PDF(m_Manager);
            validator_PDF.validStarted += onValidStarted;
            validator_PDF.validError += onValidError;
            validator_PDF.validEnded += onValidEnded;
            validator_PDF.Valid(Linkpdf);
        }

        /// <summary>
        /// The sequence check comes first, then the content check, and both run even if the first
        /// reports an error.
        /// </summary>
        private void ValidXML(File045 file)
        {
            Validator_XMLSeq validator_XMLSeq = new Validator_XMLSeq(file);
            validator_XMLSeq.validStarted += onValidStarted;
            validator_XMLSeq.validError += onValidError;
            validator_XMLSeq.validEnded += onValidEnded;
            validator_XMLSeq.Valid();
            Validator_XML validator_XML = new Validator_XML(file);
            validator_XML.validStarted += onValidStarted;
            validator_XML.validError += onValidError;
            validator_XML.validWarn += onValiWarn;
            validator_XML.validEnded += onValidEnded;
            validator_XML.Valid();
        }

        /// <summary>
        /// 說明書與申請書轉換至 SAVE\&lt;DestID&gt;\0，再打包成案件壓縮檔
        /// </summary>
        private void Import()
        {
            Transformer_Spec transformer_Spec = new Transformer_Spec(m_Manager);
            transformer_Spec.validStarted += onValidStarted;
            transformer_Spec.validError += onValidError;
            transformer_Spec.validEnded += onValidEnded;
            transformer_Spec.Transform();
            // Import stops here if the conversion failed, before the folder transform and the zip.
            if (!m_Manager.GetResult())
            {
                return;
            }
            Importer_Folder importer_Folder = new Importer_Folder(m_Manager);
            importer_Folder.validStarted += onValidStarted;
            importer_Folder.validError += onValidError;
            importer_Folder.validEnded += onValidEnded;
            importer_Folder.m_isImport = true;
            importer_Folder.TransformXML(Linkpdf);
            if (m_Manager.GetResult())
            {
                Case045 nowCase = m_Manager.m_NowCase;
                // Path is BaseDirectory\SAVE\<DestID>\<AppCode><DestID>.zip; for example, DestID
                // X1 and AppCode A give SAVE\X1\AX1.zip.
                m_ZipPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + nowCase.m_DestID + "\\" + nowCase.m_App.m_AppCode + nowCase.m_DestID + ".zip");
                ZipLib.Zip(nowCase.m_Path0, m_ZipPath, 9, "");
                nowCase.setExpZipSize(m_Manager, m_ZipPath);
            }
        }

        /// <summary>
        /// 編輯匣及已送件有相同案件時不重新匯入(批次不詢問)
        /// </summary>
        private void CheckImportDuplicate()
        {
            Case045 nowCase = m_Manager.m_NowCase;
            File045 app = nowCase.m_App;
            // Contact file code A9801 for patent cases, B9801 for the others.
            File045 contact = nowCase.FindFile045viaCode(nowCase.m_isPatent ? "A9801" : "B9801");
            // A missing contact file is replaced by an empty XmlDocument, so PopDuplicate always
            // gets a document.
            XmlDocument tactDoc = (contact == null) ? new XmlDocument() : contact.m_Doc;
            using (PopDuplicate popDuplicate = new PopDuplicate(m_Manager.m_FunctionType, ref app, ref tactDoc, nowCase.m_DestID))
            {
                // DialogResult is read straight after construction, with no dialog shown; any
                // value other than Yes fails the case.
                if (popDuplicate.DialogResult != DialogResult.Yes)
                {
                    onValidError(this, new Args_ValidEvent("編輯匣或已送件有相同案件，不重新匯入。"));
                }
            }
        }

        /// <summary>
        /// 送件各階段，依 ReporterSent.backgroundWorker1_DoWork 的順序
        /// </summary>
        private void SignSend()
        {
            // Passed with m_Worker only because FillSendDigest takes them; its argument is null.
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            Validator_AppExist validator_AppExist = new Validator_AppExist(m_Manager);
            validator_AppExist.validStarted += onValidStarted;
            validator_AppExist.validError += onValidError;
            validator_AppExist.validEnded += onValidEnded;
            // The send is checked as an existing case, not as an import folder.
            validator_AppExist.m_isImport = false;
            validator_AppExist.Valid(Linkpdf);
            if (!m_Manager.GetResult())
            {
                return;
            }
            ValidPDF();
            if (!m_Manager.GetResult())
            {
                return;
            }
            Case045 nowCase = m_Manager.m_NowCase;
            // Cases without metadata skip XML validation and the spec conversion, and the importer
            // checks MD5 instead of transforming.
            if (nowCase.m_HasMetadata)
            {
                ValidXML(nowCase.m_App);
                foreach (File045 file in nowCase.m_Files)
                {
                    if (!(file.m_Doc.InnerText == ""))
                    {
                        ValidXML(file);
                    }
                }
            }
            if (!m_Manager.GetResult())
            {
                return;
            }
            if (nowCase.m_HasMetadata)
            {
                Transformer_Spec transformer_Spec = new Transformer_Spec(m_Manager);
                transformer_Spec.validStarted += onValidStarted;
                transformer_Spec.validError += onValidError;
                transformer_Spec.validEnded += onValidEnded;
                transformer_Spec.Transform();
            }
            Importer_Folder importer_Folder = new Importer_Folder(m_Manager);
            importer_Folder.validStarted += onValidStarted;
            importer_Folder.validError += onValidError;
            importer_Folder.validEnded += onValidEnded;
            importer_Folder.m_isImport = false;
            if (nowCase.m_HasMetadata)
            {
                importer_Folder.TransformXML(Linkpdf);
            }
            else
            {
                importer_Folder.Valid050Md5();
            }
            // Same zip path that Import builds, rebuilt from m_Path0 for the send.
            string init_SendPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + nowCase.m_DestID + "\\" + nowCase.m_App.m_AppCode + nowCase.m_DestID + ".zip");
            ZipLib.Zip(nowCase.m_Path0, init_SendPath, 9, "");
            Creator_S050XML creator_S = new Creator_S050XML(m_Manager);
            Validator_PDF validator_PDF2 = new Validator_PDF(m_Manager);
            creator_S.validError += onValidError;
            validator_PDF2.validError += onValidError;
            // With metadata, the send XML is created and sent cases are checked for duplicates;
            // without it, only the sign tag is inserted.
            if (nowCase.m_HasMetadata)
            {
                creator_S.Create();
                validator_PDF2.Valid_SentCaseDuplicate(nowCase.m_DestID);
            }
            else
            {
                creator_S.InsertSignTag();
            }
            Editor_CaseDigest editor_CaseDigest = new Editor_CaseDigest(m_Manager);
            editor_CaseDigest.validStarted += onValidStarted;
            editor_CaseDigest.valiWarn += onValiWarn;
            editor_CaseDigest.validError += onValidError;
            editor_CaseDigest.validEnded += onValidEnded;
            editor_CaseDigest.Edit();
            // When ComCheck fails, the method returns without adding an error of its own.
            if (!editor_CaseDigest.ComCheck())
            {
                return;
            }
            using (Broker_Signature broker = new Broker_Signature(nowCase.m_DestID, nowCase.m_App.m_AppCode))
            {
                broker.validStarted += onValidStarted;
                broker.validError += onValidError;
                broker.validWarn += onValiWarn;
                broker.validEnded += onValidEnded;
                broker.FillSignature();
                // Sends only when no earlier stage failed and CheckMember passes.
                if (m_Manager.GetResult() && broker.CheckMember())
                {
                    using (CaseSender caseSender = new CaseSender(broker.m_PathXML, broker.m_PathZip))
                    {
                        caseSender.validStarted += onValidStarted;
                        caseSender.validError += onValidError;
                        caseSender.validEnded += onValidEnded;
                        Hashtable hashtable = caseSender.FillSendDigest(m_Worker, e, m_Manager);
                        // The result is compared after ToUpper, so success and Success also count.
                        if (hashtable.ContainsKey("result") && hashtable["result"].ToString().ToUpper().Equals("SUCCESS"))
                        {
                            nowCase.setResultHT(hashtable);
                            m_ResultHT = hashtable;
                        }
                        else
                        {
                            // A missing failReason becomes an empty string inside message
                            // ER20040196.
                            string failReason = hashtable.ContainsKey("failReason") ? hashtable["failReason"].ToString() : "";
                            onValidError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040196", new string[] { failReason }).getMsgText()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// reValidUrl：電子申請伺服器位址(如 https://host:port/)，DalvaTec 及 Validator 設定的各服務網址改指向它
        /// </summary>
        private static void SetServer(string reValidUrl)
        {
            // Throws UriFormatException for a relative or malformed URL before any setting is
            // changed.
            Uri server = new Uri(reValidUrl);
            foreach (Assembly assembly in new[] { typeof(Case045).Assembly, typeof(Global).Assembly })
            {
                // Reflection finds each assembly's <AssemblyName>.Properties.Settings type and
                // reads its static Default instance.
                ApplicationSettingsBase settings = (ApplicationSettingsBase)assembly.GetType(assembly.GetName().Name + ".Properties.Settings").GetProperty("Default").GetValue(null);
                foreach (SettingsProperty property in settings.Properties)
                {
                    // Only string settings holding an absolute URI are redirected; all other
                    // settings stay as they are.
                    if (settings[property.Name] is string url && Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    {
                        settings[property.Name] = new Uri(server, new Uri(url).PathAndQuery).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Logs the full exception, marks the case failed, runs the manager's failure handling and
        /// keeps only ex.Message for result.xml.
        /// </summary>
        private void Fail(Exception ex)
        {
            _logger.Error($"{m_Manager.m_FunctionType}發生錯誤。 錯誤訊息：{ex}");
            m_Manager.SetFailed();
            m_Manager.FailProcess();
            m_Messages.Add(" »" + ex.Message);
        }

        /// <summary>
        /// Creates the UTF-8 declaration and result/status; callers then add their own elements
        /// before Save.
        /// </summary>
        private XmlDocument NewResult(bool isOK)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(doc.CreateElement("result")).AppendChild(doc.CreateElement("status")).InnerText = isOK ? "OK" : "FAIL";
            return doc;
        }

        private void Save(XmlDocument doc)
        {
            // messages is appended last, so it follows InID, zip or receipt.
            XmlNode messages = doc.DocumentElement.AppendChild(doc.CreateElement("messages"));
            foreach (string message in m_Messages)
            {
                messages.AppendChild(doc.CreateElement("message")).InnerText = message;
            }
            doc.Save(ResultPath);
        }

        private void onValidStarted(object sender, Args_ValidEvent args)
        {
            // Messages containing ￣ are neither logged nor collected.
            if (args.m_Message.IndexOf("￣") > -1)
            {
                return;
            }
            string message = args.m_Message.Replace("<font color='blue'>", "").Replace("<font color='red'>", "").Replace("<font color='black'>", "").Replace("</font>", "");
            // Picks the colour from the raw text; in "<font color='red'>…", blue is not found and
            // red is at index 13, so the colour is red.
            string color = (args.m_Message.IndexOf("blue") > 0) ? "blue" : ((args.m_Message.IndexOf("red") > 0) ? "red" : "black");
            // A message containing 尋找申請書開始 is preceded by <hr/>, which starts a new section in the
            // HTML log.
            m_Manager.m_NowCase.m_Log.AppendLine(((args.m_Message.IndexOf("尋找申請書開始") > -1) ? "<hr/>" : "") + "<font color='" + color + "'>" + message + "</font><br/>");
            m_Messages.Add(message);
        }

        private void onValidError(object sender, Args_ValidEvent args)
        {
            // Every reported error fails the current case.
            m_Manager.SetFailed();
            m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'> »" + args.m_Message + "</font><br/>");
            m_Messages.Add(" »" + args.m_Message);
        }

        private void onValiWarn(object sender, Args_ValidEvent args)
        {
            // Warnings are logged and collected but leave the result unchanged.
            m_Manager.m_NowCase.m_Log.AppendLine("<font color='orange'> »" + args.m_Message + "</font><br/>");
            m_Messages.Add(" »" + args.m_Message);
        }

        private void onValidEnded(object sender, Args_ValidEvent args)
        {
            // Reads the case's overall result so far, so a stage that ends after an earlier
            // failure is also reported as 失敗.
            if (m_Manager.GetResult())
            {
                m_Manager.m_NowCase.m_Log.AppendLine(args.m_Message + "成功。<br/><br/>");
                m_Messages.Add(args.m_Message + "成功。");
            }
            else
            {
                m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'>" + args.m_Message + "失敗。</font><br/><br/>");
                m_Messages.Add(args.m_Message + "失敗。");
            }
        }
    }
}
