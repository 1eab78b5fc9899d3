using Jalrono.Net;
using Jalrono.LFR.Net.Params;

namespace Jalrono.LFR.Net
{
}
