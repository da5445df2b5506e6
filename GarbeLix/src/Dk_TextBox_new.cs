/*
 * A text box with a thin frame: a UserControl whose Padding leaves a margin around a borderless
 * TextBox docked to fill it, and OnPaint draws a one-pixel gray rectangle in that margin. Text,
 * Multiline and ReadOnly read and write the inner box directly. Font and color changes on the
 * control are copied to the inner box by the change handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    public enum Dk_TextBox_BackGroundStyle
    {
        None
    }

    /// <summary>
    /// A text box with a thin border: a UserControl hosting a borderless TextBox. Text, Font,
    /// ForeColor and BackColor are those of the inner box.
    /// </summary>
    public class Dk_TextBox_new : UserControl
    {
        private static readonly Color BorderColor = Color.FromArgb(171, 173, 179);
        private readonly TextBox textBox;

        public Dk_TextBox_new()
        {
            // A resize repaints the whole control, so the frame follows the new size instead of
            // leaving old edges.
            SetStyle(ControlStyles.ResizeRedraw, true);
            textBox = new TextBox();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            // With the 150x22 size below, the inner box gets 144x17: 150-4-2 wide and 22-3-2 high.
            this.Padding = new Padding(4, 3, 2, 2);
            // textBox already exists here, so OnBackColorChanged turns the inner box white as
            // well.
            this.BackColor = Color.White;
            this.Controls.Add(textBox);
            this.Size = new Size(150, 22);
        }

        /// <summary>
        /// Only stored; the shown code never reads it.
        /// </summary>
        public Dk_TextBox_BackGroundStyle BackGroundStyle { get; set; }

        public bool Multiline
        {
            get { return textBox.Multiline; }
            set { textBox.Multiline = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            // BackColor is copied again after ReadOnly changes, so the inner box keeps the
            // control's color.
            set { textBox.ReadOnly = value; textBox.BackColor = BackColor; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            textBox.Font = Font;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            textBox.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            textBox.BackColor = BackColor;
        }

        // A click on the border around the inner box puts the caret in the box.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            textBox.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen p = new Pen(BorderColor))
                e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }
    }
}
