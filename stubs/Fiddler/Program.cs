// Stand-in for the Fiddler host program: loads the inspector plug-ins named on the command line and
// hands each one the bodies of the selected session. No proxy, menus or saving.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Fiddler
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments ending in .dll are plug-in assemblies; the others are sessions, each a
            // request body file followed by a response body file.
            Func<string, bool> isAssembly = a => a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase);
            var inspectors = args.Where(isAssembly)
                .SelectMany(a => Assembly.LoadFrom(a).GetExportedTypes())
                .Where(t => !t.IsAbstract && typeof(Inspector2).IsAssignableFrom(t))
                .Select(t => (Inspector2)Activator.CreateInstance(t))
                .OrderBy(i => i.GetOrder()).ToList();
            string[] sessions = args.Where(a => !isAssembly(a)).ToArray();

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            var requestTabs = new TabControl { Dock = DockStyle.Fill };
            var responseTabs = new TabControl { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(requestTabs);
            split.Panel2.Controls.Add(responseTabs);
            foreach (Inspector2 inspector in inspectors)
            {
                var page = new TabPage();
                inspector.AddToTab(page);
                (inspector is IRequestInspector2 ? requestTabs : responseTabs).TabPages.Add(page);
            }

            var list = new ListBox { Dock = DockStyle.Left, Width = 240 };
            for (int i = 0; i + 1 < sessions.Length; i += 2)
                list.Items.Add(Path.GetFileName(sessions[i]) + " / " + Path.GetFileName(sessions[i + 1]));
            list.SelectedIndexChanged += (s, e) =>
            {
                int n = list.SelectedIndex * 2;
                foreach (IBaseInspector2 inspector in inspectors.OfType<IBaseInspector2>())
                {
                    inspector.Clear();
                    if (inspector is IRequestInspector2 request)
                        request.headers = new HTTPRequestHeaders();
                    if (inspector is IResponseInspector2 response)
                        response.headers = new HTTPResponseHeaders();
                    inspector.body = File.ReadAllBytes(sessions[inspector is IRequestInspector2 ? n : n + 1]);
                }
            };

            var form = new Form { Text = "Fiddler (stand-in)", Width = 1100, Height = 750 };
            form.Controls.Add(split);
            form.Controls.Add(list);
            Application.Run(form);
        }
    }
}
