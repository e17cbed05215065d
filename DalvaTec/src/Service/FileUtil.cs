/*
 * Static helpers that copy a directory tree, delete one file or directory, cut a file into
 * numbered pieces of a fixed byte size, and delete a list of files. Split returns the full paths
 * of the pieces it wrote, in order, and the list overload of Cleanup takes such a list to delete
 * them again. Only Split logs, through the log4net logger named AppLogger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net;

namespace DalvaTec.Service
{
    /// <summary>
    /// 檔案處理工具
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// log變數
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

        /// <summary>
        /// 複製資料夾
        /// </summary>
        /// <param name="SourcePath"></param>
        /// <param name="DestinationPath"></param>
        public static void CopyDirectory(string SourcePath, string DestinationPath)
        {
            // Directories are created before any file is copied, so each target folder exists for
            // File.Copy. Each target path comes from replacing SourcePath inside the full path:
            // with source C:/a and destination D:/b, C:/a/x becomes D:/b/x. Creating any
            // subdirectory also creates DestinationPath itself.
            foreach (string dirPath in Directory.GetDirectories(SourcePath, "*",
                SearchOption.AllDirectories))
                Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath));

            // File.Copy is called without overwrite, so a file already present at a target path
            // throws IOException and ends the copy part way.
            foreach (string newPath in Directory.GetFiles(SourcePath, "*.*",
                SearchOption.AllDirectories))
                File.Copy(newPath, newPath.Replace(SourcePath, DestinationPath));
        }

        /// <summary>
        /// 清除檔案
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dir"></param>
        public static void Cleanup(string fileName,string dir)
        {
            // Appends '/' only when dir ends in neither separator, so C:\tmp and log join as
            // C:\tmp/log. For an empty dir both LastIndexOf calls return -1, which equals
            // Length-1, so nothing is appended and fileName is resolved against the current
            // directory.
            if (dir.LastIndexOf("/") != (dir.Length-1) && dir.LastIndexOf("\\") != (dir.Length - 1))
            {
                dir += @"/";
            }
            // A directory is removed recursively with its contents; when the path is neither a
            // directory nor a file, nothing happens.
            if (Directory.Exists(dir + fileName))
            {
                Directory.Delete(dir + fileName, true);
            } 
            else if (File.Exists(dir + fileName))
            {
                File.Delete(dir + fileName);
            }
        }

        /// <summary>
        /// 壓縮檔分割
        /// </summary>
        /// <param name="file_name">完整路徑與檔名</param>
        /// <param name="dest_dir">新檔所在目錄</param>
        /// <param name="size">檔案大小</param>
        public static List<String> Split(string file_name,string dest_dir,int size)
        {
            //目的目錄若不存在，則自動建立
            if (dest_dir != null && dest_dir.Length != 0)
            {
                if (!Directory.Exists(dest_dir)) Directory.CreateDirectory(dest_dir);
            }
            // Follows the same separator rule as Cleanup; an empty dest_dir stays empty, and the
            // bare piece name is used below.
            if (dest_dir != null && dest_dir.LastIndexOf("/") != (dest_dir.Length - 1) && dest_dir.LastIndexOf("\\") != (dest_dir.Length - 1))
            {
                dest_dir += @"/";
            }
            _logger.Info("===========開始讀取送件壓縮檔===========");
            FileInfo ofile = new FileInfo(file_name);

            //若原始檔不存在掰
            if (!ofile.Exists) throw new Exception("Original File not exists!!");
            _logger.Info("送件壓縮檔讀取成功：" + file_name);
            _logger.Info("檔案大小：" + ofile.Length + "(約" + Math.Round(ofile.Length / (1024.0 * 1024.0), 2) + "MB)");
            // size is the largest number of bytes per piece; with size 0 the first Read returns 0
            // and an empty list comes back.
            Byte[] buffer = new Byte[size];

            int i = 0;
            int rs = 0;
            List<string> m_FileList = new List<string>();
            _logger.Info("===========開始分割壓縮檔===========");
            using (FileStream ifs = File.OpenRead(ofile.FullName))
            {
                // Each piece gets exactly the bytes this Read returned, so the last piece holds
                // the remainder. For example, a 2500-byte file with size 1000 gives pieces _____0,
                // _____1 and _____2 of 1000, 1000 and 500 bytes.
                while ((rs = ifs.Read(buffer, 0, size)) > 0)
                {
                    // The piece name is the source file name without its directory, then five
                    // underscores, then the zero-based index.
                    string ext = ofile.Name + "_____" + i;
                    FileInfo nfile = null;
                    //若目的目錄參數不是空值或長度為空則組合為新檔路徑
                    if (dest_dir == null || dest_dir.Length == 0)
                        nfile = new FileInfo(ext);
                    else
                        nfile = new FileInfo(dest_dir + ext);

                    //若新檔已存在掰
                    if (nfile.Exists) throw new Exception("New File exists!!");
                    m_FileList.Add(nfile.FullName);

                    using (FileStream ofs = File.OpenWrite(nfile.FullName))
                        ofs.Write(buffer, 0, rs);
                    _logger.Info("已完成分割第" + i + "個分割壓縮檔" + ext);
                    i++;

                    nfile = null;
                }
            }

            ofile = null;
            return m_FileList;
        }
       /// <summary>
       /// 刪除list所指向的檔案
       /// </summary>
       /// <param name="m_FileList"></param>
        public static void Cleanup(List<string> m_FileList)
        {
            // Paths that no longer exist are skipped; a path naming a directory is not a file and
            // is left alone.
            foreach(string filePath in m_FileList)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }
    }
}
