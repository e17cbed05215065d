namespace SYVEBEX.Security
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
		private string issueDate;
        public string validDate;
		public string issueUnit;
		private string serialNumber;
        private string issuerDER;
        private string cardIssuer;
        private bool validateSign;
        private string pinCode;
        private string certPath;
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
