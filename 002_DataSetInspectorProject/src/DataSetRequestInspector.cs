/*
 * Request-side DataSet tab whose behaviour is all inherited from the base inspector.
 */
using System.Windows.Forms;
using Fiddler;

namespace DataSetInspectorProject
{
    public class DataSetRequestInspector : DataSetBaseInspector, IRequestInspector2
    {

    }
}
