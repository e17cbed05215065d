/*
 * Holds fixed values for the EATM payment request: endpoint URLs read once from application
 * settings, request field values, the TripleDES key and IV that CryptologyUtil uses, message texts
 * for reply codes, and the daily maintenance window.
 */
using System;
using System.Text;

namespace Fees.EATM
{
    public class EPayConstant
    {
        public static readonly string EATMTCBURL = Properties.Settings.Default.EATMTCBURL;
        public static readonly string TXTYPE = "2560";
        public static readonly string PAYNO = "YOUR_PAY_NO";
        public static readonly string PAYTYPE = "50078";
        public static readonly string PAYDT = "99991231";
        public static readonly string USERDATA = "SYVEBEX";
        public static readonly string RSURL = Properties.Settings.Default.RSURL;
        public static readonly int MAXAMT = 2000000;
        /// <summary>
        /// These arrays are not readonly, so any write to them changes every later MAC. TripleDES
        /// requires a 16- or 24-byte key and an 8-byte IV; otherwise its setters throw.
        /// </summary>
        public static byte[] IV = Encoding.ASCII.GetBytes("00000000");
        public static byte[] KEY = Encoding.ASCII.GetBytes("YOUR_24_BYTE_3DES_KEY___");

        public static readonly string V211 = "傳送序號重複，訊息丟棄";
        public static readonly string V199 = "主機交易逾時";
        public static readonly string V198 = "傳送MAC不符";
        public static readonly string V197 = "發生不明原因錯誤，請稍後查詢本筆交易是否成功";
        public static readonly string V196 = "無此委託單位";
        public static readonly string V195 = "發生不明原因錯誤，主機未處理";
        /// <summary>
        /// Matching is exact and case-sensitive, unknown codes give an empty string, and a null
        /// code throws. MsgM001 is declared below this method, but every static field initializer
        /// runs before the method can be called.
        /// </summary>
        public static string GetMsgByCode(string code)
        {
            if (code.Equals("V211"))
            {
                return "";
            }
            else if (code.Equals("V199"))
            {
                return V199;
            }
            else if (code.Equals("V198"))
            {
                return V198;
            }
            else if (code.Equals("V197"))
            {
                return V197;
            }
            else if (code.Equals("V196"))
            {
                return V196;
            }
            else if (code.Equals("V195"))
            {
                return V195;
            }
            else if (code.Equals("M001"))
            {
                return MsgM001;
            }
            else
            {
                return "";
            }
        }

        public static readonly string EndTimeStart = "2330";
        public static readonly string EndTimeEnd = "0030";
        public static readonly string MsgM001 = "eatm繳費功能於每日2330~0030系統定期維護";

        public static readonly string TimeLimit = "false";
    }
}
