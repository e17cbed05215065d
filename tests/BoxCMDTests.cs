/*
 * Runs the BoxCMD program in process through its assembly entry point, once per command line, and
 * reads back the result.xml it writes at ReporterInCMD.ResultPath. Main deletes that file before
 * each run, so every assertion reads the output of the call just made. Text and Messages pull the
 * status and the joined message texts out of it, and Messages also serves as the failure text of
 * status asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BoxCMD;
using DalvaTec.Validator;
using syvebex.s050.common.vo;
using Xunit;

namespace ESET.Tests
{
    /// <summary>
    /// BoxCMD.exe's -v, -i and -s through Program.Main as a user runs them, on case folders made by ValidatorTests'
    /// helpers; each reads the result.xml of the install folder. Each test on a fresh copy of Config\edit.mdb.
    /// </summary>
    [Collection("edit.mdb")]
    public class BoxCMDTests : IDisposable
    {
        public BoxCMDTests()
        {
            // Overwrites edit.mdb in the working directory with the template, so rows written by
            // an earlier test are gone.
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
        }

        /// <summary>The command's batch state ends with the process; here the other tests' prompts show again.</summary>
        public void Dispose()
        {
            TestEnv.EndBatch();
        }

        static XmlDocument Main(params string[] args)
        {
            // Without this delete, a run that writes no result would let Load read the previous
            // test's file.
            File.Delete(ReporterInCMD.ResultPath);
            // EntryPoint.Invoke needs the args array wrapped as the single parameter of the
            // program's Main.
            typeof(ReporterInCMD).Assembly.EntryPoint.Invoke(null, new object[] { args });
            var doc = new XmlDocument();
            doc.Load(ReporterInCMD.ResultPath);
            return doc;
        }

        /// <summary>
        /// Null when no node matches, and an empty string when the element exists but is empty.
        /// </summary>
        static string Text(XmlDocument doc, string xpath) => doc.SelectSingleNode(xpath)?.InnerText;

        static string Messages(XmlDocument doc) => string.Join("\n", doc.SelectNodes("//message").Cast<XmlNode>().Select(m => m.InnerText));

        /// <summary>
        /// A unique reference id, "C-" plus eight hex digits, keeps each folder's case apart from
        /// cases made by earlier runs.
        /// </summary>
        static string Good() => ValidatorTests.Case("案件", "發明專利申請書.pdf", ValidatorTests.Patent("C-" + Guid.NewGuid().ToString("N").Substring(0, 8), "基本資料表.pdf"));

        [Fact]
        public void CheckGivesOKForAGoodFolderAndFAILWithTheMessageForABrokenOne()
        {
            var ok = Main("-v", Good());
            Assert.True(Text(ok, "/result/status") == "OK", Messages(ok));

            // Without the contact attachment, the check must fail with ER20040142.
            var fail = Main("-v", ValidatorTests.Case("壞案", "發明專利申請書.pdf", ValidatorTests.Patent("B-1", "基本資料表.pdf"), withContact: false));
            Assert.Equal("FAIL", Text(fail, "/result/status"));
            Assert.Contains("ER20040142", Messages(fail));
        }

        [Fact]
        public void ImportWritesThePackedCaseToOutPath()
        {
            string outPath = Path.Combine(Path.GetFullPath("TestData"), "Cases", Guid.NewGuid().ToString("N"), "out");
            var r = Main("-i", Good(), outPath);
            Assert.True(Text(r, "/result/status") == "OK", Messages(r));
            string inID = Text(r, "/result/InID");
            // For an InID such as 123, the expected name is P0101123.zip under outPath.
            string zip = Path.Combine(outPath, "P0101" + inID + ".zip");
            Assert.Equal(zip, Text(r, "/result/zip"));
            Assert.Equal(File.ReadAllBytes(Path.Combine("SAVE", inID, "P0101" + inID + ".zip")), File.ReadAllBytes(zip));
        }

        [Fact]
        public void SignSendDeliversTheCaseAndAWrongPinGivesTheFailXml()
        {
            TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default);
            string server = DalvaTec.Properties.Settings.Default.DalvaTec_Portal;
            string cases = Path.GetFullPath(Path.Combine("ServerData", "cases"));
            File.Copy(TestEnv.Pfx, "test.pfx", true);
            try
            {
                string dir = SendTests.Folder();

                var wrong = Main("-s", dir, "0000", server);
                Assert.Equal("FAIL", Text(wrong, "/result/status"));
                Assert.Equal("", Text(wrong, "/result/receipt"));
                Assert.NotEmpty(Messages(wrong));

                // Folders listed before the good run let Except find the one new folder the server
                // creates for it.
                var before = Directory.Exists(cases) ? Directory.GetDirectories(cases) : new string[0];
                var r = Main("-s", dir, TestEnv.PfxPin, server);
                Assert.True(Text(r, "/result/status") == "OK", Messages(r));
                string key = Path.GetFileName(Directory.GetDirectories(cases).Except(before).Single());
                var receipt = new XmlDocument();
                receipt.Load(Path.Combine(cases, key, "receipt.xml"));
                Assert.Equal(key, Text(r, "/result/receipt/receiveNo"));
                Assert.Equal(Text(receipt, "//rdcDocId"), Text(r, "/result/receipt/rdcDocId"));
            }
            finally
            {
                File.Delete("test.pfx");
                Signer.LoginSigner = null;
            }
        }
    }
}
