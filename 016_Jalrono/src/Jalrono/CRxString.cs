/*
 * Opaque 24-byte native value; only its first eight bytes are named, and Size reserves the rest.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    [CLSCompliant(false)]

    public struct CRxString
    {
        #region Fields
        private long _data;
        #endregion
    }
}
