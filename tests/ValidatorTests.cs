/*
 * Builds case folders of iTextSharp PDFs, with each form's XML stored in the PDF info dictionary
 * under the XmlData key, then drives the ReporterIn dialog over them. Each test checks the
 * dialog's summary label, its detail log and the BoxIn row. Run opens the dialog modally and uses
 * a WinForms timer to answer any PopDuplicate prompt. Once panel1 shows, the timer captures the
 * result controls and presses btnOK. Case and Pdf build the input for Run, and Row reads the BoxIn
 * record by the id that Run captured. The named xUnit collection keeps these tests from running in
 * parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Validator;
using Xunit;

namespace ESET.Tests
{
    /// <summary>
    /// 檢核 and 匯入 of case folders made here, through ReporterIn as FolderSelecter opens it: a patent and a
    /// trademark case (application PDF with its form XML in "XmlData", the contact PDF) and a broken one, each test
    /// on a fresh copy of Config\edit.mdb.
    /// </summary>
    [Collection("edit.mdb")]
    public class ValidatorTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this copy runs before every test.
        /// Overwrite is true, so a copy left by an earlier test is replaced.
        /// </summary>
        public ValidatorTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
        }

        /// <summary>
        /// XmlData of the contact PDF that Case writes whenever withContact is true.
        /// </summary>
        const string Contact = "<contact><parties><applicant><ap-tw-iid>A100000001</ap-tw-iid><ap-tw-name>王大明</ap-tw-name><ap-tw-address>臺北市中正區</ap-tw-address><ap-tw-phone>02-23456789</ap-tw-phone></applicant></parties></contact>";

        /// <summary>
        /// The contact argument goes inside the check-list's contact element. Passing "基本資料表.pdf"
        /// names the file Case creates, so it resolves unless withContact is false. The other three
        /// check-list entries name the spec PDFs that Case always writes.
        /// </summary>
        internal static string Patent(string refId, string contact) => "<invention-application><file-reference-id>" + refId + "</file-reference-id>"
            + "<invention-title-tw>自動門</invention-title-tw><simpleapplicant><simpleap-tw-comname>台灣公司</simpleap-tw-comname></simpleapplicant>"
            + "<check-list><abstract01 orgName=\"發明摘要\">摘要.pdf</abstract01><description01 orgName=\"發明說明書\">說明書.pdf</description01>"
            + "<claims01 orgName=\"發明申請專利範圍\">申請專利範圍.pdf</claims01><contact orgName=\"基本資料表\">" + contact + "</contact></check-list></invention-application>";

        /// <summary>
        /// Its check-list names only the contact PDF, so the spec PDFs that Case also writes are
        /// not referenced by this form.
        /// </summary>
        static string Trademark(string refId) => "<trademark-application><file-reference-id>" + refId + "</file-reference-id>"
            + "<tmark-name>晨光</tmark-name><type-of-mark>商標</type-of-mark><simpleapplicant><simpleap-tw-comname>台灣公司</simpleap-tw-comname></simpleapplicant>"
            + "<goodsandservicelist><classnumber>09</classnumber><items>電腦；手機</items></goodsandservicelist>"
            + "<check-list><contact orgName=\"基本資料表\">基本資料表.pdf</contact></check-list></trademark-application>";

        /// <summary>
        /// Writes a one-page A4 PDF to memory first, then reopens those bytes with PdfStamper so
        /// XmlData can be set in the info dictionary. With a null xml the file is passed through
        /// with no XmlData entry.
        /// </summary>
        internal static void Pdf(string path, string xml)
        {
            var ms = new MemoryStream();
            var doc = new Document(PageSize.A4);
            PdfWriter.GetInstance(doc, ms);
            doc.Open();
            doc.Add(new Paragraph("E-SET"));
            // Closing the document finishes the PDF bytes in ms; ToArray below depends on this
            // coming first.
            doc.Close();
            using (var fs = File.Create(path))
            {
                var stamper = new PdfStamper(new PdfReader(ms.ToArray()), fs);
                if (xml != null) stamper.MoreInfo = new System.util.NullValueDictionary<string, string> { { "XmlData", xml } };
                // Closing the stamper writes the stamped PDF to fs before the using block disposes
                // the stream.
                stamper.Close();
            }
        }

        /// <summary>A case folder under a fresh work folder: the application PDF, and the contact PDF if named.</summary>
        internal static string Case(string name, string appPdf, string appXml, bool withContact = true)
        {
            // A new Guid folder on each call keeps cases from different tests and runs apart. The
            // case folder itself sits one level below it, under the given name.
            string dir = Path.Combine(Path.GetFullPath("TestData"), "Cases", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(dir);
            Pdf(Path.Combine(dir, appPdf), appXml);
            if (withContact) Pdf(Path.Combine(dir, "基本資料表.pdf"), Contact);
            // These spec PDFs carry no XmlData and are written for every case, trademark cases
            // included.
            foreach (string spec in new[] { "摘要.pdf", "說明書.pdf", "申請專利範圍.pdf" }) Pdf(Path.Combine(dir, spec), null);
            return dir;
        }

        /// <summary>Runs ReporterIn on the folder; answers a duplicate prompt with No. Returns the detail log and the prompt's text.</summary>
        internal static (string log, string summary, string duplicate, string inID) Run(string folder, string functionType, DialogResult duplicateAnswer = DialogResult.No)
        {
            // The only item is the case folder, passed as a DirectoryInfo.
            var list = new ListBox();
            list.Items.Add(new DirectoryInfo(folder));
            // Any field stays null if the timer never sees its control; for example, duplicate is
            // null when no PopDuplicate prompt opened.
            string log = null, summary = null, duplicate = null, inID = null;
            using (var form = new ReporterIn(list, functionType))
            using (var timer = new Timer { Interval = 100 })
            {
                // Ticks run on the UI thread while ShowDialog's modal loop pumps messages, so they
                // can read and click controls directly.
                timer.Tick += (s, e) =>
                {
                    var pop = Application.OpenForms.OfType<PopDuplicate>().FirstOrDefault();
                    if (pop != null)
                    {
                        duplicate = pop.Controls.Find("richTextBox1", true)[0].Text;
                        // The prompt is answered through its DialogResult, which is No unless the
                        // caller passes another value.
                        pop.DialogResult = duplicateAnswer;
                    }
                    var panel = form.Controls.Find("panel1", true)[0];
                    // A visible panel1 is taken to mean the results are on screen. Every value is
                    // read before btnOK closes the dialog.
                    if (panel.Visible)
                    {
                        log = form.Controls.Find("WinDetial", true)[0].Text;
                        summary = form.Controls.Find("labSummary", true)[0].Text;
                        // m_DestID of the current case is the BoxIn id that Row later looks up.
                        inID = form.m_Manager.m_NowCase.m_DestID;
                        ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                // ShowDialog returns only once the dialog closes, after btnOK has been clicked, so
                // the captured values are already set when it returns.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            return (log, summary, duplicate, inID);
        }

        /// <summary>
        /// Single throws unless exactly one BoxIn row has this id.
        /// </summary>
        static edit.BoxInRow Row(string inID)
        {
            using (var adapter = new BoxInTableAdapter())
                return adapter.GetData(inID).Rows.Cast<edit.BoxInRow>().Single();
        }

        [Fact]
        public void CheckOfGoodFolderPassesAndLeavesNoCase()
        {
            string refId = "V-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var r = Run(Case("專利案", "發明專利申請書.pdf", Patent(refId, "基本資料表.pdf")), "檢核");
            // The log is the assertion message, so a failure shows the detail log.
            Assert.True(r.summary.Contains("成功筆數：1筆"), r.log);
            var row = Row(r.inID);
            // A 檢核 keeps the row with isShowIn false and writes no SAVE folder for it.
            Assert.False(row.isShowIn);
            Assert.False(Directory.Exists(Path.Combine("SAVE", row.InID)));
        }

        [Fact]
        public void FolderSelecterListsATypedFolderAndTellsOfAClearedOne()
        {
            string dir = Path.Combine(Path.GetFullPath("TestData"), "Cases", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "案件"));
            var messages = new List<string>();
            using (var form = new FolderSelecter("檢核"))
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Open message boxes are found by type name, and only those not yet answered
                    // are taken. Their text is read from the private msgbox_text field by
                    // reflection, then each is dismissed with OK.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.DialogResult == DialogResult.None).ToList())
                    {
                        messages.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                form.Show();
                var path = TestEnv.Find(form, "txtSelectedPath");
                // Setting the path text makes the form list the folder's children below a ".."
                // entry.
                path.Text = dir;
                // Whatever the start folder gave is left behind.
                messages.Clear();
                var items = ((ListBox)TestEnv.Find(form, "listBox1")).Items;
                Assert.Equal(new[] { "..", "案件" }, new[] { items[0], ((DirectoryInfo)items[1]).Name });
                // An empty path is reported once as a missing folder.
                path.Text = "";
                Assert.Equal(new[] { "目錄不存在!!!\n" }, messages);
                ((Button)TestEnv.Find(form, "btnParent")).PerformClick();
                // btnParent leaves an empty path empty.
                Assert.Equal("", path.Text);
            }
        }

        [Fact]
        public void SoundMarkPdfWithTwoLinkedFilesListsEachFile()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "聲音商標註冊申請書.pdf");
            Pdf(pdf, "<sound-mark-application><cl-sound-mark orgName=\"一\" href=\"一.wav\">一.wav</cl-sound-mark>"
                + "<cl-sound-mark orgName=\"二\" href=\"二.wav\">二.wav</cl-sound-mark></sound-mark-application>");
            var links = new System.Collections.ArrayList();
            // The assertions read links as two slots per linked file: the file names sit at 0 and
            // 2, and the values at 1 and 3 differ between the two files.
            DalvaTec.Service.PdfUtil.GetPdfXml(pdf, links);
            Assert.Equal(new object[] { "一.wav", "二.wav" }, new[] { links[0], links[2] });
            Assert.NotEqual(links[1], links[3]);
        }

        [Fact]
        public void CheckOfBrokenFolderReportsTheMissingAttachment()
        {
            // The form still names the contact PDF, but the PDF itself is left out, so the check
            // must fail on that path.
            string dir = Case("壞案", "發明專利申請書.pdf", Patent("B-1", "基本資料表.pdf"), withContact: false);
            var r = Run(dir, "檢核");
            Assert.Contains("失敗筆數：1筆", r.summary);
            Assert.True(r.log.Contains(" »檔案路徑：「" + Path.Combine(dir, "基本資料表.pdf") + "」不存在。[ER20040142]"), r.log);
        }

        [Fact]
        public void CheckOfAVanishedFolderFailsAndKeepsTheSavedCases()
        {
            // A folder already in SAVE must survive a failed 檢核.
            string saved = Path.Combine("SAVE", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(saved);
            // This path sits under a new Guid and is never created.
            var r = Run(Path.Combine(Path.GetFullPath("TestData"), "Cases", Guid.NewGuid().ToString("N"), "已移走"), "檢核");
            Assert.Contains("失敗筆數：1筆", r.summary);
            Assert.True(Directory.Exists(saved));
        }

        [Fact]
        public void ImportBoxesInTheCaseAndASecondImportFindsTheDuplicate()
        {
            // Each tuple gives the application PDF name, the form id expected in the saved XML and
            // zip names, and true for a patent form or false for a trademark form.
            foreach (var kind in new[] { ("發明專利申請書.pdf", "P0101", true), ("商標註冊申請書.pdf", "T0101", false) })
            {
                string refId = "I-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                string xml = kind.Item3 ? Patent(refId, "基本資料表.pdf") : Trademark(refId);
                string dir = Case("案件", kind.Item1, xml);
                var r = Run(dir, "匯入");
                Assert.True(r.summary.Contains("成功筆數：1筆"), r.log);
                Assert.True(r.duplicate == null, r.duplicate);
                var row = Row(r.inID);
                Assert.True(row.isShowIn);
                string save = Path.Combine("SAVE", row.InID);
                // The import writes the form XML under SAVE\<InID>\0\XML, named by the form id.
                Assert.True(File.Exists(Path.Combine(save, "0", "XML", kind.Item2 + ".xml")));
                string zip = Path.Combine(save, kind.Item2 + row.InID + ".zip");
                // fileSize is the zip length in MB as text, cut to 5 characters. Integer division
                // to KB drops the remainder first: 1,300,000 bytes gives 1269 KB, then 1269 / 1024
                // = 1.2392578, then "1.239".
                Assert.Equal(((float)(new FileInfo(zip).Length / 1024) / 1024).ToString().Substring(0, 5), row.fileSize);
                Assert.True(File.Exists(Path.Combine(save, "HTM", "web1.htm")));

                // Importing the same folder again opens the duplicate prompt, which Run answers
                // No, and the import counts as a failure.
                var again = Run(dir, "匯入");
                Assert.Contains("匯入案件重覆", again.duplicate);
                Assert.Contains("失敗筆數：1筆", again.summary);
            }
        }
    }
}
