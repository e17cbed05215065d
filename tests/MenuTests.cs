/*
 * Drives the program's start and main window: the update check against the server data folder, the
 * fee tree's receipt counts before and after a screen runs, and the login asked for when no
 * certificate is logged in. Settings are copied in once for the class, and each test gets a fresh
 * edit.mdb.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.DB;
using Menu;
using syvebex.s050.common.vo;
using TreeMenu;
using ViewCert;
using Xunit;

namespace ESET.Tests
{
    /// <summary>E-SET.exe's start against the server stand-in, and its main window, on a fresh copy of Config\edit.mdb.</summary>
    [Collection("edit.mdb")]
    public class MenuTests
    {
        /// <summary>
        /// A static constructor applies the config file's settings once, before any test of the
        /// class runs.
        /// </summary>
        static MenuTests() { TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default); }

        public MenuTests()
        {
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
        }

        [Fact]
        public void StartOffersTheServersUpdateOnlyWhenItsVersionIsNewer()
        {
            string sameVersion = Path.Combine("ServerData", "ClientUpdateService", "UpdateByAuto.xml");
            try
            {
                // SetUpFolder prepares the program's folders before CheckUpdate is called.
                Program.SetUpFolder();
                XmlDocument update = new XmlDocument();
                // CheckUpdate returns an UPDATE document when the server's version, 2.0.0 here, is
                // newer than the installed 1.0.0.
                update.LoadXml(Program.CheckUpdate());
                Assert.Equal("2.0.0", update.SelectSingleNode("/UPDATE/VERSION_NO").InnerText);
                Assert.Equal("1.0.0", update.SelectSingleNode("/UPDATE/OLD_VERSION_NO").InnerText);
                Assert.NotNull(update.SelectSingleNode("/UPDATE/URL"));

                // A download address with query parameters joined by '&'.
                File.WriteAllText(sameVersion, "<UPDATE><VERSION_NO>2.0.0</VERSION_NO><MSG>E-SET 2.0.0</MSG><URL>dl?f=E-SET.zip&amp;v=2</URL></UPDATE>");
                // The &amp; in the written file is read as a single &, and the relative dl?... URL
                // comes back joined after a slash.
                update.LoadXml(Program.CheckUpdate());
                Assert.EndsWith("/dl?f=E-SET.zip&v=2", update.SelectSingleNode("/UPDATE/URL").InnerText);

                File.WriteAllText(sameVersion, "<UPDATE><VERSION_NO>1.0.0</VERSION_NO><MSG>E-SET 1.0.0</MSG></UPDATE>");
                // When the server's version equals the installed 1.0.0 there is nothing to offer,
                // and the result is an empty string.
                Assert.Equal("", Program.CheckUpdate());
            }
            finally
            {
                // The written file is removed so the next run starts without it.
                File.Delete(sameVersion);
            }
        }

        [Fact]
        public void MainWindowCountsReceiptsOnLoadAndAfterAScreenChangesThem()
        {
            // R1 counts as a current receipt; R2 is not completed and counts under neither node.
            DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISHISTORY, ISCompleted) VALUES ('R1', false, true)");
            DBUtility.execCommand("INSERT INTO ElecReceipt (RECEIPT_NO, ISHISTORY, ISCompleted) VALUES ('R2', false, false)");
            using (HelpForm form = new HelpForm())
            {
                // menuActions replaces the ElecRecDL screen with a statement that moves R1 to
                // history. The changed counts below must therefore come from the refresh after the
                // action.
                form.menuActions["ElecRecDL"] = () => DBUtility.execCommand("UPDATE ElecReceipt SET ISHISTORY=true WHERE RECEIPT_NO='R1'");
                form.Show();
                TreeNode fee = form.treeMenu.Nodes["Fee"];
                Assert.Equal("電子收據(1)", fee.Nodes["ElecRecDL"].Text);
                Assert.Equal("歷史區(0)", fee.Nodes["Move2Old"].Text);

                form.OpenFunction("ElecRecDL");
                Assert.Equal("電子收據(0)", fee.Nodes["ElecRecDL"].Text);
                Assert.Equal("歷史區(1)", fee.Nodes["Move2Old"].Text);
            }
        }

        [Fact]
        public void LoggedOutAFeeNodeAndRdcDocAskForTheBarsLoginAndItsCancelOpensNothing()
        {
            // With no certificate logged in, each node must ask for one before opening anything.
            Signer.LoginSigner = null;
            foreach (string node in new[] { "EATMPay", "RdcDoc" })
            {
                bool asked = false;
                TestEnv.OpenFunction(node, f =>
                {
                    Assert.IsType<FmUCNEC0301_SCN04>(f); // the login first; after its cancel, no other screen
                    asked = true;
                    f.Close();
                    // Returning false keeps the timer running, so any screen opened after the
                    // cancel would reach the IsType check and fail it.
                    return false;
                }, main => Assert.True(asked && main.Visible, node));
            }
        }
    }
}
