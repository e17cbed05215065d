using System.Configuration;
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

        /// <summary>
        /// Copies this test config's applicationSettings into a Settings object: under Mono the settings provider
        /// reads no config file in xunit's test domain (it has no entry assembly), so the defaults would stay.
        /// </summary>
        public static void ApplySettings(ApplicationSettingsBase settings)
        {
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/" + settings.GetType().FullName);
            foreach (SettingElement e in section.Settings) settings[e.Name] = e.Value.ValueXml.InnerText;
        }
    }
}
