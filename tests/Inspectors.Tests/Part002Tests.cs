/*
 * Runs similar checks against the inspectors of the DataSetInspectorProject namespace, whose value
 * mode is DisplayedCells. Beyond double-click and menu sizing, it checks that wide tables start
 * sized on their headers and that a body is loaded only once until Clear is called.
 */
using System.Windows.Forms;
using DataSetInspectorProject;
using Xunit;

namespace Inspectors.Tests
{
    public class Part002Tests
    {
        [Fact]
        public void RequestInspectorSizesWideTablesOnHeader()
        {
            var request = new DataSetRequestInspector();
            Control control = Host.AddToTab(request);
            // Table w has nine columns and n has one, and the test expects the wide table sized on
            // header and the narrow one on displayed cells.
            request.body = Host.Bytes("<d><w><a>1</a><b>1</b><c>1</c><e>1</e><f>1</f><g>1</g><h>1</h><i>1</i><j>1</j></w><n><a>1</a></n></d>");

            Assert.Equal(new[] { "w (1)", "n (1)" }, Host.TabTexts(control));
            Assert.Equal(DataGridViewAutoSizeColumnsMode.ColumnHeader, Host.Grid(control, 0).AutoSizeColumnsMode);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.DisplayedCells, Host.Grid(control, 1).AutoSizeColumnsMode);
        }

        // The response inspector, with a DataSet inside a SOAP envelope after Clear().
        [Fact]
        public void BodyLoadsOnceUntilClear()
        {
            var inspector = new DataSetResponseInspector();
            Control control = Host.AddToTab(inspector);
            inspector.body = Host.Bytes(Host.TwoTables);
            // This second body is expected to be ignored, so the tabs still show the two tables
            // from the first body.
            inspector.body = Host.Bytes(Host.Soap);
            Assert.Equal(new[] { "Order (2)", "Item (1)" }, Host.TabTexts(control));

            inspector.Clear();
            Assert.Empty(Host.Tabs(control).TabPages);
            inspector.body = Host.Bytes(Host.Soap);
            Assert.Contains("Order (1)", Host.TabTexts(control));

            // A body that is no XML shows no tables and throws nothing.
            inspector.Clear();
            inspector.body = Host.Bytes("not xml");
            Assert.Empty(Host.Tabs(control).TabPages);
            inspector.Clear();
            // Clear comes first so that the UTF-8 body is loaded rather than ignored after the
            // earlier body.
            inspector.body = Host.Utf8WithBom;
            Assert.Equal("M\u00fcller", Host.Grid(control, 0).Rows[0].Cells[0].Value);
        }

        [Fact]
        public void DoubleClickTogglesColumnSizing()
        {
            Host.AssertDoubleClickToggles(new DataSetRequestInspector(), DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        [Fact]
        public void ContextMenuSizesTheSelectedGrid()
        {
            Host.AssertMenuSizesSelectedGrid(new DataSetResponseInspector(), DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
    }
}
