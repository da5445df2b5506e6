/*
 * Lets the user pick or create a destination folder in a shell folder tree, and hands the chosen
 * path back through SelectedPath. On load, the tree is rooted at the Desktop and fixed and network
 * drive roots are added. Children of the first node that are not fixed drives are then removed.
 * The Select Folder button accepts only file-system paths and closes the form. Create New makes a
 * uniquely named folder under the selected node and opens its label for renaming.
 */
using System;
using Telerik.WinControls.UI;
using RestoreSystem.DataObjects;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using LogicNP.FolderViewControl;

namespace RestoreClient
{
    public class SelectDestinationFolderForm : ShapedForm
    {
        private LogicNP.FolderViewControl.FolderView folderView1;
        private GarbeLix.DK_Button dK_Button1;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel1;
        private GarbeLix.DK_Button dK_Button_CreateDir;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays null unless the Select Folder button accepted a node; callers read it after the
        /// form has closed.
        /// </summary>
        public string SelectedPath { get; set; }
        public SelectDestinationFolderForm()
        {
            InitializeComponent();

        }

        private void SelectDestinationFolderForm_Load(object sender, EventArgs e)
        {
            // All configuration and node changes below happen between this BeginUpdate and the
            // EndUpdate(true) at the end of the method.
            folderView1.BeginUpdate();
            folderView1.ShowHiddenObjects = false;
            folderView1.ShowFiles = false;
             folderView1.ShowSpecialFolders = false;
             folderView1.ShowContextMenus = false;
             folderView1.ShowCheckBoxes = false;
             folderView1.SetSpecialFolderAsRoot(LogicNP.FolderViewControl.SpecialFolders.Desktop);
             DriveInfo[] drives = DriveInfo.GetDrives();
             // The drive's index in the DriveInfo array is passed along with its root, such as
             // C:\; drives of other types, such as removable or optical drives, are not added.
             for (int x = 0; x < drives.Length; x++)
             {
                 if (drives[x].DriveType == System.IO.DriveType.Fixed || drives[x].DriveType == System.IO.DriveType.Network)
                 {
                     folderView1.AddRootNode(drives[x].RootDirectory.FullName, x);
                 }
             }
             // Children of the first node are kept only when GetDriveType finds them to be fixed
             // drives; every other child, including any path that is not exactly a drive name, is
             // collected for removal. Nodes are gathered first and deleted in a separate pass, so
             // the child list being enumerated is not changed during the loop.
             List<FOVTreeNode> found = new List<FOVTreeNode>();
             foreach (FOVTreeNode node in folderView1.GetFirstNode().GetChildNodes())
             {
                 if (GetDriveType(node.Path) == System.IO.DriveType.Fixed)
                 {
                 }
                 else
                 {
                     try
                     {
                         found.Add(node);
                     }
                     catch
                     {

                     }
                 }
             }
             for (int x = 0; x < found.Count; x++)
             {
                 // The parent is taken before Delete so it can still be refreshed once the node is
                 // gone.
                 FOVTreeNode parent = found[x].Parent;
                 found[x].Delete();
                 parent.RefreshChildren();
             }
             folderView1.GetFirstNode().RefreshChildren();
             folderView1.RefreshTree();
             folderView1.RefreshView();
             folderView1.Refresh();
             folderView1.AllowNodeRenaming = false;
             folderView1.EndUpdate(true);
             this.Controls.Add(folderView1);
             folderView1.Show();
        }

        /// <summary>
        /// Matches path against each drive's Name by exact, case-sensitive string equality, so C:\
        /// matches drive C but C: or c:\ does not. Any path without a match, including an ordinary
        /// folder, yields Unknown.
        /// </summary>
        private System.IO.DriveType GetDriveType(string path)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo info in drives)
            {
                if (info.Name == path)
                {
                    return info.DriveType;
                }
            }
            return System.IO.DriveType.Unknown;
        }

        private void radButton2_Click(object sender, EventArgs e)
        {
        }

        private void folderView1_NodeDoubleClick(object sender, LogicNP.FolderViewControl.FolderViewEventArgs e)
        {

        }
        private void dK_Button1_Click(object sender, EventArgs e)
        {
            // Paths containing :: name shell virtual folders rather than file-system folders, so
            // such a selection leaves the form open and SelectedPath unchanged.
            if (!folderView1.SelectedNode.Path.Contains("::"))
            {
                // A trailing backslash is appended, so selecting D:\Data yields D:\Data\.
                SelectedPath = folderView1.SelectedNode.Path + "\\";
                Close();
            }
        }

        private void dK_Button_CreateDir_Load(object sender, EventArgs e)
        {

        }

        private void dK_Button_CreateDir_Click(object sender, EventArgs e)
        {
            string rootPath = folderView1.SelectedNode.Path;
            // Drive roots already end in a backslash, so C:\ plus \New Restore Folder gives
            // C:\\New Restore Folder, which the Replace collapses to C:\New Restore Folder.
            string newPath = rootPath + @"\New Restore Folder";
            newPath = newPath.Replace(@"\\", @"\");
            int count = 1;
            // Numbers the name from 1 until it is free: if New Restore Folder and New Restore
            // Folder (1) both exist, the loop ends on New Restore Folder (2).
            while (Directory.Exists(newPath))
            {
                newPath = rootPath + @"\New Restore Folder" + " (" + count +")";
                newPath = newPath.Replace(@"\\", @"\");
                count++;
            }
            try
            {
                Directory.CreateDirectory(newPath);

                folderView1.SelectedNode.RefreshChildren();
                folderView1.SelectedNode.RefreshTree();
                folderView1.SelectedNode.Expanded = true;
                folderView1.SelectedNode = folderView1.GetNode(newPath, true);
                // Renaming was switched off in the Load handler; it is turned on here so the label
                // edit on the new node can start, and it stays on afterwards.
                folderView1.AllowNodeRenaming = true;
                folderView1.SelectedNode.BeginLabelEdit();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderView1 = new LogicNP.FolderViewControl.FolderView();
            this.dK_Button1 = new GarbeLix.DK_Button();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.dk_SmallHeaderLabel1 = new GarbeLix.Dk_SmallHeaderLabel();
            this.dK_Button_CreateDir = new GarbeLix.DK_Button();
            this.SuspendLayout();
            // 
            // folderView1
            // 
            this.folderView1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.folderView1.Location = new System.Drawing.Point(26, 52);
            this.folderView1.Name = "folderView1";
            this.folderView1.Size = new System.Drawing.Size(301, 305);
            this.folderView1.TabIndex = 4;
            this.folderView1.Text = "folderView2";
            this.folderView1.NodeDoubleClick += new LogicNP.FolderViewControl.FolderViewEventHandler(this.folderView1_NodeDoubleClick);
            // 
            // dK_Button1
            // 
            this.dK_Button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dK_Button1.Location = new System.Drawing.Point(112, 363);
            this.dK_Button1.Name = "dK_Button1";
            this.dK_Button1.Size = new System.Drawing.Size(215, 26);
            this.dK_Button1.Size_ = new System.Drawing.Size(215, 26);
            this.dK_Button1.TabIndex = 5;
            this.dK_Button1.Text_ = "Select Folder";
            this.dK_Button1.Click += new System.EventHandler(this.dK_Button1_Click);
            // 
            // dk_SmallHeaderLabel1
            // 
            this.dk_SmallHeaderLabel1.AutoSize = true;
            this.dk_SmallHeaderLabel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dk_SmallHeaderLabel1.Location = new System.Drawing.Point(26, 24);
            this.dk_SmallHeaderLabel1.Name = "dk_SmallHeaderLabel1";
            this.dk_SmallHeaderLabel1.Size = new System.Drawing.Size(235, 19);
            this.dk_SmallHeaderLabel1.TabIndex = 6;
            this.dk_SmallHeaderLabel1.Text_ = "Please Select a Desitination folder :";
            // 
            // dK_Button_CreateDir
            // 
            this.dK_Button_CreateDir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dK_Button_CreateDir.Location = new System.Drawing.Point(26, 363);
            this.dK_Button_CreateDir.Name = "dK_Button_CreateDir";
            this.dK_Button_CreateDir.Size = new System.Drawing.Size(80, 26);
            this.dK_Button_CreateDir.Size_ = new System.Drawing.Size(80, 26);
            this.dK_Button_CreateDir.TabIndex = 5;
            this.dK_Button_CreateDir.Text_ = "Create New";
            this.dK_Button_CreateDir.Load += new System.EventHandler(this.dK_Button_CreateDir_Load);
            this.dK_Button_CreateDir.Click += new System.EventHandler(this.dK_Button_CreateDir_Click);
            // 
            // SelectDestinationFolderForm
            // 
            this.AllowResize = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(203)))), ((int)(((byte)(234)))));
            this.BorderWidth = 12;
            this.ClientSize = new System.Drawing.Size(352, 416);
            this.ControlBox = false;
            this.Controls.Add(this.dk_SmallHeaderLabel1);
            this.Controls.Add(this.dK_Button_CreateDir);
            this.Controls.Add(this.dK_Button1);
            this.Controls.Add(this.folderView1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "SelectDestinationFolderForm";
            this.Shape = this.roundRectShape1;
            this.ShowInTaskbar = false;
            this.Text = "Destination Folder Selection";
            this.ThemeName = "ControlDefault,*";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectDestinationFolderForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
