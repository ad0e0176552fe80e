// The wizard's page flow, driven through MainForm as the program builds it and the wizard's own
// buttons; message boxes are answered with OK.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;

namespace SqlSrvDoc.Tests
{
    /// <summary>
    /// Each test shows its own MainForm and moves the RadWizard by its own buttons or by setting
    /// SelectedPage. It then checks the page shown, the control states and the captions of the
    /// boxes that came up.
    /// </summary>
    public class WizardTests
    {
        /// <summary>Shows a new MainForm and runs the test on it, answering every box with OK.</summary>
        static void WithWizard(Action<MainForm, RadWizard, List<string>> test)
        {
            // Ui.Run gives the test its own STA thread and rethrows what it threw, so a failed
            // assertion still fails the test.
            Ui.Run(() =>
            {
                var captions = new List<string>();
                // A WinForms timer on this same thread ticks inside any modal box's message loop
                // and presses OK there; leaving the using block stops it.
                using (Ui.Answer("OK", captions))
                {
                    var form = Ui.Show();
                    // Disposing in finally closes the window even when an assertion throws.
                    try { test(form, Ui.Get<RadWizard>(form, "radWizard1"), captions); }
                    finally { form.Dispose(); }
                }
            });
        }

        static WizardPage Page(MainForm form, string name)
        {
            return Ui.Get<WizardPage>(form, name);
        }

        [Fact]
        public void NextFromTheLoginPageNeedsAProfileName()
        {
            WithWizard((form, wizard, captions) =>
            {
                // The first Next leads to wizardPage1, the login page; with the profile name
                // cleared, a second Next keeps that page and flags the drop-down.
                wizard.NextButton.PerformClick();
                Assert.Same(Page(form, "wizardPage1"), wizard.SelectedPage);
                var profile = Ui.Get<RadDropDownList>(form, "cboProfile");
                profile.Text = "";
                wizard.NextButton.PerformClick();
                Assert.Same(Page(form, "wizardPage1"), wizard.SelectedPage);
                // GetError returns an empty string when no error is set.
                Assert.NotEmpty(Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(profile));
            });
        }

        [Fact]
        public void NextFromTheObjectsPageWithNothingCheckedStays()
        {
            WithWizard((form, wizard, captions) =>
            {
                // Setting SelectedPage skips the login; with every child of nodeDB unchecked, Next
                // keeps the page and raises a box captioned Nothing to document.
                wizard.SelectedPage = Page(form, "wizardPage1b");
                foreach (TreeNode node in Ui.Get<RadTreeView>(form, "treeSelectObjects").Nodes["nodeDB"].Nodes)
                    node.Checked = false;
                wizard.NextButton.PerformClick();
                Assert.Same(Page(form, "wizardPage1b"), wizard.SelectedPage);
                Assert.Contains("Nothing to document", captions);
            });
        }

        [Fact]
        public void BackFromTheCompletionPageStartsAgainAtLogin()
        {
            WithWizard((form, wizard, captions) =>
            {
                form.SimpleLogClear();
                wizard.SelectedPage = Page(form, "wizardCompletionPage1");
                // Back from the completion page starts again at wizardPage1, the login page.
                wizard.BackButton.PerformClick();
                Assert.Same(Page(form, "wizardPage1"), wizard.SelectedPage);
            });
        }

        [Fact]
        public void ChoosingAProfileFillsTheLoginFields()
        {
            WithWizard((form, wizard, captions) =>
            {
                wizard.NextButton.PerformClick();
                // Profiles go straight into form.Profiles and their names into the drop-down as
                // item texts; selecting an item fills the login fields.
                form.Profiles.Add(new Profile { Name = "WizardTests SQL", SqlServer = "srv1", Database = "db1", UserID = "user1", Password = "pw1" });
                form.Profiles.Add(new Profile { Name = "WizardTests Windows", SqlServer = "srv2", Database = "db2", IntegratedSecurity = true });
                var list = Ui.Get<RadDropDownList>(form, "cboProfile");
                list.Items.Add("WizardTests SQL");
                list.Items.Add("WizardTests Windows");
                Func<string, RadTextBox> box = name => Ui.Get<RadTextBox>(form, name);

                list.Items.First(i => i.Text == "WizardTests SQL").Selected = true;
                Assert.Equal(new[] { "srv1", "db1", "user1", "pw1" }, new[] { "txtServer", "txtDatabase", "txtUsrName", "txtPwd" }.Select(n => box(n).Text));
                Assert.True(Ui.Get<RadRadioButton>(form, "radBtnLogin2").IsChecked);
                Assert.True(box("txtUsrName").Enabled && box("txtPwd").Enabled);

                // An IntegratedSecurity profile checks radBtnLogin1 and disables user name and
                // password, where the SQL profile checked radBtnLogin2 and left them enabled.
                list.Items.First(i => i.Text == "WizardTests Windows").Selected = true;
                Assert.Equal("srv2", box("txtServer").Text);
                Assert.True(Ui.Get<RadRadioButton>(form, "radBtnLogin1").IsChecked);
                Assert.False(box("txtUsrName").Enabled || box("txtPwd").Enabled);
            });
        }

        [Fact]
        public void CancelWhileIdleClosesTheWindow()
        {
            WithWizard((form, wizard, captions) =>
            {
                wizard.CancelButton.PerformClick();
                // DoEvents lets the close started by Cancel take effect before Visible is read.
                Application.DoEvents();
                Assert.False(form.Visible);
                Assert.DoesNotContain("Exit", captions);
            });
        }

        [Fact]
        public void CancelWhileGeneratingAsksAndNoKeepsTheWindow()
        {
            Ui.Run(() =>
            {
                var form = Ui.Show();
                // The private isWorking flag makes the form act as if it were generating, without
                // running anything; answered No, Cancel must raise one Exit box and keep the
                // window.
                typeof(MainForm).GetField("isWorking", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                var captions = new List<string>();
                using (Ui.Answer("No", captions))
                    Ui.Get<RadWizard>(form, "radWizard1").CancelButton.PerformClick();
                Assert.Equal(new[] { "Exit" }, captions);
                Assert.True(form.Visible);
                form.Dispose();
            });
        }
    }
}
