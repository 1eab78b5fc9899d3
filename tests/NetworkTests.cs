/*
 * Tests the adapter manager inside an isolated network namespace. A test that touches adapters
 * first calls Outside: in the host process it starts a child test runner under unshare for that
 * single method, asserts on the child's summary and returns true, so the host skips the body. In
 * the child, Outside builds the adapters and returns false, so the body runs against them. Run is
 * the shared process helper and fails the test on a non-zero exit. ChecksSubnetAndConnection
 * asserts its pure subnet cases before calling Outside, so those run in both processes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jalrono.Net.Network;
using Xunit;

namespace Jalrono.Tests
{
	public class NetworkTests
	{
		/// <summary>
		/// The /24 mask, used both as an expected subnet and as input to IsConfigValid.
		/// </summary>
		static readonly IPAddress C24 = IPAddress.Parse("255.255.255.0");

		// Re-runs the calling test in a new network namespace (own /sys) holding veth v0 (192.168.7.5/24, gw .1) and ifb i0;
		// this machine's own adapters are never touched. Returns false inside, where the test does its work.
		internal static bool Outside([CallerMemberName] string sTest = null, Type xClass = null)
		{
			// Only the unshare command below sets this variable, so this branch runs in the child
			// alone. Run fails through Assert if setup fails, and otherwise returns the output of
			// ReadToEnd, which is never null. The comparison therefore yields false and the caller
			// goes on with its body.
			if (Environment.GetEnvironmentVariable("JALRONO_NETNS") == "1")
				return Run("sh", "-c \"ip link set lo up && ip link add v0 type veth peer name v1 && ip link set v0 up && ip link set v1 up && ip addr add 192.168.7.5/24 dev v0"
					+ " && ip route add default via 192.168.7.1 && ip link add i0 type ifb && ip addr add 192.168.8.5/24 dev i0 && ip link set i0 up\"") == null;
			// -n gives a new network namespace and -m a new mount namespace, so mounting sysfs
			// over /sys shows the namespace's adapters without changing the host's /sys. The entry
			// assembly, the test runner, starts again under mono with only Class.Method selected;
			// xClass lets other test classes reuse this.
			string sOut = Run("unshare", "-nm sh -c 'mount -t sysfs sysfs /sys && JALRONO_NETNS=1 exec mono \"" + Assembly.GetEntryAssembly().Location
				+ "\" \"" + typeof(NetworkTests).Assembly.Location + "\" -noappdomain -method " + (xClass ?? typeof(NetworkTests)).FullName + "." + sTest + "'");
			// The child must report exactly one test with no errors or failures. A wrong method
			// name runs zero tests and fails here instead of passing silently.
			Assert.True(sOut.Contains("Total: 1, Errors: 0, Failed: 0"), sOut);
			return true;
		}

		internal static string Run(string sExe, string sArgs)
		{
			// Only stdout is redirected. It is read to the end before WaitForExit, so a full pipe
			// cannot block the child.
			var xProc = Process.Start(new ProcessStartInfo(sExe, sArgs) { UseShellExecute = false, RedirectStandardOutput = true });
			string sOut = xProc.StandardOutput.ReadToEnd();
			xProc.WaitForExit();
			Assert.True(xProc.ExitCode == 0, sOut);
			return sOut;
		}

		/// <summary>
		/// Single throws when no adapter, or more than one, has this description.
		/// </summary>
		static NIC Nic(string sName) => Manager.GetInstance().NICs.Single(x => x.Description == sName);

		[Fact]
		public void ListsAdaptersWithIPv4Settings()
		{
			if (Outside()) return;
			Assert.DoesNotContain(Manager.GetInstance().NICs, x => x.Description == "lo");
			NIC xNic = Nic("v0");
			// Addresses and subnets are parallel arrays, so index 0 of each belongs together.
			Assert.Equal(xNic.IpAddresses.Length, xNic.Subnets.Length);
			Assert.Equal(IPAddress.Parse("192.168.7.5"), xNic.IpAddresses[0]);
			Assert.Equal(C24, xNic.Subnets[0]);
			Assert.Equal(new[] { IPAddress.Parse("192.168.7.1") }, xNic.Gateways);
			Assert.False(xNic.IsDhcp);
			Assert.True(xNic.IsCableConnected);
			Assert.Matches("^[0-9A-F]{12}$", xNic.MacAddress);
		}

		[Fact]
		public void SetsAddressSubnetAndGateway()
		{
			if (Outside()) return;
			NIC xNic = Nic("v0");
			xNic.SetIpAddress(IPAddress.Parse("10.1.2.3"), IPAddress.Parse("255.255.0.0"), IPAddress.Parse("10.1.0.1"));
			Assert.Equal(IPAddress.Parse("10.1.2.3"), xNic.IpAddresses[0]);
			Assert.Equal(IPAddress.Parse("255.255.0.0"), xNic.Subnets[0]);
			Assert.Equal(new[] { IPAddress.Parse("10.1.0.1") }, xNic.Gateways);
			xNic.SetIpAddress(IPAddress.Parse("10.1.2.4"), C24, new IPAddress(0));
			Assert.Equal(C24, xNic.Subnets[0]);
			Assert.Empty(xNic.Gateways);
		}

		[Fact]
		public void ReadsAndSetsFrameSize()
		{
			if (Outside()) return;
			NIC xNic = Nic("v0");
			Assert.Equal(new[] { "1500", "4000", "9000", "16000" }, xNic.GetAvailableFrameSizes());
			xNic.SetFrameSize("9000");
			Assert.Equal("9000", xNic.GetCurrentFrameSize());
			// The ifb adapter offers only the placeholder string. Setting it leaves the frame size
			// at 1500.
			NIC xFixed = Nic("i0");
			Assert.Equal(new[] { "FrameSize not supported" }, xFixed.GetAvailableFrameSizes());
			xFixed.SetFrameSize("FrameSize not supported");
			Assert.Equal("1500", xFixed.GetCurrentFrameSize());
		}

		[Fact]
		public void ActivatesFilterDriverExclusively()
		{
			if (Outside()) return;
			FilterBindings.Install("rx_gige", "GigE Filter Driver");
			FilterBindings.Install("ms_pacer", "QoS Packet Scheduler");
			NIC xNic = Nic("v0");
			// GetFilterDrivers(false) lists installed drivers and (true) lists active ones.
			// Exclusive activation applies per adapter: i0 keeps both drivers active.
			xNic.ActivateExclusive(xNic.GetFilterDrivers(false).Single(x => x.IDName == "rx_gige"));
			Assert.Equal(new[] { "rx_gige" }, xNic.GetFilterDrivers(true).Select(x => x.IDName));
			Assert.Equal(2, Nic("i0").GetFilterDrivers(true).Count);
			foreach (FilterDriver xFilter in xNic.GetFilterDrivers(true))
				xFilter.Active = false;
			// Deactivating drivers leaves them installed.
			Assert.Empty(xNic.GetFilterDrivers(true));
			Assert.True(xNic.GetFilterDrivers(false).All(x => x.Installed));
		}

		[Fact]
		public void ChecksSubnetAndConnection()
		{
			// Arguments are (address, mask, address, mask). .7.20 and .7.5 share a /24 network,
			// .8.20 does not, and mismatched /16 and /24 masks fail in either order.
			Assert.True(NIC.IsConfigValid(IPAddress.Parse("192.168.7.20"), C24, IPAddress.Parse("192.168.7.5"), C24));
			Assert.False(NIC.IsConfigValid(IPAddress.Parse("192.168.8.20"), C24, IPAddress.Parse("192.168.7.5"), C24));
			Assert.False(NIC.IsConfigValid(IPAddress.Parse("192.168.1.5"), IPAddress.Parse("255.255.0.0"), IPAddress.Parse("192.168.7.5"), C24));
			Assert.False(NIC.IsConfigValid(IPAddress.Parse("192.168.7.5"), C24, IPAddress.Parse("192.168.1.5"), IPAddress.Parse("255.255.0.0")));
			if (Outside()) return;
			// A permanent neighbour entry maps .7.20 to this MAC, so the lookup succeeds with no
			// host behind it.
			Run("ip", "neigh add 192.168.7.20 lladdr 02:00:00:00:00:20 dev v0 nud permanent");
			NIC xNic = null;
			IPAddress xIp = null, xSub = null;
			PhysicalAddress xMac = PhysicalAddress.Parse("020000000020");
			// On a match, the ref arguments receive the adapter and its subnet.
			Assert.True(Manager.GetInstance().IsConnectedTo(ref xNic, ref xIp, ref xSub, IPAddress.Parse("192.168.7.20"), xMac));
			Assert.Equal("v0", xNic.Description);
			Assert.Equal(C24, xSub);
			// The same address with another MAC fails, and so does an address outside every
			// adapter's subnet.
			Assert.False(Manager.GetInstance().IsConnectedTo(ref xNic, ref xIp, ref xSub, IPAddress.Parse("192.168.7.20"), PhysicalAddress.Parse("020000000021")));
			Assert.False(Manager.GetInstance().IsConnectedTo(ref xNic, ref xIp, ref xSub, IPAddress.Parse("10.9.9.9"), xMac));
		}
	}
}
