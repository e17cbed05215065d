namespace DalvaTec.DB.Dto
{
    /// <summary>
    /// Electronic official letter record. Every value is a string, including the counts
    /// (ATTACH_COUNT, CASE_NO_RELATIONS_COUNT, HANDLING_DURATION), the dates and the yes/no flags
    /// (ISHISTORY, ISREDOWNLOAD, ISEXPORT), so callers must parse them, and nothing here checks
    /// format or range. APPLY_CASE_NO and AGENT_CASE_NO match the same fields on the certificate
    /// and read-document records, which is how letters are found from a certificate's agent case
    /// number. DOWNLOAD_TIME and ORIDOWNLOAD_TIME are separate fields, so the original download
    /// date is kept apart from the latest one.
    /// </summary>
    public class DTElecIssue
    {
        /// <summary>
        /// 文號
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 簽署者代號
        /// </summary>
        public string SIGNER_ID { get; set; }

        /// <summary>
        /// 簽署者名
        /// </summary>
        public string SIGNER_NAME { get; set; }

        /// <summary>
        /// 收文序號
        /// </summary>
        public string RCV_SN { get; set; }

        /// <summary>
        /// 証書號碼
        /// </summary>
        public string ISSUE_NO { get; set; }

        /// <summary>
        /// 發文日
        /// </summary>
        public string ISSUE_DATE { get; set; }

        /// <summary>
        /// 商標案號
        /// </summary>
        public string TM_CASE_NO { get; set; }

        /// <summary>
        /// 案號類別
        /// </summary>
        public string TM_CASE_NO_TYPE_DESC { get; set; }

        /// <summary>
        /// 申請案號
        /// </summary>
        public string APPLY_CASE_NO { get; set; }

        /// <summary>
        /// 簽署日期
        /// </summary>
        public string SIGN_TIME { get; set; }

        /// <summary>
        /// 授權使用截止日期
        /// </summary>
        public string TERM_ENDDATE { get; set; }

        /// <summary>
        /// 下載日期
        /// </summary>
        public string DOWNLOAD_TIME { get; set; }

        /// <summary>
        /// 案號種類
        /// </summary>
        public string CASE_TYPE { get; set; }

        /// <summary>
        /// 事由代碼
        /// </summary>
        public string CASE_REASON { get; set; }

        /// <summary>
        /// 是否歷史資料
        /// </summary>
        public string ISHISTORY { get; set; }

        /// <summary>
        /// 是否再次下載
        /// </summary>
        public string ISREDOWNLOAD { get; set; }

        /// <summary>
        /// 知悉應命代號
        /// </summary>
        public string RECEIVER_ID { get; set; }

        /// <summary>
        /// 知悉應命人名
        /// </summary>
        public string RECEIVER_NAME { get; set; }

        /// <summary>
        /// 是否已經匯出
        /// </summary>
        public string ISEXPORT { get; set; }

        /// <summary>
        /// 函文代碼
        /// </summary>
        public string ISSUE_NO_TYPE { get; set; }

        /// <summary>
        /// 函文處理期限
        /// </summary>
        public string HANDLING_DATE { get; set; }

        /// <summary>
        /// 函文處理期限天數
        /// </summary>
        public string HANDLING_DURATION { get; set; }

        /// <summary>
        /// 審查人
        /// </summary>
        public string EXAMINER { get; set; }

        /// <summary>
        /// IPC
        /// </summary>
        public string IPC_CODE { get; set; }

        /// <summary>
        /// 代理人案號
        /// </summary>
        public string AGENT_CASE_NO { get; set; }

        /// <summary>
        /// 附件筆數
        /// </summary>
        public string ATTACH_COUNT { get; set; }

        /// <summary>
        /// 案號關聯筆數
        /// </summary>
        public string CASE_NO_RELATIONS_COUNT { get; set; }

        /// <summary>
        /// 送件方式
        /// </summary>
        public string RECEIVE_TYPE { get; set; }

        /// <summary>
        /// 函文主旨
        /// </summary>
        public string RCV_TITLE { get; set; }

        /// <summary>
        /// 原始下載日期
        /// </summary>
        public string ORIDOWNLOAD_TIME { get; set; }
    }
}
