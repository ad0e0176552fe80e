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
        static readonly string BrowserLog = Path.Combine(Path.GetTempPath(), "browser-" + Guid.NewGuid() + ".log");

        static StartTests()
        {
            Environment.SetEnvironmentVariable("BROWSER_STANDIN_LOG", BrowserLog);
        }

        /// <summary>Runs Program.Main; returns the wizard's title, or null when none opened.</summary>
        static string RunMain(List<string> captions = null)
        {
            string title = null;
            Ui.Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (form == null || !form.Visible) return;
                    title = form.Text;
                    form.Close();
                };
                timer.Start();
                using (Ui.Answer("Yes", captions ?? new List<string>()))
                    typeof(MainForm).Assembly.GetType("syraVo.Windows.GUI.Wizard.SqlSrvDoc.Program")
                        .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                timer.Dispose();
            });
            return title;
        }

        static string[] BrowserCalls()
        {
            for (int i = 0; i < 50 && !File.Exists(BrowserLog); i++) Thread.Sleep(100);
            return File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog) : new string[0];
        }

        [Fact]
        public void FirstStartStoresTheInstallDateAndOpensTheWizard()
        {
            Settings.Default.Reset();
            string title = RunMain();
            Assert.Contains(" ver. ", title);
            Assert.True(Settings.Default.InstallDtm > DateTime.Now.AddMinutes(-5));
        }

        [Fact]
        public void InsideTheEvaluationTheStoredDateIsKept()
        {
            var installed = DateTime.Now.AddDays(-29);
            Settings.Default.InstallDtm = installed;
            Settings.Default.Save();
            Assert.NotNull(RunMain());
            Assert.Equal(installed, Settings.Default.InstallDtm);
        }

        [Fact]
        public void PastThirtyDaysTheExpiredBoxOpensTheVendorSite()
        {
            Settings.Default.InstallDtm = DateTime.Now.AddDays(-31);
            Settings.Default.Save();
            var captions = new List<string>();
            Assert.Null(RunMain(captions));
            Assert.Contains(captions, c => c.EndsWith("Trial Period expired"));
            Assert.Contains("http://www.syravo.example", BrowserCalls());
        }
    }
}
