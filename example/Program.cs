// The example host: does the console's part for the three cproxy pages and no more. It creates
// them with their IDs, registers them with Framework, shows one tab each, and calls OnSelect on
// the page shown and OnLeave on the page left.
using System;
using System.Windows.Forms;
using cproxy;
using LandetroAppFramework;

namespace example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "cproxy";
            form.Size = new System.Drawing.Size(800, 600);
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            foreach (String id in new String[] { "idRemediate", "idConfiguration", "idTools" })
            {
                CompositeProxy page = new CompositeProxy();
                page.ID = id;
                page.Dock = DockStyle.Fill;
                Framework.Pages[id] = page;
                TabPage tab = new TabPage(id);
                tab.Controls.Add(page);
                tabs.TabPages.Add(tab);
            }

            PageControl shown = null;
            EventHandler select = delegate
            {
                if (shown != null)
                {
                    shown.OnLeave();
                }
                shown = (PageControl)tabs.SelectedTab.Controls[0];
                shown.OnSelect();
            };
            tabs.SelectedIndexChanged += select;
            form.Shown += select;
            form.Controls.Add(tabs);
            Application.Run(form);
        }
    }
}
