/*
 * Empty eight-byte struct, used through pointers in GetNative, SetNative and CreateNativeDevice.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.Camera
{
    [CLSCompliant(false)]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct INativeDevice
    {
    }
}
