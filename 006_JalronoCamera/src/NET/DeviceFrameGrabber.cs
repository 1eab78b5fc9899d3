/*
 * Adds a field to the partial frame-grabber device class that holds an unsafe pointer to its
 * native counterpart.
 */
using Jalrono.ApiLF.NET;
using Jalrono.NET;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Camera.NET
{
    public partial class DeviceFrameGrabber : Device, IDeviceFrameGrabber
    {
        unsafe private INativeDeviceFrameGrabber* m_pNativeDeviceFrameGrabber;
    }
}
