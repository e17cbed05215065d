/*
 * Holds one process-wide offline flag that starts false; callers read it with GetisOffLine and
 * switch it with SetisOffLineT or SetisOffLineF.
 */
namespace Validator
{
    /// <summary>
    /// 離線狀態(電子申請服務無法連線時設定)，送件/匯出流程共用
    /// </summary>
    public static class Global
    {
        private static bool isOffLine = false;

        public static bool GetisOffLine()
        {
            return isOffLine;
        }

        public static void SetisOffLineT()
        {
            isOffLine = true;
        }

        public static void SetisOffLineF()
        {
            isOffLine = false;
        }
    }
}
