/*
 * A Camera Link camera device that keeps a typed pointer to its own native object and links itself
 * to a frame-grabber device on the native side.
 */
namespace Jalrono.Camera.NET
{
    public partial class DeviceCameraLink
    {
        public unsafe DeviceCameraLink(INativeDevice* pNativeDevice) : base(pNativeDevice)
        {
            m_pNativeDeviceCameraLink = (INativeDeviceCameraLink*)pNativeDevice;
        }

        public virtual unsafe void SetFrameGrabber(IDevice pDevice)
        {
            m_pFrameGrabber = pDevice;
            // The managed grabber is stored here and its native pointer is passed to this camera's
            // SetLink.
            NativeDevice.From((INativeDevice*)m_pNativeDeviceCameraLink).SetLink(NativeDevice.From(pDevice.GetNative()));
        }
    }
}
