/*
 * Loads a PKCS #12 certificate file with its PIN, checks its expiry, and reads holder and issuer
 * details into a Signer. It then signs and verifies data as attached CMS/PKCS #7 messages.
 * LoginCheckPFX fills the Signer, and FileSignature and TextSignature later use its CertPath and
 * PinCode to reopen the same file, so a Signer from it comes first. FileSignature signs the MD5
 * digest from calDigest rather than the file bytes. VerifySignature takes Base64 output from
 * either signing method and compares the embedded content with the bytes it is given.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using SYVEBEX.Security.Properties;
using syvebex.s050.common.vo;

namespace SYVEBEX.Security
{
    /// <summary>
    /// 提供以憑證檔案(.pfx)執行登入檢查、簽章及驗章等應用。
    /// </summary>
    public class GPKILib
    {
        /// <summary>
        /// 讀取軟體憑證(pfx檔)，取得登入者之憑證資訊
        /// </summary>
        /// <param name="path">憑證檔案路徑(pfx檔)</param>
        /// <param name="pincode">使用者之憑證PIN碼</param>
        /// <returns></returns>
        public static Signer LoginCheckPFX(String path, String pincode)
        {
            // errorMessage holds only the expiry failure and is thrown at the very end, so the
            // Signer is fully built and logged first, yet the caller of an expired certificate
            // still gets an exception instead of a Signer.
            string errorMessage = "";
            Signer signer = null;
            X509Certificate2 signerCert = null;
            // Opening the PKCS #12 file throws CryptographicException when the PIN is wrong or the
            // file cannot be read, so a failed login never reaches the checks below.
            signerCert = new X509Certificate2(path, pincode);
            signer = new Signer();
            signer.CertPath = path;
            signer.PinCode = pincode;
            // Passing 2 to getCertInfo forces its person rules whatever isPerson holds, so the
            // name and id both come from the CN piece of the subject.
            int type = 2;
            //檢查是否在有效期限內
            bool cardDateValid = true;
            bool isPerson = false;

            String SubjectJSON = signerCert.Subject;
            String strSN = signerCert.SerialNumber;
            // Both validity bounds become 14-digit yyyyMMddHHmmss strings, the form that
            // validateCardDate and the yyyy-MM-dd slicing further down expect.
            String notBeforeDate = signerCert.NotBefore.ToString("yyyyMMddHHmmss");
            String notafterDate = signerCert.NotAfter.ToString("yyyyMMddHHmmss");
            String strSubj = signerCert.Subject;
            String strIssuer = signerCert.Issuer;

            if (notafterDate.IndexOf("+") > -1)
            {
                notafterDate = notafterDate.Substring(0, notafterDate.IndexOf("+"));
            }
            // Only NotAfter is checked against the current clock, so a certificate whose NotBefore
            // lies in the future passes here.
            cardDateValid = validateCardDate(notafterDate, "cert");//to check client's card valid or not

            if (!cardDateValid)
            {
                errorMessage = "憑證/授權證已過期";
                Debug.WriteLine("憑證/授權證已過期");
            }

            // The type label depends on whether the subject contains one fixed organizational
            // unit; every other subject is labelled a plain software certificate.
            if (strSubj.IndexOf("OU=Taiwan Intellectual Property Office") > -1)
            {
                signer.CertTypeName = "智慧局專屬憑證";
            }
            else
            {
                signer.CertTypeName = "軟體憑證";
            }

            /** 取得發卡者的相關資訊 **/
            Debug.WriteLine("Content Type: " + X509Certificate2.GetCertContentType(path));
            // These lines and the extension loop below only write diagnostics to Debug output and
            // feed nothing into the Signer.
            Debug.WriteLine("Friendly Name:" + signerCert.FriendlyName);
            Debug.WriteLine("Certificate Verified?: " + signerCert.Verify().ToString());
            Debug.WriteLine("Simple Name: " + signerCert.GetNameInfo(X509NameType.SimpleName, true));
            Debug.WriteLine("Signature Algorithm: " + signerCert.SignatureAlgorithm.FriendlyName);
            Debug.WriteLine("Private Key: " + signerCert.PrivateKey.ToXmlString(false));
            Debug.WriteLine("Public Key: " + signerCert.PublicKey.Key.ToXmlString(false));
            Debug.WriteLine("Certificate Archived?: " + signerCert.Archived.ToString());
            Debug.WriteLine("Length of Raw Data: " + signerCert.RawData.Length.ToString());

            //The Extention
            X509ExtensionEnumerator enumerator = signerCert.Extensions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                X509Extension extension = enumerator.Current;
                AsnEncodedData asnData = new AsnEncodedData(extension.Oid, extension.RawData);
                Debug.WriteLine(extension.Oid.FriendlyName, "Extension type: ");
                Debug.WriteLine(asnData.Oid.FriendlyName, "Oid FriendlyName: ");
                Debug.WriteLine(asnData.Oid.Value, "Oid value: ");
                Debug.WriteLine(asnData.Format(true));
                Debug.WriteLine(Environment.NewLine);
            }

            //憑證的簽章功能
            X509Extension extKeyUsage = signerCert.Extensions["2.5.29.15"];
            AsnEncodedData ext = extKeyUsage == null ? null : new AsnEncodedData(extKeyUsage.Oid, extKeyUsage.RawData);
            // ValidateSign is true only when the key usage bits include DigitalSignature; for
            // example, a certificate marked only for KeyEncipherment yields false.
            signer.ValidateSign = ext != null && (new X509KeyUsageExtension(ext, false).KeyUsages & X509KeyUsageFlags.DigitalSignature) != 0;
            signer.Name = getCertInfo(SubjectJSON, type, "name", isPerson);
            // Id and CertId receive the same value, the part of the CN before its first hyphen.
            signer.Id = signer.CertId = getCertInfo(SubjectJSON, type, "id", isPerson);

            signer.IssueUnit = getCardUnit(strIssuer);
            // Only the first eight digits are kept, so a yyyyMMddHHmmss stamp becomes yyyy-MM-dd
            // and the time of day is dropped; ValidDate is built the same way from the expiry.
            signer.IssueDate = notBeforeDate.Substring(0, 4) + "-" + notBeforeDate.Substring(4, 2) + "-" + notBeforeDate.Substring(6, 2);
            signer.ValidDate = notafterDate.Substring(0, 4) + "-" + notafterDate.Substring(4, 2) + "-" + notafterDate.Substring(6, 2);

            // IssuerDER is left empty, so the issuer is identified here only by the IssueUnit text
            // and by the serial number, which is the hexadecimal string from
            // X509Certificate2.SerialNumber.
            signer.IssuerDER = "";
            signer.SerialNumber = strSN;

            Debug.WriteLine("憑證種類:" + signer.CertTypeName);
            Debug.WriteLine("憑證姓名:" + signer.Name);
            Debug.WriteLine("憑證id:" + signer.CertId);
            Debug.WriteLine("發卡單位:" + signer.IssueUnit);
            Debug.WriteLine("發卡日期:" + signer.IssueDate);
            Debug.WriteLine("卡片到期日:" + signer.ValidDate);
            Debug.WriteLine("憑證卡片序號:" + signer.SerialNumber);
  
            if (!String.IsNullOrEmpty(errorMessage))
            {
                throw new Exception(errorMessage);
            }

            return signer;
        }

        /// <summary>
        /// Builds an attached SignedData: the ContentInfo carries msg and the SignedCms is not
        /// detached, so Encode returns the signature and a copy of msg together, which VerifyMsg
        /// later reads back.
        /// </summary>
        private static byte[] SignMsg(byte[] msg, X509Certificate2 signerCert)
        {
            // Place message in a ContentInfo object.
            // This is required to build a SignedCms object.
            ContentInfo contentInfo = new ContentInfo(msg);

            // Instantiate SignedCms object with the ContentInfo above.
            // Has default SubjectIdentifierType IssuerAndSerialNumber.
            SignedCms signedCms = new SignedCms(contentInfo);

            // Format CmsSigner object for signing operation.
            CmsSigner cmsSigner = new CmsSigner(signerCert);

            // Only the signer's own certificate is included in the CMS/PKCS #7 encoding.
            cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;

            Debug.WriteLine("Computing signature with signer subject name {0} ... ", signerCert.SubjectName.Name);

            // Compute the signature. This does not Authenticode sign the content.
            signedCms.ComputeSignature(cmsSigner);

            Debug.WriteLine("Done.");

            // return the encoded CMS.
            return signedCms.Encode();
        }

        /// <summary>
        /// Returns false when the embedded content differs from sSignData or a signature check
        /// throws CryptographicException; Decode runs before the try, so a blob that is not valid
        /// CMS throws to the caller instead.
        /// </summary>
        private static bool VerifyMsg(byte[] encodedSignedCms, byte[] sSignData)
        {
            SignedCms signedCms = new SignedCms();

            // Decode message.
            signedCms.Decode(encodedSignedCms);

            try
            {
                // Retrieve content of signed message.
                byte[] decodedData = signedCms.ContentInfo.Content;

                // Convert to string.
                string decodedString = Encoding.UTF8.GetString(decodedData);

                // Convert to string.
                string srcString = Encoding.UTF8.GetString(sSignData);

                // The content check runs first and needs the exact bytes that were signed, both
                // sides decoded as UTF-8; for FileSignature output that is the 16-byte MD5 digest,
                // not the file itself.
                Debug.WriteLine("Checking SignData on message ... ");
                // Check SignData
                if (!decodedString.Equals(srcString))
                    return false;

                // CheckSignature(true) verifies only the signature values against the embedded
                // signer certificate and skips chain and validity-period checks, so the expiry
                // test in LoginCheckPFX is the only date check.
                Debug.WriteLine("Checking signature on message ... ");
                // Verify the signed and decoded CMS message.
                // This verifies that the message has not been tampered with and was signed by a holder 
                // of a valid corresponding private key. Only the message specified in the encodedCms 
                // parameter of the Decode method can be verified.
                signedCms.CheckSignature(true);

                Debug.WriteLine("Checking Hash on message ... ");
                signedCms.CheckHash();

                Debug.WriteLine("Done.");
            }
            catch (CryptographicException e)
            {
                Debug.WriteLine("VerifyMsg caught exception:  {0}", e.Message);
                Debug.WriteLine("Verification of the signed PKCS #7 failed. The message, signatures, or countersignatures may have been modified in transit or storage. The message signers or countersigners may not be who they claim to be. The message's authenticity or integrity, or both, are not guaranteed.");

                return false;
            }

            return true;
        }

        /// <summary>
        /// 對檔案做簽章
        /// </summary>
        /// <param name="signer">憑證之相關物件</param>
        /// <param name="pathFile">欲簽署之檔案路徑</param>
        /// <returns></returns>
        public static string FileSignature(Signer signer, String pathFile)
        {
            // signData stays empty when the file named by signer.CertPath no longer exists, so
            // that case returns an empty string while a null signer throws.
            string signData = "";
            if (signer != null)
            {
                if (File.Exists(signer.CertPath))
                {
                    // The certificate is reopened from disk with the stored PIN on every call; a
                    // Signer from LoginCheckPFX supplies both values.
                    X509Certificate2 signerCert = new X509Certificate2(signer.CertPath, signer.PinCode);

                    // The signed content is the MD5 digest of the file, so verification must be
                    // given calDigest of the same file.
                    byte[] byteData = calDigest(pathFile);

                    byte[] signedDataB64 = SignMsg(byteData, signerCert);

                    signData = Convert.ToBase64String(signedDataB64);
                }
            }
            else
            {
                throw new Exception("憑證未登入!!!");
            }

            return signData;
        }

        /// <summary>
        /// 對文字做簽章
        /// </summary>
        /// <param name="signer">憑證之相關物件</param>
        /// <param name="txtSignData">欲簽署之文字</param>
        /// <returns></returns>
        public static string TextSignature(Signer signer, String txtSignData)
        {
            // Unlike FileSignature, a missing certificate file falls through to the same exception
            // as a null signer, so this method either returns Base64 CMS or throws.
            string signData = "";
            if (signer != null)
            {
                if (File.Exists(signer.CertPath))
                {
                    X509Certificate2 signerCert = new X509Certificate2(signer.CertPath, signer.PinCode);

                    // The text is signed as its UTF-8 bytes, so VerifySignature needs
                    // Encoding.UTF8.GetBytes of the same text.
                    byte[] signedDataB64 = SignMsg(Encoding.UTF8.GetBytes(txtSignData), signerCert);

                    signData = Convert.ToBase64String(signedDataB64);

                    return signData;
                }
            }
            throw new Exception("憑證未登入!!!");
        }

        /// <summary>
        /// 驗證簽章內容
        /// </summary>
        /// <param name="b64_pkcs7">簽章內容，形式為Base64Encode之PKCS7格式，為Signature方法的回傳值</param>
        /// <param name="sSignData">被簽署之原始資料</param>
        /// <returns></returns>
        public static bool VerifySignature(string b64_pkcs7, byte[] sSignData)
        {
            // Convert.FromBase64String throws FormatException on input that is not Base64, before
            // any CMS work starts.
            byte[] encodedSignedCms = Convert.FromBase64String(b64_pkcs7);
            return VerifyMsg(encodedSignedCms, sSignData);
        }

        /// <summary>
        /// 驗證卡片有效日期
        /// </summary>
        /// <param name="card_end_day"></param>
        /// <param name="use_type"></param>
        /// <returns></returns>
        internal static bool validateCardDate(string card_end_day, string use_type)
        {
            // Null or empty input counts as expired. The yyyyMMdd day part is compared first and
            // the HHmmss time part only when the days match; use_type only picks which debug
            // message is written, "auth" or anything else.
            bool return_value = true;
            if (String.IsNullOrEmpty(card_end_day))
            {
                return false;
            }

            // Padding lets a shorter stamp still split into day and time; for example, a
            // yyyyMMddHH input gains "0000" and is read as that hour at minute zero.
            card_end_day = card_end_day.PadRight(14, '0');
            string date_time = DateTime.Now.ToString("yyyyMMddHHmmss");
            // Despite its name, year holds the whole eight-digit date as an integer; yyyyMMdd
            // integers sort in calendar order, so plain comparisons work.
            int year = int.Parse(date_time.Substring(0, 8));
            int year_time = int.Parse(date_time.Substring(8));
            int end_year = 0;
            int end_year_time = 0;
            try
            {
                // If parsing fails, end_year stays 0, which is below any current date, so a
                // malformed expiry is reported as expired.
                end_year = int.Parse(card_end_day.Substring(0, 8));
                end_year_time = int.Parse(card_end_day.Substring(8));
            }
            catch (Exception)
            {
            }

            bool isSameDay = false;
            if (year > end_year)
            {
                isSameDay = false;
                if ("auth".Equals(use_type))
                {
                    Debug.WriteLine("授權證已過期");
                }
                else
                {
                    Debug.WriteLine("憑證已過期");
                }
                return_value = false;
                return return_value;
            }
            else
            {
                if (year == end_year)
                {
                    isSameDay = true;
                }
                else
                {
                    isSameDay = false;
                }

                if (isSameDay)
                {
                    // On the expiry day itself the times decide: a current time of 120000 against
                    // an end time of 235959 is still valid, 235959 against 120000 has expired, and
                    // equal values count as valid.
                    if (year_time > end_year_time)
                    {
                        if ("auth".Equals(use_type))
                        {
                            Debug.WriteLine("授權證已過期");
                        }
                        else
                        {
                            Debug.WriteLine("憑證已過期");
                        }
                        return_value = false;
                        return return_value;
                    }
                }
                return return_value;
            }
        }

        /// <summary>
        /// 取得檔案之MD5檢核碼
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] calDigest(string filePath)
        {
            // The whole file is read into memory before hashing, and a missing file throws from
            // File.ReadAllBytes; the result is the 16-byte MD5 hash.
            byte[] fileBytes = File.ReadAllBytes(filePath);
            System.Security.Cryptography.MD5 myMd5 = System.Security.Cryptography.MD5.Create();
            fileBytes = myMd5.ComputeHash(fileBytes);

            return fileBytes;
        }

        /// <summary>
        /// Splits the distinguished name on ", " into pieces such as CN=... and O=..., then scans
        /// them in order; card_type 2 switches on the person rules regardless of is_person.
        /// </summary>
        internal static string getCertInfo(string cert_subject, int card_type, String get_type, bool is_person)
        {
            String value = "";
            StringBuilder builder = new StringBuilder(cert_subject);
            string[] sep = { ", " };
            List<String> list = new List<String>();
            string[] certList = builder.ToString().Split(sep, StringSplitOptions.RemoveEmptyEntries);
            foreach (String certContent in certList)
            {
                list.Add(certContent);
            }

            if (card_type == 2)
            {
                is_person = true;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (is_person)
                {
                    if (list[i].IndexOf("CN=") != -1)
                    {
                        // card_type 1 takes the whole CN value without breaking, so a later O
                        // piece can still replace it.
                        if (card_type == 1)
                        {
                            value = list[i].Replace("CN=", "");
                        }
                        else
                        {
                            if (get_type.IndexOf("name") != -1)
                            {
                                // For a CN piece "CN=ID-00-Name" the name is "Name", the text
                                // after the last hyphen; without any hyphen LastIndexOf gives -1
                                // and the whole piece, "CN=" included, is returned.
                                int index = list[i].LastIndexOf("-");
                                value = list[i].Substring(index + 1);
                                break;
                            }
                            else if (get_type.IndexOf("id") != -1)
                            {
                                // The same piece gives the id "ID"; the id branch needs a hyphen,
                                // because IndexOf returns -1 otherwise and Substring(0, -1) throws
                                // ArgumentOutOfRangeException.
                                int index = list[i].IndexOf("-");
                                value = list[i].Substring(0, index).Replace("CN=", "");
                                break;
                            }
                        }
                    }
                    else if (list[i].IndexOf("O=") != -1)
                    {
                        value = list[i].Replace("O=", "");
                        break;
                    }
                }
                else
                {
                    // Outside person mode there is no break, so the last O piece in the subject
                    // wins.
                    if (list[i].IndexOf("O=") != -1)
                    {
                        value = list[i].Replace("O=", "");
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Joins the last O value and the last OU value with no separator, O first whatever their
        /// order; for example, "OU=Unit, O=Org" gives "OrgUnit".
        /// </summary>
        internal static string getCardUnit(String card_issuer)
        {
            String value = "";
            StringBuilder builder = new StringBuilder(card_issuer);
            string[] sep = { ", " };
            List<String> list = new List<String>();
            string[] issuerList = builder.ToString().Split(sep, StringSplitOptions.RemoveEmptyEntries);
            foreach (String issuerContent in issuerList)
            {
                list.Add(issuerContent);
            }

            String info_0 = "", info_1 = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IndexOf("O=") != -1)
                {
                    info_0 = list[i].Replace("O=", "");
                }
                else if (list[i].IndexOf("OU=") != -1)
                {
                    info_1 = list[i].Replace("OU=", "");
                }
            }
            value = info_0 + info_1;

            // An issuer text containing one fixed CA name is replaced by a fixed display label.
            if (value.IndexOf("TaiCAUser CA") != -1)
            {
                value = "範例機關";
            }
            return value;
        }
    }
}
