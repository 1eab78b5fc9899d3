/*
 * Calibration point kinds, numbered in order from Model2dIX at zero to ErrorByDepth at eight.
 */
namespace Jalrono.LFR.Net
{
    public enum EMetricCalibPointType
    {
        Model2dIX = 0,

        Model3dMM_m,

        Space2MM_s,

        Space2MM_g,

        Space4MM_g,

        Space4PlaneMM_g,

        Model3dSpace4MM_g,

        Space2VD_s,

        ErrorByDepth,
    }
}
