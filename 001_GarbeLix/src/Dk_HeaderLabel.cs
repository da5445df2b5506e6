using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    /// <summary>
    /// A bold header label whose text wraps within its bounds.
    /// </summary>
    public class Dk_HeaderLabel : UserControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;

        public Dk_HeaderLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(76, 75, 78);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LabelText.Draw(e.Graphics, this, textAlign);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return LabelText.Measure(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>
    /// Text drawing shared by the two labels.
    /// </summary>
    internal static class LabelText
    {
        internal static void Draw(Graphics g, Control c, ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
            switch (align)
            {
                case ContentAlignment.TopCenter: flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: flags |= TextFormatFlags.Right; break;
                case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
                case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom; break;
                case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
            }
            Rectangle r = new Rectangle(c.Padding.Left, c.Padding.Top,
                c.Width - c.Padding.Horizontal, c.Height - c.Padding.Vertical);
            TextRenderer.DrawText(g, c.Text, c.Font, r, c.Enabled ? c.ForeColor : SystemColors.GrayText, flags);
        }

        internal static Size Measure(Control c)
        {
            Size s = TextRenderer.MeasureText(c.Text.Length == 0 ? " " : c.Text, c.Font);
            return new Size(s.Width + c.Padding.Horizontal, s.Height + c.Padding.Vertical);
        }
    }
}
