/*
 * Drives a restore across eight DownloadManagerPlus instances, each started by
 * SetupDownloadManagers on its own BackgroundWorker. Their progress reports are folded into static
 * counters that raise an event whenever they are set. Part-finished reports feed the downloaded
 * and skipped byte totals, file-finished reports feed the restored file count and byte total, and
 * a process-finished report sets RestoreCompleted. CloseDownloaders aborts the managers and blocks
 * until each reports AllDone; AbortAndReset also zeroes the counters and cancels the workers. All
 * of this state is static and shared by every caller.
 */
using System;
using RestoreSystem.DataObjects;
using System.IO;
using RestoreSystem;
using DownloadManagers;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace RestoreSystem.RestoreClient
{
    public static class DownloadManagerController
    {
        public delegate void DisplayProp_FilesRestoredHandler(int FilesRestored);
        public delegate void DisplayProp_FilesToRestoreHandler(int FilesToRestore);
        public delegate void DisplayProp_TotalDownloadedHandler(Int64 TotalDownloaded);
        public delegate void DisplayProp_TotalRestoredHandler(Int64 TotalRestored);
        public delegate void DisplayProp_TotalSkippedHandler(Int64 TotalSkipped);
        public delegate void RestoreCompletedEventHandler();

        public static event DisplayProp_FilesRestoredHandler DisplayProp_FilesRestoredUpdated;

        /// <summary>
        /// Every set, even one with an unchanged value, raises DisplayProp_FilesRestoredUpdated
        /// with the new value on the setting thread.
        /// </summary>
        private static int _DisplayProp_FilesRestored = 0;
        public static int DisplayProp_FilesRestored
        {
            get { return _DisplayProp_FilesRestored; }
            set
            {
                _DisplayProp_FilesRestored = value;
                if (DisplayProp_FilesRestoredUpdated != null)
                {
                    DisplayProp_FilesRestoredUpdated(_DisplayProp_FilesRestored);
                }
            }
        }
        public static event DisplayProp_FilesToRestoreHandler DisplayProp_FilesToRestoreUpdated;
        private static int _DisplayProp_FilesToRestore = 0;
        /// <summary>
        /// Public, so other code can lock on it too. The setter holds it while storing the value
        /// and while the subscribers run, so a handler that blocks also blocks other setters of
        /// this counter.
        /// </summary>
        public static object lockObject_DisplayProp_FilesToRestore = new object();
        public static int DisplayProp_FilesToRestore
        {
            get { return _DisplayProp_FilesToRestore; }
            set
            {
                lock (lockObject_DisplayProp_FilesToRestore)
                {
                    _DisplayProp_FilesToRestore = value;
                    if (DisplayProp_FilesToRestoreUpdated != null)
                    {
                        DisplayProp_FilesToRestoreUpdated(_DisplayProp_FilesToRestore);
                    }
                }
            }
        }



        public static event DisplayProp_TotalDownloadedHandler DisplayProp_TotalDownloadedUpdated;
        private static Int64 _DisplayProp_TotalDownloaded = 0;
        public static object lockObject_DisplayProp_TotalDownloaded = new object();
        public static Int64 DisplayProp_TotalDownloaded
        {
            get { return _DisplayProp_TotalDownloaded; }
            set
            {
                lock (lockObject_DisplayProp_TotalDownloaded)
                {
                    _DisplayProp_TotalDownloaded = value;
                    if (DisplayProp_TotalDownloadedUpdated != null)
                    {
                        DisplayProp_TotalDownloadedUpdated(_DisplayProp_TotalDownloaded);
                    }
                }
            }
        }

        public static event DisplayProp_TotalRestoredHandler DisplayProp_TotalRestoredUpdated;
        private static Int64 _DisplayProp_TotalRestored = 0;
        public static object lockObject_DisplayProp_TotalRestored = new object();
        

        public static Int64 DisplayProp_TotalRestored
        {
            get { return _DisplayProp_TotalRestored; }
            set
            {
                lock (lockObject_DisplayProp_TotalRestored)
                {
                    _DisplayProp_TotalRestored = value;
                    if (DisplayProp_TotalRestoredUpdated != null)
                    {
                        DisplayProp_TotalRestoredUpdated(_DisplayProp_TotalRestored);
                    }
                }
            }
        }




        public static event DisplayProp_TotalSkippedHandler DisplayProp_TotalSkippedUpdated;
        private static Int64 _DisplayProp_TotalSkipped = 0;
        public static object lockObject_DisplayProp_Skipped = new object();
        
        public static Int64 DisplayProp_TotalSkipped
        {
            get { return _DisplayProp_TotalSkipped; }
            set
            {
                lock (lockObject_DisplayProp_Skipped)
                {
                    _DisplayProp_TotalSkipped = value;
                    if (DisplayProp_TotalSkippedUpdated != null)
                    {
                        DisplayProp_TotalSkippedUpdated(_DisplayProp_TotalSkipped);
                    }
                }
            }
        }        

        public static event RestoreCompletedEventHandler RestoreCompletedEvent;
        private static bool _RestoreCompleted = false;
        public static bool RestoreCompleted
        {
            get { return _RestoreCompleted; }
            set
            {
                _RestoreCompleted = value;
                if (RestoreCompletedEvent != null)
                {
                    RestoreCompletedEvent();
                }
            }
        }

        
        /// <summary>
        /// Eight slots, one manager per worker at the same index; they stay null until
        /// SetupDownloadManagers fills them.
        /// </summary>
        private static readonly DownloadManagerPlus[] DownloadManagers = new DownloadManagerPlus[8];
        private static readonly BackgroundWorker[] BackgroundWorkers = new BackgroundWorker[8];

        /// <summary>
        /// Read only when SetupDownloadManagers builds the managers, so changing it later does not
        /// affect managers already running.
        /// </summary>
        public static bool OverWriteFiles = false;

        public static void AbortAndReset()
        {
            CloseDownloaders();
            // The backing fields are reset directly, so no Updated event fires and subscribers
            // keep showing the old values until the next set.
            _DisplayProp_FilesRestored = 0;
            _DisplayProp_FilesToRestore = 0;
            _DisplayProp_TotalDownloaded = 0;
            _DisplayProp_TotalRestored = 0;
            _DisplayProp_TotalSkipped = 0;
            // CloseDownloaders has already aborted the managers; this loop also cancels each
            // worker. Before SetupDownloadManagers has run, the slots are null, and the exception
            // on each is caught, so every index is still visited.
            for (int x = 0; x < DownloadManagers.Length; x++)
            {
                try
                {
                    BackgroundWorkers[x].CancelAsync();
                    DownloadManagers[x].Abort();
                }
                catch
                {

                }
            }
        }

        public static void CloseDownloaders()
        {
            foreach (DownloadManagerPlus plus in DownloadManagers)
            {
                try
                {
                    if (plus != null) plus.Abort();
                }
                catch
                {

                }
            }

            // Polls every 100 ms until each manager's AllDone is true, blocking the calling thread
            // meanwhile; backgroundWorker_DoWork sets AllDone once Start returns. If any slot is
            // still null, the predicate throws, the exception is caught and the method returns
            // without waiting.
            try
            {
                while (DownloadManagers.Any(o => o.AllDone == false)) Thread.Sleep(100);
            }
            catch
            {

            }
        }

        public static void SetupDownloadManagers(string TargetPath,string versionToRestore)
        {
            // The temp directory goes on the root of the target's drive: a TargetPath of
            // D:\Restore\ gives D:\DTK_TEMP\.
            global::DownloadManagers.Settings.Instance.TempDir = new DirectoryInfo( TargetPath).Root + @"DTK_TEMP\";
            for (int i = 0; i < DownloadManagers.Length; i++)
            {
                BackgroundWorkers[i] = new BackgroundWorker();
                // The progress handler below depends on reports made through these workers, and
                // BackgroundWorker.ReportProgress throws unless this is set.
                BackgroundWorkers[i].WorkerReportsProgress = true;
                BackgroundWorkers[i].DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                BackgroundWorkers[i].ProgressChanged += new ProgressChangedEventHandler(DownloadManagerController_ProgressChanged);
                BackgroundWorkers[i].RunWorkerCompleted += new RunWorkerCompletedEventHandler(DownloadManagerController_RunWorkerCompleted);
                // The worker, target path, OverWriteFiles and version go to the constructor. The
                // two restore flags from the shared settings are assigned before the worker
                // starts, so the manager has them from its first step.
                DownloadManagers[i] = new DownloadManagerPlus(BackgroundWorkers[i], TargetPath, true, OverWriteFiles,versionToRestore);
                DownloadManagers[i].RestoreDeletedFiles = global::DownloadManagers.Settings.Instance.RestoreDeletedFiles;
                DownloadManagers[i].RestoreFiles = global::DownloadManagers.Settings.Instance.RestoreFiles;
                // The manager is passed as the argument, which backgroundWorker_DoWork casts back
                // to DownloadManagerPlus.
                BackgroundWorkers[i].RunWorkerAsync(DownloadManagers[i]);
            }

        }

        static void DownloadManagerController_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set when an exception escaped DoWork, that is, when Start threw; a normal
            // finish is not logged.
            if (e.Error != null)
                GlobalParameters.GlobalCommands.WriteToLog("Error: download manager stopped." + Environment.NewLine + "Exception: " + e.Error);
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the synchronization context that was current
        /// when RunWorkerAsync was called. So when setup runs on a UI thread, these counter updates
        /// and their events happen there, one report at a time. Each report is matched by the type
        /// of its UserState.
        /// </summary>
        static void DownloadManagerController_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FilePartProcessFinishedEventArgs partProcessFinishedEventArgs;
            if (e.UserState is FilePartProcessFinishedEventArgs)
            {
                partProcessFinishedEventArgs = (FilePartProcessFinishedEventArgs)e.UserState;
                PlanItem item = partProcessFinishedEventArgs.PlanItem;
                // Every finished part counts toward the downloaded total, skipped or not: a
                // skipped part of 4096 bytes adds 4096 to both TotalDownloaded and TotalSkipped.
                DisplayProp_TotalDownloaded += item.Size;
                if (item.Status == PlanItemStatus.Skipped)
                {
                    DisplayProp_TotalSkipped += item.Size;
                }
            }

            if(e.UserState is FileRestoreFinishedEventArgs)
            {
                // Each finished file is counted, but its bytes go to TotalRestored only when its
                // status is Changed.
                DisplayProp_FilesRestored++;
                FileRestoreFinishedEventArgs fileRestoreFinishedEventArgs = (FileRestoreFinishedEventArgs)e.UserState;
                PlanItem item = fileRestoreFinishedEventArgs.PlanItem;
                if (item.Status == PlanItemStatus.Changed)
                {
                    DisplayProp_TotalRestored += fileRestoreFinishedEventArgs.FileSize;
                }
            }
            DecryptStartedEventArgs decryptStartedEventArgs;
            if ((decryptStartedEventArgs = e.UserState as DecryptStartedEventArgs) != null)
            {
                DisplayProp_TotalSkipped += 0;
            }
            if(e.UserState is RestoreProcessFinishedEventArgs)
            {
                // Setting the property raises RestoreCompletedEvent each time such a report
                // arrives, even if it is already true.
                RestoreCompleted = true;
                
            }
        }

        static void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // RunWorkerAsync in SetupDownloadManagers passes the manager as the argument, so this
            // cast holds for every worker created there.
            DownloadManagerPlus plus = (DownloadManagerPlus)e.Argument;
            try
            {
                plus.Start();
            }
            finally
            {
                // A manager whose Start throws counts as done too (its error is logged on completion),
                // so CloseDownloaders does not wait for it forever; the others go on with the queue.
                plus.AllDone = true;
            }
        }
    }
}
