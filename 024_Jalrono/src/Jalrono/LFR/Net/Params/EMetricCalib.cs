namespace Jalrono.LFR.Net.Params
{
    /// <summary>
    /// The Enable_ keys switch the individual calibration parts on or off. The remaining keys tune
    /// the filter or hold inputs and outputs.
    /// </summary>
    public enum EMetricCalib : int
    {
        None = 0,
        /// <summary>
        /// Store the refocused images.
        /// </summary>
        Enable_StoreRefocusedImage = 1,

        Enable_FocalLength = 2,
        Enable_OpticalAxis = 3,
        Enable_PrinciplePoint = 4,
        Enable_MLAToSensorDistance = 5,
        Enable_Dist_Center = 6,
        Enable_RadialPolyConst = 7,
        Enable_RadialPoly = 8,
        Enable_DepthPoly = 9,
        Enable_AxialPoly = 10,
        Enable_DataOutput = 11,

        CalibrationIterationCount = 12,
        TestModelFilter_SmoothRadius = 13,
        TestModelFilter_MaxOutlierPointsPercentage = 14,
        TestModelFilter_DepthStdDevThresholdVD = 15,
        TestModelFilter_Hist3dHorizBinCount = 16,
        TestModelFilter_Hist3dDepthBinCount = 17,
        /// <summary>
        /// The min and max virtual depth limits bound the 3D histogram range.
        /// </summary>
        TestModelFilter_Hist3dVirtDepthMin = 18,
        TestModelFilter_Hist3dVirtDepthMax = 19,
        TestModelFilter_dHist3dCommonPartThreshold = 20,
        Callback_Registered = 21,

        /// <summary>
        /// How many test model points are used
        /// </summary>
        ModelPointStep = 22,

        /// <summary>
        /// initial focal length
        /// </summary>
        InitialFocalLengthMM = 23,

        /// <summary>
        /// initial total focus distance
        /// </summary>
        InitialTotalFocusDistanceMM = 24,

        /// <summary>
        /// results calibration.
        /// </summary>
        CalibrationResult = 25,

        TargetZDistanceMM = 26,

        /// <summary>
        /// Data output path.
        /// </summary>
        DataOutputPath = 27
    }
}
