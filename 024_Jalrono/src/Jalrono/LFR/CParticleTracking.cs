/*
 * Opaque 32-byte sequential block matching a native C++ class, holding only one long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono.LFR
{
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	public struct CParticleTracking
	{
		private long m_data;
	}
}
