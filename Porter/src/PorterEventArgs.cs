/*
 * Carries one step's completion percent and message to PorterEventHandler subscribers; Update
 * overwrites both fields and returns the same instance, so one object can be reused.
 */
using System;

namespace Porter
{
    public delegate void PorterEventHandler(object sender, PorterEventArgs e);

    /// <summary>
    /// 匯出/匯入進度：本步驟完成比例與訊息
    /// </summary>
    public class PorterEventArgs : EventArgs
    {
        public int m_Percent;
        public string m_Message;

        public PorterEventArgs Update(int percent, string message)
        {
            m_Percent = percent;
            m_Message = message;
            return this;
        }
    }
}
