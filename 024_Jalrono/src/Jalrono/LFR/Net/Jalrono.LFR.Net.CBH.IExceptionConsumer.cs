/*
 * Managed callback type that receives one RxException from Jalrono.Net.
 */
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
    public delegate void ExceptionReportHandler( RxException xExc );
}
