using Jalrono.LFR.Net.Params;
using Jalrono.Net;
using Jalrono.LFR.ParticleDetection;

namespace Jalrono.LFR.Net
{
}
