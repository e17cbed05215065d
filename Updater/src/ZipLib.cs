/*
 * Packs files into ZIP archives and unpacks them with SharpZipLib, optionally under a password,
 * where an empty string means none. UnZip walks the archive entry by entry. It checks each name
 * with EnsureWithinDirectory, then creates the entry's folders and streams its contents out in
 * 4096-byte blocks. Zip takes either a single file, stored under its bare name, or a directory,
 * which GetAllDirectory expands into every nested folder so that each file is stored under its
 * path relative to the root. ZipFiles stores a list of files uncompressed under their bare names,
 * and every writer sets an entry's size and CRC-32 before adding it.
 */
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.IO;

namespace Updater
{
    class ZipLib
    {
        /// <summary>
        /// Private so the class is used only through its static methods.
        /// </summary>
        private ZipLib()
        { }

        /// <summary>
        /// 解壓縮ZIP檔 (By SharpLibZip)
        /// </summary>
        /// <param name="ZipFileName">ZIP檔路徑</param>
        /// <param name="UnzipDirectory">解壓縮目錄</param>
        /// <param name="Password">密碼</param>
        public static void UnZip(string ZipFileName, string UnzipDirectory, string Password)
        {
            ZipInputStream zipinstream = null;
            FileStream streamwriter = null;
            try
            {
                zipinstream = new ZipInputStream(File.OpenRead(ZipFileName));

                // Only a non-empty password is set on the stream; with "" the archive is read as
                // unencrypted.
                if (Password != "")
                {
                    zipinstream.Password = Password;
                }

                ZipEntry ent = null;

                do
                {
                    ent = null;
                    // GetNextEntry returns null after the last entry, which ends the do-while.
                    ent = zipinstream.GetNextEntry();

                    if (ent != null)
                    {
                        // Runs before any folder or file is created, so an entry that resolves
                        // outside the target throws before anything is written for it.
                        EnsureWithinDirectory(UnzipDirectory, ent.Name);
                        string directoryName = Path.GetDirectoryName(ent.Name);
                        string fileName = Path.GetFileName(ent.Name);

                        // For an entry with no folder part, GetDirectoryName gives "" and this
                        // checks the target directory itself.
                        if (!Directory.Exists(UnzipDirectory + "\\" + directoryName))
                        {
                            Directory.CreateDirectory(UnzipDirectory + "\\" + directoryName);
                        }

                        // Folder entries such as "docs/" have an empty file name, so only their
                        // directory is created.
                        if (fileName != String.Empty)
                        {
                            // Each file entry gets its own File.Create; streamwriter holds only
                            // the latest one, which the finally block closes if the loop stops
                            // partway through an entry.
                            streamwriter = File.Create(UnzipDirectory + "\\" + ent.Name);

                            byte[] data = new byte[4096];
                            int size = data.Length;

                            // Read returns 0 at the end of the current entry; the last Write then
                            // writes nothing and the loop ends.
                            while (size > 0)
                            {
                                size = zipinstream.Read(data, 0, data.Length);
                                streamwriter.Write(data, 0, size);
                            }

                            streamwriter.Close();
                        }
                    }
                } while (ent != null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Each close sits in its own try, so a failure closing the input stream still lets
                // the last output file be closed.
                try
                {
                    if (zipinstream != null)
                    {
                        zipinstream.Close();
                    }
                }
                catch (Exception)
                { }
                try
                {
                    if (streamwriter != null)
                    {
                        streamwriter.Close();
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// 確認壓縮檔內的項目路徑位於解壓縮目錄之內
        /// </summary>
        private static void EnsureWithinDirectory(string UnzipDirectory, string entryName)
        {
            // The trailing separator makes the prefix test exact. With target "C:\out", entry
            // "..\x" resolves to "C:\x" and entry "..\out2\y" resolves to "C:\out2\y"; neither
            // starts with "C:\out\", so both throw.
            string basePath = Path.GetFullPath(UnzipDirectory + "\\");
            string fullPath = Path.GetFullPath(UnzipDirectory + "\\" + entryName);
            // Ignoring case lets a differently cased spelling of the same target directory pass
            // the check.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Zip entry is outside the target directory: " + entryName);
            }
        }

        /// <summary>
        /// 壓縮檔案或目錄(簡單壓縮方式) (By ICSharpCode.SharpZipLib)
        /// </summary>
        /// <param name="ZipPath">欲壓縮的檔案或目錄路徑，若為目錄在最後一定要加上「\」符號</param>
        /// <param name="ZipFileName">將欲檔案或目錄壓縮成指定檔案，檔名意義同ZipPath</param>
        public static void Zip(string ZipPath, string ZipFileName, int nCompressionLevel, string Password)
        {
            // Any path that is not an existing file goes to the directory branch.
            if (File.Exists(ZipPath))
            {
                ///預計壓縮一個檔案
                Crc32 crc = new Crc32();
                ZipOutputStream ZipOutStream = new ZipOutputStream(File.Create(ZipFileName));
                ZipOutStream.SetLevel(nCompressionLevel);   //「9」代表壓縮率最高，若「0」則為最低(不壓縮)

                if (Password != "")
                {
                    ZipOutStream.Password = Password;
                }
                string fileName = "";

                byte[] data = File.ReadAllBytes(ZipPath);
                //取得欲壓縮檔案檔名(扣除路徑部分)
                fileName = ZipPath.Substring(ZipPath.LastIndexOf("\\") + 1);
                // With no backslash in ZipPath, LastIndexOf gives -1 and the whole path becomes
                // the entry name.
                ZipEntry ChildEntry = new ZipEntry(fileName);

                ChildEntry.DateTime = System.DateTime.Now;
                ChildEntry.Size = data.Length;

                crc.Reset();
                crc.Update(data);

                // Size and CRC are both known from the full buffer, so they are set on the entry
                // before PutNextEntry writes its header.
                ChildEntry.Crc = crc.Value;
                ZipOutStream.PutNextEntry(ChildEntry);
                ZipOutStream.Write(data, 0, data.Length);
                ZipOutStream.Finish();
                ZipOutStream.Close();
            }
            else
            {
                // GetAllDirectory lists ZipPath first and then its subfolders depth-first; folders
                // holding no files add no entries.
                ArrayList directory = new ArrayList();
                GetAllDirectory(ZipPath, ref directory);
                Crc32 crc = new Crc32();

                ZipOutputStream ZipOutStream = null;

                ZipOutStream = new ZipOutputStream(File.Create(ZipFileName));
                ZipOutStream.SetLevel(nCompressionLevel);    //「9」代表壓縮率最高，若「0」則為最低(不壓縮)

                if (Password != "")
                {
                    ZipOutStream.Password = Password;
                }

                string fileName = "";

                foreach (string directoryName in directory)
                {
                    string[] fileNames = Directory.GetFiles(directoryName);
                    foreach (string af in fileNames)
                    {
                        fileName = af;

                        //讀入檔案至FileStream後，以Read將檔案內容依序寫入至Byte陣列中
                        FileStream fileSm = File.OpenRead(fileName);
                        // The whole file is read into memory so its size and CRC are known before
                        // the entry is added.
                        byte[] data = new byte[fileSm.Length];
                        fileSm.Read(data, 0, data.Length);

                        //去除路徑參考，再將檔名指定給ZipEntry
                        fileName = fileName.Replace(ZipPath, "");
                        // Removing ZipPath leaves a path relative to it. "C:\src\sub\a.txt" gives
                        // "sub\a.txt" whether ZipPath is "C:\src\" or "C:\src", because here the
                        // leading "\" is dropped.
                        if (fileName.IndexOf("\\") == 0)
                        {
                            fileName = fileName.Remove(0, 1);
                        }
                        ZipEntry myZipEntry = new ZipEntry(fileName);

                        //設定ZipEntry的日期與檔案大小。
                        myZipEntry.DateTime = System.DateTime.Now;
                        myZipEntry.Size = fileSm.Length;
                        fileSm.Close();

                        //計算來源檔案的Crc32值，用來檢查檔案是否被異動過
                        crc.Reset();
                        crc.Update(data);

                        myZipEntry.Crc = crc.Value;
                        ZipOutStream.PutNextEntry(myZipEntry);
                        ZipOutStream.Write(data, 0, data.Length);
                    }
                }
                ZipOutStream.Finish();
                ZipOutStream.Close();
            }

        }

        /// <summary>
        /// 遞迴取得檔案或目錄清單
        /// </summary>
        /// <param name="strDirectory">檔案或目錄路徑</param>
        /// <param name="alstDirectory">ArrayList</param>
        private static void GetAllDirectory(string strDirectory, ref ArrayList alstDirectory)
        {
            string[] subdirs = Directory.GetDirectories(strDirectory);

            // The folder is added before its subfolders are visited, so a parent always precedes
            // its children in the list.
            alstDirectory.Add(strDirectory);

            if (subdirs.Length != 0)
            {
                foreach (string d in subdirs)
                {
                    GetAllDirectory(d, ref alstDirectory);
                }
            }
        }


        /// <summary>
        /// 將檔案陣列壓縮成ZIP檔(不包含資料夾)
        /// </summary>
        /// <param name="FileToZip">要壓縮的檔案陣列 除最後一個引數外</param>
        /// <param name="ZipedFile">壓縮後的ZIP檔名</param>
        public static void ZipFiles(string[] FileToZip, string ZipedFile)
        {
            string[] fileName = FileToZip;

            Crc32 crc = new Crc32();
            ZipOutputStream s = new ZipOutputStream(File.Create(ZipedFile));
            // Level 0 stores the files without compression.
            s.SetLevel(0);

            try
            {
                foreach (string file in fileName)
                {
                    //打開壓縮檔
                    FileStream fs = File.OpenRead(file);
                    FileInfo fi = new FileInfo(file);
                    // Length - 1 + 1 equals the file length, so the buffer holds the whole file.
                    byte[] buffer = new byte[fs.Length - 1 + 1];
                    fs.Read(buffer, 0, buffer.Length);

                    // Only the bare file name is kept, so same-named files from different folders
                    // get the same entry name.
                    ZipEntry entry = new ZipEntry(fi.Name);

                    entry.DateTime = DateTime.Now;

                    entry.Size = fs.Length;
                    fs.Close();

                    crc.Reset();
                    crc.Update(buffer);

                    entry.Crc = crc.Value;

                    s.PutNextEntry(entry);

                    s.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs even when reading a file fails, so the archive is finished with the entries
                // written so far before the stream is released.
                s.Finish();
                s.Dispose();
                s.Close();
            }
        }
    }
}
