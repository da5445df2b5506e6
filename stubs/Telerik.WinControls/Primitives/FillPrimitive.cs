// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the designers set BackColor or BackColorTransparent on it, which set the
// owning control's BackColor.
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.Primitives
{
    public class FillPrimitive : RadElement
    {
        private readonly Control owner;

        internal FillPrimitive(Control owner)
        {
            this.owner = owner;
        }

        public Color BackColor
        {
            get { return owner.BackColor; }
            set { owner.BackColor = value; }
        }

        public bool BackColorTransparent
        {
            get { return owner.BackColor == Color.Transparent; }
            set { owner.BackColor = value ? Color.Transparent : Color.Empty; }
        }
    }
}
