/*
 * Partial class holding a native pointer with the standard dispose pattern: Dispose() runs the
 * disposing branch and then suppresses finalization, while a false argument is routed to
 * OnFinalize.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Jalrono.Net;

namespace Jalrono.Net
{
	public partial class XmlData : IDisposable
	{
		#region Constructors
		public XmlData()
		{
		}
		#endregion


		#region Class implementation specifics
		private unsafe CRxMetaData *  m_pNativeObject;
		#endregion

		#region IDisposable Implementation
		public bool IsDisposed { [return: MarshalAs(UnmanagedType.U1)] get; }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed only after cleanup has run, so the runtime will not also
			// finalize this object.
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
