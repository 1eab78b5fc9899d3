/*
 * Defines the driver kinds and the driver interface. The interface lists its device connectors and
 * creates a native device for a given connector, returning it as a raw INativeDevice pointer.
 */
using System.Collections.Generic;
using Jalrono.NET;
using Jalrono.ApiLF.NET;

namespace Jalrono.Camera.NET
{
    public enum EDriverType
    {
        None  = 0,
        Camera  = 1,
        FrameGrabber  = 2
    };

    public interface IDeviceDriver
    {
        void Initialize();
        void ReleaseDriver();

        string DriverName { get; }
        EDriverType DriverType { get; }

        unsafe INativeDevice* CreateNativeDevice( IDeviceConnector deviceConnector );
        List<IDeviceConnector> GetDeviceConnectors();
    }
}
