using System.Drawing;

namespace GarbeLix
{
    /// <summary>
    /// A round caption button that paints an "_". The form wires Click to minimize itself.
    /// </summary>
    public class DK_MinimizeForm : DK_CloseForm
    {
        protected override void DrawGlyph(Graphics g, Pen p, int x, int y, int s)
        {
            g.DrawLine(p, x, y + s, x + s, y + s);
        }
    }
}
