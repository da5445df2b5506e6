// Stand-in for the LogicNP FolderView control (commercial, not available), written from the
// program's calls: only the members SelectDestinationFolderForm uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    /// <summary>
    /// A tree of the real folders on disk. The roots come from SetSpecialFolderAsRoot and
    /// AddRootNode; children are read when a node is first expanded. Renaming a node's label
    /// renames its folder.
    /// </summary>
    public class FolderView : TreeView
    {
        private static readonly bool IsUnix = System.IO.Path.DirectorySeparatorChar == '/';

        internal static readonly StringComparer PathComparer =
            IsUnix ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

        public FolderView()
        {
            HideSelection = false;
        }

        public event FolderViewEventHandler NodeDoubleClick;

        /// <summary>
        /// Hidden folders (and, on Linux, names starting with a dot) are listed only when true.
        /// </summary>
        public bool ShowHiddenObjects { get; set; }

        /// <summary>
        /// Files are listed after the folders only when true.
        /// </summary>
        public bool ShowFiles { get; set; }

        /// <summary>
        /// Only stored: the stand-in lists real folders, never virtual shell items.
        /// </summary>
        public bool ShowSpecialFolders { get; set; }

        /// <summary>
        /// Only stored: the stand-in has no context menus.
        /// </summary>
        public bool ShowContextMenus { get; set; }

        public bool ShowCheckBoxes
        {
            get { return CheckBoxes; }
            set { CheckBoxes = value; }
        }

        public bool AllowNodeRenaming
        {
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        public new FOVTreeNode SelectedNode
        {
            get { return base.SelectedNode as FOVTreeNode; }
            set { base.SelectedNode = value; }
        }

        public void EndUpdate(bool refresh)
        {
            EndUpdate();
            if (refresh)
                Invalidate();
        }

        /// <summary>
        /// Makes the special folder the only root, expanded and selected. A folder that does not
        /// exist (as the Desktop may not on Linux) is replaced by the user's home folder.
        /// </summary>
        public void SetSpecialFolderAsRoot(SpecialFolders folder)
        {
            Environment.SpecialFolder special = folder == SpecialFolders.Desktop
                ? Environment.SpecialFolder.Desktop : Environment.SpecialFolder.Personal;
            string path = Environment.GetFolderPath(special);
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            Nodes.Clear();
            FOVTreeNode root = new FOVTreeNode(this, Normalize(path));
            Nodes.Add(root);
            root.Expanded = true;
            base.SelectedNode = root;
        }

        /// <summary>
        /// Adds the folder as one more root, after the roots already there (the stand-in keeps
        /// roots in the order they are added; index is not used). A path that is not a folder,
        /// or is already a root, adds nothing.
        /// </summary>
        public FOVTreeNode AddRootNode(string path, int index)
        {
            if (!Directory.Exists(path))
                return null;
            path = Normalize(path);
            foreach (TreeNode n in Nodes)
            {
                if (PathComparer.Equals(((FOVTreeNode)n).Path, path))
                    return (FOVTreeNode)n;
            }
            FOVTreeNode root = new FOVTreeNode(this, path);
            Nodes.Add(root);
            return root;
        }

        public FOVTreeNode GetFirstNode()
        {
            return Nodes.Count > 0 ? Nodes[0] as FOVTreeNode : null;
        }

        /// <summary>
        /// Reads again from disk everything that has been loaded.
        /// </summary>
        public void RefreshTree()
        {
            foreach (TreeNode n in Nodes)
                ((FOVTreeNode)n).RefreshTree();
        }

        public void RefreshView()
        {
            Invalidate();
        }

        /// <summary>
        /// Finds the node of a real path, reading folders from disk on the way. The search starts
        /// at the selected node when the path lies below it, else at the root whose path is the
        /// longest one containing it. With expand, the parents are expanded and the node is
        /// scrolled into view. Returns null when the path is not in the tree.
        /// </summary>
        public FOVTreeNode GetNode(string path, bool expand)
        {
            string target = Normalize(path);
            FOVTreeNode node = SelectedNode;
            if (node == null || !IsSameOrBelow(target, node.Path))
            {
                node = null;
                foreach (TreeNode n in Nodes)
                {
                    FOVTreeNode root = (FOVTreeNode)n;
                    if (IsSameOrBelow(target, root.Path) && (node == null || root.Path.Length > node.Path.Length))
                        node = root;
                }
            }
            while (node != null && !PathComparer.Equals(node.Path, target))
            {
                FOVTreeNode next = FindChildOnWay(node, target);
                if (next == null)
                {
                    // The folder may be newer than the node's children.
                    node.RefreshChildren();
                    next = FindChildOnWay(node, target);
                }
                if (next != null && expand)
                    node.Expanded = true;
                node = next;
            }
            if (node != null && expand)
                node.EnsureVisible();
            return node;
        }

        private static FOVTreeNode FindChildOnWay(FOVTreeNode node, string target)
        {
            foreach (FOVTreeNode child in node.GetChildNodes())
            {
                if (IsSameOrBelow(target, child.Path))
                    return child;
            }
            return null;
        }

        private static bool IsSameOrBelow(string path, string folder)
        {
            if (PathComparer.Equals(path, folder))
                return true;
            string prefix = folder.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            return path.StartsWith(prefix, IsUnix ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The full path without a trailing separator (except for a root). On Linux a backslash
        /// counts as a separator, as the program builds paths with backslashes.
        /// </summary>
        private static string Normalize(string path)
        {
            if (IsUnix)
                path = path.Replace('\\', '/');
            path = System.IO.Path.GetFullPath(path);
            string root = System.IO.Path.GetPathRoot(path);
            if (path.Length > root.Length)
                path = path.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            return path;
        }

        /// <summary>
        /// The entries of a folder as the tree shows them: subfolders, then files with ShowFiles,
        /// each sorted by name, hidden ones left out unless ShowHiddenObjects. At most max are
        /// read. An unreadable folder has none.
        /// </summary>
        internal List<string> ReadEntries(string folder, int max)
        {
            List<string> result = new List<string>();
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folder);
                List<FileSystemInfo> list = new List<FileSystemInfo>();
                foreach (DirectoryInfo d in dir.EnumerateDirectories())
                {
                    if (list.Count >= max)
                        break;
                    if (Visible(d))
                        list.Add(d);
                }
                list.Sort(ByName);
                if (ShowFiles)
                {
                    List<FileSystemInfo> files = new List<FileSystemInfo>();
                    foreach (FileInfo f in dir.EnumerateFiles())
                    {
                        if (list.Count + files.Count >= max)
                            break;
                        if (Visible(f))
                            files.Add(f);
                    }
                    files.Sort(ByName);
                    list.AddRange(files);
                }
                foreach (FileSystemInfo i in list)
                    result.Add(i.FullName);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            return result;
        }

        private bool Visible(FileSystemInfo info)
        {
            return ShowHiddenObjects || !(info.Name.StartsWith(".") || (info.Attributes & FileAttributes.Hidden) != 0);
        }

        private static int ByName(FileSystemInfo a, FileSystemInfo b)
        {
            return StringComparer.CurrentCultureIgnoreCase.Compare(a.Name, b.Name);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            FOVTreeNode node = e.Node as FOVTreeNode;
            if (node != null)
                node.EnsureLoaded();
            base.OnBeforeExpand(e);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            FOVTreeNode node = e.Node as FOVTreeNode;
            if (node != null && NodeDoubleClick != null)
                NodeDoubleClick(this, new FolderViewEventArgs(node));
        }

        /// <summary>
        /// A committed label edit renames the folder on disk and updates the node's path. An
        /// empty or invalid name, a root, or a failed rename cancels the edit.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            FOVTreeNode node = e.Node as FOVTreeNode;
            if (e.CancelEdit || e.Label == null || node == null)
                return;
            string name = e.Label.Trim();
            string parent = System.IO.Path.GetDirectoryName(node.Path);
            if (name.Length == 0 || name == "." || name == ".." || parent == null
                || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0
                || name.IndexOf('\\') >= 0 || name.IndexOf('/') >= 0)
            {
                e.CancelEdit = true;
                return;
            }
            string newPath = System.IO.Path.Combine(parent, name);
            if (newPath == node.Path)
                return;
            try
            {
                if (Directory.Exists(node.Path))
                    Directory.Move(node.Path, newPath);
                else
                    File.Move(node.Path, newPath);
                node.SetPath(newPath);
                // SetPath has set the label (trimmed); cancelling keeps the tree from putting
                // the raw edit text back over it.
                e.CancelEdit = true;
            }
            catch (Exception ex)
            {
                e.CancelEdit = true;
                MessageBox.Show(this, "Cannot rename " + node.Text + ": " + ex.Message, "Rename",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
