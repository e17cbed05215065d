/*
 * Round-trips one imported case through a Porter package and back. The case's BoxIn and
 * Attachments rows and its file sizes are snapshotted before Exporter packs it. The database and
 * the case's SAVE folder are then reset, and Importer unpacks the package. The rows and files must
 * come back equal, and an Importer built for ZipType.BoxOut must fail to decode the same package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using Porter;
using Xunit;

namespace ESET.Tests
{
    /// <summary>
    /// Porter's case package: an imported case packed by Exporter (送文), then, on an emptied database and SAVE folder,
    /// unpacked by Importer in the order of its steps.
    /// </summary>
    [Collection("edit.mdb")]
    public class PorterTests
    {
        public PorterTests()
        {
            // Each test starts from its own copy of the template database in the working
            // directory, so rows written by earlier tests cannot affect the comparison.
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
        }

        /// <summary>
        /// Flattens the case's BoxIn rows followed by its Attachments rows into one string, with
        /// rows joined by '|' and values by ','. Every int value is skipped, so only the
        /// non-integer columns take part in the comparison.
        /// </summary>
        static string Rows(string inID)
        {
            using (var boxIn = new BoxInTableAdapter())
            using (var attachments = new AttachmentsTableAdapter())
                return string.Join("|", boxIn.GetData(inID).Rows.Cast<System.Data.DataRow>().Concat(attachments.GetData(inID).Rows.Cast<System.Data.DataRow>())
                    .Select(r => string.Join(",", r.ItemArray.Where(v => !(v is int)))));
        }

        /// <summary>
        /// Maps each file under dir to its size in bytes, keyed by its path with dir cut off, so
        /// each key keeps its leading separator. Two such maps compare names and sizes, not
        /// contents.
        /// </summary>
        static Dictionary<string, long> Files(string dir) =>
            Directory.GetFiles(dir, "*", SearchOption.AllDirectories).ToDictionary(f => f.Substring(dir.Length), f => new FileInfo(f).Length);

        [Fact]
        public void ExportedPackageImportsTheSameCaseAndAWrongPasswordIsRefused()
        {
            // A random 8-hex-digit suffix, e.g. P-1a2b3c4d, keeps the reference and the package
            // name unique for each run.
            string refId = "P-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var r = ValidatorTests.Run(ValidatorTests.Case("案件", "發明專利申請書.pdf", ValidatorTests.Patent(refId, "基本資料表.pdf")), "匯入");
            Assert.True(r.summary.Contains("成功筆數：1筆"), r.log);
            string save = Path.GetFullPath(Path.Combine("SAVE", r.inID));
            string rows = Rows(r.inID);
            var files = Files(save);

            // Each Exporter step writes into temp, and SaveZip then packs that folder into
            // package.
            var exporter = new Exporter(ZipType.DownLoad, new List<string> { r.inID });
            exporter.ReportStatus += (s, e) => { };
            string package = Path.GetFullPath(refId + ".zip");
            string temp = exporter.CreateTempFolder();
            exporter.CopyCaseFolder(temp);
            exporter.WriteDBXML(temp);
            exporter.ZipEncodeCaseFolder(temp);
            exporter.WriteIndexCsv(temp);
            exporter.SaveZip(temp, package);

            // Resetting the database and deleting the SAVE folder means the import must recreate
            // both the rows and the files.
            File.Copy(Path.Combine("Config", "edit.mdb"), "edit.mdb", true);
            Directory.Delete(save, true);

            // An Importer of the BoxOut type can unzip this DownLoad package but must throw when
            // it decodes the case folder.
            var wrong = new Importer(ZipType.BoxOut);
            wrong.ReportStatus += (s, e) => { };
            string wrongTemp = wrong.CreateTempFolder();
            wrong.UnZip2TempFolder(new[] { package }, wrongTemp);
            Assert.ThrowsAny<Exception>(() => wrong.DecodeUnZipCaseFolder(wrongTemp));
            Directory.Delete(wrongTemp, true);

            var importer = new Importer(ZipType.DownLoad);
            importer.ReportStatus += (s, e) => { };
            temp = importer.CreateTempFolder();
            importer.UnZip2TempFolder(new[] { package }, temp);
            // The unpacked index.csv, read in the system default encoding, must name the case's
            // reference.
            Assert.Contains(refId, File.ReadAllText(Path.Combine(temp, "index.csv"), System.Text.Encoding.Default));
            Assert.True(importer.DecodeUnZipCaseFolder(temp));
            // The decoded case folder is moved into SAVE after the existence check and before
            // WriteDB writes the rows.
            importer.FindIDsByZipType(r.inID);
            bool exists = importer.IsCaseExists(save);
            Directory.Move(Path.Combine(temp, r.inID), save);
            importer.WriteDB(save, exists);
            Directory.Delete(temp, true);

            // The SAVE folder was deleted above, so the case must not count as existing.
            Assert.False(exists);
            Assert.Equal(rows, Rows(r.inID));
            Assert.Equal(files, Files(save));
        }
    }
}
