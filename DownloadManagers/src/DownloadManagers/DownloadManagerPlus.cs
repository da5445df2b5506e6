/*
 * Restores backed-up files from a remote restore service into a save location, using several
 * worker instances that share static queues and flags. Serialized file descriptions are loaded
 * from disk into the shared FileRepsQueue by LoadFileReps or LoadFromDumpDir. Each instance's
 * Start loop dequeues one description and builds a plan of part items followed by one DoneFile
 * item. It downloads every part into a raw temp folder through the server proxy, then queues the
 * DoneFile item on its own DecryptQueue, where a background worker calls RestoreLib.RestoreFile to
 * assemble the file. RestoredVerifyer checks the restored files on disk and raises
 * RestoreCompleted once nothing is left, which ends every Start loop. AbortRestore starts out
 * true, so StartManager must run before any instance is constructed, or the decrypt worker exits
 * at once.
 */
using System;
using System.Threading;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.ComponentModel;
using System.ServiceModel;
using System.Runtime.Serialization;
using DownloadManagers.RestoreService;
using RestoreSystem.DataObjects;


namespace DownloadManagers
{
    public class DownloadManagerPlus
    {
        //Class Fields
        private String version;
        /// <summary>
        /// Shared counter behind InstanceID: each constructor increments it and takes the new
        /// value, so the third instance created gets ID 3. AbortAndResetManager sets it back to 0.
        /// </summary>
        private static int ID_Giver = 0;
        /// <summary>
        /// Key of this instance in the IsDecrypting and IsDownloading dictionaries.
        /// </summary>
        private int InstanceID = 0;
        /// <summary>
        /// While true, the work loops keep entering and leaving suspendLock, so they block for as
        /// long as a suspend thread holds that lock.
        /// </summary>
        private bool toSuspend = false;
        /// <summary>
        /// Consulted by ShouldRestore only for plan items flagged IsInRecycleBin.
        /// </summary>
        public bool RestoreDeletedFiles { get; set; }
        /// <summary>
        /// Set to true on the normal way out of Start.
        /// </summary>
        public bool AllDone = false;
        /// <summary>
        /// Result of ShouldRestore for items that are not in the recycle bin.
        /// </summary>
        public bool RestoreFiles = true;
        /// <summary>
        /// Destination prefix for every restored path, shared by all instances; each constructor
        /// overwrites it, so the last instance constructed sets it for all of them.
        /// </summary>
        public static string SaveLocation;
        /// <summary>
        /// Raised by RestoredVerifyer when no work remains; the first Start loop to see it under
        /// RestoreCompletedLockObject clears it and reports the finish.
        /// </summary>
        public static bool RestoreCompleted = false;
        /// <summary>
        /// Starts out true so that no worker loop runs before StartManager clears it; it is static,
        /// so setting it stops every instance.
        /// </summary>
        private static bool AbortRestore = true;
        private static object RestoreCompletedLockObject = new object();
        /// <summary>
        /// One static lock guards every Enqueue and Dequeue on both the shared FileRepsQueue and
        /// each instance's DecryptQueue, because Queue&lt;T&gt; is not thread-aware.
        /// </summary>
        private static object DequeueLockObject = new object();
        private bool isSaveLocationReal;
        private bool overwriteExistingFiles;
        /// <summary>
        /// Unique per-instance folder named by a GUID under Settings.TempDir; the Plan, Restored
        /// and Raw folders and the retry folders in RestoreFile are all made inside it.
        /// </summary>
        private DirectoryInfo tempDirBase;
        private DirectoryInfo tempDirPlan;
        /// <summary>
        /// Assigned by DownloadFilePart, not by CreateTempDirectory; RestoreFile returns without
        /// doing anything while it is still null.
        /// </summary>
        private DirectoryInfo tempDirRaw;
        private DirectoryInfo tempDirRestored;
        private ServiceRestoreServerClient serverProxy;
        /// <summary>
        /// Rebuilt for each file: one File item per part, in the order GetAppropriateFileParts
        /// returns them, followed by exactly one DoneFile item.
        /// </summary>
        private List<PlanItem> plan; // Instructions per file
        private DataContractSerializer planSerializer;
        /// <summary>
        /// Worker supplied by the caller; every progress event object is passed as user state
        /// through its ReportProgress, so it must have WorkerReportsProgress enabled or those calls
        /// throw.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        private List<FileRepresentation> CheckedNodesList = null;
        /// <summary>
        /// Used as the initial capacity of the shared queue, so Queue&lt;T&gt; allocates a backing
        /// array of this many slots up front.
        /// </summary>
        public const int MAX_QUEUE_SIZE = 50000000;
        /// <summary>
        /// Per-instance busy flag for the decrypt worker, read by NoOneIsDecrypting when
        /// RestoredVerifyer decides whether the restore has finished.
        /// </summary>
        public static ConcurrentDictionary<int, bool> IsDecrypting = new ConcurrentDictionary<int, bool>();
        /// <summary>
        /// Holds this instance's DoneFile items; RestoreProcess enqueues into it and
        /// DecryptQueueWorker_DoWork drains it.
        /// </summary>
        private Queue<PlanItem> _DecryptQueue;
        public Queue<PlanItem> DecryptQueue
        {
            get { return _DecryptQueue; }
            set { _DecryptQueue = value; }
        }
        /// <summary>
        /// Single queue shared by all instances; its Count is read outside the lock in several
        /// places, but the lock is always held for changes.
        /// </summary>
        private static Queue<FileRepresentation> _FileRepsQueue = new Queue<FileRepresentation>(MAX_QUEUE_SIZE);

        /// <summary>
        /// Per-instance busy flag for the Start loop, read by NoOneIsDownloading.
        /// </summary>
        public static ConcurrentDictionary<int, bool> IsDownloading = new ConcurrentDictionary<int, bool>();

        public static Queue<FileRepresentation> FileRepsQueue
        {
            get { return _FileRepsQueue; }
            set { _FileRepsQueue = value; }
        }
        /// <summary>
        /// RestoredVerifyer only declares completion after this is true; it is cleared by
        /// AbortAndResetManager.
        /// </summary>
        public static bool NoMoreFilesFlag = false;

        /// <summary>
        /// Stops all workers and returns every shared static to its starting value, so the next
        /// restore begins clean.
        /// </summary>
        public static void AbortAndResetManager()
        {
            AbortRestore = true;
            ID_Giver = 0;
            _FileRepsQueue = new Queue<FileRepresentation>(MAX_QUEUE_SIZE);
            
            // Running workers write their entries back through the indexer while they wind down,
            // so the dictionaries are replaced again and again until a 500 ms pause passes with no
            // worker having added an entry.
            while (IsDecrypting.Any() || IsDownloading.Any())
            {
                IsDecrypting = new ConcurrentDictionary<int, bool>();
                IsDownloading = new ConcurrentDictionary<int, bool>();
                Thread.Sleep(500);
            }

            SaveLocation = String.Empty;
            NoMoreFilesFlag = false;
            _serializedFileCounter = 0;
            RestoreVerifiedCount = 0;

            SerializedFileRepsPath = String.Empty;
            StopLoadingFileReps = false;
            RestoreCompleted = false;
        }
        /// <summary>
        /// Must be called before instances are constructed, since the constructor starts the
        /// decrypt worker and that worker's loop only runs while AbortRestore is false.
        /// </summary>
        public static void StartManager()
        {
            AbortRestore = false;
        }

        private BackgroundWorker _DecryptQueueWorker;
        public BackgroundWorker DecryptQueueWorker
        {
            get { return _DecryptQueueWorker; }
            set { _DecryptQueueWorker = value; }
        }

        /// <summary>
        /// Held by SuspendClickThread or SuspendFailThread for the whole suspension; the work loops
        /// only touch it briefly to wait.
        /// </summary>
        private object suspendLock;
        private Thread suspendClickThread;
        private Thread suspendFailThread;

        /// <summary>
        /// Folder holding serialized FileRepresentation files, polled by LoadFileReps and
        /// RestoredVerifyer; they wait until it exists.
        /// </summary>
        public static string SerializedFileRepsPath;

        /// <summary>
        /// Registers this instance in IsDecrypting and starts the decrypt worker before the
        /// remaining fields are set. The worker only reads backgroundWorker once an item is queued,
        /// and only Start adds items.
        /// </summary>
        public DownloadManagerPlus(BackgroundWorker backgroundWorker, String saveLocation,
            bool isSaveLocationReal, bool overwriteExistingFiles, String versionToRestore)
        {
            version = versionToRestore;

            // Both the static counter and this instance's ID take the incremented value.
            InstanceID = ID_Giver = ID_Giver + 1;

            IsDecrypting.TryAdd(InstanceID, false);

            GlobalParameters.GlobalCommands.WriteToLog(String.Format("Initializing Restorer Download Manager.."));
            DecryptQueue = new Queue<PlanItem>();

            DecryptQueueWorker = new BackgroundWorker();
            DecryptQueueWorker.DoWork += new DoWorkEventHandler(DecryptQueueWorker_DoWork);
            DecryptQueueWorker.WorkerSupportsCancellation = true;
            DecryptQueueWorker.WorkerReportsProgress = true;
            // Runs DecryptQueueWorker_DoWork on a thread-pool thread; it keeps running until
            // AbortRestore is set.
            DecryptQueueWorker.RunWorkerAsync();
            SaveLocation = saveLocation;
            this.isSaveLocationReal = isSaveLocationReal;
            this.overwriteExistingFiles = overwriteExistingFiles;
            planSerializer = new DataContractSerializer(typeof(List<PlanItem>));
            this.backgroundWorker = backgroundWorker;
            toSuspend = false;
            suspendLock = new Object();
        }
        /// <summary>
        /// Handles the DecryptQueueWorker DoWork event.
        /// This worker handles the producing of raw restore results from queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DecryptQueueWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Loop body: wait for an item, mark busy, take one DoneFile item and assemble it with
            // RestoreFile.
            while (!AbortRestore)
            {
                // Idle wait polling every 10 ms; the flag is kept false here so RestoredVerifyer
                // sees this instance as idle.
                while (DecryptQueue.Count == 0 && !AbortRestore)
                {
                    IsDecrypting[this.InstanceID] = false;
                    Thread.Sleep(10);

                    if (AbortRestore)
                    {
                        IsDecrypting[this.InstanceID] = false;
                        return;
                    }
                }

                try
                {

                    // ReportProgress tells the main thread you are starting
                    var eventArgs = new DecryptStartedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs);
                    // Set before the dequeue, so the verifier cannot count this instance as idle
                    // while it holds an item.
                    IsDecrypting[this.InstanceID] = true;

                    if (AbortRestore)
                    {
                        IsDecrypting[this.InstanceID] = false;
                        return;
                    }

                    PlanItem decryptItem;
                    // Only this worker takes items from its DecryptQueue, so the Count checked
                    // above is still non-zero here.
                    lock (DequeueLockObject) { decryptItem = DecryptQueue.Dequeue(); }
                    RestoreFile(decryptItem);

                    // Integer division binds first: with 4 items left it reports 100 / 4 + 1 = 26,
                    // with 200 left it reports 1.
                    if (DecryptQueue.Count == 0) DecryptQueueWorker.ReportProgress(0);
                    else DecryptQueueWorker.ReportProgress(100 / DecryptQueue.Count + 1);
                }
                catch (Exception ex)
                {
                    // A failure only skips the current item; IsDecrypting stays true until the
                    // queue next runs empty.
                    GlobalParameters.GlobalCommands.WriteToLog("Error: could not restore file." + Environment.NewLine + "Exception: " + ex);
                }
            }
        }
        /// <summary>
        /// Contains code to get the restore process started
        /// </summary>
        public void Start()
        {
            // Runs on the caller's thread until AbortRestore is set: connect, create the temp
            // folders, wait for the first queued file, then handle one file per pass.
            GlobalParameters.GlobalCommands.WriteToLog(String.Format("Starting Restore Process.."));

            toSuspend = false;
            // Must come before PreparePlan and DownloadFilePart, which both call through
            // serverProxy.
            SetServerProxy();
            // Does not return until all temp folders exist, so Start blocks here while they cannot
            // be created.
            CreateTempDirectory();
            // Also creates this instance's IsDownloading entry before the main loop reads it.
            while (FileRepsQueue.Count == 0)
            {
                IsDownloading[this.InstanceID] = false;
                Thread.Sleep(10);

                if (AbortRestore) { break; }
            }

            while (!AbortRestore)
            {
                plan = new List<PlanItem>();

                if (FileRepsQueue.Count > 0)
                {
                    IsDownloading[this.InstanceID] = true;
                    try
                    {
                        FileRepresentation file;
                        // If another instance took the last item after the Count check above,
                        // Dequeue throws; the catch below logs it and waits one second.
                        lock (DequeueLockObject) { file = FileRepsQueue.Dequeue(); }
                        // Null entries are skipped without marking anything.
                        if (file == null) { continue; }
                        // Order matters: PreparePlan fills plan, RestoreProcess downloads the
                        // parts and queues the DoneFile, and only then are the file's fields
                        // cleared. On abort the file goes back to the shared queue so
                        // DumpQueueToTempDir can save it.
                        PreparePlan(file);
                        if (!AbortRestore) RestoreProcess();
                        if (!AbortRestore) MoveToSaveLocation();
                        if (!AbortRestore) ReleaseMemory(file);
                        else ReturnBackToQueueForDump(file);
                    }
                    catch (Exception ex)
                    {
                        GlobalParameters.GlobalCommands.WriteToLog("Error: could not restore file." + Environment.NewLine + "Exception: " + ex);
                        // The pause keeps a repeating failure, such as a lost connection, from
                        // looping at full speed.
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    IsDownloading[this.InstanceID] = false;

                    // Checked again inside the lock so that only one instance reports
                    // RestoreProcessFinished. That instance sets AbortRestore, which ends every
                    // instance's loop. Any other instance that gets here afterwards finds the flag
                    // cleared and returns from Start immediately.
                    if (RestoreCompleted)
                    {
                        lock (RestoreCompletedLockObject)
                        {
                            if (!RestoreCompleted) return;
                            RestoreCompleted = false;
                            var eventargs = new RestoreProcessFinishedEventArgs(0, null);
                            backgroundWorker.ReportProgress(0, eventargs);
                            AbortRestore = true;
                            IsDownloading[this.InstanceID] = false;
                        }
                    }
                    Thread.Sleep(100);
                }
            }

            if (!AbortRestore) WaitForRestoreQueue();

            AllDone = true;
            IsDownloading[this.InstanceID] = false;
        }

        /// <summary>
        /// Counts ReleaseMemory calls between forced collections.
        /// </summary>
        private int GC_CollectCount = 0;
        private object logLock = new object();

        /// <summary>
        /// Puts an unfinished file back on the shared queue so a later dump can persist it.
        /// </summary>
        private void ReturnBackToQueueForDump(FileRepresentation file)
        {
            lock (DequeueLockObject) { FileRepsQueue.Enqueue(file); }
        }

        /// <summary>
        /// Drops the parts list and the strings of a finished file so they can be collected.
        /// Because of the post-increment, GC.Collect runs when the old count is 501, that is on
        /// every 502nd call, and then the count restarts from 0.
        /// </summary>
        private void ReleaseMemory(FileRepresentation file)
        {
            
            file.FileParts = null;
            file.Name = String.Empty;
            file.ErrorMessage = String.Empty;
            file.FullPathOnClient = String.Empty;
            file.ShortPathOnClient = String.Empty;
            file.FullPathOnServer = String.Empty;

            if ((GC_CollectCount++) > 500)
            {
                    GC.Collect();
                    GC_CollectCount = 0;
            }
        }


        /// <summary>
        /// Polls every 100 ms until the decrypt worker has emptied this instance's queue.
        /// </summary>
        private void WaitForRestoreQueue()
        {
            while (DecryptQueue.Count != 0) Thread.Sleep(100);
        }

        /// <summary>
        /// Suspends the restore operations at the button press of the user, using the map button on the window
        /// </summary>
        public void SuspendClick()
        {
            // The flag is set first, so the work loops start spinning on suspendLock even before
            // the new thread has taken it.
            toSuspend = true;
            suspendClickThread = new Thread(new ThreadStart(SuspendClickThread));
            suspendClickThread.Start();
        }

        /// <summary>
        /// Resumes the restore operations done by SuspendClick
        /// </summary>
        public void ResumeClick()
        {
            toSuspend = false;
           
            // Must follow SuspendClick, which is the only place suspendClickThread is assigned.
            // The abort interrupts the thread's infinite sleep, and its handler then releases
            // suspendLock.
            suspendClickThread.Abort();
        }

        public void SuspendFail()
        {
        }

        /// <summary>
        /// Resumes the restore operations done by SuspendFail
        /// </summary>
        public void ResumeFail()
        {
            // Clears the flag and, if a fail-suspend thread exists, interrupts it so it lets go of
            // suspendLock.
            toSuspend = false;
            if (suspendFailThread != null) suspendFailThread.Abort();
        }

        /// <summary>
        /// Aborts the restore operations, usually called at the client UI / general abort
        /// </summary>
        public void Abort()
        {
            // AbortRestore is static, so this stops the loops of every instance, not only this
            // one.
            AbortRestore = true;
            if(suspendFailThread != null) suspendFailThread.Abort();
        }

        /// <summary>
        /// Sets the restore network channel of the server
        /// </summary>
        public void SetServerProxy()
        {
            // At most two connection attempts. The first uses the stored address, or builds the
            // port 80 address if none is stored. A failure stores the port 208 address and tries
            // once more. On a third entry retries is already 2, so the method returns silently and
            // serverProxy keeps whatever the last attempt assigned.
            var retries = 0;
        retry:
            if (retries++ == 2) { return; }
            try
            {
                // The address is static and shared; once a failure has switched it to port 208,
                // every later call by any instance starts from that address.
                if (GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS == String.Empty)
                {
                    GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + Settings.Instance.ServerAddress + ":80/RestoreServer/NetTcp";
                }
                EndpointAddress serverAddress = new EndpointAddress(GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS);

                // No transport security and streamed transfer, with large size quotas, so whole
                // file parts can come back as single byte arrays.
                NetTcpBinding netTcpBinding = new NetTcpBinding(SecurityMode.None, false);
                netTcpBinding.TransferMode = TransferMode.Streamed;
                netTcpBinding.MaxBufferSize = 943718400;
                netTcpBinding.ReaderQuotas.MaxArrayLength = 943718400;
                netTcpBinding.MaxBufferPoolSize = 943718400;
                netTcpBinding.Security.Mode = SecurityMode.None;
                netTcpBinding.MaxReceivedMessageSize = 943718400;
                netTcpBinding.ReaderQuotas.MaxBytesPerRead = 655350;
                netTcpBinding.ReaderQuotas.MaxArrayLength = 943718400;
                netTcpBinding.ReaderQuotas.MaxStringContentLength = 943718400;


                serverProxy = new ServiceRestoreServerClient(netTcpBinding, serverAddress);

                // Probe call: any exception here, or while building the client, sends control to
                // the retry with the other port.
                serverProxy.GetRestoreClientVer();

            }
            catch
            {
                GlobalParameters.GlobalCommands.RESTORE_ACTIVE_ADDRESS = "net.tcp://" + Settings.Instance.ServerAddress + ":208/RestoreServer/NetTcp";
                goto retry;
            }
        }

        /// <summary>
        /// Creates the temporary directory used for temporarily saving stuff on the hard drive
        /// </summary>
        private void CreateTempDirectory()
        {
            // Keeps retrying until all three folders exist; each failure reports a failed event
            // and tries again at once, with no delay between attempts.
            bool status = false;
            while (!status)
            {
                try
                {
                    while (toSuspend)
                    {
                        Monitor.Enter(suspendLock);
                        Monitor.Exit(suspendLock);
                    }

                    // ReportProgress tells the main thread you are starting
                    var eventArgs = new CreateTempDirectoryStartedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs);

                    // Used directly as a prefix before the GUID, so it is expected to end with a
                    // path separator; otherwise the GUID is glued onto the last folder name.
                    string tempDirLong = Settings.Instance.TempDir;

                    if (!Directory.Exists(tempDirLong))
                    {
                        Directory.CreateDirectory(tempDirLong);
                    }

                    lock (this)
                    {
                        // Attempt to create the temp directory with a unique GUID-based path
                        string tempDirBasePathStr = tempDirLong + Guid.NewGuid().ToString() + @"\";

                        tempDirBase = Directory.CreateDirectory(tempDirBasePathStr); // Make the temp directory

                        string tempDirPlanStr = tempDirBasePathStr + @"Plan\";
                        tempDirPlan = Directory.CreateDirectory(tempDirPlanStr); // Make this one for holding serialized plan (on hard drive)

                        string tempDirRestoredStr = tempDirBasePathStr + @"Restored\";
                        tempDirRestored = Directory.CreateDirectory(tempDirRestoredStr); // Make this one for the restored files (on the hard drive)
                    }

                    // ReportProgress tells the main thread you have finished
                    var eventArgs2 = new CreateTempDirectoryFinishedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs2);


                    status = true;
                }
                catch (Exception ex)
                {
                    status = false;
                    SuspendFail();
                    try
                    {
                        String log = "Error: could not create temp folders." + Environment.NewLine + "Exception: " + ex;
                        GlobalParameters.GlobalCommands.WriteToLog(log);
                    }
                    catch (Exception) { }

                    var eventArgs3 = new CreateTempDirectoryFailedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs3);
                }
            }
        }

        /// <summary>
        /// Deletes the temporary directory, uses the path extension
        /// </summary>
        private void DeleteTempDirectory()
        {
            // Deletes every listed file first and then every listed directory, using the long-path
            // helpers from GlobalCommands; any failure is logged and reported as a failed event.
            try
            {
                // ReportProgress tells the main thread you are starting
                var eventArgs = new DeleteTempDirectoryStartedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs);

                if (Directory.Exists(tempDirBase.FullName))
                {
                    var globalCommands = new GlobalParameters.GlobalCommands();

                    var filesInDirs = new List<string>();
                    var dirsFromDirs = new List<string>();

                    globalCommands.GetFilesAndDirs(tempDirBase.FullName, out filesInDirs, out dirsFromDirs, true);
                    
                    foreach (string fileShortPath in filesInDirs)
                    {
                        globalCommands.DeleteLongFile(fileShortPath);
                    }

                    foreach (string dir in dirsFromDirs)
                    {
                        globalCommands.DeleteLongDirectory(dir);
                    }
                }

                // ReportProgress tells the main thread you have finished
                var eventArgs2 = new DeleteTempDirectoryFinishedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs2);
            }
            catch (Exception ex)
            {
                SuspendFail();
                try
                {
                    String log = "Error: could not delete temp folders." + Environment.NewLine + "Exception: " + ex;
                    GlobalParameters.GlobalCommands.WriteToLog(log);
                }
                catch (Exception) { }

                var eventArgs3 = new DeleteTempDirectoryFailedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs3);
            }
        }


        /// <summary>
        /// Reports the move of restored files to the save location
        /// </summary>
        private void MoveToSaveLocation()
        {
            // Only reports the start and finish events; RestoreFile already writes each assembled
            // file straight into SaveLocation.
            try
            {
                // ReportProgress tells the main thread you are starting
                var eventArgs = new MoveToSaveLocationStartedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs);

                // ReportProgress tells the main thread you have finished
                var eventArgs2 = new MoveToSaveLocationFinishedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs2);
            }
            catch (Exception ex)
            {
                SuspendFail();
                try
                {
                    String log = "Error: could not move files to save location." + Environment.NewLine + "Exception: " + ex;
                    GlobalParameters.GlobalCommands.WriteToLog(log);
                }
                catch (Exception) { }

                var eventArgs3 = new MoveToSaveLocationFailedEventArgs(0, null);
                backgroundWorker.ReportProgress(0, eventArgs3);
            }
        }

        /// <summary>
        /// prepares the restore process by either querying the file representation of the node the user wanted, or moving through the dump dir 
        /// </summary>
        /// <param name="fileRepresentation"></param>
        private void PreparePlan(FileRepresentation fileRepresentation)
        {
            // When the parts are missing and ErrorMessage is set, the representation is fetched
            // again from the server, with ErrorMessage and Name as arguments, and replaces the
            // local parameter.
            if (fileRepresentation.FileParts == null)
            {
                if (fileRepresentation.ErrorMessage == null)
                {
                }
                else
                {
                    // Get the full path and contents of this file
                    fileRepresentation = serverProxy.GetFileRepresentation(fileRepresentation.ErrorMessage, fileRepresentation.Name);
                }
            }

			// A version containing "latest", in any letter case, picks the Value of the
			// GetVersions entry with the greatest Key; for keys 1, 3 and 2 it takes the value
			// under 3. Any other string is used as given. This line is outside the try, so its
			// exceptions reach Start's catch.
			var fileVersion = version.ToLower().Contains("latest") ? fileRepresentation.GetVersions().ToList().OrderBy(o => o.Key).Last().Value : version;
			
            var done = false;
            // Repeats the whole plan build until it succeeds or AbortRestore is set.
            while (!done)
            {
                if (AbortRestore) return;
                try
                {
                    while (toSuspend)
                    {
                        Monitor.Enter(suspendLock);
                        Monitor.Exit(suspendLock);
                        Thread.Sleep(100);
                        if (AbortRestore) return;
                    }

                    // ReportProgress tells the main thread you are starting
                    var eventArgs = new PreparePlanStartedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs);

                    // Iterate over file parts and add to restore plan
                    plan = new List<PlanItem>();

                    var partialPath = @"[Root]\" + fileRepresentation.FullPathOnClient;
                    partialPath = partialPath.ToLower();

                    // Floor value: any part date replaces it, so a file with no parts ends up with
                    // 1800-01-01 as its modified date.
                    var maxDate = new DateTime(1800, 1, 1);

                    var resultSection = fileRepresentation.GetAppropriateFileParts(fileVersion);
                    
					for(var i = 0; i < resultSection.Count;i++)
					{
						// The part name is the file name, section and version joined with no
						// separator, for example "report" + "X" + "Y" gives "reportXY". The server
						// path is then that name appended to FullPathOnServer.
						resultSection[i].Name = fileRepresentation.Name + resultSection[i].Section + resultSection[i].Version;
                        resultSection[i].Path = fileRepresentation.FullPathOnServer + resultSection[i].Name;
						
						 if(resultSection[i].DateTime > maxDate) maxDate = resultSection[i].DateTime;
						 var planItem = new PlanItem(resultSection[i].Name, resultSection[i].Path, null, resultSection[i].Section, resultSection[i].Size, PlanItemType.File, PlanItemStatus.NotStarted, DateTime.Now, DateTime.Now, false);
                        plan.Add(planItem);
					}
                   
                        // The DoneFile item always comes last, after its parts. RestoreProcess
                        // finds a file's end by the first item that is not of type File, and
                        // RestoreFile takes its name, dates and recycle-bin flag from this item.
                        var planItemFile = new PlanItem(fileRepresentation.Name, 
                            fileRepresentation.FullPathOnServer,
                            fileRepresentation.FullPathOnClient, null, 0,
                            PlanItemType.DoneFile, PlanItemStatus.NotStarted,
                            fileRepresentation.CreatedTime, maxDate, fileRepresentation.IsInRecycleBin);
                        plan.Add(planItemFile);
                     // When the caller's worker is being cancelled, the temp tree is deleted
                     // instead of the plan being written.
                     if(backgroundWorker.CancellationPending == false)   SerializePlan();
                     else
                     {
                         DeleteTempDirectory();
                     }

                    // ReportProgress tells the main thread you have finished
                    var eventArgs2 = new PreparePlanFinishedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs2);

                    done = true;
                }
                catch (Exception ex)
                {
                    // A failure reports PreparePlanFailed and rebuilds the plan immediately, with
                    // no pause.
                    done = false;
                    SuspendFail();
                    try
                    {
                        String log = "Error: could not prepare process plan." + Environment.NewLine + "Exception: " + ex;
                        GlobalParameters.GlobalCommands.WriteToLog(log);
                    }
                    catch (Exception) { }

                    var eventArgs3 = new PreparePlanFailedEventArgs(0, null);
                    backgroundWorker.ReportProgress(0, eventArgs3);
                }
            }
        }

        private bool DeepSearch(string toFind)
        {
            // Matches only the exact lower-case string "[root]".
            if (toFind == "[root]") return true;

            return false;
        }

        /// <summary>
        /// Contains the restore logic, not the decrypt process
        /// </summary>
        private void RestoreProcess()
        {
            // Tick-count string used as the ID of this file's parts and of its DoneFile.
            // DownloadFilePart and RestoreFile both build the raw folder name from the ID, so they
            // point at the same folder.
            var time = System.DateTime.Now.Ticks.ToString();

            GlobalParameters.GlobalCommands globalCommands = new GlobalParameters.GlobalCommands();

            var done = false;

            // ReportProgress tells the main thread you are starting
            var processStartedEventArgs = new RestoreProcessStartedEventArgs(0, null);
            backgroundWorker.ReportProgress(0, processStartedEventArgs);

            while (!done)
            {
                if (AbortRestore) return;
                try
                {
                    while (toSuspend)
                    {
                        Monitor.Enter(suspendLock);
                        Monitor.Exit(suspendLock);
                        
                        if (AbortRestore) return;
                        Thread.Sleep(100);
                    }

                    // Walks the plan in order; the loop ends early when the caller's worker is
                    // cancelled.
                    for (var index = 0; index < plan.Count && !backgroundWorker.CancellationPending; index++)
                    {
                        while (toSuspend)
                        {
                            Monitor.Enter(suspendLock);
                            Monitor.Exit(suspendLock);
                            Thread.Sleep(100);
                        }
                        if (AbortRestore) return;
                        var item = plan[index];
                        // On reaching a file's first part, scan forward to the DoneFile item that
                        // closes the group, marking each part Finished as it goes. For [File,
                        // File, File, DoneFile] starting at index 0, doneFileIndex ends at 3.
                        if (item.Type == PlanItemType.File)
                        {
                            var doneFileIndex = index;
                            for (; ; doneFileIndex++)
                            {
                                if (plan[doneFileIndex].Type != PlanItemType.File) { break; }
                                plan[doneFileIndex].Status = PlanItemStatus.Finished;
                                if (AbortRestore) return;
                            }

                            try
                            {
                                // Same destination formula as RestoreFile and RestoredVerifyer:
                                // the save location plus the server path with "#-#" and "#~#"
                                // removed, plus the file name.
                                string destFile = (SaveLocation + plan[doneFileIndex].FullPathOnServer).Replace("#-#", "").Replace("#~#", "") + plan[doneFileIndex].Name;

                                var fileExists = globalCommands.CheckFileOrDirExists(destFile); // Check if File or dir already exists
                                // Keep the existing file only when overwriting is off and the
                                // destination is already there.
                                var keepExisting = overwriteExistingFiles ? false : fileExists;
                                var shouldntRestore = false;
                                if (keepExisting || !ShouldRestore(plan[doneFileIndex]))
                                {
                                    shouldntRestore = true; 
                                }

                                // Skipping reports every part and the file as finished, then jumps
                                // index to the DoneFile so the loop's increment moves past it; for
                                // the example above, the next index is 4 and the loop ends.
                                if ((plan[doneFileIndex].Type == PlanItemType.DoneFile) && shouldntRestore)
                                {
                                    for (int y = index; y < doneFileIndex; y++)
                                    {
                                        var eventArgs2 = new FilePartProcessFinishedEventArgs(0, plan[y]);
                                        backgroundWorker.ReportProgress(0, eventArgs2);
                                    }

                                    var eventArgs3 = new FileProcessFinishedEventArgs(0, plan[doneFileIndex]);
                                    backgroundWorker.ReportProgress(0, eventArgs3);
                                    try
                                    {
                                        // FileInfo.Length throws when the destination is absent,
                                        // for example when ShouldRestore refused the file; the
                                        // catch then skips the size event.
                                        long fileSize = new FileInfo(destFile).Length;

                                        plan[doneFileIndex].Status = PlanItemStatus.Finished;
                                        var eventArgs4 = new FileRestoreFinishedEventArgs(fileSize, plan[doneFileIndex]);
                                        backgroundWorker.ReportProgress(0, eventArgs4);
                                    }
                                    catch { }
                                    index = doneFileIndex;
                                    continue;
                                }
                            }
                            catch { }
                        }
                        
                        // Items marked for restore are passed over; Finished parts still go on,
                        // because only MarkedForRestore is tested here.
                        if (item.Status != PlanItemStatus.MarkedForRestore)
                        {
                            if (item.Type == PlanItemType.Directory)
                            {
                                // ReportProgress tells the main thread you are starting
                                var eventArgs = new DirectoryProcessStartedEventArgs(0, item);
                                backgroundWorker.ReportProgress(0, eventArgs);

                                var tempGlobalCommands = new GlobalParameters.GlobalCommands();

                                // Create directory in temp restore folder
                                tempGlobalCommands.CreateNewDir(tempDirRestored.FullName + item.FullPathOnClient.Replace(":", ""));

                                item.Status = PlanItemStatus.MarkedForRestore;

                                // ReportProgress tells the main thread you have finished
                                var eventArgs2 = new DirectoryProcessFinishedEventArgs(0, item);
                                backgroundWorker.ReportProgress(0, eventArgs2);
                            }
                            else if (item.Type == PlanItemType.DoneFile)
                            {
                                // ReportProgress tells the main thread you are starting
                                var eventArgs = new FileProcessStartedEventArgs(0, item);
                                backgroundWorker.ReportProgress(0, eventArgs);
                                // The DoneFile shares the ID its parts were given, and time is
                                // renewed afterwards.
                                item.ID = time;
                                time = System.DateTime.Now.Ticks.ToString();
                                
                            while (DecryptQueue.Count > 10000) Thread.Sleep(10);
                                // Back-pressure: waits while more than 10000 items are queued for
                                // the decrypt worker.
                                lock (DequeueLockObject) { DecryptQueue.Enqueue(item); }
                                // ReportProgress tells the main thread you have finished
                                var eventArgs2 = new FileProcessFinishedEventArgs(0, item);
                                backgroundWorker.ReportProgress(0, eventArgs2);
                            }
                            else if (item.Type == PlanItemType.File)
                            {
                                int y;
                                List<PlanItem> MultipleDownloadsPlans = new List<PlanItem>();
                                // Collects the run of consecutive File items starting at index; on
                                // exit y points at the last of them.
                                for (y = index; ; y++)
                                {
                                    if (plan[y].Type != PlanItemType.File)
                                    {
                                        y--;
                                        break;
                                    }
                                    else
                                    {
                                        MultipleDownloadsPlans.Add(plan[y]);
                                    }
                                }
                                    
                                for (int i = 0; i < MultipleDownloadsPlans.Count; i++)
                                {
                                    MultipleDownloadsPlans[i].ID = time;
                                    // The percent is the share of parts done before this one: with
                                    // 4 parts it reports 0, 25, 50 and 75.
                                    DownloadFilePart(MultipleDownloadsPlans[i], (int)((double)i / MultipleDownloadsPlans.Count * 100));

                                    if (AbortRestore) return;
                                }
                                // The loop's increment then lands on the DoneFile item that
                                // follows the parts.
                                index = y;
                            }
                        }
                    }

                    if (backgroundWorker.CancellationPending == false)
                    {
                    }
                    else
                    {
                        DeleteTempDirectory();
                    }

                    done = true;
                }
                catch (Exception ex)
                {
                    // DownloadFilePart throws this after too many empty replies. The method
                    // returns, so this file's DoneFile is never queued and Start moves on to the
                    // next file.
                    if (ex is RestoreClient.FileNotFoundOnServerException)
                    {
                        var eFileNotFound = (RestoreClient.FileNotFoundOnServerException)ex;
                        GlobalParameters.GlobalCommands.WriteToLog("File Not Found On Server : " + eFileNotFound.FilePath);
                        done = false;
                        return;
                    }

                    // Any other error reconnects and then walks the whole plan again from the
                    // start.
                    SetServerProxy();
                    done = false;
                    try
                    {
                        String log = "Error: could not complete restore process." + Environment.NewLine + "Exception: " + ex;
                        GlobalParameters.GlobalCommands.WriteToLog(log);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Items from the recycle bin follow RestoreDeletedFiles; all others follow RestoreFiles.
        /// </summary>
        private bool ShouldRestore(PlanItem planItem)
        {
            if (planItem.IsInRecycleBin)
            {
                return this.RestoreDeletedFiles;
            }
            else
            {
                return RestoreFiles;
            }
        }

        /// <summary>
        /// Downloads a single file part, puts it into the buffer
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="currentPercent"></param>
        private void DownloadFilePart(PlanItem planItem, int currentPercent)
        {
              // Fetches one part's bytes from the server and writes them into a folder under Raw
              // named from the item's ID and name, then marks the item for restore.
              GlobalParameters.GlobalCommands globalCommands = new GlobalParameters.GlobalCommands();

            // ReportProgress tells the main thread you are starting
            var eventArgs = new FilePartProcessStartedEventArgs(0, planItem);
            backgroundWorker.ReportProgress(currentPercent, eventArgs);

            // A part name with a ".." segment is logged and skipped; the item's status is left
            // unchanged.
            if (HasParentSegment(planItem.Name))
            {
                GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file part {0} - invalid file name", planItem.Name));
                return;
            }

            // Get the raw data of this file part from the server
            string tempDirRawLong = tempDirBase.FullName + @"Raw\";
            // Creates the Raw folder on every call, which does nothing when it already exists, and
            // sets tempDirRaw, which RestoreFile depends on.
            tempDirRaw = Directory.CreateDirectory(tempDirRawLong);

            byte[] resultPart = null;

            // The folder name drops the last 13 characters of the part name; a name shorter than
            // that throws, and the exception reaches RestoreProcess's catch.
            string filePathNoExt = tempDirRaw.FullName + planItem.ID + planItem.Name.Substring(0, planItem.Name.Length - 13);
            var attempts = 0;
            var nullErrors = 0;
            // Each exception waits 100 ms times the number of attempts so far (0 ms, then 100 ms,
            // then 200 ms and so on) and reconnects. Null replies are counted instead, and an 11th
            // null reply throws FileNotFoundOnServerException. After 3000 attempts the method
            // returns without writing anything.
            while (!AbortRestore)
            {
                if (attempts > 3000) return;
                try
                {
                    resultPart = serverProxy.GetSpecificFilePart(Settings.Instance.ClientName,
                        Settings.Instance.StationName, Settings.Instance.EncPass, planItem.FullPathOnServer);
                    
                    if (resultPart != null)
                    {
                        break;
                    }
                    else
                    {
                        nullErrors++;
                    }
                }   
                catch
                {
                    Thread.Sleep(100 * attempts);
                    this.SetServerProxy();
                }
                attempts++;

                if (nullErrors > 10)
                {
                    throw new RestoreClient.FileNotFoundOnServerException() { FilePath = planItem.FullPathOnServer };
                }
            }
         

            string filePath = tempDirRaw.FullName + planItem.Name;
            string filePathNoExt2 = filePathNoExt + "\\" + planItem.Name;

            try
            {
                // The first attempt creates the part's folder and writes the bytes straight into
                // it.
                globalCommands.CreateNewDir(filePathNoExt);
                File.WriteAllBytes(filePathNoExt2, resultPart);
            }
            catch
            {
                try
                {
                    // Second attempt: write to a fixed temp name in Raw, move it into place with
                    // the long-path helper, and if it is still missing, write it through
                    // MiniLongPathHandler.
                    var tempFileName = "tempfile.tmp";
                    
                    var tempFile = tempDirRaw.FullName + tempFileName;
                    
                    File.WriteAllBytes(tempFile, resultPart);

                    globalCommands.MoveLongFile(tempFile, filePathNoExt2);
                    
                    if (!globalCommands.CheckFileOrDirExists(filePathNoExt2))
                    {
                       
                        var mlphandler = new MiniLongPathHandler();
                        mlphandler.WriteBytes(filePathNoExt2, resultPart);
                    }
                }
                catch (Exception ex)
                {
                    // When both attempts fail, the part keeps its status and the method returns
                    // after logging.
                    GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file part {0} - {1}", planItem.Name, ex.Message));
                    return;
                }

            }
        
            // Change status of file part
            planItem.Status = PlanItemStatus.MarkedForRestore;

            // ReportProgress tells the main thread you have finished
            var eventArgs2 = new FilePartProcessFinishedEventArgs(0, planItem);
            backgroundWorker.ReportProgress(0, eventArgs2);
        }

        /// <summary>
        /// Static, so calls into RestoreLib.RestoreFile are serialized across the decrypt workers
        /// of all instances.
        /// </summary>
        private static object RestoreLock = new object();
        /// <summary>
        /// Shared by the dump, load and verify methods, which all read and write single
        /// FileRepresentation objects.
        /// </summary>
        private static readonly DataContractSerializer FileRepSerializer = new DataContractSerializer(typeof(FileRepresentation));

        /// <summary>
        /// Restores a single file part
        /// </summary>
        /// <param name="planItem"></param>
        private void RestoreFile(PlanItem planItem)
        {
            // Assembles one file from its downloaded parts into the save location, using the
            // DoneFile item's name and ID to find the raw folder.
            if (tempDirRaw == null) return;
            string path = string.Concat(SaveLocation, planItem.FullPathOnServer).Replace("#-#", "").Replace("#~#", "");
            string tempDirRawStr = tempDirRaw.FullName;
            // Raw folder for this file: the Raw path with trailing spaces removed, plus ID and
            // name, plus a trailing backslash.
            string rawFile = tempDirRawStr.TrimEnd(' ') + planItem.ID + planItem.Name + @"\";
            string rawFileOrig = planItem.Name.TrimEnd(' ');
            string destFile = path + rawFileOrig;

            // Destinations with a ".." segment are logged and refused before anything is written.
            if (HasParentSegment(string.Concat(planItem.FullPathOnServer, planItem.Name).Replace("#-#", "").Replace("#~#", "")))
            {
                GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file {0} - invalid file path", destFile));
                return;
            }

            GlobalParameters.GlobalCommands globalCommands = new GlobalParameters.GlobalCommands();

            try
            {
                // The library writes an error text into this buffer; it is read with
                // Encoding.Default and trailing NUL characters are trimmed.
                var msgBuff = new byte[1000];
                var result = -1;
                // Taken before the restore, so the retry path below knows whether the destination
                // existed beforehand.
                var fileExisted = globalCommands.CheckFileOrDirExists(destFile);
                if (result == -1)
                {
                    lock (RestoreLock)
                    {
                        RestoreSystem.Infra.RestoreLib.RestoreFile(rawFile, planItem.Name, Settings.Instance.EncKey, path, msgBuff, ref result);
                    }
                    // Any non-zero result is treated as failure.
                    if (result != 0)
                    {
                        var message = System.Text.Encoding.Default.GetString(msgBuff).TrimEnd('\0');
                    
                        GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file {0} - {1}", path, message));
                        #region long name fix
                        // Retry path: each part whose path contains "\" + name + its own last 13
                        // characters is moved into a fresh GUID folder and renamed to a short
                        // fixed name with that same suffix. The library then runs again with that
                        // folder as both input and output.
                        var tDir = tempDirBase.FullName + Guid.NewGuid().ToString();
                        var fName = "TempFileName.tmp";
                        var filesInDirs = new List<string>();
                        var dirsFromDirs = new List<string>();
                        globalCommands.GetFilesAndDirs(rawFile.TrimEnd('\\'), out filesInDirs, out dirsFromDirs, true);
                        foreach (var f in filesInDirs)
                        {
                            var nm = f.Substring(f.Length - 13);
                            if (f.Contains(@"\" + rawFileOrig + nm))
                            globalCommands.MoveWithCreateDir(f, tDir + @"\" + fName + nm, false);
                        }

                        var retryResult = 0;
                        lock (RestoreLock)
                        {
                            RestoreSystem.Infra.RestoreLib.RestoreFile(tDir, fName, Settings.Instance.EncKey, tDir, msgBuff, ref retryResult);
                        }
                        var file2 = tDir + @"\" + fName;
                        // Failure if the library reports non-zero or produced no output file.
                        if (!globalCommands.CheckFileOrDirExists(file2) || retryResult != 0)
                        {
                            message = System.Text.Encoding.Default.GetString(msgBuff).TrimEnd('\0');
                            GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file {0} - {1}", path, message));
                        }
                        else {
                            // The move may overwrite when overwriteExistingFiles is on, or when
                            // the destination was absent before this restore; a file that already
                            // existed is kept when overwriting is off.
                            globalCommands.MoveWithCreateDir(file2, destFile, allowOverwrite: overwriteExistingFiles || AllowOverWrite(fileExisted));

                            SetFileDates(destFile, planItem.CreateDated, planItem.ModifiedDate);
                        }
                        #endregion
                    }
                    else SetFileDates(destFile, planItem.CreateDated, planItem.ModifiedDate);

                    // Afterwards, whatever the outcome, files left in the raw folder whose path
                    // contains "\" + name + ".S" are deleted.
                    var leftFiles = new List<string>();
                    var leftDirs = new List<string>();
                    globalCommands.GetFilesAndDirs(rawFile.TrimEnd('\\'), out leftFiles, out leftDirs, true);
                    foreach (var f in leftFiles)
                    {
                        if (f.Contains(@"\" + rawFileOrig + ".S"))
                        {
                            globalCommands.DeleteLongFile(f);
                        }
                    }
                }
                planItem.Status = PlanItemStatus.MarkedForRestore;
                

                try
                {
                    // A missing destination throws here and the size event is skipped; the item is
                    // still marked for restore.
                    long fileSize = new FileInfo(destFile).Length;

                    var eventArgs = new FileRestoreFinishedEventArgs(fileSize, planItem);
                    backgroundWorker.ReportProgress(0, eventArgs);
                }
                catch { }
            }
            catch (Exception ex)
            {
                GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file {0} - {1}", destFile, ex.Message));
            }
        }

        /// <summary>
        /// True when any segment, split on either slash, contains ".." and is made only of dots and
        /// spaces: "a\..\b" and "a\.. \b" are true, "a\..b" and "a\.\b" are false. Null or empty
        /// input returns false.
        /// </summary>
        private static bool HasParentSegment(string relativePath)
        {
            if (String.IsNullOrEmpty(relativePath)) return false;
            foreach (var segment in relativePath.Split('\\', '/'))
            {
                if (segment.Contains("..") && segment.Trim(' ', '.').Length == 0) return true;
            }
            return false;
        }

        bool TooManyRestorePrcs()
        {
            // True when more than 20 processes named RestoreFileCommand are running.
            return System.Diagnostics.Process.GetProcessesByName("RestoreFileCommand").Length > 20;
        }

        string GetString(byte[] p)
        {
            // Writes each byte as a decimal number followed by "|": { 1, 255 } gives "1|255|".
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                sb.Append(p[i] + "|");
            }
                return sb.ToString();
        }

        /// <summary>
        /// Sets the created and modified date of the restored file
        /// </summary>
        /// <param name="filefullpath"></param>
        /// <param name="createdDate"></param>
        /// <param name="modifiedDate"></param>
        private void SetFileDates(string filefullpath, DateTime createdDate, DateTime modifiedDate)
        {
            // Logs the path and both dates, then hands the actual change to FileDateModifer.
            GlobalParameters.GlobalCommands.WriteToLog(String.Format("{0} | {1} | {2}", filefullpath, createdDate, modifiedDate));
            RestoreClient.FileDateModifer.SetFileDates(filefullpath, createdDate, modifiedDate);
        }

        private bool AllowOverWrite(bool didFileExistBeforeRestore)
        {
            // True only when the destination did not exist before the restore.
            return !didFileExistBeforeRestore;
        }

        /// <summary>
        /// Serializes the logic plan to the disk, at the client folder's Plan subfolder
        /// </summary>
        /// <returns></returns>
        private bool SerializePlan()
        {
            // FileMode.Create replaces the single Plan file each time, so only the latest file's
            // plan is kept; an error is logged and gives false, which callers ignore.
            var success = false;

            try
            {
                using (FileStream fileStream = File.Open(tempDirPlan.FullName + "Plan",
                    FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    planSerializer.WriteObject(fileStream, plan);
                }

                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                try
                {
                    String log = "Error: could not serialize plan to disk." + Environment.NewLine + "Exception: " + ex;
                    GlobalParameters.GlobalCommands.WriteToLog(log);
                }
                catch (Exception) { }
            }

            return success;
        }

        /// <summary>
        /// Takes suspendLock and sleeps without limit. Monitor.Exit must run on the thread that
        /// entered, so the lock is released in this thread's own abort handler.
        /// </summary>
        private void SuspendClickThread()
        {
            try
            {
                Monitor.Enter(suspendLock);
                Thread.Sleep(-1);
            }
            catch (ThreadAbortException)
            {
                try
                {
                    Monitor.Exit(suspendLock);
                }
                catch (Exception) { }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Takes suspendLock and polls AbortRestore once a second; a ThreadAbortException makes it
        /// release the lock.
        /// </summary>
        private void SuspendFailThread()
        {
            try
            {
                Monitor.Enter(suspendLock);
                while (AbortRestore == false) Thread.Sleep(1000);
            }
            catch (ThreadAbortException)
            {
                try
                {
                    Monitor.Exit(suspendLock);
                }
                catch (Exception) { }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Drains the shared queue into numbered files FileRep0, FileRep1 and so on, in a new
        /// folder named with the current ticks; mainDir is expected to end with a separator. Any
        /// error returns "DumpFailed", and the files already written stay on disk.
        /// </summary>
        public static string DumpQueueToTempDir(string mainDir)
        {
            var tempDir = mainDir + @"QueueDump_" + System.DateTime.Now.Ticks;
            
            Directory.CreateDirectory(tempDir);
            
            try
            {
                var c = 0;
                while (FileRepsQueue.Count > 0)
                {
                    using (FileStream fileStream = new FileStream(string.Format(@"{0}\\FileRep{1}", tempDir, c++), 
                        FileMode.Create))
                    {
                        FileRepresentation fileRep;
                        lock (DequeueLockObject) { fileRep = FileRepsQueue.Dequeue(); }
                        FileRepSerializer.WriteObject(fileStream, fileRep);
                    }
                       
                }
            }
            catch
            {
                return "DumpFailed";
            }

            return tempDir;
        }

        /// <summary>
        /// Names the files FileRep0, FileRep1 and so on across calls; AbortAndResetManager restarts
        /// it at 0.
        /// </summary>
        private static int _serializedFileCounter = 0;
        public static bool SerializeFileRep(FileRepresentation file, String targetDir)
        {
            // Created outside the try, so a failure to create the folder throws instead of
            // returning false.
            Directory.CreateDirectory(targetDir);
            
            try
            {
                using (FileStream fileStream = new FileStream(string.Format(@"{0}\\FileRep{1}", 
                    targetDir, _serializedFileCounter++), FileMode.Create))
                {
                    FileRepSerializer.WriteObject(fileStream, file);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enqueues every file in the folder and deletes each one right after enqueuing it; on the
        /// first failure it returns false and leaves the remaining files in place.
        /// </summary>
        public static bool LoadFromDumpDir(string dir)
        {
            try
            {
                var files = Directory.GetFiles(dir);
                foreach(var f in files)
                {
                    using (FileStream fileStream = new FileStream(f,
                        FileMode.Open))
                    {
                        var file = (FileRepresentation)FileRepSerializer.ReadObject(fileStream);
                        lock (DequeueLockObject) { FileRepsQueue.Enqueue(file); }
                    }
                    File.Delete(f);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static bool StopLoadingFileReps = false;

        /// <summary>
        /// Background loader: waits for the folder to exist, queues each file, then rescans every
        /// 10 seconds until StopLoadingFileReps is set. Errors are swallowed.
        /// </summary>
        public static void LoadFileReps()
        {
            while (!StopLoadingFileReps)
            {
            	try
            	{
            		while (!Directory.Exists(SerializedFileRepsPath))
	            	{
	            		if (StopLoadingFileReps) return;
	            		if (AbortRestore) return;

	            		Thread.Sleep(100);     		
	            	}
	
	                // The "*." pattern matches names without an extension, such as those
	                // SerializeFileRep writes, so files already renamed to ".needVerify" are not
	                // loaded twice.
	                var files = Directory.GetFiles(SerializedFileRepsPath, "*.");
	                foreach (var f in files)
	                {
	                	while (FileRepsQueue.Count > 10000 && !AbortRestore) Thread.Sleep(10);
	                	
	                    if (AbortRestore) return;
	                    if (StopLoadingFileReps) return;
	
	                    using (FileStream fileStream = new FileStream(f,
	                        FileMode.Open))
	                    {
	                        var file = (FileRepresentation)FileRepSerializer.ReadObject(fileStream);
	                        lock (DequeueLockObject) { FileRepsQueue.Enqueue(file); }
	                    }
	                    
	                    // The rename hands the file over to RestoredVerifyer.
	                    File.Move(f, f + ".needVerify");
	                }
				}
				catch{}
        		Thread.Sleep(10000);
            }
        }
        /// <summary>
        /// Count of files confirmed on disk; AbortAndResetManager resets it.
        /// </summary>
        public static int RestoreVerifiedCount = 0;
        /// <summary>
        /// Checks once a second that each ".needVerify" file's destination exists, deleting
        /// confirmed files and counting them. Completion is only decided in the final branch, when
        /// no more files are coming and no instance is busy.
        /// </summary>
        public static void RestoredVerifyer()
        {
            var i = 0;
            GlobalParameters.GlobalCommands globalCommands = new GlobalParameters.GlobalCommands();
            while (!StopLoadingFileReps)
            {
                i = 0;
                try
                {
                    while (!Directory.Exists(SerializedFileRepsPath))
                    {
                        if (StopLoadingFileReps) return;
                        if (AbortRestore) return;

                        Thread.Sleep(100);
                    }

                    var files = Directory.GetFiles(SerializedFileRepsPath, "*.needVerify");
                    #region last files
                    // Final phase: NoMoreFilesFlag is set and every instance reports idle, where
                    // empty dictionaries also count as idle.
                    if (NoMoreFilesFlag && NoOneIsDecrypting() && NoOneIsDownloading())
                    {
                        // An empty folder means every file was verified and removed, so the
                        // restore is complete.
                        if (Directory.GetFiles(SerializedFileRepsPath).Length == 0) 
                        { 
                                RestoreCompleted = true;
                                return; 
                        }
                        foreach (var f in files)
                        {
                            if (AbortRestore) return;
                            if (StopLoadingFileReps) return;

                            var outString = string.Empty;
                            using (FileStream fileStream = new FileStream(f,
                            FileMode.Open))
                            {
                                var file = (FileRepresentation)FileRepSerializer.ReadObject(fileStream);
                                outString = (SaveLocation + file.FullPathOnServer + file.Name).Replace("#-#", "").Replace("#~#", "");
                            }
                            if (File.Exists(outString))
                            {
                                RestoreVerifiedCount++;
                                File.Delete(f);
                            }
                        }
                        // Unconfirmed files are renamed to drop ".needVerify" and gain one "#".
                        // This makes them extensionless again, so LoadFileReps queues them once
                        // more. After six such rounds the name contains "######", and the file is
                        // logged as failed and deleted instead.
                        files = Directory.GetFiles(SerializedFileRepsPath, "*.needVerify");
                        foreach (var f in files)
                        {
                            if (f.Contains("######"))
                            {
                                using (FileStream fileStream = new FileStream(f,
                                FileMode.Open))
                                {
                                    var file = (FileRepresentation)FileRepSerializer.ReadObject(fileStream);
                                    var path = (SaveLocation + file.FullPathOnServer + file.Name).Replace("#-#", "").Replace("#~#", "");
                                    var err = "Too Many Retries , Failed to verify file";
                                    GlobalParameters.GlobalCommands.WriteToLog(string.Format("Error restoring file {0} - {1}", path, err));
                                }
                                File.Delete(f);
                                continue;
                            }

                            if (AbortRestore) return;

                            try
                            {
                                File.Move(f, f.Substring(0, f.Length - ".needVerify".Length) + "#");
                            }
                            catch { }
                        }
                        // Waits up to 15 seconds, checking each second whether the retried files
                        // have all cleared.
                        for (var iii = 0; iii < 15; iii++)
                        {
                            if (NoMoreFilesFlag && NoOneIsDecrypting() && NoOneIsDownloading())
                            {
                                if (Directory.GetFiles(SerializedFileRepsPath).Length == 0)
                                {
                                    RestoreCompleted = true;
                                    return;
                                }
                            }
                            Thread.Sleep(1000);
                        }
                        continue;    
                    }
                    #endregion

                    // Normal pass: destinations that exist are counted and deleted.
                    foreach (var f in files)
                    {

                        if (AbortRestore) return;
                        if (StopLoadingFileReps) return;

                        var exists = false;
                        var outString = string.Empty;
                        using (FileStream fileStream = new FileStream(f,
                            FileMode.Open))
                        {
                            var file = (FileRepresentation)FileRepSerializer.ReadObject(fileStream);
                            outString = (SaveLocation + file.FullPathOnServer + file.Name).Replace("#-#", "").Replace("#~#", "");
                            if (globalCommands.CheckFileOrDirExists(outString)) exists = true;
                        }
                        if (exists)
                        {
                            RestoreVerifiedCount++;
                            File.Delete(f);
                        }
                        else i++;

                        // More than 5000 misses in one pass pauses for 300 seconds, checking for
                        // abort each second, and then abandons the rest of the pass.
                        if (i > 5000)
                        {
                            for (var iii = 0; iii < 300; iii++)
                            {
                                Thread.Sleep(1000);
                                if (AbortRestore) return;
                            }

                            break;
                        }
                    }
                }
                catch { }
                Thread.Sleep(1000);
            }
        }

        private static bool NoOneIsDownloading()
        {
            // True when no instance has its downloading flag set.
            return !IsDownloading.Any(o => o.Value);
        }

        private static bool NoOneIsDecrypting()
        {
            // True when no instance has its decrypting flag set.
            return !IsDecrypting.Any(o => o.Value);
        }
    }
}
