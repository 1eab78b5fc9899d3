/*
 * Tests the camera server, a single device, the calibration database and the static ApiLF events
 * through their public calls, judging results by return values, thrown exceptions and collected
 * status texts. Server tests hook StatusMessage through Listen before acting, so every message
 * raised afterwards lands in a list the assertions search. The discovery test writes driver lists
 * into the server's private fields by reflection, so it depends on those field names. The device
 * test walks one order of calls (initialize, open, start capture, trigger, wait, fetch), and each
 * later assertion relies on the state the earlier steps leave.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Jalrono.Camera;
using Jalrono.Camera.NET;
using Jalrono.Camera.Sim;
using Xunit;
using V2 = Jalrono.ApiLF.NET;
using V3 = Jalrono.Net;

namespace Jalrono.Tests
{
	// v2 camera stack (003/006/017) and ApiLF v3 events (015/016); stand-in drivers go to the server past the file check.
	public class Camera2Tests
	{
		/// <summary>
		/// Returns the live list, which keeps filling as messages arrive. An Error message with
		/// text "x" is stored as "E x", and any other kind is stored as plain "x", so assertions
		/// can look for errors by that prefix.
		/// </summary>
		private static List<string> Listen(Server xServer)
		{
			var lMsgs = new List<string>();
			xServer.StatusMessage += (s, m, n, t, v) => lMsgs.Add((m == V2.EStatusMessage.Error ? "E " : "") + t);
			return lMsgs;
		}

		[Fact]
		public void Server_RejectsUnsignedDriverFile()
		{
			// A new directory named with a GUID on each run, so files left by earlier runs cannot
			// add drivers.
			string sDir = Path.Combine(Path.GetTempPath(), "cam2drv" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			// Copies the assembly that holds Server under a driver-style file name. The assertions
			// expect InitializeDriverFiles to load 0 drivers from it and to report an
			// unsigned-driver error.
			File.Copy(typeof(Server).Assembly.Location, Path.Combine(sDir, "Jalrono.CameraNet.TypeSim.1.0.x86.dll"));
			var xServer = new Server();
			var lMsgs = Listen(xServer);
			Assert.Equal(0, xServer.InitializeDriverFiles(sDir));
			Assert.Contains("E Camera driver is not signed by Dorbemex GmbH", lMsgs);
		}

		[Fact]
		public void Server_DiscoversGrabbersCameraLinkAndCameras()
		{
			var xServer = new Server();
			var lMsgs = Listen(xServer);
			var xCL = new DeviceConnector("CL", EConnectorType.CamLink, 1);
			// Assigns the grabber and camera driver lists directly and skips driver-file loading.
			// Renaming either private field breaks this test at run time, not at compile time.
			typeof(Server).GetField("m_lDeviceDriverGrab", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(xServer, new List<IDeviceDriver> {
				new DeviceDriver("Grab", EDriverType.FrameGrabber, new DeviceConnector("PCIe", EConnectorType.General, 2)) });
			typeof(Server).GetField("m_lDeviceDriverCams", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(xServer, new List<IDeviceDriver> {
				new DeviceDriver("Sim", EDriverType.Camera, new DeviceConnector("GigE", EConnectorType.USBGigE, 2), xCL) });

			// Valid indices are 0 to 2: index 1 is the GigE camera with serial SimGigE-002, and
			// index 2 is the camera-link camera. Indices 3 and -1 throw.
			Assert.Equal(3, xServer.DiscoverDevices());
			Assert.Equal(3, xServer.DeviceCount);
			Assert.Equal("SimGigE-002", xServer.GetDevice(1).InternalSerial);
			Assert.IsType<DeviceCameraLink>(xServer.GetDevice(2));
			xServer.GetDevice(2).Open();	// a camera-link camera opens only when linked to its grabber
			Assert.Throws<DeviceInvalidException>(() => xServer.GetDevice(3));
			Assert.Throws<DeviceInvalidException>(() => xServer.GetDevice(-1));
			Assert.Contains("2 devices on the bus", lMsgs);
			Assert.Contains("2 frame grabber found", lMsgs);

			xServer.ReleaseDevices();
			Assert.Equal(0, xServer.DeviceCount);
			Assert.Contains("Releasing Sim device 3", lMsgs);
			// xCL is still held by the test. Its count of 0 after Clear shows that the server
			// emptied that shared connector as well.
			xServer.Clear();
			Assert.Equal(0, xCL.DeviceCount);
		}

		[Fact]
		public unsafe void Device_LifecycleCaptureAndProperties()
		{
			var xDevice = new Device(new NativeDevice("Cam", EConnectorType.USBGigE, false).Handle);
			var lMsgs = new List<string>();
			xDevice.StatusMessage += (s, m, n, t, v) => lMsgs.Add(s + " " + n + ": " + t);
			xDevice.Initialize(0, true);
			xDevice.Open();
			// Trigger throws until StartCapture has run, so capture has to be started before
			// triggering.
			Assert.Throws<CameraCaptureStoppedException>(() => xDevice.Trigger());
			xDevice.StartCapture();
			xDevice.Trigger();
			xDevice.WaitForFrame(1000);
			var xImage = new Jalrono.NET.Image();
			double dTime = 0;
			uint uID = 0;
			xDevice.GetFrame(xImage, ref dTime, ref uID);
			// The first delivered frame has id 1 and 64 × 48 = 3072 pixels.
			Assert.Equal(1u, uID);
			Assert.Equal(64 * 48, xImage.Width * xImage.Height);
			// The frame was already fetched, so a second GetFrame without a new trigger has
			// nothing to return.
			Assert.Throws<CameraCaptureNoImageException>(() => xDevice.GetFrame(xImage, ref dTime, ref uID));
			// While capture is suspended, a trigger yields no frame and a 10 ms wait times out.
			// After resuming, DoCapture delivers id 2, one past the last delivered frame.
			xDevice.SuspendCapture(true);
			xDevice.Trigger();
			Assert.Throws<DeviceTimeoutException>(() => xDevice.WaitForFrame(10));
			xDevice.SuspendCapture(false);
			xDevice.DoCapture(xImage, ref dTime, ref uID);
			Assert.Equal(2u, uID);

			Assert.True(xDevice.IsPropertyAvailable(EProperty.Exposure));
			Assert.False(xDevice.IsPropertyAvailable(EProperty.GrabberBoardID));
			float fMin = 0, fMax = 0, fExposure = 0;
			xDevice.GetPropertyRange(EProperty.Exposure, ref fMin, ref fMax);
			// Asking for twice the maximum is clamped, so the value read back equals fMax.
			xDevice.SetProperty(EProperty.Exposure, fMax * 2);
			xDevice.GetProperty(EProperty.Exposure, ref fExposure);
			Assert.Equal(fMax, fExposure);
			// The int 3 is refused as the wrong type for exposure, and Focus is not a property
			// this device has.
			Assert.Throws<Jalrono.NET.PropertyInvalidType>(() => xDevice.SetProperty(EProperty.Exposure, 3));
			Assert.Throws<Jalrono.NET.PropertyNotFound>(() => xDevice.GetProperty(EProperty.Focus, ref fExposure));

			xDevice.StopCapture();
			xDevice.Close();
			// After Release the device is unusable, and Open throws DeviceInvalidException.
			xDevice.Release();
			Assert.Contains("Camera Cam: Opened", lMsgs);
			Assert.Throws<DeviceInvalidException>(() => xDevice.Open());
		}

		[Fact]
		public void CalibDB_SaveReopenRead()
		{
			CultureInfo xCulture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE the current culture formats 1.5 as "1,5", so the round trip of 1.5,
			// -2.25 and 0.25 checks that saving and reading do not follow the thread culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				string sFile = Path.Combine(Path.GetTempPath(), "cam2calib" + Guid.NewGuid().ToString("N") + ".xml");
				var xDB = new CalibDB();
				Assert.True(xDB.New(sFile, "CAM1"));
				xDB.SetCamTypeID("R42");
				xDB.SetCamSerial("S123");
				var xMLA = new CalibMLAData { OffsetX = 1.5, OffsetY = -2.25, iLensTypeCount = 3, adLensBaseX = new[] { 0.25, 1.0 }, adRadDistPar = new double[0] };
				Assert.True(xDB.SetLensSettingData(xMLA, new[] { new CalibImgFile { sType = "white", sFilename = "w.png" } }));
				Assert.True(xDB.SaveAs(sFile, 1, 2));
				xDB.Close();
				// Once the file is closed, reads and Save both throw CalibDBNotAvailable until
				// Open succeeds again.
				Assert.Throws<CalibDBNotAvailable>(() => xDB.GetCameraID());
				Assert.Throws<CalibDBNotAvailable>(() => xDB.Save());

				Assert.True(xDB.Open(sFile));
				Assert.Equal("CAM1", xDB.GetCameraID());
				Assert.Equal("R42", xDB.GetCamTypeID());
				Assert.Equal("S123", xDB.GetCamSerial());
				var xRead = new CalibMLAData();
				Assert.True(xDB.GetLensSettingData(xRead));
				Assert.Equal(-2.25, xRead.OffsetY);
				Assert.Equal(3, xRead.iLensTypeCount);
				Assert.Equal(new[] { 0.25, 1.0 }, xRead.adLensBaseX);
				// adLensBaseY was never set before saving, yet reading it back is expected to give
				// exactly 0.5 and 0.866.
				Assert.Equal(new[] { 0.5, 0.866 }, xRead.adLensBaseY);
				Assert.Empty(xRead.adRadDistPar);
			}
			finally
			{
				// Restored in finally so a failed assertion cannot leave the German culture on
				// this thread for later tests.
				Thread.CurrentThread.CurrentCulture = xCulture;
			}
		}

		[Fact]
		public void ApiLF_CamImageAndStatusEvents()
		{
			var lGot = new List<string>();
			// Handlers are added and removed one at a time. Event 3 reaches only h1, event 4
			// reaches both in subscription order, event 5 reaches only h2, and event 6 reaches
			// none, giving four entries.
			V3.ApiLF.CamImageAvailableHandler h1 = i => lGot.Add("1:" + i), h2 = i => lGot.Add("2:" + i);
			V3.ApiLF.CamImageAvailable += h1;
			NativeModule.CamImageAvailable(3);
			V3.ApiLF.CamImageAvailable += h2;
			NativeModule.CamImageAvailable(4);
			V3.ApiLF.CamImageAvailable -= h1;
			NativeModule.CamImageAvailable(5);
			V3.ApiLF.CamImageAvailable -= h2;
			NativeModule.CamImageAvailable(6);
			Assert.Equal(new[] { "1:3", "1:4", "2:4", "2:5" }, lGot);

			// lGot already holds four entries, so Skip(4) checks only the status output. The
			// Warning raised while subscribed arrives, and the Info raised after unsubscribing
			// does not.
			V3.StatusMessageHandler hStatus = (s, m, n, t, v) => lGot.Add(s + "/" + m + " " + n + ": " + t + " " + v);
			V3.ApiLF.StatusMessage += hStatus;
			NativeModule.StatusMessage(V3.EStatusSource.Camera, V3.EStatusMessage.Warning, "Cam", "hot", 7);
			V3.ApiLF.StatusMessage -= hStatus;
			NativeModule.StatusMessage(V3.EStatusSource.Camera, V3.EStatusMessage.Info, "Cam", "cool", 0);
			Assert.Equal(new[] { "Camera/Warning Cam: hot 7" }, lGot.Skip(4));
		}
	}
}
