/*
 * Signs and downloads e-documents from the main window in a single end-to-end test. It resets
 * edit.mdb and deletes any finish.xml files earlier runs left under ServerData/ElecIssue. It also
 * clears the download folder, sets splitSize to "1" and logs in with the test PFX. A Windows Forms
 * timer, whose ticks run on this thread's message loop, closes message boxes and waits for the
 * result form's button, which it then clicks. Afterwards the test checks the counts, the
 * downloaded bytes, each document's finish.xml and the ElecIssue rows.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.DB;
using DalvaTec.Util;
using IssueSign;
using syvebex.s050.common.vo;
using TreeMenu;
using ViewCert;
using Xunit;
using static ESET.Tests.TestEnv;

namespace ESET.Tests
{
    /// <summary>E-documents signed and downloaded from the main window (IssueSign against the stand-in's UC045H01/H03).</summary>
    [Collection("edit.mdb")]
    public class IssueSignTests
    {
        /// <summary>
        /// Reads one ElecIssue column for issueNo as a string; Convert.ToString returns "" for null
        /// or DBNull.
        /// </summary>
        static string Column(string column, string issueNo) { return Convert.ToString(DBUtility.ExecuteScalar("SELECT " + column + " FROM ElecIssue WHERE ISSUE_NO='" + issueNo + "'")); }

        [Fact]
        public void ElecIssueSignDownloadsInlineAndSplitDocumentsAndReportsTheOneWhoseDigestFails()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
            TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default);
            // Removes finish.xml files written by earlier runs, so the loads below only read what
            // this run writes.
            foreach (string finish in Directory.GetFiles(Path.Combine("ServerData", "ElecIssue"), "finish.xml", SearchOption.AllDirectories)) File.Delete(finish);
            string dir = AppDomain.CurrentDomain.BaseDirectory + "elecIssueDir";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            // splitSize is set to "1" only for this run; the finally block resets it to an empty
            // value.
            Config.SetConfigInfo("splitSize", "1");
            Signer.LoginSigner = null;
            Signer.SignerSet.Clear();
            LoginPfx(TestEnv.PfxPin);

            string[] counts = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    box.BeginInvoke((Action)box.Close);
                var form = Application.OpenForms.OfType<UC045_H01_SC03>().FirstOrDefault();
                if (form == null || !Find(form, "btnUCNEC0901_SCN01").Visible) return;
                // The timer stops before the click so a later tick can't read the labels or click
                // a second time.
                timer.Stop();
                counts = new[] { "lbfileCount", "lbfileCount1", "lbfileCount2" }.Select(n => Find(form, n).Text).ToArray();
                ((Button)Find(form, "btnUCNEC0901_SCN01")).PerformClick();
            };
            try
            {
                using (var main = new HelpForm())
                {
                    main.Show();
                    timer.Start();
                    main.OpenFunction("ElecIssueSign");
                }
            }
            finally
            {
                timer.Dispose();
                Config.SetConfigInfo("splitSize", "");
            }

            // The three count labels must read 3, 2 and 1, in the order of the names read above.
            Assert.Equal(new[] { "3", "2", "1" }, counts);
            string server = Path.Combine("ServerData", "ElecIssue");
            // Each row is case number, issue number, saved name and server name. For example,
            // ServerData/ElecIssue/11330000101_1/通知函.pdf must equal
            // elecIssueDir/113100001/113100001_11330000101_1/113100001_正本_1_通知函.pdf.
            foreach (var file in new[] {
                new[] { "113100001", "11330000101", "113100001_正本_1_通知函.pdf", "通知函.pdf" },
                new[] { "113100001", "11330000101", "113100001_附件一.txt", "附件一.txt" },
                new[] { "113200001", "11330000102", "113200001_正本_1_審定書.pdf", "審定書.pdf" } })
                Assert.Equal(File.ReadAllBytes(Path.Combine(server, file[1] + "_1", file[3])),
                    File.ReadAllBytes(Path.Combine(dir, file[0], file[0] + "_" + file[1] + "_1", file[2])));
            // Sorting with ordinal comparison keeps the check independent of culture and listing
            // order; the folder must hold exactly these two entries.
            Assert.Equal(new[] { "113100001_正本_1_通知函.pdf", "113100001_附件一.txt" },
                Directory.GetFileSystemEntries(Path.Combine(dir, "113100001", "113100001_11330000101_1")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            // The document whose digest fails gets no folder.
            Assert.False(Directory.Exists(Path.Combine(dir, "113100003", "113100003_11330000103_1")));

            foreach (string issueNo in new[] { "11330000101", "11330000102" })
            {
                var finish = new XmlDocument();
                finish.Load(Path.Combine(server, issueNo + "_1", "finish.xml"));
                Assert.Equal("SUCCESS", finish.SelectSingleNode("//RESULT").InnerText);
                DateTime time = DateTime.ParseExact(finish.SelectSingleNode("//DOWNLOAD_TIME").InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                // DOWNLOAD_TIME is stored with a year offset of 1911: a finish time of
                // 20240305143000 gives 2024 − 1911 = 113, which is stored as "113/03/05 14:30:00".
                Assert.Equal((time.Year - 1911) + time.ToString("/MM/dd HH:mm:ss"), Column("DOWNLOAD_TIME", issueNo));
            }
            // The first three columns are read from issue 11330000101 and the last three from
            // 11330000102, in the same order as the expected values.
            Assert.Equal(new[] { "開啟(1)", "查詢(1)", "正本", "A100000001", "01234567", "註冊" }, new[] { "ATTACH_COUNT", "CASE_NO_RELATIONS_COUNT", "RECEIVE_TYPE" }
                .Select(c => Column(c, "11330000101")).Concat(new[] { "SIGNER_ID", "TM_CASE_NO", "TM_CASE_NO_TYPE_DESC" }.Select(c => Column(c, "11330000102"))));
            Assert.Equal(3, DBUtility.GetSimpleDataCount("ElecIssueFile", "where SUCCESS=true"));
            Assert.Equal(2, DBUtility.GetSimpleDataCount("ElecIssueApplRel", "where ISSUE_NO='11330000101'"));
            // Only two ElecIssue rows exist, because the failed document is recorded in
            // ElecIssueFail with ISSHOW set.
            Assert.Equal(2, DBUtility.GetSimpleDataCount("ElecIssue", ""));

            Assert.Equal(1, DBUtility.GetSimpleDataCount("ElecIssueFail", "where ISSUE_NO='11330000103' and ISSHOW=true"));
            var failed = new XmlDocument();
            failed.Load(Path.Combine(server, "11330000103_1", "finish.xml"));
            // The failed document's finish.xml still reaches the server, with RESULT set to FAIL
            // and an ERRORMSG naming the download failure.
            Assert.Equal("FAIL", failed.SelectSingleNode("//RESULT").InnerText);
            Assert.Contains("公文檔案下載失敗", failed.SelectSingleNode("//ERRORMSG").InnerText);
            Directory.Delete(dir, true);
        }
    }
}
