/*
 * Stage type passed to both progress callbacks below, counting up from ImageProcessing at zero.
 */
namespace Jalrono.LFR.Net
{
    public enum EParticleTrackingProgress
    {
        ImageProcessing = 0,

        DepthMatching,

        Grouping,

        Estimation3D,

        BGImage,

        GRID,
    }
}
