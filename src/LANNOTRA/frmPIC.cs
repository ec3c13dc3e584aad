/*
 * Shows two captioned pictures of the 87Pn address switch side by side in a fixed-size dialog, the
 * left for addressing mode off and the right for on. AddPicture builds each column from a caption
 * label over a zoomed, bordered picture box, and the constructor places the columns by their left
 * edge.
 */
using System.Drawing;
using System.Windows.Forms;
using DCON_Utility_Pro_V4.Properties;

namespace LANNOTRA
{
    /// <summary>
    /// The 87Pn addressing-mode help: the address switch of the unit in each mode, with a caption
    /// saying which mode it shows.
    /// </summary>
    public class frmPIC : Form
    {
        public frmPIC()
        {
            AddPicture("Addressing mode OFF", Resources.RU_87P4_addr_off, 10);
            AddPicture("Addressing mode ON", Resources.RU_87P4_addr_on, 270);
            // 530 by 300 fits both columns with a 10-pixel margin: the second picture ends at 270
            // + 250 = 520, and each box ends at 50 + 240 = 290.
            this.ClientSize = new Size(530, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "87PN Addressing Mode";
        }

        void AddPicture(string caption, Image picture, int left)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(left, 10);
            label.Size = new Size(250, 36);
            PictureBox box = new PictureBox();
            box.Image = picture;
            box.Location = new Point(left, 50);
            box.Size = new Size(250, 240);
            box.SizeMode = PictureBoxSizeMode.Zoom;
            box.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(label);
            this.Controls.Add(box);
        }
    }
}
