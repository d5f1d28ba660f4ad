/*
 * Tests how a CompositeProxy page reacts to being selected and left. OnSelect clears the status
 * bar and opens either the first node of the first tree or the part named by
 * PagePartIDForInitialization. The Lite flag makes only the Configuration page rebuild its tree,
 * and OnLeave and OnContextHelp are passed to the active part.
 */
using System;
using System.Windows.Forms;
using cproxy;
using LandetroAppFramework;
using Xunit;

namespace tests
{
    public class ActivationTests : PageTest
    {
        /// <summary>
        /// A Remediate page shown with nothing selected and no part open, as before its first
        /// activation.
        /// </summary>
        private CompositeProxy ShowUnselected()
        {
            CompositeProxy page = Show("idRemediate");
            Tree(page, 1).SelectedNode = null;
            page.ActivePagePart = null;
            return page;
        }

        [Fact]
        public void OnSelectClearsTheStatusBarAndOpensTheFirstNode()
        {
            RecordingPart part = new RecordingPart("deploypatchesui");
            CompositeProxy page = ShowUnselected();
            // Puts text on the status bar first, so an empty text afterwards shows that OnSelect
            // cleared it, not that it was never set.
            Framework.SetStatusBar("busy", 0, false);

            page.OnSelect();

            Assert.Equal("", Framework.StatusBarText);
            Assert.Same(part, page.ActivePagePart);
            Assert.Same(Tree(page, 1).Nodes[0], Tree(page, 1).SelectedNode);
        }

        [Fact]
        public void OnSelectRestoresThePartToInitializeWithAndFocusesItsTree()
        {
            RecordingPart part = new RecordingPart("idRemoteDesktopConnections");
            CompositeProxy page = ShowUnselected();
            page.PagePartIDForInitialization = "idRemoteDesktopConnections";

            page.OnSelect();

            Assert.Same(part, page.ActivePagePart);
            // The part came from PagePartIDForInitialization, which sits in the third tree, so the
            // first tree keeps no selection while the third takes focus.
            Assert.Null(Tree(page, 1).SelectedNode);
            Assert.True(Tree(page, 3).ContainsFocus);
        }

        [Theory]
        [InlineData("idConfiguration", true)]
        [InlineData("idRemediate", false)]
        public void WhileLiteOnSelectRebuildsOnlyTheConfigurationTree(String id, bool rebuilt)
        {
            CompositeProxy page = Show(id);
            TreeNode first = Tree(page, 1).Nodes[0];

            page.OnSelect();

            // Compares node objects, not texts: a rebuilt tree holds new TreeNode objects even
            // when the texts are the same. The Licensing stub always reports Lite.
            Assert.Equal(rebuilt, !ReferenceEquals(first, Tree(page, 1).Nodes[0]));
        }

        [Fact]
        public void OnLeaveAndContextHelpGoToTheActivePart()
        {
            CompositeProxy page = Show("idTools");
            page.ActivePagePart = null;
            // With no active part there is nothing to ask, so OnContextHelp gives false.
            Assert.False(page.OnContextHelp());

            RecordingPart part = new RecordingPart("WhoIsClientUI");
            part.Help = true;
            // Makes the registered part active, so the OnLeave and OnContextHelp that follow reach
            // it.
            page.SelectPagePart("WhoIsClientUI");
            page.OnLeave();

            Assert.True(page.OnContextHelp());
            Assert.True(part.LeftCalled);
        }
    }
}
