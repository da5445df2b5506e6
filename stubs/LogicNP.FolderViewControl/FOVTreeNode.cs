// Stand-in for the LogicNP FolderView control (commercial, not available), written from the
// program's calls: only the members SelectDestinationFolderForm uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    /// <summary>
    /// A node of the FolderView: one real folder (or file, with ShowFiles). Its children are read
    /// from disk when it is first expanded; until then it holds one dummy child if it has any.
    /// </summary>
    public class FOVTreeNode : TreeNode
    {
        private readonly FolderView owner;
        private string path;
        private bool loaded;

        internal FOVTreeNode(FolderView owner, string path)
        {
            this.owner = owner;
            SetPath(path);
            ResetChildren();
        }

        /// <summary>
        /// The real path of the folder.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        public new FOVTreeNode Parent
        {
            get { return base.Parent as FOVTreeNode; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    EnsureLoaded();
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        public IEnumerable<FOVTreeNode> GetChildNodes()
        {
            EnsureLoaded();
            List<FOVTreeNode> children = new List<FOVTreeNode>();
            foreach (TreeNode n in Nodes)
                children.Add((FOVTreeNode)n);
            return children;
        }

        /// <summary>
        /// Removes the node from the tree; the folder on disk is left alone.
        /// </summary>
        public void Delete()
        {
            Remove();
        }

        /// <summary>
        /// Reads the children again from disk: nodes of entries that are gone are removed, new
        /// entries are inserted in order, and the other nodes are kept as they are.
        /// </summary>
        public void RefreshChildren()
        {
            List<string> entries = owner.ReadEntries(path, int.MaxValue);
            if (!loaded)
                Nodes.Clear();
            loaded = true;
            Dictionary<string, FOVTreeNode> existing = new Dictionary<string, FOVTreeNode>(FolderView.PathComparer);
            foreach (TreeNode n in Nodes)
                existing[((FOVTreeNode)n).Path] = (FOVTreeNode)n;
            HashSet<string> wanted = new HashSet<string>(entries, FolderView.PathComparer);
            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                if (!wanted.Contains(((FOVTreeNode)Nodes[i]).Path))
                    Nodes.RemoveAt(i);
            }
            for (int i = 0; i < entries.Count; i++)
            {
                FOVTreeNode n;
                if (!existing.TryGetValue(entries[i], out n))
                {
                    Nodes.Insert(i, new FOVTreeNode(owner, entries[i]));
                    continue;
                }
                if (Nodes.IndexOf(n) != i)
                {
                    // Out of order, as after a rename: move it.
                    n.Remove();
                    Nodes.Insert(i, n);
                }
                if (!n.loaded)
                    n.ResetChildren();
            }
        }

        /// <summary>
        /// Reads again from disk every part of the subtree that has been loaded.
        /// </summary>
        public void RefreshTree()
        {
            if (!loaded)
            {
                ResetChildren();
                return;
            }
            RefreshChildren();
            foreach (TreeNode n in Nodes)
                ((FOVTreeNode)n).RefreshTree();
        }

        /// <summary>
        /// Starts editing the label in place. When the edit is committed the folder is renamed
        /// on disk (see FolderView.OnAfterLabelEdit). Needs AllowNodeRenaming.
        /// </summary>
        public void BeginLabelEdit()
        {
            EnsureVisible();
            BeginEdit();
        }

        internal void EnsureLoaded()
        {
            if (!loaded)
                RefreshChildren();
        }

        /// <summary>
        /// Sets the path of the node and of its loaded children, after a rename.
        /// </summary>
        internal void SetPath(string newPath)
        {
            path = newPath;
            string name = System.IO.Path.GetFileName(newPath);
            Text = string.IsNullOrEmpty(name) ? newPath : name;
            if (!loaded)
                return;
            foreach (TreeNode n in Nodes)
            {
                FOVTreeNode child = (FOVTreeNode)n;
                child.SetPath(System.IO.Path.Combine(newPath, System.IO.Path.GetFileName(child.path)));
            }
        }

        /// <summary>
        /// Unloads the children: one dummy child stands for them, if there are any.
        /// </summary>
        private void ResetChildren()
        {
            loaded = false;
            Nodes.Clear();
            if (Directory.Exists(path) && owner.ReadEntries(path, 1).Count > 0)
                Nodes.Add(new TreeNode());
        }
    }
}
