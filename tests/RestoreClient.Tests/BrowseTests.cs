using System.Linq;
using RestoreSystem.DataObjects;
using RestoreSystem.RestoreClient;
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

        [Fact]
        public void TreeShowsTheRootThenOneLevelPerExpandedFolder()
        {
            var treeView = new RadTreeView();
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
        }
    }
}
