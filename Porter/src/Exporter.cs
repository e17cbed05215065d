/*
 * Packs cases stored under SAVE\<id> into one export zip and reports progress through ReportStatus
 * as it goes. The caller runs the public steps in this order. CreateTempFolder makes a scratch
 * folder. CopyCaseFolder copies each case into it, and WriteDBXML adds the case's database rows as
 * XML beside those files. ZipEncodeCaseFolder replaces each case folder with a password-protected
 * <id>.zip, WriteIndexCsv adds index.csv, and SaveZip zips the whole scratch folder and deletes
 * it. Each step takes the path returned by the first step and reads the shared m_IDs and
 * m_ZipType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using DalvaTec.Service;

namespace Porter
{
    
    /// <summary>
    /// ReportStatus is raised directly with no null check, so a handler must be attached before any
    /// step runs.
    /// </summary>
    public class Exporter
    {
        public event PorterEventHandler ReportStatus;
        /// <summary>
        /// A single shared args object is passed through Update in every report.
        /// </summary>
        PorterEventArgs m_ReportArgs = new PorterEventArgs();

        /// <summary>
        /// Each ID is both a folder name under SAVE and a key for the table lookups. An empty list
        /// makes the per-item weight divisions in the loops throw DivideByZeroException.
        /// </summary>
        public List<string> m_IDs;
        /// <summary>
        /// Selects which XML files and which CSV layout are written, and its name is appended to
        /// the case zip password.
        /// </summary>
        public ZipType m_ZipType;


        /// <summary>
        /// The six step weights add up to 100. The looping steps split their weight over m_IDs by
        /// integer division, so remainders are dropped: 20 over 3 IDs gives 6 per ID, 18 in all.
        /// </summary>
        private const int m_01CreateTempFolder = 5;
        private const int m_02CopyCaseFolder = 20;
        private const int m_03WriteDBXML = 10;
        private const int m_04ZipEncodeCaseFolder = 50;
        private const int m_05WriteIndexCsv = 10;
        private const int m_06SaveZip = 5;

        public Exporter(ZipType zipType,List<string> iDs)
        {
            m_ZipType = zipType;
            m_IDs = iDs;
        }

        #region CreateTempFolder-建立暫存目錄
        /// <summary>
        /// The folder is named with a URL-safe Base64 form of a new GUID under the application's
        /// base directory, so each run gets its own folder; every later step takes the returned
        /// path.
        /// </summary>
        public string CreateTempFolder()
        {
            string tempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Base64.GuidToBase64Url(Guid.NewGuid()));
            Directory.CreateDirectory(tempFolder);
            ReportStatus(this, m_ReportArgs.Update(m_01CreateTempFolder, "完成"));
            return tempFolder;
        }
        #endregion

        #region CopyCaseFolder-複製案件資料夾
        public void CopyCaseFolder(string tempFolderPath)
        {
            int BasePer = m_02CopyCaseFolder / m_IDs.Count;
            foreach (var item in m_IDs)
            {
                ReportStatus(this, m_ReportArgs.Update(0, "備份檔案：" + item));
                // The copy keeps the ID as the folder name inside the scratch folder, which is
                // where WriteDBXML and ZipEncodeCaseFolder look for it.
                string sourceFolder = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE"), item);
                string targetFolder = Path.Combine(tempFolderPath, item);

                FileUtil.CopyDirectory(sourceFolder, targetFolder);
                ReportStatus(this, m_ReportArgs.Update(BasePer, "完成"));
            }
        }

        #endregion

        #region WriteDBXML-寫入案件資料庫的xml
        public void WriteDBXML(string tempFolderPath)
        {
            int BasePer = m_03WriteDBXML / m_IDs.Count;
            foreach (var item in m_IDs)
            {
                ReportStatus(this, m_ReportArgs.Update(0, "備份資料：" + item));
                // The XML goes into the copied case folder so that it is zipped with the case
                // files; before CopyCaseFolder has run, there is no such folder to write into.
                string sourceFolder = Path.Combine(tempFolderPath, item);
                //XML產生有3種情形
                if (m_ZipType == ZipType.DownLoad)//送文
                {
                    // For DownLoad the ID is itself the BoxIn key, so all three tables are read by
                    // it.
                    WriteBoxInXML(item, sourceFolder, "BoxIn.xml");
                    WriteAttachmentsXML(item, sourceFolder, "Attachments.xml");
                    WriteAttachmentOthersXML(item, sourceFolder, "AttachmentOthers.xml");
                }
                if (m_ZipType == ZipType.BoxOut)//收執
                {
                    // For BoxOut the ID is a BoxSent key, and the InID found on that row keys the
                    // other three tables.
                    var InID = WriteBoxSentXML(item, sourceFolder, "BoxSent.xml");
                    WriteBoxInXML(InID, sourceFolder, "BoxIn.xml");
                    WriteAttachmentsXML(InID, sourceFolder, "Attachments.xml");
                    WriteAttachmentOthersXML(InID, sourceFolder, "AttachmentOthers.xml");
                }
                if (m_ZipType == ZipType.Fail)//補送
                {
                    // Fail takes the same path as BoxOut. SentCreateSuccess, OldBoxExport and
                    // ExpSend write no XML here but still report progress.
                    var InID = WriteBoxSentXML(item, sourceFolder, "BoxSent.xml");
                    WriteBoxInXML(InID, sourceFolder, "BoxIn.xml");
                    WriteAttachmentsXML(InID, sourceFolder, "Attachments.xml");
                    WriteAttachmentOthersXML(InID, sourceFolder, "AttachmentOthers.xml");
                }
                ReportStatus(this, m_ReportArgs.Update(BasePer, "完成"));
            }
        }

        /// <summary>
        /// Writes every matching row with DataTable.WriteXml; Importer.ReadAttachmentOthers_xml
        /// reads the same file name back. The two writers below follow the same pattern.
        /// </summary>
        private void WriteAttachmentOthersXML(string iD, string xmlPath, string fileName)
        {
            using (AttachmentOthersTableAdapter adap = new AttachmentOthersTableAdapter())
            {
                edit.AttachmentOthersDataTable dt = adap.GetData(iD);
                dt.WriteXml(Path.Combine(xmlPath, fileName));
            }
        }

        private void WriteAttachmentsXML(string iD, string xmlPath, string fileName)
        {
            using (AttachmentsTableAdapter adap = new AttachmentsTableAdapter())
            {
                edit.AttachmentsDataTable dt = adap.GetData(iD);
                dt.WriteXml(Path.Combine(xmlPath, fileName));
            }
        }

        private void WriteBoxInXML(string iD, string xmlPath, string fileName)
        {
            using (BoxInTableAdapter adap = new BoxInTableAdapter())
            {
                edit.BoxInDataTable dt = adap.GetData(iD);
                dt.WriteXml(Path.Combine(xmlPath, fileName));
            }
        }
        /// <summary>
        /// Returns the InID of the first BoxSent row so the caller can key the other tables. If
        /// several rows match, only the first is used; if none match, Rows[0] throws and the export
        /// stops.
        /// </summary>
        private string WriteBoxSentXML(string iD, string xmlPath, string fileName)
        {
            string inID;
            using (BoxSentTableAdapter adap = new BoxSentTableAdapter())
            {
                edit.BoxSentDataTable dt = adap.GetDataBy(iD);
                inID = ((edit.BoxSentRow)dt.Rows[0]).InID;
                dt.WriteXml(Path.Combine(xmlPath, fileName));
            }
            return inID;
        }
        #endregion

        #region ZipEncodeCaseFolder-壓縮加密案件資料
        public void ZipEncodeCaseFolder(string tempFolderPath)
        {
            // Splits the weight per ID as in the other loops, for example 50 over 4 IDs gives 12
            // each.
            int BasePer = m_04ZipEncodeCaseFolder / m_IDs.Count;
            foreach (var item in m_IDs)
            {
                ReportStatus(this, m_ReportArgs.Update(0, "壓縮加密：" + item));
                string sourceFolder = Path.Combine(tempFolderPath, item);
                string zipFolder = Path.Combine(tempFolderPath, item + ".zip");
                // The password is the decrypted value joined with the ZipType's enum name, so the
                // importer can open the inner zip only with the same ZipType.
                string pwd = RSAKeys.Decrypt(Base.KeyRSA_Pri);

                ZipLib.Zip(sourceFolder, zipFolder, 0, pwd + m_ZipType);
                // The plain copy is removed once zipped, so the final export holds only the
                // protected zips and index.csv.
                if (Directory.Exists(sourceFolder))
                {
                    Directory.Delete(sourceFolder, true);
                }
                ReportStatus(this, m_ReportArgs.Update(BasePer, "完成"));
            }
        }

        #endregion

        #region WriteIndexCsv-產生Csv目錄檔
        public void WriteIndexCsv(string tempFolderPath)
        {
            ReportStatus(this, m_ReportArgs.Update(0, "產製目錄檔"));
            WriteCSV(Path.Combine(tempFolderPath, "index.csv"));
            ReportStatus(this, m_ReportArgs.Update(m_05WriteIndexCsv, "完成"));
        }

        /// <summary>
        /// Builds all lines in memory and writes them in one call. BoxOut/SentCreateSuccess and
        /// OldBoxExport/ExpSend get a header row, while DownLoad and Fail get none. The ZipType
        /// also picks the row builder used for each ID.
        /// </summary>
        public void WriteCSV(string path)
        {
            List<string> lines = new List<string>();
            if (m_ZipType.Equals(ZipType.BoxOut) || m_ZipType.Equals(ZipType.SentCreateSuccess))
            {
                StringBuilder sb00 = new StringBuilder();
                sb00.Append("序號,");
                sb00.Append("申請名稱,");
                sb00.Append("收件編號,");
                sb00.Append("申請案號,");
                sb00.Append("收文文號,");
                sb00.Append("自訂案件編號,");
                sb00.Append("申請人,");
                sb00.Append("代理人,");
                sb00.Append("送件時間,");
                sb00.Append("自訂案件名稱,");
                sb00.Append("商品類別,");
                sb00.Append("繳費金額");
                lines.Add(sb00.ToString());
            }
            if (m_ZipType.Equals(ZipType.OldBoxExport) || m_ZipType.Equals(ZipType.ExpSend))
            {
                StringBuilder sb00 = new StringBuilder();
                sb00.Append("序號,");
                sb00.Append("自訂案件編號,");
                sb00.Append("申請名稱,");
                sb00.Append("申請案號,");
                sb00.Append("申請人,");
                sb00.Append("代理人,");
                sb00.Append("申請書種類,");
                sb00.Append("案由,");
                sb00.Append("商品類別,");
                sb00.Append("ZIP名稱,");
                sb00.Append("匯出時間");
                lines.Add(sb00.ToString());
            }

            foreach (var item in m_IDs)
            {
                if (m_ZipType.Equals(ZipType.DownLoad))//送文
                {
                    GetBoxInLists(lines, item);
                }
                if (m_ZipType.Equals(ZipType.BoxOut) || m_ZipType.Equals(ZipType.SentCreateSuccess))//收執
                {
                    GetBoxSentLists(lines, item);
                }
                if (m_ZipType.Equals(ZipType.OldBoxExport) || m_ZipType.Equals(ZipType.ExpSend))//收執
                {
                    GetBoxExportLists(lines, item);
                }
                if (m_ZipType.Equals(ZipType.Fail))//補送
                {
                    GetBoxFailLists(lines, item);
                }
            }

            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// For DownLoad, each BoxIn row becomes ten quoted, comma-separated fields starting with
        /// InID and CaseNo.
        /// </summary>
        private void GetBoxInLists(List<string> lines, string iD)
        {
            StringBuilder sb = new StringBuilder();
            using (BoxInTableAdapter adap = new BoxInTableAdapter())
            {
                edit.BoxInDataTable dt = adap.GetData(iD);
                foreach (edit.BoxInRow rw in dt)
                {
                    sb.Length = 0;//初始化StringBuilder
                    sb.Append("\"" + rw.InID + "\",");
                    sb.Append("\"" + rw.CaseNo + "\",");
                    sb.Append("\"" + rw._file_reference_id + "\",");
                    sb.Append("\"" + rw._application_name + "\",");
                    sb.Append("\"" + rw._application_num + "\",");
                    sb.Append("\"" + rw._app_names + "\",");
                    sb.Append("\"" + rw._agent_names + "\",");
                    sb.Append("\"" + rw.InTime + "\",");
                    sb.Append("\"" + rw._class_num + "\",");
                    sb.Append("\"" + rw.FeeAmount + "\"");
                    lines.Add(sb.ToString());
                }
            }
        }
        private void GetBoxSentLists(List<string> lines, string iD)
        {
            StringBuilder sb = new StringBuilder();
            using (BoxSentViewTableAdapter adap = new BoxSentViewTableAdapter())
            {
                edit.BoxSentViewDataTable dt = adap.GetDataBy(iD);
                foreach (edit.BoxSentViewRow rw in dt)
                {
                    sb.Length = 0;//初始化StringBuilder
                    // The sequence number is the list size before this row is added. With the
                    // header at index 0, the first data row gets 1, and numbering continues across
                    // IDs.
                    sb.Append("\"" + lines.Count + "\",");
                    sb.Append("\"" + rw._application_name + "\",");
                    sb.Append("\"" + rw.RECEIVE_NO + "\",");
                    sb.Append("\"" + rw._application_num + "\",");
                    sb.Append("\"" + rw.RDC_DOC_ID + "\",");
                    sb.Append("\"" + rw._file_reference_id + "\",");
                    sb.Append("\"" + rw._app_names + "\",");
                    sb.Append("\"" + rw._agent_names + "\",");
                    sb.Append("\"" + rw.SentTime + "\",");
                    sb.Append("\"" + rw.CaseNo + "\",");
                    sb.Append("\"" + rw._class_num + "\",");
                    sb.Append("\"" + rw.FeeAmount + "\"");
                    lines.Add(sb.ToString());
                }
            }
        }
        private void GetBoxExportLists(List<string> lines, string iD)
        {
            StringBuilder sb = new StringBuilder();
            using (BoxSentViewTableAdapter adap = new BoxSentViewTableAdapter())
            {
                // Rows are fetched with GetDataByInID rather than GetDataBy, and the last two
                // columns take zipName and SentTime.
                edit.BoxSentViewDataTable dt = adap.GetDataByInID(iD);
                foreach (edit.BoxSentViewRow rw in dt)
                {
                    sb.Length = 0;//初始化StringBuilder
                    sb.Append("\"" + lines.Count + "\",");
                    sb.Append("\"" + rw._file_reference_id + "\",");
                    sb.Append("\"" + rw._application_name + "\",");
                    sb.Append("\"" + rw._application_num + "\",");
                    sb.Append("\"" + rw._app_names + "\",");
                    sb.Append("\"" + rw._agent_names + "\",");
                    sb.Append("\"" + rw._application_type + "\",");
                    sb.Append("\"" + rw.CaseCode + "\",");
                    sb.Append("\"" + rw._class_num + "\",");
                    sb.Append("\"" + rw.zipName + "\",");
                    sb.Append("\"" + rw.SentTime + "\"");
                    lines.Add(sb.ToString());
                }
            }
        }
        /// <summary>
        /// Fail rows start with SentID rather than a sequence number and take InTime from the view;
        /// a new builder is made for each row.
        /// </summary>
        private void GetBoxFailLists(List<string> lines, string iD)
        {
            using (BoxSentViewTableAdapter adap = new BoxSentViewTableAdapter())
            {
                edit.BoxSentViewDataTable dt = adap.GetDataBy(iD);
                foreach (edit.BoxSentViewRow rw in dt)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("\"" + rw.SentID + "\",");
                    sb.Append("\"" + rw.CaseNo + "\",");
                    sb.Append("\"" + rw._file_reference_id + "\",");
                    sb.Append("\"" + rw._application_name + "\",");
                    sb.Append("\"" + rw._application_num + "\",");
                    sb.Append("\"" + rw._app_names + "\",");
                    sb.Append("\"" + rw._agent_names + "\",");
                    sb.Append("\"" + rw.InTime + "\",");
                    sb.Append("\"" + rw._class_num + "\",");
                    sb.Append("\"" + rw.FeeAmount + "\"");
                    lines.Add(sb.ToString());
                }
            }
        }
        #endregion

        #region SaveZip-壓縮儲存暫存目錄
        /// <summary>
        /// Zips the scratch folder with an empty password, so only the inner case zips are
        /// protected, then deletes the folder so that only zipPath remains.
        /// </summary>
        public void SaveZip(string tempPath, string zipPath)
        {
            ReportStatus(this, m_ReportArgs.Update(0, "壓縮儲存匯出目錄"));
            ZipLib.Zip(tempPath, zipPath, 0, "");
            if (Directory.Exists(tempPath))
            {
                Directory.Delete(tempPath, true);
            }
            ReportStatus(this, m_ReportArgs.Update(m_06SaveZip, "完成"));
        }
        #endregion

    }

}
