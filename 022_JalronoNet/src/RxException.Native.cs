using Jalrono.Interop.Runtime31;
using Jalrono.Interop.Runtime30;

namespace Jalrono.Net
{
    public partial class RxException
    {
        // Wraps a native exception; its text stays in the native runtime, which is absent here.
        unsafe private RxException(IException* xEx)
            : base("Native exception")
        {
            m_xGuid = TypeGUID;
        }

        unsafe private RxException(CIException* xEx)
            : base("Native exception")
        {
            m_xGuid = TypeGUID;
        }
    }
}
