// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the arguments of the RadTreeView node events.
using System;

namespace Telerik.WinControls.UI
{
    public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }
}
