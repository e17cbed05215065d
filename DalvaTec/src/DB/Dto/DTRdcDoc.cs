namespace DalvaTec.DB.Dto
{
    /// <summary>
    /// Read-document record. SUCCESS holds the download state as a string rather than a bool, so
    /// its values are whatever the writer stored, and nothing here checks them.
    /// </summary>
    public class DTRdcDoc
    {
        /// <summary>
        /// 讀取檔流水號
        /// </summary>
        public string UID { get; set; }
        
        /// <summary>
        /// 讀取檔文號
        /// </summary>
        public string RDC_DOC_ID { get; set; }

        /// <summary>
        /// 申請案號
        /// </summary>
        public string APPLY_CASE_NO { get; set; }

        /// <summary>
        /// 讀取日時
        /// </summary>
        public string RDC_DATE_TIME { get; set; }

        /// <summary>
        /// 案件名稱
        /// </summary>
        public string CASE_CHI_NAME { get; set; }

        /// <summary>
        /// 事由
        /// </summary>
        public string CASE_REASON { get; set; }

        /// <summary>
        /// 代理人案號
        /// </summary>
        public string AGENT_CASE_NO { get; set; }

        /// <summary>
        /// 下載狀態
        /// </summary>
        public string SUCCESS { get; set; }
    }
}
