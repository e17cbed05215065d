/*
 * Tests the ViewCert signing code: pfx, card and mobile logins that set the static
 * Signer.LoginSigner and SignerSet, the SignBar and SignDetail controls, and member lookup. It
 * also tests the s050 case-zip, ZIP, PKCS#7, mail-agent and error-code utilities. The static
 * constructor loads ViewCert's settings through TestEnv once. The instance constructor clears the
 * static signer state before each test. Private handlers and the internal LoadMember type are
 * reached by reflection, and LoginPfx and Find come from TestEnv through the static using. Several
 * tests write files under the working folder or ServerData, then read them back through the code
 * under test.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalvaTec;
using ICSharpCode.SharpZipLib.Zip;
using syvebex.s050.common.connector;
using syvebex.s050.common.exception;
using syvebex.s050.common.util;
using syvebex.s050.common.vo;
using SYVEBEX.Security;
using ViewCert;
using ViewCert.s050.common.util;
using Xunit;
using static ESET.Tests.TestEnv;

namespace ESET.Tests
{
    /// <summary>Certificate login (software .pfx, card, mobile), the signer bar and detail, member lookup, the s050 utilities.
    /// In the card's collection: the card login uses the stand-in card, and all set Signer.LoginSigner.</summary>
    [Collection("Card")]
    public class ViewCertTests
    {
        /// <summary>
        /// ViewCert.Properties.Settings is looked up by name in SignBar's assembly, and its Default
        /// instance is passed to ApplySettings before any test in the class runs.
        /// </summary>
        static ViewCertTests()
        {
            TestEnv.ApplySettings((System.Configuration.ApplicationSettingsBase)typeof(SignBar).Assembly
                .GetType("ViewCert.Properties.Settings").GetProperty("Default").GetValue(null));
        }

        public ViewCertTests()
        {
            // Signer state is static, so without this a login from one test would carry into the
            // next.
            Signer.LoginSigner = null;
            Signer.SignerSet.Clear();
        }

        /// <summary>
        /// Invokes a non-public instance handler with (null, EventArgs.Empty), the usual
        /// event-handler arguments, so the handler runs without raising the control's event.
        /// </summary>
        static object Call(object o, string method)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PfxLoginSetsTheLoginSignerWhoseTextSignatureVerifies()
        {
            // A wrong pin gives null and leaves LoginSigner unset.
            Assert.Null(LoginPfx("0000"));
            Assert.Null(Signer.LoginSigner);

            Signer signer = LoginPfx(TestEnv.PfxPin);
            Assert.Same(signer, Signer.LoginSigner);
            Assert.Equal("A100000001", signer.Id);
            Assert.Same(signer, Signer.SignerSet["A100000001"]);
            Assert.True(Signer.validate020Id());

            var cms = new SignedCms();
            // TextSignature returns a base64 CMS message. CheckSignature(true) verifies only the
            // signature, not the certificate chain, and the content must be the signed text
            // itself.
            cms.Decode(Convert.FromBase64String(Signer.TextSignature(signer, "serverHash")));
            cms.CheckSignature(true);
            Assert.Equal("serverHash", Encoding.UTF8.GetString(cms.ContentInfo.Content));
            Assert.Equal(new X509Certificate2(TestEnv.Pfx, TestEnv.PfxPin).Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
        }

        [Fact]
        public void CardLoginRefusesAWrongPinAndItsSignerSignsAFileOnTheCard()
        {
            using (var form = new FmUCNEC0301_SCN01())
            {
                form.Show();
                // A wrong pin is rejected with the error text shown below, and no signer is logged
                // in.
                Find(form, "tbPinCode").Text = "000000";
                ((Button)Find(form, "btnLogin")).PerformClick();
                Assert.Equal("憑證登入失敗：密碼不正確", Find(form, "lbError").Text);
                Assert.Null(Signer.LoginSigner);
                Find(form, "tbPinCode").Text = TestEnv.CardPin;
                ((Button)Find(form, "btnLogin")).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Signer signer = Signer.LoginSigner;
            Assert.Equal("A100000002", signer.Id);
            Assert.Same(signer, Signer.SignerSet["A100000002"]);

            string file = Path.GetFullPath("card-sign-test.txt");
            File.WriteAllText(file, "E-SET 卡片簽章測試");
            var cms = new SignedCms();
            cms.Decode(Convert.FromBase64String(Signer.FileSignature(signer, file)));
            cms.CheckSignature(true);
            // FileSignature signs the file's digest as uppercase hex ASCII rather than the file
            // bytes. For example, digest bytes {0xAB, 0x01} become "AB-01" in BitConverter and
            // then "AB01".
            Assert.Equal(BitConverter.ToString(GPKILib.calDigest(file)).Replace("-", ""), Encoding.ASCII.GetString(cms.ContentInfo.Content));
            // The signing certificate must be the one in Card/sign.crt.
            Assert.Equal(new X509Certificate2("Card/sign.crt").Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
        }

        [Fact]
        public void SignBarShowsTheSignerAndSignDetailSignsOut()
        {
            using (var host = new Form())
            {
                var bar = new SignBar();
                host.Controls.Add(bar);
                host.Show();
                LoginPfx(TestEnv.PfxPin);
                // ShowSigner is called after the login to update the bar with the new signer.
                bar.ShowSigner();
                Assert.Equal("簽章人:測試使用者", Find(bar, "lbSignName").Text);

                // Clicking the name opens a SignDetail form, which is then found among the open
                // forms.
                Call(bar, "lbSignName_Click");
                SignDetail detail = Application.OpenForms.OfType<SignDetail>().Single();
                Assert.Equal("A100000001", Find(detail, "lbCertID").Text);
                // Signing out clears both static signer members and switches the bar back to its
                // sign-in panel.
                Call(detail, "lbSignOut_Click");
                Assert.Null(Signer.LoginSigner);
                Assert.Empty(Signer.SignerSet);
                Assert.True(Find(bar, "SignInTypePanel").Visible);
                Assert.False(Find(bar, "SignInformationPanel").Visible);
                // The using block owns only the host, so the detail form is disposed here.
                detail.Dispose();
            }
        }

        /// <summary>
        /// Reaches the internal ViewCert.LoadMember by name: it is constructed with the id,
        /// parserData gives the result code, and one property of the non-public MemberInformation
        /// is read by name into value.
        /// </summary>
        static string LoadMember(string id, string property, out string value)
        {
            Type type = typeof(SignBar).Assembly.GetType("ViewCert.LoadMember");
            object loadMember = Activator.CreateInstance(type, id);
            string result = (string)type.GetMethod("parserData").Invoke(loadMember, null);
            object info = type.GetProperty("MemberInformation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loadMember);
            value = (string)info.GetType().GetProperty(property).GetValue(info);
            return result;
        }

        [Fact]
        public void MemberLookupFindsTheStandInsMemberAndAnswersOneForAnUnknownId()
        {
            string name;
            // Result "0" comes with the member's name, while an unknown id gives "1".
            Assert.Equal("0", LoadMember("A100000001", "FullNameCH", out name));
            Assert.Equal("測試使用者", name);
            Assert.Equal("1", LoadMember("Z999999999", "FullNameCH", out name));
        }

        [Fact]
        public void MobileLoginTakesTheS020NameAndRefusesAnIdOfTheWrongLength()
        {
            using (var form = new FmUCNEC0401_SCN01())
            {
                form.Show();
                var shown = new System.Collections.Generic.List<string>();
                // A 200 ms timer records and closes each ErrorWin2 as it appears, so the error
                // windows do not hold up the test and their text can be checked.
                var closer = new System.Windows.Forms.Timer { Interval = 200 };
                closer.Tick += (s, e) => { foreach (var w in Application.OpenForms.OfType<ErrorWin2>().ToList()) { shown.Add(w.Controls.OfType<RichTextBox>().First().Text); w.Close(); } };
                closer.Start();
                // A five-character id is refused with ER27070003, and no signer is logged in.
                Find(form, "tb_IdInput").Text = "A1234";
                ((Button)Find(form, "btnGetQr")).PerformClick();
                Assert.Contains("ER27070003", shown.Single());
                Assert.Null(Signer.LoginSigner);

                Find(form, "tb_IdInput").Text = "A100000001";
                ((Button)Find(form, "btnGetQr")).PerformClick();
                Assert.NotNull(((PictureBox)Find(form, "picturebox_QrCode")).Image);
                // Polls up to 150 times at 100 ms, about 15 seconds, pumping messages so the form
                // can finish the mobile sign-in and set OK.
                for (int i = 0; i < 150 && form.DialogResult != DialogResult.OK; i++) { Application.DoEvents(); Thread.Sleep(100); }
                closer.Stop();
                // The only error window was the one from the short id; the valid id raised none.
                Assert.Single(shown);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Same(form.Signer, Signer.LoginSigner);
                Assert.Equal("測試使用者", Signer.LoginSigner.Name);
                Assert.Same(Signer.LoginSigner, Signer.SignerSet["A100000001"]);
                Assert.NotEmpty(Signer.LoginSigner.signature);
            }
        }

        [Fact]
        public void CaseZipIsReadItsSignerInfoSavedAndReadBackAndItsAttachmentDigestChecked()
        {
            const string caseNo = "P080100000000000001";
            byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 test");
            // The digest is the uppercase hex MD5 of the attachment bytes, the form the case XML's
            // digest element uses here.
            string digest = BitConverter.ToString(MD5.Create().ComputeHash(pdf)).Replace("-", "");
            string caseXml = "<application><applyCaseNo>" + caseNo + "</applyCaseNo><editorVersion>1</editorVersion><dtdVersion>1</dtdVersion>" +
                "<formVersion>1</formVersion><type>P</type><formID>P0801</formID><encoding>UTF-8</encoding><feeVersion>1</feeVersion>" +
                "<feePrice>0</feePrice><name>測試案件</name><applicants><applicant><id>A100000001</id><name>測試使用者</name></applicant></applicants>" +
                "<attachments><attachment><originalPath>" + caseNo + "/a.pdf</originalPath><digest>" + digest + "</digest></attachment></attachments></application>";
            string formXml = "<P0801><parties><assignees><assignee><name>測試使用者</name></assignee></assignees></parties></P0801>";
            string zip = Path.GetFullPath("case-test.zip");
            // The zip holds the case XML, the form XML under a backslash path, and the attachment
            // at the path that originalPath names.
            using (var zos = new ZipOutputStream(File.Create(zip)))
                foreach (var entry in new[] { Tuple.Create(caseNo + "/" + caseNo + ".xml", Encoding.UTF8.GetBytes(caseXml)),
                    Tuple.Create(caseNo + "\\XML\\P0801.xml", Encoding.UTF8.GetBytes(formXml)), Tuple.Create(caseNo + "/a.pdf", pdf) })
                {
                    zos.PutNextEntry(new ZipEntry(entry.Item1));
                    zos.Write(entry.Item2, 0, entry.Item2.Length);
                }

            var box = new ApplyCaseBox();
            ApplyCase applyCase = box.readApplyCaseFromFile(new FileInfo(zip));
            Assert.Equal(caseNo, applyCase.ApplyCaseNo);
            Assert.Equal("測試使用者", ((Signer)applyCase.ApplicantVOs[0]).Name);
            // The structure and digest checks both pass on the zip as built.
            new ZipBox().checkZipStruct(applyCase);
            box.checkDigest(applyCase);

            ((Signer)applyCase.ApplicantVOs[0]).signature = "signed";
            // updateSingerInfo writes the changed signature into the zip, so a fresh read returns
            // it.
            box.updateSingerInfo(applyCase);
            applyCase = box.readApplyCaseFromFile(new FileInfo(zip));
            Assert.Equal(caseNo, applyCase.ApplyCaseNo);
            Assert.Equal("signed", ((Signer)applyCase.ApplicantVOs[0]).signature);

            // Replacing a.pdf makes its MD5 differ from the stored digest, so checkDigest throws
            // with the digest error message.
            new ZipBox().updateZip(zip, caseNo + "/a.pdf", Encoding.ASCII.GetBytes("changed"));
            var e = Assert.Throws<S050Exception>(() => box.checkDigest(applyCase));
            Assert.Equal(syvebex.s050.common.util.Message.getMsg(syvebex.s050.common.util.Message.Error_Zip_WrongFormat_Digest), e.Message);
            // Guards that the message key resolves to real text rather than the fallback.
            Assert.NotEqual("No Define Message.", e.Message);
        }

        [Fact]
        public void ZipBoxKeepsTheZipWhoseUpdateFailsAndExtractsOverLongerFiles()
        {
            string zip = Path.GetFullPath("zipbox-test.zip");
            using (var zos = new ZipOutputStream(File.Create(zip)))
            {
                // The entry is stored uncompressed, so its text bytes appear as-is in the file;
                // the tamper step below depends on this.
                zos.PutNextEntry(new ZipEntry("a.txt") { CompressionMethod = CompressionMethod.Stored });
                zos.Write(Encoding.ASCII.GetBytes("hello world"), 0, 11);
            }
            string dir = Path.GetFullPath("zipbox-test");
            Directory.CreateDirectory(dir);
            // The existing file is longer, so the unzip must leave exactly the 11 new bytes and
            // none of the old tail.
            File.WriteAllText(Path.Combine(dir, "a.txt"), "an older and longer text");
            Assert.True(new ZipBox().unzipFile(zip, dir));
            Assert.Equal("hello world", File.ReadAllText(Path.Combine(dir, "a.txt")));
            // A file that is not a zip gives false.
            Assert.False(new ZipBox().unzipFile(Path.Combine(dir, "a.txt"), dir));
            // A zip made over a longer file replaces it whole.
            string made = Path.GetFullPath("zipbox-made.zip");
            // The target is pre-filled with 100,000 zero bytes, and the made zip must still read
            // as an archive holding the one entry.
            File.WriteAllBytes(made, new byte[100000]);
            new ZipBox().makeZip(dir, made);
            using (var madeZip = new ZipFile(made))
                Assert.Equal(new[] { "a.txt" }, madeZip.Cast<ZipEntry>().Select(z => z.Name));

            // The entry's bytes no longer match its CRC: copying it fails.
            byte[] bytes = File.ReadAllBytes(zip);
            // The first byte of the entry's text is found by an ASCII search, which works only
            // because the entry is uncompressed.
            bytes[Encoding.ASCII.GetString(bytes).IndexOf("hello")] = (byte)'j';
            File.WriteAllBytes(zip, bytes);
            Assert.Throws<S050Exception>(() => new ZipBox().updateZip(zip, "b.txt", Encoding.ASCII.GetBytes("new")));
            // A failed update leaves the zip file byte for byte as it was.
            Assert.Equal(bytes, File.ReadAllBytes(zip));
        }

        [Fact]
        public void Pkcs7SignatureVerifiesAndATamperedOneDoesNot()
        {
            var cert = new X509Certificate2(TestEnv.Pfx, TestEnv.PfxPin);
            byte[] signed = PKCS7Signatures.Sign(Encoding.UTF8.GetBytes("data"), cert);
            Assert.True(PKCS7Signatures.Verify(signed, cert));
            // Flipping the low bit of the last byte tampers with the signed blob.
            signed[signed.Length - 1] ^= 1;
            Assert.False(PKCS7Signatures.Verify(signed, cert));
        }

        [Fact]
        public void Pkcs7SignatureOfAnotherCertificateDoesNotVerify()
        {
            // other.pfx opens with the same pin as the main pfx.
            var other = new X509Certificate2(Path.Combine("TestData", "other.pfx"), TestEnv.PfxPin);
            byte[] signed = PKCS7Signatures.Sign(Encoding.UTF8.GetBytes("data"), other);
            Assert.False(PKCS7Signatures.Verify(signed, new X509Certificate2(TestEnv.Pfx, TestEnv.PfxPin)));
        }

        [Fact]
        public void SendCaseClientAgentCountsDownloadsAndDeletesTheMail()
        {
            // The server-side mail is a zip named by the member id under ServerData\S050\mail.
            string mail = Path.GetFullPath(Path.Combine("ServerData", "S050", "mail", "A100000001.zip"));
            Directory.CreateDirectory(Path.GetDirectoryName(mail));
            File.WriteAllBytes(mail, new byte[] { 1, 2, 3 });
            SendCaseClientAgent.checkConnection(SendCaseClientAgent.S050_CONNECTION);
            var agent = new SendCaseClientAgent();
            Assert.Equal("1", agent.getMailCount("A100000001", "10"));
            Assert.Equal("測試使用者", (string)agent.validateId4Mail("A100000001", "", "", "1", "10")["Name"]);
            // The download copies the mail into MailZip and removes the server copy, so the count
            // drops from 1 to 0.
            Assert.True(agent.downloadZipMail("A100000001", "id=A100000001"));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine("MailZip", "A100000001.zip")));
            Assert.False(File.Exists(mail));
            Assert.Equal("0", agent.getMailCount("A100000001", "10"));
        }

        [Fact]
        public void SendCaseClientAgentKeepsTheServersMailWhenItsDownloadIsEmpty()
        {
            string mail = Path.GetFullPath(Path.Combine("ServerData", "S050", "mail", "A100000001.zip"));
            Directory.CreateDirectory(Path.GetDirectoryName(mail));
            // With an empty mail file the download returns false and the mail is kept. The test
            // then deletes the file so no other test finds it.
            File.WriteAllBytes(mail, new byte[0]);
            Assert.False(new SendCaseClientAgent().downloadZipMail("A100000001", "id=A100000001"));
            Assert.True(File.Exists(mail));
            File.Delete(mail);
        }

        [Fact]
        public void FSErrCodeGivesTheTextOfACodeInEitherLanguage()
        {
            // The second argument picks the language: 0 gives Chinese text and 1 gives English.
            Assert.Equal("試用版函式庫已過期", FSErrCode.getErrMsg(5007, 0));
            Assert.Equal("Trial version library is expired", FSErrCode.getErrMsg(5007, 1));
        }
    }
}
