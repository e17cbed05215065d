/*
 * Encrypts and decrypts whole files with Triple DES in CBC mode. Each public call rebuilds a key
 * string from orgKey, lets TripleDES_SecurityKey derive a key and IV from its SHA-256 hash, and
 * streams the file through one shared provider. Encod writes the ciphertext to SecurityKey.zip in
 * the application directory and then moves it into the source file's place. Decod writes the
 * plaintext to that same path, and DecodToRemoteDir writes it to a path the caller gives. Dispose
 * clears the provider.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class TripleDES : IDisposable 
{
    /// <summary>
    /// One provider is shared by every call. Key and IV are passed in for each encryptor, so only
    /// the mode and padding come from this object.
    /// </summary>
    internal TripleDESCryptoServiceProvider _objTripleDES = new TripleDESCryptoServiceProvider();

    //--英文大小寫, 數字, 符號 組合.
    public string keyString = "YOUR_KEY_STRING";
    /// <summary>
    /// Holds comma-separated decimal byte values, which rtnKeyString turns into the key string;
    /// each value must parse as a byte from 0 to 255.
    /// </summary>
    public string orgKey = "0, 0, 0, 0, 0, 0, 0, 0";
    public TripleDES()
    {
        _objTripleDES.Mode = System.Security.Cryptography.CipherMode.CBC;// 使用 CBC 模式
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            _objTripleDES.Clear();
        }
    }

    /// <summary>
    /// 將檔案編碼
    /// </summary>
    /// <param name="sourseFilePath"></param>
    public void Encod(string sourseFilePath)
    {
        TripleDES_SecurityKey objSHA256_File = new TripleDES_SecurityKey();
        // keyString is overwritten from orgKey on each call, so any value assigned to it
        // beforehand is replaced.
        keyString = rtnKeyString();
        objSHA256_File.TripleDES_CreateSecurityCode(keyString);
        //--TripleDES 加密檔檔名為 SecurityKey.zip, 方便後續識別.
        if (!FileEncoding(sourseFilePath, AppDomain.CurrentDomain.BaseDirectory + "SecurityKey.zip", objSHA256_File.GetSecurityKey(), objSHA256_File.GetSecurityIV())) return;
        File.Delete(sourseFilePath);//刪除原始壓縮檔
        File.Move(AppDomain.CurrentDomain.BaseDirectory + "SecurityKey.zip", sourseFilePath);//將加密後的壓縮檔取代原始壓縮檔
    }

    /// <summary>
    /// 將檔案解碼
    /// </summary>
    /// <param name="sourseFilePath"></param>
    /// <returns>若為已解密檔案則回傳"false"</returns>
    public bool Decod(string sourseFilePath)//--TripleDES_Decod
    {
        TripleDES_SecurityKey objSHA256_File = new TripleDES_SecurityKey();
        keyString = rtnKeyString();
        objSHA256_File.TripleDES_CreateSecurityCode(keyString);
        bool Decodres = false;
        Decodres = FileDecoding(sourseFilePath, AppDomain.CurrentDomain.BaseDirectory + "SecurityKey.zip", objSHA256_File.GetSecurityKey(), objSHA256_File.GetSecurityIV());
        if (!Decodres)
        {
            objSHA256_File.TripleDES_CreateSecurityCode(rtnKeyString());
            Decodres = FileDecoding(sourseFilePath, AppDomain.CurrentDomain.BaseDirectory + "SecurityKey.zip", objSHA256_File.GetSecurityKey(), objSHA256_File.GetSecurityIV());
        }
        // Returns true only when the whole file decrypted and FlushFinalBlock accepted the
        // padding. A wrong key or plaintext input usually fails that check, and the output file is
        // then deleted.
        return Decodres;
    }

    private string rtnKeyString()
    {
        #region 解密keyString
        string[] Key = orgKey.Split(',');
        byte[] byteKey = new byte[Key.Length];
        int i = 0;
        for (i = 0; i <= Key.Length - 1; i++)
        {
            // Convert.ToByte accepts the spaces around each entry. For example, "65, 66" gives
            // bytes 65 and 66, which decode as UTF-8 to "AB".
            byteKey[i] = Convert.ToByte(Key[i]);
        }
        return System.Text.Encoding.UTF8.GetString(byteKey); 
        #endregion
    }

    public bool DecodToRemoteDir(string sourseFilePath,string remoteFilePath)//--TripleDES_Decod
    {
        TripleDES_SecurityKey objSHA256_File = new TripleDES_SecurityKey();
        keyString = rtnKeyString();
        objSHA256_File.TripleDES_CreateSecurityCode(keyString);
        bool Decodres = false;
        // Works like Decod but writes to remoteFilePath, overwriting any file already there.
        Decodres = FileDecoding(sourseFilePath, remoteFilePath, objSHA256_File.GetSecurityKey(), objSHA256_File.GetSecurityIV());
        if (!Decodres)
        {
            objSHA256_File.TripleDES_CreateSecurityCode(rtnKeyString());
            Decodres = FileDecoding(sourseFilePath, remoteFilePath, objSHA256_File.GetSecurityKey(), objSHA256_File.GetSecurityIV());
        }
        return Decodres;
    }

    private bool FileEncoding(string strInFile, string strOutFile, byte[] btKey, byte[] btIV)
    {
        bool boolResult = false;
        try
        {
            using (FileStream ss = new FileStream(strOutFile, FileMode.Create, FileAccess.Write))
            {
                // With the provider's default PKCS7 padding, the output length is the input length
                // rounded up to the next multiple of 8, and padding always adds 1 to 8 bytes: a
                // 1000-byte file becomes 1008 bytes.
                CryptoStream objOutCo = new CryptoStream(ss, _objTripleDES.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write);
                using (FileStream oFi = new FileStream(strInFile, FileMode.Open, FileAccess.Read))
                {
                    byte[] Buffer = new byte[1024];
                    int lLength;
                    lLength = oFi.Read(Buffer, 0, Buffer.Length);
                    while (lLength > 0)
                    {
                        objOutCo.Write(Buffer, 0, lLength);
                        lLength = oFi.Read(Buffer, 0, Buffer.Length);
                    }
                }
                // Must follow the whole input loop, because it pads and writes the last block.
                objOutCo.FlushFinalBlock();
            }
            boolResult = true;
        }
        catch
        {
            boolResult = false;
        }
        return boolResult;
    }

    private bool FileDecoding(string strInFile, string strOutFile, byte[] btKey, byte[] btIV)
    {
        bool boolResult = false;

        try
        {
            using (FileStream ss = new FileStream(strOutFile, FileMode.Create, FileAccess.Write))
            {
                CryptoStream objOutCo = new CryptoStream(ss, _objTripleDES.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write);
                using (FileStream oFi = new FileStream(strInFile, FileMode.Open, FileAccess.Read))
                {
                    byte[] Buffer = new byte[1024];
                    int lLength;
                    lLength = oFi.Read(Buffer, 0, Buffer.Length);
                    while (lLength > 0)
                    {
                        objOutCo.Write(Buffer, 0, lLength);
                        lLength = oFi.Read(Buffer, 0, Buffer.Length);
                    }
                }
                objOutCo.FlushFinalBlock();
            }
            boolResult = true;
        }
        catch
        {
            // Deletes the partial output, so a failed decryption leaves nothing at strOutFile.
            File.Delete(strOutFile);
            boolResult = false;
        }

        return boolResult;
    }
}
