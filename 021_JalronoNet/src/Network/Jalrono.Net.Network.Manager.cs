/*
 * A lazily created singleton that lists wired Ethernet adapters as NIC wrappers and finds the
 * adapter and IPv4 address through which a device can be reached. It also reports the firewall
 * state for three profiles through FilterBindings. The adapter list is rebuilt from the system on
 * every access, so each connection check sees the current network state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Jalrono.Net.Network
{
	public partial class Manager
	{
		private static Manager sm_xInstance;

		private Manager()
		{
		}

		/// <summary>
		/// The instance is created on the first call and the same one is returned after that.
		/// </summary>
		public static Manager GetInstance()
		{
			if (sm_xInstance != null)
				return sm_xInstance;

			sm_xInstance = new Manager();
			return sm_xInstance;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsConnectedTo(ref NIC xAdapter, ref IPAddress xAdapterIP, ref IPAddress xAdapterSubnet, IPAddress xDeviceIp, PhysicalAddress xDeviceMac)
		{
			try
			{
				foreach (NIC nicCurr in this.NICs)
				{
					// Addresses and subnets are paired by index, so an adapter whose two arrays
					// differ in length is skipped.
					if (nicCurr.Subnets.Length != nicCurr.IpAddresses.Length)
						continue;
					
					for (int iCurr = 0; iCurr < nicCurr.IpAddresses.Length; iCurr++)
					{
						// Only IPv4 addresses are tested; IPv6 entries are skipped.
						if (nicCurr.IpAddresses[iCurr].AddressFamily != AddressFamily.InterNetwork)
							continue;

						IPAddress xAdapterIpCurr = nicCurr.IpAddresses[iCurr];
						IPAddress xAdapterSubnetCurr = nicCurr.Subnets[iCurr];
						
						// The first adapter and address, in enumeration order, that reaches the
						// device wins.
						if (nicCurr.IsConnectedTo(xDeviceIp, xDeviceMac, xAdapterIpCurr))
						{
							xAdapter = nicCurr;
							xAdapterSubnet = xAdapterSubnetCurr;
							xAdapterIP = xAdapterIpCurr;
							return true;
						}
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				throw RxException.Create("Error in device connection check",
					"Jalrono.Net.Network.Manager.cpp", "Jalrono::Net::Network::Manager::IsConnectedTo", 70, ex);
			}
		}

        public List<NIC> NICs
		{
			get
			{
				// Keeps only Ethernet or Gigabit Ethernet adapters that have a non-empty Id and at
				// least one unicast address.
				List<NIC> nics = new List<NIC>();
				NetworkInterface[] xAdapters = NetworkInterface.GetAllNetworkInterfaces();

				for (Int32 i = 0; i < xAdapters.Length; ++i)
				{
					NetworkInterface nic = xAdapters[i];
					if ((nic.NetworkInterfaceType != NetworkInterfaceType.Ethernet &&
						 nic.NetworkInterfaceType != NetworkInterfaceType.GigabitEthernet) ||
						string.IsNullOrEmpty(nic.Id) ||
						nic.GetIPProperties().UnicastAddresses.Count <= 0)
						continue;

					nics.Add(new NIC(nic));
				}
				return nics;
			}
		}

		/// <summary>
		/// Each firewall property passes a different single-bit profile value (1, 2 or 4) to
		/// _Firewall_Status.
		/// </summary>
		public bool IsFireWallActiveDomain
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _Firewall_Status(1); }
		}

		public bool IsFireWallActiveHome
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _Firewall_Status(2); }
		}

		public bool IsFireWallActivePublic
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _Firewall_Status(4); }
		}

		private bool _Firewall_Status(int iProfile)
		{
			return FilterBindings.IsFirewallOn(iProfile);
		}
	}
}
