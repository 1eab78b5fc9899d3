/*
 * Keeps a mouse-event delegate in a field and frees a GCHandle when the holder is disposed.
 */
using Jalrono.InteropNet.Runtime28;
using Jalrono.Net;

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
    public class NativeMouseDelegateHolder : IDisposable
    {
        private GCHandle m_hDelegate;

        private CLUViz.Net.NativeViewMouseEventHandler m_xDelegate;

        public NativeMouseDelegateHolder(CLUViz.Net.NativeViewMouseEventHandler xDel)
        {
            this.Delegate = xDel;
        }


       
    #region Get&Set Delegate
        public CLUViz.Net.NativeViewMouseEventHandler Delegate
        {
            get
            {
                return this.m_xDelegate;
            }
            private set
            {
                this.m_xDelegate = value;
            }
        }
    #endregion

        void __L_Free()
        {
            // The IsAllocated check turns a second Dispose, or one without an allocated handle,
            // into a no-op instead of a second Free.
            if (this.m_hDelegate.IsAllocated)
                this.m_hDelegate.Free();
        }

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool GetDisposed)
        {
            this.__L_Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
