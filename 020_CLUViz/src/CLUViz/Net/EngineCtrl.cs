/*
 * Tracks whether the engine is running and holds a script path. Disposal calls End while that flag
 * is set, and ReleaseContext detaches the OpenGL context from the calling thread.
 */
#region Using Directives

using System;

using Jalrono.Net;

#endregion

namespace CLUViz.Net
{
	public partial class EngineCtrl : IDisposable
	{
		#region Private Members

		private bool m_bEngineOK;
		private string m_sScriptPath;

		#endregion

		#region Constructor/Destructor

		public EngineCtrl()
		{
			m_bEngineOK = false;
			m_sScriptPath = "";
		}

        protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_bEngineOK)
				{
					End();
					m_bEngineOK = false;
				}

				return;
			}

			if (m_bEngineOK)
			{
				End();
			}
		}

		#endregion

		#region Public Interface

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		public void SetStandardScriptPath()
		{
			try
			{
				// On failure, the error is rethrown as an RxException that keeps the original as
				// its inner exception.
				m_sScriptPath = Path.GetRuntimeScriptPath();
			}
			catch (Exception e)
			{
				object[] objArray1 = new object[0x0];
				throw RxException.Create("Error setting standard script path", "EngineCtrl.cpp", "CLUViz::Net::EngineCtrl::SetStandardScriptPath", 0x34, e, objArray1);
			}
		}

		#endregion
		#region Static Members

		public static void ReleaseContext()
		{
			// Passing zero for both WGL handles leaves no rendering context current on the calling
			// thread.
			Module1.wglMakeCurrent(0L, 0L);
		}

		#endregion
		#region Public Properties

		public string ScriptPath
		{
			get
			{
				return m_sScriptPath;
			}
		}

		#endregion
	}
}
