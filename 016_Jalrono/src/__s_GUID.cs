/*
 * Reserves 16 bytes for a native value; the int field names only the first four.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
[UnsafeValueType]

internal struct __s_GUID
{
    #region Fields
    private int _data;
    #endregion
}
