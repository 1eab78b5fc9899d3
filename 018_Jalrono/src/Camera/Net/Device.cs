/*
 * A managed handle for one device created by a connector. It records the driver name and whether
 * Initialize has completed.
 */
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.Camera.Net
{
	// A camera or grabber created by a driver's connector.
	public class Device
	{
		private INativeDeviceDriver m_xNative;

		public Device(INativeDeviceDriver xNative, string sDriverName)
		{
			m_xNative = xNative;
			DriverName = sDriverName;
		}

		public string DriverName { get; private set; }
		public bool IsInitialized { get; private set; }

		public INativeDeviceDriver GetNative()
		{
			return m_xNative;
		}

		public void Initialize()
		{
			m_xNative.Initialize();
			// The flag is set only after the native Initialize returns without throwing.
			IsInitialized = true;
		}

		public void Release()
		{
			// The flag is cleared first, so it stays false even if the native Release throws.
			IsInitialized = false;
			m_xNative.Release();
		}
	}
}
