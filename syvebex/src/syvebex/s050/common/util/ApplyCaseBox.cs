/*
 * Reads, checks and rewrites delivery case packages stored as zip files. readApplyCaseFrom040
 * accepts only encrypted input: it decrypts with DesBox, builds an ApplyCase through
 * readApplyCaseFromFile, then checks the zip structure and attachment digests. The SavedPath set
 * while reading names the zip that updateSingerInfo and updateS050Info later rewrite in place
 * through ZipBox.updateZip. Other helpers re-pack an extracted case, encrypt a package for export,
 * and extract a PDF entry to a temp file to open it.
 */
using System;
using java.util;

using Exception = System.Exception;
using System.Xml;
using System.IO;
using DalvaTec.Log4NetUtil;
using log4net;
using syvebex.s050.common.vo;
using DalvaTec.Xml.DigitalData;
using syvebex.s050.common.exception;
using syvebex.s050.common.util;
using DalvaTec.Util;
using DalvaTec.Util.Key;

namespace syvebex.s050.common.util
{
    public class ApplyCaseBox
    {

        #region logger

        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        #endregion

        #region 讀檔畫面顯示所需
        /// <summary>
        /// 取出送達卷（讀檔）
        /// 若不為 Zip，則先行解密
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public ApplyCase readApplyCaseFrom040(FileInfo file)
        {
            FileInfo unencryptFile = null;
            bool isEncrypted = false;    //是否為加密檔
            //如果檔案不是Zip檔表示為加密過的檔案，因此要執行解密
            if (!ZipBox.isZip(file.FullName))
            {
                unencryptFile = new DesBox().decryptImportFile(file);
                isEncrypted = true;
            }

            //如果為加密檔，讀取檔案
            ApplyCase applyCase = null;
            if (isEncrypted == true)
            {
                applyCase = this.readApplyCaseFromFile(unencryptFile);

                // Both checks run on the decrypted copy, whose path became the case's SavedPath.
                // The first failing check throws, and no case is returned.
                new ZipBox().checkZipStruct(applyCase);
                this.checkDigest(applyCase);
            }
            else
            {
                //若檔案未加密則丟出exception
                throw new S050Exception(Message.Error_Zip_WrongFormat_S040, file.FullName, "檔案格式錯誤");
            }

            return applyCase;
        }

        /// <summary>
        /// 透過檔案路徑（含檔名）讀取送達卷
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public ApplyCase readApplyCaseFromFile(FileInfo file)
        {
            ZipBox zipBox = new ZipBox();
            XMLBox xmlBox = new XMLBox();
            //取得要讀取的檔案路徑
            System.String xmlFileBytesEntryName = zipBox.getXmlFileName(file.FullName);       //先決定XML檔名
            // The main XML entry must exist and be non-empty, or S050Exception is thrown with the
            // zip path.
            byte[] byteData = zipBox.getZipInsideFileBytes(file.FullName, xmlFileBytesEntryName);
            long packageSize = zipBox.getZipSize(file.FullName);
            if (byteData == null || byteData.Length == 0)
            {
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, file.FullName);
            }
            // For a main entry name n, the detail XML path is n[0..19) + "\XML\" + n[0..5) +
            // ".xml". n must therefore be at least 19 characters long, or Substring throws
            // ArgumentOutOfRangeException.
            byte[] dataBytesLarge = zipBox.getZipInsideFileBytes(file.FullName, xmlFileBytesEntryName.Substring(0, 19) + "\\XML\\" + xmlFileBytesEntryName.Substring(0, 5) + ".xml");
            if (dataBytesLarge == null || dataBytesLarge.Length == 0)
            {
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, file.FullName);
            }

            XmlDocument root = xmlBox.getDocument(byteData);
            String savePath = file.FullName;
            // Keeps the text after the last backslash. With no backslash, LastIndexOf gives -1 and
            // the whole path is kept.
            savePath = savePath.Substring(savePath.LastIndexOf("\\") + 1);
            ApplyCase applyCase4CONTENT443 = xmlBox.readApplyCase443(root, savePath);
            applyCase4CONTENT443.XmlZipPath = xmlFileBytesEntryName;
            applyCase4CONTENT443.SavedPath = file.FullName;
            applyCase4CONTENT443.FileName = file.Name;
            // Size is rounded up to whole kilobytes: 2049 bytes is 2 with remainder 1, shown as
            // "3KB"; 2048 bytes gives "2KB", and 0 gives "0KB".
            if (packageSize % 1024 > 0)
            {
                applyCase4CONTENT443.FileSize = (packageSize / 1024 + 1).ToString() + "KB";
            }
            else
            {
                applyCase4CONTENT443.FileSize = (packageSize / 1024).ToString() + "KB";
            }

            byteData = zipBox.getZipInsideFileBytes(file.FullName, ZipBox.S050_Syste_InfoXML_File_Path);
            // The system info XML is optional; a null result skips this step.
            if (byteData != null)
            {
                root = xmlBox.getDocument(byteData);
                xmlBox.readS050Xml(root, applyCase4CONTENT443);
            }
            XmlDocument document;
            try
            {
                document = xmlBox.getDocument(dataBytesLarge);
                // readAllXmlCase receives the case already filled from the main and system XML. If
                // the detail XML fails to parse, the error is only logged and the partly filled
                // case is still returned.
                applyCase4CONTENT443 = xmlBox.readAllXmlCase(document, xmlFileBytesEntryName.Substring(0, 5), applyCase4CONTENT443);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
            }
            

            return applyCase4CONTENT443;
        }

        /// <summary>
        /// 若送達卷由其他系統端取得，透過路基取得XML資料將其轉為送達卷 
        /// </summary>
        /// <param name="dataBytes"></param>
        /// <returns></returns>
        public ApplyCase readApplyCaseFromBytes(Byte[] dataBytes)
        {
            //根據檔案路徑讀取資料
            XMLBox xmlBox = new XMLBox();
            XmlDocument root = xmlBox.getDocument(dataBytes);
            ApplyCase applyCase = xmlBox.readApplyCase(root);
            return applyCase;
        }
        #endregion

        /// <summary>
        /// 檢查檔案Digest
        /// </summary>
        /// <param name="applyCase">送達卷</param>  
        public void checkDigest(ApplyCase applyCase)
        {
            ZipBox zipBox = new ZipBox();
            // A null Attachments list makes the loop run zero times. Attachments whose
            // OriginalPath contains the main XML entry name are skipped. Every other attachment is
            // hashed inside the zip at SavedPath and compared with its stored Digest by exact
            // string equality, and the first mismatch throws.
            for (int i = 0; applyCase.Attachments != null && i < applyCase.Attachments.Count; ++i)
            {
                AttachmentVO attachment = (AttachmentVO)applyCase.Attachments[i];
                if (attachment.OriginalPath.IndexOf(zipBox.getXmlFileName(applyCase.SavedPath)) < 0)
                {
                    string sha1 = zipBox.digestZipFile(applyCase.SavedPath, attachment.OriginalPath);
                    if (!sha1.Equals(attachment.Digest))
                    {
                        throw new S050Exception(Message.Error_Zip_WrongFormat_Digest);
                    }
                }
            }
        }

    
        #region 將詳閱確認重新存入檔案中

        /// <summary>
        /// 將詳閱確認重新存入檔案中
        /// </summary>       
        public void updateSingerInfo(ApplyCase applyCase)
        {
            ZipBox zipBox = new ZipBox();
            XMLBox xmlBox = new XMLBox();

            // Signer text on the case is refreshed before the XML is generated from it. The result
            // then replaces the main XML entry of the zip at SavedPath.
            applyCase.updateSignersString();
            XmlDocument document = xmlBox.updateApplyCase(applyCase);
            byte[] xmlBytes = xmlBox.getXmlBytes(document);



            zipBox.updateZip(applyCase.SavedPath, zipBox.getXmlFileName(applyCase.SavedPath), xmlBytes);

        }

        #endregion

        public void updateS050Info(ApplyCase applyCase)
        {
            ZipBox zipBox = new ZipBox();
            XMLBox xmlBox = new XMLBox();

            // Regenerates the system info XML from the case and writes it to the fixed S050 entry
            // path inside the same zip.
            XmlDocument document = xmlBox.genS050Xml(applyCase);
            byte[] xmlBytes = xmlBox.getXmlBytes(document);

            zipBox.updateZip(applyCase.SavedPath, ZipBox.S050_Syste_InfoXML_File_Path, xmlBytes);
        }

        #region 解壓縮再壓縮
        /// <summary>
        /// 解壓縮再壓縮
        /// </summary>
        /// <param name="file">案件路徑</param>
        /// <returns></returns>
        public string reZip(FileInfo file)
        {
            //新送達卷路徑
            string caseId = file.Name.Substring(0, file.Name.LastIndexOf("."));
            ZipBox zipBox = new ZipBox();
            string upDir = file.DirectoryName;
            zipBox.unzipFile(file.FullName, upDir + "\\unzip");
            zipBox.makeZip(upDir + "\\unzip\\" + caseId, upDir + "\\unzip\\" + caseId + ".ZIP");

            FileInfo dirx = new FileInfo(upDir + "\\unzip\\" + caseId);
            if (dirx.Exists)
            {
                dirx.Delete();
            }

            FileInfo dirx1 = new FileInfo(upDir + "\\unzip\\" + ZipBox.S050_Syste_InfoXML_File_Path);
            if (dirx1.Exists)
            {
                dirx1.Delete();
            }

            string reZipName = dirx.FullName + ".ZIP";
            return reZipName;
        }


        /// <summary>
        /// Removes a directory with all its contents, or a single file at that path, and does
        /// nothing when neither exists.
        /// </summary>
        private void delFolder(FileInfo scr_dir)
        {
            if (Directory.Exists(scr_dir.FullName))
            {
                Directory.Delete(scr_dir.FullName, true);
            }
            else if (File.Exists(scr_dir.FullName))
            {
                scr_dir.Delete();
            }
        }

        #endregion

        #region 匯出加密檔 && 阅读
        /// <summary>
        /// 匯出加密檔
        /// </summary>
        /// <param name="orgFile">原始檔案</param>
        /// <param name="toFile">目的檔案</param>
        public void exportEncrypt(FileInfo orgFile, String toFile)
        {
            DesBox desBox = new DesBox();
            // DesBox writes the encrypted form of orgFile to the path toFile.
            desBox.encryptToFile(orgFile, toFile);
        }

        #endregion

        #region 開啟 PDF
        /// <summary>
        /// 開啟 PDF
        /// </summary>
        public void openPdf(String filePath, String zipEntryPath)
        {
            ZipBox zipbox = new ZipBox();
            PdfBox pdfbox = new PdfBox();
            String pdfTempFileName = pdfbox.getPdfTempFileName(zipEntryPath);
            // edit */fullview70_audit.pdf -> *\fullview70_audit.pdf
            Byte[] pdfBytes = zipbox.getZipInsideFileBytes(filePath, zipEntryPath);

            // A missing or empty entry is retried once with forward slashes turned into
            // backslashes. If that also fails, S050Exception is raised with the zip path.
            if (pdfBytes == null || pdfBytes.Length == 0)
            {
                string downZipPath = zipEntryPath.Replace('/', '\\');
                pdfBytes = zipbox.getZipInsideFileBytes(filePath, downZipPath);
            }

            if (pdfBytes == null || pdfBytes.Length == 0)
            {
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath);
            }

            // The temp file, named by PdfBox from the entry path, is overwritten if it already
            // exists, and PdfBox then opens it.
            File.WriteAllBytes(pdfTempFileName, pdfBytes);

            pdfbox.openPdf(pdfTempFileName);
        }
        #endregion
    }
}
