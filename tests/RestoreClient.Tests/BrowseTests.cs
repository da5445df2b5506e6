using System.Collections.Generic;
using System.Linq;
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
        /// Browses in the main window's tree, then checks a folder, the whole station and unchecks
        /// one file there, as the user does before Restore Selected.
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

                Assert.True(manager.ExapndTreeViewNodeSingleLevel(drive, true));
                RadTreeNode station = drive.Nodes.Single();
                Assert.True(manager.ExapndTreeViewNodeSingleLevel(station, true));
                Assert.Equal(new[] { "docs", "notes.txt" }, station.Nodes.Select(n => n.Text));
                Assert.Equal(@"[Root]\C:\station\notes.txt", station.Nodes[1].FullPath);
                Assert.IsType<FileRepresentation>(station.Nodes[1].Tag);
                Assert.Equal("[...]", station.Nodes[0].FirstNode.Name);

                RadTreeNode docs = station.Nodes[0];
                Assert.True(manager.ExapndTreeViewNodeSingleLevel(docs, true));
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
            }
        }

        private static void Check(RadTreeView treeView, RadTreeNode node, bool value)
        {
            treeView.SelectedNode = node;
            node.Checked = value;
        }
    }
}
