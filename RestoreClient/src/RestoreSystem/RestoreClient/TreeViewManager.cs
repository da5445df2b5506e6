/*
 * Loads a remote folder tree from the restore server into a Telerik RadTreeView and fills it in
 * level by level. GetRootFolder fetches the top FolderRepresentation, and FillTreeView turns each
 * representation into nodes, giving every subfolder a "[...]" placeholder child that marks it as
 * not yet loaded. Expanding a node either calls GetFolderRepresentation2 directly or takes the
 * streamed path: ask the server to build the representation, poll until "READY", download it on a
 * BackgroundWorker into a temp file, then deserialize it with BinaryFormatter. Every call shares
 * the serverProxy field, which SetServerProxy rebuilds after failures, and bg_result carries the
 * downloaded file from the worker's completion handler back to the waiting UI thread.
 * GetCheckedList reads the user's check marks back as lowercase full paths.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.Serialization.Formatters.Binary;
using Telerik.WinControls.UI;
using RestoreSystem.DataObjects;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace RestoreSystem.RestoreClient {
    public class TreeViewManager {


        private RadTreeView treeView;
        private ClientSettings clientSettings;
        /// <summary>
        /// Replaced wholesale by SetServerProxy, so callers must read the field again after a
        /// reconnect rather than caching the old instance.
        /// </summary>
        private global::RestoreClient.RestoreService.ServiceRestoreServerClient serverProxy;
        /// <summary>
        /// Reassigned to a fresh worker on every download attempt in ExpandTreeViewNodeAllLevels,
        /// so event handlers never pile up on one instance.
        /// </summary>
        private BackgroundWorker DownloadWorker = new BackgroundWorker();
        /// <summary>
        /// Written by the loading-screen thread and read by the UI thread in the finally block of
        /// ExpandTreeViewNodeSingleLevel, which waits for its handle before closing it.
        /// </summary>
        private FormLoading loadingMsg = null;
        /// <summary>
        /// Set only by bg_RunWorkerCompleted to the downloaded temp file, rewound to position 0;
        /// the expand methods deserialize from it and then close it.
        /// </summary>
        private FileStream bg_result = null;
        

        /// <summary>
        /// serverProxy is null first so SetServerProxy has no old channel to abort; a failed
        /// connection here does not throw, it only leaves the proxy unusable until the next
        /// SetServerProxy.
        /// </summary>
        public TreeViewManager(ClientSettings clientSettings, RadTreeView treeView) {
            this.treeView = treeView;
            this.clientSettings = clientSettings;
            serverProxy = null;
            SetServerProxy();
        }

        /// <summary>
        /// A fully checked node adds its own path and is not descended into, since its whole
        /// subtree is included; an indeterminate node is searched for checked children; unchecked
        /// nodes are skipped. For example, with child A checked and child B indeterminate holding a
        /// checked c, the result gains A's and c's lowercased FullPath but not B's.
        /// </summary>
        public void GetCheckedList(RadTreeNode node, ref List<string> result, bool parentIsFullChecked) {
            if (node == null) node = treeView.TopNode;
            for (int i = 0; i < node.Nodes.Count; i++) {
                if (node.Nodes[i].CheckState == Telerik.WinControls.Enumerations.ToggleState.On){
                    result.Add(node.Nodes[i].FullPath.ToLower());
                
                } else if (node.Nodes[i].CheckState == Telerik.WinControls.Enumerations.ToggleState.Indeterminate)
                    GetCheckedList(node.Nodes[i], ref result, false);
            }
        }

        /// <summary>
        /// Returns false after showing a message when the server call throws, returns null or sets
        /// ErrorMessage; on success it adds a new "[Root]" node. Existing nodes are not cleared, so
        /// each successful call adds another root.
        /// </summary>
        public bool GetRootFolder() {

            bool result = false;
            FolderRepresentation folderRepresentation = null;

            try {
                // The proxy is rebuilt before every root fetch, so a dropped channel from earlier
                // use does not fail this call.
                SetServerProxy();
                folderRepresentation = serverProxy.GetFolderRepresentation2(clientSettings.ClientName, clientSettings.ClientStationName, clientSettings.EncriptionPassword, null, true);

                if (folderRepresentation == null) {
                    try {
                        string msg = "Error: could not retrieve details from server.";
                        // Showing the message is wrapped in an empty catch so a failing dialog
                        // cannot change the result already decided.
                        FormOkMsg.ShowMsg(msg,1, System.Windows.Forms.FormStartPosition.CenterScreen);
                    }
                    catch { };
                    result = false;
                } else if (folderRepresentation.ErrorMessage != null) {
                    try {
                        string msg = "Error: could not retrieve details from server.";
                        FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                    }
                    catch { };
                    result = false;
                } else
                    result = true;
            } catch {
                try {
                    string msg = "Error: could not retrieve details from server.";
                    FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                }
                catch { };
                result = false;
            }
            
            // Past this point folderRepresentation is known to be non-null and free of an
            // ErrorMessage.
            if (!result) return false;

            try {
                RadTreeNode rootNode = new RadTreeNode();
                folderRepresentation.Name = "[Root]";
                rootNode = FillTreeView(rootNode, folderRepresentation);
                // FillTreeView leaves a parentless node detached, so the filled root is attached
                // here.
                treeView.Nodes.Add(rootNode);
                result = true;
            } catch {
                try {
                    string msg = "Error: could not fill tree view.";
                    FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                }
                catch { };
                result = false;
            }
           return result;
        }


        /// <summary>
        /// Loads one folder level for a node and replaces its "[...]" placeholder with real
        /// children. Unless Silent, a loading form runs on its own thread meanwhile. It fetches
        /// when the folder is not marked expanded, lists no files, or still has a placeholder-like
        /// first child; otherwise it returns true without contacting the server. Any unexpected
        /// exception is swallowed and yields false.
        /// </summary>
        public bool ExpandTreeViewNodeSingleLevel(RadTreeNode treeNode, bool Silent) {

            // File nodes never get children, so they return here before the Tag is cast to
            // FolderRepresentation; unloaded folder nodes always hold at least the placeholder.
            if (treeNode.Nodes.Count == 0)
                return true;

            bool result = false;
            Thread ShowLoadingScreenThread = null;
            if (!Silent) {
                // Cleared so the finally block waits for the form this call's thread creates, not
                // one left from an earlier call.
                loadingMsg = null;
                ShowLoadingScreenThread = new Thread(new ThreadStart(ShowLoadingScreen));
                ShowLoadingScreenThread.Start();
            }
            try {

                if (!((FolderRepresentation)treeNode.Tag).IsExpanded || ((FolderRepresentation)treeNode.Tag).Files.Length == 0 || treeNode.FirstNode.Name.Contains("...")) {
                    FolderRepresentation folderRepresentation = null;
                    try {
                        string pathOnServer = ((FolderRepresentation)treeNode.Tag).PathOnServer;

                        // setting the data buffer size
                        foreach (OperationDescription op in serverProxy.Endpoint.Contract.Operations) {
                            DataContractSerializerOperationBehavior dataContractBehavior =
                            op.Behaviors.Find<DataContractSerializerOperationBehavior>()
                                            as DataContractSerializerOperationBehavior;
                            if (dataContractBehavior != null) {
                                dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                            }
                        }
                        // setting the data buffer size - END



                        // try to refresh folder structure just in case the simple async call doesn't work
                        try {
                            // Any exception from the direct call, not only a missing operation,
                            // sends the request down the streamed path below.
                            folderRepresentation = serverProxy.GetFolderRepresentation2(clientSettings.ClientName, clientSettings.ClientStationName, clientSettings.EncriptionPassword, pathOnServer, true);
                        } catch {  
                        
                        
                            // No apropriate simple async call - initiate the call on the server and then call the async method
                            bool Success = false;
                            int currentReconnectionRetries = 0;
                            byte[] workerData = null;
                            long lengthToReceive = 0;

                            try {
                                // Drops any representation the server still holds for this client
                                // and station; a failure here is ignored.
                                serverProxy.RemoveExistingFolderRepresentation(clientSettings.ClientName, clientSettings.ClientStationName);
                            } catch { };

                            BackgroundWorker bg = new BackgroundWorker();
                            while (!Success) {
                                try {
                                    string status = string.Empty;
                                    // Polls every 500 ms with no time limit, so it ends only when
                                    // the server answers "READY" or a call throws. DoEvents keeps
                                    // the UI thread's message queue moving meanwhile.
                                    while (status != "READY") {

                                        status = serverProxy.CreateFolderRepresentation(clientSettings.ClientName, clientSettings.ClientStationName, clientSettings.EncriptionPassword, pathOnServer);
                                        System.Threading.Thread.Sleep(500);
                                        Application.DoEvents();
                                    }
                                    lengthToReceive = serverProxy.GetFolderRepresentation_Lenght(clientSettings.ClientName, clientSettings.ClientStationName);
                                    byte[] receiveBuffer = new byte[lengthToReceive];
                                    bg.DoWork += new DoWorkEventHandler(bg_DoWork);
                                    bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                                    bg.WorkerReportsProgress = true;
                                    object[] args = new object[2];
                                    // bg_DoWork reads only index 1, the settings; index 0 is
                                    // passed as null.
                                    args[0] = workerData;
                                    args[1] = clientSettings;
                                    bg.RunWorkerAsync(args);
                                    Success = true;
                                } catch {
                                    // The counter is compared before it is incremented: failures
                                    // with 0 and 1 reconnect and retry, and the third failure
                                    // rethrows to the outer catch, which shows the error and
                                    // returns false.
                                    if (currentReconnectionRetries++ == 2) throw;
                                    SetServerProxy();
                                    Thread.Sleep(1000);
                                }
                            }

                            // BackgroundWorker raises RunWorkerCompleted through the UI thread's
                            // message loop, so DoEvents is needed here for bg_result to be set
                            // before the loop sees IsBusy turn false.
                            while (bg.IsBusy) {
                                System.Threading.Thread.Sleep(10);
                                Application.DoEvents();
                            }


                            BinaryFormatter formatter = new BinaryFormatter() { Binder = new RepresentationBinder() };
                            // Reads from position 0, because bg_RunWorkerCompleted rewound the
                            // stream.
                            folderRepresentation = (FolderRepresentation)formatter.Deserialize(bg_result);

                            bg_result.Close();
                            bg_result.Dispose();

                            // Cleanup
                            DirectoryInfo di = new DirectoryInfo(@"c:\temp");
                            // Deletes every file named with the tempFile.restoreData prefix,
                            // including ones left by earlier runs; files that cannot be deleted
                            // are skipped.
                            FileInfo[] Files = di.GetFiles();
                            foreach (FileInfo fi in Files) {
                                if (fi.Name.StartsWith("tempFile.restoreData")) {
                                    try { fi.Delete(); } catch { };
                                }
                            }
                        }


                        if (folderRepresentation == null) {
                            try {
                                string msg = "Error: could not retrieve details from server.";
                                FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                            }
                            catch { };
                            result = false;
                        } else if (folderRepresentation.ErrorMessage != null) {
                            try {
                                string msg = "Error: could not retrieve details from server.";
                                FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                            }
                            catch { };
                            result = false;
                        } else
                            result = true;
                    } catch {
                        if (bg_result != null) bg_result.Close(); // e.g. a truncated download that does not deserialize
                        try {
                            string msg = "Error: could not retrieve details from server.";
                            FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                        }
                        catch { };
                        result = false;
                    }


                    if (result) {
                        try {
                            // Nodes are rebuilt only while the exact "[...]" placeholder is first;
                            // if the load condition held for another reason, the fetched data is
                            // not applied and result stays true.
                            if (treeNode.FirstNode.Name == "[...]") {
                                treeNode.FirstNode.Remove();
                                // FillTreeView puts the node back at the same index under its
                                // parent, so selecting and scrolling to it below still work.
                                treeNode = FillTreeView(treeNode, folderRepresentation);
                                treeNode.Expand();
                                if (!Silent) {
                                    treeView.AutoScroll = true;
                                    treeView.SelectedNode = treeNode;
                                    treeNode.EnsureVisible();
                                }
                            }
                        } catch {
                            try {
                                string msg = "Error: could not fill tree view.";
                                FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                            }
                            catch { };
                            result = false;
                        }


                    }
                } else
                    result = true;
            } catch { } finally {
                try {
                    // the loading screen's thread may not have created or shown its form yet
                    while (ShowLoadingScreenThread != null && ShowLoadingScreenThread.IsAlive && (loadingMsg == null || !loadingMsg.IsHandleCreated)) Thread.Sleep(10);
                    // Invoke runs Close on the loading form's own thread, which ends the
                    // Application.Run loop in ShowLoadingScreen and lets that thread exit.
                    if (loadingMsg != null) loadingMsg.Invoke((MethodInvoker)(() => { try { loadingMsg.Close(); } catch { }; }));
                } catch { };
            }
            return result;
        }

        /// <summary>
        /// Runs on a separate thread. Application.Run gives the form its own message loop, so it
        /// keeps painting while the UI thread is blocked polling or downloading. It stays open
        /// until ExpandTreeViewNodeSingleLevel closes it through Invoke.
        /// </summary>
        public void ShowLoadingScreen() {
            loadingMsg = new FormLoading();
            loadingMsg.StartPosition = FormStartPosition.CenterScreen;
            loadingMsg.ShowInTaskbar = false;
            loadingMsg.TopMost = true;
            try {
                Application.Run(loadingMsg);
            }
            catch { };
        }

        /// <summary>
        /// The sender carries the payload: a status string while the server builds the
        /// representation, or a ProgressChangedEventArgs during download; the EventArgs argument is
        /// always null, so subscribers must check the sender's type.
        /// </summary>
        public event EventHandler ProgressTextChanged;
        private void Raise_ProgressTextChanged(object data) {
            if (ProgressTextChanged != null) ProgressTextChanged(data, null);
        }

        /// <summary>
        /// Fetches a folder's complete subtree in one streamed download, skipping nodes whose Tag
        /// is not a FolderRepresentation or is already fully expanded, and returning true for them.
        /// Unlike the single-level path it never tries the direct call, and it reports progress
        /// through ProgressTextChanged. On success only the node's direct children are rebuilt;
        /// deeper levels live in the child Tags and still show "[...]" placeholders.
        /// </summary>
        public bool ExpandTreeViewNodeAllLevels(RadTreeNode treeNode, Control Parent) {

            bool result = false;

            if (treeNode.Tag is FolderRepresentation && !((FolderRepresentation)treeNode.Tag).IsFullyExpanded) {

                
                FolderRepresentation folderRepresentation = null;
                try {
                    string pathOnServer = ((FolderRepresentation)treeNode.Tag).PathOnServer;
                    DateTime timeDownloadingFolder_Start = DateTime.Now;

                    bool Success = false;
                    int currentReconnectionRetries = 0;
                    byte[] workerData = null;
                    long lengthToReceive = 0;

                    try {
                        serverProxy.RemoveExistingFolderRepresentation(clientSettings.ClientName, clientSettings.ClientStationName);
                    } catch { };
                    while (!Success) {
                        try {
                            string status = string.Empty;
                            // Polls every 150 ms with no time limit and passes each status other
                            // than "READY" on to subscribers.
                            while (status != "READY") {

                                status = serverProxy.CreateFolderRepresentation(clientSettings.ClientName, clientSettings.ClientStationName, clientSettings.EncriptionPassword, pathOnServer);
                                if (status != "READY") Raise_ProgressTextChanged(status);
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(150);
                            }
                            lengthToReceive = serverProxy.GetFolderRepresentation_Lenght(clientSettings.ClientName, clientSettings.ClientStationName);

                            DownloadWorker = new BackgroundWorker();


                            DownloadWorker.DoWork += new DoWorkEventHandler(bg_DoWork);
                            DownloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                            DownloadWorker.WorkerReportsProgress = true;
                            DownloadWorker.ProgressChanged += new ProgressChangedEventHandler(bg_ProgressChanged);
                            object[] args = new object[2];
                            args[0] = workerData;
                            args[1] = clientSettings;
                            DownloadWorker.RunWorkerAsync(args);
                            Success = true;
                        } catch {
                            // Same rule as the single-level path: three failed attempts in all,
                            // then the exception reaches the catch below.
                            if (currentReconnectionRetries++ == 2) throw;
                            SetServerProxy();
                            Thread.Sleep(1000);
                        }
                    }

                    // Pumps messages so the completion handler can run and set bg_result; the
                    // ProgressChanged events also arrive through this loop.
                    while (DownloadWorker.IsBusy) {
                        System.Threading.Thread.Sleep(200);
                        Application.DoEvents();
                    }



                    BinaryFormatter formatter = new BinaryFormatter() { Binder = new RepresentationBinder() };


                    folderRepresentation = (FolderRepresentation)formatter.Deserialize(bg_result);

                    bg_result.Close();
                    bg_result.Dispose();

                    // Cleanup
                    DirectoryInfo di = new DirectoryInfo(@"c:\temp");
                    FileInfo[] Files = di.GetFiles();
                    foreach (FileInfo fi in Files) {
                        if (fi.Name.StartsWith("tempFile.restoreData")) {
                            try { fi.Delete(); } catch { };
                        }
                    }


                    DateTime timeDownloadingFolder_End = DateTime.Now;

                    if (folderRepresentation == null) {
                        try {
                            string msg = "Error: could not retrieve details from server.";
                            FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                        }
                        catch { };
                        result = false;
                    } else if (folderRepresentation.ErrorMessage != null) {
                        try {
                            string msg = "Error: could not retrieve details from server.";
                            FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                        }
                        catch { };
                        result = false;
                    } else
                        result = true;
                } catch {
                    if (bg_result != null) bg_result.Close(); // e.g. a truncated download that does not deserialize

                    DateTime timeDownloadingFolder_End = DateTime.Now;
                    try {
                        string msg = "Error: could not retrieve details from server.";
                        FormOkMsg.ShowMsg(msg, 1, System.Windows.Forms.FormStartPosition.CenterScreen);
                    }
                    catch { };
                    result = false;
                }


                if (result) {

                        // Rebuilds the children without checking for a placeholder and without
                        // expanding the node.
                        treeNode = FillTreeView(treeNode, folderRepresentation);
                }

            } else
                result = true;

            return result;
        }

        /// <summary>
        /// Forwards the whole event args as the sender; the display text is in its UserState and
        /// the percentage in ProgressPercentage.
        /// </summary>
        private void bg_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            Raise_ProgressTextChanged(e);

        }

        /// <summary>
        /// Silent depth-first expansion. Each call may replace a placeholder with real children,
        /// and the loop rereads Nodes.Count, so it then walks those new children too. The result is
        /// one server fetch per folder across the whole subtree, with no loading form.
        /// </summary>
        public void RecursiveExpand(RadTreeNode node) {
            ExpandTreeViewNodeSingleLevel(node, true);
            for (int i = 0; i < node.Nodes.Count; i++) {
                RecursiveExpand(node.Nodes[i]);
            }
        }




        /// <summary>
        /// Runs on the UI thread after bg_DoWork returns. The stream arrives positioned at its end
        /// after writing, so it is rewound for deserialization.
        /// </summary>
        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            bg_result = (FileStream)e.Result;
            bg_result.Position = 0;
        }



        /// <summary>
        /// Runs on the worker thread. It opens the server stream at offset 0, copies it in 16 KB
        /// chunks into a new temp file named with the current tick count, and reports progress.
        /// When a read fails, it rebuilds the proxy and asks the server to resume from the file's
        /// current length. The open file goes back through e.Result.
        /// </summary>
        void bg_DoWork(object sender, DoWorkEventArgs e) {
            string tempPath = "C:\\temp";
            if (!Directory.Exists(tempPath)) Directory.CreateDirectory(tempPath);
            ClientSettings clientSettings = (ClientSettings)((object[])e.Argument)[1];
            // This local shadows the field, so progress goes to whichever worker is running this
            // handler.
            BackgroundWorker DownloadWorker = (BackgroundWorker)sender;
            

            System.IO.Stream stream = null;
            string status = string.Empty;
            // The first request passes an empty status and offset 0; the status returned here is
            // handed back when resuming.
            long totalBytes = serverProxy.GetReadyFolderRepresentation("", clientSettings.ClientName, 0, clientSettings.ClientStationName, out status, out stream);
            // This local shadows the field of the same name; the field is set only in
            // bg_RunWorkerCompleted.
            FileStream bg_result = new FileStream(tempPath + "\\tempFile.restoreData" + DateTime.Now.Ticks, FileMode.Create);
            long totalBytesReceived = 0;
            int readBytes = 0;
            byte[] data = new Byte[16384];
            int currentReconnectionRetries = 0;

            do {
                try {
                    readBytes = stream.Read(data, 0, data.Length);
                    totalBytesReceived += readBytes;
                    if (readBytes > 0) bg_result.Write(data, 0, readBytes);

                    // For example, 49152 of 196608 bytes gives 25 and the text "Downloading data :
                    // 25 %  ( 48 / 192 )", both sizes shown in whole kilobytes.
                    int percent = (int)((double)totalBytesReceived / (double)totalBytes * 100.0);
                    string progressText = String.Format("Downloading data : {0} %  ( {1} / {2} )", percent,  (int)(totalBytesReceived / 1024.0), (int)(totalBytes / 1024.0));
                    if (DownloadWorker.WorkerReportsProgress) DownloadWorker.ReportProgress(percent, progressText);

                    // A successful read resets the counter, so the retry limit counts consecutive
                    // failures only.
                    currentReconnectionRetries = 0;
                } catch {




                    int percent = (int)((double)totalBytesReceived / (double)totalBytes * 100.0);
                    string progressText = String.Format("Connection to server is lost, Reconnecting... (Retry {0} / {1}) ", currentReconnectionRetries, 100);
                    if (DownloadWorker.WorkerReportsProgress) {
                        try {
                            DownloadWorker.ReportProgress(percent, progressText);
                        } catch { };
                    }



                    // Failures with counter 0 and 1 reconnect; the third consecutive failure
                    // leaves the loop and keeps whatever partial file was written. Seek to End
                    // returns the file's length, which becomes the resume offset.
                    if (currentReconnectionRetries++ < 2) {
                        try {
                            SetServerProxy();
                            stream = null;
                            this.serverProxy.GetReadyFolderRepresentation(status, clientSettings.ClientName, bg_result.Seek(0, System.IO.SeekOrigin.End), clientSettings.ClientStationName, out status, out stream);
                        } catch {
                            Thread.Sleep(2000);
                        };
                    } else break;
                }
            } while (readBytes > 0 || currentReconnectionRetries > 0);

            // The file stays open and is handed to the completion handler, which the expand
            // methods depend on.
            e.Result = bg_result;

        }

        public event ExpandTreeViewNodeRecursivelyProgressed ExpandTreeViewNodeRecursivelyProgressed;

        /// <summary>
        /// Makes up to two connection attempts. The first uses the stored active address, or builds
        /// a port-80 address from the settings if none is stored. Any failure switches the global
        /// address to port 208 and tries once more. After two failures it returns without throwing.
        /// The chosen address stays global, so later calls start from it.
        /// </summary>
        private void SetServerProxy() {

            for (int i = 0; i < 2; i++) {
                try {
                    if (GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS == string.Empty) {
                        GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":80/RestoreServer/NetTcp";
                    }

                    string serviceUrlMain = GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS;
                    EndpointAddress endPointAddress = new EndpointAddress(serviceUrlMain);
                    NetTcpBinding clientbinding = new NetTcpBinding(SecurityMode.None, false);
                    // Streamed mode lets GetReadyFolderRepresentation return a Stream that
                    // bg_DoWork reads piece by piece.
                    clientbinding.TransferMode = TransferMode.Streamed;
                    clientbinding.MaxBufferSize = 943718400;
                    clientbinding.ReaderQuotas.MaxArrayLength = 943718400;
                    clientbinding.MaxBufferPoolSize = 943718400;
                    clientbinding.Security.Mode = SecurityMode.None;
                    clientbinding.MaxReceivedMessageSize = 943718400;
                    clientbinding.ReaderQuotas.MaxBytesPerRead = 655350;
                    clientbinding.ReaderQuotas.MaxArrayLength = 943718400;
                    clientbinding.ReaderQuotas.MaxStringContentLength = 943718400;

                    // Abort discards the previous channel at once, without waiting for calls in
                    // progress on it.
                    if (serverProxy != null) serverProxy.Abort();
                    serverProxy = new global::RestoreClient.RestoreService.ServiceRestoreServerClient(clientbinding, endPointAddress);

                    // Configuring the endpoint for unlimited amount of data transer
                    foreach (OperationDescription op in serverProxy.Endpoint.Contract.Operations) {
                        DataContractSerializerOperationBehavior dataContractBehavior =
                            op.Behaviors.Find<DataContractSerializerOperationBehavior>()
                                            as DataContractSerializerOperationBehavior;
                        // unlimited amount of data items in object graph
                        if (dataContractBehavior != null) {
                            dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                        }
                    }

                    // The returned value is discarded; the call only probes the connection, so an
                    // unreachable server throws here and triggers the port-208 fallback.
                    string Ver = serverProxy.GetRestoreClientVer().ToString();

                } catch {
                    // Because the address is no longer empty, the second attempt uses this
                    // port-208 address as is.
                    GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":208/RestoreServer/NetTcp";
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Replaces a node's children with one node per subfolder, then one per file, and stores
        /// the representation in the node's Tag. For a child node it also writes the representation
        /// into the parent's SubFolders at the node's index and puts the node back at that index; a
        /// parentless node is renamed "[Root]". Each subfolder gets a "[...]" placeholder, and new
        /// nodes copy the parent's check state.
        /// </summary>
        private RadTreeNode FillTreeView(RadTreeNode treeNode, FolderRepresentation folderRepresentation) {

            treeNode.Nodes.Clear();
            treeNode.Tag = folderRepresentation;

            if (treeNode.Parent != null) {
                ((FolderRepresentation)treeNode.Parent.Tag).SubFolders[treeNode.Index] = folderRepresentation;
                RadTreeNode parentNode = treeNode.Parent;
                int idx = treeNode.Index;
                // Removing and inserting at the saved index puts the node back in the same
                // position, now showing the new name.
                treeNode.Remove();
                treeNode.Text = folderRepresentation.Name;
                parentNode.Nodes.Insert(idx, treeNode);

            } else {
                folderRepresentation.Name = "[Root]";
                treeNode.Text = folderRepresentation.Name;
            }

            if (folderRepresentation.SubFolders != null) {
                for (int i = 0; i < folderRepresentation.SubFolders.Length; i++) {
                    RadTreeNode node = new RadTreeNode(folderRepresentation.SubFolders[i].Name);
                    node.Tag = folderRepresentation.SubFolders[i];
                    // The placeholder's Name is what ExpandTreeViewNodeSingleLevel checks to find
                    // folders that have not been loaded.
                    node.Nodes.Add("[...]").Name = "[...]";
                    treeNode.Nodes.Add(node);
                    // The parent is set by the Add above, so children loaded under a checked
                    // folder start checked too.
                    if (node.Parent != null)
                        node.Checked = node.Parent.Checked;

                }
            }

            if (folderRepresentation.Files != null) {
                for (int i = 0; i < folderRepresentation.Files.Length; i++) {
                    RadTreeNode node = new RadTreeNode(folderRepresentation.Files[i].Name);
                    node.Tag = folderRepresentation.Files[i];
                    treeNode.Nodes.Add(node);
                    if (node.Parent != null)
                        node.Checked = node.Parent.Checked;
                }
            }




            // Returns the same node instance it was given, now filled in.
            return treeNode;
        }
    }



    /// <summary>
    /// Carries no data beyond the base EventArgs.
    /// </summary>
    public class ExpandTreeViewNodeRecursivelyProgressedEventArgs : EventArgs {
        public ExpandTreeViewNodeRecursivelyProgressedEventArgs() {
        }
    }
}
