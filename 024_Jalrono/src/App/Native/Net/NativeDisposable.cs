/*
 * Part of a disposable handle type whose Dispose(bool) calls ReleaseNative whatever the disposing
 * flag is.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Jalrono.Net;

namespace App.Native.Net
{
    public partial class NativeDisposable : HighResolutionDetectorHandle, IDisposable
    {
        bool m_bIsNativeCreatedInternally;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }

        public void Dispose()
        {
            // Releases the native side first; finalization is suppressed only after the release
            // has run.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
