/*
 * Request-side DataSet inspector: it takes its display from the base class and adds a headers
 * property that just stores the request headers.
 */
using Fiddler;
using System.Windows.Forms;

namespace TORVIRIA.Fiddler.Inspectors
{
    public class DataSetRequestInspector : DataSetBaseInspector, IRequestInspector2
    {
        HTTPRequestHeaders _headers;
        public HTTPRequestHeaders headers
        {
            get { return _headers; }
            set
            {
                _headers = value;
            }
        }
    }
}
