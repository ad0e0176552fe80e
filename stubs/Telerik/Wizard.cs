// Stand-in for the Telerik WinForms controls, which no registry here serves: RadWizard and its
// pages. The selected page's content panel shows below a header with the page's title, text and
// icon, above a command bar with Help, Back, Next or Finish, and Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class WizardPage
    {
        public Panel ContentArea { get; set; }
        /// <summary>
        /// CustomizePageHeader, HeaderVisibility and TitleVisibility are only stored: the header
        /// paints Title and Header text whatever they say, while in Telerik they show or hide those
        /// parts of the page header.
        /// </summary>
        public bool CustomizePageHeader { get; set; }
        public string Header { get; set; }
        public ElementVisibility HeaderVisibility { get; set; }
        public Image Icon { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public ElementVisibility TitleVisibility { get; set; }
        public ElementVisibility Visibility { get; set; }
    }

    public class WizardWelcomePage : WizardPage
    {
        public Image WelcomeImage { get; set; }
    }

    public class WizardCompletionPage : WizardPage
    {
        public Image CompletionImage { get; set; }
    }

    public class RadWizard : Control, ISupportInitialize
    {
        private const int HeaderHeight = 81, CommandBarHeight = 48, ImageWidth = 130;

        private readonly List<WizardPage> pages = new List<WizardPage>();
        private readonly PageHeader header = new PageHeader();
        private readonly PictureBox sideImage = new PictureBox();
        private readonly Panel commandBar = new Panel();
        private readonly Button helpButton = new Button();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private WizardPage selectedPage;
        private SizeF scale = new SizeF(1, 1);

        public RadWizard()
        {
            BackColor = Color.White;
            sideImage.BackColor = Color.FromArgb(191, 219, 255);
            sideImage.SizeMode = PictureBoxSizeMode.Zoom;
            commandBar.BackColor = SystemColors.Control;
            AddButton(helpButton, "Help", (s, e) => Raise(Help));
            AddButton(backButton, "< Back", (s, e) => Step(-1));
            AddButton(nextButton, "Next >", (s, e) => Step(1));
            AddButton(finishButton, "Finish", (s, e) => Raise(Finish));
            AddButton(cancelButton, "Cancel", (s, e) => Raise(Cancel));
            Controls.Add(header);
            Controls.Add(sideImage);
            Controls.Add(commandBar);
        }

        public event EventHandler Finish;
        public event EventHandler Cancel;
        public event EventHandler Help;
        public event SelectedPageChangingEventHandler SelectedPageChanging;
        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public List<WizardPage> Pages { get { return pages; } }
        public WizardWelcomePage WelcomePage { get; set; }
        public WizardCompletionPage CompletionPage { get; set; }
        public Image PageHeaderIcon { get; set; }
        public Image WelcomeImage { get; set; }
        /// <summary>
        /// Only stored; Telerik applies the named theme to the wizard's elements.
        /// </summary>
        public string ThemeName { get; set; }

        public Button BackButton { get { return backButton; } }
        public Button NextButton { get { return nextButton; } }
        public Button CancelButton { get { return cancelButton; } }
        public Button FinishButton { get { return finishButton; } }
        public Button HelpButton { get { return helpButton; } }

        /// <summary>
        /// The page shown. Setting it raises SelectedPageChanging, and unless that is cancelled
        /// shows the page and raises SelectedPageChanged.
        /// </summary>
        public WizardPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage)
                    return;
                var changing = new SelectedPageChangingEventArgs(selectedPage, value);
                if (SelectedPageChanging != null)
                    SelectedPageChanging(this, changing);
                if (changing.Cancel)
                    return;
                selectedPage = value;
                ShowSelectedPage();
                if (SelectedPageChanged != null)
                    SelectedPageChanged(this, new SelectedPageChangedEventArgs(value));
            }
        }

        public void BeginInit() { }

        /// <summary>Shows the first page once the designer has set the wizard up.</summary>
        public void EndInit()
        {
            if (selectedPage == null && pages.Count > 0)
            {
                selectedPage = pages[0];
                ShowSelectedPage();
            }
        }

        private void AddButton(Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.Size = new Size(80, 26);
            button.Click += click;
            commandBar.Controls.Add(button);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void Step(int step)
        {
            int index = pages.IndexOf(selectedPage) + step;
            if (index >= 0 && index < pages.Count)
                SelectedPage = pages[index];
        }

        private bool IsOuterPage(WizardPage page)
        {
            return page is WizardWelcomePage || page is WizardCompletionPage;
        }

        private void ShowSelectedPage()
        {
            int index = pages.IndexOf(selectedPage);
            foreach (WizardPage page in pages)
            {
                if (page.ContentArea != null)
                    page.ContentArea.Visible = page == selectedPage;
            }
            backButton.Enabled = index > 0;
            nextButton.Enabled = index < pages.Count - 1;
            nextButton.Visible = !(selectedPage is WizardCompletionPage);
            finishButton.Visible = selectedPage is WizardCompletionPage;

            var welcome = selectedPage as WizardWelcomePage;
            var completion = selectedPage as WizardCompletionPage;
            sideImage.Visible = welcome != null || completion != null;
            sideImage.Image = welcome != null ? welcome.WelcomeImage ?? WelcomeImage
                : completion != null ? completion.CompletionImage : null;
            header.Page = selectedPage;
            header.Icon = selectedPage.Icon ?? PageHeaderIcon;
            header.Invalidate();
            PerformLayout();
        }

        /// <summary>Keeps the form's automatic scaling, to scale the layout's fixed sizes alike.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            scale = new SizeF(scale.Width * factor.Width, scale.Height * factor.Height);
            base.ScaleControl(factor, specified);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int imageWidth = (int)(ImageWidth * scale.Width), headerHeight = (int)(HeaderHeight * scale.Height);
            int left = selectedPage != null && IsOuterPage(selectedPage) ? imageWidth : 0;
            int bodyHeight = Math.Max(0, Height - (int)(CommandBarHeight * scale.Height));
            sideImage.SetBounds(0, 0, imageWidth, bodyHeight);
            header.SetBounds(left, 0, Width - left, headerHeight);
            commandBar.SetBounds(0, bodyHeight, Width, Height - bodyHeight);
            if (selectedPage != null && selectedPage.ContentArea != null)
                selectedPage.ContentArea.SetBounds(left, headerHeight, Width - left, Math.Max(0, bodyHeight - headerHeight));

            int gap = (int)(10 * scale.Width), y = (commandBar.Height - cancelButton.Height) / 2;
            helpButton.Location = new Point(gap, y);
            cancelButton.Location = new Point(Width - gap - cancelButton.Width, y);
            nextButton.Location = new Point(cancelButton.Left - gap - nextButton.Width, y);
            finishButton.Location = nextButton.Location;
            backButton.Location = new Point(nextButton.Left - gap / 2 - backButton.Width, y);
        }

        /// <summary>Paints the selected page's Title, Header text and Icon.</summary>
        private class PageHeader : Control
        {
            public WizardPage Page;
            public Image Icon;

            public PageHeader()
            {
                DoubleBuffered = true;
                BackColor = Color.White;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                int textRight = Width - 12;
                if (Icon != null)
                {
                    int side = Height - 24;
                    e.Graphics.DrawImage(Icon, new Rectangle(Width - side - 12, 12, side, side));
                    textRight -= side + 12;
                }
                if (Page != null)
                {
                    int top = 10;
                    using (var bold = new Font(Font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(e.Graphics, Page.Title, bold, new Point(12, top), ForeColor);
                        top += bold.Height + 4;
                    }
                    var textArea = new Rectangle(24, top, Math.Max(0, textRight - 24), Math.Max(0, Height - top - 4));
                    TextRenderer.DrawText(e.Graphics, Page.Header, Font, textArea, ForeColor, TextFormatFlags.WordBreak);
                }
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
