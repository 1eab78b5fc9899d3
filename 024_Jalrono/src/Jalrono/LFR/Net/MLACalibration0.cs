using Jalrono.LFR.Net.Params;
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
}
