using System;
using System.Text;
using System.Security.Cryptography;

namespace DalvaTec.Service
{
    internal class PriKey
    {

        public static readonly String Modulus = "vwnS7sz6v3uXDr9r9ssnCNh7S2P9vVYl5pq2tkfep1fsI76308s8CtXK/rgK+xMGd6XDvdwAUMoucZiRW0V6IZxe87jgziCnZF2eRaxgGwDy1eRqSLOnw4AVrLS+fjWLmI2Gm7J5bytyrD4Rzo2hBYk9M8s3G4Dxd9v53MMQQ2dYr/U512/tQjXlrP/IT6IkfrctJbbjsuiBijagz/I78lOSISwgYh5n5yV9FFM97HizLLxfSQDozkaQzV68FAUGiujmp2PzcFsso9TCTZG8vBrYAyvAgg1QlKKzfubFRv2KgoMSCSM6gs+NVas2MfaDue8X8baBKeRPAhRLUAmGhQ==";
        public static readonly String Exponent = "AQAB";
        public static readonly String ExponentP = "<RSA_PRIVATE_KEY_P>";
        public static readonly String ExponentQ = "<RSA_PRIVATE_KEY_Q>";
        public static readonly String DP = "<RSA_PRIVATE_KEY_DP>";
        public static readonly String DQ = "<RSA_PRIVATE_KEY_DQ>";
        public static readonly String InverseQ = "<RSA_PRIVATE_KEY_INVERSEQ>";
        public static readonly String D = "<RSA_PRIVATE_KEY_D>";

        public PriKey() { }

        public string PrivateKey()
        {
            string RSAKeyInfo = "<RSAKeyValue>";
            //modulus
            RSAKeyInfo += "<Modulus>" + Modulus + "</Modulus>";

            //exponent
            RSAKeyInfo += "<Exponent>" + Exponent + "</Exponent>";

            //P
            RSAKeyInfo += "<P>" + ExponentP + "</P>";
            //Q
            RSAKeyInfo += "<Q>" + ExponentQ + "</Q>";

            //DP
            RSAKeyInfo += "<DP>" + DP + "</DP>";
            //DQ
            RSAKeyInfo += "<DQ>" + DQ + "</DQ>";
            //InverseQ
            RSAKeyInfo += "<InverseQ>" + InverseQ + "</InverseQ>";
            //D
            RSAKeyInfo += "<D>" + D + "</D>";

            RSAKeyInfo += "</RSAKeyValue>";

            return RSAKeyInfo;
        }
    }

    internal class PubKey
    {
        public static readonly String Modulus = "vwnS7sz6v3uXDr9r9ssnCNh7S2P9vVYl5pq2tkfep1fsI76308s8CtXK/rgK+xMGd6XDvdwAUMoucZiRW0V6IZxe87jgziCnZF2eRaxgGwDy1eRqSLOnw4AVrLS+fjWLmI2Gm7J5bytyrD4Rzo2hBYk9M8s3G4Dxd9v53MMQQ2dYr/U512/tQjXlrP/IT6IkfrctJbbjsuiBijagz/I78lOSISwgYh5n5yV9FFM97HizLLxfSQDozkaQzV68FAUGiujmp2PzcFsso9TCTZG8vBrYAyvAgg1QlKKzfubFRv2KgoMSCSM6gs+NVas2MfaDue8X8baBKeRPAhRLUAmGhQ==";
        public static readonly String Exponent = "AQAB";

        public PubKey() { }

        public string PublicKey()
        {
            string RSAKeyInfo = "<RSAKeyValue>";
            //modulus
            RSAKeyInfo += "<Modulus>" + Modulus + "</Modulus>";

            //exponent
            RSAKeyInfo += "<Exponent>" + Exponent + "</Exponent>";

            RSAKeyInfo += "</RSAKeyValue>";

            return RSAKeyInfo;
        }
    }

    public static class RSAKeys
    {
        public static Tuple<string, string> GenerateRSAKeys()
        {
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048);

            string pubKeys = RSA.ToXmlString(false);
            string privateKeys = RSA.ToXmlString(true);
            RSA.ExportParameters(false);
            return Tuple.Create(pubKeys, privateKeys);
        }

        public static string Encrypt(String content)
        {
            string outp = "";

            PubKey pub = new PubKey();
            string pubKeys = pub.PublicKey();
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048); RSA.FromXmlString(pubKeys);
            if (content != "")
            {
                outp = Convert.ToBase64String(RSA.Encrypt(Encoding.UTF8.GetBytes(content), true));
            }
            return outp;
        }

        public static string Decrypt(String encryptedContent)
        {
            string outp = "";

            PriKey pri = new PriKey();
            string privateKeys = pri.PrivateKey();
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048); RSA.FromXmlString(privateKeys);
            if (encryptedContent != "")
            {
                outp = Encoding.UTF8.GetString(RSA.Decrypt(Convert.FromBase64String(encryptedContent), true));
            }

            return outp;
        }
    }
}
