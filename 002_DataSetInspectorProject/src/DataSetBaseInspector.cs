using System.Data;
using System.Windows.Forms;
using Fiddler;

namespace DataSetInspectorProject
{
    /// <summary>
    /// Clase que hereda de Fiddler.Inspector2 y extendida por DataSetRequestInspector y DataSetResponseInspector.
    /// </summary>
    public abstract class DataSetBaseInspector : Fiddler.Inspector2
    {
        #region Private Attributes
        private bool iDirty;
        private bool iReadOnly;
        private bool iDataSetLoaded;
        private ucDataSetInspector iDataInspectorControl;
        private byte[] iBody;
        private HTTPRequestHeaders iRequestHeaders;
        #endregion

        #region Public Methods

        /// <summary>
        /// Resetea los valores del control de la pestaña del inspector del visor
        /// </summary>
        public void Clear()
        {
            // The control exists only after AddToTab has run, so calling Clear before that throws.
            // Resetting the flag lets the next body assignment load again.
            iDataInspectorControl.Clear();
            iDataSetLoaded = false;
        }

        #endregion

        #region IBaseInspector2

        #region Properties

        /// <summary>
        /// iDirty is never assigned in this class, so this always reports false.
        /// </summary>
        public bool bDirty
        {
            get { return iDirty; }
        }

        public bool bReadOnly
        {
            get { return iReadOnly; }
            set { iReadOnly = value; }
        }

        public byte[] body
        {
            get { return iBody; }
            set
            {
                // Only the first body after construction or Clear is stored and shown. Later
                // assignments are ignored, so the getter keeps returning that first array.
                if (!iDataSetLoaded)
                {
                    iBody = value;
                    iDataInspectorControl.LoadData(iBody);
                    iDataSetLoaded = true;
                }
            }
        }

        public HTTPRequestHeaders headers
        {
            get { return iRequestHeaders; }
            set { iRequestHeaders = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Añade al Tab un control.
        /// </summary>
        /// <param name="o">TabPage donde se añade el control.</param>
        public override void AddToTab(TabPage o)
        {
            //Instanciamos el control que genera el tab de visor
            iDataInspectorControl = new ucDataSetInspector();
            o.Text = "DataSet View";
            o.Controls.Add(iDataInspectorControl);
            // Controls[0] is the control just added only while the page starts out empty.
            o.Controls[0].Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Devuelve el orden que tendrá en el panel;
        /// </summary>
        /// <returns></returns>
        public override int GetOrder()
        {
            return 0;
        }

        #endregion

        #endregion
    }
}
