// Stand-in for the console framework's navigation panels (LandetroAppFramework.UI): a panel with a
// title, and a titled tree that shows its selected node bold.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LandetroAppFramework.UI
{
    public class NavigationPanel : UserControl
    {
        private Label m_lblTitle;

        public NavigationPanel()
        {
            m_lblTitle = new Label();
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Height = 20;
            m_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lblTitle.BackColor = SystemColors.ControlLight;
            m_lblTitle.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(m_lblTitle);
        }

        public String Title
        {
            get
            {
                return m_lblTitle.Text;
            }
            set
            {
                m_lblTitle.Text = value;
            }
        }
    }

    public class TreeNavigationPanel : NavigationPanel
    {
        private TreeView m_tree;
        private Font m_boldFont;

        public event TreeViewEventHandler AfterSelect;

        public TreeNavigationPanel()
        {
            m_tree = new TreeView();
            m_tree.Dock = DockStyle.Fill;
            m_tree.BorderStyle = BorderStyle.None;
            m_tree.HideSelection = false;
            m_tree.AfterSelect += new TreeViewEventHandler(m_tree_AfterSelect);
            m_boldFont = new Font(m_tree.Font, FontStyle.Bold);
            Controls.Add(m_tree);
            m_tree.BringToFront();
        }

        public TreeNodeCollection Nodes
        {
            get
            {
                return m_tree.Nodes;
            }
        }

        public TreeNode SelectedNode
        {
            get
            {
                return m_tree.SelectedNode;
            }
            set
            {
                m_tree.SelectedNode = value;
            }
        }

        public ImageList Images
        {
            get
            {
                return m_tree.ImageList;
            }
            set
            {
                m_tree.ImageList = value;
            }
        }

        public bool ShowLines
        {
            get
            {
                return m_tree.ShowLines;
            }
            set
            {
                m_tree.ShowLines = value;
            }
        }

        public bool ShowRootLines
        {
            get
            {
                return m_tree.ShowRootLines;
            }
            set
            {
                m_tree.ShowRootLines = value;
            }
        }

        public bool HotTracking
        {
            get
            {
                return m_tree.HotTracking;
            }
            set
            {
                m_tree.HotTracking = value;
            }
        }

        public bool LabelEdit
        {
            get
            {
                return m_tree.LabelEdit;
            }
            set
            {
                m_tree.LabelEdit = value;
            }
        }

        public IComparer NodeSorter
        {
            get
            {
                return m_tree.TreeViewNodeSorter;
            }
            set
            {
                m_tree.TreeViewNodeSorter = value;
            }
        }

        public ContextMenuStrip TreeContextMenu
        {
            get
            {
                return m_tree.ContextMenuStrip;
            }
            set
            {
                m_tree.ContextMenuStrip = value;
            }
        }

        public void UnBoldAll()
        {
            UnBold(m_tree.Nodes);
        }

        private static void UnBold(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                node.NodeFont = null;
                UnBold(node.Nodes);
            }
        }

        private void m_tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UnBoldAll();
            e.Node.NodeFont = m_boldFont;
            if (AfterSelect != null)
            {
                AfterSelect(this, e);
            }
        }
    }

    public class TreeNavigationPanelEx : TreeNavigationPanel
    {
    }
}
