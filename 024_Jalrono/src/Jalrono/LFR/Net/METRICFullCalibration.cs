using Jalrono.LFR.Net.Params;
using Jalrono.Net;
using Jalrono.LFR.ParticleDetection;
using Jalrono.LFR.Net.Camera;

namespace Jalrono.LFR.Net
{
}
