/*
 * Declares global-namespace value types whose only role is to reserve a fixed size. Each is marked
 * NativeCppClass and has one private placeholder field, and StructLayout Size sets the real size:
 * 8, 16, 38 or 47 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

/// <summary>
/// UnsafeValueType marks the type as holding an unmanaged buffer so the runtime can apply
/// buffer-overrun checks. The size is 16 bytes even though the field is a 4-byte int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _GUID
{
    int GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 8)]
[NativeCppClass]
internal struct NativeHandle8
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 8)]
[NativeCppClass]
internal struct IUnknown
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct __s_GUID
{
    int GeneratedCode_NotUsed_0;
}

/// <summary>
/// 38 is not a multiple of the 8-byte long field, which shows that the declared layout size, not
/// the field, sets the struct's size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 38)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock38
{
    long GeneratedCode_NotUsed_0;
}

[StructLayout(LayoutKind.Sequential, Pack = 0, Size = 47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock47
{
    long GeneratedCode_NotUsed_0;
}
