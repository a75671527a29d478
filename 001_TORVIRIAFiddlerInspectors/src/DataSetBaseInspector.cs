/*
 * Base Fiddler inspector that hosts a ucDataSetInspector on its own tab titled "DataSet View" and
 * passes body bytes to it for display. AddToTab creates that control, so it must run before body
 * is set or Clear is called, because both use the control.
 */
using Fiddler;
using System.Windows.Forms;
using System.Data;

namespace TORVIRIA.Fiddler.Inspectors
{
    public abstract class DataSetBaseInspector: Inspector2
    {
        ucDataSetInspector dataInspectorControl;
        byte[] bodyContent;

        public bool bReadOnly { get; set; }
        bool dirty = true;

        public bool bDirty
        {
            get { return dirty; }
        }

        public byte[] body
        {
            get { return bodyContent; }
            // Setting the body stores the bytes and reloads the view at once.
            set
            {
                bodyContent = value;
                dataInspectorControl.LoadData(body);
            }
        }

        public DataSetBaseInspector()
        { }

        public void Clear()
        {
            dataInspectorControl.Clear();
        }

        public override void AddToTab(System.Windows.Forms.TabPage o)
        {
            dataInspectorControl = new ucDataSetInspector();

            o.Text = "DataSet View";
            o.Controls.Add(dataInspectorControl);
            o.Controls[0].Dock = DockStyle.Fill;
        }

        public override int GetOrder()
        {
            return 0;
        }
    }
}
