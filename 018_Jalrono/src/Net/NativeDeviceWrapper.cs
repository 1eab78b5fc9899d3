/*
 * Holds a pointer to a native CNativeDeviceBase object and follows the IDisposable pattern for it.
 * Dispose() calls the virtual Dispose(true), which runs ReleaseManaged, and then suppresses
 * finalization. Dispose(false) runs ReleaseUnmanaged instead.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Jalrono.Camera;

namespace Jalrono.Net
{
    unsafe public partial class NativeDeviceWrapper : IDisposable
    {
        CNativeDeviceBase* m_pNativeObject;
        public NativeDeviceWrapper(CNativeDeviceBase* pNativeObject)
        {
            // A null pointer leaves the field at its default null.
            if (pNativeObject != null)
                m_pNativeObject = pNativeObject;
        }

        #region IDispose
        public bool IsDisposed { get; private set; }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool A_0)
        {
            // Only one of the two release methods runs per call, chosen by the flag.
            if (A_0)
                ReleaseManaged();
            else
                ReleaseUnmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
