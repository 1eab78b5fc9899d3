/*
 * Internal opaque eight-byte native value held in one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct NativeData
{
    #region Fields
    private long _value;
    #endregion
}
