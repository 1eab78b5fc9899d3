/*
 * A frame-grabber device that uses its native pointer under the grabber interface type to pass on
 * camera connection info and to link a native camera.
 */
namespace Jalrono.Camera.NET
{
    public partial class DeviceFrameGrabber
    {
        public unsafe DeviceFrameGrabber(INativeDevice* pNativeDevice) : base(pNativeDevice)
        {
            m_pNativeDeviceFrameGrabber = (INativeDeviceFrameGrabber*)pNativeDevice;
        }

        public virtual unsafe void SetCameraInfo(string sConnector, string sCameraModel, string sDriverType)
        {
            // Connector, model and driver type go to native code unchanged.
            NativeDevice.From((INativeDevice*)m_pNativeDeviceFrameGrabber).SetCameraInfo(sConnector, sCameraModel, sDriverType);
        }

        public virtual unsafe void SetCamera(INativeDevice* pNativeCamera)
        {
            // This is the grabber-side counterpart of DeviceCameraLink.SetFrameGrabber; the camera
            // pointer is linked as given.
            NativeDevice.From((INativeDevice*)m_pNativeDeviceFrameGrabber).SetLink(NativeDevice.From(pNativeCamera));
        }
    }
}
