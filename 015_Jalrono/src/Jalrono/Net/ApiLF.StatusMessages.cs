/*
 * Carries native status-message callbacks into managed events. NativeCallbackHolder pins its
 * delegate with a GCHandle the first time NativeFunction is read and hands out a function pointer
 * to it. ApiLF registers a static delegate with the native module and keeps it in a field until
 * deactivation. Each callback's C strings are turned into managed strings before StatusMessage is
 * raised.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
    public partial class NativeCallbackHolder
    {
        /// <summary>
        /// Function pointer native code calls; the GCHandle keeps the delegate alive until Dispose.
        /// </summary>
        public IntPtr NativeFunction
        {
            get
            {
                if (!m_hDelegate.IsAllocated)
                {
                    // The handle is allocated only once; later reads reuse it.
                    m_hDelegate = GCHandle.Alloc(m_xDelegate);
                }
                return Marshal.GetFunctionPointerForDelegate(m_xDelegate);
            }
        }
    }
    public partial class ApiLF
    {
        private static unsafe void ActivateStatusMessageEvent()
        {
            m_xNativeDelegate = new NativeStatusMessageHandler(OnNativeStatusMessage);
            global::NativeModule.RegisterStatusMessageCallback(Marshal.GetFunctionPointerForDelegate(m_xNativeDelegate), 0L);
        }
        private static void DeactivateStatusMessageEvent()
        {
            // The callback is unregistered before the delegate reference is dropped, so native
            // code is not left holding a pointer to a delegate that can be collected.
            global::NativeModule.UnregisterStatusMessageCallback();
            m_xNativeDelegate = null;
        }
        private static unsafe void OnNativeStatusMessage(Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg, sbyte* pcSourceName, sbyte* pcMessage, int iValue, void* pvContext)
        {
            // new string(sbyte*) reads up to the terminating zero.
            raise_StatusMessage((EStatusSource)eSource, (EStatusMessage)eMsg, new string(pcSourceName), new string(pcMessage), iValue);
        }
    }
}
