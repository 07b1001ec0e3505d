// Stand-in for REX.Controls.Forms.REXPanel and REXPictureBox of the modules' controls library:
// a panel that draws a border of its own colour and width, and a plain picture box.
using System.Drawing;
using System.Windows.Forms;

namespace REX.Controls.Forms
{
    public class REXPanel : Panel
    {
        public Color BorderColor { get; set; } = Color.Gray;
        public int BorderWidth { get; set; } = 1;
        public bool GradientFill { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderWidth > 0 && BorderStyle == BorderStyle.FixedSingle)
                using (Pen pen = new Pen(BorderColor, BorderWidth))
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }
    }

    public class REXPictureBox : PictureBox
    {
    }
}
