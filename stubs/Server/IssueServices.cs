// Stand-in operations for the e-document parts (008 IssueSign): the sign-and-download service (UC045H01Service)
// and the query service (UC045H03Service). Data folder layout:
//   ElecIssue/<ISSUE_NO>_<RCV_SN>/issue.xml   the document as <ELEC_ISSUE> (SIGNER_ID it is served to, ISSUE_DATE,
//                                             TERM_ENDDATE, case fields) with one <FILE> (FILE_NAME, FILE_TYPE; SPLIT Y:
//                                             sent as zip parts; FILE_DIGEST_ADV: the digest it is sent with, else its own)
//   ElecIssue/<ISSUE_NO>_<RCV_SN>/<FILE_NAME> the files
//   ElecIssue/<ISSUE_NO>_<RCV_SN>/split/      the zip parts made by SignElecIssue, served by GET
//   ElecIssue/<ISSUE_NO>_<RCV_SN>/finish.xml  the client's last FinishElecIssue (RESULT, ERRORMSG) and its DOWNLOAD_TIME
// Results are {"SUCCESS" or "FAIL", base64 of the XML or the error text}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace StubServer
{
    public static partial class Server
    {
        static string[] Fail(string msg) { return new[] { "FAIL", msg }; }

        static string[] Success(string xml) { return new[] { "SUCCESS", B64("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml) }; }

        /// <summary>The document given to that signer; null when there is none.</summary>
        static XmlDocument Issue(XmlDocument req)
        {
            string key = Path.GetFileName(Text(req, "ISSUE_NO") + "_" + Text(req, "RCV_SN"));
            var doc = Load("ElecIssue", key, "issue.xml");
            return doc != null && Text(doc, "SIGNER_ID") == Text(req, "SIGNER_ID") ? doc : null;
        }

        static string IssueDir(XmlDocument issue) { return Local("ElecIssue", Text(issue, "ISSUE_NO") + "_" + Text(issue, "RCV_SN")); }

        static string Sha512(byte[] data)
        {
            using (var sha = SHA512.Create()) return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "");
        }

        static byte[] IssueFile(XmlDocument issue, XmlNode file) { return File.ReadAllBytes(Path.Combine(IssueDir(issue), Path.GetFileName(file["FILE_NAME"].InnerText))); }

        /// <summary>GetElecIssue: the document's files, each with its HASH_CODE (SHA-512) for the signer to sign.</summary>
        [Op("UC045H01Service/GetElecIssue")]
        static object GetElecIssue(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            var issue = Issue(req);
            if (issue == null) return Fail("查無電子公文：" + Text(req, "ISSUE_NO"));
            var sb = new StringBuilder("<ELEC_ISSUE>");
            foreach (string n in new[] { "ISSUE_NO", "RCV_SN", "CASE_TYPE", "SIGNER_ID" }) sb.Append("<" + n + ">" + Text(issue, n) + "</" + n + ">");
            var files = issue.SelectNodes("//FILE");
            sb.Append("<SERIAL_NO>" + Text(req, "SERIAL_NO") + "</SERIAL_NO><FILE_COUNT>" + files.Count + "</FILE_COUNT>");
            int sn = 0;
            foreach (XmlElement f in files)
                sb.Append("<FILE><SN>" + ++sn + "</SN><FILE_NAME>" + f["FILE_NAME"].InnerText + "</FILE_NAME><HASH_CODE>" + Sha512(IssueFile(issue, f)) + "</HASH_CODE></FILE>");
            return Success(sb.Append("</ELEC_ISSUE>").ToString());
        }

        /// <summary>
        /// SignElecIssue: every FILE's SIGN_DATA must be a valid PKCS#7 signature of its HASH_CODE by the certificate
        /// SERIAL_NO of SIGNER_ID. Then the document with SIGN_TIME and its files: FILE_BASE64, or for SPLIT Y the file
        /// zipped with the last 4 characters of SERIAL_NO as password, cut into SPLIT_SIZE KB parts (1024 when none)
        /// listed as SPLIT_FILE_LIST (FILE_URL, FILE_DIGEST_ADV).
        /// </summary>
        [Op("UC045H01Service/SignElecIssue")]
        static object SignElecIssue(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            var issue = Issue(req);
            if (issue == null) return Fail("查無電子公文：" + Text(req, "ISSUE_NO"));
            string serial = Text(req, "SERIAL_NO");
            foreach (XmlElement f in req.SelectNodes("//FILE"))
            {
                try
                {
                    var cms = new SignedCms();
                    cms.Decode(Convert.FromBase64String(f["SIGN_DATA"].InnerText));
                    cms.CheckSignature(true);
                    var cert = cms.SignerInfos[0].Certificate;
                    if (Encoding.UTF8.GetString(cms.ContentInfo.Content) != f["HASH_CODE"].InnerText || !cert.SerialNumber.Equals(serial, StringComparison.OrdinalIgnoreCase) || !cert.Subject.Contains(Text(req, "SIGNER_ID")))
                        return Fail("簽章內容不符");
                }
                catch (Exception ex) when (ex is CryptographicException || ex is FormatException || ex is NullReferenceException) { return Fail("簽章驗證失敗：" + ex.Message); }
            }
            int splitSize;
            if (!int.TryParse(Text(req, "SPLIT_SIZE"), out splitSize) || splitSize <= 0) splitSize = 1024;
            string dir = IssueDir(issue);
            issue.DocumentElement.AppendChild(issue.CreateElement("SIGN_TIME")).InnerText = DateTime.Now.ToString("yyyyMMddHHmmss");
            foreach (XmlElement f in issue.SelectNodes("//FILE"))
            {
                byte[] data = IssueFile(issue, f);
                if (f["FILE_DIGEST_ADV"] == null) f.AppendChild(issue.CreateElement("FILE_DIGEST_ADV")).InnerText = Sha512(data);
                if (f["SPLIT"] == null || f["SPLIT"].InnerText != "Y")
                {
                    f.AppendChild(issue.CreateElement("FILE_BASE64")).InnerText = Convert.ToBase64String(data);
                    continue;
                }
                byte[] zip = Zip(f["FILE_NAME"].InnerText, data, serial.Substring(serial.Length - 4));
                string split = Path.Combine(dir, "split", Path.GetFileNameWithoutExtension(f["FILE_NAME"].InnerText));
                Directory.CreateDirectory(split);
                for (int i = 0; i * splitSize * 1024 < zip.Length; i++)
                {
                    byte[] part = zip.Skip(i * splitSize * 1024).Take(splitSize * 1024).ToArray();
                    string name = (i + 1).ToString("000") + ".zip";
                    File.WriteAllBytes(Path.Combine(split, name), part);
                    var list = f.AppendChild(issue.CreateElement("SPLIT_FILE_LIST"));
                    list.AppendChild(issue.CreateElement("FILE_URL")).InnerText = c.Root + split.Substring(Data.Length + 1).Replace('\\', '/') + "/" + name;
                    list.AppendChild(issue.CreateElement("FILE_DIGEST_ADV")).InnerText = Sha512(part);
                }
            }
            return Success(issue.DocumentElement.OuterXml);
        }

        /// <summary>One stored entry with its size and CRC in the header, encrypted with the password.</summary>
        static byte[] Zip(string name, byte[] data, string password)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipOutputStream(ms) { IsStreamOwner = false, Password = password })
                {
                    var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                    crc.Update(data);
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(name)) { DateTime = DateTime.Now, Size = data.Length, Crc = crc.Value, CompressionMethod = CompressionMethod.Stored });
                    zip.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// FinishElecIssue: the client's RESULT (SUCCESS, or FAIL with ERRORMSG) is kept as finish.xml; SUCCESS is
        /// answered with the DOWNLOAD_TIME and STATUS 2 (delivered), FAIL with STATUS 1 (signed, not delivered).
        /// </summary>
        [Op("UC045H01Service/FinishElecIssue")]
        static object FinishElecIssue(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            var issue = Issue(req);
            if (issue == null) return Fail("查無電子公文：" + Text(req, "ISSUE_NO"));
            bool ok = Text(req, "RESULT") == "SUCCESS";
            string time = ok ? DateTime.Now.ToString("yyyyMMddHHmmss") : "";
            req.DocumentElement.AppendChild(req.CreateElement("DOWNLOAD_TIME")).InnerText = time;
            req.Save(Path.Combine(IssueDir(issue), "finish.xml"));
            return Success("<ELEC_ISSUE><ISSUE_NO>" + Text(issue, "ISSUE_NO") + "</ISSUE_NO><RCV_SN>" + Text(issue, "RCV_SN") + "</RCV_SN><STATUS>" + (ok ? "2" : "1") +
                "</STATUS><DOWNLOAD_TIME>" + time + "</DOWNLOAD_TIME></ELEC_ISSUE>");
        }

        /// <summary>
        /// QueryElecIssue: the documents of SIGNER_ID (and of ISSUE_NO and CASE_TYPE when given) as ISSUE (ISSUE_NO,
        /// RCV_SN, ISSUE_DATE, TERM_ENDDATE, CASE_TYPE, DOWNLOAD_TIME: empty until a download finished).
        /// </summary>
        [Op("UC045H03Service/QueryElecIssue")]
        static object QueryElecIssue(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            var sb = new StringBuilder("<ELEC_ISSUE_LIST>");
            string root = Local("ElecIssue");
            foreach (string dir in Directory.Exists(root) ? Directory.GetDirectories(root).OrderBy(d => d) : Enumerable.Empty<string>())
            {
                var issue = Load("ElecIssue", Path.GetFileName(dir), "issue.xml");
                if (issue == null || Text(issue, "SIGNER_ID") != Text(req, "SIGNER_ID")) continue;
                if (new[] { "ISSUE_NO", "CASE_TYPE" }.Any(n => Text(req, n) != "" && Text(req, n) != Text(issue, n))) continue;
                sb.Append("<ISSUE>");
                foreach (string n in new[] { "ISSUE_NO", "RCV_SN", "ISSUE_DATE", "TERM_ENDDATE", "CASE_TYPE" }) sb.Append("<" + n + ">" + Text(issue, n) + "</" + n + ">");
                sb.Append("<DOWNLOAD_TIME>" + Text(Load("ElecIssue", Path.GetFileName(dir), "finish.xml"), "DOWNLOAD_TIME") + "</DOWNLOAD_TIME></ISSUE>");
            }
            return Success(sb.Append("</ELEC_ISSUE_LIST>").ToString());
        }
    }
}
