using Jalrono.Net;

namespace Jalrono.LFR.Net
{
}
