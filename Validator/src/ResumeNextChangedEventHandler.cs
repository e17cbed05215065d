using DalvaTec.Validator;

namespace Validator
{
    /// <summary>
    /// 錯誤一併略過選項被改變(Args_ValidEvent.isResumeNext)
    /// </summary>
    public delegate void ResumeNextChangedEventHandler(object sender, Args_ValidEvent e);
}
