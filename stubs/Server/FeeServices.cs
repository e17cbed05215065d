// Stand-in operations for the fee parts (012 Fees): the e-receipt service (UC045F01Service) and its files, the
// fee-payment service (S080FeeService), the bank's eATM page (fShop), the card payment page (HPPRequest,
// HPPPay) and their receiver (actionEATMReceiver.do). Billing answers unpaid: a bill is paid only after the
// test's own call payBill, which nothing in the client calls. Data folder layout:
//   ElecReceipt/<RECEIPT_NO>.xml, .pdf   a receipt's fields as <ELEC_RECEIPT> (SIGNER_ID the ID it is given to) and its file
//   ElecReceipt/downloads.log            the receipts whose download a client finished
//   S080FeeService/getSelectedFee.xml    <list><item uid="..">a Fee's fields in wire form</item></list>
//   bills/<billNo>.xml                   <bill no key uid amount paid/>, made by doEATM / doFeePay
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Web;
using System.Xml;

namespace StubServer
{
    public static partial class Server
    {
        const string S080Domain = "http://xsd.domain.s080.syvebex.braravio.com/xsd";

        static string B64(string xml) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)); }

        static string RcpError(string msg) { return B64("<ELEC_RECEIPT><ERROR>" + msg + "</ERROR></ELEC_RECEIPT>"); }

        static string Text(XmlDocument doc, string name) { var n = doc == null ? null : doc.SelectSingleNode("//" + name); return n == null ? "" : n.InnerText; }

        /// <summary>The receipt given to that signer, with its file; null when there is none.</summary>
        static XmlDocument Receipt(string receiptNo, string signerId)
        {
            var rcp = Load("ElecReceipt", receiptNo + ".xml");
            return rcp != null && Text(rcp, "SIGNER_ID") == signerId && File.Exists(Local("ElecReceipt", receiptNo + ".pdf")) ? rcp : null;
        }

        static string Hash(string receiptNo)
        {
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(Local("ElecReceipt", receiptNo + ".pdf")))).Replace("-", "");
        }

        /// <summary>getElecRcp: the receipt's file hash (HASH_CODE) for the signer to sign.</summary>
        [Op("UC045F01Service/getElecRcp")]
        static object GetElecRcp(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            string no = Text(req, "RECEIPT_NO"), id = Text(req, "SIGNER_ID");
            if (Receipt(no, id) == null) return RcpError("查無電子收據：" + no);
            return B64("<ELEC_RECEIPT><DOWNLOAD_SN>" + Text(req, "DOWNLOAD_SN") + "</DOWNLOAD_SN><RECEIPT_NO>" + no + "</RECEIPT_NO><SIGNER_ID>" + id +
                "</SIGNER_ID><HASH_CODE>" + Hash(no) + "</HASH_CODE></ELEC_RECEIPT>");
        }

        /// <summary>
        /// signElecRcp: SIGN_DATA must be a valid PKCS#7 signature of HASH_CODE by a certificate of SIGNER_ID;
        /// then the receipt's fields and FILE_URL.
        /// </summary>
        [Op("UC045F01Service/signElecRcp")]
        static object SignElecRcp(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            string no = Text(req, "RECEIPT_NO"), id = Text(req, "SIGNER_ID");
            var rcp = Receipt(no, id);
            if (rcp == null) return RcpError("查無電子收據：" + no);
            try
            {
                var cms = new SignedCms();
                cms.Decode(Convert.FromBase64String(Text(req, "SIGN_DATA")));
                cms.CheckSignature(true);
                if (Encoding.UTF8.GetString(cms.ContentInfo.Content) != Hash(no) || !cms.SignerInfos[0].Certificate.Subject.Contains(id))
                    return RcpError("簽章內容不符");
            }
            catch (CryptographicException ex) { return RcpError("簽章驗證失敗：" + ex.Message); }
            var url = rcp.CreateElement("FILE_URL");
            url.InnerText = c.Root + "ElecReceipt/" + Uri.EscapeDataString(no) + ".pdf";
            rcp.DocumentElement.AppendChild(url);
            return B64(rcp.OuterXml);
        }

        /// <summary>FinishElecRcp: a RESULT S is kept in the download log and answered with its DOWNLOAD_TIME.</summary>
        [Op("UC045F01Service/FinishElecRcp")]
        static object FinishElecRcp(Call c)
        {
            var req = Parse(FromBase64(c["arg0"]));
            string no = Text(req, "RECEIPT_NO");
            if (Text(req, "RESULT") != "S" || Receipt(no, Text(req, "SIGNER_ID")) == null) return RcpError("下載結果不符：" + no);
            string time = DateTime.Now.ToString("yyyyMMddHHmmss");
            lock (Ops) File.AppendAllText(Local("ElecReceipt", "downloads.log"), time + " " + no + " " + Text(req, "DOWNLOAD_SN") + Environment.NewLine);
            return B64("<ELEC_RECEIPT><RECEIPT_NO>" + no + "</RECEIPT_NO><DOWNLOAD_TIME>" + time + "</DOWNLOAD_TIME></ELEC_RECEIPT>");
        }

        static List<XmlElement> SelectedFees(string uid)
        {
            var doc = Load("S080FeeService", "getSelectedFee.xml");
            return doc == null ? new List<XmlElement>() : doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(i => i.GetAttribute("uid") == uid).ToList();
        }

        static string Field(XmlElement e, string name) { var f = e[name, e.NamespaceURI]; return f == null ? "" : f.InnerText; }

        /// <summary>getSelectedFee: the fees selected for payment by that user.</summary>
        [Op("S080FeeService/getSelectedFee")]
        static object GetSelectedFee(Call c) { return SelectedFees(c["uid"]); }

        /// <summary>doEATM / doFeePay: a new unpaid bill over the user's selected fees of those ids (all must be his).</summary>
        [Op("S080FeeService/doEATM")]
        [Op("S080FeeService/doFeePay")]
        static object NewBill(Call c)
        {
            var ids = c.Args.Where(a => a.LocalName == "receivableFeeIds").Select(a => a.InnerText).ToList();
            var fees = SelectedFees(c["uid"]).Where(f => ids.Contains(Field(f, "receivableFeeId"))).ToList();
            if (ids.Count == 0 || fees.Count != ids.Distinct().Count()) return BillMsg(null, "失敗");
            var doc = new XmlDocument();
            var bill = (XmlElement)doc.AppendChild(doc.CreateElement("bill"));
            bill.SetAttribute("no", NewKey());
            bill.SetAttribute("key", Guid.NewGuid().ToString("N"));
            bill.SetAttribute("uid", c["uid"]);
            bill.SetAttribute("amount", fees.Sum(f => int.Parse(Field(f, "receivableBalance"))).ToString());
            bill.SetAttribute("paid", "false");
            Directory.CreateDirectory(Local("bills"));
            doc.Save(Local("bills", bill.GetAttribute("no") + ".xml"));
            return BillMsg(bill, "成功");
        }

        /// <summary>doEATMReceiver: 成功 when the bill is paid, else 失敗.</summary>
        [Op("S080FeeService/doEATMReceiver")]
        static object DoEATMReceiver(Call c)
        {
            var bill = Bill(c["billNo"], null);
            return BillMsg(bill, Paid(bill) ? "成功" : "失敗");
        }

        static XmlElement BillMsg(XmlElement bill, string msg)
        {
            var doc = new XmlDocument();
            var m = doc.CreateElement("BillMsg");
            foreach (var f in new[] { "billNo:no", "key:key", "msg:", "payAmount:amount" })
            {
                string[] p = f.Split(':');
                string v = p[1] == "" ? msg : bill == null ? null : bill.GetAttribute(p[1]);
                if (v != null) m.AppendChild(doc.CreateElement(p[0], S080Domain)).InnerText = v;
            }
            return m;
        }

        /// <summary>The bill of that number or that card-page key; null when there is none.</summary>
        static XmlElement Bill(string no, string key)
        {
            if (!Directory.Exists(Local("bills"))) return null;
            foreach (string file in Directory.GetFiles(Local("bills"), "*.xml"))
            {
                var doc = new XmlDocument();
                doc.Load(file);
                if ((no != null && doc.DocumentElement.GetAttribute("no") == no) || (key != null && doc.DocumentElement.GetAttribute("key") == key))
                    return doc.DocumentElement;
            }
            return null;
        }

        static bool Paid(XmlElement bill) { return bill != null && bill.GetAttribute("paid") == "true"; }

        /// <summary>The test's own call that sets a bill (by billNo or key) paid; nothing in the client calls it.</summary>
        [Op("payBill")]
        static object PayBill(Call c)
        {
            var bill = Bill(c["billNo"], c["key"]);
            if (bill == null) return "NONE";
            bill.SetAttribute("paid", "true");
            bill.OwnerDocument.Save(Local("bills", bill.GetAttribute("no") + ".xml"));
            return "OK";
        }

        static string Page(string title, string body)
        {
            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>" + title + "</title></head><body>" + body + "</body></html>";
        }

        /// <summary>
        /// The bank's eATM page: the posted CardBillRq (base64 XML) shown with its bill and amount, and the
        /// form that returns the user to the request's RSURL with the bill number.
        /// </summary>
        [Op("fShop")]
        static object EATMPage(Call c)
        {
            var rq = Parse(FromBase64(HttpUtility.ParseQueryString(Encoding.ASCII.GetString(c.Body))["CardBillRq"]));
            string no = HttpUtility.HtmlAttributeEncode(Text(rq, "BILLNO"));
            return Page("eATM", "<p>繳費單號 " + no + " 金額 " + HttpUtility.HtmlEncode(Text(rq, "PAYAMT")) + "</p><form method=\"post\" action=\"" +
                HttpUtility.HtmlAttributeEncode(Text(rq, "RSURL")) + "\"><input type=\"hidden\" name=\"BILLNO\" value=\"" + no + "\"><input type=\"submit\" value=\"返回商店\"></form>");
        }

        /// <summary>The card payment page for a bill's key: its amount and the pay form (HPPPay).</summary>
        [Op("HPPRequest")]
        static object CardPage(Call c)
        {
            var bill = Bill(null, c["KEY"]);
            return Page("HPP", "<p>金額 " + (bill == null ? "" : bill.GetAttribute("amount")) + "</p><form method=\"get\" action=\"HPPPay\"><input type=\"hidden\" name=\"KEY\" value=\"" +
                HttpUtility.HtmlAttributeEncode(c["KEY"]) + "\"><input type=\"submit\" value=\"付款\"></form>");
        }

        /// <summary>The card page's pay step: to the receiver with id=1 (authorised) when the bill is paid, else id=0.</summary>
        [Op("HPPPay")]
        static object CardPay(Call c)
        {
            c.Res.Redirect(c.Root + "S080/actions/actionEATMReceiver.do?id=" + (Paid(Bill(null, c["KEY"])) ? "1" : "0") + "%26fromSys%3dNEW045");
            return "";
        }

        /// <summary>
        /// The receiver: for the bank's post, the page whose getExeState() tells whether the bill is paid
        /// (Success / Fail); for the card page's return, the result its id names.
        /// </summary>
        [Op("actionEATMReceiver.do")]
        static object Receiver(Call c)
        {
            string no = HttpUtility.ParseQueryString(Encoding.ASCII.GetString(c.Body))["BILLNO"];
            if (no != null)
            {
                string state = Paid(Bill(no, null)) ? "Success" : "Fail";
                return Page("eATM", "<script>function getExeState() { return \"" + state + "\"; }</script><p>" + (state == "Success" ? "繳費成功" : "尚未繳費") + "</p>");
            }
            return Page("HPP", "<p>" + ((c["id"] ?? "").StartsWith("1") ? "授權成功" : "交易取消") + "</p>");
        }
    }
}
