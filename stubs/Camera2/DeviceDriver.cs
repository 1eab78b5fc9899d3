// Stand-in for a v2 vendor camera/grabber driver (IDeviceDriver): each connector simulates a bus with a set number of devices.
using System.Collections.Generic;
using Jalrono.ApiLF.NET;
using Jalrono.Camera.NET;

namespace Jalrono.Camera.Sim
{
	public class DeviceConnector : IDeviceConnector
	{
		private readonly int m_iOnBus;
		private int m_iFound;
		public event StatusMessageHandler StatusMessage;

		public DeviceConnector(string sName, EConnectorType eType, int iDevicesOnBus) { ConnectorName = sName; Type = eType; m_iOnBus = iDevicesOnBus; }

		public int DiscoverDevices()
		{
			m_iFound = m_iOnBus;
			if (StatusMessage != null) StatusMessage(EStatusSource.CameraDriver, EStatusMessage.Info, ConnectorName, m_iFound + " devices on the bus", 0);
			return m_iFound;
		}

		public void Release() { m_iFound = 0; }
		public int DeviceCount { get { return m_iFound; } }
		public string ConnectorName { get; private set; }
		public EConnectorType Type { get; set; }
	}

	public class DeviceDriver : IDeviceDriver
	{
		private readonly List<IDeviceConnector> m_lConnectors;
		private bool m_bInitialized;

		public DeviceDriver(string sName, EDriverType eType, params DeviceConnector[] aConnectors) { DriverName = sName; DriverType = eType; m_lConnectors = new List<IDeviceConnector>(aConnectors); }

		public void Initialize() { m_bInitialized = true; }
		public void ReleaseDriver() { m_bInitialized = false; }
		public string DriverName { get; private set; }
		public EDriverType DriverType { get; private set; }
		public List<IDeviceConnector> GetDeviceConnectors() { return m_lConnectors; }

		public unsafe INativeDevice* CreateNativeDevice(IDeviceConnector deviceConnector)
		{
			if (!m_bInitialized || deviceConnector.DeviceCount == 0) return null;
			return new NativeDevice(DriverName + deviceConnector.ConnectorName, deviceConnector.Type, DriverType == EDriverType.FrameGrabber).Handle;
		}
	}
}
