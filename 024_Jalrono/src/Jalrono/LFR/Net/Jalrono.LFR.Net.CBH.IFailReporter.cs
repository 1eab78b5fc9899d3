/*
 * Managed callback type that receives an RxException and a 64-bit task ID.
 */
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
    public delegate void FailReportHandler( RxException xExc, ulong nTaskUID );
}
