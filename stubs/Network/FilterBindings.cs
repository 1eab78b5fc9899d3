// Stand-in for the Windows NDIS filter-driver bindings (INetCfg) and the Windows Firewall profile state (INetFwPolicy2).
using System.Collections.Generic;

namespace Jalrono.Net.Network
{
	public static class FilterBindings
	{
		// Installed filter drivers (ID name -> description); each is bound to every adapter and active there until disabled.
		public static readonly Dictionary<string, string> Installed = new Dictionary<string, string>();
		private static readonly HashSet<string> sm_xDisabled = new HashSet<string>();

		public static void Install(string sIDName, string sDescription)
		{
			Installed[sIDName] = sDescription;
		}

		public static bool IsActive(string sNicId, string sIDName)
		{
			return Installed.ContainsKey(sIDName) && !sm_xDisabled.Contains(sNicId + "/" + sIDName);
		}

		public static void SetActive(string sNicId, string sIDName, bool bActive)
		{
			if (bActive)
				sm_xDisabled.Remove(sNicId + "/" + sIDName);
			else
				sm_xDisabled.Add(sNicId + "/" + sIDName);
		}

		// iProfile: 1 domain, 2 private, 4 public (NET_FW_PROFILE2_*). There is no Windows Firewall here: every profile is off.
		public static bool IsFirewallOn(int iProfile)
		{
			return false;
		}
	}
}
