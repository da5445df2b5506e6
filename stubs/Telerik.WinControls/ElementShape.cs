// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the type of ShapedForm.Shape.
using System.ComponentModel;

namespace Telerik.WinControls
{
    public abstract class ElementShape : Component
    {
        protected ElementShape()
        {
        }

        protected ElementShape(IContainer container)
        {
            container.Add(this);
        }
    }
}
