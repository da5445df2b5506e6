// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a node of a RadTreeView. It is shown by a TreeNode of the tree view's
// TreeView; its check state is shown by that TreeNode's state image. Changing the check state
// raises the tree view's NodeCheckedChanged.
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadTreeNode
    {
        private readonly TreeNode shownNode;
        private readonly RadTreeNodeCollection nodes;
        private ToggleState checkState = ToggleState.Off;

        public RadTreeNode() : this(string.Empty)
        {
        }

        public RadTreeNode(string text)
        {
            shownNode = new TreeNode(text);
            shownNode.Tag = this;
            shownNode.StateImageIndex = (int)checkState;
            nodes = new RadTreeNodeCollection(null, this, shownNode.Nodes);
        }

        public string Text
        {
            get { return shownNode.Text; }
            set { shownNode.Text = value; }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public RadTreeNodeCollection Nodes
        {
            get { return nodes; }
        }

        public RadTreeNode Parent
        {
            get { return Collection == null ? null : Collection.Owner; }
        }

        public RadTreeNode FirstNode
        {
            get { return nodes.Count == 0 ? null : nodes[0]; }
        }

        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        // The texts from the root node down to this node, joined with '\'.
        public string FullPath
        {
            get { return Parent == null ? Text : Parent.FullPath + "\\" + Text; }
        }

        public bool Checked
        {
            get { return checkState == ToggleState.On; }
            set { CheckState = value ? ToggleState.On : ToggleState.Off; }
        }

        public ToggleState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                    return;
                checkState = value;
                shownNode.StateImageIndex = (int)value;
                RadTreeView treeView = TreeView;
                if (treeView != null)
                    treeView.RaiseNodeCheckedChanged(this);
            }
        }

        public bool IsExpanded
        {
            get { return shownNode.IsExpanded; }
        }

        public void Expand()
        {
            shownNode.Expand();
        }

        public void Collapse()
        {
            shownNode.Collapse();
        }

        public void EnsureVisible()
        {
            shownNode.EnsureVisible();
        }

        public void Remove()
        {
            if (Collection != null)
                Collection.Remove(this);
        }

        // True when node lies anywhere below this node.
        public bool Contains(RadTreeNode node)
        {
            for (RadTreeNode parent = node == null ? null : node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == this)
                    return true;
            }
            return false;
        }

        internal TreeNode ShownNode
        {
            get { return shownNode; }
        }

        // The collection that holds this node; null while the node is detached.
        internal RadTreeNodeCollection Collection { get; set; }

        // The tree view this node is in, found through its root node; null while detached.
        internal RadTreeView TreeView
        {
            get
            {
                RadTreeNode root = this;
                while (root.Parent != null)
                    root = root.Parent;
                return root.Collection == null ? null : root.Collection.TreeView;
            }
        }
    }
}
