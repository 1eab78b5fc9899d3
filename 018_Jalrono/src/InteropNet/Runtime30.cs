using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

namespace Jalrono.InteropNet.Runtime30
{
	public enum EThreeState
	{
		EThreeStateFalse = 0,
		EThreeStateTrue = 1,
		EThreeStateUnknown = 2
	}

	namespace Camera
	{
		public enum EDriverType
		{
			CameraDriver = 1,
			GrabberDriver = 2
		}

		public enum EConnectorType
		{
			USBGigE = 1,
			CameraLinkGrabber = 2
		}

		// Values as in 006 and 014; image-out mode 2 is video.
		public enum EProperty
		{
			GrabberBoardID = 0x00110001,
			EPropCamImageOutMode = 0x00160000
		}

		public enum ESetIpCode
		{
			Ok = 0,
			InvalidIPConfig,
			SubnetDifferent,
			NicSameIP,
			CameraInUse
		}

		public interface IDeviceDriver
		{
			void Initialize();
			void ReleaseDriver();
			List<IDeviceConnector> GetDeviceConnectors();
			string DriverName { get; }
			EDriverType DriverType { get; }
		}

		public interface IDeviceConnector
		{
			int DiscoverDevices();
			void Release();
			string[] GetDependencies();
			INativeDeviceDriver CreateNativeDeviceDriver(int iDevice);
			string ConnectorName { get; }
			int DeviceCount { get; }
			EConnectorType Type { get; }
		}

		// The device a connector creates (CNativeDeviceBase in the native runtime).
		public interface INativeDeviceDriver
		{
			void Initialize();
			void Release();
			void Open();
			void Close();
			void StartCapture();
			void StopCapture();
			void Trigger();
			void SetProperty(EProperty eProperty, int iValue);
			int GetProperty(EProperty eProperty);
			// Hands on each captured frame, a CRxImage* of the runtime.
			event Action<IntPtr> ImageCaptured;
		}

		// The IP settings of a GigE device (IIPCamera in the native runtime).
		public interface INativeIPConfig
		{
			PhysicalAddress MacAddress { get; }
			EThreeState DhcpState { get; }
			EThreeState PersistentState { get; }
			NetworkInterface Adapter { get; }
			void GetIPConfig(ref IPAddress xIP, ref IPAddress xMask, ref IPAddress xGateway);
			ESetIpCode SetIPConfig(IPAddress xIP, IPAddress xMask, IPAddress xGateway, bool bPersistent);
			ESetIpCode ForceValidIP();
		}
	}
}
