/*
 * Defines the integer keys for calibration settings: main lens, sensor, view camera, reference
 * plane and micro lens array values, plus a separate MLI block. Every member has an explicit
 * number, so inserting or reordering members leaves existing numbers unchanged.
 */
using Jalrono.Net;
using Jalrono.LFR.Net;
using Jalrono.LFR.Net.Params;
using Jalrono.LFR.Net.Calibration;

namespace Jalrono.LFR.Net.Params
{
    /// <summary>
    /// Values run from 0 through 42 without gaps, then jump to a hex block starting at 0x220200, so
    /// the two ranges cannot collide. A new member in the first range would take 43 and not reuse
    /// any existing number.
    /// </summary>
    public enum ECalib : int
    {
        None = 0,
        ViewingFrustumSpace2Type = 1,
        IsMasterCalibrated = 2,
        IsMetricCalibrated = 3,
        CollimationPlaneVD = 4,
        CollimationPlaneMM_Object_Reference = 5,
        MainLensThick_FocalLengthMM = 6,
        MainLensThick_TotalFocusDistanceMM = 7,
        MainLensThick_Magnification = 8,
        MainLensThick_NominalFocalLengthMM = 9,
        MainLensThick_NominalFocusDistanceMM = 10,
        MainLensThick_NominalMagnification = 11,
        Sensor_TotalSizeMM = 12,
        Sensor_SizeMM = 13,
        Sensor_OffsetMM_s = 14,
        Sensor_PhysicalPixelSizeMM = 15,
        ViewCam_Pinhole_ViewOffsetMM_g = 16,
        ViewCam_Pinhole_ViewZoomFactor = 17,
        ViewCam_Pinhole_LandscapeMode = 18,
        ViewCam_Pinhole_SensorScaling = 19,
        ViewCam_Pinhole_SensorSizeFactor = 20,
        ViewCam_Pinhole_ViewRotationDEG = 21,
        ViewCam_Pinhole_FrustumMM_g = 22,
        Transformation_Global_Sensor = 23,
        RefPlane_Position = 24,
        RefPlane_Position_FromPoints = 25,
        RefPlane_ZOffsetToTCP = 26,
        MLA_NominalLensPitchPX = 27,
        MLA_NominalCenterPX_pxa = 28,
        MLA_NominalCenterPX_screen = 29,
        MLA_Rotation90Count = 30,
        MLA_InvertAxisX = 31,
        MLA_InvertAxisY = 32,
        MLA_LensTypeCount = 33,
        MLA_FocusRangeMinVD = 34,
        MLA_FocusRangeMaxVD = 35,
        MLA_NominalMlaSensorDistanceMM = 36,
        MLA_IsMlaDistanceConfigured = 37,
        MLA_NominalSensorDistanceToLensType1MM = 38,
        MLA_LensTypeOffsetsToLensType1VD = 39,
        MLA_MlaSensorDistanceMM = 40,
        MLA_IsAutoCalibrated = 41,
        MLA_SensorDistanceToLensType1MM = 42,
        /// <summary>
        /// The MLI block counts up by one from 0x220200 to 0x22020A, which is eleven members. Its
        /// upper bits 0x22 match EGroup.Focus, 0x220000.
        /// </summary>
        MLI_ManualLensPitchPX = 0x220200,
        MLI_ManualCenterPX_pxa = 0x220201,
        MLI_ManualCenterPX_s = 0x220202,
        MLI_ManualRotationRAD = 0x220203,
        MLI_BorderLU = 0x220204,
        MLI_LensGapPX = 0x220205,
        MLI_LensBorderPX = 0x220206,
        MLI_IsCalibrated = 0x220207,
        MLI_IsAutoCalibrated = 0x220208,
        MLI_FocusEffectiveMinVD = 0x220209,
        MLI_FocusEffectiveMinMM_ObjectSpace = 0x22020A,
    }
}
