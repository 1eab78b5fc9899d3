/*
 * Pointer-based callback that takes a CRxException pointer and an opaque context pointer.
 */
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
    public unsafe delegate void NativeExceptionHandler( CRxException* xExc, void* pvContext );
}
