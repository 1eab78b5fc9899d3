/*
 * Names integer group identifiers, several of which equal the bases that ECudaCompute keys are
 * built on.
 */
using Jalrono.Net;

namespace Jalrono.LFR.Net.Params
{
    #region Groups

    public enum EGroup : int
    {
        None = 0,
        Cuda = 1 << 16,
        Camera = 1 << 17,
        CamCap = 0x3F000,
        Ray = 1 << 18,
        /// <summary>
        /// Shift binds tighter than |, so RaySeq is (1 &lt;&lt; 18) | (1 &lt;&lt; 16) = 0x50000,
        /// which combines the Ray and Cuda bits.
        /// </summary>
        RaySeq = Ray | 1 << 16,
        PreProc = 1 << 20,
        Depth = 1 << 21,
        Depth_Path = 0x203000,
        Focus = 0x220000,
        Grid = 0x230000,
        Grid_Calibration = 0x240000,
        Projection = 0x310000,
        MLA = 0x320000,
        MC = 0x330000,
        Gray = 0x340000,
        LF_Camera = 0x350000,
        MlaCalibration = 0x360000,
        ParticleTracking = 0x370000,
        SuperResolution = 0x380000,
        HighResolutionParticleDetector = 0x390000
    }
    #endregion Groups
}
