/*
 * Forwards connector calls by method name through InvokeMethod and casts each returned object to
 * the expected type.
 */
using Jalrono.InteropNet.Runtime30.Camera;

namespace Jalrono.Camera.Net
{
	partial class IDeviceConnectorReflector
	{
		virtual public int DiscoverDevices()
		{
			// The unboxing cast throws when the result is null or not an int.
			return (int)InvokeMethod("DiscoverDevices");
		}

		virtual public void Release()
		{
			InvokeMethod("Release");
		}

		virtual public INativeDeviceDriver CreateNativeDeviceDriver(int iDevice)
		{
			return (INativeDeviceDriver)InvokeMethod("CreateNativeDeviceDriver", iDevice);
		}
	}
}
