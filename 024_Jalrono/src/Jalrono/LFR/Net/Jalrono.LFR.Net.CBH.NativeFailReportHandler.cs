/*
 * Pointer-based form of FailReportHandler, with an opaque context pointer after the task ID.
 */
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
    public unsafe delegate void NativeFailReportHandler( CRxException* xExc, ulong nTaskUID, void* pvContext );
}
