using System;
using System.Configuration;
using System.IO;
using System.Reflection;

// Mono's Windows Forms is not thread-safe (its file-dialog and configuration state are shared), and the tests open
// windows: the test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestFramework("ESET.Tests.InstallFolderFramework", "E-SET.Tests")]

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
            // Read from the file itself: once other classes have run, ConfigurationManager.GetSection can give null here.
            var config = new System.Xml.XmlDocument();
            config.Load(System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (System.Xml.XmlElement e in config.SelectNodes("/configuration/applicationSettings/" + settings.GetType().FullName + "/setting"))
                settings[e.GetAttribute("name")] = e.InnerText;
        }
    }

    /// <summary>
    /// xunit gives the test domain a base directory without the trailing separator that a program's own domain has
    /// under Mono; the code appends file names (MessageCode.txt, elecIssueDir, ...) to it. Mended before any test runs.
    /// </summary>
    public class InstallFolderFramework : Xunit.Sdk.XunitTestFramework
    {
        public InstallFolderFramework(Xunit.Abstractions.IMessageSink sink) : base(sink)
        {
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetMethod("get_SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            if (!setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
        }
    }
}
