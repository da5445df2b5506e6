// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the arguments of RadTreeView.NodeMouseUp.
namespace Telerik.WinControls.UI
{
    public delegate void RadTreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

    public class RadTreeViewMouseEventArgs : RadTreeViewEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node) : base(node)
        {
        }
    }
}
