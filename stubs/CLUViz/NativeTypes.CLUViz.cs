// Stand-in for the native GL vertex types behind StdVboMoniker (SStdVertex, EGlDrawMode, NativeMemory) and the native Runtime28 IImage handle.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
	public static class EGlDrawMode { public enum ID { POINTS = 0, LINES = 1, LINE_LOOP = 2, LINE_STRIP = 3 } }

	public struct SStdVertex { public float fX, fY, fZ, fR, fG, fB, fA; public uint uPartId; }

	public static unsafe class NativeMemory
	{
		public static void* @new(long lBytes) { return Marshal.AllocHGlobal((IntPtr)lBytes).ToPointer(); }
		public static void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
	}
}

namespace Jalrono.Interop.Runtime28
{
	public struct IImage { internal IntPtr m_hImage; }

	public static unsafe class NativeImage
	{
		sealed class Block { public IntPtr p; public GCHandle h; ~Block() { Marshal.FreeHGlobal(p); h.Free(); } }
		static readonly ConditionalWeakTable<InteropNet.Runtime28.IImage, Block> sm_xBlocks = new ConditionalWeakTable<InteropNet.Runtime28.IImage, Block>();

		public static IImage* GetNative(this InteropNet.Runtime28.IImage xImage)
		{
			Block xBlock = sm_xBlocks.GetValue(xImage, x =>
			{
				Block b = new Block { h = GCHandle.Alloc(x, GCHandleType.Weak), p = Marshal.AllocHGlobal(IntPtr.Size) };
				((IImage*)b.p)->m_hImage = GCHandle.ToIntPtr(b.h);
				return b;
			});
			return (IImage*)xBlock.p;
		}

		public static InteropNet.Runtime28.IImage GetManaged(IImage* pImage) { return (InteropNet.Runtime28.IImage)GCHandle.FromIntPtr(pImage->m_hImage).Target; }
	}
}
