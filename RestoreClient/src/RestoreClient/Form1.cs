/*
 * Main window of the restore client. On load it reads the client settings, connects a WCF net.tcp
 * proxy to the restore server and checks the client version the server reports. It then fills a
 * lazily expanded tree of remote folders and files through TreeViewManager. The user checks nodes,
 * with check state propagated up and down by hand here, and starts a restore, which hides this
 * window and opens a DownloadForm for the checked nodes. downloadForms and downloadsLimit decide
 * when the restore button is enabled, and closing the window closes the download forms and deletes
 * the shared temp directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RestoreSystem.DataObjects;
using RestoreSystem.RestoreClient;
using System.ServiceModel;
using RestoreClient.RestoreService;
using GlobalParameters;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;

namespace RestoreClient
{
    public partial class Form1 : ShapedForm
    {
        private ClientSettings clientSettings;
        private TreeViewManager treeViewManager;
        /// <summary>
        /// Open restore windows; DisplayDownloadForm adds each one and downloadForm_FormClosed
        /// removes it.
        /// </summary>
        List<RestoreSystem.RestoreClient.DownloadForm> downloadForms;
        /// <summary>
        /// Maximum number of restore windows open at once; with the value 1 set in the constructor,
        /// the restore button is enabled only while no DownloadForm is open.
        /// </summary>
        private int downloadsLimit;
        private int retryAttemptsLimit;
        private int retryAttemptsTimeout;
        private ServiceRestoreServerClient serverProxy;
        /// <summary>
        /// Cursor position inside the form at mouse-down, kept as the grab offset while the
        /// borderless window is dragged.
        /// </summary>
        private Point lastPoint;
        private RadTreeView treeView1;
        private BackgroundWorker backgroundWorker1;
        private PictureBox pictureBox1;
        private RadLabel radLabel2;
        private RadLabel labelStatusContent;
        private GarbeLix.Dk_HeaderLabel dk_HeaderLabel1;
        private RadGroupBox radGroupBox2;
        private RadLabel label1;
        private GarbeLix.Dk_SmallHeaderLabel dk_SmallHeaderLabel1;
        private GarbeLix.DK_Button buttonRestoreSelected;
        private GarbeLix.DK_CloseForm dK_CloseMinimizeBtns1;
        private RoundRectShape roundRectShape1;
        private RadLabel radLabel1;
        private RoundRectShape roundRectShape2;
        private System.ComponentModel.IContainer components = null;
        public Form1()
        {         
            InitializeComponent();
            this.SetDesktopLocation(0, 0);
            
            downloadForms = new List<RestoreSystem.RestoreClient.DownloadForm>();
            downloadsLimit = 1;
            retryAttemptsLimit = 10;
            retryAttemptsTimeout = 5;
        }

        /// <summary>
        /// Runs the whole connect sequence. Form1_Load calls it with null arguments, and it calls
        /// itself again when the user picks Retry, so every retry starts over from resetting and
        /// reloading the settings.
        /// </summary>
        private void buttonConnectToServer_Click(object sender, EventArgs e)
        {
            this.treeView1.Enabled = false;
            bool proceed = false;
            this.labelStatusContent.Text = "Connecting... (this may take some time)";
            // Clears any previously loaded settings so that a retry reads the configuration file
            // afresh.
            ClientSettings.Reset();

            string configurationFileName ="C:\\Program Files\\Examplesoft\\DKConfig.dat";          
          // Load client settings from configuration file
            clientSettings = ClientSettings.LoadClientSettings(configurationFileName, "");
        
            // A null result means the file gave no usable settings, so the user gets the settings
            // dialog. The static ClientSettings.Settings left by the dialog is used instead, and
            // the form closes if that is still null.
            if (clientSettings == null)
            {
                this.labelStatusContent.Text = "Error: configuration file problem!";

                WaitingForm_NoGfx.CloseWaitingForm();

                DialogResult result = new RestoreSystem.RestoreClient.SettingsForm() {StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen}.ShowDialog(this);
                clientSettings = ClientSettings.Settings;
                if (clientSettings == null)
                {
                    this.Close();
                }
                else
                {
                    proceed = true;
                }
            }
            else
            {
                proceed = true;
            }

            if (proceed)
            {
                // The server address must be in the DownloadManagers settings before
                // SetServerProxy runs, because that method builds the endpoint address from it.
                DownloadManagers.Settings.Instance.ServerAddress = clientSettings.ServerAddress;

                SetServerProxy();         

                double ver = 0.0;
                try
                {
                   // SetServerProxy does not rethrow, so a server that is unreachable on both
                   // ports shows up here as an exception and closes the window.
                   ver =   serverProxy.GetRestoreClientVer();
                }
                catch (Exception ef)
                {
                    RestoreSystem.RestoreClient.FormOkMsg.ShowMsg(string.Format("Error Connecting to Server {0} \r\n\nCheck Your Internet Connection or Try Again Later.\r\n",DownloadManagers.Settings.Instance.ServerAddress), 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                    System.Windows.Forms.MessageBox.Show(ef.Message);
                    this.Close();
                    return;
                }
                // Any reported version above the threshold ends the session: 5.0 closes the form,
                // while 4.9 or lower carries on.
                if (ver > 4.9)
                {
                    RestoreSystem.RestoreClient.FormOkMsg.ShowMsg("Newer version of restore client exists!\r\nPlease Download latestet version.\r\n\r\nExiting...",1,System.Windows.Forms.FormStartPosition.CenterScreen);
                    this.Close();
                    return;
                }
               
              
                treeViewManager = new TreeViewManager(clientSettings, treeView1);  
              
                // The handler refreshes the newest download form while the manager expands nodes
                // recursively.
                treeViewManager.ExpandTreeViewNodeRecursivelyProgressed += new ExpandTreeViewNodeRecursivelyProgressed(treeViewManager_ExpandTreeViewNodeRecursivelyProgressed);

                this.labelStatusContent.Text = "Connecting... (this may take some time)";
         
                // GetRootFolder fills the tree's root. On false, the user may retry the whole
                // connect sequence recursively or close the application.
                if (treeViewManager.GetRootFolder())
                {
                    proceed = true;
                    treeView1.TopNode.Expand();
                }
                else
                {
                    this.labelStatusContent.Text = "Error: tree view problem!";

                    DialogResult result = RestoreSystem.RestoreClient.FormOkCancelMsg.ShowMsg("Could not expand tree view." + Environment.NewLine + "Please check internet connection, verify password and retry," + Environment.NewLine + "Or cancel to close this application.", 4, "Retry", "Cancel");
                    if (result == DialogResult.OK)
                    {
                        proceed = false;
                        buttonConnectToServer_Click(sender, e);
                        return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        proceed = false;
                        this.Close();
                    }
                }
            }

            // The tree and restore button are re-enabled only while proceed is still true.
            // Clearing SelectedNode means treeView1_NodeCheckedChanged ignores check changes until
            // the user selects a node.
            if (proceed)
            {
                this.labelStatusContent.Text = "Connected";
                this.buttonRestoreSelected.Enabled = true;
                treeView1.SelectedNode = null;
                this.treeView1.Enabled = true;
            }
            else
            {
                this.labelStatusContent.Text = "not connected";
            }
        }

        /// <summary>
        /// Loads children on demand. A node whose first child is named "[...]" is a placeholder
        /// whose real children have not been fetched yet, so TreeViewManager expands it one level.
        /// A node that already has real children needs no server call.
        /// </summary>
        private void treeView1_AfterExpand(object sender, RadTreeViewEventArgs e)
        {
            this.buttonRestoreSelected.Enabled = false;
            RadTreeNode node = e.Node;
            if (node.FirstNode == null)
                return;
            bool foundFakeNode = (node.FirstNode.Name == "[...]");
            if (foundFakeNode)
            {
                bool success = false;
                bool keepTrying = true;
                // Retries until the expansion succeeds or the user cancels. Any dialog result
                // other than OK or Cancel leaves keepTrying true, so the loop tries again.
                while (keepTrying)
                {
                    this.treeView1.Enabled = false;
                    this.labelStatusContent.Text = "Expanding tree view... (this may take some time)";
                    success = treeViewManager.ExpandTreeViewNodeSingleLevel(node, false);
                    if (!success)
                    {
                        this.labelStatusContent.Text = "Error: tree view problem!";

                        DialogResult result = RestoreSystem.RestoreClient.FormOkCancelMsg.ShowMsg("Could not expand tree view." + Environment.NewLine + "Please check internet connection and retry" + Environment.NewLine + "Or cancel to close this application.", 4, "Retry", "Cancel");
                        if (result == DialogResult.OK)
                        {                        
                            keepTrying = true;
                            success = false;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            keepTrying = false;
                            success = false;
                            this.Close();
                        }
                    }
                    else
                    {
                        keepTrying = false;
                        // The restore button comes back only when fewer than downloadsLimit
                        // restore windows are open.
                        if (downloadForms.Count < downloadsLimit)
                        {                          
                            this.buttonRestoreSelected.Enabled = true;                                                                  
                        }
                        this.treeView1.Enabled = true;
                        this.labelStatusContent.Text = "Connected";
                    }
                }
            }
            else
            {              
                if (downloadForms.Count < downloadsLimit)
                {                  
                    this.buttonRestoreSelected.Enabled = true;                  
                }              
            }
        }

        /// <summary>
        /// Starts a restore for the checked nodes. With nothing checked it only shows a prompt and
        /// re-enables the controls. Otherwise, if a restore slot is free, it hides this window and
        /// opens a DownloadForm for the checked nodes.
        /// </summary>
        private void BeginRestoreProcess()
        {           
            this.buttonRestoreSelected.Enabled = false;
            this.treeView1.Enabled = false;
            if (treeView1.CheckedNodes.Count == 0)
            {
                FormOkCancelMsg.ShowMsg("Please select items to restore.", 2, "Ok", "Retry");
                this.treeView1.Enabled = true;
                this.buttonRestoreSelected.Enabled = true;
            }
            else
            {
                if (downloadForms.Count < downloadsLimit)
                {
                    this.labelStatusContent.Text = "Preparing restore process...";
                    this.Hide();
                    List<RadTreeNode> nodesList = new List<RadTreeNode>();
                    // Passing null starts the walk at the tree's top node.
                    GetCheckedList(null, ref nodesList);                  

                    DownloadForm df = DisplayDownloadForm(nodesList);
                    df.ParentForm = this;                   
                    this.treeView1.Enabled = true;
                    // After DisplayDownloadForm has added its form, the count equals the limit of
                    // 1, so the button normally stays disabled until downloadForm_FormClosed frees
                    // the slot.
                    if (downloadForms.Count < downloadsLimit)
                    {                      
                        this.buttonRestoreSelected.Enabled = true;
                    }
                    this.labelStatusContent.Text = "Connected";
                }
            }           
        }
        /// <summary>
        /// Always touches the last entry of downloadForms, so at least one restore window must be
        /// open whenever the manager raises this event.
        /// </summary>
        void treeViewManager_ExpandTreeViewNodeRecursivelyProgressed(object source, ExpandTreeViewNodeRecursivelyProgressedEventArgs e)
        {
            downloadForms[downloadForms.Count - 1].Update();
            downloadForms[downloadForms.Count - 1].Refresh();
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = FormOkCancelMsg.ShowMsg("Are You sure You want to exit Restore Client" + Environment.NewLine + "(this will cancel current restore processes) ?", 4, "Ok", "Cancel");
            if (result == DialogResult.OK)
            {
                // Exit restore actions..
                this.Close();
            }
        }
        private void aboutRestoreSystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOkMsg.ShowMsg("RestoreSystem v3.7", 1, FormStartPosition.CenterScreen);
        }
        /// <summary>
        /// Creates and shows the restore window for the given nodes. It registers the window in
        /// downloadForms before showing it, so the slot is taken at once.
        /// </summary>
        private DownloadForm DisplayDownloadForm(List<RadTreeNode> nodesList)
        {
            DownloadForm df = null;
            df = new DownloadForm(clientSettings, treeViewManager, nodesList, this.treeView1);
            downloadForms.Add(df);

            int x = this.Location.X - 200;
            int y = this.Location.Y - 70;

            df.SetDesktopLocation(x, y);
            df.StartPosition = FormStartPosition.CenterScreen;

            df.FormClosed += new FormClosedEventHandler(downloadForm_FormClosed);
            // The header item is the selected node if there is one, otherwise the first checked
            // node. A FolderRepresentation tag is shown as a folder, and any other tag is cast to
            // FileRepresentation.
            RadTreeNode selectedNode = treeView1.SelectedNode ?? nodesList[0];
            if (selectedNode.Tag is FolderRepresentation)
            {
                df.SetFolderRepresentation((FolderRepresentation)selectedNode.Tag);
            }
            else
            {
                df.SetFileRepresentation((FileRepresentation)selectedNode.Tag);
            }

            df.Show();

            // A single source shows no label; two or more sources show the Multiple Sources text.
            if (nodesList.Count == 1)
                df.SetPreparingMode(String.Empty);
            else
                df.SetPreparingMode(" [ Multiple Sources ] ");

           return df;
        }
        /// <summary>
        /// Collects the checked nodes that a restore needs. A checked node is added and not
        /// descended into, since it stands for its whole subtree, while an unchecked folder is
        /// searched for checked descendants. For example, with folder A checked and its file A/b
        /// also checked, only A is returned; unchecked files are skipped.
        /// </summary>
        public void GetCheckedList(RadTreeNode node,ref List<RadTreeNode> result)
        {           
            if (node == null)
                node = treeView1.TopNode;
           
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Checked)
                {
                    result.Add(node.Nodes[i]);
                }
                else if (node.Nodes[i].Tag is FolderRepresentation)
                {
                    GetCheckedList(node.Nodes[i], ref result);
                }
            }
        }
        /// <summary>
        /// Unlike the node overload, this one adds the lower-cased FullPath of every checked node
        /// and still descends into every folder, checked or not. For example, a checked A that
        /// contains a checked A/b yields both paths.
        /// </summary>
        public void GetCheckedList(RadTreeNode node,ref List<String> result)
        {           
            if (node == null)
                node = treeView1.TopNode;
          
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                if (node.Nodes[i].Checked)
                {
                    result.Add(node.Nodes[i].FullPath.ToLower());
                }

                if (node.Nodes[i].Tag is FolderRepresentation)
                {
                    GetCheckedList(node.Nodes[i], ref result);
                }
            }
        }

        /// <summary>
        /// Frees a restore slot. The sender is cast to DownloadForm because only
        /// DisplayDownloadForm subscribes this handler.
        /// </summary>
        private void downloadForm_FormClosed(object source, EventArgs e)
        {
            downloadForms.Remove((DownloadForm)source);
            if (downloadForms.Count < downloadsLimit)
            {             
                this.buttonRestoreSelected.Enabled = true;              
            }
            
        }
       
        /// <summary>
        /// Closes the open restore windows, then deletes the download temp directory recursively. A
        /// failed delete is swallowed, so it does not stop the close.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            for (int i = 0; i < downloadForms.Count; i++)
            {
                downloadForms[i].Close();
            }
          
               
                if (System.IO.Directory.Exists(DownloadManagers.Settings.Instance.TempDir))
                {
                    try
                    {
                        System.IO.Directory.Delete(DownloadManagers.Settings.Instance.TempDir, true);
                    }
                    catch { }
                }
            
        }
        private void GetWebProxy()
        {
        }
        
        /// <summary>
        /// Connects straight away on load. TopMost is set and then cleared around BringToFront to
        /// raise the window without leaving it pinned on top. Automatic child checking and
        /// tri-state mode are turned off because treeView1_NodeCheckedChanged propagates check
        /// states itself.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
           labelStatusContent.Text = "Connecting To Server..";

            
                buttonConnectToServer_Click(null, null);
                WaitingForm_NoGfx.CloseWaitingForm();
                this.TopMost = true;
                this.BringToFront();
                this.TopMost = false;
                treeView1.AutoCheckChildNodes = false;
                treeView1.TriStateMode = false;
        }
       
        /// <summary>
        /// Builds the WCF proxy and probes it with a version call, trying at most twice. The first
        /// attempt uses GlobalCommands.RESTORE_ACTIVE_ADDRESS, which is set to port 80 only while
        /// it is empty. On any failure the proxy is aborted, the global address is switched to port
        /// 208 and the loop tries again. Because the address is global, later calls start on
        /// whichever port was set last. If both attempts fail, the loop ends without throwing and
        /// the aborted proxy stays in serverProxy.
        /// </summary>
        private void SetServerProxy()
        {
             int useAltPortNumber = 0;

            while (useAltPortNumber < 2)
            {
                try
                {
                    if (GlobalCommands.RESTORE_ACTIVE_ADDRESS == string.Empty) //Initializaation - should happen only once!
                    {
                        GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":80/RestoreServer/NetTcp";
                    }

                    EndpointAddress endPointAddress = new EndpointAddress(GlobalCommands.RESTORE_ACTIVE_ADDRESS);
                    // Unsecured net.tcp binding in streamed transfer mode, with raised buffer,
                    // message and reader quota limits. The security mode is given to the
                    // constructor and set again below.
                    System.ServiceModel.NetTcpBinding netTcpBinding = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None, false);
                    netTcpBinding.TransferMode = System.ServiceModel.TransferMode.Streamed;
                    netTcpBinding.MaxBufferSize = 943718400;
                    netTcpBinding.ReaderQuotas.MaxArrayLength = 943718400;
                    netTcpBinding.MaxBufferPoolSize = 943718400;
                    netTcpBinding.Security.Mode = System.ServiceModel.SecurityMode.None;
                    netTcpBinding.MaxReceivedMessageSize = 943718400;
                    netTcpBinding.ReaderQuotas.MaxBytesPerRead = 655350;
                    netTcpBinding.ReaderQuotas.MaxArrayLength = 943718400;
                    netTcpBinding.ReaderQuotas.MaxStringContentLength = 943718400;
                    serverProxy = new RestoreClient.RestoreService.ServiceRestoreServerClient(netTcpBinding, endPointAddress);
                    serverProxy.GetRestoreClientVer();
                }
                catch
                {                                    
                    if (serverProxy != null) serverProxy.Abort();
                    GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":208/RestoreServer/NetTcp";
                    useAltPortNumber++;
                    continue;
                }

                break;
            }
        }
        private void dK_Button1_Load(object sender, EventArgs e)
        {

        }
        
        private void buttonRestoreSelected_Click(object sender, EventArgs e)
        {           
            this.BeginRestoreProcess();
        }

        /// <summary>
        /// Closes this form and then ends the whole application, which also closes any open restore
        /// windows.
        /// </summary>
        private void dK_CloseMinimizeBtns1_Click(object sender, EventArgs e)
        {         
            this.Close();
            Application.Exit();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the waiting window even when this form closes early, for example after a
            // failed connection.
            WaitingForm_NoGfx.CloseWaitingForm();          
        }

        /// <summary>
        /// Keeps the window on top once it is shown; Form1_MouseDown clears TopMost at the first
        /// click.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            this.TopMost = true;            
            this.BringToFront();
        }
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse Down  
            lastPoint = new Point(e.X, e.Y);            
            this.TopMost = false;
        }

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves the window by how far the cursor has moved from the grab point. For
                // example, grabbing at (10,10) and moving to (25,12) shifts the window 15 to the
                // right and 2 down.
                this.Left += e.X - lastPoint.X;
                this.Top += e.Y - lastPoint.Y;
            }
        }

        /// <summary>
        /// Propagates a check change by hand. Only a change on the selected node is handled, which
        /// also keeps the changes made here from being processed again. The new state is pushed to
        /// all descendants. Each ancestor then becomes Off when none of its children are checked,
        /// On when all are On, and Indeterminate otherwise.
        /// </summary>
        private void treeView1_NodeCheckedChanged(object sender, RadTreeViewEventArgs e)
        {
            if (e.Node != treeView1.SelectedNode)
                return;

            foreach (RadTreeNode child in e.Node.Nodes)
            {
                ChangeNodeTreeCheckState(child, e.Node.CheckState);
            }

            RadTreeNode current = e.Node;
            for (RadTreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
            {
                // An Off or Indeterminate node can only leave its parent Off or Indeterminate, so
                // only the "any child not Off" test is needed. For example, one child On and one
                // Off gives Indeterminate.
                if (current.CheckState == ToggleState.Off || current.CheckState == ToggleState.Indeterminate)
                {
                    bool anyChecked = false;
                    foreach (RadTreeNode sibling in current.Parent.Nodes)
                    {
                        if (sibling.CheckState != ToggleState.Off)
                        {
                            anyChecked = true;
                            break;
                        }
                    }
                    if (!anyChecked)
                        parent.CheckState = ToggleState.Off;
                    else
                        parent.CheckState = ToggleState.Indeterminate;
                }
                else
                {
                    // An On node makes its parent On only if every sibling is On as well.
                    bool anyUnchecked = false;
                    foreach (RadTreeNode sibling in parent.Nodes)
                    {
                        if (sibling.CheckState != ToggleState.On)
                        {
                            anyUnchecked = true;
                            break;
                        }
                    }
                    if (anyUnchecked)
                        parent.CheckState = ToggleState.Indeterminate;
                    else
                        parent.CheckState = ToggleState.On;
                }
                current = parent;
            }

            // The top node is recomputed from its direct children with the same rule, so its state
            // follows the tree whichever node changed.
            bool allChecked = true;
            bool anyTopChecked = false;
            foreach (RadTreeNode topChild in treeView1.TopNode.Nodes)
            {
                if (topChild.CheckState != ToggleState.Off)
                    anyTopChecked = true;
                if (topChild.CheckState != ToggleState.On)
                    allChecked = false;
            }
            if (anyTopChecked)
            {
                if (allChecked)
                    treeView1.TopNode.CheckState = ToggleState.On;
                else
                    treeView1.TopNode.CheckState = ToggleState.Indeterminate;
            }
            else
            {
                treeView1.TopNode.CheckState = ToggleState.Off;
            }
        }

        /// <summary>
        /// Sets the state on the node and, recursively, on its whole subtree.
        /// </summary>
        private void ChangeNodeTreeCheckState(RadTreeNode node, ToggleState toggleState)
        {
            node.CheckState = toggleState;
            foreach (RadTreeNode child in node.Nodes)
            {
                ChangeNodeTreeCheckState(child, toggleState);
            }
        }

        /// <summary>
        /// Every expand-state change runs the lazy-load logic, so collapsing a node also passes
        /// through treeView1_AfterExpand.
        /// </summary>
        private void treeView1_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            treeView1_AfterExpand(sender, e);
        }

        private void treeView1_NodeMouseUp(object sender, RadTreeViewMouseEventArgs e)
        {
        }

        private void treeView1_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
        }

        private void treeView1_VisibleChanged(object sender, EventArgs e)
        {
            this.treeView1.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
