/*
 * Defines the connector types and the connector interface. The interface's DiscoverDevices returns
 * an int, DeviceCount reports a count, and Type can be both read and set.
 */
using System;
using Jalrono.ApiLF.NET;

namespace Jalrono.Camera.NET
{
    public enum EConnectorType
    {
        General = 0,
        USBGigE = 1,
        CamLink = 2,
        Euresys_GrabLinkFull = 65536
    };

    public interface IDeviceConnector
    {
        event StatusMessageHandler StatusMessage;

        int DiscoverDevices();
        void Release();

        int DeviceCount { get; }
        string ConnectorName { get; }
        EConnectorType Type { get;set; }
    }
}
