/*
 * Empty eight-byte struct that is the target type of the camera-link class's native pointer field.
 */
using System.Runtime.InteropServices;

namespace Jalrono.Camera
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct INativeDeviceCameraLink
    {
    }
}
