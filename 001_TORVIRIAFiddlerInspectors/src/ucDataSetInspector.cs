/*
 * Shows an HTTP body as a DataSet. LoadData scans the body's XML nodes for one whose outer XML
 * DataSet.ReadXml accepts, and LoadDataSet then builds one tab per inferred table, each holding a
 * read-only grid bound to the shared dataSet field. Three stacked views, the tab control, the
 * message label and the error text box, fill the control, and the constructor and LoadData keep
 * exactly one of them visible. The grid event handlers and the context menu only change sorting
 * and column sizing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace TORVIRIA.Fiddler.Inspectors
{
    public partial class ucDataSetInspector : UserControl
    {
        /// <summary>
        /// Holds the set the grids are bound to; LoadDataSet and Clear replace it with a new
        /// instance.
        /// </summary>
        private DataSet dataSet;

        public ucDataSetInspector()
        {
            InitializeComponent();

            // Every view fills the whole control, so visibility alone decides what is seen; only
            // the message label starts visible.
            tcTabs.Dock = DockStyle.Fill;
            tcTabs.Hide();

            lblMessage.Dock = DockStyle.Fill;
            txtError.Hide();
            txtError.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Disposes and removes every tab, then swaps the tab control for the label showing the
        /// message.
        /// </summary>
        private void ShowMessage(string message)
        {
            // Iterates a snapshot, since disposing a page can take it out of the live TabPages
            // collection.
            foreach (TabPage page in tcTabs.TabPages.Cast<TabPage>().ToArray())
                page.Dispose();
            tcTabs.TabPages.Clear();
            tcTabs.Hide();
            lblMessage.Show();

            lblMessage.Text = message;
        }

        /// <summary>
        /// Malformed XML met by the reader ends in the "not supported" message; any other failure
        /// fills the error box with the exception text.
        /// </summary>
        public void LoadData(byte[] body)
        {
            try
            {
                txtError.Hide();

                // Null and zero-length bodies show a message instead of being parsed.
                if ((body == null) || (body.Length == 0))
                {
                    ShowMessage("Body is empty...");
                    return;
                }

                // Names of nodes already tried; each pass skips them, so a failed name is never
                // attempted twice.
                List<string> objectTypes = new List<string>();
                XmlTextReader reader = null;
                TextReader rdr = null;
                // Reset only when a tried node fails, so passes that end without any new name keep
                // adding to it.
                int i = 0;

                while (true)
                {
                    // Each pass parses again from the start. The body is read as UTF-8, or in the
                    // encoding that its byte-order mark names; external DTDs and entities are not
                    // resolved.
                    rdr = new StreamReader(new MemoryStream(body));
                    reader = new XmlTextReader(rdr);
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        i++;
                        // Bounds the scan: a body of 3 nodes whose names have all been tried adds
                        // 3 per pass, so the sixth pass reaches 16 and stops with the message.
                        if (i > 15)
                        {
                            ShowMessage("Body format not supported...");
                            return;
                        }
                        // Only the first node in a pass with an untried name is attempted, and its
                        // name is recorded before loading.
                        if (objectTypes.Contains(reader.Name) == false)
                        {
                            try
                            {
                                objectTypes.Add(reader.Name);
                                // ReadOuterXml returns the node and its content as text; both it
                                // and LoadDataSet can throw XmlException.
                                LoadDataSet(reader.ReadOuterXml());

                                lblMessage.Hide();
                                tcTabs.Show();
                                return;
                            }
                            catch (XmlException)
                            {
                                // A failed candidate restarts the scan from the start with a fresh
                                // reader, since this one cannot go back; the finally block closes
                                // both readers first.
                                i = 0;
                                break;
                            }
                            finally
                            {
                                reader.Close();
                                rdr.Close();
                            }
                        }
                    }
                }

            }
            catch (XmlException )
            {
                // Reached when Read itself meets malformed XML, since the inner catch covers only
                // a candidate's load.
                ShowMessage("Body format not supported...");
                return;
            }
            catch (Exception e)
            {
                // Any other exception switches to the error box and hides both other views.
                tcTabs.Hide();
                lblMessage.Hide();
                txtError.Show();

                // Puts the exception message and the stack trace on lines of their own.
                string message = string.Format("An error has occured in the control!{0}Please send this info to inspector-support@example.com{0}Message:{1}{0}StackTrace:{2}", Environment.NewLine, e.Message, e.StackTrace);
                txtError.Text = message;
            }
        }

        /// <summary>
        /// Parses with InferSchema, so tables and columns come from the element structure, then
        /// replaces all tabs with one grid per table. Parse errors go back to LoadData, which
        /// decides whether to try another node.
        /// </summary>
        private void LoadDataSet(string xmlContent)
        {
            StringReader rdr = null;

            // Replaced before parsing, so after a failed parse it no longer holds the previous
            // set.
            dataSet = new DataSet();
            try
            {
                rdr = new StringReader(xmlContent);
                dataSet.ReadXml(rdr, XmlReadMode.InferSchema);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                rdr.Close();
            }

            
            //reads all tables in the dataset
            foreach (TabPage page in tcTabs.TabPages.Cast<TabPage>().ToArray())
                page.Dispose();
            // Old pages are disposed and cleared first, so the tabs never mix tables from two
            // bodies.
            tcTabs.TabPages.Clear();
            foreach (DataTable table in dataSet.Tables)
            {
                //add a tab for every table
                string strTableName = table.TableName;
                // The caption gives name and row count, e.g. a table "Item" with 3 rows becomes
                // "Item (3)".
                string tabPageName = string.Format("{0} ({1})", strTableName, dataSet.Tables[strTableName].Rows.Count);
                TabPage dataTabPage = new TabPage(tabPageName);

                DataGridView myDataGridView = new DataGridView();

                myDataGridView.Dock = DockStyle.Fill;
                // Binding to the set with DataMember naming the table lets the grid generate its
                // columns from that table.
                myDataGridView.DataSource = dataSet;
                myDataGridView.DataMember = strTableName;

                myDataGridView.AllowUserToAddRows = false;
                myDataGridView.AllowUserToDeleteRows = false;

                myDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                myDataGridView.ReadOnly = true;
                myDataGridView.AutoGenerateColumns = true;

                // All grids share these handlers and the one context menu, so each handler finds
                // its grid from the sender or the selected tab.
                myDataGridView.DoubleClick += dataGridView_DoubleClick;
                myDataGridView.ColumnAdded += dataGridView_ColumnAdded;
                myDataGridView.ContextMenuStrip = mnuContext;

                dataTabPage.Controls.Add(myDataGridView);
                tcTabs.TabPages.Add(dataTabPage);
            }
        }

        /// <summary>
        /// Sorts each grid once: while Tag is null, every data-bound column present is applied in
        /// turn, so the last one becomes the ascending sort key. Tag is then set and later events
        /// return at once; if no column is bound yet, Tag stays null and the next event tries
        /// again.
        /// </summary>
        void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if ((dgv == null) || (dgv.Tag != null))
                return;

            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i].IsDataBound)
                {
                    dgv.Sort(dgv.Columns[i], ListSortDirection.Ascending);
                    dgv.Tag = "Sorted";
                }
            }
        }

        void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Toggles the column sizing between the cell values and the headers.
            DataGridView dgv = (DataGridView)sender;
            if (dgv.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.AllCells)
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            else
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        // The context menu opens on a grid of the selected tab, so its items size that grid.
        private void SizeSelectedGridColumns(DataGridViewAutoSizeColumnsMode mode)
        {
            ((DataGridView)tcTabs.SelectedTab.Controls[0]).AutoSizeColumnsMode = mode;
        }

        private void sizeColumnsOnHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SizeSelectedGridColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
        }

        private void sizeColumnsOnValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SizeSelectedGridColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        private void resizableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The user sizes the columns by hand.
            SizeSelectedGridColumns(DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// Drops the data and all tabs but leaves the visibility of each view unchanged.
        /// </summary>
        public void Clear()
        {
            dataSet = new DataSet();
            foreach (TabPage page in tcTabs.TabPages.Cast<TabPage>().ToArray())
                page.Dispose();
            tcTabs.TabPages.Clear();
        }
    }
}
