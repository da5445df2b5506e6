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
        /// Fetches the station folder's tree, then prepares and starts the download managers the
        /// way DownloadForm does when Start Restore is pressed.
        /// </summary>
        private void StartRestore(string destination, Action onCompleted)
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
            string fileReps = Path.Combine(server.Root, "reps-" + Guid.NewGuid().ToString("N"));
            foreach (FileRepresentation file in Files(treeView.TopNode))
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
