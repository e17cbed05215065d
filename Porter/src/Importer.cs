/*
 * Loads cases from an export zip back into the database and case folders, reporting progress
 * through ReportStatus. CreateTempFolder, UnZip2TempFolder and DecodeUnZipCaseFolder unpack the
 * outer zip and each password-protected case zip. They reject the batch when a case's XML lacks an
 * accepted app-edit-type. FindIDsByZipType sets m_InID and m_SentID from a case folder name, and
 * IsCaseExists, WriteDB and CreateDetail all read those fields, so it must run first for each
 * case. WriteDB then imports the XML files that Exporter wrote.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using DalvaTec.Validator;

namespace Porter
{
    /// <summary>
    /// ReportStatus is raised without a null check, so a handler must be attached first; the three
    /// step weights add up to 60.
    /// </summary>
    public class Importer
    {
        public PorterEventArgs m_ReportArgs = new PorterEventArgs();

        public event PorterEventHandler ReportStatus;

        private ZipType m_ZipType;
        /// <summary>
        /// Holds the key for BoxIn, Attachments and AttachmentOthers, set by FindIDsByZipType.
        /// </summary>
        private string m_InID = "";
        /// <summary>
        /// Stays empty except for BoxOut, where FindIDsByZipType sets it to the folder name.
        /// </summary>
        private string m_SentID = "";//有BoxSent才需要


        public const int m_01CreateTempFolder = 10;
        public const int m_02UnZip2TempFolder = 20;
        public const int m_03DecodeUnZipCaseFolder = 30;

        public Importer(ZipType zipType)
        {
            m_ZipType = zipType;
        }
        public event ValidErrorEventHandler validError;

        /// <summary>
        /// For types other than BoxOut, the folder name is the InID. For BoxOut it is a SentID, and
        /// the InID is read from the matching BoxSent rows: if several match the last wins, and if
        /// none match m_InID keeps the folder name.
        /// </summary>
        public void FindIDsByZipType(string caseFolder)
        {
            m_InID = caseFolder;
            m_SentID = "";
            //回文需多判斷一次
            if (m_ZipType.Equals(ZipType.BoxOut))
            {
                m_SentID = caseFolder;
                using (BoxSentTableAdapter adap = new BoxSentTableAdapter())
                {
                    edit.BoxSentDataTable dt = adap.GetDataBy(m_SentID);
                    foreach (edit.BoxSentRow rw in dt.Rows)
                    {
                        m_InID = rw.InID;
                    }
                }
            }
        }
        #region CreateTempFolder-建立暫存目錄
        /// <summary>
        /// Uses the same naming as Exporter.CreateTempFolder, a URL-safe Base64 GUID under the base
        /// directory.
        /// </summary>
        public string CreateTempFolder( )
        {
            string tempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Base64.GuidToBase64Url(Guid.NewGuid()));
            ReportStatus(this, m_ReportArgs.Update(0, "建置目錄"));
            Directory.CreateDirectory(tempFolder);
            ReportStatus(this, m_ReportArgs.Update(m_01CreateTempFolder, "完成"));
            return tempFolder;
        }
        #endregion

        #region UnZip2TempFolder-解壓縮所有zip至暫存目錄
        /// <summary>
        /// Outer zips are opened with an empty password, matching Exporter.SaveZip, and all of them
        /// extract into the same folder.
        /// </summary>
        public void UnZip2TempFolder(string[] zipFileNames, string TempPath)
        {
            ReportStatus(this, m_ReportArgs.Update(0, "解壓縮Zip檔案"));
            foreach (var item in zipFileNames)
            {
                ZipLib.UnZip(item, TempPath, "");
            }
            ReportStatus(this, m_ReportArgs.Update(m_02UnZip2TempFolder, "完成"));
        }
        #endregion

        #region DecodeUnZipCaseFolder-解密案件為資料來源

        //必須客戶端完成
        public bool DecodeUnZipCaseFolder(string TempPath)
        {
            // With no *.zip files in TempPath the division throws DivideByZeroException; with 4
            // zips, 30 / 4 gives 7 per zip.
            int BasePer = m_03DecodeUnZipCaseFolder / Directory.GetFiles(TempPath, "*.zip").Length;
            string[] files = Directory.GetFiles(TempPath, "*.zip");

            foreach (var item in files)
            {
                ReportStatus(this, m_ReportArgs.Update(0, "解壓縮案件：" + item));
                //1.解壓縮ZIP
                string zipName = Path.GetFileName(item).Replace(".zip", "");
                // The password is built as in Exporter.ZipEncodeCaseFolder, so it matches only
                // when ZipType equals the one used on export. Each case zip unpacks to a folder
                // named after it and is then deleted. Path.Combine returns item unchanged because
                // GetFiles gives full paths here.
                string pwd = RSAKeys.Decrypt(Base.KeyRSA_Pri);

                ////zip中有加密XML
                ZipLib.UnZip(item, Path.Combine(TempPath, zipName), pwd + m_ZipType);

                //2.刪除ZIP檔
                File.Delete(Path.Combine(TempPath, item));  
                // Only the XML in the case's 0 subfolder is checked. A file passes only if its
                // first app-edit-type node is neither 040 nor empty. Otherwise a message box is
                // shown and false is returned at once, leaving later zips unprocessed and earlier
                // ones already unpacked.
                string[] Xml = Directory.GetFiles(TempPath + "\\" + zipName + "\\0", "*.xml");
                foreach (var itemx in Xml)
                {
                    XmlDocument doc = new XmlDocument();
                    // With a null XmlResolver, external DTDs and entities referenced by the file
                    // are not fetched.
                    doc.XmlResolver = null;
                    doc.Load(itemx);
                    if (doc.SelectNodes("//app-edit-type").Count > 0)
                    {
                        if ((doc.SelectSingleNode("//app-edit-type").InnerText == "040") || (doc.SelectSingleNode("//app-edit-type").InnerText == ""))
                        {
                            System.Windows.Forms.MessageBox.Show("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」");
                            return false;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("「[舊電子申請系統(申請案件編輯器)]已於106/1/1停止服務，請改用[新電子申請系統]編輯文件後再行送件」");
                        return false;
                    }
                }
                ReportStatus(this, m_ReportArgs.Update(BasePer, "完成"));
            }

            return true;
        }
        #endregion

        #region WriteDB -寫入DB

        /// <summary>
        /// 判斷是否有案件目錄，即是否有ID
        /// </summary>
        /// <param name="saveCaseFolder"></param>
        /// <returns></returns>
        public bool IsCaseExists(string saveCaseFolder)
        {
            // An existing case folder counts as existing. Otherwise DownLoad checks BoxIn rows by
            // m_InID for isShowIn, and BoxOut checks BoxSent rows by m_SentID for isShowSent. Any
            // other ZipType relies on the folder alone.
            if (Directory.Exists(saveCaseFolder))
            {
                return true;
            }
            if (m_ZipType.Equals(ZipType.DownLoad))
            {
                using (BoxInTableAdapter adap = new BoxInTableAdapter())
                {
                    edit.BoxInDataTable dt = adap.GetData(m_InID);
                    foreach (edit.BoxInRow rw in dt.Rows)
                    {
                        if (rw.isShowIn)
                        {
                            return true;
                        }
                    }
                }
            }
            if (m_ZipType.Equals(ZipType.BoxOut))
            {
                using (BoxSentTableAdapter adap = new BoxSentTableAdapter())
                {
                    edit.BoxSentDataTable dt = adap.GetDataBy(m_SentID);
                    foreach (edit.BoxSentRow rw in dt.Rows)
                    {
                        if (rw.isShowSent)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public void WriteDB(string saveCaseFolder, bool isExist)
        {
            // When isExist is true, all rows for the current IDs are deleted first, so the import
            // replaces them rather than adding duplicates.
            if (isExist)//已有資料需要刪除
            {
                DeleteDB_All();//刪除所有關聯資料
            }

            //1.BoxIn寫入資料庫
            //2.Attachments寫入資料庫
            //3.WritesFolder/XML
            string[] files = Directory.GetFiles(saveCaseFolder, "*.xml");
            // Files are matched by exact base name. Each reader deletes its XML after inserting,
            // so only unrecognised XML files stay in the folder.
            foreach (var item in files)
            {
                string itemx = Path.GetFileName(item).Replace(".xml", "");
                if (itemx.Equals("BoxIn"))
                {
                    ReadBoxIn_xml(item);
                }
                if (itemx.Equals("Attachments"))
                {
                    ReadAttachments_xml(item);
                }
                if (itemx.Equals("AttachmentOthers"))
                {
                    ReadAttachmentOthers_xml(item);
                }
                if (itemx.Equals("BoxSent"))
                {
                    ReadBoxSent_xml(item);
                }
            }
        }

        private void DeleteDB_All()
        {
            // BoxSent rows are removed only for BoxOut, by m_SentID. The other three tables are
            // cleared by m_InID, which FindIDsByZipType must already have set.
            if (m_ZipType.Equals(ZipType.BoxOut))
            {
                using (BoxSentTableAdapter adap = new BoxSentTableAdapter())
                {
                    adap.Delete(m_SentID);
                }
            }
            using (BoxInTableAdapter adap = new BoxInTableAdapter())
            {
                adap.Delete(m_InID);
            }
            using (AttachmentsTableAdapter adap = new AttachmentsTableAdapter())
            {
                adap.Delete(m_InID);
            }
            using (AttachmentOthersTableAdapter adap = new AttachmentOthersTableAdapter())
            {
                adap.Delete(m_InID);
            }

        }

        private void ReadAttachmentOthers_xml(string xmlPath)
        {
            // Rows are read into the typed table from the file Exporter wrote and inserted one by
            // one. The key inserted comes from the XML, not from m_InID.
            using (edit.AttachmentOthersDataTable dt = new edit.AttachmentOthersDataTable())
            {
                dt.ReadXml(xmlPath);
                //Insert內容
                using (AttachmentOthersTableAdapter adap = new AttachmentOthersTableAdapter())
                {
                    foreach (edit.AttachmentOthersRow rw in dt.Rows)
                    {
                        adap.Insert(rw.InID, rw.description, rw.FileName, rw.hyperlink);
                    }
                }
            }
            File.Delete(xmlPath);
        }

        private void ReadAttachments_xml(string xmlPath)
        {
            using (edit.AttachmentsDataTable dt = new edit.AttachmentsDataTable())
            {
                dt.ReadXml(xmlPath);
                //Insert內容
                using (AttachmentsTableAdapter adap = new AttachmentsTableAdapter())
                {
                    foreach (edit.AttachmentsRow rw in dt.Rows)
                    {
                        // The last two insert arguments are fixed at true and an empty string
                        // rather than taken from the XML.
                        adap.Insert(rw.InID, rw.description, rw.dirname, rw.FileName, true, "");
                    }
                }
            }
            File.Delete(xmlPath);
        }

        private void ReadBoxIn_xml(string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPath);

            using (edit.BoxInDataTable dt = new edit.BoxInDataTable())
            {
                dt.ReadXml(xmlPath);
                //Insert內容
                using (BoxInTableAdapter adap = new BoxInTableAdapter())
                {
                    foreach (edit.BoxInRow rw in dt.Rows)
                    {
                        adap.Insert(rw.InID, rw.CaseNo, rw._file_reference_id,
                            rw._application_name, rw._application_num, rw._application_type,
                            rw._app_names, rw._agent_names, rw.InTime,
                            rw.EditType, rw.isPatent,rw.isShowIn,
                            rw.isShowInLog, rw.InSource, rw.InSuccess,
                            rw.InLog,rw._class_num,rw.FeeAmount,rw.fileSize,rw.FeeName);
                    }
                }
            }
            File.Delete(xmlPath);
        }

        private void ReadBoxSent_xml(string xmlPath)
        {
            using (edit.BoxSentDataTable dt = new edit.BoxSentDataTable())
            {
                dt.ReadXml(xmlPath);
                //Insert內容
                using (BoxSentTableAdapter adap = new BoxSentTableAdapter())
                {
                    foreach (edit.BoxSentRow rw in dt.Rows)
                    {
                        // One insert argument is fixed at false rather than read from the row.
                        adap.Insert(rw.SentID, rw.InID,
                            rw.NoticeID, rw.RDC_DOC_ID, rw.RECEIVE_NO, rw.SentTime,
                            rw.isShowSent, rw.isShowSentLog, rw.isShowOld,
                            rw.SentSuccess, rw.SentLog,
                            rw._class_num,rw.FeeAmount,false,rw.fileSize,rw.zipName,rw.FeeName);
                    }
                }
            }
            File.Delete(xmlPath);
        }
        #endregion

        #region IsHtmlExists-判斷是否有HTML目錄，目前的判斷是必須要有HTM這個目錄
        /// <summary>
        /// Returns true when the case folder has no HTM subfolder.
        /// </summary>
        public bool IsHtmlNotExists(string saveCaseFolder)
        {
            if (Directory.Exists(Path.Combine(saveCaseFolder, "HTM"))) return false;

            return true;
        }
        #endregion
        
        /// <summary>
        /// Builds Case045 from m_InID. SpecSetter runs only when m_isPatent is set, and the
        /// in-details are created only for DownLoad.
        /// </summary>
        internal void CreateDetail()
        {
            Case045 case045 = new Case045(m_InID);
            if(case045.m_isPatent){
                SpecSetter sp = new SpecSetter(ref case045);
                sp.Set040Spec();
            }
            if(m_ZipType==ZipType.DownLoad)
            Creator_Detial.CreateInDetails(case045);
        }
    }
}
