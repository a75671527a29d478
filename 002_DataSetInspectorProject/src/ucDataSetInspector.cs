using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DataSetInspectorProject
{
    public class ucDataSetInspector : UserControl
    {

        private DataSet iDataSet;
        private IContainer components;
        private TabControl tcTabs;
        private ContextMenuStrip mnuContext;
        private ToolStripMenuItem sizeColumnsOnHeaderToolStripMenuItem;
        private ToolStripMenuItem sizeColumnsOnValueToolStripMenuItem;
        private ToolStripMenuItem resizableToolStripMenuItem;

        public ucDataSetInspector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Obtiene el Contenido de la respuesta para obtener el XML y devolver un DataSet.
        /// </summary>
        /// <param name="pBody">Array de bytes de la respuesta</param>
        public void LoadData(byte[] pBody)
        {
            List<string> llSOAPAndDotNetElements = new List<string>();
            XmlTextReader llReader = null;
            TextReader llStringReader = null;
            int liCounter = 0;

            // Only an XmlException thrown by Read itself, on a malformed body, reaches the outer
            // catch. Exceptions from a candidate attempt are handled inside.
            try
            {
                // Each pass reopens the body from the start, because a failed attempt has already
                // consumed and closed the reader. Names already tried are skipped, so each pass
                // tries the next new name.
                while (true)
                {
                    //Leemos el Body como UTF-8, o en la codificación que indique su marca de orden de bytes.
                    llStringReader = new StreamReader(new MemoryStream(pBody));
                    llReader = new XmlTextReader(llStringReader);
                    // With no resolver, external DTDs and entities referenced by the body are not
                    // fetched.
                    llReader.XmlResolver = null;

                    while (llReader.Read())
                    {
                        // Counts nodes read since the last failed attempt, across passes. Once
                        // every name has been tried, passes only skip nodes, and this limit is
                        // what ends the loop.
                        liCounter++;

                        //Evitamos que se entre en un bucle infinito en caso de no poder encontrar un DataSet
                        if (liCounter > 15)
                            return;

                        //Obviamos los nodos ya procesados
                        if (llSOAPAndDotNetElements.Contains(llReader.Name))
                            continue;

                        try
                        {
                            // The name is recorded before the attempt so a failure is not retried.
                            // Every later element with the same name is skipped too.
                            llSOAPAndDotNetElements.Add(llReader.Name);
                            // ReadOuterXml takes the whole element with its children. The first
                            // element that loads as a DataSet ends the search.
                            LoadDataSet(llReader.ReadOuterXml());
                            return;
                        }
                        catch
                        {
                            // Any failure lands here, including an XmlException from ReadXml. The
                            // counter restarts and the next pass reopens the body.
                            liCounter = 0;
                            break;
                        }
                        finally
                        {
                            //Cierre de los streams
                            llReader.Close();
                            llStringReader.Close();
                        }

                    }
                }
            }
            catch (XmlException)
            {
                //El Body no es un XML: no hay DataSet que mostrar.
            }
        }

        /// <summary>
        /// Obtiene el DataSet a partir de un XML y rellena las Hojas de la pestaña
        /// </summary>
        /// <param name="pXMLContent"></param>
        private void LoadDataSet(String pXMLContent)
        {

            StringReader llReaderXML = null;
            // The DataSet is replaced before reading. After a failed read, iDataSet no longer
            // matches the tabs, which still show the previous tables.
            iDataSet = new DataSet();

            try
            {
                //Seteamos el contenido del DataSwet a partir del XML extraido del Body
                llReaderXML = new StringReader(pXMLContent);
                iDataSet.ReadXml(llReaderXML);
            }
            catch (Exception lexc)
            {
                // Rethrown so that LoadData treats this element as a failed candidate.
                throw lexc;
            }
            finally
            {
                llReaderXML.Close();
            }

            // The pages are copied first, since disposing a page removes it from TabPages while it
            // is being enumerated.
            foreach (TabPage loTabPage in tcTabs.TabPages.Cast<TabPage>().ToArray())
                loTabPage.Dispose();
            tcTabs.TabPages.Clear();

            // One tab is made per table. A DataSet with no tables leaves the control with no tabs.
            foreach (System.Data.DataTable table in iDataSet.Tables)
            {
                //Obtenemos los nombres de las Tablas pqra poner cada nombre
                //como nombre de cada hoja de los tabs y asignar a cada tab,
                //el control DataGris de cada DataTable o json del mismo.
                string lsTableName = table.TableName;

                //Creamos el texto de nombre de hoja con el nombre de la tabla y
                // el número de registros que contiene.
                string lsTabText = string.Format("{0} ({1})", lsTableName, iDataSet.Tables[lsTableName].Rows.Count);
                // For example, a table "Orders" with 3 rows gives the tab text "Orders (3)".
                TabPage loTabPage = new TabPage(lsTabText);
                
                DataGridView lDataGridView = new DataGridView();
                lDataGridView.Dock = DockStyle.Fill;
                lDataGridView.DataSource = iDataSet;
                // The grid is bound through the DataSet, with DataMember selecting the table by
                // its name.
                lDataGridView.DataMember = lsTableName;

                //Evitamos que en el datagrid se puedan añadir o eliminar filas.
                lDataGridView.AllowUserToAddRows = false;
                lDataGridView.AllowUserToDeleteRows = false;

                //Si el DataTable contiene más de 8 columnas, ajusta el tamaño cabecera. (freeze)
                // si no las ajusta a los datos.
                if (iDataSet.Tables[lsTableName].Columns.Count > 8)
                {
                    lDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
                }
                else
                {
                    lDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                }

                //Solo sea de lectura.
                lDataGridView.ReadOnly = true;

                //Añadimos el evento doble click para cambiar el ajuste de columnas.
                lDataGridView.DoubleClick += new EventHandler(lDataGridView_DoubleClick);

                //Asignamos el menú contextual de ajuste de columnas.
                lDataGridView.ContextMenuStrip = mnuContext;

                //Añadimos el control a la hoja.
                loTabPage.Controls.Add(lDataGridView);

                //Añadimos la hoja al tab.
                tcTabs.TabPages.Add(loTabPage);

            }

        }

        /// <summary>
        /// Evento que cambia el ajuste de las columnas del DataGrid 
        /// entre las columnas y las cabeceras o viceversa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lDataGridView_DoubleClick(object sender, EventArgs e)
        {
            //Si es el objeto DataGrid quien produce el evento.
            DataGridView lDataGridView = (DataGridView)sender;
            // Both ColumnHeader and None switch to DisplayedCells, so a double click also leaves
            // manual sizing.
            if (lDataGridView.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.DisplayedCells)
                lDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
            else
                lDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
        }

        /// <summary>
        /// Ajusta las columnas del DataGrid de la hoja seleccionada, que es donde se abre el menú contextual.
        /// </summary>
        /// <param name="pMode">Modo de ajuste de las columnas.</param>
        private void AjustarColumnasHojaSeleccionada(DataGridViewAutoSizeColumnsMode pMode)
        {
            ((DataGridView)tcTabs.SelectedTab.Controls[0]).AutoSizeColumnsMode = pMode;
        }

        /// <summary>
        /// The context menu is shared by every grid. These handlers act on the selected tab's first
        /// control, which LoadDataSet always makes its grid.
        /// </summary>
        private void sizeColumnsOnHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AjustarColumnasHojaSeleccionada(DataGridViewAutoSizeColumnsMode.ColumnHeader);
        }

        private void sizeColumnsOnValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AjustarColumnasHojaSeleccionada(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private void resizableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //El usuario ajusta las columnas a mano.
            AjustarColumnasHojaSeleccionada(DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// Resetea el DataSet
        /// </summary>
        public void Clear()
        {
           
            // Same teardown as in LoadDataSet, leaving an empty DataSet and no tabs.
            iDataSet = new DataSet();
            foreach (TabPage loTabPage in tcTabs.TabPages.Cast<TabPage>().ToArray())
                loTabPage.Dispose();
            tcTabs.TabPages.Clear();
        }

        /// <summary>
        /// Limpia los recursos que esten utilizandose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu. tcTabs is a child control and is disposed by the
            // base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tcTabs = new System.Windows.Forms.TabControl();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeColumnsOnHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeColumnsOnValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcTabs
            // 
            this.tcTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTabs.Location = new System.Drawing.Point(0, 0);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(1227, 615);
            this.tcTabs.TabIndex = 5;
            // 
            // mnuContext
            // 
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeColumnsOnHeaderToolStripMenuItem,
            this.sizeColumnsOnValueToolStripMenuItem,
            this.resizableToolStripMenuItem});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(187, 70);
            // 
            // sizeColumnsOnHeaderToolStripMenuItem
            // 
            this.sizeColumnsOnHeaderToolStripMenuItem.Name = "sizeColumnsOnHeaderToolStripMenuItem";
            this.sizeColumnsOnHeaderToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sizeColumnsOnHeaderToolStripMenuItem.Text = "Size columns on header";
            this.sizeColumnsOnHeaderToolStripMenuItem.Click += new System.EventHandler(this.sizeColumnsOnHeaderToolStripMenuItem_Click);
            // 
            // sizeColumnsOnValueToolStripMenuItem
            // 
            this.sizeColumnsOnValueToolStripMenuItem.Name = "sizeColumnsOnValueToolStripMenuItem";
            this.sizeColumnsOnValueToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sizeColumnsOnValueToolStripMenuItem.Text = "Size columns on value";
            this.sizeColumnsOnValueToolStripMenuItem.Click += new System.EventHandler(this.sizeColumnsOnValueToolStripMenuItem_Click);
            // 
            // resizableToolStripMenuItem
            // 
            this.resizableToolStripMenuItem.Name = "resizableToolStripMenuItem";
            this.resizableToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.resizableToolStripMenuItem.Text = "Resizable";
            this.resizableToolStripMenuItem.Click += new System.EventHandler(this.resizableToolStripMenuItem_Click);
            // 
            // ucDataSetInspector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcTabs);
            this.Name = "ucDataSetInspector";
            this.Size = new System.Drawing.Size(1227, 615);
            this.mnuContext.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
