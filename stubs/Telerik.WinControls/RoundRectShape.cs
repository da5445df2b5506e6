// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the designers create it and assign it to ShapedForm.Shape, where it is only
// kept; the form stays rectangular.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public class RoundRectShape : ElementShape
    {
        public RoundRectShape()
        {
        }

        public RoundRectShape(IContainer container) : base(container)
        {
        }

        public string AccessibleDescription { get; set; }

        public string AccessibleName { get; set; }

        public AccessibleRole AccessibleRole { get; set; }
    }
}
