/*
 * Builds the CardBillRq request XML for an eATM payment. Each field becomes an element in a fixed
 * order, with its value escaped for XML. The raw values are joined in the same order to form the
 * MAC input, and the MAC element is appended last.
 */
using System;
using System.Security;
using System.Text;

namespace Fees.EATM
{
    /// <summary>
    /// 合作金庫 eATM 繳費請求(CardBillRq)：繳費單號、金額，其餘為 EPayConstant 的固定值
    /// </summary>
    public class EATMRequestForm
    {
        /// <summary>
        /// These six fields default to EPayConstant values, so a caller normally sets only BillNo
        /// and PayAmt.
        /// </summary>
        public string TxType { get; set; } = EPayConstant.TXTYPE;
        public string PayNo { get; set; } = EPayConstant.PAYNO;
        public string PayType { get; set; } = EPayConstant.PAYTYPE;
        public string PayDT { get; set; } = EPayConstant.PAYDT;
        public string UserData { get; set; } = EPayConstant.USERDATA;
        public string RsURL { get; set; } = EPayConstant.RSURL;
        /// <summary>繳費單號(S080 帳單)</summary>
        public string BillNo { get; set; }
        /// <summary>繳費金額</summary>
        public int PayAmt { get; set; }

        /// <summary>
        /// 請求 XML；MAC 為其餘欄位依序串接後的 CryptologyUtil.getEAMTMac
        /// </summary>
        public static string EATMRequestForm2XML(EATMRequestForm form)
        {
            // Row order sets both the element order and the MAC input order, so reordering, adding
            // or removing a row changes the MAC.
            string[,] fields = {
                { "TXTYPE", form.TxType }, { "PAYNO", form.PayNo }, { "BILLNO", form.BillNo }, { "PAYTYPE", form.PayType },
                { "PAYAMT", form.PayAmt.ToString() }, { "PAYDT", form.PayDT }, { "USERDATA", form.UserData }, { "RSURL", form.RsURL } };
            StringBuilder xml = new StringBuilder("<CardBillRq>");
            StringBuilder macText = new StringBuilder();
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                // SecurityElement.Escape turns a null value into null, which AppendFormat writes
                // as an empty element.
                xml.AppendFormat("<{0}>{1}</{0}>", fields[i, 0], SecurityElement.Escape(fields[i, 1]));
                // The MAC covers the unescaped values: a value "A&B" appears as A&amp;B in the XML
                // but contributes "A&B" to the MAC input.
                macText.Append(fields[i, 1]);
            }
            xml.AppendFormat("<MAC>{0}</MAC>", new CryptologyUtil().getEAMTMac(macText.ToString()));
            return xml.Append("</CardBillRq>").ToString();
        }
    }
}
