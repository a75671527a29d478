/*
 * Response-side DataSet tab that reuses the base body loading and keeps response headers.
 */
using Fiddler;

namespace DataSetInspectorProject
{
    public class DataSetResponseInspector : DataSetBaseInspector, IResponseInspector2
    {
        #region Attributes

        private HTTPResponseHeaders iResponseHeaders;

        #endregion

        #region IResponseInspector2 Members

        /// <summary>
        /// Explicit, so the base request-header property stays separate.
        /// </summary>
        HTTPResponseHeaders IResponseInspector2.headers
        {
            get { return iResponseHeaders; }
            set { iResponseHeaders = value; }
        }

        #endregion

    }
}
