/*
 * Symmetric AES (Rijndael) encryption of strings with one fixed key held in the class. Encrypt_AES
 * turns UTF-8 text into Base64 ciphertext, and Decrypt_AES reverses that. A value only round-trips
 * when both sides use this same key, ECB mode and PKCS7 padding.
 */
using System;
using System.Text;

namespace DalvaTec.Util
{
    public static class AESClass
    {
        //Aes key
        private static readonly string strAesKey = "REPLACE_WITH_24BYTE_KEY!";

        //傳入字串轉為AES加密字串
        public static string Encrypt_AES(string str)
        {
            // Null or empty input returns an empty string without encrypting, so it does not
            // become one padded block.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }

            //創建aeskey的byte[]物件
            byte[] aes = Encoding.UTF8.GetBytes(strAesKey);

            //創建內容的byte[]物件
            byte[] innerContent = Encoding.UTF8.GetBytes(str);

            //創建實作rijndael物件
            System.Security.Cryptography.RijndaelManaged rim = new System.Security.Cryptography.RijndaelManaged();
            // The key's UTF-8 byte count must be 16, 24 or 32, or assigning Key throws.
            rim.Key = aes;
            rim.Mode = System.Security.Cryptography.CipherMode.ECB;
            // PKCS7 pads to whole 16-byte blocks. A 5-byte string becomes 16 bytes (24 Base64
            // characters), and a 16-byte string gains a full extra block.
            rim.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            //創建加解密實體
            System.Security.Cryptography.ICryptoTransform desEncryptionTransformer = rim.CreateEncryptor();

            //進行加密
            byte[] encrypt = desEncryptionTransformer.TransformFinalBlock(innerContent, 0, innerContent.Length);

            //轉換為字串並返回
            return Convert.ToBase64String(encrypt, 0, encrypt.Length);
        }

        //傳入字串進行AES解密
        public static string Decrypt_AES(string str)
        {
            // Empty input returns empty, mirroring Encrypt_AES. Text that is not valid Base64
            // throws before any decryption is attempted.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }

            //創建aeskey的byte[]物件
            byte[] aes = Encoding.UTF8.GetBytes(strAesKey);

            //創建內容的byte[]物件

            byte[] innerContent = Convert.FromBase64String(str);

            //創建實作rijndael物件
            System.Security.Cryptography.RijndaelManaged rim = new System.Security.Cryptography.RijndaelManaged();
            rim.Key = aes;
            rim.Mode = System.Security.Cryptography.CipherMode.ECB;
            rim.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            //創建解密實體
            System.Security.Cryptography.ICryptoTransform desEncryptionTransformer = rim.CreateDecryptor();

            //進行解密
            byte[] decrypt = desEncryptionTransformer.TransformFinalBlock(innerContent, 0, innerContent.Length);

            //轉換為字串並返回
            return Encoding.UTF8.GetString(decrypt);
        }
    }
}
