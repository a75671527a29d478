/*
 * Response-side DataSet inspector: it takes its display from the base class and adds a headers
 * property that just stores the response headers.
 */
using Fiddler;
using System.Windows.Forms;

namespace TORVIRIA.Fiddler.Inspectors
{
    public class DataSetResponseInspector : DataSetBaseInspector, IResponseInspector2
    {
        HTTPResponseHeaders _headers;
        public HTTPResponseHeaders headers
        {
            get { return _headers; }
            set
            {
                _headers = value;
            }
        }
    }
}
