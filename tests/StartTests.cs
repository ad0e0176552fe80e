/*
 * Runs the program's entry point by reflection and watches what it opens. A timer polls for a
 * visible MainForm, records its title and closes it, which lets Main return. The InstallDtm value
 * set before each run decides which path Main takes. A browser log file, named through an
 * environment variable, shows which addresses were opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;
using Settings = syraVo.Windows.GUI.Wizard.SqlSrvDoc.Properties.Settings;

namespace SqlSrvDoc.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The name is unique per test run, so lines left by other runs can't satisfy Opened.
        /// </summary>
        static readonly string BrowserLog = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid() + ".log");

        static StartTests()
        {
            // Set in the static constructor so it is in place before any test starts the program.
            // Processes the program launches inherit it.
            Environment.SetEnvironmentVariable("BROWSER_STANDIN_LOG", BrowserLog);
        }

        /// <summary>Runs Program.Main; returns the wizard's title, or null when none opened.</summary>
        static string RunMain(List<string> captions = null)
        {
            string title = null;
            Ui.Run(() =>
            {
                // A WinForms timer ticks on the UI thread, so it can read and close the form while
                // Main runs its message loop.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    // Ticks before the form is shown are skipped. If no form ever shows, as in the
                    // expired case, title stays null.
                    if (form == null || !form.Visible) return;
                    title = form.Text;
                    form.Close();
                };
                timer.Start();
                using (Ui.Answer("Yes", captions ?? new List<string>()))
                    typeof(MainForm).Assembly.GetType("syraVo.Windows.GUI.Wizard.SqlSrvDoc.Program")
                        .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                // Disposed after Main returns so it cannot fire during a later test.
                timer.Dispose();
            });
            return title;
        }

        /// <summary>Whether the browser stand-in was asked for the address (it starts in the background).</summary>
        static bool Opened(string url)
        {
            // Fifty tries 100 ms apart give the browser about five seconds to write the address.
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                if (File.Exists(BrowserLog) && File.ReadAllLines(BrowserLog).Contains(url)) return true;
            return false;
        }

        [Fact]
        public void FirstStartStoresTheInstallDateAndOpensTheWizard()
        {
            // The test treats 1 Jan 1900 as not yet installed: after Main, the date must fall
            // within the last five minutes.
            Settings.Default.InstallDtm = new DateTime(1900, 1, 1);
            string title = RunMain();
            Assert.Contains(" ver. ", title);
            Assert.True(Settings.Default.InstallDtm > DateTime.Now.AddMinutes(-5));
        }

        [Fact]
        public void InsideTheEvaluationTheStoredDateIsKept()
        {
            // Twenty-nine days is inside the 30-day trial, so the date must stay unchanged and the
            // wizard must open.
            var installed = DateTime.Now.AddDays(-29);
            Settings.Default.InstallDtm = installed;
            // Saved so the value is in the user settings file too, not only in memory.
            Settings.Default.Save();
            Assert.NotNull(RunMain());
            Assert.Equal(installed, Settings.Default.InstallDtm);
        }

        [Fact]
        public void PastThirtyDaysTheExpiredBoxOpensTheVendorSite()
        {
            // At 31 days no wizard opens (title is null), and a message box caption ends with
            // "Trial Period expired".
            Settings.Default.InstallDtm = DateTime.Now.AddDays(-31);
            Settings.Default.Save();
            var captions = new List<string>();
            Assert.Null(RunMain(captions));
            Assert.Contains(captions, c => c.EndsWith("Trial Period expired"));
            Assert.True(Opened("http://www.syravo.example"));
        }

        [Fact]
        public void AFailedUpdateCheckStillClosesTheSplash()
        {
            Ui.Run(() =>
            {
                var form = new MainForm();
                // No update service answers, so the check throws.
                typeof(MainForm).GetField("updController", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, null);
                form.Show();
                // DoEvents processes the messages left pending by Show before the splash field is
                // read; the splash must be cleared even though the check failed.
                Application.DoEvents();
                Assert.Null(Ui.Get<Splash>(form, "frmSplash"));
                form.Close();
            });
        }

        [Fact]
        public void HelpOpensTheStepsPageAndTheWelcomeLinkTheVendorSite()
        {
            Ui.Run(() =>
            {
                var form = Ui.Show();
                // The update check found no update and closed the splash.
                Assert.Null(Ui.Get<Splash>(form, "frmSplash"));
                // The welcome label's click is raised through its OnClick method, and the first
                // Opened assertion expects it to open the site's home address.
                Ui.Call(Ui.Get<RadLabel>(form, "radLabel12"), "OnClick", EventArgs.Empty);
                var wizard = Ui.Get<RadWizard>(form, "radWizard1");
                wizard.NextButton.PerformClick();
                // Help on the page after Next is expected to open the page for login step 1.
                wizard.HelpButton.PerformClick();
                form.Close();
            });
            Assert.True(Opened("http://www.vendor.example"));
            Assert.True(Opened("http://www.vendor.example/#/wssqlsrvdoc-wizard-step-1-login-sql-server/"));
        }
    }
}
