/*
 * Builds temporary file names for PDFs taken out of zip entries and opens PDF files in a separate
 * process. openPdf rewrites the path, then either starts a process on the file itself or, when the
 * OS version string contains 98, asks SearchAcroPath for a reader executable and passes the path
 * to it as an argument. SearchAcroPath takes the reader location from the AcroPath property or,
 * failing that, scans C:/ recursively and stores what it finds through
 * ConstantLoader.updateProperty, so later runs skip the scan. Start failures are logged and
 * rethrown as S050Exception with the Error_Pdf_Open_Fail key.
 */
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using syvebex.s050.common.exception;
using syvebex.s050.common.util;

namespace syvebex.s050.common.util {
    /// <summary>
    /// Pdf檔客戶端存取對應的元件，此component須包括下列工能：<br/>
    /// 1.取得Pdf暫存檔名稱<br/>
    /// 2.開啟Pdf檔<br/>
    /// </summary>
    public class PdfBox {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>
        /// 取得Pdf暫存檔名稱
        /// </summary>
        /// <param name="zipEntryPath"></param>
        /// <returns></returns>
        public string getPdfTempFileName(string zipEntryPath) {
            // Takes the text between the last '/' and the last '.'; e.g. "doc/form/a1.pdf" gives
            // start 9 and length 2, so "a1". With no '/', LastIndexOf is -1 and the name starts at
            // 0; with no '.' after the last '/', the length is negative and Substring throws.
            string fileName =
                zipEntryPath.Substring(zipEntryPath.LastIndexOf('/') + 1,
                    zipEntryPath.LastIndexOf('.') - (zipEntryPath.LastIndexOf('/') + 1));
            // The DateTime.Now timestamp keeps names made from the same entry apart, and the
            // result is placed under the TempFolder property, joined with '/'.
            fileName = fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssSSS") + ".pdf";
            fileName = ConstantLoader.getProperty(ConstantLoader.TempFolder) + "/" + fileName;
            return fileName;
        }

        /// <summary>
        /// 開啟Pdf檔
        /// </summary>
        /// <param name="filePath"></param>
        public void openPdf(string filePath) {
            String pdfFile = filePath;
            // Drops a leading .\ so that ".\tmp\a b.pdf" becomes "tmp\a b.pdf" before quoting.
            if (pdfFile.StartsWith(".\\")) {
                pdfFile = pdfFile.Substring(2);
            }
            // 處理，* ( ) 開 頭 空 白， 如果沒用文字包住會導致無法開啟
            pdfFile = pdfFile.Replace("\\(", "\"(\"");   //\(
            pdfFile = pdfFile.Replace("\\)", "\")\"");   //\)
            // Each space becomes a quoted space, so tmp\a b.pdf turns into tmp\a" "b.pdf for use
            // as a command-line argument.
            pdfFile = pdfFile.Replace(" ", "\" \"");     //空白


            string os = getOS();
            if (os.Equals("98")) {
                openPdf98(pdfFile);
                return;
            }

            // The rewritten pdfFile goes only to the 98 branch and into the exception text; this
            // branch starts the process with the unmodified filePath as FileName.
            try {
                using (var myProcess = new Process()) {
                    var myProcessStartInfo = new ProcessStartInfo();
                    myProcessStartInfo.FileName = filePath;
                    myProcess.StartInfo = myProcessStartInfo;
                    myProcess.Start();
                }
            } catch (Exception e) {
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_Pdf_Open_Fail, pdfFile, e);
            }
        }




        private void openPdf98(string filePath) {
            SearchAcroPath searchAcroPath = new SearchAcroPath();
            searchAcroPath.run();
            string searchResult = searchAcroPath.getSearchResult();

            // A null result means neither the configuration nor the disk scan gave a reader to
            // start.
            if (searchResult == null) {
                throw new S050Exception(Message.Error_Pdf_Open_Fail);
            }

            string[] cmdarray = new string[2];
            cmdarray[0] = "\"" + searchResult + "\"";
            cmdarray[1] = filePath;
            try {
                using (var myProcess = new Process()) {
                    var myProcessStartInfo = new ProcessStartInfo();
                    myProcessStartInfo.FileName = searchResult;
                    // The reader path is the executable and the quoted file path is its argument.
                    myProcessStartInfo.Arguments = filePath;
                    myProcess.StartInfo = myProcessStartInfo;
                    myProcess.Start();
                }

            } catch (Exception e) {
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_Pdf_Open_Fail, filePath, e);
            }
        }

        /// <summary>
        /// Returns the first of these substrings found in Environment.OSVersion.VersionString,
        /// checked in this order; only the 98 result changes what openPdf does.
        /// </summary>
        private static string getOS() {
            string os = Environment.OSVersion.VersionString;
            if (os.IndexOf("98") >= 0) {
                return "98";
            }
            if (os.IndexOf("NT") >= 0) {
                return "NT";
            }
            if (os.IndexOf("XP") >= 0) {
                return "XP";
            }
            if (os.IndexOf("2000") >= 0) {
                return "2000";
            }
            return "WINDOWS";
               
        }
    }

    public class SearchAcroPath {
        #region Fileds
        private static readonly string pathHeader = "C:/";
        private static readonly string name1 = "AcroRd32.exe";
        private static readonly string name2 = "Acrobat.exe";
        private string searchResult = null;
        #endregion

        #region Method

        public string getSearchResult() {
            return searchResult;
        }

        /// <summary>
        /// A non-empty AcroPath property wins without checking that the file exists; otherwise the
        /// scan result, if any, is written back so the next call takes the first branch.
        /// </summary>
        public void run() {
            string acroPath = ConstantLoader.getProperty(ConstantLoader.AcroPath);
            if (!string.IsNullOrEmpty(acroPath)) {
                searchResult = acroPath;
                return;
            }

            FileInfo id = new FileInfo(pathHeader);
            this.search(id);
            if (searchResult != null) {
                ConstantLoader.updateProperty(ConstantLoader.AcroPath, searchResult);
            }

        }

        #endregion

        /// <summary>
        /// A depth-first walk that stops at the first file named AcroRd32.exe or Acrobat.exe,
        /// compared ignoring case, and in each directory checks files before subdirectories. The
        /// early return keeps later siblings from being visited once a match is set. Access errors
        /// from Directory.GetFiles or GetDirectories are not caught here and reach the caller of
        /// run.
        /// </summary>
        private void search(FileInfo file) {
            if (searchResult != null) {
                return;
            }

            if (file.Name.Equals(name1, StringComparison.CurrentCultureIgnoreCase) ||
                file.Name.Equals(name2, StringComparison.CurrentCultureIgnoreCase)) {
                searchResult = file.FullName;
                return;
            }

            if (Directory.Exists(file.FullName)) {
                string[] files = Directory.GetFiles(file.FullName);
                int i;
                for (i = 0; i < files.Length; i++) {
                    this.search(new FileInfo(files[i]));
                }

                string[] dirs = Directory.GetDirectories(file.FullName);
                for (i = 0; i < dirs.Length; i++) {
                    this.search(new FileInfo(dirs[i]));
                }
            }

        }
    }
}
