/*
 * Declares opaque 16-byte value types marked NativeCppClass and not CLS-compliant; each has a
 * single private placeholder field, so managed code can only hold and pass them. Warning CS1591
 * for missing XML documentation is turned off for the block and restored at the end.
 */
#pragma warning disable 1591

namespace Jalrono
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// StructLayout Size = 16 sets the size to 16 bytes even though the only field is an 8-byte
    /// long; Pack = 0 keeps the default packing.
    /// </summary>
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArray2DDouble
    {
        private long GeneratedCode_NotUsed_0;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArrayDouble
    {
        private long GeneratedCode_NotUsed_0;
    }

    /// <summary>
    /// CLSCompliant(false) keeps CLS checks from applying to this public type, as on its siblings.
    /// </summary>
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArrayInt
    {
        private long GeneratedCode_NotUsed_0;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArrayString
    {
        private long GeneratedCode_NotUsed_0;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArrayUChar
    {
        private long GeneratedCode_NotUsed_0;
    }

    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16), NativeCppClass]
    public struct CRxArrayUInt
    {
        private long GeneratedCode_NotUsed_0;
    }
}
#pragma warning restore 1591
