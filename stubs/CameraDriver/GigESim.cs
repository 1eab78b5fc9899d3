// Stand-in for a vendor GigE camera driver (Runtime30 IDeviceDriver): simulated cameras on this machine's network adapters.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Jalrono.InteropNet.Runtime30;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.CameraNet.GigESim
{
	public class DeviceDriver : IDeviceDriver
	{
		internal readonly List<SimCamera> m_lCameras = new List<SimCamera>();
		private readonly Connector m_xConnector;

		public DeviceDriver()
		{
			m_xConnector = new Connector(this);
		}

		// Plugs a camera into an adapter of this machine.
		public void AddCamera(NetworkInterface xAdapter, PhysicalAddress xMac, IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bDhcp)
		{
			m_lCameras.Add(new SimCamera(this, xAdapter, xMac, xIP, xMask, xGateway, bDhcp));
		}

		public void Initialize() { }
		public void ReleaseDriver() { }
		public List<IDeviceConnector> GetDeviceConnectors() { return new List<IDeviceConnector> { m_xConnector }; }
		public string DriverName { get { return "GigE Sim"; } }
		public EDriverType DriverType { get { return EDriverType.CameraDriver; } }
	}

	internal class Connector : IDeviceConnector
	{
		private readonly DeviceDriver m_xDriver;
		private List<SimCamera> m_lFound = new List<SimCamera>();

		public Connector(DeviceDriver xDriver) { m_xDriver = xDriver; }

		// Finds the cameras whose adapter is present.
		public int DiscoverDevices()
		{
			var asIds = NetworkInterface.GetAllNetworkInterfaces().Select(x => x.Id).ToList();
			m_lFound = m_xDriver.m_lCameras.Where(x => asIds.Contains(x.Adapter.Id)).ToList();
			return m_lFound.Count;
		}

		public void Release() { m_lFound = new List<SimCamera>(); }
		public string[] GetDependencies() { return new string[0]; }
		public INativeDeviceDriver CreateNativeDeviceDriver(int iDevice) { return m_lFound[iDevice]; }
		public string ConnectorName { get { return "GigE Vision"; } }
		public int DeviceCount { get { return m_lFound.Count; } }
		public EConnectorType Type { get { return EConnectorType.USBGigE; } }
	}

	internal class SimCamera : INativeDeviceDriver, INativeIPConfig
	{
		private readonly DeviceDriver m_xDriver;
		private IPAddress m_xIP, m_xMask, m_xGateway;
		private volatile bool m_bOpen, m_bCapturing;
		private int m_iImageOutMode;
		// The sensor's size, and the frame counter and clock of its images.
		private readonly int m_iWidth = 640, m_iHeight = 480;
		private int m_iFrameId;
		private readonly Stopwatch m_xClock = Stopwatch.StartNew();

		public SimCamera(DeviceDriver xDriver, NetworkInterface xAdapter, PhysicalAddress xMac, IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bDhcp)
		{
			m_xDriver = xDriver;
			Adapter = xAdapter;
			MacAddress = xMac;
			m_xIP = xIP; m_xMask = xMask; m_xGateway = xGateway;
			DhcpState = bDhcp ? EThreeState.EThreeStateTrue : EThreeState.EThreeStateFalse;
			PersistentState = bDhcp ? EThreeState.EThreeStateFalse : EThreeState.EThreeStateTrue;
		}

		public event Action<IntPtr> ImageCaptured;
		public PhysicalAddress MacAddress { get; private set; }
		public EThreeState DhcpState { get; private set; }
		public EThreeState PersistentState { get; private set; }
		public NetworkInterface Adapter { get; private set; }

		public void Initialize() { Close(); }
		public void Release() { Close(); }

		public void Open()
		{
			if (m_bOpen)
				throw new InvalidOperationException("Camera is in use");
			m_bOpen = true;
		}

		public void Close() { m_bCapturing = m_bOpen = false; }

		public void StartCapture()
		{
			if (!m_bOpen)
				throw new InvalidOperationException("Camera is not open");
			m_bCapturing = true;
		}

		public void StopCapture() { m_bCapturing = false; }

		// The frame arrives after the exposure, unless capture stopped meanwhile.
		public void Trigger()
		{
			if (!m_bCapturing)
				throw new InvalidOperationException("Camera is not capturing");
			ThreadPool.QueueUserWorkItem(x =>
			{
				Thread.Sleep(20);
				var xHandler = ImageCaptured;
				if (m_bCapturing && xHandler != null)
					xHandler(_Frame());
			});
		}

		// The next frame: a diagonal ramp that moves a step with each frame, with the next id and the time since the camera started.
		private unsafe IntPtr _Frame()
		{
			uint uId = (uint)Interlocked.Increment(ref m_iFrameId);
			var abPixels = new byte[m_iWidth * m_iHeight];
			for (int i = 0; i < abPixels.Length; i++)
				abPixels[i] = (byte)(i % m_iWidth + i / m_iWidth + uId);
			return (IntPtr)Jalrono.LFR.NativeRuntime.CreateImage(m_iWidth, m_iHeight, uId, m_xClock.Elapsed.TotalSeconds, abPixels);
		}

		public void SetProperty(EProperty eProperty, int iValue)
		{
			if (!m_bOpen)
				throw new InvalidOperationException("Camera is not open");
			if (eProperty != EProperty.EPropCamImageOutMode || iValue < 0 || iValue > 2)
				throw new ArgumentException("Property or value not supported: " + eProperty + " = " + iValue);
			m_iImageOutMode = iValue;
		}

		public int GetProperty(EProperty eProperty)
		{
			if (eProperty != EProperty.EPropCamImageOutMode)
				throw new ArgumentException("Property not supported: " + eProperty);
			return m_iImageOutMode;
		}

		public void GetIPConfig(ref IPAddress xIP, ref IPAddress xMask, ref IPAddress xGateway)
		{
			xIP = m_xIP; xMask = m_xMask; xGateway = m_xGateway;
		}

		public ESetIpCode SetIPConfig(IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bPersistent)
		{
			if (m_bOpen)
				return ESetIpCode.CameraInUse;
			if (!_IsV4(xIP) || !_IsV4(xMask) || !_IsV4(xGateway))
				return ESetIpCode.InvalidIPConfig;
			uint uIP = _U(xIP), uMask = _U(xMask), uGateway = _U(xGateway), uHostBits = ~uMask;
			if (uMask == 0 || (uHostBits & (uHostBits + 1)) != 0 || (uIP & uHostBits) == 0 || (uIP & uHostBits) == uHostBits
				|| (uGateway != 0 && (uGateway & uMask) != (uIP & uMask)))
				return ESetIpCode.InvalidIPConfig;
			var lAdapter = _AdapterAddresses();
			if (lAdapter.Any(x => x.Key == uIP))
				return ESetIpCode.NicSameIP;
			if (!lAdapter.Any(x => ((x.Key ^ uIP) & (x.Value | uMask)) == 0))
				return ESetIpCode.SubnetDifferent;
			_Store(xIP, xMask, xGateway, bPersistent);
			return ESetIpCode.Ok;
		}

		// Takes the first address of the adapter's subnet that neither the adapter, its gateway nor another camera on it uses.
		public ESetIpCode ForceValidIP()
		{
			if (m_bOpen)
				return ESetIpCode.CameraInUse;
			foreach (var xAdapter in _AdapterAddresses())
			{
				uint uNet = xAdapter.Key & xAdapter.Value;
				IPAddress xGateway = _Adapter().GetIPProperties().GatewayAddresses.Select(x => x.Address)
					.FirstOrDefault(x => _IsV4(x) && (_U(x) & xAdapter.Value) == uNet) ?? IPAddress.Any;
				for (uint uHost = 1; uHost < ~xAdapter.Value; uHost++)
				{
					uint uIP = uNet | uHost;
					if (uIP == xAdapter.Key || uIP == _U(xGateway) || m_xDriver.m_lCameras.Any(x => x != this && x.Adapter.Id == Adapter.Id && _U(x.m_xIP) == uIP))
						continue;
					_Store(_A(uIP), _A(xAdapter.Value), xGateway, false);
					return ESetIpCode.Ok;
				}
			}
			return ESetIpCode.SubnetDifferent;
		}

		private void _Store(IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bPersistent)
		{
			m_xIP = xIP; m_xMask = xMask; m_xGateway = xGateway;
			DhcpState = EThreeState.EThreeStateFalse;
			PersistentState = bPersistent ? EThreeState.EThreeStateTrue : EThreeState.EThreeStateFalse;
		}

		private NetworkInterface _Adapter()
		{
			return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x => x.Id == Adapter.Id) ?? Adapter;
		}

		// IPv4 address and mask of each adapter address.
		private List<KeyValuePair<uint, uint>> _AdapterAddresses()
		{
			return _Adapter().GetIPProperties().UnicastAddresses.Where(x => _IsV4(x.Address) && x.IPv4Mask != null)
				.Select(x => new KeyValuePair<uint, uint>(_U(x.Address), _U(x.IPv4Mask))).ToList();
		}

		private static bool _IsV4(IPAddress xAddress) { return xAddress != null && xAddress.AddressFamily == AddressFamily.InterNetwork; }
		private static uint _U(IPAddress xAddress) { byte[] a = xAddress.GetAddressBytes(); return (uint)(a[0] << 24 | a[1] << 16 | a[2] << 8 | a[3]); }
		private static IPAddress _A(uint u) { return new IPAddress(new byte[] { (byte)(u >> 24), (byte)(u >> 16), (byte)(u >> 8), (byte)u }); }
	}
}
