/*
 * Represents one application case being sent, imported or validated: its folder under SAVE, its
 * loaded application XML, its file and spec lists, and its outcome. A constructor fixes the source
 * ID and mode. A destination ID from SetDestIdPath0 then keys the BoxIn and attachment rows
 * written by InsertBoxIn, InsertBoxInFromSrc and the attachment inserts. After the transfer,
 * setResultHT and the setExp methods store receipt data. FinalProcess then records the result,
 * deletes the destination folder of cancelled cases and ends with AfterTransClean. The nested
 * Global class holds process-wide export and batch flags, and InsertCase reads the export flag
 * when it writes the sent row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using log4net;

using DalvaTec.CLS;
using System.Windows.Forms;
using DalvaTec.Validator;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Service;
using DalvaTec.Dictionary;
namespace DalvaTec.Validator
{
    /// <summary>
    /// Owns its File045 and Spec045 lists. Dispose(true) disposes each item and sets both lists to
    /// null, so FindFile045viaCode, FindSpec045 and SetSpecFiles fail if called afterward.
    /// </summary>
    public class Case045:IDisposable
    {
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");
        public string m_ResultMessage;
        //来源ID
        public string m_SrcID { get; set; }
        //目标ID
        public string m_DestID { get; set; }        
        //文件夹路径
        public string m_FolderPath { get; set; }
        //案件名称
        public string m_Name { get; set; }
        //0目录完整路径
        public string m_Path0 { get; set; }
        public string m_WithContact = "y";
        /// <summary>
        /// Filled by InitCase045 with every .zip entry in SAVE\&lt;srcID&gt;; only the first entry
        /// is measured.
        /// </summary>
        public string [] m_ZipPath { get; set; }
        /// <summary>
        /// Receipt value stored by setResultHT; it stays empty unless receiveNo was returned, and
        /// InsertCase writes it into the BoxSent row.
        /// </summary>
        private string m_RECEIVE_NO = "";
        public string m_RDC_DOC_ID = "";
        public string m_Notice = "";
        private string m_NoticeID { get; set; }
        //是否實體申請案                
        public bool m_isPatent { get; set; }
        //本案對象
        public File045 m_App = new File045();
        //檔案案件
        public List<File045> m_Files = new List<File045>();
        /// <summary>
        /// Spec groups keyed by the first five characters of an application code plus an XSL type;
        /// SetSpecFiles creates them on demand.
        /// </summary>
        public List<Spec045> m_Specs = new List<Spec045>();
        //案件编号
        public string m_CaseNo = "";
        //傳送種類
        public TransType m_TransType {get;set;}
        //傳送結果
        public CaseResult m_Result { get; set; }
        /// <summary>
        /// Local name of the application XML's root element, set by InsertBoxIn.
        /// </summary>
        public string m_AppRoot = "";
        /// <summary>
        /// Accumulated log text, copied into rows by InsertBoxIn, InsertBoxInFromSrc, InsertCase,
        /// BoxInUpdateLog and AfterTransClean.
        /// </summary>
        public StringBuilder m_Log = new StringBuilder();
        //是否已建立Metadata
        public bool m_HasMetadata = true;
        //交換開關
        public static class Global
        {
            /// <summary>
            /// Shared by every case in the process and not locked. InsertCase reads this flag and
            /// writes it into the BoxSent row both negated and as is.
            /// </summary>
            private static bool isExpSend;
            public static bool GetisExpSend()
            {
                return isExpSend;
            }
            public static bool SetisExpSendF()
            {
                isExpSend = false;
                return isExpSend;
            }
            public static bool SetisExpSendT()
            {
                isExpSend = true;
                return isExpSend;
            }
            //批次執行(BoxCMD)：流程中的詢問不顯示，會中斷流程者視為失敗
            private static bool isBatch;
            public static bool GetisBatch()
            {
                return isBatch;
            }
            /// <summary>
            /// Batch mode can only be switched on. No member here clears it, so it stays set for
            /// the rest of the process.
            /// </summary>
            public static void SetisBatchT()
            {
                isBatch = true;
            }
        }

        /// <summary>
        /// Set from applyCaseNo by setResultHT. When it is non-empty, InsertCase copies it onto the
        /// source BoxIn rows.
        /// </summary>
        private string m_ApplicationNum = "";
        /// <summary>
        /// InsertBoxIn fills this from fee-dtext, and it stays null unless InsertBoxIn or a caller
        /// sets it. InsertCase and InsertBoxInFromSrc write whatever value is present.
        /// </summary>
        public string FeeAmount { get; set; }
        public string FeeName { get; set; }
        private string m_FeeAmount = "";

        /// <summary>
        /// 立即發送
        /// </summary>
        /// <param name="srcID"></param>
        /// <param name="caseNo"></param>
        public Case045(string srcID, string caseNo)
        {   
            //案件名称
            this.m_Name = caseNo;
            // Unlike the srcID-only constructor, this one also records caseNo as the case name.
            // Both run InitCase045, which needs SAVE\<srcID> to hold at least one .zip.
            InitCase045(srcID);
        }

        /// <summary>
        /// 檔案匯入
        /// </summary>
        /// <param name="folderPath"></param>
        public Case045(string folderPath, TransType transType)
        {   
            //srcId       
            this.m_SrcID = null;
            //文件夹路径
            this.m_FolderPath = folderPath;
            //案件名称
            this.m_Name = folderPath.Substring(folderPath.LastIndexOf(@"\") + 1);
            // This constructor reads no SAVE folder or XML, and m_SrcID stays null. The name is
            // the text after the last backslash: C:\in\A123 gives A123, and a path with no
            // backslash is kept whole.
            this.m_Result = CaseResult.none;
            this.m_TransType = transType;
        }

        /// <summary>
        /// 檔案匯入
        /// </summary>
        /// <param name="srcID"></param>
        public Case045(string srcID)
        {
            InitCase045(srcID);
        }

        private void InitCase045(string srcID)
        {   
            //srcId 
            this.m_SrcID = srcID;
            string parent_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + srcID);
            // Throws if SAVE\<srcID> does not exist; the [0] index on the next line throws when
            // the folder holds no .zip entry.
            this.m_ZipPath = Directory.GetFileSystemEntries(parent_path, "*.zip");
            // GetFileSystemEntries already returns full paths, and Path.Combine keeps a rooted
            // second argument unchanged, so file_name is simply the first zip's path.
            string file_name= Path.Combine(parent_path, this.m_ZipPath[0]);
            System.IO.FileInfo file_info = new System.IO.FileInfo(file_name);
            // Integer division truncates to whole megabytes. 524,287,999 bytes gives 499 and is
            // not logged. A zip of 500 MB or more only produces a log line; the case is not
            // rejected.
            Int64 ZipSize = file_info.Length / 1024 / 1024 ;
            if (ZipSize >= 500)
            {
                logger.InfoFormat("案件大於500mb：{0}", ZipSize);
            }
            //0目录路径
            this.m_FolderPath= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\"+ srcID + @"\0\PDF");    
            this.m_Result = CaseResult.none;
            this.m_TransType = TransType.sent;
            // Must run after m_SrcID is assigned, because it reads SAVE\<srcID>\0.
            SetHasMetadata();
        }


        

        //設定m_hasMetadata
        private void SetHasMetadata()
        {
            try
            {
                // Any .xml directly in the 0 folder clears m_HasMetadata and loads the application
                // info. The load repeats for each such file, rereading the same XML folder each
                // time.
                string[] files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + this.m_SrcID + @"\0"));
                foreach (var item in files)
                {
                    if (item.ToLower().EndsWith(".xml"))
                    {//是否有xml檔(非metadata)
                        m_HasMetadata = false;
                        Set040AppInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + this.m_SrcID + @"\0"));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void Set040AppInfo(string pPath0)
        {
            // The destination ID starts out equal to the source ID; SetDestIdPath0 later replaces
            // it with a new one.
            m_DestID = m_SrcID;
            // Throws if 0\XML is missing. When several file names start with T or P, the last one
            // enumerated wins, because each match overwrites m_AppCode and reloads m_Doc.
            string[] xmlFiles = Directory.GetFiles(Path.Combine(pPath0,"XML"));
            foreach (var xml in xmlFiles)
            {
                string filename = Path.GetFileNameWithoutExtension(xml);
                //依檔名開頭判斷商標(T)或專利(P)申請案
                if (filename.StartsWith("T"))
                {
                    m_isPatent = false;
                    m_App.m_AppCode = filename;
                    m_App.m_Doc.Load(xml);
                }
                if (filename.StartsWith("P"))
                {
                    m_isPatent = true;
                    m_App.m_AppCode = filename;
                    m_App.m_Doc.Load(xml);
                }
            }
        }



        #region Dispose
        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);

        }
        /// <summary>
        /// 覆寫掉父類別後代才能重複利用
        /// </summary>
        /// <param name="disposing"></param>
        public virtual void Dispose(bool disposing)
        {
            // Only the managed lists are released. m_App is just unreferenced, while each File045
            // and Spec045 receives Dispose(true) before its list is cleared and set to null.
            if (disposing)
            {
                if (m_App != null)
                {
                    m_App = null;
                }
                if (m_Files != null)
                {
                    foreach (File045 item in m_Files)
                    {
                        item.Dispose(true);
                    }
                    m_Files.Clear();
                    m_Files = null;
                }
                if (m_Specs != null)
                {
                    foreach (Spec045 item in m_Specs)
                    {
                        item.Dispose(true);
                    }
                    m_Specs.Clear();
                    m_Specs = null;
                }
                if (m_Notice != null)
                {
                    m_Notice = null;
                }
            }
        }
       
        #endregion




        #region 傳送案件取消
        /// <summary>
        /// 傳送案件取消
        /// </summary>
        public void TransFailedClean()
        {
            // Without a destination ID this does nothing; otherwise SAVE\<destID> is deleted
            // recursively. Set040AppInfo makes m_DestID equal m_SrcID, so until SetDestIdPath0
            // runs, this path is the source folder.
            if (string.IsNullOrEmpty(m_DestID)) { return; }
            string destPath;
            destPath= Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory, @"SAVE\" + m_DestID);            
            if (Directory.Exists(destPath))
            {
                Directory.Delete(destPath,true); 
            }
        }
        #endregion

        /// <summary>
        /// 檢查案件資料夾中是否有對應的PDF檔
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CheckAppExist(XmlNode item)
        {
            // Returns whether a PDF matching the node exists in m_FolderPath. Any mode other than
            // import, valid or sent returns false, because files stays empty.
            string[] files = new string[0];
            if (m_TransType == TransType.import || m_TransType == TransType.valid)
            {
                // Import and valid modes treat the node text as an XML file name and try three
                // patterns in order. For A-B.xml they are a-b.pdf, then *[a-b]*.pdf, then
                // *[A][b]*.pdf. Brackets are literal in GetFiles patterns, and the last pattern is
                // only tried for names containing a dash.
                string lowerName = item.InnerXml.ToLower();
                files = Directory.GetFiles(m_FolderPath, lowerName.Replace(".xml", ".pdf"), SearchOption.TopDirectoryOnly);
                if (files == null || files.Length == 0)
                {
                    files = Directory.GetFiles(m_FolderPath, "*[" + lowerName.Replace(".xml", "]*.pdf"), SearchOption.TopDirectoryOnly);
                }
                if (files == null || files.Length == 0)
                {
                    if (lowerName.IndexOf('-') > -1)
                    {
                        int dashIndex = item.InnerXml.IndexOf('-');
                        string prefix = item.InnerXml.Substring(0, dashIndex);
                        string suffix = item.InnerXml.Substring(dashIndex + 1);
                        files = Directory.GetFiles(m_FolderPath, "*[" + prefix + "][" + suffix.ToLower().Replace(".xml", "]*.pdf"), SearchOption.TopDirectoryOnly);
                    }
                }
            }
            // Sent mode searches by the node's code attribute. For P0302, P0303, P0003 and P2020,
            // <CODE>.pdf is only searched when the node's type equals originalType in <code>.xml;
            // other codes search it directly. If nothing is found, including when the type check
            // skipped the search, *[CODE]*.pdf is tried.
            if (m_TransType == TransType.sent)
            {
                string code = item.Attributes["code"].Value;
                if (code == "P0302" || code == "P0303" || code == "P0003" || code == "P2020")
                {
                    XmlDocument doc = new XmlDocument();
                    // A load failure is swallowed, leaving doc empty; the originalType lookup then
                    // runs on that empty document.
                    try
                    {
                        // Swaps the PDF folder for the sibling XML folder: SAVE\id\0\PDF becomes
                        // SAVE\id\0\XML\P0302.xml.
                        doc.Load(m_FolderPath.Replace(@"\PDF", @"\XML\" + code + ".xml"));
                    }
                    catch (Exception)
                    {
                    }
                    string originalType = XMLUtil.GetOptionValue(doc, "//originalType");
                    if (item.Attributes["type"].Value == originalType)
                    {
                        files = Directory.GetFiles(m_FolderPath, code.ToUpper() + ".pdf", SearchOption.TopDirectoryOnly);
                    }
                }
                else
                {
                    files = Directory.GetFiles(m_FolderPath, code.ToUpper() + ".pdf", SearchOption.TopDirectoryOnly);
                }
                if (files == null || files.Length == 0)
                {
                    files = Directory.GetFiles(m_FolderPath, "*[" + code.ToUpper() + "]*.pdf", SearchOption.TopDirectoryOnly);
                }
            }
            return files != null && files.Length > 0;
        }

        /// <summary>
        /// 新增寄件紀錄，並回寫申請案號
        /// </summary>
        public void InsertCase()
        {
            // Writes one BoxSent row for this send, holding the destination and source IDs, the
            // receipt values from setResultHT, the success flag, the log, the class number and the
            // fee values.
            string[] classNumTags = { "classnumber" };
            string class_num = XMLUtil.StringFromTags(this.m_App.m_Doc, classNumTags);
            using (DalvaTec.DB.editTableAdapters.BoxSentTableAdapter adapter =
                new DalvaTec.DB.editTableAdapters.BoxSentTableAdapter())
            {
                // The export flag fills two columns, once negated and once as is, so exactly one
                // of the two is true.
                bool isExpSend = Global.GetisExpSend();
                adapter.Insert(
                    this.m_DestID,
                    this.m_SrcID,
                    this.m_NoticeID,
                    this.m_RDC_DOC_ID,
                    this.m_RECEIVE_NO,
                    DateTimeUtil.Now(),
                    !isExpSend,
                    true,
                    false,
                    GetSentSuccess(),
                    m_Log.ToString(),
                    class_num,
                    this.FeeAmount,
                    isExpSend,
                    this.m_ZipSize,
                    this.m_ZipName,
                    this.FeeName);
            }
            // Only a non-empty applyCaseNo updates the source; every BoxIn row for m_SrcID gets
            // the same number.
            if (m_ApplicationNum.Length > 0)
            {
                using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter =
                    new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
                {
                    DB.edit.BoxInDataTable tab = adapter.GetData(this.m_SrcID);
                    foreach (DB.edit.BoxInRow item in tab.Rows)
                    {
                        item._application_num = m_ApplicationNum;
                    }
                    adapter.Update(tab);
                }
            }
        }

        /// <summary>
        /// A description containing href= is split on spaces. The first word becomes the
        /// description, and the text after file: in the second word becomes the link, with \\\
        /// removed. For example, Spec href=file:\\\x.pdf gives description Spec and link x.pdf. The
        /// second word needs text both before and after file:, or the index throws.
        /// </summary>
        public static void InsertAttachments_GetA0101(string destId, bool isPatent, string description, string FileName)
        {
            string[] NameLink;
            //取得字串分割成陣列
            string link = "";
            string flag = "";
            if(description.ToString().IndexOf("href=") > -1)
            {
                NameLink = description.ToString().Split(' ');
                description = NameLink[0].ToString();
                string[] NameLink1 = NameLink[1].ToString().Split(new string[] { "file:" }, StringSplitOptions.RemoveEmptyEntries);
                link = NameLink1[1].ToString().Replace(@"\\\", "");
            }

            string FileCodeXMLPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\FileCode.xml");                                                          //增加申請專利及商標類型判斷
             // The code comes from Config\FileCode.xml: a PT node for patents or a TM node for
             // trademarks whose title equals the description. Any link found is stored in the flag
             // column.
             string selecProperty = isPatent? @"//PT[@title=""" + description + @"""]" : @"//TM[@title=""" + description + @"""]";//效能優化：依專利或商標節點查詢
            string code = XMLUtil.SelectSingleAttribute(FileCodeXMLPath, selecProperty, "code");
            if (link != "") { flag = link; }
            //20200803取消掉"0000"的陋習
            
            using (DalvaTec.DB.editTableAdapters.AttachmentsTableAdapter adapter =
                new DB.editTableAdapters.AttachmentsTableAdapter())
            {
                adapter.Insert(destId, description, code, FileName, true, flag);
            }
        }

        public static void InsertAttachmentOthers(string destId, string description, string FileName, string link, string flag)
        {
            string NameLink;
            //取得字串分割成陣列
            if(flag.ToString() == "true")
            {
                NameLink = "";
            }
            else
            {
                NameLink = link;
            }
            
            using (DalvaTec.DB.editTableAdapters.AttachmentOthersTableAdapter adapter =
                new DB.editTableAdapters.AttachmentOthersTableAdapter())
            {
                adapter.Insert(destId, description, FileName, NameLink);
            }
        }
        /// <summary>
        /// 目標Attachment
        /// </summary>
        public void InsertAttachmentsSrc()
        {
            //目前的必要附件改為supporting file 並沒有綁定文號
            using (DalvaTec.DB.editTableAdapters.AttachmentsTableAdapter adapter =
                new DB.editTableAdapters.AttachmentsTableAdapter())
            {
                // Copies every source attachment row under the current m_DestID with an empty
                // flag. SetDestIdPath0 has to run first, or the copies land under the
                // source-derived ID.
                DB.edit.AttachmentsDataTable tab = adapter.GetData(this.m_SrcID);
                foreach (DB.edit.AttachmentsRow item in tab.Rows)
                {
                    adapter.Insert(this.m_DestID, item.description, item.dirname, item.FileName, true , "");//用dirname去反查ＸＭＬ
                }
            }
        }

        /// <summary>
        /// 複製編輯原本匯入案件的附件part2
        /// </summary>
        public void InsertAttachmentOthersSrc()
        {
            //目前的必要附件改為supporting file 並沒有綁定文號
            using (DalvaTec.DB.editTableAdapters.AttachmentOthersTableAdapter adapter =
                new DB.editTableAdapters.AttachmentOthersTableAdapter())
            {
                // Links are not carried over; each copied row gets an empty link.
                DB.edit.AttachmentOthersDataTable tab = adapter.GetData(this.m_SrcID);
                foreach (DB.edit.AttachmentOthersRow item in tab.Rows)
                {
                    adapter.Insert(this.m_DestID, item.description, item.FileName, "");
                }
            }
        }

        /// <summary>
        ///  清除已送出的案件
        ///  依傳進來的inIDs清除本案件
        /// </summary>
        /// <param name="inIDs"></param>
        public static void DeleteBoxIns(List<string> inIDs, bool isDeleteLog)
        {
            using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapterBoxIn =
                new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
            {
                // All IDs share one adapter. An exception for one ID ends the loop, leaving the
                // later IDs untouched.
                foreach (string item in inIDs)
                {
                    DeleteBoxInAction(adapterBoxIn, item, isDeleteLog);
                }
            }
        }

        /// <summary>
        /// Hides the case rather than deleting its rows: isShowIn is cleared, and isShowInLog too
        /// when isDeleteLog is set. The SAVE\&lt;inID&gt; folder is then removed recursively. The
        /// rows are updated first, so if the folder deletion fails, the rows stay hidden while the
        /// files remain.
        /// </summary>
        public static void DeleteBoxInAction(DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapterBoxIn,
            string inID,bool isDeleteLog)
        {
            try
            {
                //清除案件
                DB.edit.BoxInDataTable tab = adapterBoxIn.GetData(inID);
                foreach (DB.edit.BoxInRow item in tab.Rows)
                {
                    item.isShowIn = false;
                    if (isDeleteLog)
                    {
                        item.isShowInLog = false;
                    }
                }
                adapterBoxIn.Update(tab);
                //清除檔案
                string destPath = Path.Combine(
                    Path.Combine(
                        AppDomain.CurrentDomain.BaseDirectory, "SAVE"),
                        inID);
                if (Directory.Exists(destPath))
                {
                    Directory.Delete(destPath, true);
                }
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        /// <summary>
        ///  清除已送出的案件
        ///  依邊來資訊清除本案件
        /// </summary>
        /// <param name="inID"></param>
        public static void DeleteBoxInBy(string inID, bool isDeleteLog)
        {
            using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapterBoxIn =
                new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
            {
              DeleteBoxInAction(adapterBoxIn, inID, isDeleteLog);
            }
        }

        
        /// <summary>
        /// Each call makes a fresh ID from a new GUID, so a second call leaves the first
        /// destination's rows and folder behind. m_Path0 is only computed here; no directory is
        /// created.
        /// </summary>
        public void SetDestIdPath0()
        {
            //產生編號必須記錄
            m_DestID=Base64.GuidToBase64Url(Guid.NewGuid());
            //記錄0目錄
            m_Path0 = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                @"SAVE\" + m_DestID + @"\0");
        }

        /// <summary>
        ///檔案提出status信件區塊
        /// </summary>
        /// 
        public void InsertBoxIn()
        {
            // Reads display fields from the loaded application XML, so m_App.m_Doc must already
            // hold a document with a root element.
            m_AppRoot = this.m_App.m_Doc.DocumentElement.LocalName;
            string file_reference_id= XMLUtil.GetOptionValue(this.m_App.m_Doc,"//file-reference-id","");
            string application_name = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//" + Comm.FindAppName(this.m_App.m_AppCode, this.m_App.m_TwName_short), "");
            string application_num = "";
            // The application number comes from the first usable source. report-application-num is
            // used unless it is empty, NA or 後補; then application-num, original-application-num
            // and case-no are tried; finally design-application-num, which may be empty.
            if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//report-application-num", "") != "" && XMLUtil.GetOptionValue(this.m_App.m_Doc, "//report-application-num", "") != "NA" && XMLUtil.GetOptionValue(this.m_App.m_Doc, "//report-application-num", "") != "後補")
            {
                application_num = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//report-application-num");
            }
            else if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//application-num", "") != "")
            {
                application_num = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//application-num");
            }
            else if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//original-application-num", "") != "")
            {
                application_num = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//original-application-num");
            }
            else if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//case-no", "") != "")
            {
                application_num = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//case-no");
            }
            else
            {
                application_num = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//design-application-num", "");
            }


            string type_of_apply = "";
            // The role suffix selects the tag lists Comm returns. P0801 reads it from
            // applicant-rep-type. T0506 to T0509 reduce it to 被授權人 when type-of-apply starts with
            // that word and 授權人 otherwise. P0004 uses 繼承人 for case-code 18002 and
            // applicant-rep-type2 otherwise.
            if (this.m_App.m_AppCode.Equals("P0801") == true)
            {
                type_of_apply = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//applicant-rep-type", "");
            }
            else if (this.m_App.m_AppCode.Equals("T0506") == true || this.m_App.m_AppCode.Equals("T0507") == true || this.m_App.m_AppCode.Equals("T0508") == true || this.m_App.m_AppCode.Equals("T0509") == true)
            {
                type_of_apply = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//type-of-apply", "");
                if (type_of_apply.IndexOf("被授權人").Equals(0))
                {
                    type_of_apply = "被授權人";
                }
                else
                {
                    type_of_apply = "授權人";
                }                
            }
            else if (this.m_App.m_AppCode.Equals("P0004") == true )
            {
                if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//case-code", "") =="18002" )
                {
                    type_of_apply = "繼承人";
                }
                else
                {
                    type_of_apply = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//applicant-rep-type2", "");
                }

            }

            // For T0504 the suffix 受讓人 applies to the applicant lookup only; it is cleared before
            // the agent lookup, so agents use the bare code.
            if(this.m_App.m_AppCode.Equals("T0504") == true)
            {
                type_of_apply = "受讓人";
            }

            string app_names = XMLUtil.StringFromTags(this.m_App.m_Doc,Comm.FindApplicants(this.m_App.m_AppCode + type_of_apply));
            
            if (this.m_App.m_AppCode.Equals("T0504") == true)
            {
                type_of_apply = "";
            }
            string agent_names = XMLUtil.StringFromTags(this.m_App.m_Doc,Comm.FindAgents(this.m_App.m_AppCode+type_of_apply));
            string in_date = DateTimeUtil.Now();
            string[] classNumTags = { "classnumber" };
            string class_num = XMLUtil.StringFromTags(this.m_App.m_Doc, classNumTags);
            //填補費用欄位從xml檔抓取

            string Famount = "";
            // Fee fields are overwritten on each call and become empty when the XML lacks the
            // tags; InsertCase later writes these same values.
            if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//fee-dtext", "") != "") { Famount = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//fee-dtext"); };
            FeeAmount = Famount;
            string Fname = "";
            if (XMLUtil.GetOptionValue(this.m_App.m_Doc, "//fee-name", "") != "") { Fname = XMLUtil.GetOptionValue(this.m_App.m_Doc, "//fee-name"); };
            FeeName = Fname;


            using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter =
                new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
            {
                adapter.Insert(
                    this.m_DestID,
                    this.m_Name,
                    file_reference_id,
                    application_name,
                    application_num,
                    this.m_App.m_TwName_short,
                    app_names,
                    agent_names,
                    in_date,
                    this.m_App.m_AppCode,
                    this.m_isPatent,
                    false,//isShowIn：匯入/檢核完成時由 AfterTransClean 依結果設定；處理中的案件不列入重覆匯入檢查
                    true,
                    this.m_FolderPath,
                    true,
                    Convert.ToString(this.m_Log),
                    class_num,
                    FeeAmount,
                    this.m_ZipSize,
                    this.FeeName);
            }
        }


        /// <summary>
        /// Copies the display fields of the first BoxIn row of m_SrcID, leaving the application
        /// number empty. The code, patent flag and fees come from this instance, and the row is
        /// marked shown at once. Throws if the source has no BoxIn row.
        /// </summary>
        public void InsertBoxInFromSrc()                                                                                     //增加送出件可修改專利類型
        {            
            using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter =
                new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
            {
                DB.edit.BoxInDataTable tab = adapter.GetData(this.m_SrcID);
                DB.edit.BoxInRow row = (DB.edit.BoxInRow)tab.Rows[0];
                adapter.Insert(
                    this.m_DestID,
                    this.m_Name,
                    row._file_reference_id,
                    row._application_name,
                    "",//_application_num
                    this.m_App.m_TwName_short,
                    row._app_names,
                    row._agent_names,
                    DateTimeUtil.Now(),
                    this.m_App.m_AppCode,
                    this.m_isPatent,
                    true,
                    true,
                    this.m_FolderPath,
                    true,
                    Convert.ToString(this.m_Log),
                    row._class_num,
                    this.FeeAmount,
                    this.m_ZipSize,
                    this.FeeName);
            }
        }

 

        /// <summary>
        /// 成功返回true
        /// </summary>
        /// <returns></returns>
        private bool GetSentSuccess()
        {
            if (m_Result.Equals(CaseResult.successed))
            {
                return true;
            }else
            {
                return false;
            }
        }

        /// <summary>
        /// Final Process :by case
        /// 新增BoxDetail
        /// </summary>
        public void FinalProcess()
        {
            // A sent case that succeeded or failed gets a BoxSent row and sent details, and then
            // its source is hidden and SAVE\<srcID> deleted. A sent case that was cancelled or
            // still has no result keeps its source.
            if(m_TransType== TransType.sent)
            {
                //处理成功或者失败的，可以插入detail行为 before cancelled
                if (m_Result.Equals(CaseResult.successed) ||
                    m_Result.Equals(CaseResult.failed))
                {
                    this.InsertCase();

                    Creator_Detial.CreateSentDetails(this);
                    DeleteBoxInBy(this.m_SrcID, true);
                }
            }else
            {
                // Other modes act only on success: the BoxIn log is updated, and in-details are
                // created when a destination ID exists. m_DestID must be non-null here, because
                // its Length is read.
                if (m_Result.Equals(CaseResult.successed))
                {
                    BoxInUpdateLog();
                    if (this.m_DestID.Length > 0)
                    {
                        Creator_Detial.CreateInDetails(this);                        
                    }
                }
            }
            // Cancellation in any mode deletes the destination folder before AfterTransClean
            // adjusts the rows.
            if (m_Result.Equals(CaseResult.cancelled))
            {
                TransFailedClean();
            }
            // Always runs last, whatever the mode or result.
            AfterTransClean();
        }

        private void BoxInUpdateLog()
        {
            if (this.m_DestID.Length > 0)
            {
                using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter =
                    new BoxInTableAdapter())
                {
                    // Marks the destination row successful and stores the current log text.
                    adapter.UpdateSuccessLog(true, m_Log.ToString(), m_DestID);
                }
            }
        }

        public void setResultHT(Hashtable resultHT)
        {
            // Only keys that are present are copied, so missing keys keep earlier values; a
            // present key holding null throws on ToString.
            if (resultHT.ContainsKey("receiveNo"))
            {
                this.m_RECEIVE_NO = resultHT["receiveNo"].ToString();
            }
            if (resultHT.ContainsKey("rdcDocId"))
            {
                this.m_RDC_DOC_ID = resultHT["rdcDocId"].ToString();
            }
            if (resultHT.ContainsKey("mailMessage"))
            {
                this.m_Notice = resultHT["mailMessage"].ToString();
            }
            if (resultHT.ContainsKey("applyCaseNo"))
            {
                this.m_ApplicationNum =
                    resultHT["applyCaseNo"].ToString();
            }
        }

        string m_ZipName ="";
        string m_CaseCode = "";
        string m_ZipSize = "";

        /// <summary>
        /// Null or empty input is ignored, and the previous name is kept.
        /// </summary>
        public void setExpZipName(string ZipName)
        {
            if (ZipName != "" && ZipName != null)
            {
                this.m_ZipName = ZipName;
            }
        }

        public void setExpCaseCode(string CaseCode)
        {
            if (CaseCode != "" && CaseCode != null)
            {
                this.m_CaseCode = CaseCode;
            }
        }

        /// <summary>
        /// Size is stored in MB as at most five characters of the float text. The KB step uses
        /// integer division: 12,345,678 bytes gives 12056 KB, then about 11.7734 MB, stored as
        /// "11.77". In 匯入 mode, the BoxIn size is updated from the manager's current case, using
        /// its m_ZipSize and m_DestID rather than this instance's.
        /// </summary>
        public void setExpZipSize( ManagerTrans  m_Manager, string ZipPath)
        {
            if (ZipPath != "" && ZipPath != null)
            {
                System.IO.FileInfo file_info = new System.IO.FileInfo(ZipPath);
                Single fileSize = file_info.Length / 1024;
                fileSize = fileSize / 1024;
                string size = fileSize.ToString();
                size = size.Length < 5 ? size : size.Substring(0, 5);
                this.m_ZipSize = size;
            }
            if (m_Manager.m_FunctionType == "匯入")
            {
                using (BoxInTableAdapter adapter = new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
                {
                    adapter.UpdatefileSize(m_Manager.m_NowCase.m_ZipSize, m_Manager.m_NowCase.m_DestID);
                }
            }          
        }

        /// <summary>
        /// 依文件代碼1678取得File045
        /// </summary>
        /// <param name="pCode"></param>
        /// <returns></returns>
        public File045 FindFile045viaCode(string pCode)
        {
            // Linear search that returns the first file whose code matches exactly
            // (case-sensitive), or null.
            foreach (File045 file045 in this.m_Files)
            {
                if (file045.m_AppCode.Equals(pCode))
                {
                    return file045;
                }
            }
            return null;
        }

        /// <summary>
        /// 依標籤代碼SPTN_NRTV_PPR取得File045
        /// </summary>
        /// <param name="pTag"></param>
        /// <returns></returns>
        public File045 FindFile045viaTag(string pTag)
        {
            foreach (File045 file045 in this.m_Files)
            {
                if (file045.m_TagCode.Equals(pTag))
                {
                    return file045;
                }
            }
            return null;
        }

        /// <summary>
        /// 依文件代碼及類型尋找SPEC
        /// </summary>
        /// <param name="appCode"></param>
        /// <returns></returns>
        public Spec045 FindSpec045(string appCode,string xslType)
        {
            // appCode needs at least five characters or Substring throws. Only those first five
            // are compared, so P0301 and P0301A share one spec for the same XSL type.
            foreach (Spec045 spec045 in this.m_Specs)
            {
                if (spec045.m_SpecCode.Equals(appCode.Substring(0, 5)) &&
                    spec045.m_XslType.Equals(xslType))
                {
                    return spec045;
                }
            }
            return null;
        }

        public void SetSpecFiles(string appCode, string xslType, File045 file045)
        {
            // Only XSL types 01 to 04 and ce are grouped; any other type is ignored. A missing
            // spec is created first, so the second lookup always finds one and the file is
            // appended to it.
            if (xslType.Equals("01") ||
                xslType.Equals("02") ||
                xslType.Equals("03") ||
                xslType.Equals("04") ||
                xslType.Equals("ce"))
            {
                if (FindSpec045(appCode, xslType) == null)
                {
                    Spec045 specNew = new Spec045(appCode, xslType);
                    m_Specs.Add(specNew);
                }
                Spec045 currentSpec = FindSpec045(appCode, xslType);
                currentSpec.m_Files.Add(file045);
            }
        }

        public void AfterTransClean()
        {
            // Returns at once when no destination ID exists.
            if (m_DestID == null) { return; }
            // Sent mode deletes the destination's BoxIn, Attachments and AttachmentOthers rows
            // outright, whatever the result.
            if (m_TransType.Equals(TransType.sent))
            {
                using (DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter =
                    new DalvaTec.DB.editTableAdapters.BoxInTableAdapter())
                {
                adapter.Delete(m_DestID);
                }
                using (AttachmentsTableAdapter adapter =
                    new DalvaTec.DB.editTableAdapters.AttachmentsTableAdapter())
                {
                adapter.Delete(m_DestID);
                }
                using (DalvaTec.DB.editTableAdapters.AttachmentOthersTableAdapter adapter =
                    new DalvaTec.DB.editTableAdapters.AttachmentOthersTableAdapter())
                {
                adapter.Delete(m_DestID);
                }

            }else
            {
                // Other modes keep the rows and set isShowIn and InSuccess true only on success.
                // This settles the isShowIn false that InsertBoxIn wrote and stores the final log.
                bool isShow = false;
                if (m_Result.Equals(CaseResult.successed))
                {
                    isShow = true;
                }
                using(DalvaTec.DB.editTableAdapters.BoxInTableAdapter adapter=new BoxInTableAdapter())

                {
                    DB.edit.BoxInDataTable tab = adapter.GetData(m_DestID);
                    foreach (DB.edit.BoxInRow item in tab.Rows)
                    {
                        item.isShowIn = isShow;
                        item.InLog= Convert.ToString(m_Log);
                        item.InSuccess = isShow;
                    }
                    adapter.Update(tab);
                }
            }
        }
    }
}
