// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the designers reach a control's fill through
// control.GetChildAt(0).GetChildAt(0).
using System.Collections.Generic;

namespace Telerik.WinControls
{
    public class RadElement
    {
        private readonly List<RadElement> children = new List<RadElement>();

        public RadElement GetChildAt(int index)
        {
            return children[index];
        }

        internal void AddChild(RadElement child)
        {
            children.Add(child);
        }
    }
}
