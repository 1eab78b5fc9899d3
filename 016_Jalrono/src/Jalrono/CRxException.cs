/*
 * Reserves 136 bytes for a native class; one long names the first eight, and UnsafeValueType marks
 * the block for buffer-overrun checks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Jalrono
{
    [StructLayout(LayoutKind.Sequential, Size = 136), NativeCppClass]
    [CLSCompliant(false), UnsafeValueType]

    public struct CRxException
    {
        #region Fields
        private long _data;
        #endregion
    }
}
