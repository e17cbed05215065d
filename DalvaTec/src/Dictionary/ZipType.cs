namespace DalvaTec.Dictionary
{
    /// <summary>
    /// 壓縮檔類別(名稱併入案件壓縮檔密碼)
    /// </summary>
    public enum ZipType
    {
        /// <summary>
        /// Renaming a member changes the name used in archive passwords.
        /// </summary>
        DownLoad,//送文
        BoxOut,//收執
        Fail,//補送
        OldBoxExport,//舊收執匯出
        ExpSend,//匯出臨櫃送件
        SentCreateSuccess//送件成功清單
    }
}
