// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a borderless Form that draws a BorderWidth-wide border of BorderColor
// inside its edge. Shape, AllowResize and ThemeName are only kept.
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class ShapedForm : Form
    {
        private Color borderColor = Color.Black;
        private int borderWidth = 1;

        public ShapedForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        public bool AllowResize { get; set; } = true;

        public ElementShape Shape { get; set; }

        public string ThemeName { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderWidth <= 0)
                return;
            using (SolidBrush brush = new SolidBrush(borderColor))
            {
                Size size = ClientSize;
                e.Graphics.FillRectangle(brush, 0, 0, size.Width, borderWidth);
                e.Graphics.FillRectangle(brush, 0, size.Height - borderWidth, size.Width, borderWidth);
                e.Graphics.FillRectangle(brush, 0, 0, borderWidth, size.Height);
                e.Graphics.FillRectangle(brush, size.Width - borderWidth, 0, borderWidth, size.Height);
            }
        }
    }
}
