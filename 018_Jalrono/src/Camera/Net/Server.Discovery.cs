/*
 * Finds and releases camera and frame-grabber devices across the loaded driver files. Grabber
 * drivers come first: each connector is probed, and the devices found are initialized into
 * m_lDevicesGrab. Camera Link camera drivers are then probed only to count cameras whose grabber
 * board ID points at a known grabber. Those probe cameras, their connectors and drivers are
 * released again, and if any such camera was found, every grabber has Initialize called again.
 * Connectors and drivers that yield no device are released at once. ReleaseDevices releases
 * devices before connectors and drivers, then replaces all four lists with empty ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.Camera.Net
{
	public partial class Server
	{
		public void ReleaseDevices()
		{
			_ReleaseDevices(m_lDevicesCams, m_lDeviceDriverCams);
			_ReleaseDevices(m_lDevicesGrab, m_lDeviceDriverGrab);
			m_lDevicesCams = new List<Device>(0);
			m_lDeviceDriverCams = new List<DeviceDLL>(0);
			m_lDevicesGrab = new List<Device>(0);
			m_lDeviceDriverGrab = new List<DeviceDLL>(0);
		}

		private void _ReleaseDevices(List<Device> lDevices, List<DeviceDLL> lDrivers)
		{
			// The counter numbers the devices from 1 in the status messages.
			int counter = 1;
			foreach (Device device in lDevices)
			{
				_StatusInfo("Releasing " + device.DriverName + " device " + Convert.ToString(counter++), 0);
				device.Release();
			}
			foreach (DeviceDLL aDriver in lDrivers)
			{
				// Each driver's connectors are released before the driver itself.
				foreach (IDeviceConnector c in aDriver.DeviceDriver.GetDeviceConnectors())
				{
					_StatusInfo("Releasing " + aDriver.DeviceDriver.DriverName + " " + c.ConnectorName + " connector", 1);
					c.Release();
				}
				_StatusInfo("Releasing " + aDriver.DeviceDriver.DriverName + " device driver", 2);
				aDriver.DeviceDriver.ReleaseDriver();
			}
		}

		private void _A_FrameGrabberDiscover()
		{
			// The grabber list is rebuilt from scratch on every discovery.
			m_lDevicesGrab = new List<Device>(0);
			foreach (DeviceDLL aDriver in m_lDeviceDriverGrab)
			{
				_StatusInfo("Initializing " + aDriver.DeviceDriver.DriverName + " device driver", 1);
				try
				{
					aDriver.DeviceDriver.Initialize();
				}
				catch (Exception e)
				{
					_StatusError("Error:\n" + e.ToString(), 1);
					continue;
				}
				int iCreatedDrivers = 0;
				foreach (IDeviceConnector c in aDriver.DeviceDriver.GetDeviceConnectors())
				{
					// A connector is initialized only when discovery finds at least one device. A
					// connector is released when it yields no working device.
					int iCountValid = _C_CamerasDiscoverConnector(aDriver, c) > 0 ? _C_CamerasInitialize(aDriver, c, m_lDevicesGrab) : 0;
					if (iCountValid <= 0)
						c.Release();
					iCreatedDrivers += iCountValid;
				}
				// A driver is released when none of its connectors produced a device.
				if (iCreatedDrivers <= 0)
					aDriver.DeviceDriver.ReleaseDriver();
			}
		}

		// Camera Link cameras tell which grabber board they sit on; the grabbers are initialized once such a camera exists.
		private void _B_CameraLinkCamerasDiscover()
		{
			int iCreatedCamLinkDevices = 0;
			foreach (DeviceDLL aDriver in m_lDeviceDriverCams)
			{
				_StatusInfo("Initialize " + aDriver.DeviceDriver.DriverName + " camera link cameras", 1);
				try
				{
					aDriver.DeviceDriver.Initialize();
				}
				catch (Exception e)
				{
					_StatusError("Error:\n" + e.ToString(), 1);
					continue;
				}
				foreach (IDeviceConnector c in aDriver.DeviceDriver.GetDeviceConnectors())
				{
					// Only connectors of type CameraLinkGrabber are probed here.
					if (c.Type != EConnectorType.CameraLinkGrabber)
						continue;
					List<Device> lCams = new List<Device>(0);
					if (_C_CamerasDiscoverConnector(aDriver, c) > 0)
						_C_CamerasInitialize(aDriver, c, lCams);
					foreach (Device device in lCams)
					{
						// Board IDs are compared as indices into the grabber list: with two
						// grabbers, IDs 0 and 1 count and 2 does not.
						if (device.GetNative().GetProperty(EProperty.GrabberBoardID) < m_lDevicesGrab.Count)
							iCreatedCamLinkDevices++;
						// The probe cameras are always released; only the count is kept.
						device.Release();
					}
					c.Release();
				}
				aDriver.DeviceDriver.ReleaseDriver();
			}
			// Grabbers are initialized again only when at least one camera sits on a known board.
			if (iCreatedCamLinkDevices > 0)
				foreach (Device grabber in m_lDevicesGrab)
					grabber.Initialize();
		}

		private int _C_CamerasDiscoverConnector(DeviceDLL aDriver, IDeviceConnector c)
		{
			_StatusInfo("Discovering " + c.ConnectorName + " devices", 2);
			int iDevice = 0;
			try
			{
				// A throwing discovery is reported and counted as zero devices.
				iDevice = c.DiscoverDevices();
			}
			catch (Exception e)
			{
				_StatusError("Error:\n" + e.ToString(), 3);
				return 0;
			}
			_StatusInfo(iDevice > 0 ? Convert.ToString(iDevice) + " devices found" : "No devices found", 3);
			return iDevice;
		}

		// Creates and initializes one device per discovered device (cameras by default); failed ones are released and left out.
		private int _C_CamerasInitialize(DeviceDLL aDriver, IDeviceConnector c, List<Device> lDevices = null)
		{
			int iCreatedCount = 0;
			// Devices are created by index 0..DeviceCount-1 as reported after discovery.
			for (int iNo = 0; iNo < c.DeviceCount; iNo++)
			{
				_StatusInfo(string.Format("Initializing {0} device {1}", aDriver.DeviceDriver.DriverName, iNo + 1), 2);
				Device device = null;
				try
				{
					device = new Device(c.CreateNativeDeviceDriver(iNo), aDriver.DeviceDriver.DriverName);
					device.Initialize();
				}
				catch (Exception e)
				{
					_StatusError("Error initializing device: " + e.ToString(), 3);
					try
					{
						// device is still null when creating the native device or constructing
						// Device threw. The nested try reports a failed release without stopping
						// the loop.
						if (device != null)
							device.Release();
					}
					catch (Exception ex)
					{
						_StatusError("Error releasing device after failed initialization: " + ex.ToString(), 3);
					}
					continue;
				}
				(lDevices ?? m_lDevicesCams).Add(device);
				// Only devices that initialized successfully are counted and added to the list,
				// which is m_lDevicesCams when none is given.
				iCreatedCount++;
				_StatusInfo("Successfully done", 3);
			}
			return iCreatedCount;
		}

		private void _Release()
		{
			// Devices and drivers are released before the callbacks are dropped.
			ReleaseDevices();
			m_xStatusCallback = null;
			m_xNativeDelegate = null;
		}
	}
}
