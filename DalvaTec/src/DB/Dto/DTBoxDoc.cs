namespace DalvaTec.DB.Dto
{
    /// <summary>
    /// Certificate record. Every field is a string, so dates and numbers stay as text and are never
    /// parsed or checked here.
    /// </summary>
    public class DTBoxDoc
    {
        /// <summary>
        /// 證明書流水號(牛皮檔組合: 程序類別碼-申請案號)
        /// </summary>
        public string UID { get; set; }

        /// <summary>
        /// 證明書號碼
        /// </summary>
        public string ISSUE_NO { get; set; }

        /// <summary>
        /// 發文日期
        /// </summary>
        public string ISSUE_DATE { get; set; }

        /// <summary>
        /// 申請案號
        /// </summary>
        public string APPLY_CASE_NO { get; set; }

        /// <summary>
        /// 證明書類型代碼(不完全)
        /// </summary>
        public string ISSUE_TYPE { get; set; }

        /// <summary>
        /// 代理人案號(之後拿去查電子函文)
        /// </summary>
        public string AGENT_CASE_NO { get; set; }
    }
}
