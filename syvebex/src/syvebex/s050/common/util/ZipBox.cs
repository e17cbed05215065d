/*
 * Validates, reads, rewrites, fingerprints, builds and extracts ZIP archives for an apply case,
 * using SharpZipLib streaming readers and writers over files on disk. Most methods open a fresh
 * ZipInputStream, walk the entries in archive order until a name matches, and close the stream in
 * a finally block. Failures are logged as stack traces and rethrown as S050Exception with a
 * Message code and the file path. Calls share no state beyond the logger and the buffer size, so
 * each method stands on its own. Extraction sends every entry path through getEntryTargetPath,
 * which rejects any path that resolves outside the target directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using log4net;
using ICSharpCode.SharpZipLib.Zip;
using syvebex.s050.common.vo;
using syvebex.s050.common.exception;

/// <summary>
/// 處理ZipFile的包裝工具
/// </summary>
namespace syvebex.s050.common.util
{
    /// <summary>
    /// 處理ZipFile的包裝工具
    /// </summary>
    public class ZipBox
    {
        /// <summary>
        /// Every method uses this logger; catch blocks log only e.StackTrace before they wrap,
        /// rethrow or swallow the exception.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>
        /// Chunk size of 10240 bytes for every copy loop between zip streams, memory streams and
        /// files; it limits memory per read, not the size of an entry.
        /// </summary>
        private static readonly int BUFFER_SIZE = 1024 * 10;
        public static readonly String S050_Syste_InfoXML_File_Path = "s050_ApplyCase_Info.xml";

        /// <summary>
        /// 檢查壓縮檔結構是否競符合 
        /// List.S040
        /// ApplyCase.xml
        /// Attachment
        /// </summary>
        public void checkZipStruct(ApplyCase applyCase)
        {
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(applyCase.SavedPath));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, applyCase.SavedPath, e);
            }

            // Holds the names of file entries with backslashes turned into slashes, so attachment
            // paths written with either separator are compared in one form.
            ArrayList zipEntryList = new ArrayList();


            ZipEntry entry = null;
            try
            {
                while ((entry = zis.GetNextEntry()) != null)
                {
                    // Entries ending in "/" are directory markers and are left out, so only real
                    // files can satisfy an attachment.
                    if (!entry.Name.EndsWith("/"))
                        zipEntryList.Add(entry.Name.Replace('\\', '/'));
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_Read_Structure_Fail, applyCase.SavedPath, e);
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }
            }

            // A null Attachments list skips the check entirely. Otherwise the first attachment
            // with no matching entry stops the method with Error_Zip_WrongFormat_S040, and the
            // attachments before it have already been rewritten.
            for (int i = 0; applyCase.Attachments != null && i < applyCase.Attachments.Count; i++)
            {
                AttachmentVO vo = (AttachmentVO)applyCase.Attachments[i];
                string zipEntryPath = vo.OriginalPath;
                zipEntryPath = zipEntryPath.Replace('\\', '/');
                // Only one leading slash is removed, because zip entry names are relative; for
                // example "\Attachment\a.pdf" becomes "/Attachment/a.pdf" and then
                // "Attachment/a.pdf".
                if (zipEntryPath.StartsWith("/"))
                    zipEntryPath = zipEntryPath.Substring(1, zipEntryPath.Length - 1);

                // ArrayList.Contains uses string equality, so the match is exact and
                // case-sensitive.
                if (!zipEntryList.Contains(zipEntryPath))
                    throw new S050Exception(Message.Error_Zip_WrongFormat_S040, applyCase.SavedPath, "Can't find matched zipEntry=" + zipEntryPath + " at zip File");

                // Writes the normalised path back onto the attachment, so after a successful check
                // callers see it in entry-name form.
                vo.OriginalPath = zipEntryPath;
            }


        }

        /// <summary>
        /// 取得 檔案大小
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public long getZipSize(String filePath)
        {
            FileInfo fi = null;
            try
            {
                // Only failures while building the FileInfo, such as an invalid path, are wrapped
                // here; the size is read below, outside this try.
                fi = new FileInfo(filePath);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath, e);
            }

            // Length is the size in bytes of the archive file on disk, not the uncompressed size
            // of its entries; for a missing file this read throws FileNotFoundException,
            // unwrapped.
            return fi.Length;
        }

        /// <summary>
        /// 取得ZIP 內 單一檔案內的工單陣列  
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="zipEntryPath"></param>
        /// <returns></returns>
        public byte[] getZipInsideFileBytes(String filePath, String zipEntryPath)
        {
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(filePath));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath, e);
            }

            ZipEntry entry = null;
            try
            {

                // Scans entries in archive order and stops at the first match, leaving the stream
                // at the start of that entry's data; this comparison ignores case as well as
                // separator style.
                while ((entry = zis.GetNextEntry()) != null)
                {
                    // SharpZipLib 1.x writes every name with '/', so both separators match.
                    if (entry.Name.Replace('\\', '/').Equals(zipEntryPath.Replace('\\', '/'), StringComparison.CurrentCultureIgnoreCase))
                        break;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath, e);
            }



            // When the loop runs out, entry is null, so a missing entry gives the caller null
            // rather than an exception.
            if (entry == null)
                return null;

            MemoryStream outMemStream = new MemoryStream();

            try
            {
                //bytes相關
                byte[] buffer = new byte[BUFFER_SIZE];
                int bytesRead = 0;

                // ZipInputStream.Read returns 0 at the end of the current entry, not the end of
                // the archive, so only the matched entry is copied.
                while ((bytesRead = zis.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outMemStream.Write(buffer, 0, bytesRead);
                }
            }
            catch (IOException e)
            {
                // Only IOException is wrapped as Error_Zip_Read_Entry_Fail; other exception types
                // propagate unchanged after the finally block closes both streams.
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_Zip_Read_Entry_Fail, filePath, zipEntryPath, e);
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }

                if (outMemStream != null)
                {
                    try
                    {
                        outMemStream.Close();
                    }
                    catch (Exception) { }
                }
            }

            // MemoryStream.ToArray still works after Close, so the data survives the finally
            // block.
            byte[] bytes = outMemStream.ToArray();

            // An entry that exists but is empty also gives null, so callers cannot tell it apart
            // from a missing entry.
            if (bytes == null || bytes.Length <= 0)
                return null;
            else
                return bytes;

        }

        /// <summary>
        /// 將已簽章完的 ZIP 檔 寫入檔案系統
        /// </summary>
        /// <param name="applyCase"></param>
        /// <param name="filePath"></param>
        public void writeSignedBytesToFile(ApplyCase applyCase, String filePath)
        {
            // Makes two passes over the same archive: the first lists the names of file entries,
            // the second streams the contents of those entries into a single output file.
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(applyCase.SavedPath));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, applyCase.SavedPath, e);
            }

            ArrayList zipEntryList = new ArrayList();


            ZipEntry entry = null;
            try
            {
                while ((entry = zis.GetNextEntry()) != null)
                {
                    if (!entry.Name.EndsWith("/"))
                        zipEntryList.Add(entry.Name.Replace('\\', '/'));
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_Read_Structure_Fail, applyCase.SavedPath, e);
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }
            }



            // Reset before the second pass; zis is replaced below with a fresh stream over the
            // same archive, because the first one is closed and cannot be rewound.
            entry = null;
            FileStream fst = null;

            try
            {
                // File.Create creates or truncates the target, so a failure partway through leaves
                // a partial file at filePath.
                fst = File.Create(filePath);
                zis = new ZipInputStream(File.OpenRead(applyCase.SavedPath));

                while ((entry = zis.GetNextEntry()) != null)
                {
                    String zipEntryPath = entry.Name;

                    // Directory entries are not in the list and add nothing; the contents of each
                    // listed entry are appended back to back in archive order, with no separators
                    // or headers.
                    if (zipEntryList.Contains(zipEntryPath))
                    {
                        // 讀取 zip entry 回存檔案
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead = 0;

                        while ((bytesRead = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fst.Write(buffer, 0, bytesRead);
                        }
                    }
                    // CloseEntry moves the reader past any unread data of the current entry, so
                    // GetNextEntry starts at the next header.
                    zis.CloseEntry();
                }

                fst.Flush();
            }
            catch (Exception e)
            {
                // Any failure in the second pass, including failure to create filePath, is
                // reported as Error_Zip_Read_Entry_Fail with the archive path.
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_Read_Entry_Fail, applyCase.SavedPath, e);
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }

                if (fst != null)
                {
                    try
                    {
                        fst.Close();
                    }
                    catch (Exception) { }
                }
            }

        }


        /// <summary>
        /// 更新zip檔內的 某個 檔案 
        /// 
        /// 主要用在 進行簽名的時候
        /// 將 s050_ApplyCase_Info.xml 重新寫入壓縮檔
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="zipEntryPath"></param>
        /// <param name="entryBytes"></param>
        public void updateZip(String filePath, String zipEntryPath, byte[] entryBytes)
        {
            // 1.搬移原本的檔案
            String tmpFilePath = filePath + ".temp";
            // The original is renamed first and a new archive is built under its name; File.Move
            // throws if the temp name already exists, and that exception is not wrapped.
            File.Move(filePath, tmpFilePath);


            // 2.取得舊檔的InputStream
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(tmpFilePath));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                // If the renamed file cannot be opened, the method throws while the original is
                // still at tmpFilePath.
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, tmpFilePath, e);
            }

            // 3.開啟舊檔位置 OutputStream
            ZipOutputStream zos = null;
            try
            {
                zos = new ZipOutputStream(File.Create(filePath));
            }
            catch (Exception e)
            {
                // When the new archive cannot be created, the reader is closed and the temp file
                // is moved back, so filePath again holds the untouched original.
                _logger.Error(e.StackTrace);

                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }

                if (zos != null)
                {
                    try
                    {
                        zos.Close();
                    }
                    catch (Exception) { }
                }

                File.Move(tmpFilePath, filePath);// 把暫存的檔案搬回原位
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath, e);
            }


            bool isUpdated = false;
            try
            {
                bool isEntryPathWriten = false;
                ZipEntry entry = null;
                // Copies every entry, directories included, in the same order. Each new ZipEntry
                // takes only the name, so other header fields of the old entry are not carried
                // over. The replacement test is exact and case-sensitive, with no separator
                // normalisation.
                while ((entry = zis.GetNextEntry()) != null)
                {
                    // 同步ZipEntry 的值
                    zos.PutNextEntry(new ZipEntry(entry.Name));

                    // 如果不是 要替換的entry Path 就覆制 stream
                    if (!entry.Name.Equals(zipEntryPath))
                    {
                        // 讀取 zip entry 回存檔案
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead = 0;

                        while ((bytesRead = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            zos.Write(buffer, 0, bytesRead);
                        }

                    }
                    else
                    {
                        //回存 要替換的 zip entry
                        zos.Write(entryBytes, 0, entryBytes.Length);
                        // Every entry with exactly that name gets the new bytes, and the flag
                        // keeps a duplicate from being appended afterwards.
                        isEntryPathWriten = true;
                    }

                    // Closing both entries finishes compression of the written entry and skips any
                    // unread input before the next GetNextEntry.
                    zos.CloseEntry();
                    zis.CloseEntry();
                }

                // 不存在時附加
                if (!isEntryPathWriten)
                {
                    // When no entry had the name, the new content is appended as the last entry of
                    // the archive.
                    ZipEntry entry2 = new ZipEntry(zipEntryPath);
                    zos.PutNextEntry(entry2);

                    zos.Write(entryBytes, 0, entryBytes.Length);
                    zos.CloseEntry();
                }
                // Set only after all entries are written; the finally block reads it to decide
                // whether to keep the new file or restore the original.
                isUpdated = true;
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw new S050Exception(Message.Error_Zip_Update_Entry_Fail, filePath, zipEntryPath, e);
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }

                if (zos != null)
                {
                    try
                    {
                        zos.Close();
                    }
                    catch (Exception) { }
                }

                // On failure the half-built archive is deleted and the original is renamed back;
                // the exception from the catch is thrown after this block finishes.
                if (!isUpdated)
                {
                    // 未完成的新檔刪除，原檔搬回
                    File.Delete(filePath);
                    File.Move(tmpFilePath, filePath);
                }
                // After success this removes the temp copy; after a restore the temp name no
                // longer exists, and File.Delete does nothing for a missing file.
                File.Delete(tmpFilePath);// 把暫存的檔案刪除
            }
        }


        /// <summary>
        /// 對壓縮檔執行 Digest  
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public String digestZipFile(String filePath, String zipEntryPath)
        {
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(filePath));
            }
            catch (Exception e)
            {
                // An open failure is only logged and zis stays null. The entry search below then
                // fails inside its own catch, entry stays null, and the method ends with the
                // exception thrown for a null entry.
                _logger.Error(e.StackTrace);
            }

            try
            {
                ZipEntry entry = null;


                try
                {

                    // This match is case-sensitive; only the separator style is normalised.
                    while ((entry = zis.GetNextEntry()) != null)
                    {
                        if (entry.Name.Replace('\\', '/').Equals(zipEntryPath.Replace('\\', '/')))
                            break;

                    }
                }
                catch (Exception e)
                {
                    _logger.Error(e.StackTrace);
                }

                // A null entry means the archive ended, or could not be read, before any entry
                // matched.
                if (entry == null)
                    throw new S050Exception("無法檢視該案件的檔案資料");

                // Reached when a read error stopped the scan at a non-matching entry, leaving the
                // last entry read in place.
                if (!entry.Name.Replace('\\', '/').Equals(zipEntryPath.Replace('\\', '/')))
                    throw new S050Exception(Message.Error_Zip_WrongFormat_S040);


                byte[] bytes = null;
                long bytesCount = 0;
                using (MemoryStream outMemStream = new MemoryStream())
                {
                    try
                    {
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead = 0;
                        while ((bytesRead = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // bytesCount totals the decompressed bytes of the entry; for example,
                            // a 25000-byte entry arrives as reads of 10240, 10240 and 4520.
                            bytesCount += bytesRead;

                            outMemStream.Write(buffer, 0, bytesRead);
                        }
                        bytes = outMemStream.ToArray();
                        outMemStream.Close();
                    }
                    catch (IOException e)
                    {
                        _logger.Error(e.StackTrace);
                        throw new S050Exception(Message.Error_Zip_Read_Entry_Fail, filePath, zipEntryPath, e);
                    }
                }


                // An empty entry is treated as a read failure rather than being hashed.
                if (bytesCount <= 0)
                    throw new S050Exception(Message.Error_Zip_Read_Entry_Fail, filePath, zipEntryPath);

                // Hashes the whole entry held in memory; MD5 gives 16 bytes, so the returned
                // string is 32 uppercase hex characters.
                MD5 md5 = System.Security.Cryptography.MD5.Create();
                bytes = md5.ComputeHash(bytes);
                String hexString = this.ToHexString(bytes);

                return hexString;
            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }
            }
        }


        /// <summary>
        /// 取得本案件的 XML 檔
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public String getXmlFileName(String filePath)
        {
            ZipInputStream zis = null;
            try
            {
                zis = new ZipInputStream(File.OpenRead(filePath));
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, filePath, e);
            }


            ZipEntry entry = null;
            string result = null;
            string separatorChar = null;
            try
            {
                // A capital letter followed by 18 digits; Regex.IsMatch is unanchored, so the
                // pattern can match anywhere inside the prefix.
                string patternStr = "[A-Z][0-9]{18}";
                // 找出 ZIP 檔案內「中華民國案件編號」做檔名的資料夾
                while (result == null && (entry = zis.GetNextEntry()) != null)
                {
                    // When a separator occurs after the first character, the prefix becomes the
                    // text up to and including the first one, with "/" checked before "\";
                    // otherwise the whole name is tested.
                    string prefix = entry.Name;
                    if (prefix.IndexOf("/") > 0)
                    {
                        prefix = prefix.Substring(0, prefix.IndexOf("/") + 1);
                        separatorChar = "/";
                    }
                    else if (prefix.IndexOf("\\") > 0)
                    {
                        prefix = prefix.Substring(0, prefix.IndexOf("\\") + 1);
                        separatorChar = "\\";
                    }

                    // The loop condition stops the scan at the first match. For example,
                    // "A123456789012345678/List.S040" gives result "A123456789012345678/". If
                    // nothing matches, result stays null and the return expression yields just
                    // ".xml".
                    if (System.Text.RegularExpressions.Regex.IsMatch(prefix, patternStr))
                    {
                        result = prefix;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_Zip_Read_Structure_Fail, filePath, e);

            }
            finally
            {
                if (zis != null)
                {
                    try
                    {
                        zis.Close();
                    }
                    catch (Exception) { }
                }
            }

            // result keeps its separator: "<case>/" + "<case>" + ".xml"
            return result + (result == null ? null : result.TrimEnd('/', '\\')) + ".xml";

        }


        /// <summary>
        /// 判斷檔案是否為zip檔
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool isZip(String filePath)
        {
            try
            {
                // Opening with ZipFile reads the archive's central directory, so a missing file,
                // an unreadable file and a non-zip file all throw and give false.
                ZipFile zf = new ZipFile(filePath);
                zf.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Byte 數制轉字串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public String ToHexString(byte[] bytes) // 0xae 00 c4 9b
        {
            // A null array gives an empty string, not null.
            String hexString = string.Empty;
            if (bytes != null)
            {
                System.Text.StringBuilder strB = new System.Text.StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // "X2" pads each byte to two uppercase hex digits; for example, {0x0A, 0xFF}
                    // becomes "0AFF".
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }


        /// <summary>
        /// Digest 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public byte[] digest(byte[] input)
        {
            byte[] retValue = null;
            try
            {
                
                // Computes MD5 over the whole array; a null input makes ComputeHash throw, and
                // that is wrapped as Error_PKI_Digest_Fail.
                MD5 md5 = System.Security.Cryptography.MD5.Create();
                retValue = md5.ComputeHash(input);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                throw new S050Exception(Message.Error_PKI_Digest_Fail, e);
            }
            return retValue;
        }

        /// <summary> 
        /// 將存放在sourceFilePath目錄下的源文件壓縮成zip格式的文件，存放在zipFilePath 
        /// </summary>
        /// <param name="srcFile">源文件</param>
        /// <param name="targetZip">zip格式的壓縮包文件</param>
        public void makeZip(String srcFile, String targetZip)
        {
            // File.Create overwrites any archive already at targetZip; closing the ZipOutputStream
            // writes the central directory, so the archive is complete only after Close.
            ZipOutputStream zos = new ZipOutputStream(File.Create(targetZip));

            String dir = "";
            // Starts with an empty prefix, and the name of the top-level folder is later stripped
            // from entry names. Zipping "C:\data\case" stores "case\a.txt" as "a.txt" and
            // "case\sub\b.txt" as "sub/b.txt".
            recurseFiles(srcFile, zos, dir);
            zos.Close();
        }

        /// <summary> 
        /// 遍歷所有文件子目錄下的文件 
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="zos"></param>
        /// <param name="dir"></param>
        private void recurseFiles(String strPath, ZipOutputStream zos, String dir)
        {
            // Each directory adds its name plus "/" to the prefix passed down; because dir is a
            // parameter, every sibling starts from the same prefix. Files are visited before
            // subdirectories, and an empty directory produces no entry.
            if (Directory.Exists(strPath))
            {
                DirectoryInfo d = new DirectoryInfo(strPath);
                dir = dir + d.Name + "/";
                String[] fileNames = Directory.GetFiles(strPath);
                if (fileNames != null)
                {
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        recurseFiles(fileNames[i], zos, dir);
                    }
                }

                fileNames = Directory.GetDirectories(strPath);
                if (fileNames != null)
                {
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        recurseFiles(fileNames[i], zos, dir);
                    }
                }
            }
            else if (File.Exists(strPath))
            {
                FileInfo file = new FileInfo(strPath);

                byte[] buffer = new byte[BUFFER_SIZE];
                int len;
                // 谜之bug debug了超久才发现原来是只有原来dir path下的根目录的slash是\而不是/，要特别处理这个  
                int prefixname = dir.IndexOf("\\") > -1 ? dir.IndexOf("\\") : dir.IndexOf("/");
                // Drops everything up to the first separator, which is the top-level folder name.
                // With dir "case/sub/" this leaves "sub/"; with dir "" IndexOf gives -1, so
                // Substring(0) keeps it empty, as when srcFile is a single file.
                dir = dir.Substring(prefixname + 1);

                // [zip bug]若dir 開頭為 / 會產生 ./{dir} 的目錄
                ZipEntry ze = new ZipEntry(dir + file.Name);

                // Each source file is streamed through the shared buffer and closed before its
                // entry is closed.
                BufferedStream redirectStream = new BufferedStream(File.OpenRead(file.FullName));

                zos.PutNextEntry(ze);
                while ((len = redirectStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    zos.Write(buffer, 0, len);
                }
                redirectStream.Close();
                zos.CloseEntry();

            }
        }


        /// <summary> 
        /// 解壓 
        /// </summary>
        /// <param name="zipfile"></param>
        /// <param name="extractDir"></param>
        /// <returns></returns>
        public bool unzipFile(String zipfile, String extractDir)
        {
            try
            {
                // Any failure, including a path that getEntryTargetPath rejects, is logged and
                // turned into false; files already extracted stay on disk.
                unZip(zipfile, extractDir);
            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);

                return false;
            }

            return true;
        }


        /// <summary> 
        /// 實際解壓 
        /// </summary>
        /// <param name="ZIPFile"></param>
        /// <param name="outputDirectory"></param>
        private void unZip(String ZIPFile, String outputDirectory)
        {
            ZipFile zf = null;
            ZipEntry entry = null;
            Stream input = null;
            FileStream output = null;
            try
            {
                // ZipFile enumerates entries from the archive's central directory rather than
                // walking the local headers in sequence.
                zf = new ZipFile(File.OpenRead(ZIPFile));
                IEnumerator entries = zf.GetEnumerator();
                // Creates the output directory first; createDirectory only logs errors, so such a
                // problem surfaces when a later write fails.
                createDirectory(outputDirectory, "");
                while (entries.MoveNext())
                {
                    entry = (ZipEntry)entries.Current;

                    // Directory entry names end in "/", which is cut off before the path is
                    // checked and created.
                    if (entry.IsDirectory)
                    {
                        String name = entry.Name;
                        name = name.Substring(0, name.Length - 1);
                        Directory.CreateDirectory(getEntryTargetPath(outputDirectory, name));
                    }
                    else
                    {
                        String name = entry.Name;
                        // The target path is checked before any directory or file is created for
                        // this entry, so an entry that escapes the output directory stops
                        // extraction before anything is written for it.
                        String targetPath = getEntryTargetPath(outputDirectory, name);
                        name = name.Replace('\\', '/');
                        // Parent folders of a file entry are created first, after backslashes are
                        // turned into slashes.
                        if (name.IndexOf("/") != -1)
                        {
                            createDirectory(outputDirectory,
                                    name.Substring(0, name.LastIndexOf("/")));
                            name = name.Substring(
                                   name.LastIndexOf("/") + 1,
                                   name.Length - (name.LastIndexOf("/") + 1));
                        }
                        // The streams for each entry are closed after its copy; the finally block
                        // disposes the last pair again, and Dispose after Close has no further
                        // effect.
                        input = zf.GetInputStream(entry);
                        output = File.Create(targetPath);
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int len;
                        while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, len);
                        }
                        output.Close();
                        input.Close();
                    }
                }


            }
            catch (Exception e)
            {
                _logger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                if (output != null)
                {
                    output.Dispose();
                }
                if (input != null)
                {
                    input.Dispose();
                }
                // If the archive never opened, zf is null and the empty catch absorbs the
                // resulting exception, so the original exception is what propagates.
                try
                {
                    zf.Close();
                }
                catch { }
            }

        }

        /// <summary> 
        /// 取得壓縮項目在解壓目錄下的完整路徑，路徑須位於解壓目錄之內
        /// </summary>
        /// <param name="outputDirectory"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        private static String getEntryTargetPath(String outputDirectory, String entryName)
        {
            // Both paths are resolved with Path.GetFullPath, which collapses "." and ".."
            // segments; root ends with a separator, so "C:\out2" cannot pass as being inside
            // "C:\out".
            String root = Path.GetFullPath(outputDirectory + "/");
            String targetPath = Path.GetFullPath(outputDirectory + "/" + entryName);
            String rootNoSeparator = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // With outputDirectory "C:\out", entry "../x.txt" resolves to "C:\x.txt", fails both
            // tests and throws, while entry "." resolves to "C:\out" and passes the equality test;
            // both comparisons ignore case.
            if (!targetPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                && !targetPath.Equals(rootNoSeparator, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Zip entry is outside of the extract directory: " + entryName);
            }
            return targetPath;
        }

        /// <summary> 
        /// 建立文件夾 
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="subDirectory"></param>
        private void createDirectory(String directory, String subDirectory)
        {
            try
            {
                // With no subdirectory only the base directory is created; otherwise the joined
                // path is created, and Directory.CreateDirectory also builds any missing parents.
                if (string.IsNullOrEmpty(subDirectory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                else if (!string.IsNullOrEmpty(subDirectory))
                {
                    subDirectory = directory + "/" + subDirectory;
                    if (!Directory.Exists(subDirectory))
                        Directory.CreateDirectory(subDirectory);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so callers carry on and meet the problem at
                // their next write.
                _logger.Error(e.StackTrace);
            }
        }
    }
}
