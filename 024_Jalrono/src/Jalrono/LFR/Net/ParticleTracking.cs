/*
 * Builds a particle tracking object by first creating its native counterpart, then allocating
 * progress, fail-report and exception delegate objects and an EParticleTracking parameter set.
 */
using Jalrono.LFR.Net.Params;
using Jalrono.Net;
using Jalrono.LFR.ParticleDetection;

namespace Jalrono.LFR.Net
{
	public partial class ParticleTracking
	{
		public unsafe ParticleTracking()
		{
			m_pxNative = NativeModule.NativeCreateParticleTracking();
			m_xCallbackProgress = new NativeProgressDelegate();
			m_xCallbackTaskFail = new NativeFailReportDelegate();
			m_xCallbackException = new NativeExceptionDelegate();
			m_xPars = new Parameters<EParticleTracking>();
		}
	}
}
