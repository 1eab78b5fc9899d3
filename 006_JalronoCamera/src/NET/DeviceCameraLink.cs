/*
 * Adds two fields to the partial camera-link device class: a native pointer and a frame-grabber
 * device.
 */
using Jalrono.ApiLF.NET;
using Jalrono.NET;

namespace Jalrono.Camera.NET
{
    public partial class DeviceCameraLink : Device, IDeviceCameraLink
    {
        private unsafe INativeDeviceCameraLink* m_pNativeDeviceCameraLink;
        private IDevice m_pFrameGrabber;
    }
}
