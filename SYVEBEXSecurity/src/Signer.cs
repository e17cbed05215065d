using System;
using System.Collections.Generic;
using System.Text;
using SYVEBEX.Security;
using syvebex.s050.common.util;

namespace syvebex.s050.common.vo
{
	public class Signer
	{
		/// <summary>
		/// The public fields and their properties share storage, so a write through either is seen
		/// by the other; the properties add no checks.
		/// </summary>
		public string id;
        public string name;
        public string certId;
		public string certTypeName;
		private int certType;
		/// <summary>
		/// Dates are kept as strings exactly as given; nothing here parses or checks their format.
		/// </summary>
		public string issueDate;
        public string validDate;
		public string issueUnit;
		public string serialNumber;
        public string issuerDER;
        // A card signer (PKCS11Box.login): the card's PKCS#11 library, CertPath its certificate's label on the card.
        private string cardIssuer;
        private bool validateSign;
        private string pinCode;
        private string certPath;
        // What the case XML holds for a signer (XMLBox.readSignerInfo / updateSignerInfo); the name parts are
        // never null, as updateSignerInfo trims them.
        public string signature, time, status, holderId, cardLevel;
        public string familyName = "", givenName = "", companyName = "";
        public bool isReceiver;
        public Signer attorney;

        /// <summary>登入者之憑證; null when nobody is logged in.</summary>
        public static Signer LoginSigner;
        /// <summary>此次登入過之憑證, by Id.</summary>
        public static Dictionary<string, Signer> SignerSet = new Dictionary<string, Signer>();

        /// <summary>
        /// 再次驗證登入者: true when a signer is logged in with an ID (the ID the S020 services are
        /// called with); throws when nobody is logged in.
        /// </summary>
        public static bool validate020Id()
        {
            if (LoginSigner == null) throw new Exception("憑證未登入!!!");
            return !String.IsNullOrEmpty(LoginSigner.Id);
        }

        /// <summary>對文字做簽章 with the signer's certificate: on its card (PKCS11Box) or its .pfx (GPKILib).</summary>
        public static string TextSignature(Signer signer, String txtSignData)
        {
            if (signer != null && signer.CardIssuer != null)
                return PKCS11Box.sign(signer, Encoding.UTF8.GetBytes(txtSignData));
            return GPKILib.TextSignature(signer, txtSignData);
        }

        /// <summary>
        /// 對檔案做簽章: the file's MD5; a card signs it as hex text (the card takes a zero-terminated string).
        /// </summary>
        public static string FileSignature(Signer signer, String pathFile)
        {
            if (signer != null && signer.CardIssuer != null)
                return PKCS11Box.sign(signer, Encoding.ASCII.GetBytes(BitConverter.ToString(GPKILib.calDigest(pathFile)).Replace("-", "")));
            return GPKILib.FileSignature(signer, pathFile);
        }
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        public string CertId
        {
            set { certId = value; }
            get { return certId; }
        }
        public string CertTypeName
        {
            set { certTypeName = value; }
            get { return certTypeName; }
        }
        /// <summary>
        /// CertType and CertTypeName are set independently; this class does not keep them
        /// consistent.
        /// </summary>
        public int CertType
        {
            set { certType = value; }
            get { return certType; }
        }
        public string IssueDate
        {
            set { issueDate = value; }
            get { return issueDate; }
        }
        public string ValidDate
        {
            set { validDate = value; }
            get { return validDate; }
        }
        public string IssueUnit
        {
            set { issueUnit = value; }
            get { return issueUnit; }
        }
        public string SerialNumber
        {
            set { serialNumber = value; }
            get { return serialNumber; }
        }
        public string IssuerDER
        {
            set { issuerDER = value; }
            get { return issuerDER; }
        }
        public string CardIssuer
        {
            set { cardIssuer = value; }
            get { return cardIssuer; }
        }
        public bool ValidateSign
        {
            set { validateSign = value; }
            get { return validateSign; }
        }
        public string PinCode
        {
            set { pinCode = value; }
            get { return pinCode; }
        }

        public string CertPath
        {
            get { return certPath; }
            set { certPath = value; }
        }
        /// <summary>
        /// The hash code stays the inherited reference-based one, matching the inherited Equals, so
        /// two signers with identical fields are still separate keys in a dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
