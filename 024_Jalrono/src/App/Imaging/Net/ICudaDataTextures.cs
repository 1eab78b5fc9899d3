/*
 * Managed wrapper that hands a native ICudaDataTextures pointer to CudaDataTexturesHandle and adds
 * the standard dispose pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Imaging.Net
{
    using App.Native.Net;
    using Jalrono.Net;

    public class ICudaDataTextures : CudaDataTexturesHandle, IDisposable
    {
        public unsafe ICudaDataTextures(Jalrono.LFR.ICudaDataTextures* pxNative)
        :
            base(pxNative)
        {

        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            // Runs the overridable Dispose(true) first, then tells the GC to skip this object's
            // finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
