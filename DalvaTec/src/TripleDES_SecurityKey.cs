/*
 * Derives a Triple DES key and IV from a SHA-256 digest of either a UTF-8 string or a file's
 * contents: the first 24 digest bytes become the key and the last 8 the IV. The digest, key and IV
 * are also exposed as uppercase hex strings, and the hashed file name is remembered.
 */
using System.Security.Cryptography;
using System.Text;

public struct TripleDES_SecurityKey
{
    #region --Security Key & Security IV & HashCode
    /// <summary>
    /// These stay null until a Create method runs; the hex properties enumerate them and throw
    /// NullReferenceException before that.
    /// </summary>
    byte[] _btsTripleDES_KEY;
    byte[] _btsTripleDES_IV;
    byte[] _btsMd5Code;//TripleDES KEY與IV的HashCode

    public string GetStringSecurityKey
    {
        get
        {
            string strResult = null;
            foreach (byte ByteMD5 in _btsTripleDES_KEY)
            {
                // Gives two uppercase hex digits per byte, so 0x0A becomes "0A" and the 24-byte
                // key becomes 48 characters.
                strResult += ByteMD5.ToString("X2");
            }
            return strResult;
        }
    }

    public string GetStringSecurityIV
    {
        get
        {
            string strResult = null;
            foreach (byte ByteMD5 in _btsTripleDES_IV)
            {
                strResult += ByteMD5.ToString("X2");
            }
            return strResult;
        }
    }

    public byte[] GetSecurityKey()
    {
        return _btsTripleDES_KEY;
    }

    public byte[] GetSecurityIV()
    {
        return _btsTripleDES_IV;
    }

    #endregion

    #region --Security HashCode

    public byte[] GetHashByteCode()
    {
        return _btsMd5Code;
    }

    public string GetHashStringCode
    {
        get
        {
            string strResult = null;
            foreach (byte ByteMD5 in _btsMd5Code)
            {
                strResult += ByteMD5.ToString("X2");
            }
            return strResult;
        }
    }
    #endregion

    #region --Utilize Encoding File Name

    string _strEncodingFileName;

    public string UseEncodingFileName
    {
        get
        {
            return _strEncodingFileName;
        }
        set
        {
            _strEncodingFileName = value;
        }
    }

    #endregion

    #region --SHA256 HashCode to create Security Key & IV

    void CreateSecutiry(byte[] md5Code)
    {
        byte[] btsKey;
        byte[] btsIV;
        int i = 0;
        btsKey = new byte[md5Code.Length - 8];
        btsIV = new byte[8];
        _btsMd5Code = md5Code;
        // With a 32-byte digest the bound Length-9 is 23, so the key takes bytes 0 through 23, a
        // 24-byte three-key value.
        for (i = 0; i <= _btsMd5Code.Length - 9; i++)
        {
            btsKey[i] = _btsMd5Code[i];
        }
        for (i = 0; i <= 7; i++)
        {
            // Length-8+i runs from 24 to 31, the last eight bytes, so the key and IV never share
            // bytes.
            btsIV[i] = _btsMd5Code[_btsMd5Code.Length - 8 + i];
        }
        _btsTripleDES_KEY = btsKey;
        _btsTripleDES_IV = btsIV;
    }

    #endregion

    #region --Create Security Key to TripleDES String

    /// <summary>
    /// The same string always yields the same key and IV, which lets decryption reproduce the
    /// values used for encryption.
    /// </summary>
    public void TripleDES_CreateSecurityCode(string sKey)
    {
        //--將String轉換為SHA256加密Hash Code, 保證密碼為32Bit
        using (SHA256Managed oSHA256 = new SHA256Managed())
        {
            //--利用UTF8字串對映方式將輸入字串轉換成Hash code.
            CreateSecutiry(oSHA256.ComputeHash(Encoding.UTF8.GetBytes(sKey)));//將輸入字串以UTF8儲存Hash Code
        }
    }

    public void TripleDES_CreateSecurityFileCode()
    {
        // Uses the stored name; on a fresh struct it is null, and the Trim call in the overload
        // throws.
        TripleDES_CreateSecurityFileCode(_strEncodingFileName);
    }

    public void TripleDES_CreateSecurityFileCode(string FileName)
    {
        //--將檔案轉換為SHA256加密Hash Code
        using (SHA256Managed oSHA256 = new SHA256Managed())
        {
            // A blank name skips hashing and leaves the stored name, key and IV unchanged.
            if (!string.IsNullOrEmpty(FileName.Trim()))
            {
                _strEncodingFileName = FileName;
                using (System.IO.FileStream oFi = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    CreateSecutiry(oSHA256.ComputeHash(oFi));
                }
            }
        }
    }
    #endregion
}
