using System;
using System.Collections.Generic;
using CGP11CryptLib;
using SYVEBEX.Security;
using syvebex.s050.common.vo;

namespace syvebex.s050.common.util
{
    /// <summary>
    /// 卡片憑證(PKCS#11)工具 over CGP11Crypt (MELVEDORCardP11.dll, slot 0 = the reader). The card login
    /// (FmUCNEC0301_SCN01) opens the card, lists its certificates and logs in; a card signer's TextSignature and
    /// FileSignature sign on the card. ErrorCode keeps the library's code of the last failure (FSErrCode texts).
    /// It lives beside Signer, which calls it, as the security library cannot see ViewCert.
    /// </summary>
    public class PKCS11Box
    {
        /// <summary>卡片廠商之PKCS#11元件, which MELVEDORCardP11.dll loads.</summary>
        public static string P11Library = "CardP11.dll";

        private CGP11Crypt p11 = new CGP11Crypt();
        private string library;
        private int rtn;

        public int ErrorCode
        {
            get { return rtn; }
        }

        /// <summary>開啟卡片: the library, slot 0 and a session; false (ErrorCode) when there is no card.</summary>
        public bool open(string library)
        {
            this.library = library;
            if ((rtn = p11.P11Init(library)) == CGP11Crypt.CG_RTN_SUCCESS && (rtn = p11.P11SetCurrentSlot(0)) == CGP11Crypt.CG_RTN_SUCCESS)
                rtn = p11.P11SessionOpen();
            return rtn == CGP11Crypt.CG_RTN_SUCCESS;
        }

        public void close()
        {
            p11.P11SessionClose();
            p11.P11Final();
        }

        /// <summary>卡片上之憑證: label and subject of each.</summary>
        public Dictionary<string, string> getCertificates()
        {
            Dictionary<string, string> certs = new Dictionary<string, string>();
            int count = p11.P11GetObjectList(CGP11Crypt.CGP11_CERTIFICATE_OBJECT);
            rtn = p11.GetErrorCode();
            List<string> labels = new List<string>();
            for (int i = 0; i < count; i++)
                labels.Add(p11.P11GetObjectListLabel(i));
            p11.P11ReleaseObjectList(count);
            foreach (string label in labels)
                certs[label] = p11.CryptCertGetSubject(p11.P11ReadCertificate(label, 0), 0);
            return certs;
        }

        /// <summary>
        /// 卡片登入 with the certificate under label, read as GPKILib.LoginCheckPFX reads a .pfx. The signer keeps
        /// the card's library (CardIssuer), the label (CertPath) and the PIN to sign with later. Null (ErrorCode)
        /// when the card refuses the PIN; throws when the certificate has expired.
        /// </summary>
        public Signer login(string label, string pin)
        {
            if ((rtn = p11.P11Login(pin)) != CGP11Crypt.CG_RTN_SUCCESS)
                return null;
            p11.P11Logout();
            string cert = p11.P11ReadCertificate(label, 0);
            string subject = p11.CryptCertGetSubject(cert, 0);
            string notBefore = p11.CryptCertGetNotBefore(cert, 0);
            string notAfter = p11.CryptCertGetNotAfter(cert, 0);

            Signer signer = new Signer();
            signer.CardIssuer = library;
            signer.CertPath = label;
            signer.PinCode = pin;
            signer.CertTypeName = subject.IndexOf("OU=Taiwan Intellectual Property Office") > -1 ? "智慧局專屬憑證" : "卡片憑證";
            signer.Name = GPKILib.getCertInfo(subject, 2, "name", false);
            signer.Id = signer.CertId = GPKILib.getCertInfo(subject, 2, "id", false);
            signer.IssueUnit = GPKILib.getCardUnit(p11.CryptCertGetIssuer(cert, 0));
            signer.IssueDate = notBefore.Substring(0, 4) + "-" + notBefore.Substring(4, 2) + "-" + notBefore.Substring(6, 2);
            signer.ValidDate = notAfter.Substring(0, 4) + "-" + notAfter.Substring(4, 2) + "-" + notAfter.Substring(6, 2);
            signer.IssuerDER = "";
            signer.SerialNumber = p11.CryptCertGetSerialNumber(cert, 0);
            if (!GPKILib.validateCardDate(notAfter, "cert"))
                throw new Exception("憑證/授權證已過期");
            return signer;
        }

        /// <summary>
        /// 以卡片簽章: the card signer's card, its PIN, its certificate's key; base64 PKCS#7 (SHA-256) with data
        /// attached. The card takes data as a zero-terminated string.
        /// </summary>
        public static string sign(Signer signer, byte[] data)
        {
            PKCS11Box box = new PKCS11Box();
            string signature = "";
            if (box.open(signer.CardIssuer) && (box.rtn = box.p11.P11Login(signer.PinCode)) == CGP11Crypt.CG_RTN_SUCCESS)
            {
                signature = box.p11.P11Sign(signer.CertPath, 0, data, 0, CGP11Crypt.CG_ALGOR_SHA256);
                box.rtn = box.p11.GetErrorCode();
                box.p11.P11Logout();
            }
            box.close();
            if (signature == "")
                throw new Exception("卡片簽章失敗(" + box.rtn + ")，請確認讀卡機及卡片");
            return signature;
        }
    }
}
