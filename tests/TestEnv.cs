using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TreeMenu;
using ViewCert;
using syvebex.s050.common.vo;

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

        public static Control Find(Control form, string name) { return form.Controls.Find(name, true)[0]; }

        /// <summary>Ends a batch run that Case045.Global.SetisBatchT started (it has no setter back), so prompts show again.</summary>
        public static void EndBatch() { typeof(DalvaTec.Validator.Case045.Global).GetField("isBatch", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false); }

        /// <summary>Logs in on a shown FmUCNEC0301_SCN02 with the test .pfx and pin; the form's Signer.</summary>
        public static Signer LoginPfx(string pin)
        {
            using (var form = new FmUCNEC0301_SCN02())
            {
                form.Show();
                Find(form, "tbPfxPath").Text = TestEnv.Pfx;
                Find(form, "tbPinCode").Text = pin;
                ((Button)Find(form, "btnLogin")).PerformClick();
                return form.DialogResult == DialogResult.OK ? form.Signer : null;
            }
        }

        /// <summary>
        /// Opens the main window's node; step runs on each shown form from a UI timer until it returns true (60 s at
        /// most); then runs on the main window before it closes.
        /// </summary>
        public static void OpenFunction(string node, Func<Form, bool> step, Action<HelpForm> then = null)
        {
            Exception error = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form[] shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is HelpForm)).ToArray();
                try
                {
                    if (DateTime.Now > deadline) throw new TimeoutException(string.Join(", ", shown.Select(f => f.Text)));
                    if (shown.Any(step)) timer.Stop();
                }
                catch (Exception ex) { error = ex; timer.Stop(); foreach (Form f in shown) f.Close(); }
            };
            using (var main = new HelpForm())
            {
                main.Show();
                timer.Start();
                main.OpenFunction(node);
                timer.Dispose();
                if (error == null) then?.Invoke(main);
            }
            if (error != null) throw error;
        }
    }

    /// <summary>
    /// xunit gives the test domain a base directory without the trailing separator that a program's own domain has
    /// under Mono; the code appends file names (MessageCode.txt, elecIssueDir, ...) to it. The separator is added before
    /// any test runs.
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
