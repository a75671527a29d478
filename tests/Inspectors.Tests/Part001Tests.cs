/*
 * Checks the request and response DataSet inspectors of one namespace by hosting each through
 * Host, setting body and reading the resulting tabs, grids, labels and text boxes. The tests cover
 * tab captions, read-only sorted grids, a SOAP envelope, a UTF-8 byte-order mark, the messages for
 * empty, non-XML and failing bodies, Clear, and column sizing, whose value mode here is AllCells.
 */
using System.Linq;
using System.Windows.Forms;
using TORVIRIA.Fiddler.Inspectors;
using Xunit;

namespace Inspectors.Tests
{
    public class Part001Tests
    {
        [Fact]
        public void RequestInspectorShowsEachTableAsReadOnlySortedGrid()
        {
            var inspector = new DataSetRequestInspector();
            Control control = Host.AddToTab(inspector);
            inspector.body = Host.Bytes(Host.TwoTables);

            // control.Parent is the tab page that Host created, so its text is the caption the
            // inspector gave that page.
            Assert.Equal("DataSet View", control.Parent.Text);
            // Each tab text is the table name with its row count, in document order: Order has two
            // rows and Item has one.
            Assert.Equal(new[] { "Order (2)", "Item (1)" }, Host.TabTexts(control));
            DataGridView grid = Host.Grid(control, 0);
            Assert.Equal(2, grid.Rows.Count);
            Assert.True(grid.ReadOnly);
            // Mono does not reorder bound rows on Sort, so the sort is read from SortedColumn.
            Assert.Same(grid.Columns[0], grid.SortedColumn);
            Assert.Equal(SortOrder.Ascending, grid.SortOrder);
            Assert.Equal(1, Host.Grid(control, 1).Rows.Count);
        }

        [Fact]
        public void ResponseInspectorFindsDataSetInSoapEnvelope()
        {
            var inspector = new DataSetResponseInspector();
            Control control = Host.AddToTab(inspector);
            inspector.body = Host.Bytes(Host.Soap);

            Assert.Contains("Order (1)", Host.TabTexts(control));

            inspector.body = Host.Utf8WithBom;
            // Both the byte-order mark and the non-ASCII letter must survive decoding, and the
            // first cell holds the Name value.
            Assert.Equal("M\u00fcller", Host.Grid(control, 0).Rows[0].Cells[0].Value);
        }

        [Fact]
        public void MessagesForEmptyUnsupportedAndFailingBodies()
        {
            var inspector = new DataSetResponseInspector();
            Control control = Host.AddToTab(inspector);
            Label label = control.Controls.OfType<Label>().Single();

            inspector.body = new byte[0];
            Assert.Equal("Body is empty...", label.Text);
            inspector.body = Host.Bytes("not xml");
            Assert.Equal("Body format not supported...", label.Text);
            // Here t appears once with a child element v and once with an attribute v, and the
            // test expects this body to end in the error text box rather than the label.
            inspector.body = Host.Bytes("<r><t><v>1</v></t><t v=\"2\"/></r>");
            Assert.StartsWith("An error has occured in the control!", control.Controls.OfType<TextBox>().Single().Text);
        }

        [Fact]
        public void ClearEmptiesTheTabs()
        {
            var inspector = new DataSetRequestInspector();
            Control control = Host.AddToTab(inspector);
            inspector.body = Host.Bytes(Host.TwoTables);
            inspector.Clear();

            // No table tabs remain after Clear, even though two were shown before it.
            Assert.Empty(Host.Tabs(control).TabPages);
        }

        [Fact]
        public void DoubleClickTogglesColumnSizing()
        {
            Host.AssertDoubleClickToggles(new DataSetRequestInspector(), DataGridViewAutoSizeColumnsMode.AllCells);
        }

        [Fact]
        public void ContextMenuSizesTheSelectedGrid()
        {
            Host.AssertMenuSizesSelectedGrid(new DataSetResponseInspector(), DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
