using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Jalrono.LFR;
using Jalrono.Net;

namespace Jalrono.Net
{
    /// <summary>
    /// Holds the native particle tracking object and releases it on Dispose.
    /// </summary>
    public unsafe class ParticleTrackingHolder : IDisposable
    {
        protected CParticleTracking* m_pxNative;

        protected virtual void Dispose(bool disposing)
        {
            if (m_pxNative != null)
                Module1.ReleaseNative(m_pxNative);
            m_pxNative = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ParticleTrackingHolder()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Bridges one native callback to its managed handlers. The native delegate is kept alive while
    /// its function pointer is handed out.
    /// </summary>
    public abstract class NativeCallbackBridge : IDisposable
    {
        protected readonly List<Delegate> m_xHandlers = new List<Delegate>();

        private Delegate m_xNative;

        protected abstract Delegate CreateNative();

        public int AddManagedHandler(Delegate xHandler)
        {
            lock (m_xHandlers)
            {
                m_xHandlers.Add(xHandler);
                return m_xHandlers.Count;
            }
        }

        public int RemoveManagedHandler(Delegate xHandler)
        {
            lock (m_xHandlers)
            {
                m_xHandlers.Remove(xHandler);
                return m_xHandlers.Count;
            }
        }

        protected Delegate[] Handlers()
        {
            lock (m_xHandlers)
                return m_xHandlers.ToArray();
        }

        public long GetNative()
        {
            if (m_xNative == null)
                m_xNative = CreateNative();
            return (long)Marshal.GetFunctionPointerForDelegate(m_xNative);
        }

        void IDisposable.Dispose()
        {
            lock (m_xHandlers)
                m_xHandlers.Clear();
            m_xNative = null;
        }
    }
}

namespace Jalrono.LFR.Net
{
    public unsafe class NativeProgressDelegate : NativeCallbackBridge
    {
        protected override Delegate CreateNative() => new NativeProgressReportHandler(_OnNative);

        private void _OnNative(EParticleTrackingProgress eProgressType, int iValue, ulong nTaskUID, bool* bCancelTask, void* pvContext)
        {
            CancelFlag xFlag = new CancelFlag(bCancelTask);
            foreach (ProgressReportHandler x in Handlers())
                x(eProgressType, iValue, nTaskUID, xFlag);
        }
    }

    public unsafe class NativeFailReportDelegate : NativeCallbackBridge
    {
        protected override Delegate CreateNative() => new NativeFailReportHandler(_OnNative);

        private void _OnNative(CRxException* xExc, ulong nTaskUID, void* pvContext)
        {
            RxException x = RxException.Create("Task failed", "ParticleTracking", "TaskFailReport", 0, (Jalrono.Interop.Runtime31.IException*)xExc);
            foreach (FailReportHandler h in Handlers())
                h(x, nTaskUID);
        }
    }

    public unsafe class NativeExceptionDelegate : NativeCallbackBridge
    {
        protected override Delegate CreateNative() => new NativeExceptionHandler(_OnNative);

        private void _OnNative(CRxException* xExc, void* pvContext)
        {
            RxException x = RxException.Create("Native exception", "ParticleTracking", "ExceptionReport", 0, (Jalrono.Interop.Runtime31.IException*)xExc);
            foreach (ExceptionReportHandler h in Handlers())
                h(x);
        }
    }
}
