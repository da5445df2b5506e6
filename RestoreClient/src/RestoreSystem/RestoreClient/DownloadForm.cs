/*
 * Runs one restore session. The form takes the tree nodes the user checked and can expand them and
 * load their backup dates into comboBoxVersion. The user then picks a save location, a restore
 * mode and a date. StartRestore configures the global download Settings and starts the
 * DownloadManagerPlus and DownloadManagerController workers first. Only after that does it fetch
 * each checked folder or file from the restore server and serialize every file representation into
 * a temp folder, which the worker threads read from. Progress comes back through static
 * DownloadManagerController events that update the labels. _serverProxy, abortClicked, versions
 * and Settings.Instance are shared by nearly every step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RestoreSystem.DataObjects;
using DownloadManagers;
using Telerik.WinControls.UI;
using System.Collections;
using System.IO;
using RestoreClient;
using RestoreClient.RestoreService;
using GarbeLix;
using System.ServiceModel;
using System.Media;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography.X509Certificates;
using System.Security;

namespace RestoreSystem.RestoreClient
{
    public partial class DownloadForm : ShapedForm
    {
        /// <summary>
        /// Set by the caller before the form closes. FormClosed and the Exit branch of the
        /// completion handler use it without a null check, to show the window again or to close it.
        /// </summary>
        public ShapedForm ParentForm { get; set; }

        private ClientSettings _clientSettings;

        /// <summary>
        /// Exactly one of these two is expected to be set, taken from RootNode's Tag. Most methods
        /// test folderRepresentation for null and treat the item as a file otherwise.
        /// </summary>
        private FolderRepresentation folderRepresentation;
        private FileRepresentation fileRepresentation;

        /// <summary>
        /// Created on demand by SetServerProxy. bg_DoWork can abort it and build a new one from the
        /// worker thread after a network failure, so callers always read the field again instead of
        /// keeping a copy.
        /// </summary>
        private ServiceRestoreServerClient _serverProxy = null; // Managed by SetServerProxy Method



        /// <summary>
        /// itemSize is recomputed whenever the selected version changes. sizeDownloaded and
        /// sizeSkipped only grow, as file parts finish, and feed the remaining-time estimate.
        /// </summary>
        private long itemSize;
        private long sizeDownloaded;
        private long sizeSkipped;

        /// <summary>
        /// Temp file written by bg_DoWork and handed over in bg_RunWorkerCompleted.
        /// GetFolderRepresentationFromServer deserializes it once the worker is no longer busy,
        /// then closes it.
        /// </summary>
        FileStream bg_result = null;

        private TimeSpan accumulatedTime;
        private TimeSpan remainingTime;

        private DateTime currentCheck;
        private DateTime lastCheck;

        /// <summary>
        /// Pause_Click stamps suspendBegin and suspendEnd. The progress handler folds each finished
        /// pause into suspensionTime so that paused time is left out of the elapsed time.
        /// </summary>
        private DateTime suspendBegin;
        private DateTime suspendEnd;
        private TimeSpan suspensionTime;

        /// <summary>
        /// Ordered by backup date, oldest first. comboBoxVersion items are added in the same order,
        /// so the selected index i maps to versions.Values[i], the version string passed to GetSize
        /// and used as the restore date.
        /// </summary>
        private SortedList<DateTime, string> versions;

        /// <summary>
        /// Start at -1 and are set in the constructor to 999 attempts and a 5-second wait between
        /// attempts.
        /// </summary>
        private int retryAttemptsLimit = -1;
        private int retryAttemptsTimeout = -1;

        /// <summary>
        /// True while the save location equals the item's original path on this machine. The
        /// constructor and buttonDefault_Click set it to true; EditSaveLocation_Click recomputes
        /// it.
        /// </summary>
        private bool isSaveLocationReal;
        /// <summary>
        /// Becomes true once ExpandFoldersAndExtractVersion has filled the version list. After that
        /// a click on the combo box no longer starts the long extraction.
        /// </summary>
        private bool versionsExtracted;

        /// <summary>
        /// Stays empty until SetSerializationPath picks a folder, then stays fixed for the life of
        /// the form. SerializeFileRepresentation writes into it and the loader thread started in
        /// StartDeserializerThread reads from it, so both need the same value.
        /// </summary>
        private string _fileRepSerializationFolder = string.Empty;
        /// <summary>
        /// Running count of serialized file representations, published as
        /// DisplayProp_FilesToRestore.
        /// </summary>
        private int serCounter = 0;

        /// <summary>
        /// Used to wait for the folders to expand and the versions to extract.
        /// </summary>
        public static WaitingForm waitForm = null;
        private static bool ShowWaitingFormFlag = false;
        private static Thread waitingThread;

        private TreeViewManager treeViewManager;
        private RadTreeView treeView;

        /// <summary>
        /// The checked nodes given by the caller. Tag holds a FolderRepresentation or a
        /// FileRepresentation. Nodes named "[...]" are skipped when restoring.
        /// </summary>
        private List<RadTreeNode> treeNodes;
        /// <summary>
        /// While true, a change of selected version does not recompute the size. SetPreparingMode
        /// clears it only after all controls are filled.
        /// </summary>
        bool inPrepareMode = true;
        bool Closing = false;
        /// <summary>
        /// The deepest node under the tree's top node that contains every checked node, computed
        /// once in the constructor.
        /// </summary>
        private RadTreeNode RootNode;

        /// <summary>
        /// Set by Abort, by a cancelled retry prompt and by "Restore More". The server-fetch loops
        /// and StartRestore poll it between steps to stop early.
        /// </summary>
        private bool abortClicked = false;

        private int doEventcount = 0;

        /// <summary>
        /// treeView.TopNode must not be null, because GetContainingNode walks its child nodes right
        /// away.
        /// </summary>
        public DownloadForm(ClientSettings clientSettings, TreeViewManager treeViewManager, List<RadTreeNode> treeNodes, RadTreeView treeView)
        {
            InitializeComponent();
            // The small marquee bar stays hidden until UpdateRestoreProgress sees a decrypting
            // worker.
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.Visible = false;
            _clientSettings = clientSettings;

            itemSize = 0;
            sizeDownloaded = 0;
            sizeSkipped = 0;
            currentCheck = DateTime.MinValue;
            lastCheck = DateTime.MinValue;

            suspendBegin = DateTime.MinValue;
            suspendEnd = DateTime.MinValue;
            accumulatedTime = new TimeSpan(0);
            remainingTime = new TimeSpan(0);
            suspensionTime = new TimeSpan(0);

            retryAttemptsLimit = 999;
            retryAttemptsTimeout = 5;

            isSaveLocationReal = true;
            versionsExtracted = false;

            this.treeViewManager =treeViewManager;
            this.treeView = treeView;
            this.treeNodes = treeNodes;

            inPrepareMode = true;


            // Example: if the checked nodes are two files in the same folder B under A, this
            // resolves to B.
            RootNode = GetContainingNode(treeNodes,treeView.TopNode);
        
        }

        #region Methods
        /// <summary>
        /// Walks a folder tree depth first. It serializes this folder's files, drops the file array
        /// to free memory, then handles each subfolder: a subfolder whose Files is null holds only
        /// headers, so its full representation is fetched from the server, walked recursively and
        /// its slot set to null. At any time only the chain of folders from the top to the current
        /// one stays fully loaded. A null argument ends the walk, which is what
        /// GetFolderRepresentationFromServer returns after an abort or a cancelled retry.
        /// </summary>
        private void GetFilesToDownload(FolderRepresentation folderRepresentation)
        {
            if (folderRepresentation == null) return; // null when the restore was aborted
            // Makes sure the serialization folder is chosen before the first file is written.
            SetSerializationPath();
            try
            {
                // Any exception here is swallowed so the subfolders are still walked.
                // AssignToDownloadManagers already retries, and can prompt the user, on its own.
                AssignToDownloadManagers(folderRepresentation.Files);
                
            }
            catch
            {

            }
            folderRepresentation.Files = null;
            for (int i = 0; i < folderRepresentation.SubFolders.Count(); i++)
            {
                FolderRepresentation folderItem = folderRepresentation.SubFolders[i];
                if (folderItem.Files == null)
                {
                    // The fetched object replaces the header-only entry in place, so the recursion
                    // below sees the loaded Files.
                    folderRepresentation.SubFolders[i] = GetFolderRepresentationFromServer(folderItem.PathOnServer);
                    folderItem = folderRepresentation.SubFolders[i];
                }
                GetFilesToDownload(folderItem);
                // Clearing the slot lets the finished subtree be collected while its siblings are
                // still processed.
                folderRepresentation.SubFolders[i] = null;
            }
        }
        /// <summary>
        /// Only the first call chooses a folder: Settings TempDir plus a new GUID.
        /// StartDownloadManagerProcess sets TempDir to the save drive before calling this, so on a
        /// first run the list lands on the restore drive.
        /// </summary>
        private void SetSerializationPath()
        {
            if (_fileRepSerializationFolder == string.Empty)
                _fileRepSerializationFolder = Settings.Instance.TempDir + Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Makes at most two attempts to build a working proxy. Each attempt builds a streamed,
        /// unsecured NetTcpBinding with large quotas, raises MaxItemsInObjectGraph on every
        /// operation and probes the server with GetRestoreClientVer. Any exception switches the
        /// shared active address from port 80 to port 208 for the second attempt. If both attempts
        /// fail the method returns without throwing, and _serverProxy is left holding the last
        /// client built.
        /// </summary>
        public void SetServerProxy()
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    // The address lives in a global, so once a port works every later proxy reuses
                    // it without probing port 80 again.
                    if (GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS == string.Empty)
                    {
                        GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":80/RestoreServer/NetTcp";
                    }
                    EndpointAddress address = new EndpointAddress(GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS);
                    NetTcpBinding nettcp = new NetTcpBinding(SecurityMode.None, false);
                    // Streamed transfer lets GetReadyFolderRepresentation return a Stream that
                    // bg_DoWork reads in chunks instead of buffering the whole message.
                    nettcp.TransferMode = TransferMode.Streamed;
                    // 943718400 bytes is 900 × 1048576. The same cap is applied to the buffer,
                    // buffer pool, received message, array and string lengths.
                    nettcp.MaxBufferSize = 943718400;
                    nettcp.ReaderQuotas.MaxArrayLength = 943718400;
                    nettcp.MaxBufferPoolSize = 943718400;
                    nettcp.Security.Mode = SecurityMode.None;
                    nettcp.MaxReceivedMessageSize = 943718400;
                    nettcp.ReaderQuotas.MaxBytesPerRead = 655350;
                    nettcp.ReaderQuotas.MaxArrayLength = 943718400;
                    nettcp.ReaderQuotas.MaxStringContentLength = 943718400;

                    
                    



                    _serverProxy = new ServiceRestoreServerClient(nettcp, address);
                    // Folder representations can hold very many objects, and the default limit on
                    // object-graph size would reject them.
                    foreach (System.ServiceModel.Description.OperationDescription op in _serverProxy.Endpoint.Contract.Operations)
                    {
                        System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior =
                        op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>() as
                        System.ServiceModel.Description.DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                        }
                    }
                    // A cheap call used only as a connectivity check. It throws when the endpoint
                    // is unreachable, which sends control to the port switch below.
                    _serverProxy.GetRestoreClientVer();
                    break;

                }
                catch
                {
                    // The next pass of the loop uses this address because it is no longer empty.
                    GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + DownloadManagers.Settings.Instance.ServerAddress + ":208/RestoreServer/NetTcp";
                }
            }
        }

        /// <summary>
        /// Loops until it gets a representation whose Files is loaded, or until an abort or a
        /// cancelled retry prompt returns null. It first calls GetFolderRepresentation directly. If
        /// that call throws, it uses the split path: it asks the server to build the representation
        /// under a ticket, polls until "READY", downloads the serialized data to a temp file on a
        /// BackgroundWorker, and deserializes it. Each failed pass goes through RetryAfterFailure:
        /// a 1-second wait, and a Retry/Cancel prompt after every ten failures.
        /// </summary>
        public FolderRepresentation GetFolderRepresentationFromServer(string Path)
        {
            StartWaitingForm( );
            FolderRepresentation returnObj = null;
            int count = 0;
            try
            {
                // Lazy connection, so a form that never talks to the server never opens one.
                if (_serverProxy == null) SetServerProxy();
                while (returnObj == null)
                {
                    if (abortClicked) return null;
                    bool triedNewWay = false;
                    Thread DecryptQueue = null;
                    try
                    {
                        #region Attempt to get the stream the first time
                        FolderRepresentation folderRepresentation = null;
                        try
                        {
                            string localPath = Path;

                            // Applied again on every pass because bg_DoWork may have replaced
                            // _serverProxy with a new client after a network failure.
                            foreach (System.ServiceModel.Description.OperationDescription op in _serverProxy.Endpoint.Contract.Operations)
                            {
                                System.ServiceModel.Description.DataContractSerializerOperationBehavior dataContractBehavior =
                                op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>() as
                                System.ServiceModel.Description.DataContractSerializerOperationBehavior;
                                if (dataContractBehavior != null)
                                {
                                    dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                                }
                                if (abortClicked) return null;
                            }
                            try
                            {
                                folderRepresentation = _serverProxy.GetFolderRepresentation(_clientSettings.ClientName, _clientSettings.ClientStationName, _clientSettings.EncriptionPassword, localPath, true);
                                // A representation without Files counts as incomplete. The
                                // server's stored copy is removed so that the next attempt
                                // rebuilds it.
                                if (folderRepresentation != null && folderRepresentation.Files == null)
                                {
                                    _serverProxy.RemoveExistingFolderRepresentation(_clientSettings.ClientName, _clientSettings.ClientStationName);
                                    folderRepresentation = null;
                                }
                                returnObj = folderRepresentation;
                            }
                            catch
                            {
                                #region Attempt to get the stream by the new way,
                                if (abortClicked) return null;
                                bool IsReady = false;
                                byte[] bytestempForSize = null;
                                long TempCounter = 0;

                                // Clears any leftover server-side representation before a new
                                // ticket is started. A failure here is ignored.
                                try { _serverProxy.RemoveExistingFolderRepresentation(_clientSettings.ClientName, _clientSettings.ClientStationName); }
                                catch { }
                                BackgroundWorker bg = new BackgroundWorker();
                                bg.WorkerReportsProgress = true;
                                // One ticket per call, so the repeated polling calls below refer
                                // to the same server job.
                                string ticketID = Guid.NewGuid().ToString();
                                while (!IsReady)
                                {
                                    try
                                    {
                                        string progress = string.Empty;

                                        // This runs on the UI thread. The half-second sleep
                                        // between polls and DoEvents keep the window responsive
                                        // while the server prepares the data.
                                        while (progress != "READY")
                                        {
                                            if (abortClicked) return null;
                                            progress = _serverProxy.CreateFolderRepresentationSplited(_clientSettings.ClientName, _clientSettings.ClientStationName, _clientSettings.EncriptionPassword, localPath, ticketID);
                                            Thread.Sleep(500);
                                            Application.DoEvents();
                                        }

                                        // The server reports the size of the prepared
                                        // representation before the stream is requested.
                                        TempCounter = _serverProxy.GetFolderRepresentation_Lenght(_clientSettings.ClientName, _clientSettings.ClientStationName);

                                        byte[] folderRepresentationBuffer = new byte[TempCounter];


                                        bg.DoWork += new DoWorkEventHandler(bg_DoWork);
                                        bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                                        bg.WorkerReportsProgress = true;
                                        object[] arguments = new object[2];
                                        arguments[0] = bytestempForSize;
                                        arguments[1] = _clientSettings;

                                        // bg_DoWork reads only the ClientSettings at index 1 of
                                        // the argument array.
                                        bg.RunWorkerAsync(arguments);

                                        IsReady = true;
                                    }
                                    catch
                                    {
                                        // A failure anywhere in the preparation rebuilds the
                                        // proxy, waits a second and counts toward the retry
                                        // prompt. The whole preparation then starts again with the
                                        // same ticket.
                                        SetServerProxy();
                                        System.Threading.Thread.Sleep(1000);
                                        if (!RetryAfterFailure(ref count, ServerFailedMessage)) return null;
                                    }
                                }

                              

                                // The completion callback is posted to the UI thread, so DoEvents
                                // here is what runs bg_RunWorkerCompleted. IsBusy turns false
                                // inside that same callback, so bg_result is already set when this
                                // loop ends.
                                while (bg.IsBusy)
                                {
                                    Thread.Sleep(10);
                                    Application.DoEvents();
                                    if (abortClicked)
                                    {
                                        bg.CancelAsync();
                                        return null;
                                    }
                                }

                                // RepresentationBinder acts as the binder that resolves type names
                                // in the stream to types.
                                BinaryFormatter formatter = new BinaryFormatter() { Binder = new RepresentationBinder() };
                                // When the worker failed, or the server reported zero bytes,
                                // bg_result is null. Deserialize then throws, the enclosing catch
                                // leaves returnObj null, and the pass counts as a failure.
                                folderRepresentation = (FolderRepresentation)formatter.Deserialize(bg_result);
                                bg_result.Close();
                                bg_result.Dispose();
                                // Deletes every temp file with this prefix under C:\temp,
                                // including ones left behind by earlier runs. Files that are
                                // locked are skipped.
                                DirectoryInfo di1 = new DirectoryInfo("c:\\temp");
                                foreach (FileInfo file in di1.GetFiles())
                                {
                                    if (file.Name.StartsWith("tempFile.restoreData"))
                                    {
                                        try
                                        {
                                            file.Delete();
                                        }
                                        catch { }
                                    }
                                }

                                if (folderRepresentation != null && folderRepresentation.Files == null)
                                {
                                    folderRepresentation = null;
                                }
                                returnObj = folderRepresentation;
                                #endregion
                            }
                        }
                        catch
                        {

                        }
                        #endregion
                    }
                    catch
                    {

                    }
                    // Only a null result counts toward the retry prompt; a good result ends the
                    // loop.
                    if (returnObj == null && !RetryAfterFailure(ref count, ServerFailedMessage)) return null;
                }
                return returnObj;
            }
            catch
            {
                return returnObj;
            }
            finally
            {
                // Runs on every exit path, including the early null returns after an abort.
                try { CloseWaitForm(); }
                catch { }
            }
        }

        /// <summary>
        /// Loads the folder at Path from the server and returns the first file in it whose Name
        /// equals filename. Returns null when the folder fetch was aborted.
        /// </summary>
        public FileRepresentation GetFileRepresentationFromServer(string Path, string filename)
        {
            FolderRepresentation subFolderRepresentation = GetFolderRepresentationFromServer(Path);
            if (subFolderRepresentation == null) return null;
            List<FileRepresentation> files = subFolderRepresentation.Files.Where(o => o.Name == filename).ToList();
            return files[0];
        }

        /// <summary>
        /// Runs on the worker thread and downloads the prepared representation into a temp file
        /// named with the current tick count. Getting the stream is tried up to 10 times, sleeping
        /// 60000 × i ms after failure i. The waits are 0, 1, 2 … 9 minutes, 45 minutes in total.
        /// Data is then copied in 16 KB chunks. On a read error the proxy is rebuilt and the server
        /// is asked to resume at the temp file's current length. The file is left open as the
        /// worker's result.
        /// </summary>
        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            string dirname = @"C:\temp";
            if (!Directory.Exists(dirname)) Directory.CreateDirectory(dirname);

            ClientSettings clientSettings = (ClientSettings)((object[])e.Argument)[1];
          
            var tempFile = new FileStream(dirname + @"\tempFile.restoreData" + DateTime.Now.Ticks, FileMode.Create);


            Stream readyfileStream = null;
            string readyfilename = string.Empty;


            long totalStreamSize = 0;
            #region Retry to get the FILE STREAM , Maybe SERVER IS BUSY
            int i = 0;
            while (i < 10)
            {
                try
                {
                    // An empty file name and offset 0 ask for the stream from its start. The out
                    // file name is kept and used to resume after a dropped connection.
                    totalStreamSize = _serverProxy.GetReadyFolderRepresentation("", clientSettings.ClientName, 0, clientSettings.ClientStationName, out readyfilename, out readyfileStream);
                    break;
                }
                catch
                {
                    System.Threading.Thread.Sleep(60000 * i);
                    i++;
                }
            }
            #endregion

            // A zero size means nothing was obtained. The worker ends without a result, so
            // bg_result stays null.
            if (totalStreamSize == 0) { tempFile.Close(); return; }
            long bytesDownloaded = 0;

            int bytesRead = 0;
            byte[] bytes = new byte[16384];
            int networkFailAttemps = 0;
            string LOG = "";

            do
            {
                try
                {
                    bytesRead = readyfileStream.Read(bytes, 0, bytes.Length);
                    bytesDownloaded += bytesRead;


                    if (bytesRead > 0)
                    {
                        tempFile.Write(bytes, 0, bytesRead);
                    }

                    int progress = (int)((double)bytesDownloaded / totalStreamSize * 100);

                    LOG = String.Format("Downloading data : {0} %  ( {1} / {2} )", progress, (int)(bytesDownloaded / 1024.0), (int)(totalStreamSize / 1024.0));

                    // Reset after every good read, so the limit of 100 counts consecutive
                    // failures, not the total.
                    networkFailAttemps = 0;
                }
                catch
                {
                    int progress = (int)((double)bytesDownloaded / totalStreamSize * 100);
                    LOG = String.Format("Connection to server is lost, Reconnecting... (Retry {0} / {1}) ", networkFailAttemps, 100);
                    // The counter is compared before it is incremented. Failures 1 to 100 each try
                    // to reconnect, and the 101st in a row ends the download.
                    if (networkFailAttemps++ < 100)
                    {
                        try
                        {
                            _serverProxy.Abort();
                            _serverProxy = null;
                            SetServerProxy();
                            readyfileStream = null;

                            // Seek to the end returns the number of bytes already written. That
                            // number is the resume offset, and it also leaves the write position
                            // at the end for the resumed data.
                            _serverProxy.GetReadyFolderRepresentation(readyfilename, clientSettings.ClientName, tempFile.Seek(0, SeekOrigin.End), clientSettings.ClientStationName, out readyfilename, out readyfileStream);
                        }
                        catch
                        {
                            Thread.Sleep(2000);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            } while (bytesRead > 0 || networkFailAttemps > 0);
            e.Result = tempFile;
        }

        /// <summary>
        /// Runs on the UI thread. A worker error leaves bg_result null. Otherwise the stream is
        /// rewound to the start so that deserialization reads the whole file.
        /// </summary>
        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bg_result = e.Error == null ? (FileStream)e.Result : null;
            if (bg_result != null) bg_result.Position = 0;

        }




        /// <summary>
        /// Serializes each file representation to disk and skips null entries. A failed write is
        /// retried through RetryAfterFailure. If the user cancels that prompt the method returns at
        /// once and the remaining files are not written. An empty array returns immediately.
        /// </summary>
        private void AssignToDownloadManagers(FileRepresentation[] fileRepresentation)
        {
            if (fileRepresentation.Length == 0)
                return;

            foreach (FileRepresentation fileRep in fileRepresentation)
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        if (fileRep != null)
                        {
                            SerializeFileRepresentation(fileRep);
                        }
                        break;
                    }
                    catch
                    {
                        if (!RetryAfterFailure(ref count, "Could not save the list of files to restore (disk full ?).")) return;
                    }

                }
            }
        }

        /// <summary>
        /// Numbers the file before writing it and publishes the running count as the
        /// files-to-restore total. DoEvents keeps the window painting during long folder walks. A
        /// false result from SerializeFileRep becomes an exception so that the caller's retry loop
        /// handles it.
        /// </summary>
        private void SerializeFileRepresentation(FileRepresentation fileRepresentation)
        {
            DownloadManagerController.DisplayProp_FilesToRestore = serCounter = serCounter + 1;
            Application.DoEvents();
            bool IsOkToProceed = DownloadManagerPlus.SerializeFileRep(fileRepresentation, _fileRepSerializationFolder);
            if (!IsOkToProceed)
                throw new Exception("Failed to serialize FileRepresentation");

            return;
        }

        private const string ServerFailedMessage = "Could not get the folder data from the server.\r\nPlease check internet connection and retry\r\nOr cancel to close this restore process.";

        /// <summary>
        /// Counts a failed attempt and waits a second before the next one; after ten failures it asks
        /// whether to retry. Cancel aborts the restore and closes this form, and false is returned.
        /// </summary>
        private bool RetryAfterFailure(ref int count, string message)
        {
            System.Threading.Thread.Sleep(1000);
            // Example: calls 1 to 9 only wait and return true. The 10th call resets the count to 0
            // and shows the prompt, so the user is asked about every ten failures, roughly every
            // ten seconds.
            if (++count < 10)
                return true;
            count = 0;
            if (FormOkCancelMsg.ShowMsg(message, 1, "Retry", "Cancel") == DialogResult.OK)
                return true;
            // Setting the flag first makes the fetch loops that are still running return null,
            // while the managers are reset and the form closes.
            abortClicked = true;
            DownloadManagerController.AbortAndReset();
            DownloadManagerPlus.AbortAndResetManager();
            this.Close();
            return false;
        }
        #endregion





        #region EventHandlers

        /// <summary>
        /// Starts at radTreeNode and moves into the first child for which every checked node either
        /// is that child or is contained in it, as reported by node.Contains. It repeats this until
        /// no child qualifies. Example: with checked nodes c1 and c2 both under A/B, the search
        /// goes from the top to A, then to B. Neither c1 nor c2 contains the other, so B is
        /// returned. With an empty list every child qualifies, and the search follows first
        /// children down to a leaf.
        /// </summary>
        private RadTreeNode GetContainingNode(List<RadTreeNode> treeCheckedNodes, RadTreeNode radTreeNode)
        {
            RadTreeNode retNode = radTreeNode;
            foreach (RadTreeNode node in radTreeNode.Nodes)
            {
                bool containsAllCheckedNodes = true;
                foreach (RadTreeNode Cnode in treeCheckedNodes)
                {
                    if (!node.Contains(Cnode) && Cnode != node)
                    {
                        containsAllCheckedNodes = false;
                        break;
                    }
                }
                if (containsAllCheckedNodes)
                {
                    retNode = GetContainingNode(treeCheckedNodes, node);
                    break;
                }
            }
            return retNode;
        }

        /// <summary>
        /// Raised by DownloadManagerController when the restore ends. Invoke brings the window back
        /// to normal on the UI thread unless disableFormPop is set. After a normal finish the bar
        /// shows 100% and a dialog asks whether to exit or restore more. Exit closes the parent
        /// form and this form. Restore More resets both managers, sets abortClicked and closes only
        /// this form, and FormClosed then shows the parent again.
        /// </summary>
        private void DownloadManagerController_RestoreCompleted()
        {


            try { this.Invoke(new MethodInvoker(() => { if (!disableFormPop) Show(); try { BringToFront(); } catch { }; WindowState = FormWindowState.Normal; })); }
            catch { }

            if (!abortClicked)
            {
                label_ProgressBarPrecents.Text = "100 %";
                dk_SimpleProgressBar1_Total.Value1 = 100;
                YesNoForm myForm = new YesNoForm();
                myForm.LabelText = "Restore completed successfully!\r\nRestore another item or exit ?";
                myForm.HeaderText = "Restore Completed";
                myForm.NoButtonText = "Exit";
                myForm.YesButtonText = "Restore More..";
                myForm.Image = 2;
                // Centers the dialog over this form. Example: this form at (100, 50) with size
                // 1175×760 and a dialog of 400×200 gives (100 + 387, 50 + 280) = (487, 330).
                myForm.Location = new System.Drawing.Point(Location.X + (Size.Width - myForm.Size.Width) / 2, Location.Y + (Size.Height - myForm.Size.Height) / 2);
                myForm.StartPosition = FormStartPosition.Manual;

                BringToFront();
                myForm.BringToFront();
                this.Invoke(new MethodInvoker(() =>
                            {
                                dk_SimpleProgressBar1_Total.Value1 = 100;
                                label_ProgressBarPrecents.Text = "100 %";

                            }));
                myForm.BringToFront();
                AddLine("Restore completed!");
                myForm.ShowDialog();

                if (myForm.Result == DialogResult.No)
                {
                    if (abortClicked)
                        return;
                    this.ParentForm.Hide();
                    ParentForm.Close();
                    this.Close();
                    ParentForm.Hide();
                }
                else
                {
                    //Restore more...
                    DownloadManagerController.AbortAndReset();
                    DownloadManagerPlus.AbortAndResetManager();
                    // Setting the flag stops any fetch loop that is still running before the form
                    // closes.
                    abortClicked = true;

                    this.Close();
                }

            }
            else
                this.Close();

        }

        /// <summary>
        /// Stores the folder and shows the three restore-mode radio buttons, which apply only to
        /// folders.
        /// </summary>
        public void SetFolderRepresentation(FolderRepresentation folderRepresentation)
        {
            this.folderRepresentation = folderRepresentation;
            SetRestoreRadioButtons(folderRepresentation);
        }




        private void SetRestoreRadioButtons(FolderRepresentation folderRepresentation)
        {
            if (folderRepresentation == null)
            {
                radRadioButton_RestoreAllFIles.Hide();
                radRadioButton_RestoreOnlyDeletedFiles.Hide();
                radRadioButton_SkipDeletedFiles.Hide();
            }
            else
            {
                radRadioButton_RestoreAllFIles.Show();
                radRadioButton_RestoreOnlyDeletedFiles.Show();
                radRadioButton_SkipDeletedFiles.Show();
            }
        }

        public void SetFileRepresentation(FileRepresentation fileRepresentation)
        {
            this.fileRepresentation = fileRepresentation;
            SetRestoreRadioButtons(folderRepresentation);
        }

        /// <summary>
        /// Fills the form before the user can act. Controls are disabled, "Latest Version" is added
        /// and selected, and the item path is shown. For a file, "File in Backup :" is shown and
        /// the save location becomes the file's short client path. When the save location is not an
        /// existing directory, the folder chooser opens at once. The controls are enabled again and
        /// inPrepareMode is cleared only at the end.
        /// </summary>
        public void SetPreparingMode(string Sourcetext)
        {
            inPrepareMode = true;

            this.dk_SimpleProgressBar1_Total.BackColor = Color.White;
            this.dk_SimpleProgressBar1_Total.Enabled = true;
            this.buttonCancel.Enabled = false;
            this.buttonStartSuspendResume.Enabled = false;
            this.buttonEditSaveLocation.Enabled = true;
            comboBoxVersion.Enabled = false;
            comboBoxVersion.Items.Add(new RadListDataItem("Latest Version"));
            // This selection happens while inPrepareMode is still true, so the size handler
            // ignores it.
            comboBoxVersion.SelectedIndex = 0;
            textBoxItemContent.Text = Sourcetext;
            if (folderRepresentation != null)
            {
                textBoxItemContent.Text = folderRepresentation.PathOnClient;
                // An empty Sourcetext falls back to the folder's path on the client.
                if (Sourcetext == string.Empty)
                    Sourcetext = folderRepresentation.PathOnClient;
                textBoxItemContent.Text = Sourcetext;
            }
            else
            {
                
                try
                {
                    if (Sourcetext == string.Empty)
                        Sourcetext = fileRepresentation.FullPathOnClient;

                }
                catch
                {

                }

                textBoxSaveLocation.Text = Sourcetext;
                textBoxItemContent.Text = Sourcetext;
                this.labelItemTypeContent.Text = "File in Backup :";
                textBoxSaveLocation.Text = fileRepresentation.ShortPathOnClient;
            }
            buttonEditSaveLocation.Enabled = true;
            // The chooser opens here, before the start button is enabled, so a restore cannot
            // start with a folder that does not exist.
            if (!Directory.Exists(this.textBoxSaveLocation.Text))
            {
                AddLine("Save location was not found, waiting for user choice...");

                buttonEditSaveLocation_Click(null, null);

            }
            this.dk_SimpleProgressBar1_Total.BackColor = BackColor;
            this.buttonStartSuspendResume.Enabled = true;
            
            this.buttonStartSuspendResume.Focus();
            this.buttonCancel.Enabled = true;
            comboBoxVersion.Enabled = true;
            // From here on, every change of version recomputes the shown size.
            inPrepareMode = false;
        }

        /// <summary>
        /// Counts calls from 1 to 51 and then wraps: at 51 the counter is reset to 0 and
        /// incremented to 1.
        /// </summary>
        private void AddLine(string text)
        {
            try
            {
                if (DoEventsCount > 50)
                {
                    DoEventsCount = 0;
                }
                DoEventsCount++;

            }
            catch (Exception)
            {


            }
        }

        int DoEventsCount = 0;
        /// <summary>
        /// Uses decimal thresholds with binary divisors. Example: 1,500,000 falls in the MB branch,
        /// and 1500000 / 1048576 ≈ 1.4305 gives "1.43 MB". 1000 gives "0.98 KB". Gigabytes are
        /// rounded to three decimals.
        /// </summary>
        private string GetSizeString(long size)
        {
            string retSize = null;

            if (size < 1000)
            {
                retSize = size.ToString() + " bytes";
            }
            else if (size < 1000000)
            {
                retSize = Math.Round((size / 1024.0), 2).ToString() + " KB";
            }
            else if (size < 1000000000)
            {
                retSize = Math.Round((size / 1048576.0), 2).ToString() + " MB";
            }
            else
            {
                retSize = Math.Round((size / 1073741824.0), 3).ToString() + " GB";
            }
            return retSize;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Abort();
        }

        /// <summary>
        /// What happens depends on the cancel button's text. "Abort Restore  X", the text it starts
        /// with, asks for confirmation first. "Close", set once the restore process has finished,
        /// resets and closes without asking. Any other text does nothing.
        /// </summary>
        private void Abort()
        {
            if (this.buttonCancel.Text == "Abort Restore  X")
            {
                YesNoForm myForm = new YesNoForm();
                myForm.LabelText = "Do You wish to cancel this restore process ?";
                myForm.HeaderText = "Cancel Restore Process";
                myForm.StartPosition = FormStartPosition.CenterParent;
                myForm.ShowDialog();

                DialogResult dr = myForm.Result;
                if (dr == DialogResult.Yes)
                {
                    // The flag is set before the managers are reset so that polling loops see the
                    // abort first.
                    abortClicked = true;
                    DownloadManagerController.AbortAndReset();
                    DownloadManagerPlus.AbortAndResetManager();
                    this.Close();
                }
            }
            else if (this.buttonCancel.Text == "Close")
            {
                DownloadManagerController.AbortAndReset();
                DownloadManagerPlus.AbortAndResetManager();
                this.Close();
            }
        }

        /// <summary>
        /// Shows a warning when the item path and the save path match, ignoring case and trailing
        /// backslashes. Then it locks the settings controls. Without extracted versions it walks
        /// the folder tree on the UI thread and re-enables the controls afterwards. With versions
        /// it derives a temp folder and a free-space estimate from the save location's drive.
        /// </summary>
        private void buttonSuspendResume()
        {
            if (this.textBoxItemContent.Text.ToLower().TrimEnd('\\') == this.textBoxSaveLocation.Text.ToLower().TrimEnd('\\'))
            {
                YesNoForm myForm = new YesNoForm();
                myForm.LabelText = "You chose to restore to original folder\r\nThis may cause a lose of data, are you sure ?";
                myForm.HeaderText = "Warning!";
                myForm.StartPosition = FormStartPosition.CenterParent;
                myForm.ShowDialog();
                if (myForm.Result == DialogResult.No)
                    return;
            }
            bool RetrieveHeaders = false;
            this.Enabled = false;
            ControlBox = false;
            radGroupBox_RestoreProgress.Enabled = true;
            this.radGroupBox_Restore.Enabled = false;
            this.buttonStartSuspendResume.Enabled = false;
            this.comboBoxVersion.Enabled = false;
            this.buttonEditSaveLocation.Enabled = false;
            radioButtonOverwrite.Enabled = false;
            radioButtonSkip.Enabled = false;
            if (!versionsExtracted)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    GetFilesToDownload(folderRepresentation);
                }));


                if (waitForm != null) waitForm.InvokeClose();
            }
            else
            {
                RetrieveHeaders = true;
            }

            if (RetrieveHeaders)
            {
                List<string> checkedListFolders = new List<string>();
                treeViewManager.GetCheckedList(null, ref checkedListFolders, false);


                bool IsOk = true;

                double percent = 1.5;
                // The estimate reserves one and a half times the item size. Example: 2 GB gives 3
                // GB.
                long freeSizeNeeded = (long)(itemSize * percent);

                string drive = string.Empty;
                try
                {
                    // Takes the letter before the first colon. Example: "D:\Data" has IndexOf(':')
                    // = 1, and Substring(0, 2) gives "D:". Without a colon the start index is -2,
                    // Substring throws, and drive stays empty.
                    drive = this.textBoxSaveLocation.Text.Substring(this.textBoxSaveLocation.Text.IndexOf(':') - 1, 2);
                }
                catch { }

                string tempFolder = string.Empty;
                // An empty or colon-less drive falls back to C:.
                if (!drive.Contains(":"))
                    drive = "C:";
                tempFolder = drive + "\\VALMENO_TMP\\";
                DownloadManagers.Settings.Instance.TempDir = tempFolder;
                DriveInfo td = null;
                try
                {
                    td = new DriveInfo(tempFolder);
                }
                catch
                {
                    FormOkMsg.ShowMsg("Wrong disk:  " + tempFolder + ":", 1, FormStartPosition.CenterScreen);
                    IsOk = false;
                }

                string queueDisk = this.textBoxSaveLocation.Text[0].ToString();
                DriveInfo qd = null;
                try
                {
                    qd = new DriveInfo(queueDisk);
                }
                catch (Exception e1)
                {
                    FormOkMsg.ShowMsg("Wrong disk:  " + tempFolder + ":", 1, FormStartPosition.CenterScreen);
                    IsOk = false;
                }
                if (IsOk)
                {
                    freeSizeNeeded = 0;
                    if (tempFolder == queueDisk)
                    {
                        // The estimate is itemSize plus 1.5 × itemSize in this branch and 1.5 ×
                        // itemSize otherwise. Example: for 2 GB that is 5 GB versus 3 GB.
                        freeSizeNeeded = (long)(itemSize + (itemSize * percent));
                    }
                    else
                    {
                        freeSizeNeeded = (long)(itemSize * percent);
                    }
                    buttonStartSuspendResume.Enabled = false;
                    comboBoxVersion.Enabled = false;
                    buttonEditSaveLocation.Enabled = false;
                    // An index of -1 means no version was listed. The folder is reported as empty
                    // and the form closes.
                    if (comboBoxVersion.SelectedIndex == -1)
                    {
                        try
                        {

                        }
                        catch
                        {

                        }
                        FormOkMsg.ShowMsg("This Folder Appears to be Empty!", 1, FormStartPosition.CenterScreen);
                        Close();
                        return;
                    }

                    // Relies on combo index i matching versions.Values[i].
                    string versionDate = versions.Values[comboBoxVersion.SelectedIndex];
                    bool overWriteFileButtonIsChecked = radioButtonOverwrite.IsChecked;
                    radioButtonOverwrite.Enabled = false;
                    radioButtonSkip.Enabled = false;
                    base.BringToFront();
                }
            }
            else
            {
                this.buttonStartSuspendResume.Text = "Begin Restore >>>";
                this.buttonStartSuspendResume.Enabled = true;
                this.comboBoxVersion.Enabled = true;
                this.buttonEditSaveLocation.Enabled = true;
                this.radioButtonOverwrite.Enabled = true;
                radioButtonSkip.Enabled = true;
            }
            this.Enabled = true;
            ControlBox = true;

            BringToFront();
        }



        private void DecryptQueueWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        /// <summary>
        /// Creates a Telerik waiting bar with the same position and size as the total progress bar
        /// and starts its animation.
        /// </summary>
        private void progressBarworker_DoWork(object sender, DoWorkEventArgs e)
        {
            Telerik.WinControls.UI.RadWaitingBar wb = new RadWaitingBar();

            wb.Location = this.dk_SimpleProgressBar1_Total.Location;
            wb.Size = this.dk_SimpleProgressBar1_Total.Size;
            wb.ThemeName = "Office2007Black";
            wb.WaitingSpeed = 50;

            wb.Show();
            wb.BringToFront();
            wb.StartWaiting();
        }


        /// <summary>
        /// Subscribes to the tree manager's progress text, creates a hidden waiting form and pumps
        /// messages for 3 seconds (30 × 100 ms). It then hands the calling thread to
        /// Application.Run, which blocks until the waiting form closes. The parameter is unused by
        /// the body, which fits a ParameterizedThreadStart signature.
        /// </summary>
        private void ShowWaitingForm(object parent)
        {
            treeViewManager.ProgressTextChanged += new EventHandler(treeViewManager_ProgressTextChanged);
            waitForm = new WaitingForm();
            waitForm.lableText = "Downloading Restore Tree Information...";
            waitForm.X = Location.X;
            waitForm.Y = Location.Y;
            waitForm.Parent = this;

            waitForm.Enabled = true;
            waitForm.StartPosition = FormStartPosition.CenterParent;

            waitForm.Hide();
            for (int i = 0; i < 30; i++)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
            try
            {
                Application.Run(waitForm);
            }
            catch { }
        }

        /// <summary>
        /// The first argument is either a ProgressChangedEventArgs, which carries the text in
        /// UserState and a percentage, or a plain string that replaces the label. waitForm must
        /// already exist when this fires.
        /// </summary>
        void treeViewManager_ProgressTextChanged(object data, EventArgs e)
        {
            System.ComponentModel.ProgressChangedEventArgs eventArgs = data as System.ComponentModel.ProgressChangedEventArgs;
            if (eventArgs != null)
            {
                waitForm.ReportProgress((string)eventArgs.UserState, eventArgs.ProgressPercentage);
                
            }
            else
                waitForm.lableText = (string)data;
        }

        /// <summary>
        /// First expands every checked node that has a Tag, across all levels, stopping at the
        /// first failure. Failures are counted, and past retryAttemptsLimit the user chooses
        /// between OK, which retries, and Cancel, which gives up. On success it takes RootNode's
        /// representation and fills the combo box with its backup dates, selecting the newest. It
        /// returns false if expansion failed, the folder has no versions or the file fetch was
        /// aborted.
        /// </summary>
        private bool ExpandFoldersAndExtractVersion()
        {
            StartWaitingForm();
            bool retVal = false;
            int count = 0;
            AddLine("Retrieving folders/files headers... (this may take some time)");

            bool tryAgain = true;
            while (tryAgain)
            {
                foreach (RadTreeNode node in treeNodes)
                {
                    if (node.Tag == null)
                        continue;

                    // BeginEdit and EndEdit bracket each expansion on the tree view.
                    treeView.BeginEdit();
                    retVal = treeViewManager.ExpandTreeViewNodeAllLevels(node, this);

                    treeView.EndEdit();
                    if (!retVal)
                        break;
                }
                if (!retVal)
                {
                    count++;
                    if (count > retryAttemptsLimit)
                    {
                        AddLine("Expanding folders failed.");
                        DialogResult dr = FormOkCancelMsg.ShowMsg("Could not expand folders tree." + Environment.NewLine + "Please check your internet connection.", 3, "Ok", "Cancel");

                        if (dr == DialogResult.OK)
                        {
                            count = 0;
                            retVal = false;
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            retVal = false;
                            tryAgain = false;
                        }
                    }
                    else
                    {
                        AddLine("Expanding folders tree failed for " + count + " times, trying again in " + retryAttemptsTimeout + " seconds...");
                        TimerCallback ticker = new TimerCallback(TimerResume);
                        int timeSpan = retryAttemptsTimeout * 1000;
                        // One-shot timer: with a period of Infinite, TimerResume runs once after
                        // retryAttemptsTimeout × 1000 ms, which is 5000 ms with the constructor's
                        // values.
                        System.Threading.Timer mytimer = new System.Threading.Timer(ticker, null, timeSpan, System.Threading.Timeout.Infinite);
                    }
                }
                else
                {
                    tryAgain = false;
                }
            }

            if (retVal)
            {
                if (RootNode.Tag is FolderRepresentation)
                {
                    SetFolderRepresentation((FolderRepresentation)RootNode.Tag);
                }
                else
                {
                    SetFileRepresentation((FileRepresentation)RootNode.Tag);
                }
                comboBoxVersion.Items.Clear();
                if (folderRepresentation != null)
                {
                    // Versions are computed only when the cached result is empty, so a second
                    // extraction reuses them.
                    if (folderRepresentation.GetVersionsResult.Count == 0)
                        folderRepresentation.GetVersions();
                    versions = folderRepresentation.GetVersionsResult;
                    // Limits the list to VersionsPerFile entries before the combo box is filled.
                    versions = this.FilterVersionsByVersionsPerFile(versions, folderRepresentation.VersionsPerFile);
                    for (int i = 0; i < versions.Count; i++)
                    {
                        // In .NET custom formats "/" is replaced by the current culture's date
                        // separator, so the item text may show dots or dashes.
                        string temp = versions.Keys[i].ToString("yyyy/MM/dd HH:mm");

                        comboBoxVersion.Items.Add(new RadListDataItem(temp));
                    }
                    // With no versions there is nothing to restore. The message is shown and the
                    // form closes before a selection is attempted.
                    if (versions.Count == 0)
                    {
                        try
                        {

                        }
                        catch
                        {

                        }
                        FormOkMsg.ShowMsg("This Folder Appears to be Empty!", 1, FormStartPosition.CenterScreen);
                        Close();
                        return false;
                    }
                    try
                    {
                        // SortedList keeps dates in ascending order, so the last index is the
                        // newest backup.
                        comboBoxVersion.SelectedIndex = versions.Count - 1;

                    }
                    catch
                    {

                    }
                }
                else
                {
                    // A file whose FileParts is null was loaded only as a header, so its full
                    // representation is fetched from the server first.
                    if (fileRepresentation.FileParts == null)
                        fileRepresentation = GetFileRepresentationFromServer(fileRepresentation.FullPathOnServer,fileRepresentation.Name);
                    if (fileRepresentation == null)
                        return false;
                    versions = fileRepresentation.GetVersions();
                    for (int i = 0; i < versions.Count; i++)
                    {
                        string temp = versions.Keys[i].ToString("yyyy/MM/dd HH:mm");

                        comboBoxVersion.Items.Add(new RadListDataItem(temp));
                    }
                    comboBoxVersion.SelectedIndex = versions.Count - 1;
                }
                versionsExtracted = true;

            }
            try
            {
                waitForm.InvokeClose();
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Returns the input unchanged when it has no more than VersionsPerFile entries. Otherwise
        /// it keeps the earliest date of each distinct value, then the latest VersionsPerFile of
        /// those, in ascending order. Example: dates t1 to t5 with values a, a, b, c, c and a limit
        /// of 2 give {t1: a, t3: b, t4: c}. Reversed and cut to two, that yields {t3: b, t4: c}. A
        /// limit of 0 on a non-empty list returns an empty list.
        /// </summary>
        private SortedList<DateTime, string> FilterVersionsByVersionsPerFile(SortedList<DateTime, string> versions, int VersionsPerFile)
        {
            SortedList<DateTime, string> newFilesVersions = new SortedList<DateTime, string>();
            SortedList<DateTime, string> retValues = new SortedList<DateTime, string>();
            if (!(versions.Count > VersionsPerFile))
            {
                return versions;
            }
            foreach (KeyValuePair<DateTime, string> kp in versions)
            {
                if (!(newFilesVersions.ContainsValue(kp.Value)))
                    newFilesVersions.Add(kp.Key, kp.Value);
            }
            // Reverse from LINQ walks the list from the newest date, so Take keeps the most recent
            // distinct versions.
            var values = newFilesVersions.Reverse().Take(VersionsPerFile).ToArray();
            foreach (KeyValuePair<DateTime, string> kp in values)
            {
                retValues.Add(kp.Key, kp.Value);
            }
            return retValues;
        }

        /// <summary>
        /// Opens the folder chooser at the current save location and normalizes the result to
        /// exactly one trailing backslash. Example: "D:\Data" becomes "D:\Data\", and "D:\Data\\"
        /// becomes "D:\Data\". It then sets isSaveLocationReal by exact string comparison with the
        /// item's path on the client.
        /// </summary>
        private void EditSaveLocation_Click()
        {
            SelectDestinationFolderForm fbd = new SelectDestinationFolderForm();

            fbd.SelectedPath = this.textBoxSaveLocation.Text;
            fbd.StartPosition = FormStartPosition.CenterScreen;
            fbd.BringToFront();
            fbd.ShowDialog();

            fbd.SelectedPath = fbd.SelectedPath.TrimEnd('\\') + @"\";
            this.textBoxSaveLocation.Text = fbd.SelectedPath;


            string filePathToCompare = null;
            if (this.folderRepresentation != null)
            {
                filePathToCompare = this.folderRepresentation.PathOnClient;
            }
            else
            {
                filePathToCompare = this.fileRepresentation.ShortPathOnClient;
            }
            if (this.textBoxSaveLocation.Text == filePathToCompare)
            {
                isSaveLocationReal = true;
            }
            else
            {
                isSaveLocationReal = false;
            }

                AddLine("Save location updated.");
        }
        #endregion

        /// <summary>
        /// Recomputes the size of the selected version. For a folder the size covers only the
        /// folders checked in the tree; for a file it is the file's size in that version. The
        /// result is shown through GetSizeString. It does nothing in prepare mode or with no
        /// selection. Any exception is swallowed and the label keeps its previous text, for example
        /// when versions has not been loaded yet.
        /// </summary>
        private void comboBoxVersion_SelectedIndexChanged()
        {

            try
            {
                if (!inPrepareMode)
                {
                    if (folderRepresentation != null)
                    {
                        if (comboBoxVersion.SelectedIndex < 0)
                            return;
                        List<string> checkedListFolders = new List<string>();


                        treeViewManager.GetCheckedList(null, ref checkedListFolders, false);
                        this.itemSize = folderRepresentation.GetSize(versions.Values[comboBoxVersion.SelectedIndex], checkedListFolders);
                    }
                    else
                    {
                        if (comboBoxVersion.SelectedIndex < 0)
                            return;
                        this.itemSize = fileRepresentation.GetSize(versions.Values[comboBoxVersion.SelectedIndex]);

                    }
                    this.labelItemSizeContent.Text = GetSizeString(this.itemSize);
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Switches the form to restore-to-date mode. On the first click it confirms with the user,
        /// shows the waiting form, disables this form and queues ExpandFoldersAndExtractVersion on
        /// the UI thread with BeginInvoke. It then pumps DoEvents every 100 ms, which is what runs
        /// the queued call, until the flag clears.
        /// </summary>
        private void comboBoxVersion_MouseClick(object sender, MouseEventArgs e)
        {
            radRadioButton_restoreToDate.IsChecked = true;
            if (!versionsExtracted)
            {
                if (!CheckIfOk("Extracting backup dates takes a long time, Continue ?"))
                    return;
                if (waitForm == null || waitForm.IsDisposed) waitForm = new WaitingForm();
                waitForm.lableText = "Extracting Versions Information...";
                waitForm.Invoke(new MethodInvoker(() => { waitForm.Show(); waitForm.BringToFront(); }));
                this.Enabled = false;
                bool extracting = true;
                this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            // The finally clears the flag even when extraction
                                            // throws, so the pumping loop always ends.
                                            try { ExpandFoldersAndExtractVersion(); }
                                            finally { extracting = false; }
                                        }));

                while (extracting)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                waitForm.Hide();
                if (waitForm != null) waitForm.InvokeClose();
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the dictionary into a SortedList, so that callers walk versions from the oldest
        /// date to the newest.
        /// </summary>
        private SortedList<DateTime, string> GetSortedList(Dictionary<DateTime, string> dictionary)
        {
            SortedList<DateTime, string> sortedList = new SortedList<DateTime, string>();



            foreach (KeyValuePair<DateTime, string> kp in dictionary.OrderBy(o => o.Key))
            {
                sortedList.Add(kp.Key, kp.Value);
            }

            return sortedList;
        }

        /// <summary>
        /// Shows a modal yes/no dialog centered over this form the same way as the completion
        /// dialog. Returns true only for Yes.
        /// </summary>
        private bool CheckIfOk(string question)
        {
            YesNoForm myForm = new YesNoForm();
            myForm.LabelText = question;
            myForm.HeaderText = "Are you sure?";
            myForm.NoButtonText = "No";
            myForm.YesButtonText = "Yes";
            myForm.Image = 2;
            myForm.Location = new System.Drawing.Point(Location.X + (Size.Width - myForm.Size.Width) / 2, Location.Y + (Size.Height - myForm.Size.Height) / 2);
            myForm.StartPosition = FormStartPosition.Manual;
            BringToFront();
            myForm.BringToFront();
            myForm.ShowDialog();

            if (myForm.Result == DialogResult.Yes)
                return true;
            else
                return false;
        }
        private void bg_DoWork()
        {
        }

        #region UI Handling
        /// <summary>
        /// Brings the parent window back whenever this form closes, whether after an abort, Restore
        /// More or the close button.
        /// </summary>
        private void DownloadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ParentForm.Show();
        }

        /// <summary>
        /// Resets the save location to the item's original client path, but only when that path
        /// exists on this machine.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            string path = null;
            if (this.folderRepresentation != null)
            {
                path = this.folderRepresentation.PathOnClient;
            }
            else
            {
                path = this.fileRepresentation.ShortPathOnClient;
            }
            if (!Directory.Exists(path))
            {
                FormOkMsg.ShowMsg("Can not use default path, item path does not exist on this machine.", 1, FormStartPosition.CenterScreen);
            }
            else
            {
                this.textBoxSaveLocation.Text = path;
                isSaveLocationReal = true;
            }
        }

        private void TimerResume(object state)
        {
        }

        /// <summary>
        /// Dispatches on the type of UserState. It writes status lines, counts failures against
        /// retryAttemptsLimit and keeps the remaining-time estimate. A null event or a null
        /// UserState is ignored.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e == null || e.UserState == null)
                return;
            int percent = 0;

            if (percent > 100)
                percent = 100;
            int count = 0;

            if (e.UserState is CreateTempDirectoryStartedEventArgs)
            {
                this.BringToFront();
                count = 0;
            }
            else if (e.UserState is CreateTempDirectoryFinishedEventArgs)
            {

                AddLine("Temporary folders created.");
            }
            else if (e.UserState is CreateTempDirectoryFailedEventArgs)
            {
                count = count + 1;
                if (count > retryAttemptsLimit)
                {
                    AddLine("Creating temporary folders failed.");
                    DialogResult dr = FormOkCancelMsg.ShowMsg("Could not create temporary folders (disk full ?).", 2, "Retry", "Cancel");
                    if (dr == DialogResult.OK)
                    {
                        count = 0;
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        this.Close();
                    }
                }
                else
                {
                    AddLine("Creating temporary folders failed for " + count + " times, trying again in " + retryAttemptsTimeout + " seconds...");
                    TimerCallback ticker = new TimerCallback(TimerResume);
                    int timeSpan = retryAttemptsTimeout * 1000;
                    System.Threading.Timer mytimer = new System.Threading.Timer(ticker, null, timeSpan, System.Threading.Timeout.Infinite);
                }
            }
            else if (e.UserState is DeleteTempDirectoryStartedEventArgs)
            {

                AddLine("Deleting temporary folders...");
            }
            else if (e.UserState is DeleteTempDirectoryFinishedEventArgs)
            {

                AddLine("Download completed, Please wait for Decrypt to complete..");
            }
            else if (e.UserState is DeleteTempDirectoryFailedEventArgs)
            {

                AddLine("Deleting temporary folders failed.");
                DialogResult dr = FormOkCancelMsg.ShowMsg("Could not delete temporary folders." + Environment.NewLine + "(this is not critical, once application ends, You may delete Temp folder)", 3, "Ok", "Cancel");
            }
            else if (e.UserState is MoveToSaveLocationStartedEventArgs)
            {

                AddLine("Moving restored files to save location...");
                count = 0;
            }
            else if (e.UserState is MoveToSaveLocationFinishedEventArgs)
            {

                AddLine("Restored files moved to save location.");
                dk_SimpleProgressBar1_Total.Value1 = 100;
            }
            else if (e.UserState is MoveToSaveLocationFailedEventArgs)
            {
                count = count + 1;
                if (count > retryAttemptsLimit)
                {
                    AddLine("Moving files to save location failed.");
                    DialogResult dr = FormOkCancelMsg.ShowMsg("Could not move files to save location (disk full ?).", 2, "Retry", "Cancel");
                    if (dr == DialogResult.OK)
                    {
                        count = 0;
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        this.Close();
                    }
                }
                else
                {
                    AddLine("Moving files to save location failed " + count + " times, trying again in " + retryAttemptsTimeout + " seconds...");
                    TimerCallback ticker = new TimerCallback(TimerResume);
                    int timeSpan = retryAttemptsTimeout * 1000;
                    System.Threading.Timer mytimer = new System.Threading.Timer(ticker, null, timeSpan, System.Threading.Timeout.Infinite);
                }
            }
            else if (e.UserState is PreparePlanStartedEventArgs)
            {

                AddLine("Preparing process plan...");
                count = 0;
            }
            else if (e.UserState is PreparePlanFinishedEventArgs)
            {

                AddLine("Plan Prepared.");
            }
            else if (e.UserState is PreparePlanFailedEventArgs)
            {
                count = count + 1;
                if (count > retryAttemptsLimit)
                {
                    AddLine("Preparing process plan failed.");
                    DialogResult dr = FormOkCancelMsg.ShowMsg("Could not prepare process plan.", 2, "Retry", "Cancel");
                    if (dr == DialogResult.OK)
                    {
                        count = 0;
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        this.Close();
                    }
                }
                else
                {
                    AddLine("Preparing process plan failed " + count + " times, trying again in " + retryAttemptsTimeout + " seconds...");
                    TimerCallback ticker = new TimerCallback(TimerResume);
                    int timeSpan = retryAttemptsTimeout * 1000;
                    System.Threading.Timer mytimer = new System.Threading.Timer(ticker, null, timeSpan, System.Threading.Timeout.Infinite);
                }
            }
            else if (e.UserState is RestoreProcessStartedEventArgs)
            {

                this.lastCheck = DateTime.Now;
                this.dk_SimpleProgressBar1_Total.BackColor = Color.White;
                this.dk_SimpleProgressBar1_Total.Enabled = true;
                count = 0;
            }
            else if (e.UserState is RestoreProcessFinishedEventArgs)
            {


                AddLine("Restore process finished.");
                this.buttonStartSuspendResume.Text = "Begin Restore >>>";
                this.buttonStartSuspendResume.Enabled = false;
                // After the process finishes, the cancel button reads "Close", which makes Abort
                // close without asking.
                this.buttonCancel.Text = "Close";
            }
            else if (e.UserState is RestoreProcessFailedEventArgs)
            {
                count = count + 1;
                if (count > retryAttemptsLimit)
                {
                    AddLine("Restore process failed.");
                    DialogResult dr = FormOkCancelMsg.ShowMsg("Could not complete restore process." + Environment.NewLine + "Please check internet connection and retry" + Environment.NewLine + "Or cancel to close this restore process.", 4, "Retry", "Cancel");
                    if (dr == DialogResult.OK)
                    {
                        count = 0;
                    }
                    else if (dr == DialogResult.Cancel)
                    {
                        this.Close();
                    }
                }
                else
                {
                    AddLine("Restore process failed for " + count + " times, trying again in " + retryAttemptsTimeout + " seconds...");
                    TimerCallback ticker = new TimerCallback(TimerResume);
                    int timeSpan = retryAttemptsTimeout * 1000;
                    System.Threading.Timer mytimer = new System.Threading.Timer(ticker, null, timeSpan, System.Threading.Timeout.Infinite);
                }
            }
            else if (e.UserState is DirectoryProcessStartedEventArgs)
            {
                DirectoryProcessStartedEventArgs evArgs = (DirectoryProcessStartedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;


            }
            else if (e.UserState is DirectoryProcessFinishedEventArgs)
            {
                DirectoryProcessFinishedEventArgs evArgs = (DirectoryProcessFinishedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;



            }
            else if (e.UserState is FileProcessStartedEventArgs)
            {
                FileProcessStartedEventArgs evArgs = (FileProcessStartedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;


            }
            else if (e.UserState is FileProcessFinishedEventArgs)
            {
                currentCheck = DateTime.Now;
                FileProcessFinishedEventArgs evArgs = (FileProcessFinishedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;

                // CompareTo returns -1 when the pause began before it ended, meaning a pause has
                // completed. Its length is added once, and then begin is set equal to end so that
                // the same pause is not counted again.
                if (suspendBegin.CompareTo(suspendEnd) == -1)
                {
                    suspensionTime = new TimeSpan(suspensionTime.Ticks + suspendEnd.Subtract(suspendBegin).Ticks);
                    suspendBegin = suspendEnd;
                }

                // Elapsed time runs from RestoreProcessStarted to now, minus paused time. Progress
                // is scaled by 0.99, and remaining time = elapsed / progress × (1 − progress).
                // Example: 500 of 1000 bytes gives 0.495, and 100 s elapsed gives 100 / 0.495 ×
                // 0.505 ≈ 102 s.
                accumulatedTime = new TimeSpan((currentCheck.Subtract(lastCheck).Ticks) - suspensionTime.Ticks);
                double progress = (double)sizeDownloaded / itemSize * 0.99;


                long timeDouble = (long)((accumulatedTime.Ticks / progress) * (1 - progress));

                remainingTime = new TimeSpan(timeDouble);




            }
            else if (e.UserState is FilePartProcessStartedEventArgs)
            {
                FilePartProcessStartedEventArgs evArgs = (FilePartProcessStartedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;
                AddLine("Downloading file part: " + planItem.FullPathOnServer + "...");

                // The part name must contain ".S"; otherwise LastIndexOf returns -1 and Remove
                // throws.
                string partname = planItem.Name.Remove(planItem.Name.LastIndexOf(".S"));

            }
            else if (e.UserState is FilePartProcessFinishedEventArgs)
            {
                FilePartProcessFinishedEventArgs evArgs = (FilePartProcessFinishedEventArgs)e.UserState;
                RestoreSystem.DataObjects.PlanItem planItem = evArgs.PlanItem;
                AddLine("File part " + planItem.FullPathOnServer + " downloaded.");

                // New parts add to the downloaded size. Skipped parts add to both the skipped and
                // the downloaded size, so progress still moves past them.
                if (planItem.Status == PlanItemStatus.New)
                    this.sizeDownloaded += planItem.Size;

                if (planItem.Status == PlanItemStatus.Skipped)
                {
                    sizeSkipped += planItem.Size;
                    sizeDownloaded += planItem.Size;
                }
                else
                {

                }

                // Scaled to 99 so that 100 is reached only on completion. Example: 250 of 1000
                // bytes gives 24.
                percent = (int)((double)sizeDownloaded / itemSize * 99);

            }
            // Throttles by time: the timestamp moves only when at least one second has passed
            // since the last one.
            if ((DateTime.Now - lastProgressChangeTime).TotalSeconds < 1)
                return;
            lastProgressChangeTime = DateTime.Now;
        }
        DateTime lastProgressChangeTime = DateTime.Now;
        #endregion


        /// <summary>
        /// VisibleChanged is subscribed here, not in the designer, so it starts only after the form
        /// first loads.
        /// </summary>
        private void DownloadForm_Load(object sender, EventArgs e)
        {
            VisibleChanged += new EventHandler(DownloadForm_VisibleChanged);
        }

        /// <summary>
        /// A minimized form is hidden to the tray with a balloon tip. Returning to Normal shows it
        /// again.
        /// </summary>
        private void DownloadForm_VisibleChanged(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                mynotifyicon.Visible = true;
                mynotifyicon.BalloonTipText = "Click Here to Show Restore Client Back";
                mynotifyicon.ShowBalloonTip(500);
                this.Hide();
            }

            else if (FormWindowState.Normal == this.WindowState)
            {
                this.Show();
            }
        }

        /// <summary>
        /// The button's text says whether this is a pause or a resume. The two timestamps feed the
        /// pause bookkeeping in the progress handler.
        /// </summary>
        private void Pause_Click(object sender, EventArgs e)
        {
            if (((DK_Button)sender).Text == "Pause")
            {
                suspendBegin = DateTime.Now;
                AddLine("Process paused.");
            }
            else if (((DK_Button)sender).Text == "Resume")
            {
                suspendEnd = DateTime.Now;
                AddLine("Process resumed.");
            }
        }
        /// <summary>
        /// When true, completion and tray clicks restore the window state without calling Show.
        /// </summary>
        bool disableFormPop = false;
        /// <summary>
        /// Deferred with BeginInvoke so WindowState is read after the resize has been handled.
        /// Minimizing shows the tray balloon and hides the waiting form; returning to Normal shows
        /// the waiting form again.
        /// </summary>
        private void DownloadForm_Resize(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() => {
                if (FormWindowState.Minimized == this.WindowState)
                {
                    try
                    {
                        
                        mynotifyicon.Visible = true;
                        mynotifyicon.BalloonTipText = "Restore Client is Minimized To Tray\r\nDouble Click Here To Maximize Back..";
                        mynotifyicon.BalloonTipTitle = "Restore Client";
                        mynotifyicon.BalloonTipIcon = ToolTipIcon.Info;
                        mynotifyicon.ShowBalloonTip(500);
                        WindowState = FormWindowState.Minimized;
                        if (waitForm != null) waitForm.Invoke(new MethodInvoker(() => { waitForm.Hide(); }));
                    }
                    catch
                    {
                    }

                }

                else if (FormWindowState.Normal == this.WindowState)
                {
                    WindowState = FormWindowState.Normal;
                    try
                    {
                        if (waitForm != null) waitForm.Invoke(new MethodInvoker(() => { waitForm.Show(); waitForm.BringToFront(); }));
                    }
                    catch { }
                }

            }));
        }

        /// <summary>
        /// Shows the form and the waiting form again from the tray. Errors, including a null
        /// waitForm, are swallowed, and WindowState is still set to Normal because that assignment
        /// comes after the try.
        /// </summary>
        private void mynotifyicon_DoubleClick(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() => { if (!disableFormPop) Show();try { BringToFront();waitForm.BeginInvoke(new MethodInvoker(() => { waitForm.Show(); waitForm.BringToFront(); })); } catch { } WindowState = FormWindowState.Normal; }));
        }

        private void radGroupBox4_Click(object sender, EventArgs e)
        {

        }

        private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The designer wires both MouseDoubleClick and MouseUp to this handler, so releasing a
        /// single click on the tray icon also restores the window.
        /// </summary>
        private void mynotifyicon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            mynotifyicon_DoubleClick(null, null);

        }

        private void comboBoxVersion_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            comboBoxVersion_SelectedIndexChanged();
        }

        private void dK_Button1_Load(object sender, EventArgs e)
        {

        }


        private void buttonEditSaveLocation_Click(object sender, EventArgs e)
        {
            EditSaveLocation_Click();
        }


        private void buttonStartSuspendResume_Click(object sender, EventArgs e)
        {
            StartRestore();
        }

        /// <summary>
        /// Order matters. The managers and loader threads start first, so files are restored while
        /// the list is still being built. Each checked node is then fetched again from the server:
        /// folders are walked depth first and files are serialized, while "[...]" placeholders are
        /// skipped. NoMoreFilesFlag finally tells the managers, and the progress label, that the
        /// list is complete. An abort stops the walk between nodes.
        /// </summary>
        private void StartRestore()
        {
            if (!StartDownloadManagerProcess())
                return;



            foreach (RadTreeNode node in this.treeNodes)
            {
                if (abortClicked) return;
                if (node.Name == "[...]")
                {
                    continue;
                }
                else if (node.Tag is FolderRepresentation)
                {
                    FolderRepresentation folderRep = (FolderRepresentation)node.Tag;
                    folderRep = this.GetFolderRepresentationFromServer(folderRep.PathOnServer);
                    GetFilesToDownload(folderRep);
                }
                else if (node.Tag is FileRepresentation)
                {
                    FileRepresentation fileRep = (FileRepresentation)node.Tag;
                    fileRep = this.GetFileRepresentationFromServer(fileRep.FullPathOnServer, fileRep.Name);
                    this.SerializeFileRepresentation(fileRep);
                }


            }
            DownloadManagerPlus.NoMoreFilesFlag = true;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Copies the client identity, keys and server address into the global Settings. The
        /// restore path is the save location, and the temp folder goes on that location's drive
        /// root. Example: "D:\Data\" has the root "D:\". The serialization folder is chosen after
        /// TempDir is set so that it falls under it on a first run. With no mode button checked,
        /// the previous RestoreFiles and RestoreDeletedFiles values stay as they were.
        /// </summary>
        private bool StartDownloadManagerProcess()
        {
            DownloadManagers.Settings.Instance.ClientName = _clientSettings.ClientName;
            DownloadManagers.Settings.Instance.EncKey = _clientSettings.EncriptionKey;
            DownloadManagers.Settings.Instance.EncPass = _clientSettings.EncriptionPassword;
            DownloadManagers.Settings.Instance.StationName = _clientSettings.ClientStationName;
            DownloadManagers.Settings.Instance.RestorePath = this.textBoxSaveLocation.Text;
            DownloadManagers.Settings.Instance.TempDir = new DirectoryInfo(this.textBoxSaveLocation.Text).Root + @"VALMENO_TEMP\";
            SetSerializationPath();
            DownloadManagers.Settings.Instance.ServerAddress = _clientSettings.ServerAddress;

            // All files sets both flags; only deleted files sets RestoreFiles to false; skipping
            // deleted files sets RestoreDeletedFiles to false.
            if (radRadioButton_RestoreAllFIles.IsChecked)
            {
                Settings.Instance.RestoreDeletedFiles = true;
                Settings.Instance.RestoreFiles = true;
            }
            else if (radRadioButton_RestoreOnlyDeletedFiles.IsChecked)
            {
                Settings.Instance.RestoreDeletedFiles = true;
                Settings.Instance.RestoreFiles = false;
            }
            else if (radRadioButton_SkipDeletedFiles.IsChecked)
            {
                Settings.Instance.RestoreDeletedFiles = false;
                Settings.Instance.RestoreFiles = true;
            }

            return StartNewDownloadProcess();
        }
       


        private bool StartNewDownloadProcess()
        {
            return StartRestoringThreads();
        }

        private void dK_Button1_Click_1(object sender, EventArgs e)
        {
            Pause_Click(sender, e);
        }

        private void AbortRestore_Click(object sender, EventArgs e)
        {
            Abort();
        }

        #region gooey

        private void dK_CloseForm1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Minimizing triggers DownloadForm_Resize, which moves the form to the tray.
        /// </summary>
        private void dK_MinimizeForm1_Click(object sender, EventArgs e)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch { }
        }
        Point lastPoint;

        /// <summary>
        /// Records the press point relative to the form. The move handler shifts the borderless
        /// form by the pointer's offset from that point.
        /// </summary>
        private void DownloadForm_MouseDown(object sender, MouseEventArgs e)
        {
            lastPoint = new Point(e.X, e.Y);
            this.TopMost = false;
        }

        private void DownloadForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Example: pressed at (10, 10) and moved to (15, 12) with the left button down,
                // the form moves 5 right and 2 down.
                this.Left += e.X - lastPoint.X;
                this.Top += e.Y - lastPoint.Y;
            }
        }

        private void buttonStartSuspendResume_Load(object sender, EventArgs e)
        {

        }
        #endregion


        private int filesToRestore { get; set; }
        private int filesRestored { get; set; }

        /// <summary>
        /// Resets the static manager state, then confirms with the user and locks the UI. If the
        /// user declines the original-folder warning, false is returned and no thread is started.
        /// Otherwise the loader threads start before the download managers, and true is returned.
        /// </summary>
        private bool StartRestoringThreads()
        {
            ResetDownloadManagerStaticObjects();
            if (!SetStartRestoreGFX())
                return false;
            StartDeserializerThread();
            StartDownloadManagers();
            return true;
        }

        /// <summary>
        /// Clears state left over from an earlier run before StartManager, because the managers are
        /// static and shared across forms.
        /// </summary>
        private void ResetDownloadManagerStaticObjects()
        {
            DownloadManagerController.AbortAndReset();
            DownloadManagerPlus.AbortAndResetManager();
            DownloadManagerPlus.StartManager();
        }

        /// <summary>
        /// The restore date is picked before the managers are set up. The overwrite choice comes
        /// from the radio button. The display and completion events are subscribed so that the
        /// labels follow the restore.
        /// </summary>
        private void StartDownloadManagers()
        {

            string restoreDate = PickRestoreDate();

            DownloadManagerController.OverWriteFiles = radioButtonOverwrite.IsChecked;
            DownloadManagerController.SetupDownloadManagers(DownloadManagers.Settings.Instance.RestorePath, restoreDate);
            DownloadManagerController.DisplayProp_FilesToRestoreUpdated += new DownloadManagerController.DisplayProp_FilesToRestoreHandler(DownloadManagerController_DisplayProp_FilesToRestoreUpdated);
            DownloadManagerController.DisplayProp_FilesRestoredUpdated += new DownloadManagerController.DisplayProp_FilesRestoredHandler(DownloadManagerController_DisplayProp_FilesRestoredUpdated);
            DownloadManagerController.DisplayProp_TotalDownloadedUpdated += new DownloadManagerController.DisplayProp_TotalDownloadedHandler(DownloadManagerController_DisplayProp_TotalDownloadedUpdated);
            DownloadManagerController.DisplayProp_TotalRestoredUpdated += new DownloadManagerController.DisplayProp_TotalRestoredHandler(DownloadManagerController_DisplayProp_TotalRestoredUpdated);
            DownloadManagerController.DisplayProp_TotalSkippedUpdated += new DownloadManagerController.DisplayProp_TotalSkippedHandler(DownloadManagerController_DisplayProp_TotalSkippedUpdated);

            DownloadManagerController.RestoreCompletedEvent += new DownloadManagerController.RestoreCompletedEventHandler(DownloadManagerController_RestoreCompleted);
        }

        /// <summary>
        /// Returns the version string to restore to. The literal ".VFFF" is returned when neither
        /// date mode is checked or a lookup fails. In restore-to-date mode it returns the selected
        /// combo version. In nearest-date mode it asks the server for the versions of each checked
        /// path and returns the first one on the calendar's focused day. Failing that, it returns
        /// the latest version not after that day; if every version is later it returns the earliest
        /// one.
        /// </summary>
        private string PickRestoreDate()
        {
            StartWaitingForm();
            string retValue = ".VFFF";

            if (radRadioButton_restoreToDate.IsChecked)
            {
                try
                {
                    retValue = versions.Values[comboBoxVersion.SelectedIndex];
                        
                }
                catch
                {
                }

            }
            else if (radRadioButton_AsCloseAsPossible.IsChecked)
            {
                Dictionary<DateTime, string> allVersions = new Dictionary<DateTime, string>();
                while (true)
                {
                    try
                    {

                        if (_serverProxy == null) 
                            SetServerProxy();

                        var pickedDate = this.radCalendar_AsCloseAsPossiblePicker.FocusedDate;

                        foreach (RadTreeNode node in this.treeNodes)
                        {
                            if (node.Tag == null)
                                continue;

                            if (node.Name == "[...]")
                            {
                                continue;
                            }
                            else if (node.Tag is FileRepresentation)
                            {

                                FileRepresentation fileRep = (FileRepresentation)node.Tag;
                                int retry = 0;
                                while (true)
                                {
                                    try
                                    {
                                        foreach (KeyValuePair<DateTime, string> kp in GetSortedList(_serverProxy.GetFolderVersions(_clientSettings.ClientName, _clientSettings.ClientStationName, _clientSettings.ClientPassword, fileRep.FullPathOnServer)))
                                        {
                                            // Compares only the calendar day, so any time on the
                                            // picked day matches.
                                            if (isSameDate(kp.Key, pickedDate))
                                            {
                                                return kp.Value;
                                            }
                                            // Gathers every version seen across nodes for the
                                            // nearest-date fallback below.
                                            if (!allVersions.Contains(kp))
                                                allVersions.Add(kp.Key, kp.Value);
                                        }
                                    }
                                    catch
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        if (retry++ > 300)
                                            throw new Exception("Too Many Errors, Try Again");
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                FolderRepresentation folderRep = (FolderRepresentation)node.Tag;
                                int retry = 0;
                                while (true)
                                {
                                    try
                                    {
                                        foreach (KeyValuePair<DateTime, string> kp in GetSortedList(_serverProxy.GetFolderVersions(_clientSettings.ClientName, _clientSettings.ClientStationName, _clientSettings.ClientPassword, folderRep.PathOnServer)))
                                        {
                                            if (isSameDate(kp.Key, pickedDate))
                                            {
                                                return kp.Value;
                                            }
                                            if (!allVersions.Contains(kp))
                                                allVersions.Add(kp.Key, kp.Value);
                                        }
                                    }
                                    catch
                                    {
                                        System.Threading.Thread.Sleep(500);
                                        if (retry++ > 300)
                                            throw new Exception("Too Many Errors, Try Again");
                                    }
                                    break;
                                }
                            }
                        }


                   
                        string retNearestDate = string.Empty;
                        // Walking from the newest date, the first key not after the picked date is
                        // returned. When all keys are later, retNearestDate ends on the earliest
                        // version and is returned below.
                        foreach (KeyValuePair<DateTime, string> kp in allVersions.OrderByDescending(o => o.Key))
                        {
                            retNearestDate = kp.Value;
                            if (kp.Key > pickedDate)
                            {
                                continue;
                            }
                            return kp.Value;
                        }
                        CloseWaitForm();
                        if (retNearestDate == string.Empty)
                            return retValue;
                        return retNearestDate;
                    }
                    catch { continue; }
                    break;
                }
            }
            return retValue;
        }

        private bool isSameDate(DateTime dateTime,DateTime dateWanted)
        {

            // Same year and same day of year, ignoring time and DateTimeKind.
            return dateTime.DayOfYear == dateWanted.DayOfYear && dateTime.Year == dateWanted.Year;
        }

        private void StartWaitingForm()
        {
        }

        private void CloseWaitForm()
        {
        }

        /// <summary>
        /// Converts bytes to megabytes as a decimal with two places. Example: 5,242,880 bytes gives
        /// "5.00 MB". The decimal separator follows the current culture.
        /// </summary>
        void DownloadManagerController_DisplayProp_TotalSkippedUpdated(long TotalSkipped)
        {
            this.radLabel_SkippedSize.Text = string.Format("{0:0.00} MB", (TotalSkipped / 1024.0m / 1024.0m));
                
        }

        void DownloadManagerController_DisplayProp_TotalRestoredUpdated(long TotalRestored)
        {
            this.label_TotalRestored.Text = string.Format("{0:0.00} MB", (TotalRestored / 1024.0m / 1024.0m));

        }

        void DownloadManagerController_DisplayProp_TotalDownloadedUpdated(long TotalDownloaded)
        {
            this.labelTotalDownloaded.Text = string.Format("{0:0.00} MB", (TotalDownloaded / 1024.0m / 1024.0m));
        }

        /// <summary>
        /// Stores the restored count and refreshes the shared progress display.
        /// </summary>
        void DownloadManagerController_DisplayProp_FilesRestoredUpdated(int FilesRestored)
        {
            filesRestored = FilesRestored;
            UpdateRestoreProgress();

        }

        /// <summary>
        /// Shows "Restored x/y", with a note while the file list is still being produced. The bar
        /// shows the truncated percentage. Example: 37 of 150 gives 24.67, shown as 24 %. When
        /// filesToRestore is 0 the bar is left unchanged. The marquee and its label are visible
        /// while any manager reports that it is decrypting. Exceptions are swallowed.
        /// </summary>
        private void UpdateRestoreProgress()
        {
            try
            {
                if(!DownloadManagerPlus.NoMoreFilesFlag)
                {

                    this.label_FilesRestored.Text = string.Format("Restored {0}/{1} (Still Downloading List...)", filesRestored, filesToRestore);
                }
                else
                {
                    this.label_FilesRestored.Text = string.Format("Restored {0}/{1}", filesRestored, filesToRestore);
                }
                if (filesToRestore > 0)
                {
                    int progressBarValue = (int)((filesRestored / (double)filesToRestore) * 100);

                    this.dk_SimpleProgressBar1_Total.Value1 = progressBarValue;
                    this.label_ProgressBarPrecents.Text = string.Format("{0} %", progressBarValue);
                }

                if (DownloadManagerPlus.IsDecrypting.Any(o => o.Value))
                {
                    radLabel_decrypting.Visible = true;
                    progressBar1.Visible = true;
                }
                else
                {
                    radLabel_decrypting.Visible = false;
                    progressBar1.Visible = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stores the total from SerializeFileRepresentation's running count and refreshes the
        /// display.
        /// </summary>
        void DownloadManagerController_DisplayProp_FilesToRestoreUpdated(int FilesToRestore)
        {

            filesToRestore = FilesToRestore;
            UpdateRestoreProgress();
        }

        /// <summary>
        /// The path is assigned before the threads start so that the loader reads the folder
        /// SerializeFileRepresentation writes to. Both are background threads, so they do not keep
        /// the process alive after the forms close.
        /// </summary>
        private void StartDeserializerThread()
        {

            DownloadManagerPlus.SerializedFileRepsPath = _fileRepSerializationFolder;
            new Thread(new ThreadStart(DownloadManagerPlus.LoadFileReps)) { IsBackground = true }.Start();
            new Thread(new ThreadStart(DownloadManagerPlus.RestoredVerifyer)) { IsBackground = true }.Start();

        }




        /// <summary>
        /// Compares the item path with the save path, ignoring case and trailing backslashes.
        /// Example: "D:\Data" and "d:\data\" match and raise the warning. Returns false if the user
        /// answers No; otherwise it locks the settings controls for the rest of the run.
        /// </summary>
        private bool SetStartRestoreGFX()
        {
            if (this.textBoxItemContent.Text.ToLower().TrimEnd('\\') == this.textBoxSaveLocation.Text.ToLower().TrimEnd('\\'))
            {
                YesNoForm myForm = new YesNoForm();
                myForm.LabelText = "You chose to restore to original folder\r\nThis may cause a lose of data, are you sure ?";
                myForm.HeaderText = "Warning!";
                myForm.StartPosition = FormStartPosition.CenterParent;
                myForm.ShowDialog();
                if (myForm.Result == DialogResult.No)
                    return false;
            }

            


            ControlBox = false;
            radGroupBox_RestoreProgress.Enabled = true;
            this.radGroupBox_Restore.Enabled = false;
            this.buttonStartSuspendResume.Enabled = false;
            this.comboBoxVersion.Enabled = false;
            this.buttonEditSaveLocation.Enabled = false;
            radioButtonOverwrite.Enabled = false;
            radioButtonSkip.Enabled = false;
            return true;
        }

        private void dateTimePicker1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// The designer wires both the calendar's Click and FocusedDateChanged here, so any date
        /// interaction switches PickRestoreDate to nearest-date mode.
        /// </summary>
        private void radCalendar_AsCloseAsPossiblePicker_Click(object sender, EventArgs e)
        {
            radRadioButton_AsCloseAsPossible.IsChecked = true;
        }
    }
}
