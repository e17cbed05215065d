using System.IO;

namespace ESET.Tests
{
    /// <summary>Where the tests find their data: the install folder bin/ is the working directory.</summary>
    static class TestEnv
    {
        public static readonly string Pfx = Path.GetFullPath(Path.Combine("TestData", "test.pfx"));
        public const string PfxPin = "1234";
        /// <summary>PIN of the stand-in card (stubs/Card/Card/, in bin/Card/): it decrypts the card's key.</summary>
        public const string CardPin = "123456";
    }
}
