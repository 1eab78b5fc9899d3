/*
 * Wraps one NetworkInterface: addresses, gateways, DHCP state and MTU come from .NET network
 * information, and changes are made by running the Linux ip command through _Ip, which throws
 * RxException with the command's stderr on a nonzero exit. The interface Id is used as the device
 * name for ip. Most reads refetch the interface by Id; MacAddress and Description use the stored
 * object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;

namespace Jalrono.Net.Network
{
	public class NIC
	{
		/// <summary>
		/// Returned as the only list entry when jumbo frames are unavailable, and ignored by
		/// SetFrameSize.
		/// </summary>
		private const string sm_sNoFrameSize = "FrameSize not supported";
		private static readonly int[] sm_aiFrameSizes = { 1500, 4000, 9000, 16000 };
		private NetworkInterface m_xNic;

		public NIC(NetworkInterface xNic)
		{
			m_xNic = xNic;
		}

		// Reread on every access, as the system's snapshot does not follow changes.
		private NetworkInterface _Nic()
		{
			return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(x => x.Id == m_xNic.Id) ?? m_xNic;
		}

		public IPAddress[] IpAddresses
		{
			get { return _Nic().GetIPProperties().UnicastAddresses.Select(x => x.Address).ToArray(); }
		}

		public IPAddress[] Subnets
		{
			get { return _Nic().GetIPProperties().UnicastAddresses.Select(x => x.IPv4Mask ?? IPAddress.Any).ToArray(); }
		}

		public IPAddress[] Gateways
		{
			get { return _Nic().GetIPProperties().GatewayAddresses.Select(x => x.Address).ToArray(); }
		}

		public bool IsDhcp
		{
			// The ip query runs only when .NET reports no DHCP; " dynamic " marks an address as
			// leased.
			get { return _Nic().GetIPProperties().GetIPv4Properties().IsDhcpEnabled || _Ip("-4 -o addr show dev " + m_xNic.Id).Contains(" dynamic "); }
		}

		public string MacAddress
		{
			get { return m_xNic.GetPhysicalAddress().ToString(); }
		}

		public string Description
		{
			get { return m_xNic.Description; }
		}

		public bool IsCableConnected
		{
			get { return _Nic().OperationalStatus == OperationalStatus.Up; }
		}

		public List<string> GetAvailableFrameSizes()
		{
			string sLink = _Ip("-d -o link show dev " + m_xNic.Id);
			int iAt = sLink.IndexOf(" maxmtu ");
			// The digits after " maxmtu " (8 characters) are parsed; e.g. "maxmtu 9216" gives
			// 9216, and no match gives 0.
			int iMax = iAt < 0 ? 0 : int.Parse(new string(sLink.Substring(iAt + 8).TakeWhile(char.IsDigit).ToArray()));
			// No maxmtu, or one of 1500 or less, yields only the sentinel.
			if (iMax <= 1500)
				return new List<string> { sm_sNoFrameSize };
			int iCurr = int.Parse(GetCurrentFrameSize());
			// E.g. max 9216 and current 7000 give "1500", "4000", "7000", "9000"; Distinct drops
			// the current size if it is already listed.
			return sm_aiFrameSizes.Where(x => x <= iMax).Concat(new[] { iCurr }).Distinct().OrderBy(x => x).Select(x => x.ToString()).ToList();
		}

		public string GetCurrentFrameSize()
		{
			return _Nic().GetIPProperties().GetIPv4Properties().Mtu.ToString();
		}

		public void SetFrameSize(string sFrameSize)
		{
			if (sFrameSize != sm_sNoFrameSize)
				_Ip("link set dev " + m_xNic.Id + " mtu " + int.Parse(sFrameSize));
		}

		public void SetIpAddress(IPAddress xIp, IPAddress xSubnet, IPAddress xGateway)
		{
			int iPrefix = xSubnet.GetAddressBytes().Sum(x => Convert.ToString(x, 2).Count(c => c == '1'));
			// All IPv4 addresses on the device are flushed first, so only the new one remains.
			_Ip("-4 addr flush dev " + m_xNic.Id);
			_Ip("addr add " + xIp + "/" + iPrefix + " dev " + m_xNic.Id);
			if (!xGateway.Equals(IPAddress.Any))
				_Ip("route append default via " + xGateway + " dev " + m_xNic.Id);
		}

		// Same subnet as seen from both sides: the addresses agree on every bit of either mask.
		public static bool IsConfigValid(IPAddress xIpA, IPAddress xMaskA, IPAddress xIpB, IPAddress xMaskB)
		{
			byte[] a = xIpA.GetAddressBytes(), ma = xMaskA.GetAddressBytes(), b = xIpB.GetAddressBytes(), mb = xMaskB.GetAddressBytes();
			if (b.Length != a.Length || ma.Length != a.Length || mb.Length != a.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (((a[i] ^ b[i]) & (ma[i] | mb[i])) != 0)
					return false;
			return true;
		}

		// Resolves the device through the ARP table, as SendARP does.
		public bool IsConnectedTo(IPAddress xDeviceIp, PhysicalAddress xDeviceMac, IPAddress xAdapterIp)
		{
			try
			{
				// A one-byte datagram to port 9 makes the kernel resolve the neighbour; socket
				// errors are ignored since only the ARP entry is checked.
				using (UdpClient xUdp = new UdpClient(new IPEndPoint(xAdapterIp, 0)))
					xUdp.Send(new byte[1], 1, new IPEndPoint(xDeviceIp, 9));
			}
			catch (SocketException)
			{
			}
			// Up to 10 lookups, 50 ms apart, about half a second in all.
			for (int i = 0; i < 10; i++, Thread.Sleep(50))
			{
				string sNeigh = _Ip("neigh show " + xDeviceIp + " dev " + m_xNic.Id);
				int iAt = sNeigh.IndexOf("lladdr ");
				if (iAt >= 0)
					return sNeigh.Substring(iAt + 7, 17).Replace(":", "").ToUpper() == xDeviceMac.ToString();
			}
			return false;
		}

		public List<FilterDriver> GetFilterDrivers(bool bActiveOnly)
		{
			// One FilterDriver per installed binding, tied to this interface's Id.
			return FilterBindings.Installed.Select(x => new FilterDriver(x.Key, x.Value, m_xNic.Id)).Where(x => !bActiveOnly || x.Active).ToList();
		}

		public void ActivateExclusive(FilterDriver xFilter)
		{
			// Every installed filter is set, so only the one whose IDName matches stays active.
			foreach (FilterDriver xCurr in GetFilterDrivers(false))
				xCurr.Active = xCurr.IDName == xFilter.IDName;
		}

		private static string _Ip(string sArgs)
		{
			ProcessStartInfo xInfo = new ProcessStartInfo("ip", sArgs) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process xProc = Process.Start(xInfo))
			{
				string sOut = xProc.StandardOutput.ReadToEnd();
				string sErr = xProc.StandardError.ReadToEnd();
				xProc.WaitForExit();
				// A nonzero exit throws with the command line and its trimmed stderr.
				if (xProc.ExitCode != 0)
					throw RxException.CreateFirst("ip " + sArgs + ": " + sErr.Trim(), "Jalrono.Net.Network.NIC.cpp", "Jalrono::Net::Network::NIC::_Ip", 0);
				return sOut;
			}
		}
	}
}
