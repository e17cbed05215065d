/*
 * Encrypts and decrypts strings and whole files with Triple DES in CBC mode with PKCS7 padding,
 * deriving the key and IV from a password through SHA-1. All methods share one static provider and
 * the static byte_pwd and byte_iv arrays. Each overload taking pwd overwrites them and then calls
 * its one-argument twin, so that password stays in effect for every later call without one. The
 * file and EncryptText methods return an empty string on success and the exception message on most
 * failures. DecryptText returns plaintext and lets its exceptions propagate.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SYVEBEX.Security.Properties;

namespace SYVEBEX.Security
{
    /// <summary>
    /// This is the SYVEBEX standard algorithm for data encrypt / decrypt.
    /// </summary>
    public class SYVEBEXTripleDES
    {
        /// <summary>
        /// The provider is shared, so each method sets Mode and Padding again before building its
        /// transform.
        /// </summary>
        static TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();
        static string pwd = "<DEFAULT_KEY_PLACEHOLDER>";
        static string iv = "<DEFAULT_KEY_PLACEHOLDER>";
        /// <summary>
        /// Static fields initialize in textual order, so pwd and iv are assigned before these
        /// hashes run; the default key and IV come from separate strings, whereas the pwd overloads
        /// derive both from one password.
        /// </summary>
        static byte[] byte_pwd = TruncateHash(pwd, 24);
        static byte[] byte_iv = TruncateHash(iv, 8);

        /// <summary>
        /// 三層式加密預設建構函式
        /// </summary>
        private SYVEBEXTripleDES(){ }

        /// <summary>
        /// SHA-1 yields 20 bytes; Array.Resize keeps the first 8 for an IV or extends to 24 for a
        /// key by appending four zero bytes, so the key is 20 hash bytes followed by 00 00 00 00.
        /// </summary>
        private static byte[] TruncateHash(string key, int length)
        {
            using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
            {
                byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
                byte[] hash = sha1.ComputeHash(keyBytes);
                Array.Resize(ref hash, length);
                return hash;
            }
        }

        /// <summary>
        /// 加密字串
        /// </summary>
        /// <param name="text">欲加密字串</param>
        /// <param name="descPath">加密結果檔案路徑</param>
        /// <param name="pwd">加密密碼</param>
        /// <returns></returns>
        public static string EncryptText(string text, string descPath, string pwd)
        {
            // These assignments outlive the call, so later EncryptText, EncryptFile, DecryptText
            // or DecryptFile calls without pwd use this password too.
            byte_pwd = TruncateHash(pwd, 24);
            byte_iv = TruncateHash(pwd, 8);
            return EncryptText(text, descPath);
        }

        /// <summary>
        /// 加密字串
        /// </summary>
        /// <param name="text">欲加密字串</param>
        /// <param name="descPath">加密結果檔案路徑</param>
        /// <returns></returns>
        public static string EncryptText(string text, string descPath)
        {
            string errorMessages = "";
            // The destination is opened before the try, so an unusable path throws to the caller
            // instead of returning a message; an existing file is truncated.
            FileStream fsDest = new FileStream(descPath, FileMode.Create, FileAccess.Write);
            try
            {
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                ICryptoTransform ctEncryptorDes = cryptoProvider.CreateEncryptor(byte_pwd, byte_iv);
                byte[] plain = UTF8Encoding.UTF8.GetBytes(text);
                // PKCS7 always adds 1 to 8 bytes up to the next multiple of 8: 5 plaintext bytes
                // give 8 cipher bytes and 8 give 16.
                byte[] cipher = ctEncryptorDes.TransformFinalBlock(plain, 0, plain.Length);
                // The file holds only raw cipher bytes with no IV or header, so decrypting it
                // needs the same key state; DecryptText accepts these bytes directly.
                fsDest.Write(cipher, 0, cipher.Length);

                fsDest.Flush();
                fsDest.Close();

            }
            catch (Exception ex)
            {
                errorMessages = ex.Message;
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Closing a FileStream that is already closed has no further effect, so this runs
                // after success as well as after a failure.
                if (fsDest != null)
                    fsDest.Close();
            }
            return errorMessages;
        }

        /// <summary>
        /// 加密檔案
        /// </summary>
        /// <param name="filePath">欲加密檔案之完整路徑，加密結果將覆蓋原始檔</param>
        /// <param name="pwd">加密密碼</param>
        /// <returns></returns>
        public static string EncryptFile(string filePath, string pwd)
        {
            byte_pwd = TruncateHash(pwd, 24);
            byte_iv = TruncateHash(pwd, 8);
            return EncryptFile(filePath);
        }

        /// <summary>
        /// 加密檔案
        /// </summary>
        /// <param name="filePath">欲加密檔案之完整路徑，加密結果將覆蓋原始檔</param>
        /// <returns></returns>
        public static string EncryptFile(string filePath)
        {
            string errorMessages = "";
            FileStream fsOrigin = null;
            FileStream fsDest = null;
            try
            {
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                fsOrigin = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                ICryptoTransform ctEncryptorDes = cryptoProvider.CreateEncryptor(byte_pwd, byte_iv);
                // The file is read with one Read call into a buffer of its full length and then
                // closed, so the same path can be reopened for writing.
                byte[] plain = new byte[fsOrigin.Length];
                fsOrigin.Read(plain, 0, plain.Length);
                fsOrigin.Close();

                // FileMode.Create truncates the original, so the ciphertext replaces the file in
                // place.
                fsDest = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                byte[] cipher = ctEncryptorDes.TransformFinalBlock(plain, 0, plain.Length);
                fsDest.Write(cipher, 0, cipher.Length);

                fsDest.Flush();
                fsDest.Close();
            }
            catch (Exception ex)
            {
                errorMessages = ex.Message;
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (fsOrigin != null)
                    fsOrigin.Close();
                if (fsDest != null)
                    fsDest.Close();
            }

            return errorMessages;
        }

        /// <summary>
        /// 解密字串
        /// </summary>
        /// <param name="byte_cipher">解密之字串內容</param>
        /// <param name="pwd">解密密碼</param>
        /// <returns></returns>
        public static string DecryptText(byte[] byte_cipher, string pwd)
        {
            byte_pwd = TruncateHash(pwd, 24);
            byte_iv = TruncateHash(pwd, 8);
            return DecryptText(byte_cipher);
        }

        /// <summary>
        ///  解密字串
        /// </summary>
        /// <param name="byte_cipher">解密之字串內容</param>
        /// <returns></returns>
        public static string DecryptText(byte[] byte_cipher)
        {
            string str = "";
            cryptoProvider.Mode = CipherMode.CBC;
            cryptoProvider.Padding = PaddingMode.PKCS7;

            // A wrong key or damaged input that breaks the PKCS7 padding throws
            // CryptographicException here, which this method does not catch.
            ICryptoTransform ctDecryptorDes = cryptoProvider.CreateDecryptor(byte_pwd, byte_iv);
            byte[] plainDes = ctDecryptorDes.TransformFinalBlock(byte_cipher, 0, byte_cipher.Length);

            str = System.Text.Encoding.UTF8.GetString(plainDes);

            return str;
        }

        /// <summary>
        /// 解密檔案
        /// </summary>
        /// <param name="filePath">欲解密檔案之完整路徑，解密結果將覆蓋原始檔</param>
        /// <param name="pwd">解密密碼</param>
        /// <returns></returns>
        public static string DecryptFile(string filePath, string pwd)
        {
            byte_pwd = TruncateHash(pwd, 24);
            byte_iv = TruncateHash(pwd, 8);
            return DecryptFile(filePath);
        }

        /// <summary>
        /// 解密檔案
        /// </summary>
        /// <param name="filePath">欲解密檔案之完整路徑，解密結果將覆蓋原始檔</param>
        /// <returns></returns>
        public static string DecryptFile(string filePath)
        {
            string errorMessages = "";
            FileStream fsOrigin = null;
            FileStream fsDest = null;
            try
            {
                cryptoProvider.Mode = CipherMode.CBC;
                cryptoProvider.Padding = PaddingMode.PKCS7;

                fsOrigin = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                ICryptoTransform ctDecryptorDes = cryptoProvider.CreateDecryptor(byte_pwd, byte_iv);
                byte[] cipher = new byte[fsOrigin.Length];
                fsOrigin.Read(cipher, 0, cipher.Length);
                fsOrigin.Close();

                // Decryption finishes before the file is reopened for writing, so a failed
                // decryption leaves the encrypted file unchanged and returns the error message.
                byte[] plainDes = ctDecryptorDes.TransformFinalBlock(cipher, 0, cipher.Length);

                fsDest = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                fsDest.Write(plainDes, 0, plainDes.Length);

                fsDest.Flush();
                fsDest.Close();
            }
            catch (Exception ex)
            {
                errorMessages = ex.Message;
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (fsOrigin != null)
                    fsOrigin.Close();
                if (fsDest != null)
                    fsDest.Close();
            }

            return errorMessages;
        }
    }
}
