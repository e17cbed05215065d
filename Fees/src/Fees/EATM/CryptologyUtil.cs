/*
 * Produces and checks a MAC for EATM messages. getEAMTMac hashes the text with SHA-1, encrypts the
 * 20-byte digest with TripleDES in CBC mode under the key and IV from EPayConstant, and returns
 * the result as Base64. EAMTMacDecryptEqual reverses this: getEAMTMacDecrypt Base64-decodes and
 * decrypts with the same settings, and ByteArraysEqual then compares the leading bytes with a
 * fresh SHA-1 of the plain text. Both sides hash Encoding.Default bytes, which is the machine's
 * ANSI code page, so the same text can hash differently on machines with different code pages.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Fees.EATM
{
    using TripleDES = System.Security.Cryptography.TripleDES; // DalvaTec.dll has a TripleDES of its own in the global namespace

    public class CryptologyUtil
    {
        public string getEAMTMac(string input)
        {
            string hashValue = "";
            byte[] results;

            try
            {
                //SHA-1
                SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] temp = sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

                //TripleDES
                TripleDES myTripleDES = new TripleDESCryptoServiceProvider();
                myTripleDES.Key = EPayConstant.KEY;
                myTripleDES.IV = EPayConstant.IV;
                myTripleDES.Mode = CipherMode.CBC;
                myTripleDES.Padding = PaddingMode.None;

                ICryptoTransform crypt = myTripleDES.CreateEncryptor(myTripleDES.Key, myTripleDES.IV);
                // With PaddingMode.None the encryptor accepts only whole 8-byte blocks. SHA-1
                // always yields 20 bytes, so the else branch is the one that runs: 20/8+1 = 3
                // blocks gives a 24-byte buffer whose last 4 bytes stay zero, which encrypts to 24
                // bytes and 32 Base64 characters.
                if (temp.Length % 8 == 0)
                {
                    // 轉換在BYTE陣列之內DATA成為加密模式
                    results = crypt.TransformFinalBlock(temp, 0, temp.Length);
                }
                else
                {
                    byte[] newData = new byte[8 * (temp.Length / 8 + 1)];
                    Buffer.BlockCopy(temp, 0, newData, 0, temp.Length);
                    results = crypt.TransformFinalBlock(newData, 0, newData.Length);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            hashValue = Convert.ToBase64String(results);
            return hashValue;
        }

        public byte[] getEAMTMacDecrypt(string input)
        {
            byte[] output;
            try
            {
                byte[] temp = Convert.FromBase64String(input);
                TripleDES myTripleDES = new TripleDESCryptoServiceProvider();
                myTripleDES.Key = EPayConstant.KEY;
                myTripleDES.IV = EPayConstant.IV;
                myTripleDES.Mode = CipherMode.CBC;
                myTripleDES.Padding = PaddingMode.None;
                ICryptoTransform ct = myTripleDES.CreateDecryptor(myTripleDES.Key, myTripleDES.IV);
                // Padding is None, so the decoded input must be a whole number of 8-byte blocks,
                // or TransformFinalBlock throws. Any zero fill that getEAMTMac added comes back as
                // part of the output.
                output = ct.TransformFinalBlock(temp, 0, temp.Length);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return output;
        }

        public bool EAMTMacDecryptEqual(string input, string encrypted)
        {
            if (input.Length == 0 || encrypted.Length == 0)
            {
                return false;
            }

            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] output = sha1.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

            byte[] decrypted = getEAMTMacDecrypt(encrypted);
            if (decrypted == null || output == null)
            {
                return false;
            }
            else if (decrypted.Length == 0 || output.Length == 0)
            {
                return false;
            }
            // Only the first 20 bytes are copied, which drops the 4 zero pad bytes of a 24-byte
            // MAC. A decrypted result shorter than the digest makes BlockCopy throw instead of
            // returning false.
            byte[] decrypt = new byte[output.Length];
            Buffer.BlockCopy(decrypted, 0, decrypt, 0, output.Length);

            return ByteArraysEqual(output, decrypt);
        }

        public bool ByteArraysEqual(byte[] b1, byte[] b2)
        {
            if (b1 == b2)
            {
                return true;
            }
            if (b1 == null || b2 == null)
            {
                return false;
            }
            if (b1.Length != b2.Length)
            {
                return false;
            }
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
