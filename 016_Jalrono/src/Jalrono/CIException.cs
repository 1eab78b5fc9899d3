/*
 * Reserves an opaque 16-byte block shaped like a native C++ class; the single long names only its
 * first eight bytes, and Size reserves the other eight.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
    namespace Interop
    {
        namespace Runtime30
        {
            [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
            [CLSCompliant(false)]
            public struct CIException
            {
                #region Fields
                private long _data;
                #endregion
            }
        }
    }
}
