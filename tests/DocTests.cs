/*
 * Drives the main window's document functions through TestEnv.OpenFunction. The step given to it
 * receives a form and returns true once the test has what it needs. The first test seeds BoxDoc
 * and IssueFile rows for two signers and checks that only the logged-in signer's pending issue
 * files are downloaded into issueDir and marked in the database. The second searches the issued
 * documents of a case, records the listed rows, and clicks the first file's link to download it.
 * Downloaded files are compared byte for byte with those held under ServerData for case 113100001.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BoxDoc;
using CaseReview;
using DalvaTec.DB;
using syvebex.s050.common.vo;
using TreeMenu;
using Xunit;
using static ESET.Tests.TestEnv;

namespace ESET.Tests
{
    /// <summary>Issued and received documents from the main window against the stand-in: BoxDoc's unfinished files, CaseReview's 發文 list.</summary>
    [Collection("edit.mdb")]
    public class DocTests
    {
        /// <summary>
        /// Both tests download into this folder; the constructor deletes it so the existence checks
        /// only see files from the current test.
        /// </summary>
        static readonly string IssueDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "issueDir");

        /// <summary>
        /// The static constructor applies the settings once for the class, before the first test
        /// runs.
        /// </summary>
        static DocTests() { TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default); }

        public DocTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
            Signer.SignerSet.Clear();
            // Logs in as A100000001, so the seeded rows for B200000002 must be left alone.
            Signer.LoginSigner = new Signer { id = "A100000001" };
            if (Directory.Exists(IssueDir)) Directory.Delete(IssueDir, true);
        }

        /// <summary>
        /// Builds ServerData/SCNEC0901Service/113100001/&lt;path…&gt;; for example,
        /// Held("11320000101", "發文.pdf") is the file served for that issue number.
        /// </summary>
        static byte[] Held(params string[] path) { return File.ReadAllBytes(Path.Combine(new[] { "ServerData", "SCNEC0901Service", "113100001" }.Concat(path).ToArray())); }

        [Fact]
        public void UnfinishedIssueFilesOfTheSignerAreDownloadedAndMarkedDone()
        {
            // Documents 1, 2 and 4 belong to the logged-in signer and document 3 to another; the
            // IssueFile rows link file 1 to document 1, file 2 to document 4, file 3 to document 2
            // and file 4 to document 3.
            DBUtility.execCommand("INSERT INTO BoxDoc (ID, UID, ISSUE_NO, APPLY_CASE_NO, ISSUE_TYPE) VALUES (1, 'A100000001', '11320000101', '113100001', '審查意見通知函')");
            DBUtility.execCommand("INSERT INTO BoxDoc (ID, UID, ISSUE_NO, APPLY_CASE_NO, ISSUE_TYPE) VALUES (2, 'A100000001', '11320000199', '113100001', '核駁審定書')");
            DBUtility.execCommand("INSERT INTO BoxDoc (ID, UID, ISSUE_NO, APPLY_CASE_NO, ISSUE_TYPE) VALUES (3, 'B200000002', '11320000102', '113100001', '核准審定書')");
            DBUtility.execCommand("INSERT INTO BoxDoc (ID, UID, ISSUE_NO, APPLY_CASE_NO, ISSUE_TYPE) VALUES (4, 'A100000001', '11320000103', '113100001', '引證文件')");
            DBUtility.execCommand("INSERT INTO IssueFile (ID, BOX_DOC_ID, FILE_NAME, FILE_TYPE) VALUES (1, 1, '審查意見通知函', '發文')");
            DBUtility.execCommand("INSERT INTO IssueFile (ID, BOX_DOC_ID, FILE_NAME, FILE_TYPE) VALUES (2, 4, '引證文件.pdf', '發文')");
            DBUtility.execCommand("INSERT INTO IssueFile (ID, BOX_DOC_ID, FILE_NAME, FILE_TYPE) VALUES (3, 2, '核駁審定書', '發文')");
            DBUtility.execCommand("INSERT INTO IssueFile (ID, BOX_DOC_ID, FILE_NAME, FILE_TYPE) VALUES (4, 3, '核准審定書', '發文')");

            string done = null;
            OpenFunction("BoxDoc", f =>
            {
                // The step waits for the result form with its button visible, reads the count
                // label and then clicks the button.
                if (!(f is FmUCNEC0903_SCN01) || !Find(f, "btnUCNEC0901_SCN01").Visible) return false;
                done = Find(f, "lbfileCount").Text;
                ((Button)Find(f, "btnUCNEC0901_SCN01")).PerformClick();
                return true;
            });

            // Two of the signer's three files succeed. File 3 (issue 11320000199) gets no folder
            // and is marked SUCCESS=false with ISSUE_TIME set. File 4, for the other signer, keeps
            // a null ISSUE_TIME.
            Assert.Equal("2", done);
            // The saved name comes from FILE_NAME: 審查意見通知函 becomes 審查意見通知函.pdf, while 引證文件.pdf is
            // kept as it is.
            Assert.Equal(Held("11320000101", "發文.pdf"), File.ReadAllBytes(Path.Combine(IssueDir, "11320000101", "審查意見通知函.pdf")));
            Assert.Equal(Held("11320000103", "發文.pdf"), File.ReadAllBytes(Path.Combine(IssueDir, "11320000103", "引證文件.pdf")));
            Assert.False(Directory.Exists(Path.Combine(IssueDir, "11320000199")));
            Assert.Equal(2, DBUtility.GetSimpleDataCount("IssueFile", "where SUCCESS=true and ID<3"));
            Assert.Equal(1, DBUtility.GetSimpleDataCount("IssueFile", "where SUCCESS=false and ID=3 and ISSUE_TIME<>''"));
            Assert.Equal(1, DBUtility.GetSimpleDataCount("IssueFile", "where ISSUE_TIME is null and ID=4"));
        }

        [Fact]
        public void IssuedDocumentListOfACaseAndTheDownloadOfOneFile()
        {
            string[] rows = null;
            string file = Path.Combine(IssueDir, "11320000103", "引證文件.pdf");
            OpenFunction("IssueDoc", f =>
            {
                // On the search form the step fills its only text box with the case number,
                // presses the accept button and keeps polling.
                if (f.Text == "發文查詢")
                {
                    f.Controls.OfType<TextBox>().Single().Text = "113100001";
                    ((Button)f.AcceptButton).PerformClick();
                    return false;
                }
                var grid = f is FmCaseReview1002_SCN01 ? (DataGridView)Find(f, "dataGridView1") : null;
                // The result grid can show up before its rows are filled, so the step waits until
                // it has at least one row.
                if (grid == null || grid.Rows.Count == 0) return false;
                // The step is called over and over; the null check makes sure the rows are
                // recorded and the link clicked only once.
                if (rows == null)
                {
                    rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["gvFILE_NAME"].Value + "|" + r.Cells["gvRDC_DOC_ID"].Value).ToArray();
                    grid.CurrentCell = grid.Rows[0].Cells["gvFILE_NAME"];
                    // A second click while the download still runs is ignored.
                    MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    // OnCellContentClick is protected, so it is invoked by reflection; the loop
                    // fires it twice on row 0's file cell.
                    for (int i = 0; i < 2; i++)
                        click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0) });
                }
                // The step keeps polling until the downloaded file exists, then closes the form to
                // end the function.
                if (!File.Exists(file)) return false;
                f.Close();
                return true;
            });

            // Each row is "file name|document id", and the expected order runs from the highest
            // document id down.
            Assert.Equal(new[] { "引證文件.pdf|11320000103", "核准審定書.pdf|11320000102", "審查意見通知函.pdf|11320000101" }, rows);
            Assert.Equal(Held("11320000103", "發文.pdf"), File.ReadAllBytes(file));
        }
    }
}
