/*
 * Runs the library end to end: it logs in with a certificate file and PIN, signs one file's MD5
 * digest, recomputes that digest and verifies the signature against it.
 */
using System;
using System.Diagnostics;
using SYVEBEX.Security;
using syvebex.s050.common.vo;

namespace SYVEBEX.Security
{
    class Program
    {
        private static void Main(string[] args)
        {
            /// reading from pfx file
            string pfxPath = @"D:\var\CN=A100000001-00-範例使用者.簽章憑證.pfx";
            string pkcs12passphrase = "<PIN_CODE>";

            pkcs12passphrase = "<TEST_PIN_CODE>";//測試用憑證

            string b64_signature = "";
            try
            {
                Signer signer = GPKILib.LoginCheckPFX(pfxPath, pkcs12passphrase);

                b64_signature = GPKILib.FileSignature(signer, @"D:\var\CCE0701Module.java");
                byte[] originalData = GPKILib.calDigest(@"D:\var\CCE0701Module.java");

                // The verification result stays in a local, and any exception only has its stack
                // trace written to Debug output.
                bool verifySignature = GPKILib.VerifySignature(b64_signature, originalData);
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.StackTrace);
            }
        }
    }
}
