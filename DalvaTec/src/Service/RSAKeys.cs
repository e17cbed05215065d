/*
 * Encrypts and decrypts strings with RSA using a fixed key held as Base64 components, and can also
 * generate fresh key pairs. PubKey and PriKey each assemble an RSAKeyValue XML string from their
 * static fields. Encrypt loads the public one into RSACryptoServiceProvider and Decrypt loads the
 * private one. Both use OAEP padding, carry ciphertext as Base64 and return an empty string for
 * empty input. The two classes hold identical Modulus and Exponent strings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DalvaTec.Service
{
    /// <summary>
    /// Holds each RSA private-key parameter as Base64 text. ExponentP and ExponentQ are written out
    /// as the P and Q elements.
    /// </summary>
    internal class PriKey
    {

        public static readonly String Modulus = "gMCP8Z5i/MICMuHvD9F3U3vNdiyiy/aQR9xMAKvjfZAvwQu0kQ7JFazMZgEZjUXlt+7rewDJ5XZqApB4gQQL+oOJXzuvXxvr6+/AsckE99bNslVEZfoIHfgmHnJ98AsdU8mveBFTHFVynpwgH53WVrBJI2UiRqw89oVlDQduWss1urC2knaul+YiNUP0q6njavt3rYy44un3o+1+nbmSQztn6gJ1xxgfOjgHx63pOPreLFmkDuBuA862B7VSlAGuFIa8RX/5HtihMGqzr03Q8/wthqehWibapPnrlE21NqF/MzkdKPeehM/P6NzhCoCb4BuEGi+N7vQf7tjZYFHwKQ==";
        public static readonly String Exponent = "AQAB";
        public static readonly String ExponentP = "+W0JNlYfISMq+54GPYek9fA36F+ctqBfLv+xn7/uZLLChMddrxiKKv6ViObmoZYfusXPvMH512rLwvJTpGyvw0UTMv13UDKDJM5nDoI/hVxhuZD0KyFKmgdObBxKTs7ipsoSQWEDsSfnV1JkiqvierWS2u0TwXe9Mj5jiTbnbRU=";
        public static readonly String ExponentQ = "hCVMZYG0aZIJgyuNIK2PDNzo7UM8yRzwRjhpVL1jHvYbaQfF8n9nQShy2vpYBMU98MHaPXpWHJGLcY8GFHWsj03G7+J/gG2A61w0pfUMubTbhaUn0aQXs+Q7FKi4ET+yMYxJ4xLSsV//HwXbwV7bZd6CgyLyRLb3aupPk6iUw8U=";
        public static readonly String DP = "APOTh2uIrt2tekw+BdoQnQePjwleVawC8PD0woE+7Y9pAoyoJNTZIhTaiS0oUBF8iX/brQKoa1Py9wlpnET13q7Sxe0FmX631VocNof0qhOSI90TsV5tJG1GtU7eUbKkVrKKo0k1dGWMkl60F3tUX9d1efRRkPld9WUbiBh3hYk=";
        public static readonly String DQ = "bgdAXSRqO5zFHtqcX6EjgupNZ4CclDfsOAuwaEZoydbRa9p1DzzVlINBXuMjdpVkxZojRR0fphnpqVwVC+QPEiMIiaRl1WFX/qB/lc88EURtpBGn3f5rXfWi28i/ulz22hqdStzZYac0nXgbSh7ZPzDOKrJmVqCh0fvW1nN/qqE=";
        public static readonly String InverseQ = "ObPvZREALO8HEmHIyspQvSmpjDw9g8xDXylEJnnldj0ZoYjPKyAqMftRfUQGkJA4Sj/HwLJhM1ICANxmhU9fuuwvolhJo9sTesRIr3uL27/Wsj48Fu89RKZmE+SkyLbw6XwqarytNbCfumC0mK5dN0UevCexfO4GPxUQqNBw00M=";
        public static readonly String D = "bIJdjhOfd0gG1F1HvjwZ5fkD6yGpPl6ZsIaAY1x6SHt5U6gK0On2HNdaGGm64C5VcVPhj/PVNBc9NtYNSSZg9gtffixuG6kLhvezneI91qZpC3ADSjKUHrXhYm25p9GmMNRclsN7GPkGtZf9FshOORcvPK5iWc+VPWqlBHsLzWYOV6yYdU1C1C5D/WGBHWsxF7iIMp5jfkaevkJdePxZuk0nuHetueNSrsvKxU1lvCJc6SDG7hgnUB2uws52VJp46WvOiB01TNbXNl8DB2+DROcHMEjQNzUDKNIOoo/pv+wRwThWP0k4Jml/u3nLtVWnxmW0L4Jaz3J3Q4nQOYBrUQ==";

        public PriKey() { }

        public string PrivateKey()
        {
            // Builds the RSAKeyValue XML that FromXmlString reads; the element names must match
            // that format. All eight values are needed for Decrypt to work.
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

    /// <summary>
    /// Holds only Modulus and Exponent, so a provider loaded from PublicKey() can encrypt but not
    /// decrypt.
    /// </summary>
    internal class PubKey
    {
        public static readonly String Modulus = "gMCP8Z5i/MICMuHvD9F3U3vNdiyiy/aQR9xMAKvjfZAvwQu0kQ7JFazMZgEZjUXlt+7rewDJ5XZqApB4gQQL+oOJXzuvXxvr6+/AsckE99bNslVEZfoIHfgmHnJ98AsdU8mveBFTHFVynpwgH53WVrBJI2UiRqw89oVlDQduWss1urC2knaul+YiNUP0q6njavt3rYy44un3o+1+nbmSQztn6gJ1xxgfOjgHx63pOPreLFmkDuBuA862B7VSlAGuFIa8RX/5HtihMGqzr03Q8/wthqehWibapPnrlE21NqF/MzkdKPeehM/P6NzhCoCb4BuEGi+N7vQf7tjZYFHwKQ==";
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
        /// <summary>
        /// Creates a new 2048-bit key pair and returns it as XML, with Item1 the public key and
        /// Item2 the private key. Encrypt and Decrypt do not use this pair.
        /// </summary>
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
            // The 2048 given to the constructor is replaced by the key loaded from XML, so the
            // effective key size is that of the Modulus.
            RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048); RSA.FromXmlString(pubKeys);
            // Empty input returns "" without encrypting. With OAEP (true, SHA-1), the plaintext
            // limit is the key size in bytes minus 42. Longer UTF-8 text makes RSA.Encrypt throw
            // CryptographicException.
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
            // Input must be the Base64 of OAEP ciphertext made under the matching public key.
            // Invalid Base64 throws FormatException, and a wrong key or padding throws
            // CryptographicException.
            if (encryptedContent != "")
            {
                outp = Encoding.UTF8.GetString(RSA.Decrypt(Convert.FromBase64String(encryptedContent), true));
            }

            return outp;
        }
    }
}
