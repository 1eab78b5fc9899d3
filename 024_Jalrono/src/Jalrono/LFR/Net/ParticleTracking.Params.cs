/*
 * Connects managed event subscriptions for progress, task failure and exceptions to native
 * callbacks on the object in m_pxNative. Each event's add hands the handler to its delegate
 * wrapper and registers the wrapper's native pointer once the count reaches one. Each remove
 * passes 0 to the native setter once the count drops to zero. Dispose releases the base first,
 * then the exception, task-fail and progress wrappers, nested in finally blocks so each runs even
 * if an earlier step throws.
 */
using Jalrono.InteropNet;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jalrono.Net;

namespace Jalrono.LFR.Net
{
	public partial class ParticleTracking : ParticleTrackingHolder
	{
		private readonly NativeProgressDelegate m_xCallbackProgress;

		private readonly NativeFailReportDelegate m_xCallbackTaskFail;

		private readonly NativeExceptionDelegate m_xCallbackException;

		private IParameters<Params.EParticleTracking> m_xPars;

		public IParameters<Params.EParticleTracking> GetParams()
		{
			return m_xPars;
		}

		/// <summary>
		/// Progress report event.
		/// </summary>
		public unsafe event ProgressReportHandler ProgressReport
		{
			add
			{
				// Registration runs only when the count goes from none to one; later adds just
				// join the managed list.
				if (m_xCallbackProgress.AddManagedHandler(value) == 1)
				{
					NativeModule.NativeSetProgressCallback(m_pxNative, m_xCallbackProgress.GetNative());
				}
			}
			remove
			{
				// Passing 0 leaves the native side holding no callback once the last handler is
				// gone.
				if (m_xCallbackProgress.RemoveManagedHandler(value) == 0)
				{
					NativeModule.NativeSetProgressCallback(m_pxNative, 0L);
				}
			}
		}

		/// <summary>
		/// Task fail report event.
		/// </summary>
		public unsafe event FailReportHandler TaskFailReport
		{
			add
			{
				if (m_xCallbackTaskFail.AddManagedHandler(value) == 1)
				{
					NativeModule.NativeSetTaskFailCallback(m_pxNative, m_xCallbackTaskFail.GetNative());
				}
			}
			remove
			{
				if (m_xCallbackTaskFail.RemoveManagedHandler(value) == 0)
				{
					NativeModule.NativeSetTaskFailCallback(m_pxNative, 0L);
				}
			}
		}

		/// <summary>
		/// Exception report event.
		/// </summary>
		public unsafe event ExceptionReportHandler ExceptionReport
		{
			add
			{
				if (m_xCallbackException.AddManagedHandler(value) == 1)
				{
					NativeModule.NativeSetExceptionCallback(m_pxNative, m_xCallbackException.GetNative());
				}
			}
			remove
			{
				if (m_xCallbackException.RemoveManagedHandler(value) == 0)
				{
					NativeModule.NativeSetExceptionCallback(m_pxNative, 0L);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					base.Dispose(true);
				}
				finally
				{
					try
					{
						((IDisposable)m_xCallbackException).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)m_xCallbackTaskFail).Dispose();
						}
						finally
						{
							((IDisposable)m_xCallbackProgress).Dispose();
						}
					}
				}
			}
			else
			{
				// On the finalizer path only the base is released and the three wrappers are left
				// alone.
				base.Dispose(false);
			}
		}
	}
}
