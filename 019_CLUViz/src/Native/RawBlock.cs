/*
 * Opaque 32-byte value that native code copies and destroys: Assign and Destroy pass raw pointers
 * straight to NativeModule.
 */
namespace Native
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct RawBlock
	{
		private long m_lData;

		[SpecialName]
		public static unsafe void Assign(RawBlock* pTarget, RawBlock* pSource)
		{
			NativeModule.CopyRawBlock(pTarget, pSource);
		}

		[SpecialName]
		public static unsafe void Destroy(RawBlock* pBlock)
		{
			NativeModule.DestroyRawBlock(pBlock);
		}
	}
}
