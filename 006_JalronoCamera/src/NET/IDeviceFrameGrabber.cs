/*
 * Declares how a frame-grabber device receives camera details as three strings and a native camera
 * pointer.
 */
using Jalrono.NET;
using Jalrono.ApiLF.NET;

namespace Jalrono.Camera.NET
{
    public interface IDeviceFrameGrabber
    {
        void SetCameraInfo(string sConnector, string sCameraModel, string sDriverType);
        unsafe void SetCamera(INativeDevice* pNativeCamera); 
    }
}
