using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DownloadManagers;
using RestoreSystem.DataObjects;
using RestoreSystem.RestoreClient;
using Telerik.WinControls.UI;
using Xunit;

namespace RestoreClient.Tests
{
    [Collection("server")]
    public class RestoreTests
    {
        private readonly RestoreServerFixture server;

        public RestoreTests(RestoreServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Fetches the station folder's tree and sets the download settings the way DownloadForm
        /// does when Start Restore is pressed; gives the station's files.
        /// </summary>
        private List<FileRepresentation> PrepareRestore(string destination)
        {
            ClientSettings clientSettings = server.LoadClientSettings();
            var treeView = new RadTreeView();
            var manager = new TreeViewManager(clientSettings, treeView);
            Assert.True(manager.GetRootFolder());
            manager.RecursiveExpand(treeView.TopNode);

            Settings settings = Settings.Instance;
            settings.ClientName = clientSettings.ClientName;
            settings.EncKey = clientSettings.EncriptionKey;
            settings.EncPass = clientSettings.EncriptionPassword;
            settings.StationName = clientSettings.ClientStationName;
            settings.RestorePath = destination;
            settings.RestoreFiles = settings.RestoreDeletedFiles = true;

            DownloadManagerController.AbortAndReset();
            DownloadManagerPlus.AbortAndResetManager();
            DownloadManagerPlus.StartManager();
            return Files(treeView.TopNode).ToList();
        }

        /// <summary>Prepares, then starts the eight download managers as DownloadForm does.</summary>
        private void StartRestore(string destination, Action onCompleted)
        {
            List<FileRepresentation> files = PrepareRestore(destination);
            string fileReps = Path.Combine(server.Root, "reps-" + Guid.NewGuid().ToString("N"));
            foreach (FileRepresentation file in files)
                Assert.True(DownloadManagerPlus.SerializeFileRep(file, fileReps));
            DownloadManagerPlus.NoMoreFilesFlag = true;
            DownloadManagerPlus.SerializedFileRepsPath = fileReps;
            new Thread(DownloadManagerPlus.LoadFileReps) { IsBackground = true }.Start();
            new Thread(DownloadManagerPlus.RestoredVerifyer) { IsBackground = true }.Start();

            DownloadManagerController.RestoreCompletedEventHandler completed = null;
            completed = () => { DownloadManagerController.RestoreCompletedEvent -= completed; onCompleted(); };
            DownloadManagerController.RestoreCompletedEvent += completed;
            DownloadManagerController.OverWriteFiles = false;
            DownloadManagerController.SetupDownloadManagers(destination, ".VFFF");
        }

        private static IEnumerable<FileRepresentation> Files(RadTreeNode node)
        {
            return node.Nodes.SelectMany(child => child.Tag is FileRepresentation ? new[] { (FileRepresentation)child.Tag } : Files(child));
        }

        /// <summary>
        /// The managers report progress to the thread that created them (here the test's, which
        /// has WinForms' synchronization context, as the program's UI thread has).
        /// </summary>
        private static bool WaitPumpingMessages(ManualResetEventSlim done, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (!done.IsSet && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return done.IsSet;
        }

        private static int RestoredFiles(string destination)
        {
            return Directory.Exists(destination) ? Directory.GetFiles(destination, "*", SearchOption.AllDirectories).Length : 0;
        }

        private static void Stop()
        {
            DownloadManagerController.AbortAndReset();
            DownloadManagerPlus.AbortAndResetManager();
        }

        [Fact]
        public void CheckedFilesAreRebuiltUnderTheDestination()
        {
            string destination = Path.Combine(server.Root, "restored") + "/";
            var completed = new ManualResetEventSlim();
            StartRestore(destination, completed.Set);
            try
            {
                Assert.True(WaitPumpingMessages(completed, TimeSpan.FromMinutes(2)));
            }
            finally
            {
                Stop();
            }
            foreach (string name in new[] { "docs/one.txt", "docs/big.bin", "notes.txt" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(server.Source, name)), File.ReadAllBytes(Path.Combine(destination, "C", "station", name)));
        }

        /// <summary>
        /// One manager restores "latest": a file unchanged since the first backup, then one changed
        /// in a second backup, each in its own newest version.
        /// </summary>
        [Fact]
        public void LatestRestoresEachFilesOwnNewestVersion()
        {
            server.WriteSourceFile("notes.txt", 20);
            server.Backup();
            string destination = Path.Combine(server.Root, "latest") + "/";
            List<FileRepresentation> files = PrepareRestore(destination);
            Settings.Instance.TempDir = Path.Combine(server.Root, "DTK_TEMP") + "/";
            foreach (string name in new[] { "one.txt", "notes.txt" })
                DownloadManagerPlus.FileRepsQueue.Enqueue(files.Single(f => f.Name == name));
            var worker = new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true };
            var plus = new DownloadManagerPlus(worker, destination, true, false, "Latest");
            worker.DoWork += (s, e) => plus.Start();
            worker.RunWorkerAsync();
            string restored = Path.Combine(destination, "C", "station", "notes.txt");
            try
            {
                DateTime end = DateTime.Now.AddMinutes(1);
                while (DateTime.Now < end && !(File.Exists(restored) && DownloadManagerPlus.IsDecrypting.All(o => !o.Value)))
                    Thread.Sleep(100);
            }
            finally
            {
                Stop();
            }
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Source, "notes.txt")), File.ReadAllBytes(restored));
        }

        [Fact]
        public void AbortStopsTheManagersBeforeTheRestoreCompletes()
        {
            string destination = Path.Combine(server.Root, "aborted");
            var completed = new ManualResetEventSlim();
            StartRestore(destination + "/", completed.Set);
            Stop();
            Thread.Sleep(500);
            int restoredAtAbort = RestoredFiles(destination);
            Assert.False(WaitPumpingMessages(completed, TimeSpan.FromSeconds(5)));
            Assert.Equal(restoredAtAbort, RestoredFiles(destination));
            Assert.True(restoredAtAbort < 3);
        }
    }
}
