using System.Drawing;
using System.Windows.Forms;

namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc
{
  /// <summary>
  /// Shown by MainForm while it starts: the product's logo and name on a plain borderless form.
  /// </summary>
  public class Splash : Form
  {
    public Splash()
    {
      this.FormBorderStyle = FormBorderStyle.None;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.ShowInTaskbar = false;
      this.BackColor = Color.White;
      this.ClientSize = new Size(320, 200);
      this.Controls.Add(new PictureBox { Image = Properties.Resources.logo128x128, SizeMode = PictureBoxSizeMode.CenterImage, Bounds = new Rectangle(0, 12, 320, 128) });
      this.Controls.Add(new Label { Text = Application.ProductName, Font = new Font("Segoe UI", 14F), TextAlign = ContentAlignment.MiddleCenter, Bounds = new Rectangle(0, 148, 320, 40) });
    }
  }
}
