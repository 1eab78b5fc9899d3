/*
 * Message sources sit in numeric ranges: API entries from 1, camera and compute entries from
 * 0x1000, and calibration and particle-tracking entries in blocks from 0x310000.
 */
namespace Jalrono.LFR.Net
{
    public enum EStatusMsgSrc
    {
        Unknown = 0x000000,

        API = 0x1,

        API_GrayCapture,


        Camera = 0x1000,

        CameraDriver,


        Compute,


        App,


        MC_CalibrationProgress = 0x310000,

        MC_CreatingModelProgress,

        MC_Status,

        MC_AcceptedModels,


        GridCalib_Stage = 0x320000,
        
        GridCalib_Iteration,

        GridCalib_RMSE,


        /// <summary>
        /// Set explicitly to the value after GridCalib_RMSE (0x320002), so the GridCalib and
        /// MasterCalib values do not overlap.
        /// </summary>
        MasterCalib_Stage = 0x320003,


        MlaCalibrator = 0x320004,


        PT_ImageProcessing = 0x330000,
        
        PT_ParticleGrouping,
        
        PT_Estimation3D,

        PT_BackgroundImage,

    }
}
