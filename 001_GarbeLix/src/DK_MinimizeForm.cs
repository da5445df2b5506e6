using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    /// <summary>
    /// A caption button that paints an "_". The form wires Click to minimize itself.
    /// </summary>
    public class DK_MinimizeForm : UserControl
    {
        private bool mouseOver;

        public DK_MinimizeForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.White;
            this.Cursor = Cursors.Hand;
            this.Size = new Size(30, 24);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mouseOver)
                using (Brush b = new SolidBrush(Color.FromArgb(50, Color.White)))
                    e.Graphics.FillRectangle(b, ClientRectangle);
            // The glyph is a line a third of the height wide, below the centre.
            int s = Math.Max(4, Height / 3);
            int x = (Width - s) / 2, y = (Height - s) / 2;
            using (Pen p = new Pen(ForeColor, 2))
                e.Graphics.DrawLine(p, x, y + s, x + s, y + s);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOver = false;
            Invalidate();
        }
    }
}
