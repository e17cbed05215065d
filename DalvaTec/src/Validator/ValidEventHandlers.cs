/*
 * Declares four validation event delegate types that share one Args_ValidEvent signature, plus
 * enums for a case's processing kind and result.
 */
namespace DalvaTec.Validator
{
    /// <summary>
    /// The four signatures are identical, so one handler method fits any of these delegate types.
    /// </summary>
    public delegate void ValidStartedEventHandler(object sender, Args_ValidEvent e);
    public delegate void ValidErrorEventHandler(object sender, Args_ValidEvent e);
    public delegate void ValidWarnEventHandler(object sender, Args_ValidEvent e);
    public delegate void ValidEndedEventHandler(object sender, Args_ValidEvent e);

    // 案件的處理種類：檢核、匯入、送件
    public enum TransType { valid, import, sent, Update }

    // 案件的處理結果
    public enum CaseResult { none, successed, failed, cancelled }
}
