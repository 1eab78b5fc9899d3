// Stand-in for the native CRx.Core network value types (IPv4 address, subnet mask, MAC) that 022 Conv converts to and from.
namespace Jalrono.Core.Network
{
	public struct CRxIPv4 { public uint uAddress; }
	public struct CRxIPv4Subnetmask { public uint uMask; }
	public struct CRxMAC { public ulong uMac; }
}
