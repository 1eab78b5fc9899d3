/*
 * Declares two key enums. The first, for a high resolution particle detector, covers feature
 * detection, depth, super resolution and motion or track filtering. The second, for particle
 * tracking, covers process and image region settings, lens type selection, image processing,
 * tracking and depth. Both number their members from zero without gaps.
 */
namespace Jalrono.LFR.Net.Params
{
    #region High resolution particle detector
    public enum EHighResolutionParticleDetector : int
    {
        None = 0,
        FD_InititalVariance = 1,
        FD_MinMaxRatio = 2,
        FD_HalfWinsizeMinMaxRatio = 3,
        FD_HalfWinsizeMaxCluster = 4,
        FD_HalfPatchSize = 5,
        Depth_MinCorrelation = 6,
        Depth_MinStdDeviation = 7,
        Depth_PatchSize = 8,
        /// <summary>
        /// The SR keys run from 9 to 18, with a minimum and maximum virtual depth filter for each
        /// of three lens types at 12 to 17.
        /// </summary>
        SRScale = 9,
        SRPatchRadius = 10,
        SRIterations = 11,
        SRFilterMinVdLens1 = 12,
        SRFilterMaxVdLens1 = 13,
        SRFilterMinVdLens2 = 14,
        SRFilterMaxVdLens2 = 15,
        SRFilterMinVdLens3 = 16,
        SRFilterMaxVdLens3 = 17,
        SRMinLensBorderDistance = 18,




        /// <summary>
        /// Numbering resumes at 19 after the blank lines, so no value is skipped between
        /// SRMinLensBorderDistance and this key.
        /// </summary>
        FD_MaxFeaturesPerDetection = 19,
        FD_FeatureQuality = 20,
        FD_MinDistance = 21,
        FD_PatchSize = 22,
        FD_StrongFeaturesOnly = 23,
        FD_Strongness = 24,
        MinMotionParticleMM = 25,
        MaxMotionParticleMM = 26,
        MaxDepthMotionParticleMM = 27,
        MinMotionAngleDegree = 28,
        MinSpanTrackMM = 29,
        ParticleSimilarityMM_s = 30,
        ParticleSimilarityColorPercentage = 31,
        MaxMotionDifferencePercentage = 32,
        TrusworthyTrack = 33,
        MinTrackLength = 34,
        MainFluidOrientation = 35,


    }
    #endregion

    #region Particle tracking
    public enum EParticleTracking : int
    {
        None = 0,
        Misc_ProcessCount = 1,
        Misc_WorkingDirectory = 2,
        Misc_SequenceStartImage = 3,
        Misc_SequenceStopImage = 4,
        /// <summary>
        /// The four region bounds take consecutive values 5 to 8, in the order MinX, MinY, MaxX,
        /// MaxY.
        /// </summary>
        Misc_ImageRegion_MinX = 5,
        Misc_ImageRegion_MinY = 6,
        Misc_ImageRegion_MaxX = 7,
        Misc_ImageRegion_MaxY = 8,
        Misc_UseLensTypeFar = 9,
        Misc_UseLensTypeMiddle = 10,
        Misc_UseLensTypeNear = 11,
        ImageProc_ParticleDensity = 12,
        ImageProc_MinParticleRadiusPX = 13,
        ImageProc_MaxParticleRadiusPX = 14,
        ImageProc_MinParticleBrightness = 15,
        ImageProc_MaxParticlesPerLens = 16,
        ImageProc_UseProcessedImage = 17,
        ImageProc_UseBackgroundImage = 18,
        ImageProc_BackgroundImageStartIndex = 19,
        ImageProc_BackgroundImageStopIndex = 20,
        Tracking_UseVisualTimeTracking = 21,
        Tracking_ImageTimeDelta = 22,
        Tracking_PivMode = 23,
        Depth_MaxEpilineDistancePX = 24,
    }
    #endregion
}
