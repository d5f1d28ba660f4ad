/*
 * Tests which navigation trees each page fills and what selecting a node does. Remediate fills
 * three titled trees with 4, 2 and 1 nodes, Configuration one nested tree of nine roots, and Tools
 * one tree of eight, while an unknown page ID fills none. Selecting a node opens the part
 * registered under its ID, moves the selection and bold font to that tree and puts the part's
 * context menu on it.
 */
using System;
using System.Windows.Forms;
using cproxy;
using Xunit;

namespace tests
{
    public class NavigationTests : PageTest
    {
        [Fact]
        public void RemediateFillsThreeTreesWithTitlesHeightsAndIcons()
        {
            CompositeProxy page = Show("idRemediate");

            Assert.Equal(new[] { 4, 2, 1 }, new[] { Tree(page, 1).Nodes.Count, Tree(page, 2).Nodes.Count, Tree(page, 3).Nodes.Count });
            Assert.Equal(new[] { "Patch management", "Application management", "Remote remediation" }, new[] { Tree(page, 1).Title, Tree(page, 2).Title, Tree(page, 3).Title });
            // Each tree's height follows its page: 100, 70 and 50 pixels on Remediate, against 300
            // for the single Configuration tree below.
            Assert.Equal(new[] { 100, 70, 50 }, new[] { Tree(page, 1).Height, Tree(page, 2).Height, Tree(page, 3).Height });
            Assert.Equal("Deploy Microsoft patches", Tree(page, 1).Nodes[0].Text);
            // ImageIndex and SelectedImageIndex are positions in the 33-image list that the trees
            // use.
            Assert.Equal(17, Tree(page, 1).Nodes["uninstpatchesui"].ImageIndex);
            Assert.Equal(26, Tree(page, 2).Nodes["uninstappsui"].SelectedImageIndex);
            Assert.Equal(33, Tree(page, 3).Images.Images.Count);
        }

        [Fact]
        public void ConfigurationFillsOneNestedTreeAndTakesTheOthersOff()
        {
            CompositeProxy page = Show("idConfiguration");
            TreeNodeCollection roots = Tree(page, 1).Nodes;

            Assert.Equal(9, roots.Count);
            Assert.Equal("Manage Agents", roots[0].Text);
            Assert.Equal("Configurations", Tree(page, 1).Title);
            Assert.Equal(300, Tree(page, 1).Height);
            Assert.Equal(3, roots["idScanProfiles"].Nodes.Count);
            // Only some roots start expanded: idScanProfiles stays collapsed while the three
            // checked below are open.
            Assert.False(roots["idScanProfiles"].IsExpanded);
            Assert.True(roots["idAppsInventory"].IsExpanded && roots["idRemediationMsUpdates"].IsExpanded && roots["idGeneral"].IsExpanded);
            Assert.Equal(31, roots["idAppsInventory"].Nodes[0].ImageIndex);
            // On Configuration the second and third trees are taken off the page, not just left
            // empty, so Tree finds none.
            Assert.Null(Tree(page, 2));
            Assert.Null(Tree(page, 3));
        }

        [Fact]
        public void ToolsListsEightTools()
        {
            CompositeProxy page = Show("idTools");

            Assert.Equal(8, Tree(page, 1).Nodes.Count);
            Assert.Equal("SQL Server audit", Tree(page, 1).Nodes["SQLAuditUI"].Text);
            Assert.Equal("Tools", Tree(page, 1).Title);
            Assert.Null(Tree(page, 2));
        }

        [Fact]
        public void AnUnknownPageLeavesTheTreesEmpty()
        {
            CompositeProxy page = Show("idSomethingElse");

            // An ID no page knows still gets all three trees, but with no nodes in them.
            Assert.Equal(0, Tree(page, 1).Nodes.Count + Tree(page, 2).Nodes.Count + Tree(page, 3).Nodes.Count);
        }

        [Fact]
        public void SelectingANodeOpensItsPartOnThatTreeOnly()
        {
            RecordingPart part = new RecordingPart("uninstappsui");
            CompositeProxy page = Show("idRemediate");
            // Selects a node in the first tree, so the test can check that opening a part from
            // another tree clears it.
            Tree(page, 1).SelectedNode = Tree(page, 1).Nodes[0];

            page.SelectPagePart("uninstappsui");

            Assert.Same(part, page.ActivePagePart);
            // The part's context menu goes on the tree holding its node, here the second.
            Assert.Same(part.ContextMenuStrip, Tree(page, 2).ContextMenuStrip);
            Assert.Null(Tree(page, 1).SelectedNode);
            // The first tree loses both its selection and its bold font; only the node of the
            // opened part stays bold.
            Assert.Null(Tree(page, 1).Nodes[0].NodeFont);
            Assert.NotNull(Tree(page, 2).SelectedNode.NodeFont);
        }

        [Fact]
        public void UnknownOrUnregisteredPartsOpenNothing()
        {
            RecordingPart part = new RecordingPart("uninstspsui");
            CompositeProxy page = Show("idRemediate");
            page.SelectPagePart("uninstspsui");

            // A name that matches no node changes nothing, so the part opened before stays active.
            page.SelectPagePart("noSuchNode");
            Assert.Same(part, page.ActivePagePart);

            page.SelectPagePart("idRemoteDesktopConnections");
            // The node exists but no part is registered under its ID, so the content area is
            // emptied and the third tree loses its context menu.
            Assert.Null(page.ActivePagePart);
            Assert.Null(Tree(page, 3).ContextMenuStrip);
        }

        [Theory]
        [InlineData("idRemediate", "deploypatchesui", true)]
        [InlineData("idConfiguration", "idManageAgents", false)]
        public void CredentialsPanelIsHiddenOnConfiguration(String id, String node, bool shown)
        {
            CompositeProxy page = Show(id);

            page.SelectPagePart(node);

            // The credentials panel shows beside the Remediate parts but is hidden on
            // Configuration.
            Assert.Equal(shown, Find<Control>(page, "pnlCredentials").Visible);
        }
    }
}
