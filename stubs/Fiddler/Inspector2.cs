// Stand-in for the Fiddler host program's inspector API: only the types and members that the
// inspector plug-ins use.
using System.Windows.Forms;

namespace Fiddler
{
    public abstract class Inspector2
    {
        public abstract void AddToTab(TabPage o);
        public abstract int GetOrder();
    }

    public interface IBaseInspector2
    {
        bool bDirty { get; }
        bool bReadOnly { get; set; }
        byte[] body { get; set; }
        void Clear();
    }

    public interface IRequestInspector2 : IBaseInspector2
    {
        HTTPRequestHeaders headers { get; set; }
    }

    public interface IResponseInspector2 : IBaseInspector2
    {
        HTTPResponseHeaders headers { get; set; }
    }

    public class HTTPRequestHeaders { }

    public class HTTPResponseHeaders { }
}
