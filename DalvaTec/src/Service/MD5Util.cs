/*
 * Hashes a file's bytes with MD5 and returns the 16-byte digest as 32 uppercase hex characters, or
 * an empty string when opening or reading the file throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DalvaTec.Service
{
    /// <summary>
    /// 產生MD5 String
    /// </summary>
    public class MD5Util
    {
        /// <summary>
        /// 產生MD5, 若產生失敗，回傳空白。
        /// </summary>
        /// <param name="filePath">檔案路徑</param>
        /// <returns></returns>
        public static string GetHash(string filePath)
        {
            try
            {
                using (var hasher = MD5.Create())
                {
                    StringBuilder s = new StringBuilder();
                    using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        byte[] hash = hasher.ComputeHash(stream);
                        // Each byte becomes two hex digits: 0xAB gives "ab", which the final
                        // ToUpper turns into "AB".
                        foreach (byte b in hash)
                            s.Append(b.ToString("x2").ToLower());
                    }
                    return s.ToString().ToUpper();
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }
    }
}
