// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the RootElement of RadLabel, RadGroupBox and RadCalendar. ForeColor is the
// control's; the other properties are only kept. Its first child holds the control's
// FillPrimitive.
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    public class RootRadElement : RadElement
    {
        private readonly Control owner;

        internal RootRadElement(Control owner)
        {
            this.owner = owner;
            RadElement border = new RadElement();
            border.AddChild(new FillPrimitive(owner));
            AddChild(border);
        }

        public string AccessibleDescription { get; set; }

        public string AccessibleName { get; set; }

        public Size MaxSize { get; set; }

        public Size MinSize { get; set; }

        public Color ForeColor
        {
            get { return owner.ForeColor; }
            set { owner.ForeColor = value; }
        }
    }
}
