/*
 * Opaque eight-byte native value whose single long field fills the declared Size exactly, so
 * managed code can store or copy it without reading it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
    namespace Interop
    {
        namespace Runtime31
        {
            [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
            [CLSCompliant(false)]
            public struct IException
            {
                #region Fields
                private long _vcall;
                #endregion
            }
        }
    }
}
