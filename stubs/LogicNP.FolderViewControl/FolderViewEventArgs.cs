// Stand-in for the LogicNP FolderView control (commercial, not available), written from the
// program's calls: only the members SelectDestinationFolderForm uses.
using System;

namespace LogicNP.FolderViewControl
{
    public delegate void FolderViewEventHandler(object sender, FolderViewEventArgs e);

    public class FolderViewEventArgs : EventArgs
    {
        public FolderViewEventArgs(FOVTreeNode node)
        {
            Node = node;
        }

        public FOVTreeNode Node { get; private set; }
    }

    /// <summary>
    /// Special folders that can be the root of the tree.
    /// </summary>
    public enum SpecialFolders
    {
        Desktop,
        Personal
    }
}
