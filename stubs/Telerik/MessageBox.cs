// Stand-in for the Telerik WinForms controls, which no registry here serves: RadMessageBox, a
// modal form with the icon, the text (scrollable when long) and one plain button per answer.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public static class RadMessageBox
    {
        /// <summary>The button names of each MessageBoxButtons value, in its numeric order.</summary>
        private static readonly string[][] ButtonNames =
        {
            new[] { "OK" },
            new[] { "OK", "Cancel" },
            new[] { "Abort", "Retry", "Ignore" },
            new[] { "Yes", "No", "Cancel" },
            new[] { "Yes", "No" },
            new[] { "Retry", "Cancel" },
        };

        /// <summary>Shows the box modally and returns the result of the button pressed.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            using (var box = new Form())
            {
                box.Text = caption;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;

                Icon shownIcon = GetIcon(icon);
                int textLeft = 12;
                if (shownIcon != null)
                {
                    box.Controls.Add(new PictureBox { Image = shownIcon.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                    textLeft = 56;
                }

                Size textSize = TextRenderer.MeasureText(text ?? "", box.Font, new Size(560, 0), TextFormatFlags.WordBreak);
                var textBox = new TextBox
                {
                    Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine),
                    ReadOnly = true,
                    Multiline = true,
                    BorderStyle = BorderStyle.None,
                    BackColor = box.BackColor,
                    TabStop = false,
                    Bounds = new Rectangle(textLeft, 16, Math.Max(200, Math.Min(textSize.Width + 20, 580)), Math.Max(32, Math.Min(textSize.Height + 8, 400))),
                };
                if (textSize.Height + 8 > 400)
                    textBox.ScrollBars = ScrollBars.Vertical;
                box.Controls.Add(textBox);

                string[] names = ButtonNames[(int)buttons];
                int buttonTop = textBox.Bottom + 16;
                int width = Math.Max(textBox.Right + 12, names.Length * 85 + 24);
                int x = width - names.Length * 85 - 7;
                foreach (string name in names)
                {
                    // Button captions are the English result names, while Telerik takes them from
                    // its localization provider.
                    var button = new Button
                    {
                        Text = name,
                        DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), name),
                        Bounds = new Rectangle(x, buttonTop, 75, 26),
                    };
                    box.Controls.Add(button);
                    if (box.AcceptButton == null)
                        box.AcceptButton = button;
                    if (name == "Cancel" || names.Length == 1)
                        box.CancelButton = button;
                    x += 85;
                }
                box.ClientSize = new Size(width, buttonTop + 38);
                box.Shown += (s, e) => ((Control)box.AcceptButton).Focus();
                return box.ShowDialog();
            }
        }

        private static Icon GetIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Info: return SystemIcons.Information;
                case RadMessageIcon.Question: return SystemIcons.Question;
                case RadMessageIcon.Exclamation: return SystemIcons.Exclamation;
                case RadMessageIcon.Error: return SystemIcons.Error;
                default: return null;
            }
        }
    }
}
