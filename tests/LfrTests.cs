/*
 * Tests the particle tracking parameter store, its native event callbacks, and the parameter store
 * of an imaging class built by reflection. Tracking subclasses ParticleTracking to reach
 * m_pxNative, so a test can run a task or raise an exception natively and see which managed
 * handlers fire. _New finds an imaging type by name in ConstImage's assembly and constructs it
 * around a native object. _RoundTrip then writes and reads a string value through that object's
 * IParameters view.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using App.Imaging.Net;
using Jalrono.LFR;
using Jalrono.LFR.Net;
using Jalrono.LFR.Net.Params;
using Jalrono.Net;
using Xunit;

namespace Jalrono.Tests
{
	public class LfrTests
	{
		private unsafe class Tracking : ParticleTracking
		{
			public bool Run(ulong nTaskUID, bool bFail) => NativeModule.NativeRunTask(m_pxNative, nTaskUID, bFail);
			public void Raise() => NativeModule.NativeRaiseException(m_pxNative);
		}

		[Fact]
		public void ParameterStoreSetRejectResetExportImport()
		{
			IParameters<EParticleTracking> p = new ParticleTracking().GetParams();
			p.SetValue(EParticleTracking.Misc_ProcessCount, 4u);
			p.SetValue(EParticleTracking.Tracking_ImageTimeDelta, new[] { 0.5, 2.25 });
			p.GetValue(EParticleTracking.Misc_ProcessCount, out uint u);
			Assert.Equal(4u, u);
			// A wrong value type and an undefined enum value both throw
			// ArgumentOutOfRangeException.
			Assert.Throws<ArgumentOutOfRangeException>(() => p.SetValue(EParticleTracking.Misc_ProcessCount, 1.5));
			Assert.Throws<ArgumentOutOfRangeException>(() => p.SetValue((EParticleTracking)999, 1u));
			Assert.False(p.IsValueValid(EParticleTracking.Depth_MaxEpilineDistancePX, double.NaN));
			p.ExportToString(out string sXml);
			// Reset(false) returns the values to their defaults, which is 0 for ProcessCount.
			p.Reset(false);
			p.GetValue(EParticleTracking.Misc_ProcessCount, out u);
			Assert.Equal(0u, u);
			p.ImportFromString(sXml);
			p.SetValue(EParticleTracking.Misc_ProcessCount, 9u);
			// 9 followed by Reset(ProcessCount, true) gives 4, the imported value, not the 0
			// default.
			p.Reset(EParticleTracking.Misc_ProcessCount, true);
			p.GetValue(EParticleTracking.Misc_ProcessCount, out u);
			p.GetValue(EParticleTracking.Tracking_ImageTimeDelta, out double[] ad);
			Assert.Equal(4u, u);
			Assert.Equal(new[] { 0.5, 2.25 }, ad);
		}

		[Fact]
		public void ParticleTrackingEventsReachHandlersUntilRemoved()
		{
			var xSeen = new List<string>();
			using (var x = new Tracking())
			{
				// Setting Cancel at the Grouping stage ends the run there, so Run returns false
				// after three progress reports for task 7.
				ProgressReportHandler xProgress = (e, i, n, f) => { xSeen.Add(e + ":" + n); f.Cancel = e == EParticleTrackingProgress.Grouping; };
				FailReportHandler xFail = (xExc, n) => xSeen.Add("fail:" + n);
				ExceptionReportHandler xExcH = xExc => xSeen.Add("exc");
				x.ProgressReport += xProgress;
				x.TaskFailReport += xFail;
				x.ExceptionReport += xExcH;
				Assert.False(x.Run(7, false));
				Assert.Equal(new[] { "ImageProcessing:7", "DepthMatching:7", "Grouping:7" }, xSeen);
				x.ProgressReport -= xProgress;
				// With ProgressReport removed, the failing run reports only through
				// TaskFailReport.
				Assert.False(x.Run(8, true));
				x.Raise();
				Assert.Equal(new[] { "fail:8", "exc" }, xSeen.GetRange(3, 2));
				x.TaskFailReport -= xFail;
				x.ExceptionReport -= xExcH;
				// With no handlers left, the run returns true and nothing more is added, so the
				// list stays at five entries.
				Assert.True(x.Run(9, false));
				x.Run(9, true);
				x.Raise();
				Assert.Equal(5, xSeen.Count);
			}
		}

		private static unsafe object _New(string sClass)
		{
			Type t = typeof(ConstImage).Assembly.GetType("App.Imaging.Net." + sClass);
			ConstructorInfo x = t.GetConstructors()[0];
			// The native object from NativeRuntime.Create is passed as an IntPtr to the first
			// constructor that reflection returns.
			return x.Invoke(new object[] { (IntPtr)NativeRuntime.Create<byte>(sClass) });
		}

		private static void _RoundTrip<T>(object x, T eID) where T : struct, Enum
		{
			var p = (IParameters<T>)x;
			p.SetValue(eID, "abc");
			p.GetValue(eID, out string s);
			Assert.Equal("abc", s);
		}

		[Fact]
		public void ImagingParameterClassesGiveTheirStore()
		{
			_RoundTrip(_New("CaptureGrayImageParameters"), ECaptureGrayImage.NumberOfImages);
		}
	}
}
