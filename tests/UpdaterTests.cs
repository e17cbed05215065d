/*
 * Runs the updater executable under mono as a separate process in a throwaway install folder, then
 * checks what it left behind: installed files, BoxUpdate rows in the folder's edit.mdb, the
 * lastupdate stamp in clientupdate.xml and the lines it appended to Updater.log. Each test first
 * builds the folder, optionally puts a zip in the served downloads folder together with an update
 * list naming its URL, and then runs the process. Run's TMPDIR setting is what makes the updater
 * find that list inside the folder. The database and file reads only make sense after Run has
 * returned.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace ESET.Tests
{
    /// <summary>
    /// Updater.exe as UpdateFolder.DoUpdate starts it: its own process under Xvfb, a copy of an install folder as the
    /// working directory, the update list in %TEMP%\ESET, the zips and their hashes on the server stand-in.
    /// </summary>
    public class UpdaterTests
    {
        /// <summary>
        /// Applies the shared test settings to the application's default settings once, before any
        /// test; Offer reads the portal address from those settings to build the download URL.
        /// </summary>
        static UpdaterTests() { TestEnv.ApplySettings(DalvaTec.Properties.Settings.Default); }

        /// <summary>A copy of an install folder (template edit.mdb, clientupdate.xml, Config\ at FLOW 10) with its own temp folder.</summary>
        static string Install(string name)
        {
            // Resolved against the current directory; a folder left by an earlier run is deleted
            // with its contents, so each test starts from the same template.
            string dir = Path.GetFullPath(name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "Config"));
            // This matches where the update list is written, because Run sets TMPDIR to dir/tmp
            // and so the process's temp path resolves inside this folder.
            Directory.CreateDirectory(Path.Combine(dir, "tmp", "ESET"));
            // The template database is taken from Config under the current directory; File.Copy
            // throws if it is missing.
            File.Copy(Path.Combine("Config", "edit.mdb"), Path.Combine(dir, "edit.mdb"));
            // FLOW 10 is the starting state; Run can wait for this record to reach a later FLOW
            // value.
            File.WriteAllText(Path.Combine(dir, "Config", "UpdateRecord.xml"), "<UPDATE><FLOW>10</FLOW></UPDATE>");
            // Installed 9.0.0 with 9.0.1 offered and lastupdate 20200101; the failing-update tests
            // assert that 20200101 is still there, so this value and those assertions must change
            // together.
            File.WriteAllText(Path.Combine(dir, "clientupdate.xml"), "<trans-program><update-item><update-type>ALL</update-type>" +
                "<version-num>9.0.1</version-num><version-local-num>9.0.0</version-local-num><change-log>修正</change-log>" +
                "<file-url></file-url><lastupdate>20200101</lastupdate></update-item></trans-program>");
            return dir;
        }

        /// <summary>Puts an update zip (E-SET\UpdaterTest\new.txt) on the stand-in and names it in the update list.</summary>
        static void Offer(string dir, string zipName, string hash)
        {
            // Relative to the working directory; the update list below addresses this folder as
            // downloads/module045/E-SET under the portal address.
            string served = Path.Combine("ServerData", "downloads", "module045", "E-SET");
            string src = Path.Combine(dir, "pkg", "E-SET", "UpdaterTest");
            Directory.CreateDirectory(src);
            // ZipWrittenAsAStreamIsInstalled reads this 9.0.1 text back from the install folder to
            // prove the entry was extracted.
            File.WriteAllText(Path.Combine(src, "new.txt"), "9.0.1");
            Directory.CreateDirectory(served);
            // CreateFromDirectory throws if the target exists, so a zip from an earlier run is
            // removed first; File.Delete does nothing when the file is absent.
            File.Delete(Path.Combine(served, zipName));
            // Zipping the pkg/E-SET folder with its base directory included gives the entry
            // E-SET/UpdaterTest/new.txt.
            ZipFile.CreateFromDirectory(Path.Combine(dir, "pkg", "E-SET"), Path.Combine(served, zipName), CompressionLevel.Optimal, true);
            // With hash null no .sha256 file is written beside the zip.
            if (hash != null) File.WriteAllText(Path.Combine(served, zipName + ".sha256"), hash);
            // VERSION_NO and OLD_VERSION_NO match the 9.0.1 and 9.0.0 of the clientupdate.xml that
            // Install wrote.
            File.WriteAllText(Path.Combine(dir, "tmp", "ESET", "update-items.xml"), "<client-update><UPDATE><VERSION_NO>9.0.1</VERSION_NO>" +
                "<OLD_VERSION_NO>9.0.0</OLD_VERSION_NO><URL>" + DalvaTec.Properties.Settings.Default.DalvaTec_Portal +
                "downloads/module045/E-SET/" + zipName + "</URL><MSG>修正</MSG><QUEUE_NO>Q9</QUEUE_NO><FLOW_TYPE>UpdateByHand</FLOW_TYPE></UPDATE></client-update>");
        }

        /// <summary>Runs Updater.exe in dir until it exits or UpdateRecord.xml reaches FLOW flow (the form then waits for OK); returns what it logged.</summary>
        static string Run(string dir, string flow)
        {
            // Updater.log in the current directory grows across runs, so its length is remembered
            // and only this run's lines are returned.
            long logStart = File.Exists("Updater.log") ? new FileInfo("Updater.log").Length : 0;
            // Setting environment variables on a ProcessStartInfo requires UseShellExecute to be
            // false.
            var start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath("Updater.exe") + "\"") { WorkingDirectory = dir, UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = Path.Combine(dir, "tmp");
            using (Process p = Process.Start(start))
            {
                string record = Path.Combine(dir, "Config", "UpdateRecord.xml");
                // Polls every 100 ms, at most 600 times (about a minute), and stops when the
                // process exits or, if flow is given, when the record contains <FLOW>flow<.
                // Example: Run(dir, "70") stops once the record holds <FLOW>70</FLOW>. With flow
                // null, only the process exiting ends the wait early.
                for (int i = 0; i < 600 && !p.HasExited && !(flow != null && File.ReadAllText(record).Contains("<FLOW>" + flow + "<")); i++)
                    Thread.Sleep(100);
                bool exited = p.HasExited;
                // A process still running is killed; when a flow target was given this is the
                // expected path, since the form stays open.
                if (!exited) p.Kill();
                // With flow null, the process must have exited on its own within the polling time.
                Assert.True(flow != null || exited, "Updater.exe did not close by itself (an error dialog?)");
            }
            // FileShare.ReadWrite lets the log be opened even while another handle still has it
            // open for writing.
            using (var log = new FileStream("Updater.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(log))
            {
                // Skips the part of the log written before this run.
                log.Position = logStart;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Returns every BoxUpdate row as one space-joined string of ItemName, OldVersion,
        /// NewVersion and ChangeLog.
        /// </summary>
        static string[] BoxUpdate(string dir)
        {
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "edit.mdb")))
            using (var cmd = new SqliteCommand("SELECT ItemName || ' ' || OldVersion || ' ' || NewVersion || ' ' || ChangeLog FROM BoxUpdate", conn))
            {
                conn.Open();
                // TakeWhile calls Read before each element, so the array stops at the last row or
                // after 100 rows, whichever comes first.
                using (var r = cmd.ExecuteReader())
                    return Enumerable.Range(0, 100).TakeWhile(_ => r.Read()).Select(_ => r.GetString(0)).ToArray();
            }
        }

        [Fact]
        public void UpdateInstallsTheZipRecordsItAndStampsLastupdate()
        {
            // The stand-in's seed update of the install's clientupdate.xml (1.0.0), listed as the update prompt's 更新 hands it to DoUpdate.
            string dir = Install("updater-ok");
            // Overwrites Install's 9.0.0 clientupdate.xml with the one in the current directory.
            File.Copy("clientupdate.xml", Path.Combine(dir, "clientupdate.xml"), true);
            // CheckUpdate's output is wrapped in the client-update root, the same root that Offer
            // writes by hand.
            File.WriteAllText(Path.Combine(dir, "tmp", "ESET", "update-items.xml"), "<client-update>" + Menu.Program.CheckUpdate() + "</client-update>");
            // Waits for FLOW 70, which this test and the stream test treat as a finished install.
            Run(dir, "70");

            Assert.Contains("<version-num>2.0.0</version-num>", File.ReadAllText(Path.Combine(dir, "clientupdate.xml")));
            // Exactly one row: item ALL, from 1.0.0 to 2.0.0, with change log "E-SET 2.0.0".
            Assert.Equal(new[] { "ALL 1.0.0 2.0.0 E-SET 2.0.0" }, BoxUpdate(dir));
            // The stamp must be today's date in yyyyMMdd form, taken from the local clock.
            Assert.Contains("<lastupdate>" + System.DateTime.Now.ToString("yyyyMMdd") + "</lastupdate>", File.ReadAllText(Path.Combine(dir, "clientupdate.xml")));
        }

        [Fact]
        public void ZipWhoseHashDoesNotMatchIsRetriedThenNothingIsInstalled()
        {
            string dir = Install("updater-badhash");
            // The 64-character hash written beside the zip does not match it, so every download
            // attempt fails the comparison.
            Offer(dir, "E-SET-UP_9.0.2.zip", new string('0', 64));
            // Waits for FLOW 00, the state this test and the blocked-file test expect when the
            // update gives up.
            string log = Run(dir, "00");

            // The log must reach the hash-mismatch line of the third attempt.
            Assert.Contains("第3次====>雜湊值比對錯誤", log);
            // None of the update landed: no extracted file, no BoxUpdate row, and the lastupdate
            // from Install is unchanged.
            Assert.False(File.Exists(Path.Combine(dir, "UpdaterTest", "new.txt")));
            Assert.Empty(BoxUpdate(dir));
            Assert.Contains("<lastupdate>20200101</lastupdate>", File.ReadAllText(Path.Combine(dir, "clientupdate.xml")));
        }

        [Fact]
        public void FileThatCannotBeReplacedFailsTheUpdate()
        {
            // The package's file is a link into a folder that is gone: it cannot be written.
            string dir = Install("updater-blocked");
            Offer(dir, "E-SET-UP_9.0.4.zip", null);
            Directory.CreateDirectory(Path.Combine(dir, "UpdaterTest"));
            // WaitForExit ensures the link exists before the updater starts and tries to write
            // through it.
            Process.Start("ln", "-s " + Path.Combine(dir, "gone", "new.txt") + " " + Path.Combine(dir, "UpdaterTest", "new.txt")).WaitForExit();
            Run(dir, "00");

            // A write failure must leave no BoxUpdate row and must keep the old lastupdate.
            Assert.Empty(BoxUpdate(dir));
            Assert.Contains("<lastupdate>20200101</lastupdate>", File.ReadAllText(Path.Combine(dir, "clientupdate.xml")));
        }

        [Fact]
        public void ZipWrittenAsAStreamIsInstalled()
        {
            // Written through an unseekable stream, the entry's size follows its data: the header says -1.
            string dir = Install("updater-stream");
            Offer(dir, "E-SET-UP_9.0.3.zip", null);
            // File.Create truncates the zip that Offer made, and the write-mode CryptoStream hands
            // ZipArchive a stream that cannot seek, so the entry's sizes are written after its
            // data.
            using (var zip = new CryptoStream(File.Create(Path.Combine("ServerData", "downloads", "module045", "E-SET", "E-SET-UP_9.0.3.zip")), MD5.Create(), CryptoStreamMode.Write))
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
                archive.CreateEntryFromFile(Path.Combine(dir, "pkg", "E-SET", "UpdaterTest", "new.txt"), "E-SET/UpdaterTest/new.txt");
            // No .sha256 file exists beside this zip, because Offer was given a null hash.
            Run(dir, "70");

            // The text that Offer wrote must now be in the install folder's UpdaterTest folder.
            Assert.Equal("9.0.1", File.ReadAllText(Path.Combine(dir, "UpdaterTest", "new.txt")));
        }

        [Fact]
        public void MigrationRunTwiceCreatesTheReceiptTablesWithTheColumnsItWidens()
        {
            string dir = Install("updater-migration");
            // Drops both receipt tables from the copied database, so the updater's migration has
            // to create them.
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "edit.mdb")))
            using (var cmd = new SqliteCommand("DROP TABLE ElecReceipt; DROP TABLE ElecReceiptLog", conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            // Two runs with no flow target; each must exit by itself, so the second run must also
            // cope with the tables the first one created.
            Run(dir, null);
            Run(dir, null);

            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "edit.mdb")))
            using (var cmd = new SqliteCommand("SELECT group_concat(sql, ' ') FROM sqlite_master WHERE tbl_name LIKE 'ElecReceipt%'", conn))
            {
                conn.Open();
                // Joins the CREATE statements of every table and index on ElecReceipt-prefixed
                // tables and collapses whitespace, so each column definition can be matched as
                // single-spaced text.
                string schema = System.Text.RegularExpressions.Regex.Replace((string)cmd.ExecuteScalar(), @"\s+", " ");
                foreach (string column in new[] { "PAYER MEMO", "AGENCY_NO VARCHAR(60)", "CASE_NAME VARCHAR(255)", "ON ElecReceipt(SIGNER_ID)" })
                    Assert.Contains(column, schema);
                // SIGNER_NAME MEMO must occur exactly twice in the joined schema, even though the
                // migration has run twice.
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(schema, "SIGNER_NAME MEMO").Count);
            }
        }
    }
}
