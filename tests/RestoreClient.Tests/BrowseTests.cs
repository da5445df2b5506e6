using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GlobalParameters;
using RestoreSystem.DataObjects;
using RestoreSystem.RestoreClient;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Xunit;

namespace RestoreClient.Tests
{
    [Collection("server")]
    public class BrowseTests
    {
        private readonly RestoreServerFixture server;

        public BrowseTests(RestoreServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Browses in the main window's tree (the loading window shows while a folder expands), then
        /// checks a folder, the whole station and unchecks one file there, and presses Restore
        /// Selected with no node selected.
        /// </summary>
        [Fact]
        public void TreeShowsTheRootThenOneLevelPerExpandedFolderAndChecksPropagate()
        {
            using (var form = new Form1())
            {
                var treeView = (RadTreeView)form.Controls.Find("treeView1", true).Single();
                var manager = new TreeViewManager(server.LoadClientSettings(), treeView);

                Assert.True(manager.GetRootFolder());
                RadTreeNode drive = treeView.TopNode.Nodes.Single();
                Assert.Equal("[Root]", treeView.TopNode.Text);
                Assert.Equal("C:", drive.Text);
                Assert.Equal("[...]", drive.FirstNode.Name);

                Assert.True(manager.ExpandTreeViewNodeSingleLevel(drive, true));
                RadTreeNode station = drive.Nodes.Single();
                Assert.True(manager.ExpandTreeViewNodeSingleLevel(station, true));
                manager.ExpandTreeViewNodeSingleLevel(station, false); // expanded already: returns at once
                System.Threading.Thread.Sleep(1500); // the loading window has been shown by then
                Assert.True(RestoreTests.WaitPumpingMessages(() => !Application.OpenForms.OfType<FormLoading>().Any(), TimeSpan.FromSeconds(5)));
                Assert.Equal(new[] { "docs", "notes.txt" }, station.Nodes.Select(n => n.Text));
                Assert.Equal(@"[Root]\C:\station\notes.txt", station.Nodes[1].FullPath);
                Assert.IsType<FileRepresentation>(station.Nodes[1].Tag);
                Assert.Equal("[...]", station.Nodes[0].FirstNode.Name);

                RadTreeNode docs = station.Nodes[0];
                Assert.True(manager.ExpandTreeViewNodeSingleLevel(docs, true));
                Check(treeView, docs, true);
                Assert.Equal(ToggleState.Indeterminate, treeView.TopNode.CheckState);
                var picked = new List<RadTreeNode>();
                form.GetCheckedList(null, ref picked);
                Assert.Equal(new[] { docs }, picked);

                Check(treeView, station, true);
                Assert.True(docs.Nodes.All(n => n.Checked));
                Check(treeView, station.Nodes[1], false);
                Assert.Equal(ToggleState.Indeterminate, station.CheckState);
                Assert.Equal(ToggleState.Indeterminate, treeView.TopNode.CheckState);

                treeView.SelectedNode = null;
                using (RestoreTests.AnswerDialogs(dialog => DialogResult.OK))
                    typeof(Form1).GetMethod("buttonRestoreSelected_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });
                Application.OpenForms.OfType<DownloadForm>().Single().Dispose(); // closing would show the main window, which connects
            }
        }

        /// <summary>
        /// A folder's full tree comes as BinaryFormatter bytes (as DownloadForm fetches it too): the
        /// representations are built from them, any other type is refused.
        /// </summary>
        [Fact]
        public void TheFullTreeLoadsThroughTheRepresentationBinderWhichRefusesOtherTypes()
        {
            var treeView = new RadTreeView();
            var manager = new TreeViewManager(server.LoadClientSettings(), treeView);
            Assert.True(manager.GetRootFolder());
            Assert.True(manager.ExpandTreeViewNodeAllLevels(treeView.TopNode, null));
            Assert.Equal("notes.txt", ((FolderRepresentation)treeView.TopNode.Tag).SubFolders[0].SubFolders[0].Files.Single().Name);

            var folder = new FolderRepresentation { Files = new FileRepresentation[0], SubFolders = new FolderRepresentation[0] };
            folder.GetVersionsResult.Add(DateTime.Today, ".V001");
            Assert.Equal(new[] { DateTime.Today }, folder.GetVersionsResult.Keys); // once read, the list holds key and value lists
            Assert.Equal(new[] { ".V001" }, folder.GetVersionsResult.Values);
            Assert.Equal(new[] { ".V001" }, ((FolderRepresentation)Reload(folder)).GetVersionsResult.Values);
            Assert.Throws<SerializationException>(() => Reload(new System.Drawing.Point(1, 2)));
        }

        /// <summary>
        /// An unknown station fails the root folder and no server fails both expansions, each with
        /// a message; Retry in the main window connects again.
        /// </summary>
        [Fact]
        public void FailuresToGetFoldersAreReportedAndRetryConnectsAgain()
        {
            ClientSettings settings = server.LoadClientSettings();
            var treeView = new RadTreeView();
            int shown = 0;
            using (RestoreTests.AnswerDialogs(dialog => { shown++; return DialogResult.OK; }))
            {
                ClientSettings.LoadClientSettings(settings.ClientName, "", "unknown", "", settings.EncriptionKey, settings.ServerAddress);
                Assert.False(new TreeViewManager(ClientSettings.Settings, treeView).GetRootFolder());
                Assert.Empty(treeView.Nodes);

                DownloadManagers.Settings.Instance.ServerAddress = "127.0.0.2";
                GlobalCommands.RESTORE_ACTIVE_ADDRESS = string.Empty;
                try
                {
                    var manager = new TreeViewManager(settings, treeView);
                    RadTreeNode node = treeView.Nodes.Add("docs");
                    node.Tag = new FolderRepresentation { PathOnServer = @"C#-#\station\docs\" };
                    node.Nodes.Add("[...]").Name = "[...]";
                    Assert.False(manager.ExpandTreeViewNodeSingleLevel(node, true));
                    Assert.False(manager.ExpandTreeViewNodeAllLevels(node, null));
                }
                finally
                {
                    GlobalCommands.RESTORE_ACTIVE_ADDRESS = string.Empty;
                }
            }
            Assert.Equal(3, shown);

            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DKConfig.dat");
            server.WriteUnknownStationConfig(config);
            try
            {
                using (RestoreTests.AnswerDialogs(dialog => { if (dialog is FormOkCancelMsg) File.Copy(server.ConfigFile, config, true); return DialogResult.OK; }))
                using (var form = new Form1())
                {
                    form.Show();
                    Assert.Equal("[Root]", ((RadTreeView)form.Controls.Find("treeView1", true).Single()).TopNode.Text);
                }
            }
            finally
            {
                File.Delete(config);
            }
        }

        private static object Reload(object graph)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, graph);
            stream.Position = 0;
            return new BinaryFormatter { Binder = new RepresentationBinder() }.Deserialize(stream);
        }

        private static void Check(RadTreeView treeView, RadTreeNode node, bool value)
        {
            treeView.SelectedNode = node;
            node.Checked = value;
        }
    }
}
