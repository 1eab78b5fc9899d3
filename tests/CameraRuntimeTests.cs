/*
 * Tests camera discovery, triggered capture and driver file loading. _Discover builds a
 * DeviceDriver with one camera for each given IPv4 address on the adapter that sm_xNic picks. It
 * hands that driver to a fresh CameraServer through Hand and returns what DiscoverCameras reports,
 * and the discovery and trigger tests work on that list. The addresses come from _Host, which
 * keeps the network part of the adapter's own address, so every camera sits on the adapter's
 * subnet. The unsigned-file test instead goes through InitializeDriverFiles and expects the server
 * to load nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using App.Imaging.Net;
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
		/// <summary>
		/// Both properties are expression-bodied, so each read enumerates the adapters again rather
		/// than caching one.
		/// </summary>
		private static UnicastIPAddressInformation sm_xAddr => _Addr(sm_xNic);

		private static UnicastIPAddressInformation _Addr(NetworkInterface xNic)
		{
			return xNic.GetIPProperties().UnicastAddresses.FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork && x.IPv4Mask != null && !x.IPv4Mask.Equals(IPAddress.Any));
		}

		private static uint _U(IPAddress x) { byte[] a = x.GetAddressBytes(); return (uint)(a[0] << 24 | a[1] << 16 | a[2] << 8 | a[3]); }
		private static IPAddress _A(uint u) { return new IPAddress(new[] { (byte)(u >> 24), (byte)(u >> 16), (byte)(u >> 8), (byte)u }); }
		private static IPAddress _Host(uint uHost) { return _A(_U(sm_xAddr.Address) & _U(sm_xAddr.IPv4Mask) | uHost); }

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
			// Reflection reaches private fields by name, so renaming either field makes GetField
			// return null and this line throws a NullReferenceException.
			object xInner = typeof(CameraServer).GetField("m_xServer", NP).GetValue(xServer);
			var lDrivers = (List<Jalrono.Camera.Net.DeviceDLL>)xInner.GetType().GetField("m_lDeviceDriverCams", NP).GetValue(xInner);
			// The DeviceDLL points at the driver's own assembly file and carries the already built
			// driver instance.
			lDrivers.Add(new Jalrono.Camera.Net.DeviceDLL(new FileInfo(typeof(DeviceDriver).Assembly.Location)) { DeviceDriver = xDriver });
		}

		private static IPAddress[] _Read(IPCamera xIP)
		{
			IPAddress xAddr = null, xMask = null, xGateway = null;
			// GetIPConfig fills the three ref values, which are returned as address, mask and
			// gateway so they can be compared in one assertion.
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
			File.Copy(sFile, Path.Combine(sDir, "Jalrono.CameraNet.GigESim.3.1.x64.MTDLLD.dll"));	// newer build with a configuration: the one tried
			var lErrors = new List<string>();
			var xServer = new CameraServer();
			xServer.StatusMessage += (eSrc, eMsg, sName, sMsg, iValue) => { if (eMsg == EStatusMsg.Error) lErrors.Add(sMsg); };
			// No driver is loaded, and exactly one error message, the signature complaint, is
			// reported.
			Assert.Equal(0, xServer.InitializeDriverFiles(sDir));
			Assert.Contains("not signed", lErrors.Single());
			Assert.Empty(xServer.DiscoverCameras());
			// The temp directory is removed only when every assertion before it has passed.
			Directory.Delete(sDir, true);
		}

		[Fact]
		public void DiscoveryListsCamerasWithIpMacAndAdapter()
		{
			var lCams = _Discover(_Host(20), _Host(21));
			Assert.Equal(2, lCams.Count);
			var xIP = (IPCamera)lCams[1].GetInterface(ECamera.IPCamera);
			// The second camera reports the address it was created with, the adapter's mask and
			// the gateway 0.0.0.0.
			Assert.Equal(new[] { _Host(21), sm_xAddr.IPv4Mask, IPAddress.Any }, _Read(xIP));
			Assert.Equal("003053000001", xIP.MacAddress.ToString());
			Assert.Equal(sm_xNic.Id, xIP.Adapter.Id);
			Assert.Equal(EThreeState.EThreeStateFalse, xIP.DhcpState);
			Assert.Equal("GigE Sim", lCams[0].DriverName);
			// Asking for ECamera.None yields no interface.
			Assert.Null(lCams[0].GetInterface(ECamera.None));
		}

		[Fact]
		public void TriggeredImagesCarryTheirFrames()
		{
			Camera xCam = _Discover(_Host(20))[0];
			var lImages = new List<ConstImage>();
			var xCaptured = new AutoResetEvent(false);
			xCam.Open();
			xCam.SetProperty(EProperty.EPropCamImageOutMode, 2);
			xCam.Start();
			// The handler is attached after Start but before the first Trigger. The AutoResetEvent
			// lets each WaitOne consume exactly one capture, waiting at most 5 seconds.
			xCam.ImageCaptured += (xImage, uCamIdx) => { lImages.Add(xImage); xCaptured.Set(); };
			xCam.Trigger();
			Assert.True(xCaptured.WaitOne(5000));
			xCam.Trigger();
			Assert.True(xCaptured.WaitOne(5000));
			xCam.Stop();
			xCam.Close();
			Assert.Equal(640, lImages[1].Width);
			// Consecutive triggers must give consecutive IDs and rising timestamps.
			Assert.Equal(lImages[0].ID + 1, lImages[1].ID);
			Assert.True(lImages[1].Timestamp > lImages[0].Timestamp);
		}

		[Fact]
		public void AuthenticateRefusesWithoutLicence()
		{
			Assert.Throws<Jalrono.Net.RxException>(() => LightFieldRuntime.Authenticate());
		}
	}
}
