/*
 * Disposal of an Image: Dispose() calls Dispose(true), which goes through the virtual Destroy() so
 * overrides of it run, while Dispose(false) calls Dispose_Impl directly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public partial class Image
    {

        #region Construction / Destruction

        public virtual bool Destroy()
        {
            Dispose_Impl();
            return true;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                Dispose_Impl();
            }

        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true), so the finalizer does not run again for an object that
            // has already been released.
            System.GC.SuppressFinalize(this);
        }
        #endregion

    }

}
