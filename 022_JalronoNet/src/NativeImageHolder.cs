/*
 * Keeps the raw native image pointer for subclasses, and GetNative returns it unchanged.
 */
using Jalrono.Interop.Runtime31;
using Jalrono.Interop.Runtime30;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public unsafe class NativeImageHolder
	{
		protected CRxImage* m_pxNative;

        public CRxImage* GetNative() { return m_pxNative; }
	}
}
