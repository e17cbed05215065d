/*
 * Holds member data as plain strings for the three member forms, each of which shows a different
 * subset of these properties.
 */
namespace ViewCert
{
    /// <summary>
    /// 會員資料, as LoadMember fills it from MemberInfoService.queryInfo.
    /// </summary>
    internal class MemberInfromation
    {
        public string AccountType { get; set; }
        /// <summary>
        /// Uid is the first row, 帳號, of every form.
        /// </summary>
        public string Uid { get; set; }
        public string Email { get; set; }
        public string FullNameCH { get; set; }
        public string FullNameEN { get; set; }
        /// <summary>
        /// Company and representative names appear only in CompanyMemberForm.
        /// </summary>
        public string CompanyNameCH { get; set; }
        public string CompanyNameEN { get; set; }
        public string RpsNameCH { get; set; }
        public string RpsNameEN { get; set; }
        /// <summary>
        /// OfficeID, OfficeName, the office addresses and AttorneyNumber appear only in
        /// MemberAgentForm.
        /// </summary>
        public string OfficeID { get; set; }
        public string OfficeName { get; set; }
        public string TelephoneNumber { get; set; }
        public string Mobile { get; set; }
        public string FaxNumber { get; set; }
        public string LocalConAddrCH { get; set; }
        public string LocalConAddrEN { get; set; }
        /// <summary>
        /// Shown only in MemberAppForm, for the applicant.
        /// </summary>
        public string NationalAddrAllO { get; set; }
        public string OfficeAddrCH { get; set; }
        public string OfficeAddrEN { get; set; }
        public string CertificateNumber { get; set; }
        public string SerialNumber { get; set; }
        public string AttorneyNumber { get; set; }
        public string Status { get; set; }
    }
}
