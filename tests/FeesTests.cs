/*
 * Tests the fee functions of the main window: re-downloading e-receipts, paying by eATM and by
 * card through the form's browser controls, the eATM request MAC, and the fee query web service
 * client. The settings come from the Fees assembly's Settings class, found by reflection, and the
 * server root is derived from its EATMTCBURL. Each test starts from a fresh edit.mdb, prepared
 * folders and no logged-in signer. The generic OpenFunction waits for a dialog of the given type
 * and returns its DialogResult, which the payment tests use to tell a paid run from an unpaid one.
 * PayBill calls the server's payBill endpoint by bill number or key; the paid runs call it before
 * the page's button is pressed.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.DB;
using DalvaTec.S045FeeService;
using DalvaTec.Util;
using Fees;
using Fees.EATM;
using FeesReview;
using Microsoft.Web.WebView2.WinForms;
using syvebex.s050.common.vo;
using TreeMenu;
using ViewCert;
using Xunit;
using static ESET.Tests.TestEnv;

namespace ESET.Tests
{
    /// <summary>Fees from the main window: e-receipt re-download, eATM and card payment; the eATM MAC; the fee query client.</summary>
    [Collection("edit.mdb")]
    public class FeesTests
    {
        static readonly string Server;

        static FeesTests()
        {
            // The Settings type is looked up by name in the assembly that holds EPayConstant, and
            // its Default instance is read by reflection.
            var settings = (ApplicationSettingsBase)typeof(EPayConstant).Assembly.GetType("Fees.Properties.Settings").GetProperty("Default").GetValue(null);
            TestEnv.ApplySettings(settings);
            Server = new Uri(new Uri((string)settings["EATMTCBURL"]), "/").AbsoluteUri;
        }

        public FeesTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
            Menu.Program.SetUpFolder();
            Signer.LoginSigner = null;
            Signer.SignerSet.Clear();
        }

        /// <summary>
        /// Reads a field of any visibility; if there is no field with that name, GetField returns
        /// null and the call throws.
        /// </summary>
        static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }

        /// <summary>Opens the main window's node and drives the dialog T it shows (TestEnv.OpenFunction); the dialog's result.</summary>
        static DialogResult OpenFunction<T>(string node, Func<T, bool> step, Action<HelpForm> then = null) where T : Form
        {
            T dialog = null;
            // The pattern match stores each form of type T in dialog before calling step. After
            // the call, dialog is the last T seen, and its DialogResult is the result. If no T was
            // ever passed in, dialog is null and the return line throws.
            TestEnv.OpenFunction(node, f => f is T t && step(dialog = t), then);
            return dialog.DialogResult;
        }

        /// <summary>The form button that the browser stand-in shows on its page, or null while it shows none.</summary>
        static Button Shown(Control browser) { return browser.Controls.OfType<Button>().SingleOrDefault(b => b.Visible); }

        static void PayBill(string by, string value)
        {
            using (var client = new WebClient())
                Assert.Equal("OK", client.DownloadString(Server + "payBill?" + by + "=" + value));
        }

        [Fact]
        public void ElecRecDLRedownloadsTheServersReceiptsAndFailsOnTheOneItRefuses()
        {
            LoginPfx(TestEnv.PfxPin);
            // The server serves files for the first two receipts only; the third must fail, so the
            // failed count is "1" and no PDF is written for it.
            string[] receipts = { "1130P0000001", "1130T0000002", "1130P0000009" };
            foreach (string no in receipts)
                DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISHISTORY, ISCompleted) VALUES (?, false, false)", DBUtility.Para("RECEIPT_NO", no));
            string dir = Util_Common._s045Path + "elecReceiptDir"; // as the screen names it
            if (Directory.Exists(dir)) Directory.Delete(dir, true);

            string failed = null;
            OpenFunction<UC045_F04_01_SC03>("ElecRecDL", f =>
            {
                if (!Find(f, "btnUCNEC0901_SCN01").Visible) return false;
                failed = Find(f, "lbfileCount2").Text;
                f.DialogResult = DialogResult.OK;
                return true;
            }, main => Assert.Equal("電子收據(2)", ((TreeView)Find(main, "treeMenu")).Nodes["Fee"].Nodes["ElecRecDL"].Text));

            Assert.Equal("1", failed);
            foreach (string no in receipts.Take(2))
                Assert.Equal(File.ReadAllBytes(Path.Combine("ServerData", "ElecReceipt", no + ".pdf")), File.ReadAllBytes(Path.Combine(dir, no + ".pdf")));
            Assert.False(File.Exists(Path.Combine(dir, receipts[2] + ".pdf")));
            // Only the two downloaded receipts are completed with FEE_AMOUNT filled in, and the T
            // receipt's FEE_TYPE comes from the server's data.
            Assert.Equal(2, DBUtility.GetSimpleDataCount("ElecReceipt", "where ISCompleted=true and FEE_AMOUNT<>''"));
            Assert.Equal("繳一期註冊費", DBUtility.ExecuteScalar("SELECT FEE_TYPE FROM ElecReceipt WHERE RECEIPT_NO='1130T0000002'"));
            Assert.Equal(1, DBUtility.GetSimpleDataCount("ElecReceipt", "where ISCompleted=false"));
            Assert.Equal(2, DBUtility.GetSimpleDataCount("ElecReceiptLog", "where ISCompleted=true and SIGNER_ID='A100000001'"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ElecRecDLCountsAReceiptWhoseFileComesBackEmptyAsFailedAndDoesNotReportItReceived()
        {
            LoginPfx(TestEnv.PfxPin);
            // Serves a new receipt whose XML is copied from 1130P0000001 with the number replaced,
            // paired with a zero-byte PDF.
            string no = "1130P0000003", served = Path.Combine("ServerData", "ElecReceipt", no), log = Path.Combine("ServerData", "ElecReceipt", "downloads.log");
            File.WriteAllText(served + ".xml", File.ReadAllText(Path.Combine("ServerData", "ElecReceipt", "1130P0000001.xml")).Replace("1130P0000001", no));
            File.WriteAllBytes(served + ".pdf", new byte[0]);
            DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISHISTORY, ISCompleted) VALUES (?, false, false)", DBUtility.Para("RECEIPT_NO", no));
            // The download log is captured first, so the final comparison shows that the
            // empty-file receipt added no log entry.
            string logged = File.Exists(log) ? File.ReadAllText(log) : "";

            string failed = null;
            try
            {
                OpenFunction<UC045_F04_01_SC03>("ElecRecDL", f =>
                {
                    if (!Find(f, "btnUCNEC0901_SCN01").Visible) return false;
                    failed = Find(f, "lbfileCount2").Text;
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
            }
            finally
            {
                // Removes the served files even when the dialog step fails, so later tests don't
                // see this receipt.
                File.Delete(served + ".xml");
                File.Delete(served + ".pdf");
            }

            Assert.Equal("1", failed);
            Assert.Equal(1, DBUtility.GetSimpleDataCount("ElecReceipt", "where ISCompleted=false"));
            Assert.Equal(logged, File.Exists(log) ? File.ReadAllText(log) : "");
        }

        /// <summary>
        /// The eATM payment: the page's own submit at load to the bank, the bank page's button back to the receiver;
        /// paid only if the test pays the bill.
        /// </summary>
        static DialogResult PayByEATM(bool pay)
        {
            return OpenFunction<EATMReview>("EATMPay", f =>
            {
                // Field returns object, so dynamic lets Url and DocumentText be read without
                // naming the control's type.
                dynamic browser = Field(f, "webBrowser1"); // the WebBrowser stand-in compiled into Fees.dll
                Uri url = browser.Url;
                string page = browser.DocumentText;
                // Url is null until the first page loads, so the step keeps polling.
                if (url == null) return false;
                if (url.AbsolutePath.EndsWith("fShop"))
                {
                    Assert.Contains("金額 9500", page);
                    // The bill number is taken from the page's BILLNO input, read with a regex.
                    if (pay) PayBill("billNo", Regex.Match(page, "name=\"BILLNO\" value=\"([^\"]+)\"").Groups[1].Value);
                    Button back = Shown((Control)browser);
                    Assert.Equal("返回商店", back.Text);
                    back.PerformClick();
                }
                else if ((bool)Field(f, "exeCompleted") && f.DialogResult == DialogResult.None)
                {
                    // Back on the form, the step waits until its exeCompleted field is true while
                    // no DialogResult is set yet, then closes it; the DialogResult left after
                    // closing is what PayByEATM returns.
                    f.Close();
                    return true;
                }
                return false;
            });
        }

        [Fact]
        public void EATMPaymentEndsUnpaidUnlessTheTestPaysTheBill()
        {
            Signer.LoginSigner = new Signer { id = "A100000001" };
            // The unpaid run comes first and the paid one second, with the same signer; the only
            // difference is the PayBill call.
            Assert.NotEqual(DialogResult.OK, PayByEATM(false));
            Assert.Equal(DialogResult.OK, PayByEATM(true));
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "eatmPage.htm");
        }

        /// <summary>The card payment: the card page for the bill's KEY, its 付款 button; authorised only if the test pays the bill.</summary>
        static DialogResult PayByCard(bool pay)
        {
            return OpenFunction<CreditCardReview>("CreditCardPay", f =>
            {
                var view = (WebView2)Field(f, "webView2");
                Button payButton = Shown(view);
                // The card page is recognised by an HPPRequest path plus a visible button; the KEY
                // query parameter of its URL is the key that PayBill sends.
                if (view.Source.AbsolutePath.EndsWith("HPPRequest") && payButton != null)
                {
                    Assert.Equal("付款", payButton.Text);
                    if (pay) PayBill("key", HttpUtility.ParseQueryString(view.Source.Query)["KEY"]);
                    payButton.PerformClick();
                }
                else if (view.Source.Query.Contains("id=0") && f.DialogResult == DialogResult.None)
                {
                    // On the page whose query holds id=0, exeCompleted must still be false; the
                    // test sets it to true before closing the form.
                    Assert.False(f.exeCompleted);
                    f.exeCompleted = true;
                    f.Close();
                    return true;
                }
                return false;
            });
        }

        [Fact]
        public void CreditCardPaymentEndsUnpaidUnlessTheTestPaysTheBill()
        {
            Signer.LoginSigner = new Signer { id = "A100000001" };
            Assert.NotEqual(DialogResult.OK, PayByCard(false));
            Assert.Equal(DialogResult.OK, PayByCard(true));
        }

        [Fact]
        public void EATMRequestMacVerifiesItsFieldsAndRefusesAChangedAmount()
        {
            var request = new XmlDocument();
            // The MAC covers the concatenated inner texts of every other child element, in
            // document order; changing 9500 to 9501 in that text must make verification fail.
            request.LoadXml(EATMRequestForm.EATMRequestForm2XML(new EATMRequestForm { BillNo = "B001", PayAmt = 9500 }));
            string mac = request.DocumentElement["MAC"].InnerText;
            string text = string.Concat(request.DocumentElement.ChildNodes.Cast<XmlNode>().Where(n => n.Name != "MAC").Select(n => n.InnerText));
            var util = new CryptologyUtil();
            Assert.True(util.EAMTMacDecryptEqual(text, mac));
            Assert.False(util.EAMTMacDecryptEqual(text.Replace("9500", "9501"), mac));
        }

        [Fact]
        public void FeeQueryThroughTheJoinedClientReadsTheServersUnpaidFees()
        {
            using (var service = new Fees.S045FeeServices.S045FeeService())
            {
                // For A100000001 over 2024, the server must return exactly one unpaid fee, for
                // case 113100001 with srBalance 7000.
                FeeUnpaid[] fees = service.queryPatentFeeUnpaid("A100000001", "20240101", "20241231", 10, true, 1, true);
                Assert.Equal("113100001", fees.Single().applyCaseNo);
                Assert.Equal(7000, fees[0].srBalance);
            }
        }
    }
}
