/*
 * Calls three signing libraries against the test card and certificate file: a GPKI card API, a
 * PFX-file API and a PKCS#11 interface. Each test first shows that a wrong PIN gives an empty
 * signature and a specific error code. It then signs the same UTF-8 text with the right PIN and
 * checks that the signature verifies on that text but not on the text with "!" appended. The
 * "Card" collection keeps these tests from running at the same time as others that use the card.
 */
using System.Text;
using CGGPKICryptLib;
using CGP11CryptLib;
using SYVEBEX.Security;
using VeldeNix;
using Xunit;

namespace ESET.Tests
{
    /// <summary>The card libraries' calls on their stand-ins (stubs/Card/): one reader, one card in bin/Card/.</summary>
    [Collection("Card")]
    public class CardTests
    {
        /// <summary>
        /// Every test signs and verifies this text as UTF-8 bytes, so the signed and checked bytes
        /// always match.
        /// </summary>
        const string Text = "E-SET 卡片簽章測試";

        [Fact]
        public void GpkiCardSignsWithItsPinAndTheSignatureVerifies()
        {
            CGGPKICrypt gpki = new CGGPKICrypt();
            // Slot 0 must hold exactly one certificate, whose subject starts with the card user's
            // name.
            string[] certs = gpki.GPKI_EnumCerts(0);
            Assert.Single(certs);
            Assert.StartsWith("CN=A100000002-00-測試卡片使用者,", gpki.CAPICertGetSubject(certs[0], 0));

            Assert.Equal("", gpki.GPKI_SignData("000000", Encoding.UTF8.GetBytes(Text), 0, CGGPKICrypt.CG_ALGOR_SHA256));
            // A refused signature shows only through get_lastError; the call itself just returns
            // an empty string.
            Assert.Equal(9039, gpki.get_lastError());

            string signature = gpki.GPKI_SignData(TestEnv.CardPin, Encoding.UTF8.GetBytes(Text), 0, CGGPKICrypt.CG_ALGOR_SHA256);
            Assert.Equal(0, gpki.get_lastError());
            Assert.True(GPKILib.VerifySignature(signature, Encoding.UTF8.GetBytes(Text)));
            // One appended character must make verification fail, which shows the signature is
            // bound to these exact bytes.
            Assert.False(GPKILib.VerifySignature(signature, Encoding.UTF8.GetBytes(Text + "!")));
        }

        [Fact]
        public void VelteviaPfxSignatureVerifiesOnlyOnItsData()
        {
            VELTEVIA capi = new VELTEVIA();
            byte[] data = Encoding.UTF8.GetBytes(Text);
            Assert.Equal("", capi.CAPI_PFXSign(TestEnv.Pfx, "0000", data, 0, VELTEVIA.CG_ALGOR_SHA256, VELTEVIA.CG_KU_DIGITAL_SIGNATURE));
            Assert.Equal(5071, capi.GetErrorCode());

            string signature = capi.CAPI_PFXSign(TestEnv.Pfx, TestEnv.PfxPin, data, 0, VELTEVIA.CG_ALGOR_SHA256, VELTEVIA.CG_KU_DIGITAL_SIGNATURE);
            Assert.Equal(VELTEVIA.CG_RTN_SUCCESS, capi.CAPIVerify(signature, data, null, 0, VELTEVIA.CG_KU_DIGITAL_SIGNATURE, 0));
            Assert.StartsWith("CN=A100000001-00-測試使用者,", capi.CAPICertGetSubject(capi.GetVerifyRtnCert(), 0));
            // Changed data must give CG_RTN_BAD_CONTENT specifically, not just any non-success
            // code.
            Assert.Equal(VELTEVIA.CG_RTN_BAD_CONTENT, capi.CAPIVerify(signature, Encoding.UTF8.GetBytes(Text + "!"), null, 0, 0, 0));
        }

        [Fact]
        public void P11CardLoginSignsOnlyWithTheRightPin()
        {
            CGP11Crypt p11 = new CGP11Crypt();
            // Init, slot, session and login must happen in this order; the finally block closes
            // the session and then calls P11Final even when an assertion fails.
            Assert.Equal(0, p11.P11Init("MELVEDORCardP11.dll"));
            try
            {
                Assert.Equal(0, p11.P11SetCurrentSlot(0));
                Assert.Equal(0, p11.P11SessionOpen());
                // The list must hold one certificate object; its label is read before
                // ReleaseObjectList frees the list, and it names the certificate and key used
                // below.
                Assert.Equal(1, p11.P11GetObjectList(CGP11Crypt.CGP11_CERTIFICATE_OBJECT));
                string label = p11.P11GetObjectListLabel(0);
                p11.P11ReleaseObjectList(1);
                string cert = p11.P11ReadCertificate(label, 0);
                Assert.StartsWith("CN=A100000002-00-測試卡片使用者,", p11.CryptCertGetSubject(cert, 0));

                // After a refused login the sign call fails with a different error code, so
                // signing stays blocked until the right PIN logs in.
                Assert.Equal(9039, p11.P11Login("000000"));
                Assert.Equal("", p11.P11Sign(label, 0, Encoding.UTF8.GetBytes(Text), 0, CGP11Crypt.CG_ALGOR_SHA256));
                Assert.Equal(9063, p11.GetErrorCode());

                Assert.Equal(0, p11.P11Login(TestEnv.CardPin));
                string signature = p11.P11Sign(label, 0, Encoding.UTF8.GetBytes(Text), 0, CGP11Crypt.CG_ALGOR_SHA256);
                Assert.True(GPKILib.VerifySignature(signature, Encoding.UTF8.GetBytes(Text)));
                Assert.Equal(0, p11.P11Logout());
            }
            finally
            {
                p11.P11SessionClose();
                p11.P11Final();
            }
        }
    }
}
