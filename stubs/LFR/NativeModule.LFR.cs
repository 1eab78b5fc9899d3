// Stand-in for the native light-field runtime's particle tracking (CParticleTracking) and its callback setters.
using System;
using System.Runtime.InteropServices;
using Jalrono;
using Jalrono.LFR;
using Jalrono.LFR.Net;

public static unsafe partial class NativeModule
{
	sealed class ParticleTrackingNative { public long m_nProgress, m_nTaskFail, m_nException; }

	static ParticleTrackingNative _Get(CParticleTracking* p) => (ParticleTrackingNative)NativeRuntime.Get(p);

	public static CParticleTracking* NativeCreateParticleTracking() => NativeRuntime.Create<CParticleTracking>(new ParticleTrackingNative());

	public static void NativeSetProgressCallback(CParticleTracking* p, long fn) => _Get(p).m_nProgress = fn;

	public static void NativeSetTaskFailCallback(CParticleTracking* p, long fn) => _Get(p).m_nTaskFail = fn;

	public static void NativeSetExceptionCallback(CParticleTracking* p, long fn) => _Get(p).m_nException = fn;

	/// <summary>Runs a task through every progress stage; stops when a handler cancels; fails through the fail callback when bFail.</summary>
	public static bool NativeRunTask(CParticleTracking* p, ulong nTaskUID, bool bFail)
	{
		ParticleTrackingNative x = _Get(p);
		bool bCancel = false;
		foreach (EParticleTrackingProgress e in Enum.GetValues(typeof(EParticleTrackingProgress)))
		{
			if (x.m_nProgress != 0)
				Marshal.GetDelegateForFunctionPointer<NativeProgressReportHandler>((IntPtr)x.m_nProgress)(e, 100, nTaskUID, &bCancel, null);
			if (bCancel)
				return false;
		}
		if (bFail && x.m_nTaskFail != 0)
		{
			CRxException xExc;
			Marshal.GetDelegateForFunctionPointer<NativeFailReportHandler>((IntPtr)x.m_nTaskFail)(&xExc, nTaskUID, null);
		}
		return !bFail;
	}

	/// <summary>Reports an exception through the exception callback.</summary>
	public static void NativeRaiseException(CParticleTracking* p)
	{
		long fn = _Get(p).m_nException;
		CRxException xExc;
		if (fn != 0)
			Marshal.GetDelegateForFunctionPointer<NativeExceptionHandler>((IntPtr)fn)(&xExc, null);
	}
}
