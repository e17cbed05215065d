/*
 * Queries the server for the logged-in signer's e-documents and opens the sign-and-download screen
 * for those with no download time. The query goes out as base64 of UTF-8 XML, and the answer comes
 * back the same way. The pending ISSUE entries are copied into a DataTable that is passed to
 * UC045_H01_SC03.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Util;
using IssueSign;
using IssueSign.UC045H03Service;
using syvebex.s050.common.vo;

namespace TreeMenu
{
    public partial class HelpForm
    {
        /// <summary>
        /// 電子公文：簽收下載(登入者尚未下載完成的電子送達公文)
        /// </summary>
        private void AddIssueSignFunctions()
        {
            treeMenu.Nodes.Add("ElecIssue", "電子公文").Nodes.Add("ElecIssueSign", "簽收下載");
            menuActions["ElecIssueSign"] = OpenElecIssueSign;
        }

        /// <summary>
        /// 憑證登入後，向伺服器(UC045H03)查詢登入者的電子公文，未有送達時間者交由 UC045_H01_SC03 簽收下載
        /// </summary>
        private void OpenElecIssueSign()
        {
            if (!CheckLogin())
            {
                return;
            }
            Signer signer = Signer.LoginSigner;
            // Only SIGNER_ID and SERIAL_NO are filled, from the login certificate; the other
            // filters stay empty.
            string query = "<QUERYROOT><ISSUE_NO></ISSUE_NO><SIGNER_ID>" + signer.Id + "</SIGNER_ID><SERIAL_NO>" + signer.serialNumber +
                "</SERIAL_NO><DOWNLOAD_DATE_S></DOWNLOAD_DATE_S><DOWNLOAD_DATE_E></DOWNLOAD_DATE_E><CASE_TYPE></CASE_TYPE></QUERYROOT>";
            string[] result;
            using (UC045H03ServiceImplService service = new UC045H03ServiceImplService())
            {
                result = service.QueryElecIssue(Convert.ToBase64String(Encoding.UTF8.GetBytes(query)));
            }
            // A null array is reported as a connection error; on FAIL, the second element is shown
            // as the message.
            if (result == null || result[0] == "FAIL")
            {
                Util_Comm_function.fShowMessageBox("error", result == null ? "連線異常，請洽詢客服" : result[1], "電子公文");
                return;
            }
            XmlDocument list = new XmlDocument();
            list.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(result[1])));
            DataTable docTable = new DataTable();
            // The column order must match the order of the values passed to Rows.Add below.
            foreach (string column in new[] { "signerId", "serialNumber", "issueDate", "issueNo", "TermEndDate", "rcvSn", "caseType" })
            {
                docTable.Columns.Add(column);
            }
            // Only ISSUE elements whose DOWNLOAD_TIME text is empty are taken, and an ISSUE with
            // no DOWNLOAD_TIME element is skipped. Each selected ISSUE must have all five child
            // elements read below.
            foreach (XmlNode issue in list.SelectNodes("//ISSUE[DOWNLOAD_TIME='']"))
            {
                docTable.Rows.Add(signer.Id, signer.serialNumber, issue["ISSUE_DATE"].InnerText, issue["ISSUE_NO"].InnerText,
                    issue["TERM_ENDDATE"].InnerText, issue["RCV_SN"].InnerText, issue["CASE_TYPE"].InnerText);
            }
            if (docTable.Rows.Count == 0)
            {
                Util_Comm_function.fShowMessageBox("info", "目前無待簽收下載的電子公文", "電子公文");
                return;
            }
            using (UC045_H01_SC03 form = new UC045_H01_SC03())
            {
                form.DocTable = docTable;
                form.ShowDialog(this);
            }
        }
    }
}
