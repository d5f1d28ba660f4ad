// Stand-in for the management console framework (LandetroAppFramework), which is not rebuilt here.
// It offers the page classes and the Framework calls that the console's pages use, in their plainest
// working form: the host registers pages and page parts in Framework.Pages under their IDs.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LandetroAppFramework
{
    /// <summary>
    /// Marks a class as a page of the console.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PageAttribute : Attribute
    {
    }

    /// <summary>
    /// A page or page part of the console, known to the framework by its ID.
    /// </summary>
    public class PageControl : UserControl
    {
        public String ID { get; set; }

        public virtual void OnSelect()
        {
        }

        public virtual void OnLeave()
        {
        }

        public virtual object OnRequest(string senderId, string method, params object[] list)
        {
            return null;
        }

        public virtual void SelectPagePart(string id)
        {
        }

        public virtual bool OnContextHelp()
        {
            return false;
        }
    }

    /// <summary>
    /// A page with a navigation column on the left and the active page part on the right.
    /// </summary>
    public class CompositePageControl : PageControl
    {
        protected Panel navigationControl;
        protected Panel panelPlaceHolder;
        protected Splitter splitter;
        protected Panel panelPageContent;
        protected bool isActive;
        private PageControl m_activePagePart;

        public CompositePageControl()
        {
            panelPlaceHolder = new Panel();
            panelPlaceHolder.Dock = DockStyle.Top;
            panelPlaceHolder.Height = 0;
            navigationControl = new Panel();
            navigationControl.Dock = DockStyle.Left;
            navigationControl.Controls.Add(panelPlaceHolder);
            splitter = new Splitter();
            splitter.Dock = DockStyle.Left;
            panelPageContent = new Panel();
            panelPageContent.Dock = DockStyle.Fill;
            Controls.Add(panelPageContent);
            Controls.Add(splitter);
            Controls.Add(navigationControl);
        }

        public String PagePartIDForInitialization { get; set; }

        /// <summary>
        /// The page part shown in the content area; null shows none.
        /// </summary>
        public PageControl ActivePagePart
        {
            get
            {
                return m_activePagePart;
            }
            set
            {
                panelPageContent.Controls.Clear();
                m_activePagePart = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    panelPageContent.Controls.Add(value);
                }
            }
        }
    }

    /// <summary>
    /// The framework's calls: page parts by ID, requests between pages, the status bar.
    /// </summary>
    public static class Framework
    {
        /// <summary>
        /// The pages and page parts by ID; the host registers each one it creates here.
        /// </summary>
        public static readonly Dictionary<String, PageControl> Pages = new Dictionary<String, PageControl>();

        /// <summary>
        /// The text last put on the status bar.
        /// </summary>
        public static String StatusBarText { get; private set; }

        public static PageControl GetPagePart(String id)
        {
            PageControl page;
            Pages.TryGetValue(id, out page);
            return page;
        }

        /// <summary>
        /// Hands the request to the OnRequest of the page registered under targetId and returns its
        /// answer; null when none is registered.
        /// </summary>
        public static object SendRequest(String senderId, String targetId, String method, bool bInBackground, params object[] list)
        {
            PageControl target = GetPagePart(targetId);
            return target == null ? null : target.OnRequest(senderId, method, list);
        }

        public static object SendRequest(String senderId, String targetId, String method, bool bInBackground, bool bActivate, params object[] list)
        {
            return SendRequest(senderId, targetId, method, bInBackground, list);
        }

        public static void SetStatusBar(String text, int icon, bool bBlink)
        {
            StatusBarText = text;
        }
    }
}
