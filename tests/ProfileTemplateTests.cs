/*
 * Checks two things the wizard does when it starts: reading saved profiles back from
 * SqlSrvProfiles.dat in the user's app folder, and filling the built-in template list from the
 * Templates folder beside the executable. The first test deletes the profile file, so the profile
 * it saves must be the only one. The last test moves the Templates folder away and moves it back
 * in a finally block, so later tests still find it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using syraVo.Common.Functions;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;

namespace SqlSrvDoc.Tests
{
    public class ProfileTemplateTests
    {
        [Fact]
        public void ProfilesSavedByTheWizardAreLoadedAgainAndStoredEncrypted()
        {
            string file = Path.Combine(Manager.GetLocalUserAppDir(""), "SqlSrvProfiles.dat");
            // Deleting first lets Single() below fail if the same name had been saved as two
            // profiles.
            File.Delete(file);
            Ui.Run(() =>
            {
                var form = Ui.Show();
                var wizard = Ui.LogIn(form, "Nightly shop run");
                Assert.Same(Ui.Get<WizardPage>(form, "wizardPage1b"), wizard.SelectedPage);
                // Back and Next again with the same name update the profile.
                wizard.BackButton.PerformClick();
                wizard.NextButton.PerformClick();
                form.Close();

                var again = Ui.Show();
                var profile = again.Profiles.Single();
                Assert.Equal("Nightly shop run", profile.Name);
                // The password must come back readable after loading, even though the file shows
                // none of the values in plain text.
                Assert.Equal(Ui.Password, profile.Password);
                Assert.True(Ui.Get<RadDropDownList>(again, "cboProfile").Items.Contains("Nightly shop run"));
                again.Close();
            });
            string stored = File.ReadAllText(file);
            // Database and user are matched together with the surrounding > and <, so only a value
            // stored as element text counts, not a chance occurrence of a short name.
            foreach (string plain in new[] { "Nightly shop run", Ui.Server, ">" + Ui.Database + "<", ">" + Ui.User + "<" })
                Assert.DoesNotContain(plain, stored);
        }

        [Fact]
        public void BuiltInTemplatesAreListedFromTheTemplatesFolder()
        {
            string folder = Path.Combine(Manager.GetExeDir(), "Templates");
            Ui.Run(() =>
            {
                var form = Ui.Show();
                var items = Ui.Get<RadDropDownList>(form, "cboBuildInTemplate").Items;
                // Items must follow the order of Directory.GetFiles, with the file name as text
                // and the full path as value.
                Assert.Equal(Directory.GetFiles(folder).Select(Path.GetFileName), items.Select(i => i.Text));
                Assert.All(items, i => Assert.True(File.Exists(i.Value.ToString())));
                form.Close();
            });
        }

        [Fact]
        public void AMissingTemplatesFolderShowsInstallationCorruptAndLogsIt()
        {
            string folder = Path.Combine(Manager.GetExeDir(), "Templates");
            var captions = new List<string>();
            // Logging is configured before the form opens, so the error reaches LOG.txt.
            syraVo.Windows.GUI.Logging.Logger.ConfigureLogging();
            Directory.Move(folder, folder + ".away");
            try
            {
                Ui.Run(() =>
                {
                    using (Ui.Answer("OK", captions))
                        Ui.Show().Close();
                    // The error text is expected on the clipboard as well as in the message box.
                    Assert.Contains("Installation corrupt", Clipboard.GetText());
                });
            }
            finally { Directory.Move(folder + ".away", folder); }
            // The caption must name LoadWordTemplates, the step that failed.
            Assert.Contains(captions, c => c.Contains("LoadWordTemplates"));
            // The log is opened with FileShare.ReadWrite because the logger may still hold it open
            // for writing.
            Assert.Contains("Installation corrupt: Folder for internal MS Word Templates not found.", new StreamReader(new FileStream("LOG.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)).ReadToEnd());
        }
    }
}
