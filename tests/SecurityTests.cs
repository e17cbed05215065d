/*
 * Logs in with the test .pfx and PIN, signs a file, and checks that the signature verifies only
 * against the unchanged file's digest and that a wrong PIN fails the login.
 */
using System.IO;
using SYVEBEX.Security;
using syvebex.s050.common.vo;
using Xunit;

namespace ESET.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void PfxSignatureVerifiesOnlyTheSignedFileAndPin()
        {
            string file = Path.GetFullPath("sign-test.txt");
            File.WriteAllText(file, "E-SET 簽章測試");
            Signer signer = GPKILib.LoginCheckPFX(TestEnv.Pfx, TestEnv.PfxPin);
            Assert.Equal("測試使用者", signer.Name);
            Assert.True(signer.ValidateSign);

            string signature = GPKILib.FileSignature(signer, file);
            Assert.True(GPKILib.VerifySignature(signature, GPKILib.calDigest(file)));

            // One appended character changes the digest, so the old signature no longer verifies.
            File.AppendAllText(file, "!");
            Assert.False(GPKILib.VerifySignature(signature, GPKILib.calDigest(file)));
            Assert.ThrowsAny<System.Exception>(() => GPKILib.LoginCheckPFX(TestEnv.Pfx, "0000"));
        }
    }
}
