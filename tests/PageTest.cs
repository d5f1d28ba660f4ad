using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using cproxy;
using LandetroAppFramework;
using LandetroAppFramework.UI;
using Xunit;

// Framework, the log and the option store are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// A page part or page that records what the page asks of it.
    /// </summary>
    public class RecordingPart : PageControl
    {
        public List<String> Requests = new List<String>();
        public bool LeftCalled;
        public bool Help;

        public RecordingPart(String id)
        {
            ID = id;
            ContextMenuStrip = new ContextMenuStrip();
            Framework.Pages[id] = this;
        }

        public override object OnRequest(string senderId, string method, params object[] list)
        {
            Requests.Add(senderId + ":" + method);
            return null;
        }

        public override void OnLeave()
        {
            LeftCalled = true;
        }

        public override bool OnContextHelp()
        {
            return Help;
        }
    }

    /// <summary>
    /// Does the host's part: each test gets a fresh option store folder and no registered pages, and
    /// its pages are created with their IDs on shown forms and registered with Framework.
    /// </summary>
    public abstract class PageTest : IDisposable
    {
        protected readonly String m_strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<Form> m_forms = new List<Form>();

        protected PageTest()
        {
            Framework.Pages.Clear();
            Directory.CreateDirectory(m_strFolder);
            Environment.SetEnvironmentVariable("CRMIMODULE_FOLDER", m_strFolder);
        }

        protected CompositeProxy Show(String id)
        {
            CompositeProxy page = new CompositeProxy();
            page.ID = id;
            page.Dock = DockStyle.Fill;
            Framework.Pages[id] = page;
            Form form = new Form();
            form.Controls.Add(page);
            form.Show();
            m_forms.Add(form);
            return page;
        }

        protected static T Find<T>(Control page, String name) where T : Control
        {
            Control[] found = page.Controls.Find(name, true);
            return found.Length == 0 ? null : (T)found[0];
        }

        protected static TreeNavigationPanel Tree(Control page, int number)
        {
            return Find<TreeNavigationPanel>(page, "treeNavigationPanelEx" + number);
        }

        public void Dispose()
        {
            foreach (Form form in m_forms)
            {
                form.Dispose();
            }
            Directory.Delete(m_strFolder, true);
        }
    }
}
