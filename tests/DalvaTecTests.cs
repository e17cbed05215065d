/*
 * Exercises the local Jet database and the helpers built on it: the BoxIn table adapter's insert,
 * hide, log update and delete; receipt counts and the fee tree labels they drive; parameterized
 * statements and column checks; and the zip helpers. Each test starts from the template database
 * copied into the working directory, and the edit.mdb collection keeps these tests from
 * overlapping with the other classes that copy the same file.
 */
using System.IO;
using System.Windows.Forms;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Util;
using DalvaTec.Validator;
using Xunit;

namespace ESET.Tests
{
    /// <summary>The local database as the jobs use it, each test on a fresh copy of the template Config\edit.mdb.</summary>
    [Collection("edit.mdb")]
    public class DalvaTecTests
    {
        public DalvaTecTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
        }

        [Fact]
        public void BoxInRowIsInsertedReadHiddenAndDeletedThroughTheAdapters()
        {
            using (BoxInTableAdapter adapter = new BoxInTableAdapter())
            {
                // The row is keyed by its first value, case1, which GetData, UpdateSuccessLog and
                // Delete then use.
                adapter.Insert("case1", "案件一", "REF-1", "發明專利申請書", "", "發明", "王小明", "李代理", "2024/01/02  10:00:00",
                    "P0101", true, true, true, "SAVE\\src", true, "", "", "3000", "1024", "申請費");
                edit.BoxInRow row = adapter.GetData("case1")[0];
                Assert.Equal("REF-1", row._file_reference_id);
                Assert.Equal("王小明", row._app_names);
                Assert.True(row.isPatent && row.isShowIn);
                Assert.Equal("", row._application_num);

                // Removing the case from the box only clears isShowIn; the row stays and remains
                // visible to the log.
                Case045.DeleteBoxInAction(adapter, "case1", false);
                row = adapter.GetData("case1")[0];
                Assert.False(row.isShowIn);
                Assert.True(row.isShowInLog);

                adapter.UpdateSuccessLog(false, "匯入失敗", "case1");
                row = adapter.GetData("case1")[0];
                Assert.False(row.InSuccess);
                Assert.Equal("匯入失敗", row.InLog);

                // Delete returns the number of affected rows, so 1 means exactly this row went.
                Assert.Equal(1, adapter.Delete("case1"));
                Assert.Empty(adapter.GetData("case1").Rows);
            }
        }

        [Fact]
        public void ReceiptCountsFillTheFeeNodes()
        {
            // Inserts two finished current receipts and one finished history receipt;
            // bool.ToString gives them the receipt numbers RFalse, RFalse and RTrue.
            foreach (bool history in new[] { false, false, true })
                DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISHISTORY, ISCompleted) VALUES (?, ?, ?)",
                    DBUtility.Para("RECEIPT_NO", "R" + history), DBUtility.Para("ISHISTORY", history), DBUtility.Para("ISCompleted", true));
            // An unfinished receipt with ISHISTORY left at its default, so it is excluded from the
            // finished count of 2.
            DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISCompleted) VALUES ('R-open', false)");

            Assert.Equal(2, DBUtility.GetSimpleDataCount("ElecReceipt", "where ISHISTORY=false and ISCompleted=true"));
            // This condition has no leading where; the expected 4 equals all four rows inserted
            // above, not just the one history row.
            Assert.Equal(4, DBUtility.GetSimpleDataCount("ElecReceipt", "ISHISTORY=true"));

            TreeView tree = new TreeView();
            TreeNode fee = tree.Nodes.Add("Fee", "規費");
            fee.Nodes.Add("ElecRecDL", "電子收據");
            fee.Nodes.Add("Move2Old", "歷史區");
            // Each child node's text becomes its label followed by its count in parentheses: 2
            // current receipts and 1 history receipt.
            Util_Comm_function.RefreshTreeViewCount(tree, (int)Util_Common.FunctionID.Fee);
            Assert.Equal("電子收據(2)", fee.Nodes["ElecRecDL"].Text);
            Assert.Equal("歷史區(1)", fee.Nodes["Move2Old"].Text);
        }

        [Fact]
        public void JetStatementWithParametersRunsThroughDBContext()
        {
            DBUtility.execCommand("INSERT INTO CaseNoMap (APPLY_CASE_NO, AGENT_CASE_NO) VALUES (?, ?)",
                DBUtility.Para("APPLY_CASE_NO", "112345678"), DBUtility.Para("AGENT_CASE_NO", null));
            object count = DBUtility.ExecuteScalar("SELECT COUNT(*) FROM [CaseNoMap] WHERE [APPLY_CASE_NO] = ? AND AGENT_CASE_NO IS NULL",
                DBUtility.Para("APPLY_CASE_NO", "112345678"));
            Assert.Equal(1, count);
            // The lowercase table name still finds the column.
            Assert.True(DBUtility.CheckTableColumnIsExist("casenomap", "AGENT_CASE_NO"));
            Assert.True(DBUtility.CheckTableColumnSize("CaseNoMap", "AGENT_CASE_NO", 60));
        }

        [Fact]
        public void ZipOfOneFileTakesItAndItsXmlFromItsFolderAndZipFilesReportsAMissingFile()
        {
            string dir = Path.Combine(Path.GetFullPath("TestData"), "ZipLib", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "case.zip"), "zip");
            File.WriteAllText(Path.Combine(dir, "case.xml"), "xml");
            try
            {
                // A failure is logged, not shown.
                Case045.Global.SetisBatchT();
                // From case.zip, the result takes that file and the case.xml beside it, giving two
                // entries.
                DalvaTec.Service.ZipLib.Zip(Path.Combine(dir, "case.zip"), Path.Combine(dir, "out.zip"), 0, "");
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(dir, "out.zip")))
                    Assert.Equal(2, (int)zip.Count);
                Assert.ThrowsAny<System.Exception>(() => DalvaTec.Service.ZipLib.ZipFiles(new[] { Path.Combine(dir, "missing.pdf") }, Path.Combine(dir, "files.zip")));
            }
            finally
            {
                // Clears the batch flag so that later tests show their prompts again.
                TestEnv.EndBatch();
            }
        }
    }
}
