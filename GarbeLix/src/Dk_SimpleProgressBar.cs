using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarbeLix
{
    /// <summary>
    /// A flat progress bar with two values in percent: Value1 is the main bar, Value2 a
    /// thinner, lighter bar drawn behind it.
    /// </summary>
    public class Dk_SimpleProgressBar : UserControl
    {
        private static readonly Color BarColor = Color.FromArgb(41, 145, 205);
        private static readonly Color Bar2Color = Color.FromArgb(160, 215, 240);
        private static readonly Color BorderColor = Color.FromArgb(190, 190, 190);
        private int value1;
        private int value2;

        public Dk_SimpleProgressBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
            this.Size = new Size(200, 17);
        }

        public int Value1
        {
            get { return value1; }
            set { value1 = Clamp(value); Invalidate(); }
        }

        public int Value2
        {
            get { return value2; }
            set { value2 = Clamp(value); Invalidate(); }
        }

        private static int Clamp(int v)
        {
            return Math.Max(0, Math.Min(100, v));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int inner = Width - 2;
            int h = Height - 2;
            Color main = Enabled ? BarColor : Color.DarkGray;
            Color second = Enabled ? Bar2Color : Color.LightGray;
            if (value2 > 0)
            {
                int h2 = Math.Max(1, h / 3);
                using (Brush b = new SolidBrush(second))
                    g.FillRectangle(b, 1, 1 + h - h2, inner * value2 / 100, h2);
            }
            if (value1 > 0)
            {
                using (Brush b = new SolidBrush(main))
                    g.FillRectangle(b, 1, 1, inner * value1 / 100, Value2 > 0 ? h - Math.Max(1, h / 3) : h);
            }
            using (Pen p = new Pen(BorderColor))
                g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
