/*
 * Creates and extracts ZIP archives with SharpZipLib, plus one helper that joins split files.
 * UnZip restores a whole archive under a target folder, while UnZipFile writes only the first
 * entry to a chosen path. Zip2Dir, Zip and ZipFiles each build an archive. Zip passes files
 * through ExportAddToZip and then CreateZipItem, which share a caller-owned Crc32 and output
 * stream that Zip finishes and closes afterwards. GetAllDirectory and GetAllDirectoryFiles collect
 * paths into an ArrayList for these methods. Errors during Zip are logged and shown in a dialog
 * unless batch mode is on; the other methods let them reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Checksum;
using System.Security.Cryptography;
using log4net;

namespace DalvaTec.Service
{
    public class ZipLib
    {
        /// <summary>
        /// Written only by the error handlers in Zip and ExportAddToZip.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");
        /// <summary>
        /// The class has only static members, so it is never instantiated.
        /// </summary>
        private ZipLib()
        {
        }

        /// <summary>
        /// 解壓縮(UnZip)檔案
        /// </summary>
        /// <param name="ZipFileName">要解壓縮的檔名(完整路徑)</param>
        /// <param name="UnzipDirectory">存放路徑</param>
        /// <param name="Password">密碼(須與壓縮時一致)</param>
        public static void UnZip(string ZipFileName, string UnzipDirectory, string Password)
        {
            // Declared outside the try so the finally block can close whichever streams were
            // opened.
            ZipInputStream ObjZipStream = null;
            FileStream ObjFileStream = null;

            try
            {
                ObjZipStream = new ZipInputStream(File.OpenRead(ZipFileName));

                // An empty string means no password. Any other value, null included, is assigned
                // to the stream.
                if (Password != "")
                {
                    ObjZipStream.Password = Password;
                }

                ZipEntry ZipEnt = null;
                // GetNextEntry returns null after the last entry, which ends the loop; an empty
                // archive writes nothing.
                do
                {
                    ZipEnt = null;
                    ZipEnt = ObjZipStream.GetNextEntry();

                    if (ZipEnt != null)
                    {
                        string directoryName = Path.GetDirectoryName(ZipEnt.Name);
                        String fileName = Path.GetFileName(ZipEnt.Name);
                        // The entry's folder is created first. An entry whose name ends in a
                        // separator has an empty file name, so it produces only that folder.
                        string entryDirectory = GetEntryPath(UnzipDirectory, directoryName);
                        if (!Directory.Exists(entryDirectory))
                        {
                            Directory.CreateDirectory(entryDirectory);
                        }

                        if (fileName != String.Empty)
                        {
                            // GetEntryPath throws an IOException when the entry resolves outside
                            // UnzipDirectory, which stops the extraction at that entry.
                            ObjFileStream = File.Create(GetEntryPath(UnzipDirectory, ZipEnt.Name));
                            byte[] data = new byte[3072];
                            int size;

                            // Read returns the current entry's data only, in blocks of up to 3072
                            // bytes, and returns 0 at the end of that entry.
                            while ((size = ObjZipStream.Read(data, 0, data.Length)) > 0)
                            {
                                ObjFileStream.Write(data, 0, size);
                            }

                            ObjFileStream.Close();
                        }
                    }
                }
                while (ZipEnt != null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Each close has its own try, so a failure closing the zip stream does not skip
                // closing the file stream. Close errors are ignored.
                try
                {
                    if (ObjZipStream != null)
                        ObjZipStream.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    if (ObjFileStream != null)
                        ObjFileStream.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 壓縮Zip2Dir
        /// </summary>
        /// <param name="ZipDir">要進行壓縮的目錄名稱，如：D:\\123或是要壓縮的檔案(如:D:\\p.zip)</param>
        /// <param name="ZipFileName">壓縮後的檔名</param>
        /// <param name="nCompressionLevel">壓縮層度:0-9</param>
        /// <param name="Password">壓縮密碼</param>
        public static void Zip2Dir(string ZipDir, string ZipFileName, int nCompressionLevel, string Password)
        {
            // A path to an existing file produces a one-entry archive. Any other path is treated
            // as a directory.
            if (File.Exists(ZipDir))
            {
                Crc32 objCrc32 = new Crc32();
                ZipOutputStream oZipStream = new ZipOutputStream(File.Create(ZipFileName));
                oZipStream.SetLevel(nCompressionLevel);
                if (Password != "")
                {
                    oZipStream.Password = Password;
                }

                String strEntryName = "";
                byte[] bt = System.IO.File.ReadAllBytes(ZipDir);
                // The entry name is the text after the last backslash, e.g. D:\p.zip gives p.zip.
                // The whole file is read into memory first so its size and CRC can be set before
                // PutNextEntry.
                strEntryName = ZipDir.Substring(ZipDir.LastIndexOf("\\") + 1);
                ZipEntry oZipEntry = new ZipEntry(strEntryName);
                oZipEntry.DateTime = DateTime.Now;
                oZipEntry.Size = bt.Length;

                objCrc32.Reset();
                objCrc32.Update(bt);
                oZipEntry.Crc = objCrc32.Value;

                oZipStream.PutNextEntry(oZipEntry);
                oZipStream.Write(bt, 0, bt.Length);
                oZipStream.Finish();
                oZipStream.Close();
            }
            else
            {
                DirectoryInfo ParentDic = new DirectoryInfo(ZipDir);
                ArrayList alstDirectory = new ArrayList();
                // GetAllDirectory lists ZipDir itself followed by every subfolder, depth first.
                // Folders with no files add no entries.
                GetAllDirectory(ZipDir, ref alstDirectory);

                Crc32 objCrc32 = new Crc32();
                ZipOutputStream oZipStream = null;

                oZipStream = new ZipOutputStream(File.Create(ZipFileName));
                oZipStream.SetLevel(nCompressionLevel);
                if (Password != "")
                {
                    oZipStream.Password = Password;
                }
                string strEntryName = "";
                foreach (string strDirectory in alstDirectory)
                {
                    string[] astrFileNames = Directory.GetFiles(strDirectory);
                    foreach (string astrFileName in astrFileNames)
                    {
                        strEntryName = astrFileName;

                        FileStream oFileStream = File.OpenRead(strEntryName);
                        byte[] bt = new byte[oFileStream.Length];
                        oFileStream.Read(bt, 0, bt.Length);

                        // Entry names are made relative to the parent of ZipDir, so the top folder
                        // name is kept. Example: ZipDir D:\data\123 and file D:\data\123\x.txt
                        // give \123\x.txt, and the leading backslash is then removed to leave
                        // 123\x.txt.
                        strEntryName = strEntryName.Replace(ParentDic.Parent.FullName, "");
                        if (strEntryName.IndexOf("\\") == 0)
                            strEntryName = strEntryName.Remove(0, 1);

                        ZipEntry oZipEntry = new ZipEntry(strEntryName);
                        oZipEntry.DateTime = DateTime.Now;
                        oZipEntry.Size = oFileStream.Length;

                        oFileStream.Close();

                        objCrc32.Reset();
                        objCrc32.Update(bt);
                        oZipEntry.Crc = objCrc32.Value;

                        oZipStream.PutNextEntry(oZipEntry);
                        oZipStream.Write(bt, 0, bt.Length);
                    }
                }
                oZipStream.Finish();
                oZipStream.Close();
            }
        }

        /// <summary>
        /// 壓縮Folder and File
        /// </summary>
        /// <param name="ZipPath">要進行壓縮的絕對路徑，如：D:\\123 or D:\123\</param>
        /// <param name="ZipFileName">壓縮後的檔名</param>
        /// <param name="nCompressionLevel">壓縮層度:0-9</param>
        /// <param name="Password">壓縮密碼</param>
        public static void Zip(string ZipPath, string ZipFileName, int nCompressionLevel, string Password)
        {
            Crc32 objCrc32 = new Crc32();
            ZipOutputStream oZipStream = null;

            // The archive file is created before the branch, so it exists even if every entry then
            // fails.
            oZipStream = new ZipOutputStream(File.Create(ZipFileName));
            oZipStream.SetLevel(nCompressionLevel);
            if (File.Exists(ZipPath))
            {
                try
                {
                    if (Password != "")
                    {
                        oZipStream.Password = Password;
                    }

                    string[] astrFileNames = null;
                    // A null file list tells ExportAddToZip to add the file named by ZipPath
                    // together with a companion of the same name ending in .xml.
                    ExportAddToZip(Password, ZipPath, astrFileNames, objCrc32, oZipStream);
                }
                catch (System.Exception ex)
                {
                    // The archive is still finished and closed below, keeping whatever entries
                    // were written before the error.
                    _logger.Error(string.Format($"發生錯誤。 錯誤訊息：{ex.Message}，壓縮失敗!!\n{ex.StackTrace}"));
                    if (!DalvaTec.Validator.Case045.Global.GetisBatch()) MessageBox.Show("發生錯誤。 錯誤訊息：" + ex.Message + "\n壓縮失敗!!");
                }
            }
            else
            {
                ArrayList alstDirectory = new ArrayList();
                GetAllDirectory(ZipPath, ref alstDirectory);

                if (Password != "")
                {
                    oZipStream.Password = Password;
                }

                string[] astrFileNames = null;
                foreach (string strDirectory in alstDirectory)
                {
                    astrFileNames = Directory.GetFiles(strDirectory);
                    // Each folder's files are passed as full paths, and ExportAddToZip turns them
                    // into names relative to ZipPath.
                    ExportAddToZip(Password, ZipPath, astrFileNames, objCrc32, oZipStream);
                }
            }
            oZipStream.Finish();
            oZipStream.Close();
        }

        private static void ExportAddToZip(string Password, string ZipPath, string[] astrFileNames, Crc32 objCrc32, ZipOutputStream strmZipOutputStream)
        {
            string zippath;
            // Both slash styles are turned into one marker so that Regex.Split can cut the path
            // into segments. Example: D:\a\b\c.zip gives D:, a, b, c.zip, with t = 4, s = c.zip
            // and s1 = c.xml.
            zippath = ZipPath.Replace(@"\", "&#092;").Replace("/", "&#092;");
            string[] tmpStirng = Regex.Split(zippath, "&#092;");
            int t = tmpStirng.Length;
            string s = tmpStirng[t - 1].ToString();
            string s1 = s.Replace(".zip", ".xml");
            FileStream oFileStream;
            List<string> files = new List<string>();

            if (astrFileNames == null)
            {
                files.Add(s);
                files.Add(s1);
            }
            else
            {
                foreach (string asfile in astrFileNames)
                    files.Add(asfile);
            }
            foreach (string file in files)
            {
                string strFile = file;
                // The value is decrypted again for every file.
                string strDecrypt = RSAKeys.Decrypt(Base.KeyRSA_Pri);

                // When the password equals that decrypted value, the file is opened as
                // tmpStirng[t-3]\tmpStirng[t-2]\name, a path built from the two segments before
                // the last and resolved against the current directory. In the example that is
                // a\b\c.zip.
                if (Password == strDecrypt)
                {
                    oFileStream = File.OpenRead(string.Format("{0}\\{1}\\{2}", tmpStirng[t - 3], tmpStirng[t - 2], strFile));
                }
                else
                {
                    // Otherwise a null list opens the companions beside ZipPath, D:\a\b\c.zip and
                    // D:\a\b\c.xml in the example, and a directory list opens each full path as
                    // given. Opening happens outside the try below, so open errors reach the
                    // caller.
                    oFileStream = File.OpenRead(astrFileNames == null ? ZipPath.Remove(ZipPath.Length - s.Length) + strFile : strFile);
                }

                try
                {
                    // Example: ZipPath D:\123 and file D:\123\sub\a.txt give \sub\a.txt, and the
                    // leading backslash is then removed. A bare name from the null-list case
                    // passes through unchanged.
                    strFile = strFile.Replace(ZipPath, "");
                    if (strFile.IndexOf("\\") == 0)
                        strFile = strFile.Remove(0, 1);

                    CreateZipItem(strFile, oFileStream, objCrc32, strmZipOutputStream);
                }
                catch (Exception ex)
                {
                    // A per-file failure is reported and the loop moves on to the next file.
                    _logger.Error(string.Format($"發生錯誤。 錯誤訊息：{ex.Message}，壓縮失敗!!\n{ex.StackTrace}"));
                    if (!DalvaTec.Validator.Case045.Global.GetisBatch()) MessageBox.Show("發生錯誤。 錯誤訊息：" + ex.Message + "\n" + strFile + "壓縮失敗!!", "發生錯誤!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private static void CreateZipItem(String strFile, FileStream strmFile,
            Crc32 objCrc32, ZipOutputStream strmZipOutputStream)
        {
            ZipEntry oZipItem;
            oZipItem = new ZipEntry(strFile);
            oZipItem.DateTime = DateTime.Now;
            // A null stream returns before PutNextEntry, so no entry is written for it.
            if (strmFile is null)
                return;
            oZipItem.Size = strmFile.Length;
            objCrc32.Reset();
            // The entry is opened with its size taken from the file length. The data then streams
            // in 3 KB blocks, and the CRC is updated over exactly the bytes read from each block.
            strmZipOutputStream.PutNextEntry(oZipItem);

            const int intBufferSize = 3 * 1024;
            byte[] arrbytBuffer = new byte[intBufferSize];
            int intSizRead = 0;

            while ((intSizRead = strmFile.Read(arrbytBuffer, 0, arrbytBuffer.Length)) > 0)
            {
                objCrc32.Update(new ArraySegment<byte>(arrbytBuffer, 0, intSizRead));
                strmZipOutputStream.Write(arrbytBuffer, 0, intSizRead);
            }
            // The method closes the source stream it was given, so callers must not use it
            // afterwards.
            strmFile.Close();
            oZipItem.Crc = objCrc32.Value;
            GC.Collect();
        }

        public static void Merge(string zippath, FileStream streamWriter)
        {
            ArrayList zippaths = new ArrayList();

            // Only files directly in zippath are taken. Subfolders are ignored.
            GetAllDirectoryFiles(zippath, ref zippaths);
            zippaths.Sort(StringComparer.Ordinal); // the parts in name order (Windows lists them so; Mono does not)
            MemoryStream allzipStream = new MemoryStream();
            FileStream filestream;

            // Each part is appended byte for byte, so the output is the plain concatenation of the
            // parts in that order.
            foreach (string inputFilePath in zippaths)
            {
                filestream = new FileStream(inputFilePath, FileMode.Open, FileAccess.ReadWrite);
                filestream.CopyTo(streamWriter);
                filestream.Close();
            }

            // The caller's stream is closed here once the parts are written.
            streamWriter.Close();
        }

        private static string GetEntryPath(string baseDirectory, string entryName)
        {
            // The trailing separator keeps a sibling folder from passing the prefix test, so
            // D:\out2 does not match the root D:\out\. Example: base D:\out and entry ..\x.txt
            // resolve to D:\x.txt, which fails the test and throws. An empty entry name resolves
            // to the root itself and passes.
            string root = Path.GetFullPath(baseDirectory + "\\");
            string target = Path.GetFullPath(baseDirectory + "\\" + entryName);
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Zip entry path is outside the target directory: " + entryName);
            return target;
        }

        private static void GetAllDirectoryFiles(string strDirectory, ref ArrayList alstDirectory)
        {
            // Results are appended to the caller's list, so repeated calls add to it.
            string[] strFolders = Directory.GetFiles(strDirectory);
            if (strFolders.Length != 0)
            {
                foreach (string strFolder in strFolders)
                {
                    alstDirectory.Add(strFolder);
                }
            }
        }

        private static void GetAllDirectory(string strDirectory, ref ArrayList alstDirectory)
        {
            string[] strFolders = Directory.GetDirectories(strDirectory);
            // The folder is added before its children, which gives a pre-order list with the
            // starting folder first.
            alstDirectory.Add(strDirectory);
            if (strFolders.Length != 0)
            {
                foreach (string strFolder in strFolders)
                {
                    GetAllDirectory(strFolder, ref alstDirectory);
                }
            }
        }

        /// <summary>
        /// 壓縮檔案
        /// </summary>
        /// <param name="FileToZip">要壓縮的檔案路徑</param>
        /// <param name="ZipedFile">壓縮後的檔名</param>
        public static void ZipFiles(string[] FileToZip, string ZipedFile)
        {
            string[] filenames = FileToZip;

            Crc32 objCrc32 = new Crc32();
            ZipOutputStream s = new ZipOutputStream(File.Create(ZipedFile));
            
            // Level 0 stores the files without compression.
            s.SetLevel(0); //壓縮等級 0-9 (9等級最高壓縮)
            try
            {
                foreach (string file in filenames)
                {
                    FileStream fs = File.OpenRead(file);
                    FileInfo fi = new FileInfo(file);
                    // buffer size is to the size of the file
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    // Only the file name is kept, so folder structure is flattened into the
                    // archive root.
                    ZipEntry entry = new ZipEntry(fi.Name);
                    entry.DateTime = DateTime.Now;
                    entry.Size = fs.Length;
                    fs.Close();
                    objCrc32.Reset();
                    objCrc32.Update(buffer);
                    entry.Crc = objCrc32.Value;
                    s.PutNextEntry(entry);
                    s.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Finish and close run even when a file fails, so the archive holds the entries
                // written before the error, and the exception is rethrown.
                s.Finish();
                s.Dispose();
                s.Close();
            }
        }

        /// <summary>
        /// 解壓縮指定的zip檔案
        /// </summary>
        /// <param name="ZipFileName">要解壓縮的zip檔名(完整路徑)</param>
        /// <param name="UnzipPath">解壓縮後的檔名(完整路徑)</param>
        /// <param name="Password">解壓縮檔案密碼</param>
        public static void UnZipFile(string ZipFileName, string UnzipPath, string Password)
        {
            ZipInputStream ObjZipStream = null;
            FileStream ObjFileStream = null;

            try
            {
                ObjZipStream = new ZipInputStream(File.OpenRead(ZipFileName));

                if (Password != "")
                {
                    ObjZipStream.Password = Password;
                }

                ZipEntry ZipEnt = null;
                ZipEnt = null;
                // Only the first entry is read; any later entries are ignored.
                ZipEnt = ObjZipStream.GetNextEntry();

                if (ZipEnt != null)
                {
                    string directoryName = Path.GetDirectoryName(ZipEnt.Name);
                    String fileName = Path.GetFileName(ZipEnt.Name);

                    // The entry's own name is not used for output, and its data goes to UnzipPath.
                    // When the first entry is a folder, nothing is written.
                    if (fileName != String.Empty)
                    {
                        ObjFileStream = File.Create(UnzipPath);
                        byte[] data = new byte[3072];
                        int size;
                        while ((size = ObjZipStream.Read(data, 0, data.Length)) > 0)
                        {
                            ObjFileStream.Write(data, 0, size);
                        }
                        ObjFileStream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    if (ObjZipStream != null)
                        ObjZipStream.Close();
                }
                catch (Exception)
                {
                }
                try
                {
                    if (ObjFileStream != null)
                        ObjFileStream.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Unzips a fixed sample archive with no password.
        /// </summary>
        static void Main(string[] args)
        {
            UnZip(@"D:\TBKP\test.zip", "D:\\TBKP\\test123", "");
        }

    }
}
