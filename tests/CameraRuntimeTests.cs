using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Jalrono.CameraNet.GigESim;
using Jalrono.InteropNet.Runtime30;
using Jalrono.InteropNet.Runtime30.Camera;
using Jalrono.LFR.Net;
using Jalrono.LFR.Net.Interfaces;
using Xunit;

namespace Jalrono.Tests
{
	using Camera = Jalrono.LFR.Net.Camera;

	// The stand-in GigE driver is handed to the server directly, behind the driver file check.
	public class CameraRuntimeTests
	{
		// An IPv4 address of this machine's adapters (loopback first); only read.
		private static NetworkInterface sm_xNic => NetworkInterface.GetAllNetworkInterfaces()
			.OrderBy(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback).First(x => _Addr(x) != null);
		private static UnicastIPAddressInformation sm_xAddr => _Addr(sm_xNic);

		private static UnicastIPAddressInformation _Addr(NetworkInterface xNic)
		{
			return xNic.GetIPProperties().UnicastAddresses.FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork && x.IPv4Mask != null && !x.IPv4Mask.Equals(IPAddress.Any));
		}

		private static uint _U(IPAddress x) { byte[] a = x.GetAddressBytes(); return (uint)(a[0] << 24 | a[1] << 16 | a[2] << 8 | a[3]); }
		private static IPAddress _A(uint u) { return new IPAddress(new[] { (byte)(u >> 24), (byte)(u >> 16), (byte)(u >> 8), (byte)u }); }
		private static IPAddress _Host(uint uHost, bool bOtherNet = false) { return _A((_U(sm_xAddr.Address) & _U(sm_xAddr.IPv4Mask) ^ (bOtherNet ? 0x80000000u : 0)) | uHost); }

		private static List<Camera> _Discover(params IPAddress[] axIP)
		{
			var xDriver = new DeviceDriver();
			for (int i = 0; i < axIP.Length; i++)
				xDriver.AddCamera(sm_xNic, PhysicalAddress.Parse("00305300000" + i), axIP[i], sm_xAddr.IPv4Mask, IPAddress.Any, false);
			var xServer = new CameraServer();
			Hand(xServer, xDriver);
			return xServer.DiscoverCameras();
		}

		// Hands a driver object to the server's driver list, as a loaded and verified driver file would be added.
		internal static void Hand(CameraServer xServer, DeviceDriver xDriver)
		{
			const System.Reflection.BindingFlags NP = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			object xInner = typeof(CameraServer).GetField("m_xServer", NP).GetValue(xServer);
			var lDrivers = (List<Jalrono.Camera.Net.DeviceDLL>)xInner.GetType().GetField("m_lDeviceDriverCams", NP).GetValue(xInner);
			lDrivers.Add(new Jalrono.Camera.Net.DeviceDLL(new FileInfo(typeof(DeviceDriver).Assembly.Location)) { DeviceDriver = xDriver });
		}

		private static IPAddress[] _Read(IPCamera xIP)
		{
			IPAddress xAddr = null, xMask = null, xGateway = null;
			xIP.GetIPConfig(ref xAddr, ref xMask, ref xGateway);
			return new[] { xAddr, xMask, xGateway };
		}

		[Fact]
		public void UnsignedDriverFileIsRejected()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "camrt" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			string sFile = typeof(DeviceDriver).Assembly.Location;
			File.Copy(sFile, Path.Combine(sDir, Path.GetFileName(sFile)));
			var lErrors = new List<string>();
			var xServer = new CameraServer();
			xServer.StatusMessage += (eSrc, eMsg, sName, sMsg, iValue) => { if (eMsg == EStatusMsg.Error) lErrors.Add(sMsg); };
			Assert.Equal(0, xServer.InitializeDriverFiles(sDir));
			Assert.Contains("not signed", lErrors.Single());
			Assert.Empty(xServer.DiscoverCameras());
			Directory.Delete(sDir, true);
		}

		[Fact]
		public void DiscoveryListsCamerasWithIpMacAndAdapter()
		{
			var lCams = _Discover(_Host(20), _Host(21));
			Assert.Equal(2, lCams.Count);
			var xIP = (IPCamera)lCams[1].GetInterface(ECamera.IPCamera);
			Assert.Equal(new[] { _Host(21), sm_xAddr.IPv4Mask, IPAddress.Any }, _Read(xIP));
			Assert.Equal("003053000001", xIP.MacAddress.ToString());
			Assert.Equal(sm_xNic.Id, xIP.Adapter.Id);
			Assert.Equal(EThreeState.EThreeStateFalse, xIP.DhcpState);
			Assert.Equal("GigE Sim", lCams[0].DriverName);
			Assert.Null(lCams[0].GetInterface(ECamera.None));
		}

		[Fact]
		public void SetIPConfigStoresValidAndRejectsInvalid()
		{
			Camera xCam = _Discover(_Host(20))[0];
			var xIP = (IPCamera)xCam.GetInterface(ECamera.IPCamera);
			IPAddress xMask = sm_xAddr.IPv4Mask;
			Assert.Equal(ESetIpCode.Ok, xIP.SetIPConfig(_Host(30), xMask, IPAddress.Any, false));
			Assert.Equal(_Host(30), _Read(xIP)[0]);
			Assert.Equal(EThreeState.EThreeStateFalse, xIP.PersistentState);
			Assert.Equal(ESetIpCode.Ok, xIP.SetIPConfig(_Host(31), xMask, _Host(1), true));
			Assert.Equal(new[] { _Host(31), xMask, _Host(1) }, _Read(xIP));
			Assert.Equal(EThreeState.EThreeStateTrue, xIP.PersistentState);
			Assert.Equal(ESetIpCode.InvalidIPConfig, xIP.SetIPConfig(_Host(0), xMask, IPAddress.Any, true));
			Assert.Equal(ESetIpCode.InvalidIPConfig, xIP.SetIPConfig(_Host(32), IPAddress.Parse("255.0.255.0"), IPAddress.Any, true));
			Assert.Equal(ESetIpCode.InvalidIPConfig, xIP.SetIPConfig(_Host(32), xMask, _Host(1, true), true));
			Assert.Equal(ESetIpCode.NicSameIP, xIP.SetIPConfig(sm_xAddr.Address, xMask, IPAddress.Any, true));
			Assert.Equal(ESetIpCode.SubnetDifferent, xIP.SetIPConfig(_Host(32, true), xMask, IPAddress.Any, true));
			xCam.Open();
			Assert.Equal(ESetIpCode.CameraInUse, xIP.SetIPConfig(_Host(32), xMask, IPAddress.Any, true));
			xCam.Close();
			Assert.Equal(_Host(31), _Read(xIP)[0]);
		}

		[Fact]
		public void ForceValidIPPicksFreeAddressInAdapterSubnet()
		{
			var lCams = _Discover(_Host(5, true), _Host(2));
			var xIP = (IPCamera)lCams[0].GetInterface(ECamera.IPCamera);
			Assert.Equal(ESetIpCode.Ok, xIP.ForceValidIP());
			IPAddress[] axNew = _Read(xIP);
			uint uMask = _U(sm_xAddr.IPv4Mask);
			Assert.Equal(sm_xAddr.IPv4Mask, axNew[1]);
			Assert.Equal(_U(sm_xAddr.Address) & uMask, _U(axNew[0]) & uMask);
			Assert.NotEqual(sm_xAddr.Address, axNew[0]);
			Assert.NotEqual(_Host(2), axNew[0]);
		}

		[Fact]
		public void TestAcquisitionDeliversTriggeredImage()
		{
			Camera xCam = _Discover(_Host(20))[0];
			var xCaptured = new ManualResetEvent(false);
			Assert.Throws<InvalidOperationException>(() => xCam.Start());
			xCam.Open();
			xCam.SetProperty(EProperty.EPropCamImageOutMode, 2);
			xCam.Start();
			xCam.ImageCaptured += (xImage, uCamIdx) => xCaptured.Set();
			xCam.Trigger();
			Assert.True(xCaptured.WaitOne(5000));
			xCam.Stop();
			xCam.Close();
			Assert.Throws<InvalidOperationException>(() => xCam.Trigger());
		}

		[Fact]
		public void AuthenticateRefusesWithoutLicence()
		{
			Assert.Throws<Jalrono.Net.RxException>(() => LightFieldRuntime.Authenticate());
		}
	}
}
