/*
 * Keeps the IPv4 settings of a camera and of a network card as pairs: one value read from the
 * device and one value staged for writing. Property getters return the read value, while setters
 * only stage the new one, so reading right after a write still shows the old setting until the
 * device is reread. SetChangedValues pushes the staged values to the device. On the card it then
 * rereads everything through UpdateNicProperties, which ends with SyncValues so the staged values
 * again equal the read ones. NetCfgHelper filters the card's address lists to IPv4 and checks for
 * administrator rights.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net;
using Jalrono.Net.Network;
using Jalrono.InteropNet.Runtime30;
using System.Net.Sockets;
using System.Security.Principal;
using Jalrono.LFR.Net;
using Jalrono.Net.GUI;
using System.Collections.Generic;


/// <summary>
/// Pairs the value last read (currValue) with the value to be written (newValue); the parameterless
/// form leaves both at their defaults, null or false.
/// </summary>
internal class RxTupel<T>
{
    public T currValue;
    public T newValue;

    public RxTupel(T in_Value1)
    {
        currValue = in_Value1;
        newValue = in_Value1;
    }

    public RxTupel()
    {
    }
};

	/// <summary>
	/// Only IP, subnet and gateway are staged in pairs; DHCP state, persistence, MAC, NIC and the
	/// camera handle are plain fields set directly.
	/// </summary>
	internal class CamInfo
	{
		public CamInfo(IPAddress IP, IPAddress Subnet, IPAddress Gateway, Jalrono.InteropNet.Runtime30.EThreeState DhcpState, Jalrono.InteropNet.Runtime30.EThreeState PersistentState, PhysicalAddress MacAddress, NIC Nic, Jalrono.LFR.Net.Camera xCamera)
		{
			m_3camIP = new RxTupel<IPAddress>(IP);
			m_3camSub = new RxTupel<IPAddress>(Subnet);
			m_3camGate = new RxTupel<IPAddress>(Gateway);
			m_eIsDHCP = DhcpState;
			m_eIsPersistent = PersistentState;
			m_camMac = MacAddress;
			m_NIC = Nic;
			m_xCamera = xCamera;
		}
		
		public IPAddress IP
		{
			get
			{
				return m_3camIP.currValue;
			}
			set
			{
				m_3camIP.newValue = value;
			}
		}
		
		public IPAddress Subnet
		{
			get
			{
				return m_3camSub.currValue;
			}
			set
			{
				m_3camSub.newValue = value;
			}
		}
		
		public IPAddress Gateway
		{
			get
			{
				return m_3camGate.currValue;
			}
			set
			{
				m_3camGate.newValue = value;
			}
		}

		Jalrono.InteropNet.Runtime30.EThreeState m_eIsDHCP;

		Jalrono.InteropNet.Runtime30.EThreeState m_eIsPersistent;

		Jalrono.LFR.Net.Camera m_xCamera;

		public Jalrono.InteropNet.Runtime30.EThreeState DhcpState
		{
			get
			{
				return m_eIsDHCP;
			}
			set
			{
				m_eIsDHCP = value;
			}
		}
		
		public Jalrono.InteropNet.Runtime30.EThreeState PersistentState
		{
			get
			{
				return m_eIsPersistent;
			}
			set
			{
				m_eIsPersistent = value;
			}
		}

		NIC m_NIC;
		
		public NIC NIC
		{
			get
			{
				return m_NIC;
			}
			set
			{
				m_NIC = value;
			}
		}
		
		public PhysicalAddress Mac
		{
			get
			{
				return m_camMac;
			}
            set { m_camMac = value; }
		}

		public string sMac
		{
			get
			{
				
				// Bytes become two-digit uppercase hex joined by colons, so 00 1A 2B gives
				// "00:1A:2B"; an address with no bytes gives an empty string.
				byte[] m = m_camMac.GetAddressBytes();
				String mac = "";
				int i = 0;
				if( 0 < m.Length )
				{
					do
					{
						byte b = m[i];
						{
							mac += b.ToString("X2");
							if(i != m.Length-1)
							{
								mac += ":";
							}
						}
						++i;
					}
					while( i < m.Length );
				}
				return mac;
			}
		}
		
		public Jalrono.LFR.Net.Camera Handle
		{
			get
			{
				return m_xCamera;
			}
			set
			{
				m_xCamera = value;
			}
		}
		
		public string DriverName
		{
			get
			{
				return m_xCamera.DriverName ;
			}
		}
		
		PhysicalAddress m_camMac;
		
		/// <summary>
		/// Sends all three staged values through the camera's IPCamera interface, changed or not,
		/// and returns its result code; the read values stay as they are until UpdateCamProperties
		/// or ForceValidCamSettings rereads them.
		/// </summary>
		public Jalrono.InteropNet.Runtime30.Camera.ESetIpCode SetChangedValues([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPersistent)
		{
			return ((IPCamera)(m_xCamera.GetInterface(Jalrono.LFR.Net.Interfaces.ECamera.IPCamera))).SetIPConfig(m_3camIP.newValue, m_3camSub.newValue, m_3camGate.newValue, bPersistent);
		}
		
		/// <summary>
		/// Fills only the read halves of the pairs; the staged values are left untouched.
		/// </summary>
		public void UpdateCamProperties()
		{

			((IPCamera)(m_xCamera.GetInterface(Jalrono.LFR.Net.Interfaces.ECamera.IPCamera))).GetIPConfig(ref m_3camIP.currValue, ref m_3camSub.currValue, ref m_3camGate.currValue);
			
		}
		
		RxTupel<IPAddress> m_3camIP;
		
		RxTupel<IPAddress> m_3camSub;
		
		RxTupel<IPAddress> m_3camGate;
		
		public Jalrono.InteropNet.Runtime30.Camera.ESetIpCode ForceValidCamSettings()
		{
			
			Jalrono.InteropNet.Runtime30.Camera.ESetIpCode res;
			
			IPCamera cam = ((IPCamera)(m_xCamera.GetInterface(Jalrono.LFR.Net.Interfaces.ECamera.IPCamera)));

			
			// The settings are reread only when the camera reports Ok; any other code is returned
			// with the stored values unchanged.
			res = cam.ForceValidIP();
			
			if(res == Jalrono.InteropNet.Runtime30.Camera.ESetIpCode.Ok)
			{
				cam.GetIPConfig(ref m_3camIP.currValue, ref m_3camSub.currValue, ref m_3camGate.currValue);
				return Jalrono.InteropNet.Runtime30.Camera.ESetIpCode.Ok;
			}
			return res;
		}
	};

	/// <summary>
	/// The private constructor means the class is never created, so only its static helpers are
	/// used, and Dispose does nothing.
	/// </summary>
	internal class NetCfgHelper : IDisposable
	{
		    /// <summary>
		    /// Keeps the IPv4 entries in their original order and drops all others; a null array
		    /// gives null, and an array without IPv4 gives an empty list.
		    /// </summary>
		    public static LinkedList<IPAddress> _filterIPv4(IPAddress[] IPs){

        if (IPs == null) return null;

        LinkedList<IPAddress> ipv4 = new LinkedList<IPAddress>();

        for (int i = 0; i < IPs.Length; ++i)
        {
            IPAddress IP = IPs[i];
            if (IP.AddressFamily == AddressFamily.InterNetwork)
                ipv4.AddLast(IP);
        }

        return ipv4;

    }


    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool IsAdmin()
    {

        // Returns true when the current Windows identity is in the built-in Administrators role.
        WindowsIdentity user = WindowsIdentity.GetCurrent();
        WindowsPrincipal princ = new WindowsPrincipal(user);
        if (princ.IsInRole(WindowsBuiltInRole.Administrator))
        {
            return true;
        }
        else
        {
            return false;
        }

    }
		
		private NetCfgHelper()
		{
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
		}
		
		public void Dispose()
		{
			Dispose(true);
            GC.SuppressFinalize(this);
		}
	};

internal class CardInfo
{

    public CardInfo(NIC Nic)
    {
        // The pairs must exist before UpdateNicProperties runs, because it fills their read halves
        // and copies those to the staged halves.
        m_3NicIP = new RxTupel<IPAddress>();
        m_3NicSub = new RxTupel<IPAddress>();
        m_3NicGate = new RxTupel<IPAddress>();
        m_3bIsDHCP = new RxTupel<bool>();
        m_sNicMac = "";
        m_NIC = Nic;
        m_lAllFrameSizes = new List<string>();
        m_3sJumbo = new RxTupel<string>();
        m_lAllFilters = new List<FilterDriver>();
        m_3lActiveFilters = new RxTupel<List<FilterDriver>>();

        UpdateNicProperties();
    }
		public IPAddress IP
		{
			get
			{
				return m_3NicIP.currValue;
			}
			set
			{
				m_3NicIP.newValue = value;
			}
			
		}

		RxTupel<IPAddress> m_3NicIP;
		
		
		public IPAddress Subnet
		{
			get
			{
				return m_3NicSub.currValue;
			}
			set
			{
				m_3NicSub.newValue = value;
			}
			
		}
		
		RxTupel<IPAddress> m_3NicSub;
		
		
		public IPAddress Gateway
		{
			get
			{
				return m_3NicGate.currValue;
			}
			set
			{
				m_3NicGate.newValue = value;
			}
			
		}
		
		RxTupel<IPAddress> m_3NicGate;
		
		
		public bool DhcpState
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return m_3bIsDHCP.currValue;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				m_3bIsDHCP.newValue = value;
			}
		}
		
		RxTupel<bool> m_3bIsDHCP;
		
		List<string> m_lAllFrameSizes;
		
		
		public List<string> AllFramesizes
		{
			get
			{
				return m_lAllFrameSizes;
			}
		}
		
		RxTupel<String> m_3sJumbo;
		
		public string CurrFramesize
		{
			get
			{
				return m_3sJumbo.currValue;
			}
			set
			{
				m_3sJumbo.newValue = value;
			}
		}
		
		List<FilterDriver> m_lAllFilters;
		
		RxTupel<List<FilterDriver>> m_3lActiveFilters;
		
		public List<FilterDriver> AllFilters
		{
			get
			{
				return m_lAllFilters;
			}
		}
		
		public List<FilterDriver> ActiveFilters
		{
			get
			{
				return m_3lActiveFilters.currValue;
			}
			set
			{
				m_3lActiveFilters.newValue = value;
			}
		}

		public string Mac
		{
			get
			{
				return m_sNicMac;
			}
		}
		
		string m_sNicMac;
		
		public string Description
		{
			get
			{
				return m_sDescr;
			}
			
		}
		
		string m_sDescr;
		
		bool m_bIsLinkUp;
		
		public bool IsLinkUp
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return m_bIsLinkUp;
			}
		}
		
		NIC m_NIC;
		
		/// <summary>
		/// Copies references, so the staged and read active-filter lists become the same object.
		/// Changing that list in place is therefore never seen as a change by SetChangedValues; a
		/// new list must be assigned through ActiveFilters.
		/// </summary>
		public void SyncValues()
		{
			m_3NicIP.newValue = m_3NicIP.currValue;
			m_3NicSub.newValue = m_3NicSub.currValue;
			m_3NicGate.newValue = m_3NicGate.currValue;
			m_3bIsDHCP.newValue = m_3bIsDHCP.currValue;
			m_3sJumbo.newValue = m_3sJumbo.currValue;
			m_3lActiveFilters.newValue = m_3lActiveFilters.currValue;
		}
		
		/// <summary>
		/// Returns at once when nothing differs; otherwise it writes the addresses, then the
		/// filters, then the frame size, and finally rereads the card.
		/// </summary>
		public void SetChangedValues()
		{
			// Addresses are compared by value and the filter lists by their members, so re-parsed
			// but equal values count as unchanged.
			if(Equals(m_3NicIP.currValue, m_3NicIP.newValue) && Equals(m_3NicSub.currValue, m_3NicSub.newValue) && Equals(m_3NicGate.currValue, m_3NicGate.newValue) && m_3bIsDHCP.currValue == m_3bIsDHCP.newValue && m_3sJumbo.currValue == m_3sJumbo.newValue && System.Linq.Enumerable.SequenceEqual(System.Linq.Enumerable.Select(m_3lActiveFilters.currValue, f => f.IDName), System.Linq.Enumerable.Select(m_3lActiveFilters.newValue, f => f.IDName)))
			{
				return;
			}
			// A missing gateway is sent as 0.0.0.0. Address, subnet and gateway are written
			// together whenever any value differs, even if only the frame size changed.
			if(m_3NicGate.newValue == null)
			{
				m_3NicGate.newValue = new IPAddress(0);
			}
			m_NIC.SetIpAddress(m_3NicIP.newValue, m_3NicSub.newValue, m_3NicGate.newValue);

			// Only the first staged filter is activated, exclusively. An empty list or a null
			// first entry instead turns off each filter that was read as active.
			if (m_3lActiveFilters.newValue.Count > 0 && m_3lActiveFilters.newValue[0] != null)
			{

				m_NIC.ActivateExclusive(m_3lActiveFilters.newValue[0]);
			}
			else
			{
				List<FilterDriver>.Enumerator curr = m_3lActiveFilters.currValue.GetEnumerator();
				if(curr.MoveNext())
				{
					do
					{
						FilterDriver val2 = curr.Current;
						val2.Active = false;
					}
					while(curr.MoveNext());
				}
			}
			// A null staged frame size leaves the card's frame size as it is.
			if(m_3sJumbo.newValue != null)
			{
				m_NIC.SetFrameSize(m_3sJumbo.newValue);
			}
			// Rereading makes the read values reflect what the card accepted and resets the staged
			// values to them.
			UpdateNicProperties();
		}
		
		public void UpdateNicProperties()
		{
			
			LinkedList<IPAddress> IPs = NetCfgHelper._filterIPv4(m_NIC.IpAddresses);
			LinkedList<IPAddress> Subs = NetCfgHelper._filterIPv4(m_NIC.Subnets);
			LinkedList<IPAddress> Gateways = NetCfgHelper._filterIPv4(m_NIC.Gateways);

			IPAddress IP;
			if (IPs.First != null)
			{
				IP = IPs.First.Value;
			}
			else
			{
				IP = IPAddress.Parse("000.000.000.000");
			}
			m_3NicIP.currValue = IP;
			IPAddress ipSubnet;
			if (Subs.First != null)
			{
				ipSubnet = Subs.First.Value;
			}
			else
			{
				ipSubnet = IPAddress.Parse("000.000.000.000");
			}
			m_3NicSub.currValue = ipSubnet;
			IPAddress ipGate;
			if (Gateways.First != null)
			{
				ipGate = Gateways.First.Value;
			}
			else
			{
				ipGate = IPAddress.Parse("000.000.000.000");
			}
			m_3NicGate.currValue = ipGate;
			m_3bIsDHCP.currValue = m_NIC.IsDhcp;
			List<String> m = m_NIC.GetAvailableFrameSizes();
			m_lAllFrameSizes = m;
			// When the first available size is the not-supported marker, that marker itself
			// becomes the current frame size, so the read and staged values still compare equal.
			if (m[0] != "FrameSize not supported")
			{
				m_3sJumbo.currValue = m_NIC.GetCurrentFrameSize();
			}
			else
			{
				m_3sJumbo.currValue = m_lAllFrameSizes[0];
			}
			m_sNicMac = m_NIC.MacAddress;
			// The list read with false is kept as all filters, and the one read with true as the
			// active set.
			m_lAllFilters = m_NIC.GetFilterDrivers(false);
			m_3lActiveFilters.currValue = m_NIC.GetFilterDrivers(true);
			m_sDescr = m_NIC.Description;
			m_bIsLinkUp = m_NIC.IsCableConnected;
			// Staged values are reset to what was just read, so nothing counts as changed until a
			// setter is used.
			SyncValues();
		}
	}
