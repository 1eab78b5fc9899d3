// Stands in for the Windows device-notification calls (user32 RegisterDeviceNotification/UnregisterDeviceNotification) that Mono lacks: registrations are kept, no device events arrive.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Jalrono.Net.UI
{
	public static class WinNET
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct DEV_BROADCAST_DEVICEINTERFACE
		{
			public int dbcc_size;
			public int dbcc_devicetype;
			public int dbcc_reserved;
			public Guid dbcc_classguid;
			public short dbcc_name;
		}

		static readonly Dictionary<IntPtr, DEV_BROADCAST_DEVICEINTERFACE> sm_dRegistered = new Dictionary<IntPtr, DEV_BROADCAST_DEVICEINTERFACE>();
		static int sm_iNext;

		/// <summary>Records the filter for the window and returns its notification handle; zero for a bad window or filter.</summary>
		public static IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr pNotificationFilter, int iFlags)
		{
			if (hRecipient == IntPtr.Zero || pNotificationFilter == IntPtr.Zero) return IntPtr.Zero;
			var xFilter = Marshal.PtrToStructure<DEV_BROADCAST_DEVICEINTERFACE>(pNotificationFilter);
			if (xFilter.dbcc_size < Marshal.SizeOf(xFilter)) return IntPtr.Zero;
			lock (sm_dRegistered)
			{
				IntPtr h = new IntPtr(++sm_iNext);
				sm_dRegistered[h] = xFilter;
				return h;
			}
		}

		public static bool UnregisterDeviceNotification(IntPtr hHandle)
		{
			lock (sm_dRegistered) return sm_dRegistered.Remove(hHandle);
		}
	}
}
