/*
 * Adds the standard dispose pattern to a native image holder. Dispose() releases the native image
 * through ReleaseNative and then stops the finalizer from running for this object.
 */
using System;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Jalrono.Interop.Runtime31;
using Jalrono.Interop.Runtime30;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public partial class DisposableNativeImage : NativeImageHolder, IDisposable
    {
        private bool m_bIsNativeCreatedInternally;

        private void Destroy()
        {
            this.ReleaseNative();
        }

        [
                HandleProcessCorruptedStateExceptions()
        ]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Either value of bDisposing leads to the same ReleaseNative call, so a call with true
            // and a call with false release the native image in the same way.
            if (bDisposing)
            {
                this.ReleaseNative();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
