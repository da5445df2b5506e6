// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: a tree of RadTreeNodes shown by a TreeView. With CheckBoxes each node shows a
// check box for its CheckState (off, on, indeterminate) as its state image; clicking the box
// selects the node, then toggles it. AutoCheckChildNodes and TriStateMode are only kept: the
// program sets child and parent states itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadTreeView : Control, ISupportInitialize
    {
        private readonly TreeView treeView;
        private readonly RadTreeNodeCollection nodes;
        private readonly ImageList checkImages;
        private bool checkBoxes;

        public RadTreeView()
        {
            treeView = new TreeView();
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.AfterExpand += TreeView_AfterExpandOrCollapse;
            treeView.AfterCollapse += TreeView_AfterExpandOrCollapse;
            treeView.NodeMouseClick += TreeView_NodeMouseClick;
            treeView.MouseUp += TreeView_MouseUp;
            Controls.Add(treeView);
            nodes = new RadTreeNodeCollection(this, null, treeView.Nodes);
            checkImages = CreateCheckImages();
        }

        public event RadTreeViewEventHandler NodeCheckedChanged;

        // Raised after a node is expanded or collapsed.
        public event RadTreeViewEventHandler NodeExpandedChanged;

        public event RadTreeViewEventHandler NodeMouseClick;

        public event RadTreeViewMouseEventHandler NodeMouseUp;

        public RadTreeNodeCollection Nodes
        {
            get { return nodes; }
        }

        // The first root node.
        public RadTreeNode TopNode
        {
            get { return nodes.Count == 0 ? null : nodes[0]; }
        }

        public RadTreeNode SelectedNode
        {
            get { return treeView.SelectedNode == null ? null : (RadTreeNode)treeView.SelectedNode.Tag; }
            set { treeView.SelectedNode = value == null ? null : value.ShownNode; }
        }

        // All nodes of the tree whose Checked is true.
        public ReadOnlyCollection<RadTreeNode> CheckedNodes
        {
            get
            {
                List<RadTreeNode> result = new List<RadTreeNode>();
                AddCheckedNodes(nodes, result);
                return result.AsReadOnly();
            }
        }

        public bool CheckBoxes
        {
            get { return checkBoxes; }
            set
            {
                checkBoxes = value;
                treeView.StateImageList = value ? checkImages : null;
            }
        }

        public bool ShowLines
        {
            get { return treeView.ShowLines; }
            set { treeView.ShowLines = value; }
        }

        public int ItemHeight
        {
            get { return treeView.ItemHeight; }
            set { treeView.ItemHeight = value; }
        }

        public bool AutoCheckChildNodes { get; set; }

        public bool TriStateMode { get; set; }

        public bool AutoScroll { get; set; }

        /// <summary>
        /// In this stub, BeginEdit and EndEdit only suspend and resume the inner TreeView's
        /// redrawing through BeginUpdate and EndUpdate. In Telerik's RadTreeView, BeginEdit puts
        /// the selected node into in-place text editing and EndEdit ends that edit.
        /// </summary>
        public void BeginEdit()
        {
            treeView.BeginUpdate();
        }

        public void EndEdit()
        {
            treeView.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseNodeCheckedChanged(RadTreeNode node)
        {
            RadTreeViewEventHandler handler = NodeCheckedChanged;
            if (handler != null)
                handler(this, new RadTreeViewEventArgs(node));
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            treeView.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            treeView.ForeColor = ForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                checkImages.Dispose();
            base.Dispose(disposing);
        }

        private static void AddCheckedNodes(RadTreeNodeCollection collection, List<RadTreeNode> result)
        {
            foreach (RadTreeNode node in collection)
            {
                if (node.Checked)
                    result.Add(node);
                AddCheckedNodes(node.Nodes, result);
            }
        }

        // Images 0, 1 and 2 are the boxes for ToggleState Off, On and Indeterminate.
        private static ImageList CreateCheckImages()
        {
            ImageList images = new ImageList();
            images.ImageSize = new Size(16, 16);
            images.ColorDepth = ColorDepth.Depth32Bit;
            for (int state = 0; state < 3; state++)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Transparent);
                    g.FillRectangle(Brushes.White, 2, 2, 12, 12);
                    g.DrawRectangle(Pens.DimGray, 2, 2, 12, 12);
                    if (state == 1)
                    {
                        using (Pen pen = new Pen(Color.Black, 2))
                            g.DrawLines(pen, new[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) });
                    }
                    else if (state == 2)
                    {
                        g.FillRectangle(Brushes.DimGray, 5, 5, 7, 7);
                    }
                }
                images.Images.Add(bitmap);
            }
            return images;
        }

        // Raised once the inner TreeView has finished expanding or collapsing: handlers may remove
        // and re-insert the node, which Mono's TreeView does not survive in the middle of it.
        private void TreeView_AfterExpandOrCollapse(object sender, TreeViewEventArgs e)
        {
            RadTreeNode node = (RadTreeNode)e.Node.Tag;
            MethodInvoker raise = () =>
            {
                RadTreeViewEventHandler handler = NodeExpandedChanged;
                if (handler != null)
                    handler(this, new RadTreeViewEventArgs(node));
            };
            if (IsHandleCreated)
                BeginInvoke(raise);
            else
                raise();
        }

        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            RadTreeNode node = (RadTreeNode)e.Node.Tag;
            if (checkBoxes && e.Button == MouseButtons.Left
                && treeView.HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage)
            {
                SelectedNode = node;
                node.Checked = !node.Checked;
            }
            RadTreeViewEventHandler handler = NodeMouseClick;
            if (handler != null)
                handler(this, new RadTreeViewEventArgs(node));
        }

        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode shownNode = treeView.GetNodeAt(e.Location);
            RadTreeViewMouseEventHandler handler = NodeMouseUp;
            if (shownNode != null && handler != null)
                handler(this, new RadTreeViewMouseEventArgs((RadTreeNode)shownNode.Tag));
        }
    }
}
