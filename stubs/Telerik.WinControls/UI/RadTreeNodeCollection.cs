// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the Nodes of a RadTreeView or of a RadTreeNode. Each change is repeated on
// the TreeNodeCollection that shows the nodes.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadTreeNodeCollection : IEnumerable<RadTreeNode>
    {
        private readonly List<RadTreeNode> nodes = new List<RadTreeNode>();
        private readonly TreeNodeCollection shownNodes;

        internal RadTreeNodeCollection(RadTreeView treeView, RadTreeNode owner, TreeNodeCollection shownNodes)
        {
            TreeView = treeView;
            Owner = owner;
            this.shownNodes = shownNodes;
        }

        // The tree view whose root nodes these are; null for the nodes of a RadTreeNode.
        internal RadTreeView TreeView { get; private set; }

        // The node whose children these are; null for the root nodes.
        internal RadTreeNode Owner { get; private set; }

        public int Count
        {
            get { return nodes.Count; }
        }

        public RadTreeNode this[int index]
        {
            get { return nodes[index]; }
        }

        public void Add(RadTreeNode node)
        {
            Insert(nodes.Count, node);
        }

        public RadTreeNode Add(string text)
        {
            RadTreeNode node = new RadTreeNode(text);
            Add(node);
            return node;
        }

        public void Insert(int index, RadTreeNode node)
        {
            node.Remove();
            nodes.Insert(index, node);
            node.Collection = this;
            shownNodes.Insert(index, node.ShownNode);
        }

        public void Clear()
        {
            foreach (RadTreeNode node in nodes)
                node.Collection = null;
            nodes.Clear();
            shownNodes.Clear();
        }

        public IEnumerator<RadTreeNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal int IndexOf(RadTreeNode node)
        {
            return nodes.IndexOf(node);
        }

        internal void Remove(RadTreeNode node)
        {
            nodes.Remove(node);
            node.Collection = null;
            node.ShownNode.Remove();
        }
    }
}
