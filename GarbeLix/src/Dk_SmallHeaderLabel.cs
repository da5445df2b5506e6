using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    /// <summary>
    /// A small label whose text wraps within its bounds. It paints the text itself, so Click
    /// fires wherever it is clicked.
    /// </summary>
    public class Dk_SmallHeaderLabel : UserControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;

        public Dk_SmallHeaderLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.FromArgb(100, 100, 100);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// The text; the same state as Text.
        /// </summary>
        public string Text_
        {
            get { return this.Text; }
            set { this.Text = value; }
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

        /// <summary>
        /// With AutoSize the label takes the size of its text on one line.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return LabelText.Measure(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSize) PerformLayoutOnParent();
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (AutoSize) PerformLayoutOnParent();
            Invalidate();
        }

        private void PerformLayoutOnParent()
        {
            if (Parent != null) Parent.PerformLayout(this, "Text");
        }
    }

    /// <summary>
    /// Text drawing of the labels.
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
