/*
 * Test helpers that host an inspector the way the host program does: AddToTab puts its control on
 * a tab page inside a shown form, and the other helpers find the inner TabControl and its
 * per-table grids. Tests call AddToTab first, then set body, then read tab texts and grids through
 * Tabs, TabTexts and Grid. The two Assert helpers are shared by both inspector test classes, which
 * pass different column-size modes as valueMode.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Fiddler;
using Xunit;

namespace Inspectors.Tests
{
    /// <summary>
    /// Joins an inspector to a tab page of a shown form, as the host does, and reads what its control shows.
    /// </summary>
    static class Host
    {
        /// <summary>
        /// Order rows appear as Id 2 then Id 1, so a grid sorted ascending on its first column has
        /// to reorder them, and the Item element gives a second table, making two tabs.
        /// </summary>
        public const string TwoTables = "<NewDataSet><Order><Id>2</Id></Order><Order><Id>1</Id></Order><Item><Sku>a</Sku></Item></NewDataSet>";
        /// <summary>
        /// Wraps a one-row Order table in a SOAP body, so the inspector must look past the envelope
        /// to find the DataSet.
        /// </summary>
        public const string Soap = "<?xml version=\"1.0\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
            + "<R><NewDataSet><Order><Id>1</Id></Order></NewDataSet></R></s:Body></s:Envelope>";

        /// <summary>
        /// Returns the first control the inspector added to the page; the form is shown so the
        /// controls get window handles before a test sets body.
        /// </summary>
        public static Control AddToTab(Inspector2 inspector)
        {
            var page = new TabPage();
            inspector.AddToTab(page);
            var tabs = new TabControl();
            tabs.TabPages.Add(page);
            var form = new Form();
            form.Controls.Add(tabs);
            form.Show();
            return page.Controls[0];
        }

        public static byte[] Bytes(string text) => Encoding.ASCII.GetBytes(text);

        // UTF-8 with a byte-order mark and a non-ASCII value.
        public static readonly byte[] Utf8WithBom = Encoding.UTF8.GetPreamble()
            .Concat(Encoding.UTF8.GetBytes("<NewDataSet><Order><Name>M\u00fcller</Name></Order></NewDataSet>")).ToArray();

        /// <summary>
        /// Single throws if the inspector's control holds no TabControl or more than one, so every
        /// helper below also checks that layout.
        /// </summary>
        public static TabControl Tabs(Control control) => control.Controls.OfType<TabControl>().Single();

        public static string[] TabTexts(Control control) => Tabs(control).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();

        /// <summary>
        /// Expects each table tab to hold its grid as its first control; tab is the zero-based
        /// table index, in tab order.
        /// </summary>
        public static DataGridView Grid(Control control, int tab) => (DataGridView)Tabs(control).TabPages[tab].Controls[0];

        public static void AssertDoubleClickToggles(Inspector2 inspector, DataGridViewAutoSizeColumnsMode valueMode)
        {
            Control control = AddToTab(inspector);
            ((IBaseInspector2)inspector).body = Bytes(TwoTables);
            DataGridView grid = Grid(control, 0);
            // OnDoubleClick is protected on Control, so reflection is used to raise the grid's
            // DoubleClick event as a user would.
            MethodInfo onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            onDoubleClick.Invoke(grid, new object[] { EventArgs.Empty });
            // The first double-click is expected to switch to header sizing, and the second to
            // switch back to the mode passed in.
            Assert.Equal(DataGridViewAutoSizeColumnsMode.ColumnHeader, grid.AutoSizeColumnsMode);
            onDoubleClick.Invoke(grid, new object[] { EventArgs.Empty });
            Assert.Equal(valueMode, grid.AutoSizeColumnsMode);
        }

        public static void AssertMenuSizesSelectedGrid(Inspector2 inspector, DataGridViewAutoSizeColumnsMode valueMode)
        {
            Control control = AddToTab(inspector);
            ((IBaseInspector2)inspector).body = Bytes(TwoTables);
            // Selecting the second tab makes the menu act on a grid other than the first one.
            Tabs(control).SelectedIndex = 1;
            DataGridView grid = Grid(control, 1);
            var expected = new[] {
                Tuple.Create("Size columns on header", DataGridViewAutoSizeColumnsMode.ColumnHeader),
                Tuple.Create("Size columns on value", valueMode),
                Tuple.Create("Resizable", DataGridViewAutoSizeColumnsMode.None) };
            foreach (var item in expected)
            {
                // Each menu item is found by its text, and Single fails if that text is missing or
                // repeated.
                grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item.Item1).PerformClick();
                Assert.Equal(item.Item2, grid.AutoSizeColumnsMode);
            }
            // Grid 0 must still be in its starting value mode, which shows the menu changed only
            // the grid on the selected tab.
            Assert.Equal(valueMode, Grid(control, 0).AutoSizeColumnsMode);
        }
    }
}
