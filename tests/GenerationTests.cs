/*
 * Drives MainForm through the wizard's pages by clicking Next and Finish, then checks either the
 * Word document written to a temporary folder or the log shown on the completion page. The first
 * test follows the successful path, including one refused Next on the layout page. The second
 * breaks the server name after login so that generation fails. Log text is read inside the run,
 * before Finish is clicked, and asserted after the run returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Telerik.WinControls.UI;
using Xunit;

namespace SqlSrvDoc.Tests
{
    /// <summary>A whole run of the wizard, page by page, as a person makes it.</summary>
    public class GenerationTests
    {
        [Fact]
        public void AWholeRunWritesTheDocumentOfTheDatabase()
        {
            // A fresh folder for each run keeps a shop.docx from an earlier run from satisfying
            // the file checks below.
            string folder = Path.Combine(Path.GetTempPath(), "doc-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string log = null;
            Ui.Run(() =>
            {
                var form = Ui.Show();
                // The second argument becomes the profile's name, so a unique name keeps this run
                // from reusing a profile stored by another test.
                var wizard = Ui.LogIn(form, "Run " + Guid.NewGuid());

                // A new profile documents everything.
                var nodes = Ui.Get<RadTreeView>(form, "treeSelectObjects").Nodes["nodeDB"].Nodes;
                Assert.All(new[] { "nodeStatistics", "nodeTables", "nodeViews", "nodeSP", "nodeUDF", "nodeUsers" }, n => Assert.True(nodes[n].Checked));
                wizard.NextButton.PerformClick();

                // The layout page refuses a custom template that isn't there.
                var layout = wizard.SelectedPage;
                Ui.Get<RadTextBox>(form, "txtDocDir").Text = folder;
                Ui.Get<RadTextBox>(form, "txtCustomTemplate").Text = Path.Combine(folder, "missing.dotx");
                wizard.NextButton.PerformClick();
                // Assert.Same on the page shows that Next was refused. The error provider on the
                // browse button then carries the reason.
                Assert.Same(layout, wizard.SelectedPage);
                Assert.NotEmpty(Ui.Get<ErrorProvider>(form, "errorProvider1").GetError(Ui.Get<RadButton>(form, "btnBrowseTemplate")));

                // Switching to the built-in Standard.dotx template is what lets Next pass this
                // time.
                Ui.Get<RadRadioButton>(form, "radBtnTemplate1").IsChecked = true;
                Ui.Get<RadDropDownList>(form, "cboBuildInTemplate").Items.First(i => i.Text == "Standard.dotx").Selected = true;
                var captions = new List<string>();
                using (Ui.Answer("OK", captions))
                    wizard.NextButton.PerformClick();
                // A successful generation shows no message box and must land on the completion
                // page.
                Assert.Empty(captions);
                Assert.Same(Ui.Get<WizardCompletionPage>(form, "wizardCompletionPage1"), wizard.SelectedPage);
                // The chosen folder is expected to be written back into the profile.
                Assert.Equal(folder, Ui.Get<Profile>(form, "profile").SaveWordDocPath);
                log = Ui.Get<RadTextBox>(form, "txtFinishedErrorLog").Text;
                wizard.FinishButton.PerformClick();
            });
            Assert.Contains("--> finished.", log);
            Assert.DoesNotContain("Error", log);

            using (var doc = WordprocessingDocument.Open(Path.Combine(folder, "shop.docx"), false))
            {
                string text = doc.MainDocumentPart.Document.Body.InnerText;
                // No '{$' may remain in the body text, so every such marker in the template must
                // have been filled.
                Assert.DoesNotContain("{$", text);
                // The expected texts cover each section: header, statistics, a table with its
                // description, the FK cell format, a view with its source tables, a procedure, a
                // function, a user and a role.
                foreach (string part in new[] { "Database [shop]", "Number of Tables:", "customers", "People who order", "[customers].[id]",
                    "order_list", "Tables that build up this View:", "add_customer", "order_total", "clerk", "staff" })
                    Assert.Contains(part, text);
            }
        }

        [Fact]
        public void AServerUnreachableAtGenerationIsLoggedAndStartsNoWord()
        {
            // The system temp folder is used as is, since no document should be written.
            string folder = Path.GetTempPath();
            var captions = new List<string>();
            string log = null;
            Ui.Run(() =>
            {
                var form = Ui.Show();
                var wizard = Ui.LogIn(form, "Unreachable " + Guid.NewGuid());
                wizard.NextButton.PerformClick();
                Ui.Get<RadTextBox>(form, "txtDocDir").Text = folder;
                Ui.Get<RadRadioButton>(form, "radBtnTemplate1").IsChecked = true;
                Ui.Get<RadDropDownList>(form, "cboBuildInTemplate").Items.First(i => i.Text == "Standard.dotx").Selected = true;
                // The server stops answering after the login page checked it.
                Ui.Get<Profile>(form, "profile").SqlServer = "localhost,1";
                using (Ui.Answer("OK", captions))
                    wizard.NextButton.PerformClick();
                log = Ui.Get<RadTextBox>(form, "txtFinishedErrorLog").Text;
                wizard.FinishButton.PerformClick();
            });
            // The failure is expected only in the log text, not in a message box, and no Word step
            // appears, so Word was never started.
            Assert.Empty(captions);
            Assert.Contains("Unable to establish a connection", log);
            Assert.DoesNotContain("MS Word", log);
        }
    }
}
