/*
 * Opaque 16-byte native-class value; the long field covers eight bytes, and the declared Size
 * reserves the remaining eight.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
    [CLSCompliant(false)]

    public struct CRxArrayUInt
    {
        #region Fields
        private long _data;
        #endregion
    }
}
