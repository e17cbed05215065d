/*
 * Carries one filing case: form and version strings, fee, case numbers, send and delivery details,
 * local path and status, plus signer lists held as ArrayLists of Signer objects. The display
 * strings Applicants and Attorneys are built from ApplicantVOs and AttorneyVOs by
 * updateSignersString or UpdateSignersString, so those lists should be set before either is
 * called. checkSignedOK reads the same two lists to decide whether signing is complete. Equality
 * between cases is decided by XmlZipPath alone.
 */
using System;
using System.Collections;

/// <summary>
/// ApplyCaseVO 的摘要描述
/// </summary>
namespace syvebex.s050.common.vo
{
    /// <summary>
    /// ApplyCaseVO 的摘要描述
    /// </summary>
    public class ApplyCase
    {

        //以下3欄位 由 FormVO 中的 7,8,9 欄位用/整併
        private String editorVersion;// 1
        private String dtdVersion;// 2
        private String userVersion;// 3

        /// <summary>
        /// These are plain pass-through properties; none of the setters validate or trim, so null
        /// and empty values are kept as given.
        /// </summary>
        public String EditorVersion { get { return editorVersion; } set { editorVersion = value; } }
        public String DtdVersion { get { return dtdVersion; } set { dtdVersion = value; } }
        public String UserVersion { get { return userVersion; } set { userVersion = value; } }

        private String userCaseName;// 4
        private String formVersion;// 5
        private String formType;// 6
        private String formID;// 7
        private String formEncoding;// 8
        private String feeVersion;// 9
        private String feePrice;// 10
        private String caseName; // 11 s050_ApplyCase.d_case_name
        private String applyCaseNo;// 12
        private String applicants;// 13
        private String attorneys;// 14

        /// <summary>
        /// 非SOAP回傳參數，S050系統內部使用
        /// </summary>
        private ArrayList applicantVOs;
        /// <summary>
        /// Like applicantVOs, this list is read by checkSignedOK and getMultiSignerText, which cast
        /// each entry to Signer; both treat null as an empty list.
        /// </summary>
        private ArrayList attorneyVOs;
        private ArrayList attachments;


        public String UserCaseName { get { return userCaseName; } set { userCaseName = value; } }
        public String FormVersion { get { return formVersion; } set { formVersion = value; } }
        public String FormType { get { return formType; } set { formType = value; } }
        public String FormID { get { return formID; } set { formID = value; } }
        public String FormEncoding { get { return formEncoding; } set { formEncoding = value; } }
        public String FeeVersion { get { return feeVersion; } set { feeVersion = value; } }
        public String FeePrice { get { return feePrice; } set { feePrice = value; } }
        public String CaseName { get { return caseName; } set { caseName = value; } }
        public String ApplyCaseNo { get { return applyCaseNo; } set { applyCaseNo = value; } }
        public String Applicants { get { return applicants; } set { applicants = value; } }
        public String Attorneys { get { return attorneys; } set { attorneys = value; } }
        public ArrayList ApplicantVOs { get { return applicantVOs; } set { applicantVOs = value; } }
        public ArrayList AttorneyVOs { get { return attorneyVOs; } set { attorneyVOs = value; } }
        public ArrayList Attachments { get { return attachments; } set { attachments = value; } }

        private String sendDate;// sysdate 資料傳送系統日期時間 8
        private String sendDateEnd;
        private String deliverDate;// sysdate+1 類型:DATE 9
        private String failReason;// 10
        private String receiveNo;// 收文號 類型:CHAR(15) 11
        private String receiveDocNo; // 交付給郵局之掛號號碼 類型:CHAR(20) 12
        private String deletedFromMark;// 1:案件已確認 13
        private String xmlZipPath;


        // 以下 是動態添加的欄位
        public String SendDate { get { return sendDate; } set { sendDate = value; } }
        public String SendDateEnd { get { return sendDateEnd; } set { sendDateEnd = value; } }
        public String DeliverDate { get { return deliverDate; } set { deliverDate = value; } }
        public String FailReason { get { return failReason; } set { failReason = value; } }
        public String ReceiveNo { get { return receiveNo; } set { receiveNo = value; } }
        public String ReceiveDocNo { get { return receiveDocNo; } set { receiveDocNo = value; } }
        public String DeletedFromMark { get { return deletedFromMark; } set { deletedFromMark = value; } }
        public String XmlZipPath { get { return xmlZipPath; } set { xmlZipPath = value; } }


        // 電子e檔 的檔名格式為 申請號碼+.zip  其餘檔名使用上傳的原檔名
        String fileName;
        public String FileName { get { return fileName; } set { fileName = value; } }

        // 案件存放到本機的路徑
        String savedPath;
        public String SavedPath { get { return savedPath; } set { savedPath = value; } }

        // 本機案件狀態 
        // 0:已上傳 
        // 1:已通過檔案檢查 
        // 2:已通過代理人檢查 
        // 3:已通過申請人檢查 
        // 4:已檢查收據通知書
        // 5:已送件(5)
        // 6:已確認代收>可以補送
        // 7:已確認代收>不可補送
        // 9:已下載(未送件)
        String caseStatus;
        /// <summary>
        /// Holds one of the status codes listed above as a string; nothing here checks that the
        /// value is one of them.
        /// </summary>
        public String CaseStatus { get { return caseStatus; } set { caseStatus = value; } }

        /// <summary>
        /// Starts as an empty string rather than null, so reading it before any assignment gives
        /// "".
        /// </summary>
        String totalSendTime = "";
        public String TotalSendTime { get { return totalSendTime; } set { totalSendTime = value; } }

        /// <summary>
        /// Defaults to "443" as text; callers that need a number must parse it.
        /// </summary>
        String port = "443";
        public String Port { get { return port; } set { port = value; } }


        public ArrayList App { get { return app; } set { app = value; } }

        public ArrayList Att { get { return att; } set { att = value; } }

        ArrayList app;
        ArrayList att;


        bool chkFormTag = false;
        public bool ChkFormTag { get { return chkFormTag; } set { chkFormTag = value; } }

        ArrayList nationality;
        public ArrayList Nationality { get { return nationality; } set { nationality = value; } }

        String fileSize;
        public String FileSize { get { return fileSize; } set { fileSize = value; } }



        // equals 與 hashCode 
        public override bool Equals(Object objIn)
        {
            // Only another ApplyCase can be equal; any other type, including null, returns false.
            if (objIn is ApplyCase)
            {
                ApplyCase vo = (ApplyCase)objIn;

                // Compares zip paths after trimming both, so "a.zip " equals " a.zip"; all other
                // fields are ignored.
                if (this.xmlZipPath.Trim().Equals(vo.xmlZipPath.Trim()))
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Returns only fileName, which is null until FileName is set.
        /// </summary>
        public string getString()
        {
            return this.fileName;
        }


        /// <summary>
        /// 檢查是否已完成簽署
        /// </summary>
        /// <returns></returns>
        public bool checkSignedOK()
        {
            //因為只會有一個檢驗成功的代理人，所以檢查一個就夠了
            for (int i = 0; this.attorneyVOs != null && i < attorneyVOs.Count; i++)
            {
                // A single attorney whose status is "success" in any letter case is enough, so
                // "SUCCESS" also passes; later entries are not looked at.
                Signer attorneySigner = (Signer)attorneyVOs[i];
                if (attorneySigner.status != null && attorneySigner.status.Equals("success", StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }

            //有代理人但都未成功時
            if (this.attorneyVOs != null && this.attorneyVOs.Count > 0)
            {
                // Reached only when attorneys exist and none succeeded, so applicant signatures
                // are never checked in that case.
                return false;
            }



            // Starts true, so an empty or null applicant list with no attorneys counts as signed.
            bool retValue = true;


            for (int i = 0; this.applicantVOs != null && i < applicantVOs.Count; i++)
            {
                Signer tempSigner = (Signer)applicantVOs[i];

                // 在申請人有代理人時，使用代理人資訊
                if (tempSigner.attorney != null)
                {
                    // The applicant's attorney replaces the applicant, so the attorney's signature
                    // is the one that must be present.
                    tempSigner = tempSigner.attorney;
                }


                if (System.String.IsNullOrEmpty(tempSigner.signature))
                {
                    // The loop keeps going after a miss, but the result stays false; one applicant
                    // without a signature makes the whole check fail.
                    retValue = false;
                }
            }


            return retValue;

        }


        /// <summary>
        /// 刷新 申請人 代理人字串 的輸出形式
        /// </summary>
        public void updateSignersString()
        {
            // The attorney text always carries status marks; its length decides whether the
            // applicant text gets marks too.
            this.attorneys = getMultiSignerText(attorneyVOs, true);
            // This text is non-empty whenever the attorney list has an entry, because each entry
            // adds a mark; so when attorneys are present, applicants are listed without marks.
            if (this.attorneys.Length > 0)
            {
                this.applicants = getMultiSignerText(applicantVOs, false);
            }
            else
            {
                this.applicants = getMultiSignerText(applicantVOs, true);
            }

        }

        /// <summary>
        /// Builds a comma-separated list of signer names. With ind true, each name gets "ν " for
        /// status success or "- " otherwise, and a signer with an attorney gets the attorney's name
        /// in brackets. Example: A (success, attorney B) and C (no status) give "ν A(B), - C".
        /// </summary>
        private String getMultiSignerText(ArrayList signerList, Boolean ind)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder("");

            // A null list yields an empty string, which updateSignersString then reads as no
            // attorneys.
            if (signerList != null)
            {
                for (int i = 0; signerList != null && i < signerList.Count; i++)
                {
                    Signer vo = (Signer)signerList[i];

                    // Adds the separator only once the text is non-empty, so no leading or
                    // trailing comma appears.
                    if (text.Length != 0)
                        text.Append(", ");


                    if (ind)
                    {
                        if (vo.status != null && vo.status.Equals("success", StringComparison.CurrentCultureIgnoreCase))
                            text.Append("ν ");
                        else
                            text.Append("- ");

                    }
                    // 申請人
                    text.Append(vo.Name);

                    if (vo.attorney != null)
                        text.Append("(" + vo.attorney.Name + ")");
                }
            }
            return text.ToString();
        }


        /// <summary>
        /// Runs the same steps as updateSignersString, setting Attorneys first and then Applicants
        /// with or without marks.
        /// </summary>
        public void UpdateSignersString()
        {
            this.attorneys = getMultiSignerText(attorneyVOs, true);
            if (this.attorneys.Length > 0)
            {
                this.applicants = getMultiSignerText(applicantVOs, false);
            }
            else
            {
                this.applicants = getMultiSignerText(applicantVOs, true);
            }

        }
    }
}
