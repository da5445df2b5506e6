/*
 * Runs real restores against a backup server provided by the shared fixture. The restores go
 * either straight through the static download managers or through DownloadForm with its modal
 * prompts answered automatically. The managers report to the thread that started them, so each
 * wait pumps WinForms messages with DoEvents instead of blocking. Settings.Instance, the static
 * queue and the controller are global, so every restore begins with an abort-and-reset and every
 * test ends with Stop in a finally. All tests in the "server" collection share the fixture, and
 * xUnit never runs tests of one collection in parallel, which keeps that global state from being
 * shared mid-run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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
        /// <summary>
        /// Supplies Root for scratch folders, Source for the original files, LoadClientSettings,
        /// WriteSourceFile and Backup.
        /// </summary>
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
            // The tree is expanded completely so that Files can reach every file node without
            // further server calls.
            manager.RecursiveExpand(treeView.TopNode);

            Settings settings = Settings.Instance;
            settings.ClientName = clientSettings.ClientName;
            settings.EncKey = clientSettings.EncriptionKey;
            settings.EncPass = clientSettings.EncriptionPassword;
            settings.StationName = clientSettings.ClientStationName;
            settings.RestorePath = destination;
            settings.RestoreFiles = settings.RestoreDeletedFiles = true;

            // Both managers are reset before StartManager, so a queue or abort left over from an
            // earlier test cannot leak into this restore.
            DownloadManagerController.AbortAndReset();
            DownloadManagerPlus.AbortAndResetManager();
            DownloadManagerPlus.StartManager();
            return Files(treeView.TopNode).ToList();
        }

        /// <summary>Prepares, then starts the eight download managers as DownloadForm does.</summary>
        private void StartRestore(string destination, Action onCompleted)
        {
            List<FileRepresentation> files = PrepareRestore(destination);
            // Each run serializes its file list into a new folder under Root, so earlier runs'
            // files are never picked up.
            string fileReps = Path.Combine(server.Root, "reps-" + Guid.NewGuid().ToString("N"));
            foreach (FileRepresentation file in files)
                Assert.True(DownloadManagerPlus.SerializeFileRep(file, fileReps));
            // The flag and the path are set before the loader thread starts, so LoadFileReps sees
            // them from its first pass. Both threads are background threads, so a stuck one cannot
            // keep the test process alive.
            DownloadManagerPlus.NoMoreFilesFlag = true;
            DownloadManagerPlus.SerializedFileRepsPath = fileReps;
            new Thread(DownloadManagerPlus.LoadFileReps) { IsBackground = true }.Start();
            new Thread(DownloadManagerPlus.RestoredVerifyer) { IsBackground = true }.Start();

            DownloadManagerController.RestoreCompletedEventHandler completed = null;
            // The handler removes itself before calling back, so a later test's restore cannot
            // fire this test's callback. completed is declared as null first because the lambda
            // refers to itself.
            completed = () => { DownloadManagerController.RestoreCompletedEvent -= completed; onCompleted(); };
            DownloadManagerController.RestoreCompletedEvent += completed;
            DownloadManagerController.OverWriteFiles = false;
            // ".VFFF" is the largest three-hex-digit version, so each file is restored from its
            // newest parts (see VersionRulesTests).
            DownloadManagerController.SetupDownloadManagers(destination, ".VFFF");
        }

        private static IEnumerable<FileRepresentation> Files(RadTreeNode node)
        {
            // A node tagged with a FileRepresentation is a leaf and is returned. Any other node is
            // a folder, so its children are searched recursively.
            return node.Nodes.SelectMany(child => child.Tag is FileRepresentation ? new[] { (FileRepresentation)child.Tag } : Files(child));
        }

        /// <summary>
        /// The managers report progress to the thread that created them (here the test's, which
        /// has WinForms' synchronization context, as the program's UI thread has).
        /// </summary>
        private static bool WaitPumpingMessages(ManualResetEventSlim done, TimeSpan timeout)
        {
            return WaitPumpingMessages(() => done.IsSet, timeout);
        }

        internal static bool WaitPumpingMessages(Func<bool> done, TimeSpan timeout)
        {
            // The loop polls every 50 ms. It returns done() evaluated once more, so a condition
            // met right at the deadline still counts. Passed () => false, it simply pumps messages
            // for the whole timeout.
            DateTime end = DateTime.Now + timeout;
            while (!done() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        /// <summary>
        /// The restore window for one folder of the browsed tree, as Restore Selected opens it.
        /// </summary>
        private DownloadForm OpenDownloadForm(string folderName, Action<FolderRepresentation> prepare = null)
        {
            ClientSettings clientSettings = server.LoadClientSettings();
            var treeView = new RadTreeView();
            var manager = new TreeViewManager(clientSettings, treeView);
            Assert.True(manager.GetRootFolder());
            manager.RecursiveExpand(treeView.TopNode);
            // Single requires exactly one folder with that text anywhere in the tree.
            RadTreeNode node = Folders(treeView.TopNode).Single(n => n.Text == folderName);
            // prepare runs before the form is built, so the form sees the changed folder.
            if (prepare != null) prepare((FolderRepresentation)node.Tag);
            // Callers dispose ParentForm themselves when they are done.
            var form = new DownloadForm(clientSettings, manager, new List<RadTreeNode> { node }, treeView) { ParentForm = new ShapedForm() };
            form.SetFolderRepresentation((FolderRepresentation)node.Tag);
            form.Show();
            return form;
        }

        private static IEnumerable<RadTreeNode> Folders(RadTreeNode node)
        {
            // Only folder-tagged nodes are yielded, each one before its own subfolders
            // (depth-first, pre-order).
            return node.Nodes.Where(n => n.Tag is FolderRepresentation).SelectMany(n => new[] { n }.Concat(Folders(n)));
        }

        /// <summary>
        /// Answers each modal dialog with answer's choice (a plain message box is just closed by
        /// it) while the test pumps messages.
        /// </summary>
        internal static System.Windows.Forms.Timer AnswerDialogs(Func<Form, DialogResult> answer)
        {
            // A WinForms timer ticks on this thread only while messages are pumped, either by a
            // dialog's modal loop or by DoEvents. Callers wrap it in using so it stops with the
            // scope.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied with ToList first, because setting DialogResult closes
                // a modal form and changes Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    DialogResult result = answer(dialog);
                    // YesNoForm keeps its own Result as well as DialogResult, so both are set.
                    if (dialog is YesNoForm) ((YesNoForm)dialog).Result = result;
                    dialog.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        private static int RestoredFiles(string destination)
        {
            // Counts files in all subfolders, and gives 0 rather than throwing when the
            // destination was never created.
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
            // The destination path ends in "/" because the settings receive it in that form.
            string destination = Path.Combine(server.Root, "restored") + "/";
            var completed = new ManualResetEventSlim();
            StartRestore(destination, completed.Set);
            try
            {
                Assert.True(WaitPumpingMessages(completed, TimeSpan.FromMinutes(2)));
            }
            finally
            {
                // Stop runs even when the wait times out, so the managers never keep running into
                // the next test.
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
            // A second backup after rewriting notes.txt gives that file a newer version, while
            // one.txt keeps only its first.
            server.Backup();
            string destination = Path.Combine(server.Root, "latest") + "/";
            List<FileRepresentation> files = PrepareRestore(destination);
            Settings.Instance.TempDir = Path.Combine(server.Root, "DTK_TEMP") + "/";
            // These two files are enqueued directly, which bypasses the serialized-list loader
            // used by StartRestore.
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
                // The restored file existing is not enough on its own. The loop also waits until
                // every IsDecrypting entry is false, and gives up after one minute.
                while (DateTime.Now < end && !(File.Exists(restored) && DownloadManagerPlus.IsDecrypting.All(o => !o.Value)))
                    Thread.Sleep(100);
            }
            finally
            {
                Stop();
            }
            // notes.txt must equal the rewritten source, which is its newest version.
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Source, "notes.txt")), File.ReadAllBytes(restored));
        }

        /// <summary>
        /// Restoring into the folder the items came from asks first: No leaves the destination
        /// untouched, Yes restores (and the completion's "Restore More.." closes the window).
        /// </summary>
        [Fact]
        public void RestoringIntoTheOriginalFolderWaitsForYes()
        {
            string destination = Path.Combine(server.Root, "original") + "/";
            Directory.CreateDirectory(destination);
            // The first No answers the first click's prompt. The next two Yes answers go to the
            // second click's prompt and to the completion dialog. Anything beyond those three gets
            // Cancel.
            var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes, DialogResult.Yes });
            DownloadForm form = OpenDownloadForm("station");
            using (AnswerDialogs(dialog => answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel))
            {
                try
                {
                    // The item content and the save location are given the same folder, which is
                    // what makes the form ask before restoring.
                    form.Controls.Find("textBoxItemContent", true).Single().Text = destination;
                    form.Controls.Find("textBoxSaveLocation", true).Single().Text = destination;
                    Control start = form.Controls.Find("buttonStartSuspendResume", true).Single();
                    Raise(start, "OnClick", EventArgs.Empty);
                    // Messages are pumped for a fixed 3 s, and afterwards nothing may have been
                    // written.
                    WaitPumpingMessages(() => false, TimeSpan.FromSeconds(3));
                    Assert.Equal(0, RestoredFiles(destination));

                    Raise(start, "OnClick", EventArgs.Empty);
                    // The form is expected to dispose itself once the completion dialog has been
                    // answered.
                    Assert.True(WaitPumpingMessages(() => form.IsDisposed, TimeSpan.FromMinutes(2)));
                }
                finally
                {
                    Stop();
                    form.ParentForm.Dispose();
                }
            }
            // An empty queue proves that all three prompts actually appeared.
            Assert.Empty(answers);
            foreach (string name in new[] { "docs/one.txt", "docs/big.bin", "notes.txt" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(server.Source, name)), File.ReadAllBytes(Path.Combine(destination, "C", "station", name)));
        }

        /// <summary>
        /// A folder the server does not have (any more) is asked for a few times, then the user is
        /// asked to retry; Cancel ends the restore. Without that end the watchdog stops the loop.
        /// </summary>
        [Fact]
        public void AFolderTheServerDoesNotHaveAsksToRetryOrCancel()
        {
            DownloadForm form = OpenDownloadForm("station");
            var asked = new List<string>();
            FieldInfo abortClicked = typeof(DownloadForm).GetField("abortClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            // This System.Threading.Timer is the watchdog. It fires once, on a pool thread, after
            // 60 s and sets the private abortClicked so the retry loop ends even if no dialog ever
            // appears.
            using (new System.Threading.Timer(_ => abortClicked.SetValue(form, true), null, 60000, Timeout.Infinite))
            using (AnswerDialogs(dialog => { asked.Add(((FormOkCancelMsg)dialog).MsgText); return DialogResult.Cancel; }))
                Assert.Null(form.GetFolderRepresentationFromServer(@"C#-#\station\gone\"));
            form.ParentForm.Dispose();
            // Single checks that the user was asked exactly once, after the silent retries.
            Assert.StartsWith("Could not get the folder data from the server.", asked.Single());
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// Asking for the backup dates of a folder without files (its whole tree already known) says
        /// so, and the click returns (without that, the watchdog ends its wait).
        /// </summary>
        [Fact]
        public void AskingForTheDatesOfAnEmptyFolderSaysSoAndReturns()
        {
            // Marking the folder fully expanded before the form exists means the form works only
            // from the tree it already has.
            DownloadForm form = OpenDownloadForm("empty", folder => folder.IsFullyExpanded = true);
            FieldInfo extracted = typeof(DownloadForm).GetField("versionsExtracted", BindingFlags.Instance | BindingFlags.NonPublic);
            bool forced = false;
            var asked = new List<Type>();
            DateTime end = DateTime.Now.AddSeconds(30);
            // The confirmation is answered Yes and the final message is just closed. Any
            // FormOkCancelMsg would get Cancel.
            using (AnswerDialogs(dialog => { asked.Add(dialog.GetType()); return dialog is FormOkCancelMsg ? DialogResult.Cancel : DialogResult.Yes; }))
            using (var watchdog = new System.Windows.Forms.Timer { Interval = 1000 })
            {
                // The watchdog sets the private versionsExtracted after 30 s and records that it
                // had to, so a click that never returns still lets the test finish and fail.
                watchdog.Tick += (s, e) => { if (DateTime.Now > end) { forced = true; extracted.SetValue(form, true); } };
                watchdog.Start();
                // The click handler runs synchronously and pumps its own dialogs, so this line
                // returns only once the click is finished.
                Raise(form.Controls.Find("comboBoxVersion", true).Single(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }
            form.ParentForm.Dispose();
            form.Dispose();
            // Exactly two dialogs are expected, a YesNoForm followed by a FormOkMsg, and the
            // watchdog must not have fired.
            Assert.Equal(new[] { typeof(YesNoForm), typeof(FormOkMsg) }, asked);
            Assert.False(forced);
        }

        [Fact]
        public void AbortStopsTheManagersBeforeTheRestoreCompletes()
        {
            string destination = Path.Combine(server.Root, "aborted");
            var completed = new ManualResetEventSlim();
            StartRestore(destination + "/", completed.Set);
            // Stop is called immediately after starting. The 500 ms pause lets any write already
            // in progress finish before counting.
            Stop();
            Thread.Sleep(500);
            int restoredAtAbort = RestoredFiles(destination);
            // The completion event must not arrive within 5 s, and no further files may appear.
            Assert.False(WaitPumpingMessages(completed, TimeSpan.FromSeconds(5)));
            Assert.Equal(restoredAtAbort, RestoredFiles(destination));
            // At least one of the three source files must be missing from the destination.
            Assert.True(restoredAtAbort < 3);
        }
    }
}
