/*
 * Declares one operation that gives a device another IDevice to use as its frame grabber.
 */
using Jalrono.NET;

namespace Jalrono.Camera.NET
{
    public interface IDeviceCameraLink
    {
        void SetFrameGrabber(IDevice pDevice);
    }
}
