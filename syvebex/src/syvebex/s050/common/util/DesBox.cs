using System;
using System.IO;
using SYVEBEX.Security;
using syvebex.s050.common.exception;

namespace syvebex.s050.common.util
{
    /// <summary>
    /// 送達卷加解密: the SYVEBEX standard 3DES (SYVEBEXTripleDES with its default key) over a whole file.
    /// </summary>
    public class DesBox
    {
        /// <summary>解密匯入檔: a decrypted copy (.zip) in the TempFolder; the file itself stays as it is.</summary>
        public FileInfo decryptImportFile(FileInfo file)
        {
            string plain = Path.Combine(ConstantLoader.getProperty(ConstantLoader.TempFolder), Path.GetFileNameWithoutExtension(file.Name) + ".zip");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(plain)));
            file.CopyTo(plain, true);
            string error = SYVEBEXTripleDES.DecryptFile(plain);
            if (error != "")
                throw new S050Exception(Message.Error_Zip_WrongFormat_S040, file.FullName, error);
            return new FileInfo(plain);
        }

        /// <summary>加密匯出: orgFile encrypted into toFile.</summary>
        public void encryptToFile(FileInfo orgFile, String toFile)
        {
            orgFile.CopyTo(toFile, true);
            string error = SYVEBEXTripleDES.EncryptFile(toFile);
            if (error != "")
                throw new S050Exception(Message.Error_Zip_OpenFile_Fail, toFile, error);
        }
    }
}
