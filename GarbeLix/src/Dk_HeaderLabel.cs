using System.Drawing;

namespace GarbeLix
{
    /// <summary>
    /// A bold header label whose text wraps within its bounds.
    /// </summary>
    public class Dk_HeaderLabel : Dk_SmallHeaderLabel
    {
        public Dk_HeaderLabel()
        {
            this.ForeColor = Color.FromArgb(76, 75, 78);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
        }
    }
}
