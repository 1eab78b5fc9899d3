/*
 * Runs a NativeWindow on its own background thread with its own message loop, and hands every
 * message it receives to MessageReceived subscribers. Device-arrival and removal-complete
 * notifications also go to UsbMessageReceived. StartNew creates the thread and builds the window
 * inside it, so the handle belongs to that thread, then waits until construction is done before
 * returning. Application.Run pumps messages until Close calls ExitThread. UsbEventsEnabled
 * registers the window handle for USB device-interface notifications or unregisters it. Close
 * turns that off first, then ends the loop and destroys the handle.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalrono.Net.UI
{
    /// <summary>
    /// Handlers receive the message by reference, so any field they change is visible to the code
    /// after them in WndProc and to its caller.
    /// </summary>
    public delegate void MessageReceivedHandler(ref Message m);

    public class MessageOnlyWindow : NativeWindow, IDisposable
    {
        private MessageReceivedHandler _MessageReceived;
        private MessageReceivedHandler _UsbMessageReceived;

        /// <summary>
        /// Non-zero only while a device notification registration is held; UsbEventsEnabled reads
        /// true exactly when this is non-zero.
        /// </summary>
        private IntPtr m_hNotificationHandle;
        /// <summary>
        /// Set to null by Close, which then treats any later call as already closed.
        /// </summary>
        private ApplicationContext m_xThreadContext;

        /// <summary>
        /// Shared no-op delegate that each instance copies into its handler fields, so WndProc can
        /// invoke them with no subscribers and without a null check.
        /// </summary>
        private static MessageReceivedHandler _MessageReceivedMessageReceived;
        private static MessageReceivedHandler _UsbMessageReceivedMessageReceived;

        #region [--- Internal ---]
        private MessageOnlyWindow(ApplicationContext xThreadContext)
            : base()
        {

           if (_MessageReceivedMessageReceived == null)
                _MessageReceivedMessageReceived = new MessageReceivedHandler(delegate { });

            _MessageReceived = _MessageReceivedMessageReceived;

            if (_UsbMessageReceivedMessageReceived == null)
                _UsbMessageReceivedMessageReceived = new MessageReceivedHandler(delegate { });

            _UsbMessageReceived = _UsbMessageReceivedMessageReceived;

            m_xThreadContext = xThreadContext;
            // Runs on the worker thread started by StartNew, so that thread's Application.Run loop
            // dispatches this window's messages.
            CreateHandle(new CreateParams());
            m_hNotificationHandle = System.IntPtr.Zero;
        }

        ~MessageOnlyWindow()
        {
            Dispose();
        }
        #endregion

        #region [--- Create ---]
        /// <summary>
        /// Blocks the caller until the worker thread has built the window, then returns it while
        /// the thread keeps pumping messages.
        /// </summary>
        public static MessageOnlyWindow StartNew()
        {
            MessageOnlyWindow xMessageOnlyWindow = null;
            ManualResetEventSlim xVarEvent = new ManualResetEventSlim(false);

            ThreadStart xMethod = new ThreadStart(
                delegate
                {
                    System.Threading.Thread.CurrentThread.Name = "  >>> Runtime: MessageOnlyWindow";
                    ApplicationContext xThreadContext = new ApplicationContext();
                    xMessageOnlyWindow = new MessageOnlyWindow(xThreadContext);
                    // Set must come before Application.Run, because Run blocks until ExitThread
                    // and the waiting caller would otherwise never resume.
                    xVarEvent.Set();
                    Application.Run(xThreadContext);
                }
            );


            System.Threading.Thread xThread = new System.Threading.Thread(xMethod);
            xThread.Start();
            // The captured local is assigned before Set, so the reference returned below is the
            // window built on the new thread.
            xVarEvent.Wait();

            xVarEvent.Dispose();

             return xMessageOnlyWindow;
        }
        #endregion

        #region [--- Public methods ---]
        public void Close()
        {
            // Makes repeat calls, including Dispose from the finalizer after an earlier Close, do
            // nothing.
            if (m_xThreadContext == null)
                return;
            // Unregisters while Handle still exists, since the registration was made against that
            // handle.
            if (UsbEventsEnabled)
                UsbEventsEnabled = false;
            m_xThreadContext.ExitThread();
            m_xThreadContext = null;
            DestroyHandle();
        }

        public void Dispose()
        {
            Close();
        }

        public event MessageReceivedHandler MessageReceived
        {
            add
            {
                // Lock-free add: combine onto a snapshot and publish with CompareExchange; if
                // another thread changed the field meanwhile, retry using the newer value it
                // returns.
                MessageReceivedHandler xOldValue, xNewValue = _MessageReceived;
                do
                {
                    xOldValue = xNewValue;
                    MessageReceivedHandler xCombined = (MessageReceivedHandler)System.Delegate.Combine(xOldValue, value);
                    xNewValue = System.Threading.Interlocked.CompareExchange<MessageReceivedHandler>(ref _MessageReceived, xCombined, xOldValue);
                } while (xNewValue != xOldValue);
            }

            remove
            {
                MessageReceivedHandler xOldValue, xNewValue = _MessageReceived;
                do
                {
                    xOldValue = xNewValue;
                    // Delegate.Remove leaves the list unchanged when value is absent, and the
                    // shared no-op stays in it, so the field does not become null this way.
                    MessageReceivedHandler xRemoved = (MessageReceivedHandler)System.Delegate.Remove(xOldValue, value);
                    xNewValue = System.Threading.Interlocked.CompareExchange<MessageReceivedHandler>(ref _MessageReceived, xRemoved, xOldValue);
                } while (xNewValue != xOldValue);
            }
        }

        public event MessageReceivedHandler UsbMessageReceived
        {
            add
            {
                // Same compare-and-retry pattern as MessageReceived, applied to the USB handler
                // field.
                MessageReceivedHandler xOldValue, xNewValue = _UsbMessageReceived;
                do
                {
                    xOldValue = xNewValue;
                    MessageReceivedHandler xCombined = (MessageReceivedHandler)System.Delegate.Combine(xOldValue, value);
                    xNewValue = System.Threading.Interlocked.CompareExchange<MessageReceivedHandler>(ref _UsbMessageReceived, xCombined, xOldValue);
                } while (xNewValue != xOldValue);
            }

            remove
            {
                MessageReceivedHandler xOldValue, xNewValue = _UsbMessageReceived;
                do
                {
                    xOldValue = xNewValue;
                    MessageReceivedHandler xRemoved = (MessageReceivedHandler)System.Delegate.Remove(xOldValue, value);
                    xNewValue = System.Threading.Interlocked.CompareExchange<MessageReceivedHandler>(ref _UsbMessageReceived, xRemoved, xOldValue);
                } while (xNewValue != xOldValue);
            }
        }

        public Boolean UsbEventsEnabled
        {
            set
            {
                // Setting the current value does nothing, which prevents a second registration or
                // an unregister of a zero handle.
                if (UsbEventsEnabled != value)
                {
                    if (value)
                    {
                        WinNET.DEV_BROADCAST_DEVICEINTERFACE usbEventFilter =
                            new WinNET.DEV_BROADCAST_DEVICEINTERFACE();

                        usbEventFilter.dbcc_devicetype = 5; // DBT_DEVTYP_DEVICEINTERFACE
                        usbEventFilter.dbcc_reserved = 0;
                        usbEventFilter.dbcc_name = 0;
                        // The size must be set before the struct is copied into unmanaged memory,
                        // because RegisterDeviceNotification takes a pointer.
                        usbEventFilter.dbcc_size = Marshal.SizeOf(usbEventFilter);
                        usbEventFilter.dbcc_classguid = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"); // GUID_DEVINTERFACE_USB_DEVICE
                        IntPtr buffer = Marshal.AllocHGlobal(usbEventFilter.dbcc_size);
                        Marshal.StructureToPtr(usbEventFilter, buffer, true);

                        // If registration returns zero, the handle stays zero and UsbEventsEnabled
                        // keeps reading false.
                        m_hNotificationHandle = WinNET.RegisterDeviceNotification(Handle, buffer, 0); // DEVICE_NOTIFY_WINDOW_HANDLE
                    }
                    else
                    {
                        WinNET.UnregisterDeviceNotification(m_hNotificationHandle);
                        m_hNotificationHandle = System.IntPtr.Zero;
                    }
                }
            }
            get { return m_hNotificationHandle != System.IntPtr.Zero; }
        }
        #endregion

        #region [--- Overrides ---]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Every message reaches MessageReceived after default processing. WM_DEVICECHANGE with
            // either listed WParam also reaches UsbMessageReceived, while any other WParam goes
            // only to MessageReceived.
            _MessageReceived(ref m);

            if (m.Msg == 537) // WM_DEVICECHANGE
                if ((m.WParam.ToInt32() == 32768) ||   // DBT_DEVICEARRIVAL
                    (m.WParam.ToInt32() == 32772))     // DBT_DEVICEREMOVECOMPLETE
                    _UsbMessageReceived(ref m);
        }
        #endregion
    }
}
