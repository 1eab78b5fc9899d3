/*
 * Defines the numeric identifiers of the ApiLF parameters (EPar) and the group base values they
 * are built from (EParGrp). Each EPar member is either a group base plus an explicit offset or the
 * previous member plus one, so the numeric range a parameter falls in shows its group. Within a
 * group, larger offsets such as Depth + 0x1000 (Affine), + 0x2000 (Std) and + 0x7000 (Fill) start
 * separate sub-blocks. Because EPar refers to EParGrp, changing a base value moves every parameter
 * of that group.
 */
namespace Jalrono
{
    namespace ApiLF.NET
    {
        /// <summary>
        /// Parameter enum for ApiLF class (see there for documentation of parameter meanings).
        /// </summary>
        public enum EPar
        {
            /// <summary>
            /// A member without an initializer takes the previous member's value plus one, so its
            /// number depends on where it stands. For example, Cam_Type follows Cam_Name (Camera +
            /// 1) and becomes Camera + 2 = 131074, while Cam_ID is fixed at Camera + 3 = 131075. A
            /// new member inserted right after Cam_Type would also get 131075 and silently
            /// duplicate Cam_ID. Each explicit initializer restarts the count and may leave a gap:
            /// Ray_ApplyFileSettings jumps to Ray + 0x7000 = 290816 after the Ray_MLI run.
            /// </summary>
            None = 0
            , Cam_Count = (int)EParGrp.Camera
            , Cam_ID = (int)EParGrp.Camera + 3
            , Cam_Name = (int)EParGrp.Camera + 1
            , Cam_Type
            , Cam_Exposure = (int)EParGrp.Camera + 4
            , Cam_TapBalance
            , Cam_Gain
            , Cam_GainRed
            , Cam_GainGreen
            , Cam_GainBlue
            , Cam_IsColor
            , Cam_IsBayer
            , Cam_Width
            , Cam_Height
            , Cam_OffsetX
            , Cam_OffsetY
            , Cam_AutoUpdateGlTex
            , Cam_FramesPerSecond
            , Cam_ActualFramesPerSecond
            , Cam_Focus
            , Cam_Iris
            , Cam_Func_CalibMainLens
            , Cam_TapBalanceMode
            , Cam_PIVMode
            , Cam_IsOpen
            , Cam_IsCapturing
            , Cam_Temperature
            , Cam_TriggerMode
            , Cam_SourceImageFolder
            , Cam_ExternalTriggerMode
            , CamCap_Timeout_Video = (int)EParGrp.CamCap
            , CamCap_Timeout_Single
            , CamCap_Timeout_Extern
            , CamCap_Frames_Lost = (int)EParGrp.CamCap + 0x20
            , CamCap_AutoLum_MaxSaturatedPixelPercentage = (int)EParGrp.CamCap + 0x100
            , CamCap_AutoGain_Enabled = (int)EParGrp.CamCap + 0x200
            , CamCap_AutoGain_Active
            , CamCap_AutoGain_MinValue
            , CamCap_AutoGain_MaxValue
            , CamCap_AutoExposure_Enabled = (int)EParGrp.CamCap + 0x300
            , CamCap_AutoExposure_Active
            , CamCap_AutoExposure_MinValue
            , CamCap_AutoExposure_MaxValue
            , CamCal_LensCnt = (int)EParGrp.CamCal
            , CamCal_LensSetCnt
            , CamCal_LensIdx
            , CamCal_LensSetIdx
            , CamCal_LensName
            , CamCal_LensID
            , CamCal_LensSetFStop
            , CamCal_LensSetFocus
            , CamCal_MainLensIris
            , CamCal_MainLensFocus
            , Ray_Width = (int)EParGrp.Ray
            , Ray_Height
            , Ray_PixelType
            , Ray_DataType
            , Ray_ApplyWhiteImage
            , Ray_ConvBayer
            , Ray_MLI_Rotation
            , Ray_MLI_Diameter
            , Ray_MLI_Border
            , Ray_MLI_OffsetX
            , Ray_MLI_OffsetY
            , Ray_MLI_PixelSizeX
            , Ray_MLI_PixelSizeY
            , Ray_MLI_BaseRotation
            , Ray_MLI_BaseReflectX
            , Ray_MLI_BaseReflectY
            , Ray_MLI_BaseVecXX
            , Ray_MLI_BaseVecXY
            , Ray_MLI_BaseVecYX
            , Ray_MLI_BaseVecYY
            , Ray_MLI_SubGridBaseX
            , Ray_MLI_SubGridBaseY
            , Ray_MLI_LensTypeCount
            , Ray_MLI_LensTypeIdx
            , Ray_MLI_LensTypeVirtDepthMin
            , Ray_MLI_LensTypeVirtDepthMax
            , Ray_MLI_LensTypeOffsetX
            , Ray_MLI_LensTypeOffsetY
            , Ray_MLI_RadDistType
            , Ray_MLI_RadDistParCnt
            , Ray_MLI_RadDistOffsetX
            , Ray_MLI_RadDistOffsetY
            , Ray_MLI_RadDistPar1
            , Ray_MLI_RadDistPar2
            , Ray_MLI_RadDistPar3
            , Ray_MLI_RadDistPar4
            , Ray_MLI_RadDistPar5
            , Ray_MLI_NeedWhiteImage

            , Ray_ApplyFileSettings = (int)EParGrp.Ray + 0x7000
            , Gl_TexRayID = (int)EParGrp.Gl
            , Gl_TexFocusLeftID
            , Gl_TexFocusRightID
            , Gl_TexDepthLeftID
            , Gl_TexDepthRightID
            , Gl_TexDepthColLeftID
            , Gl_TexDepthColRightID
            , Gl_TexGridID
            , Gl_TexFocusLeftID2
            , Gl_TexFocusRightID2
            , Gl_TexRayProcID
            , Gl_TexRayWhiteID
            , Gl_TexRayDepthID

            , RaySeq_AutoStoreCamFrames = (int)EParGrp.RaySeq
            , RaySeq_ApplyFileSettings
            , RaySeq_AutoStoreCamFrameCnt
            , PreProc_Std_Enable = (int)EParGrp.PreProc
            , PreProc_Std_Brightness
            , PreProc_Std_ContrastCenter
            , PreProc_Std_ContrastScale
            , PreProc_Sharp1_Enable = (int)EParGrp.PreProc + 0x2000
            , PreProc_Sharp1_BlurStdDev
            , PreProc_Sharp1_Factor
            , PreProc_Sharp1_OnlyCalc
            , PreProc_Demosaic_Enable = (int)EParGrp.PreProc + 0x4000
            , PreProc_Demosaic_R
            , PreProc_Demosaic_G
            , PreProc_Demosaic_B
            , PreProc_DenoiseNLM_Enable = (int)EParGrp.PreProc + 0x5000
            , PreProc_DenoiseNLM_FilterDia
            , PreProc_DenoiseNLM_NoiseLevel
            , PreProc_DenoiseNLM_BlendFactor
            , Depth_Algo = (int)EParGrp.Depth
            , Depth_ResImgDiv
            , Depth_ImageType
            , Depth_DefaultValue
            , Depth_Affine_Offset = (int)EParGrp.Depth + 0x1000
            , Depth_Affine_FocalLength
            , Depth_Std_BlockCnt = (int)EParGrp.Depth + 0x2000
            , Depth_Std_PatchRad
            , Depth_Std_MedianRad
            , Depth_Std_MeanRad
            , Depth_Std_SizeDiv
            , Depth_Std_MinTrust
            , Depth_Std_MaxInvCor
            , Depth_Std_MinStdDev
            , Depth_Std_PixelStep
            , Depth_Std_RawMedianRad
            , Depth_Std_RawMeanRad
            , Depth_Std_RawMeanMaxBlackPart
            , Depth_Std_Fuse_DepthDeltaMax
            , Depth_Std_Fuse_DepthOptRangeMax
            , Depth_Path_BlockCnt = (int)EParGrp.Depth_Path
            , Depth_Path_NearResLevel
            , Depth_Path_SparseLensSet
            , Depth_Path_MaxVirtDepth
            , Depth_Path_LensTypeIdx = (int)EParGrp.Depth_Path + 0x100
            , Depth_Path_LT_PixelStep
            , Depth_Path_LT_MinStdDev
            , Depth_Path_LT_MinCor
            , Depth_Path_LT_MinPolyParAbs
            , Depth_Path_LT_MaxPolyCtrDelta
            , Depth_Path_LT_PatchDia
            , Depth_Path_LT_PatchStride
            , Depth_PathPiv_BlockCnt = (int)EParGrp.Depth_PathPiv
            , Depth_PathPiv_NearResLevel
            , Depth_PathPiv_LensTypeIdx = (int)EParGrp.Depth_PathPiv + 0x100
            , Depth_PathPiv_LT_PixelStep
            , Depth_PathPiv_LT_MinCor
            , Depth_PathPiv_LT_BPSigma
            , Depth_PathPiv_LT_BPMinCor
            , Depth_PathPiv_LT_BPMinMean
            , Depth_PathPiv_LT_MinPolyParAbs
            , Depth_PathPiv_LT_MaxPolyCtrDelta
            , Depth_PathPiv_LT_PatchDia
            , Depth_PathPiv_LT_PatchStride
            , Depth_Fuse_MedianRad = (int)EParGrp.Depth + 0x5000
            , Depth_Fuse_MeanRad
            , Depth_Fuse_MeanMaxBlackPart
            , Depth_Fuse_LensTypeIdx = (int)EParGrp.Depth + 0x5100
            , Depth_Fill_Enabled = (int)EParGrp.Depth + 0x7000
            , Depth_Fill_IterCnt
            , Depth_Fill_IterSize
            , Depth_Fill_Complete
            , Depth_Fill_MedianRad
            , Depth_Fill_MeanRad
            , Depth_Fill_NLM_Enabled
            , Depth_Fill_NLM_FilterDia
            , Depth_Fill_NLM_NoiseLevel
            , Depth_Fill_NLM_BlendFactor
            , Depth_Fill_Bilateral_Enabled
            , Depth_Fill_Bilateral_FilterRad
            , Depth_Fill_Bilateral_SigmaR
            , Depth_Fill_Bilateral_SigmaS
            , Focus_ResImgDiv = (int)EParGrp.Focus
            , Focus_MaxLensContribRad
            , Focus_ViewOffset_VirtDepthMin
            , Focus_ViewOffset_VirtDepthMax
            , Focus_ViewOffset_Gamma
            , Focus_ViewOffset_Radial
            , Focus_ViewOffset_VirtDepthCollPlane
            , Focus_ViewOffset_X
            , Focus_ViewOffset_Y
            , Focus_DefaultFocus
            , Focus_Focus
            , Focus_Stereo_Enabled
            , Focus_Stereo_EyeSep
            , Focus_Stereo_Rot
            , Focus_DefocusBlur_Enable = (int)EParGrp.Focus + 0x1000
            , Focus_DefocusBlur_VirtDOF
            , Focus_DefocusBlur_Gradient
            , Focus_DefocusBlur_MaxBlurRad
            , Focus_DefocusBlur_DefaultDepth
            , Grid_ResImgDiv = (int)EParGrp.Grid
            , Grid_DrawOnWhiteImage
            , Calib_Grid_Mode = (int)EParGrp.Calib
            , Cuda_DeviceName = (int)EParGrp.Cuda
            , Cuda_DeviceID
            , Cuda_CapaMajor
            , Cuda_CapaMinor
            , Cuda_VersionRuntime
            , Cuda_VersionDriver
            , Cuda_TotalGlobalMem
            , Cuda_RegsPerBlock
            , Cuda_WarpSize
            , Cuda_MemPitch
            , Cuda_MaxThreadsPerBlock
            , Cuda_TotalConstMem
            , Cuda_DeviceOverlap
            , Cuda_MultiProcessorCount
            , Cuda_ComputeMode
            , Cuda_MaxTex2DSizeX
            , Cuda_MaxTex2DSizeY
            , Cuda_MaxTex2DArraySizeX
            , Cuda_MaxTex2DArraySizeY
            , Cuda_ConcurrentKernels
            , Cuda_TCCDriver
        };

        /// <summary>
        /// The bases are written in decimal. In hex most of them are multiples of 0x10000: Cuda
        /// 0x10000, Camera 0x20000, CamCal 0x30000, Ray 0x40000, Gl 0x50000, RaySeq 0x60000,
        /// PreProc 0x100000, Depth 0x200000, Focus 0x220000, Grid 0x230000 and Calib 0x240000. This
        /// gives each of these groups at least 0x10000 values for its offsets before the next base
        /// begins.
        /// </summary>
        public enum EParGrp
        {
            /// <summary>
            /// CamCap = 258048 = 0x3F000 sits in the top 0x1000 of CamCal's block. CamCal members
            /// use only offsets 0 to 9, and CamCap's highest member, CamCap_AutoExposure_MaxValue
            /// at + 0x303 = 258819, stays below Ray at 262144. Depth_Path (Depth + 0x3000) and
            /// Depth_PathPiv (Depth + 0x3200) lie inside Depth's range. The Depth_Path lens-type
            /// members end at Depth + 0x3107, before Depth_PathPiv starts, and the Depth_PathPiv
            /// lens-type members end at + 0x3309, below the Fuse block at + 0x5000.
            /// </summary>
            None = 0
            , Cuda = 65536
            , Camera = 131072
            , CamCal = 196608
            , CamCap = 258048
            , Ray = 262144
            , Gl = 327680
            , RaySeq = 393216
            , PreProc = 1048576
            , Depth = 2097152
            , Depth_Path = 2109440
            , Depth_PathPiv = 2109952
            , Focus = 2228224
            , Grid = 2293760
            , Calib = 2359296
        };
    }
}
