using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using DalvaTec.Validator;
using SYVEBEX.Security;
using syvebex.s050.common.vo;
using TreeMenu;
using Validator;
using Xunit;

namespace ESET.Tests
{
    /// <summary>
    /// 送件 and 匯出 of a case imported by ValidatorTests' helpers, from the main window's 編輯匣 against the
    /// stand-in server; Porter's case packages. Each test on a fresh copy of Config\edit.mdb.
    /// </summary>
    [Collection("edit.mdb")]
    public class SendTests
    {
        static readonly string Cases = Path.GetFullPath(Path.Combine("ServerData", "cases"));

        public SendTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
            TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default);
            TestEnv.ApplySettings((ApplicationSettingsBase)typeof(Global).Assembly.GetType("Validator.Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null));
        }

        /// <summary>Imports the case folder (a new one by default) with the test .pfx logged in, past a duplicate prompt; returns its InID.</summary>
        static string Import(string dir = null)
        {
            Signer.LoginSigner = GPKILib.LoginCheckPFX(TestEnv.Pfx, TestEnv.PfxPin);
            var r = ValidatorTests.Run(dir ?? Folder(), "匯入", DialogResult.Yes);
            Assert.True(r.summary.Contains("成功筆數：1筆"), r.log);
            return r.inID;
        }

        /// <summary>
        /// A patent case folder whose check-list links its attachments (orgName "title href=file:path", as the
        /// import and the send read them): 送件 reads the application again from SAVE and finds the attachments through the links.
        /// </summary>
        internal static string Folder()
        {
            string refId = "S-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string xml = ValidatorTests.Patent(refId, "基本資料表.pdf");
            string dir = ValidatorTests.Case("案件", "發明專利申請書.pdf", xml);
            xml = Regex.Replace(xml, "\">([^<>]+\\.pdf)<", m => " href=file:" + Path.Combine(dir, m.Groups[1].Value) + "\">" + m.Groups[1].Value + "<");
            ValidatorTests.Pdf(Path.Combine(dir, "發明專利申請書.pdf"), xml);
            return dir;
        }

        /// <summary>
        /// Checks the case in 編輯匣 and runs the job: with no zipPath by the form's own button (匯出's folder
        /// dialog answered OK), else as its buttons do; closes message boxes (kept in messages) and answers a
        /// duplicate prompt with No. Returns the detail log and summary.
        /// </summary>
        static (string log, string summary, DialogResult result) Run(string inID, string functionType, string zipPath, List<string> messages)
        {
            string log = "", summary = "";
            DialogResult result = DialogResult.None;
            using (var box = new BoxInForm())
            using (var timer = new Timer { Interval = 100 })
            {
                var list = box.listCases;
                box.Show();
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.IsHandleCreated && !x.IsDisposed).ToList())
                    {
                        // Dialogs may belong to the worker thread: read and answer them on their own thread.
                        if (f.GetType().Name == "MessageBoxForm")
                            f.BeginInvoke((Action)(() =>
                            {
                                lock (messages) messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                                f.DialogResult = DialogResult.OK;
                            }));
                        if (f.GetType().Name == "DialogForm")
                            f.DialogResult = DialogResult.OK;
                        if (f is PopDuplicate)
                            f.BeginInvoke((Action)(() =>
                            {
                                lock (messages) messages.Add(f.Controls.Find("richTextBox1", true)[0].Text);
                                f.DialogResult = DialogResult.No;
                            }));
                        if (f is ReporterSent && f.Controls.Find("panel1", true)[0].Visible)
                        {
                            log = f.Controls.Find("WinDetial", true)[0].Text;
                            summary = f.Controls.Find("labSummary", true)[0].Text;
                            ((Button)f.Controls.Find("btnSent", true)[0]).PerformClick();
                        }
                    }
                };
                timer.Start();
                var ids = box.GetType().GetField("m_Cases", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box) as System.Data.DataTable;
                int index = ids.Rows.Cast<System.Data.DataRow>().ToList().FindIndex(r => r["InID"].ToString() == inID);
                Assert.True(index >= 0, "編輯匣 lists the imported case");
                list.SetItemChecked(index, true);
                if (zipPath == null)
                    ((Button)box.Controls.Find(functionType == "送件" ? "btnSend" : "btnExport", true)[0]).PerformClick();
                else
                    result = box.RunReporter(functionType, zipPath);
            }
            return (log, summary, result);
        }

        static edit.BoxInRow BoxIn(string inID)
        {
            using (var adapter = new BoxInTableAdapter())
                return adapter.GetData(inID).Rows.Cast<edit.BoxInRow>().Single();
        }

        [Fact]
        public void SendUploadsTheCaseAndStopsWithoutALoginOrForADuplicate()
        {
            try
            {
                // The test cases' forms are alike: no case received by an earlier run may answer as a duplicate.
                if (Directory.Exists(Cases)) Directory.Delete(Cases, true);
                string dir = Folder();
                string inID = Import(dir);
                var messages = new List<string>();
                var r = Run(inID, "送件", null, messages);
                Assert.True(r.summary.Contains("成功筆數：1筆"), r.log + string.Join("\n", messages));

                string key = Path.GetFileName(Directory.GetDirectories(Cases).Single());
                string kept = Path.Combine(Cases, key);
                Assert.True(File.Exists(Path.Combine(kept, "case.xml")) && File.Exists(Path.Combine(kept, "receipt.xml")));
                using (var sent = new BoxSentViewTableAdapter())
                {
                    var row = sent.GetDataByInID(inID).Rows.Cast<edit.BoxSentViewRow>().Single();
                    Assert.Equal(key, row.RECEIVE_NO);
                    Assert.Equal("1" + key, row.RDC_DOC_ID);
                    Assert.True(File.Exists(Path.Combine("SAVE", row.SentID, "HTM", "web1.htm")));
                    // The stand-in joined the parts into the case zip that was signed and sent.
                    string zip = Directory.GetFiles(Path.Combine("SAVE", row.SentID), "*.zip").Single();
                    Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(kept, Path.GetFileName(zip))));
                }
                Assert.Contains("收文文號=1" + key, r.log);
                Assert.False(BoxIn(inID).isShowIn);

                // The same folder again. With no certificate logged in, 送件 is refused and the case stays in 編輯匣.
                string other = Import(dir);
                Signer.LoginSigner = null;
                messages.Clear();
                Run(other, "送件", null, messages);
                Assert.Contains("簽章送件前請先登錄簽章人憑證", messages);
                Assert.True(BoxIn(other).isShowIn);

                // Logged in, ReceiveCaseCheckService answers with the case just received, which stops it: nothing is
                // uploaded, and the case leaves 編輯匣 for a sent-box row with no receipt. The prompt stays hidden as in a
                // batch run: Mono's forms hang when the worker thread shows it.
                Signer.LoginSigner = GPKILib.LoginCheckPFX(TestEnv.Pfx, TestEnv.PfxPin);
                Case045.Global.SetisBatchT();
                r = Run(other, "送件", null, messages);
                Assert.True(r.summary.Contains("失敗筆數：1筆") && r.log.Contains("使用者中斷送件流程。"), r.log);
                Assert.Single(Directory.GetDirectories(Cases));
                using (var sent = new BoxSentViewTableAdapter())
                    Assert.Equal("", sent.GetDataByInID(other).Rows.Cast<edit.BoxSentViewRow>().Single().RECEIVE_NO);
            }
            finally
            {
                Signer.LoginSigner = null;
                TestEnv.EndBatch();
            }
        }

        [Fact]
        public void SendFailsOnceWhenTheSigningTimeCannotBeFetched()
        {
            var settings = (ApplicationSettingsBase)typeof(Global).Assembly.GetType("Validator.Properties.Settings")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            try
            {
                string inID = Import();
                // The server's time is out of reach: the logged-in applicant's signature fails, once, and the case with it.
                settings["Validator_S045UtilServert"] = "http://127.0.0.1:1/S045/S045UtilServert";
                // Back within reach after 30 s, so that a signing tried again and again ends (and fails the count below).
                using (new System.Threading.Timer(_ => TestEnv.ApplySettings(settings), null, 30000, System.Threading.Timeout.Infinite))
                {
                    var r = Run(inID, "送件", null, new List<string>());
                    Assert.True(r.summary.Contains("失敗筆數：1筆"), r.log);
                    Assert.Single(Regex.Matches(r.log, "無法取得現在時間"));
                }
            }
            finally
            {
                Signer.LoginSigner = null;
                TestEnv.ApplySettings(settings);
            }
        }

        [Fact]
        public void SendAfterARefusedExportIsRecordedAsSent()
        {
            try
            {
                if (Directory.Exists(Cases)) Directory.Delete(Cases, true);
                string inID = Import();
                var messages = new List<string>();
                // The service answers, so 匯出 of a small case is refused with the advice to send it.
                Run(inID, "匯出", null, messages);
                Assert.Contains("檢查「電子申請服務正常」且「您選擇的檔案小於500MB」，請使用「簽章並送件」功能進行送件。", messages);
                var r = Run(inID, "送件", null, messages);
                Assert.True(r.summary.Contains("成功筆數：1筆"), r.log + string.Join("\n", messages));
                using (var view = new BoxSentViewTableAdapter())
                using (var sent = new BoxSentTableAdapter())
                {
                    string sentID = view.GetDataByInID(inID).Rows.Cast<edit.BoxSentViewRow>().Single().SentID;
                    var row = sent.GetDataBy(sentID).Rows.Cast<edit.BoxSentRow>().Single();
                    Assert.True(row.isShowSent && !row.isShowExport);
                }
            }
            finally
            {
                Signer.LoginSigner = null;
                Case045.Global.SetisExpSendF();
            }
        }

        [Fact]
        public void ExportWritesTheCounterZipListAndLetter()
        {
            try
            {
                string inID = Import();
                string target = Path.Combine(Path.GetFullPath("TestData"), "Export", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(target);
                // As 編輯匣's 匯出 sets them when the service cannot be reached (below 500 MB an online case is sent instead).
                Case045.Global.SetisExpSendT();
                Global.SetisOffLineT();
                var messages = new List<string>();
                var r = Run(inID, "匯出", target, messages);
                Assert.True(r.summary.Contains("成功筆數：1筆"), r.log + string.Join("\n", messages));
                string zip = Path.GetFileName(Directory.GetFiles(target, "*.zip").Single());
                using (var sent = new BoxSentViewTableAdapter())
                {
                    var row = sent.GetDataByInID(inID).Rows.Cast<edit.BoxSentViewRow>().Single();
                    Assert.Equal(row.zipName, zip);
                    Assert.EndsWith(row.SentID.Substring(row.SentID.Length - 5) + ".zip", zip);
                    // It holds the case zip and its XML as saved under SAVE\<id>, under the package's password.
                    using (var file = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(target, zip)) { Password = RSAKeys.Decrypt(Base.KeyRSA_Pri) })
                    {
                        Assert.Equal(2, (int)file.Count);
                        foreach (string name in new[] { "P0101" + row.SentID + ".zip", "P0101" + row.SentID + ".xml" })
                            using (var entry = new MemoryStream())
                            {
                                file.GetInputStream(file.GetEntry(name)).CopyTo(entry);
                                Assert.Equal(File.ReadAllBytes(Path.Combine("SAVE", row.SentID, name)), entry.ToArray());
                            }
                    }
                }
                string csv = File.ReadAllLines(Directory.GetFiles(target, "P_*.csv").Single(), System.Text.Encoding.Default)[1];
                Assert.Contains(zip, csv);
                Assert.True(File.Exists(Path.Combine(target, "電子傳達替代方式申請函範本.docx")));
            }
            finally
            {
                Signer.LoginSigner = null;
                Case045.Global.SetisExpSendF();
                Global.SetisOffLineF();
            }
        }
    }
}
