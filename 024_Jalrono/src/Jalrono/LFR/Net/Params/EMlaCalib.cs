/*
 * Keys for MLA calibration settings: depth reconstruction values numbered 1 to 9, algorithm values
 * 10 to 16, and debug output settings 17 and 18.
 */
namespace Jalrono.LFR.Net.Params
{
    public enum EMlaCalib : int
    {
        None = 0,

        /// <summary>
        /// Reconstruction
        /// </summary>
        Depth_PatchDiameter = 1,
        Depth_PatchStride = 2,
        Depth_NumberOfPaths = 3,
        Depth_MinCorrelation = 4,
        Depth_MinVariance = 5,
        Depth_MinVirtualDepth = 6,
        Depth_MaxVirtualDepth = 7,
        Depth_UsePolynomialFit = 8,
        Depth_LensFilterMask = 9,

        /// <summary>
        /// Algorithm params
        /// </summary>
        Algorithm_IterationCount = 10,
        /// <summary>
        /// Numbering continues from the reconstruction keys instead of restarting, so every member
        /// of the enum has a distinct value.
        /// </summary>
        Algorithm_ErrorStopCriterion = 11,
        Algorithm_InnerImagePartPercentage = 12,
        Algorithm_PixelStep = 13,
        Algorithm_MlaScaleFactor = 14,
        Algorithm_UseLinearInterpolationForReferenceDepth = 15,
        Algorithm_UseMedian = 16,
        WriteDebugData = 17,
        DebugOutputPath = 18
    }

}
