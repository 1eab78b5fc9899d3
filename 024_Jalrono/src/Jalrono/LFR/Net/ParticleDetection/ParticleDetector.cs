/*
 * Declares managed ellipse types, the 3-D one adding three scaled virtual space coordinates, and
 * internal sequential structs whose byte sizes are fixed by StructLayout.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Jalrono.LFR.Net.ParticleDetection
{
    public class Ellipses2D
    {
    }

    public class Ellipses3D : Ellipses2D
    {
        /// <summary>
        /// Together with the Y and Z fields below, these are the only members Ellipses3D adds to
        /// Ellipses2D.
        /// </summary>
        public double dVirtualSpaceMM_s_X;
        /// <summary>
        /// scaled virtual space.
        /// </summary>
        public double dVirtualSpaceMM_s_Y;
        /// <summary>
        /// Scaled virtual space.
        /// </summary>
        public double dVirtualSpaceMM_s_Z;
    }
}

namespace Jalrono.LFR.ParticleDetection
{
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct SEllipses2D
    {

    };


    /// <summary>
    /// 88 bytes is 24 more than SEllipses2D's 64, which is room for three 8-byte doubles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct SEllipses3D
    {

    }

    [StructLayout(LayoutKind.Sequential, Size = 168)]
    internal struct STrack
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 240)]
    internal struct SHighResolutionParticle
    {
    };

}
