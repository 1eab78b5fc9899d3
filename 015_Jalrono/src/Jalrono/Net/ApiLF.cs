/*
 * Exposes camera-image and status-message notifications from the native module as static .NET
 * events, and declares the enumerations that name images, parameters, calibration results and
 * runtime features. CamImageAvailable counts its subscribers. The first add wraps
 * OnCamImageCallback in a NativeCallbackHolder and registers it with NativeModule. The remove that
 * brings the count back to zero unregisters it and disposes the holder. While registered, native
 * calls enter OnCamImageCallback, which fans out to the combined handlers in
 * sm_xCamImageAvailable, and StatusMessage drives ActivateStatusMessageEvent and
 * DeactivateStatusMessageEvent by the same count. Namespace b keeps a process-wide stack of
 * handlers that run on domain unload or process exit.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using NativeStatusMessageDelegate = Jalrono.Net.NativeStatusMessageHandler;

namespace Jalrono.Net
{
    public partial class ApiLF
    {
        /// <summary>
        /// Subscribers receive the camera index exactly as the native callback supplied it; the
        /// context pointer is not forwarded.
        /// </summary>
        public delegate void CamImageAvailableHandler(uint uCamIdx);
        /// <summary>
        /// Combined list of managed camera subscribers. It is written only through the synchronized
        /// _CamImageAvailable accessors and read through a local copy by the raise methods and
        /// OnCamImageCallback.
        /// </summary>
        private static CamImageAvailableHandler sm_xCamImageAvailable;
        /// <summary>
        /// Counts add and remove calls, not distinct handlers, and only the 0→1 and 1→0 transitions
        /// touch the native side. Adding the same handler twice makes the count 2 and puts two
        /// entries in the list, so two removes are needed before unregistration.
        /// </summary>
        private static int sm_iNumEventHandler = 0;
        /// <summary>
        /// Non-null only while the native callback is registered. Keeping the holder in a static
        /// field keeps its delegate reachable for as long as native code may call it; a collected
        /// delegate behind a native function pointer cannot be called back.
        /// </summary>
        private static NativeCallbackHolder sm_xNativeCamImageCallback;

        /// <summary>
        /// Public subscription point. The delegate list itself is kept by _CamImageAvailable; these
        /// accessors add the subscriber count and the native registration on top.
        /// </summary>
        public static unsafe event CamImageAvailableHandler CamImageAvailable
        {
            add
            {
                // The handler joins the list before registration happens, so a callback that
                // arrives straight after registering already finds it.
                _CamImageAvailable += value;
                sm_iNumEventHandler = sm_iNumEventHandler + 1;
                // Example: the first add moves the count from 0 to 1 and enters this block; a
                // second add makes it 2 and only extends the list.
                if ((sm_iNumEventHandler == 1))
                {
                    // One holder serves all subscribers; OnCamImageCallback does the fan-out, so
                    // the native side sees a single callback no matter how many handlers are
                    // attached.
                    sm_xNativeCamImageCallback = new NativeCallbackHolder(new CamImageCallbackHandler(OnCamImageCallback));
                    // The context value passed is 0, and OnCamImageCallback does not read its
                    // context argument.
                    global::NativeModule.RegisterCamImageCallback(sm_xNativeCamImageCallback.NativeFunction, 0L);
                }
            }
            remove
            {
                // The list shrinks before the count is checked, so when the last subscriber
                // leaves, the list is already empty as the native side is unregistered; a callback
                // still in flight finds nothing to call.
                _CamImageAvailable -= value;
                sm_iNumEventHandler = sm_iNumEventHandler - 1;
                if ((sm_iNumEventHandler == 0))
                {
                    // Unregistering comes before Dispose, so the native module stops using the
                    // function pointer before the holder releases its handle.
                    global::NativeModule.UnregisterCamImageCallback();
                    IDisposable xDisposable = sm_xNativeCamImageCallback;
                    // The null check lets this step run even if no holder exists at this point.
                    if (xDisposable != null)
                    {
                        xDisposable.Dispose();
                    }
                    // Clearing the field lets the next first add build a fresh holder rather than
                    // reuse a disposed one.
                    sm_xNativeCamImageCallback = null;
                }
            }
        }
        /// <summary>
        /// Private backing accessors for the delegate list. MethodImplOptions.Synchronized on
        /// static accessors locks on the type object, so concurrent combine and remove operations
        /// on sm_xCamImageAvailable cannot lose each other's updates.
        /// </summary>
        private static event CamImageAvailableHandler _CamImageAvailable
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { sm_xCamImageAvailable = (CamImageAvailableHandler)Delegate.Combine(sm_xCamImageAvailable, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { sm_xCamImageAvailable = (CamImageAvailableHandler)Delegate.Remove(sm_xCamImageAvailable, value); }
        }
        /// <summary>
        /// Invokes every subscriber in the order they were added. The field is copied to a local
        /// first, so a remove that empties the list between the null check and the call cannot
        /// cause a null invocation.
        /// </summary>
        [SpecialName]
        public static void raise_CamImageAvailable(uint uCamIdx)
        {
            CamImageAvailableHandler elF = sm_xCamImageAvailable;
            
            if (elF != null)
            {
                elF(uCamIdx);
            }
        }
        /// <summary>
        /// Same dispatch as raise_CamImageAvailable, reachable only from ApiLF and types derived
        /// from it.
        /// </summary>
        [SpecialName]
        protected static void raise__CamImageAvailable(uint uCamIdx)
        {
            CamImageAvailableHandler elF = sm_xCamImageAvailable;

            if (elF != null)
            {
                elF(uCamIdx);
            }
        }
        /// <summary>
        /// Signature of the native-facing callback: camera index plus an opaque context pointer,
        /// which is why it needs unsafe code.
        /// </summary>
        public unsafe delegate void CamImageCallbackHandler(uint uCamIdx, void* pvContext);
    }
    public partial class ApiLF
    {
        /// <summary>
        /// Target of the holder's native function. It forwards only uCamIdx; for example, a
        /// callback for camera 2 calls each subscriber with 2. If the list is empty, for instance
        /// during the last removal, it returns without doing anything.
        /// </summary>
        private static unsafe void OnCamImageCallback(uint uCamIdx, void* pvContext)
        {
            CamImageAvailableHandler elF = sm_xCamImageAvailable;
            
            if (elF != null)
            {
                elF(uCamIdx);
            }
        }
        private static NativeStatusMessageDelegate m_xNativeDelegate;
        /// <summary>
        /// Combined status handlers, read by raise_StatusMessage through a local copy.
        /// </summary>
        private static StatusMessageHandler _StatusMessage;
        /// <summary>
        /// Counts add and remove calls, like sm_iNumEventHandler; its 0→1 and 1→0 transitions call
        /// the activate and deactivate helpers.
        /// </summary>
        private static int _StatusMessage_Count = 0;
        public static event StatusMessageHandler StatusMessage
        {
            add
            {
                _StatusMessage = (StatusMessageHandler)Delegate.Combine(_StatusMessage, value);
                _StatusMessage_Count = _StatusMessage_Count + 1;
                // Only the first subscriber calls ActivateStatusMessageEvent; later ones just join
                // the delegate list.
                if ((_StatusMessage_Count == 1))
                {
                    ActivateStatusMessageEvent();
                }
            }
            remove
            {
                _StatusMessage = (StatusMessageHandler)Delegate.Remove(_StatusMessage, value);
                _StatusMessage_Count = _StatusMessage_Count - 1;
                // When the last subscriber leaves, DeactivateStatusMessageEvent is called after
                // the list is already empty.
                if ((_StatusMessage_Count == 0))
                {
                    DeactivateStatusMessageEvent();
                }
            }
        }
        /// <summary>
        /// Passes all five arguments unchanged to every subscriber, using a local copy so a
        /// concurrent remove cannot null the list mid-call.
        /// </summary>
        [SpecialName]
        public static void raise_StatusMessage(EStatusSource eSource, EStatusMessage eMsg, string sSourceName, string sMessage, int iValue)
        {
            StatusMessageHandler elF = _StatusMessage;
            
            if (elF != null)
            {
                elF(eSource, eMsg, sSourceName, sMessage, iValue);
            }
        }
        public enum ECalibGridImageType
        {
            White = 0,
            Parallel = 1,
            WhiteForParallel = 2,
        }
        public enum ECalibGridMode
        {
            Full = 0,
            Reduced = 1,
            Plain = 2,
        }
        public enum EImageStackingOperation
        {
            None = 0,
            Mean = 1,
            Add = 2,
        }
        /// <summary>
        /// Each nonzero value is a distinct power of two, so IDs can be OR-ed into a mask without
        /// overlap; for example, Raw | White = 3, and DepthMap_ObjectSpace | Depth3D = 278528.
        /// </summary>
        public enum EImgID
        {
            None = 0,
            Raw = 1,
            White = 2,
            DepthRay = 4,
            Grid = 8,
            Processed_Normalized = 16,
            GridDataImage = 32,
            RefocusBasic = 64,
            TotalFocus_VirtualSpace = 512,
            TotalFocus_ObjectSpace = 1024,
            TotalFocus_ViewCamera = 2048,
            Multiview_ViewCamera = 4096,
            DepthMap_VirtualSpace = 8192,
            DepthMap_ObjectSpace = 16384,
            DepthMap_ViewCamera = 32768,
            DepthMapColored_VirtualSpace = 65536,
            DepthMapColored_ViewCamera = 131072,
            Depth3D = 262144,
        }
        public enum EMetricCalibPointFilter
        {
            PlanarModelAll = 0,
            PlanarModelWithDepth = 1,
            TestModelAll = 2,
            TestModelAllButAxes = 3,
            TestModelAxisX = 4,
            TestModelAxisY = 5,
        }
        public enum EMetricCalibPointType
        {
            Model2dIX = 0,
            Model3dMM_m = 1,
            Space2MM_s = 2,
            Space2MM_g = 3,
            Space4MM_g = 4,
            Space4PlaneMM_g = 5,
            Model3dSpace4MM_g = 6,
            Space2VD_s = 7,
            ErrorByDepth = 8,
        }
        /// <summary>
        /// The names overlap with EMlaCalibResult, but the numbers differ from UserInterrupt onward
        /// (5 here, 4 there), so convert between the two by name and not by value.
        /// </summary>
        public enum EMetricCalibResult
        {
            None = 0,
            Converged = 1,
            Diverged = 2,
            TooManyIterations = 3,
            InsufficientData = 4,
            UserInterrupt = 5,
            Error = 6,
        }
        public enum EMetricCalibrationType
        {
            None = 0,
            PlaneBased = 1,
            BoxBased = 2,
        }
        public enum EMlaCalibResult
        {
            None = 0,
            Converged = 1,
            Diverged = 2,
            ImageUnideal = 3,
            UserInterrupt = 4,
            Error = 5,
        }
        /// <summary>
        /// Several members share their value with the matching EParGrp entry. Cuda_DeviceName and
        /// EParGrp.Cuda are both 65536, and Cam_Count and EParGrp.Camera are both 131072; the
        /// members after them count up by one.
        /// </summary>
        public enum EPar
        {
            None = 0,
            Cuda_DeviceName = 65536,
            Cuda_DeviceID = 65537,
            Cuda_CapaMajor = 65538,
            Cuda_CapaMinor = 65539,
            Cuda_VersionRuntime = 65540,
            Cuda_VersionDriver = 65541,
            Cuda_TotalGlobalMem = 65542,
            Cuda_RegsPerBlock = 65543,
            Cuda_WarpSize = 65544,
            Cuda_MemPitch = 65545,
            Cuda_MaxThreadsPerBlock = 65546,
            Cuda_TotalConstMem = 65547,
            Cuda_DeviceOverlap = 65548,
            Cuda_MultiProcessorCount = 65549,
            Cuda_ComputeMode = 65550,
            Cuda_MaxTex2DSizeX = 65551,
            Cuda_MaxTex2DSizeY = 65552,
            Cuda_MaxTex2DArraySizeX = 65553,
            Cuda_MaxTex2DArraySizeY = 65554,
            Cuda_ConcurrentKernels = 65555,
            Cuda_TCCDriver = 65556,
            Cam_Count = 131072,
            Cam_DriverName = 131073,
            Cam_ModelName = 131074,
            Cam_HardwareId = 131075,
            Cam_Serial = 131076,
            Cam_Exposure = 131077,
            Cam_TapBalance = 131078,
            Cam_Gain = 131079,
            Cam_GainRed = 131080,
            Cam_GainGreen = 131081,
            Cam_GainBlue = 131082,
            Cam_IsColor = 131083,
            Cam_IsBayer = 131084,
            Cam_Width = 131085,
            Cam_Height = 131086,
            Cam_OffsetX = 131087,
            Cam_OffsetY = 131088,
            Cam_FramesPerSecond = 131089,
            Cam_ActualFramesPerSecond = 131090,
            Cam_Focus = 131091,
            Cam_Iris = 131092,
            Cam_Func_CalibMainLens = 131093,
            Cam_TapBalanceMode = 131094,
            Cam_PIVMode = 131095,
            Cam_IsOpen = 131096,
            Cam_IsCapturing = 131097,
            Cam_Temperature = 131098,
            Cam_TriggerMode = 131099,
            Cam_SourceImageFolder = 131100,
            Cam_ExternalTriggerMode = 131101,
            Cam_HasIPConfig = 131102,
            Cam_GlobalStart = 131103,
            Cam_StrobeOn = 131104,
            Cam_StrobeLength1 = 131105,
            Cam_StrobeLength2 = 131106,
            Cam_StrobeDelay1 = 131107,
            Cam_StrobeDelay2 = 131108,
            /// <summary>
            /// CamCap_Timeout_Video shares its value 258048 with EParGrp.CamCap. Later sub-blocks
            /// of the same prefix start further up, e.g. CamCap_Frames_Lost at 258080 and
            /// CamCap_AutoGain_Enabled at 258560.
            /// </summary>
            CamCap_Timeout_Video = 258048,
            CamCap_Timeout_Single = 258049,
            CamCap_Timeout_Extern = 258050,
            CamCap_FrameBuffer_TotalCount = 258051,
            CamCap_FrameBuffer_Overwrite = 258052,
            CamCap_FrameBuffer_FreeCount = 258053,
            CamCap_FrameBuffer_UsedCount = 258054,
            CamCap_Frames_Lost = 258080,
            CamCap_AutoLum_MaxSaturatedPixelPercentage = 258304,
            CamCap_AutoGain_Enabled = 258560,
            CamCap_AutoGain_Active = 258561,
            CamCap_AutoGain_MinValue = 258562,
            CamCap_AutoGain_MaxValue = 258563,
            CamCap_AutoExposure_Enabled = 258816,
            CamCap_AutoExposure_Active = 258817,
            CamCap_AutoExposure_MinValue = 258818,
            CamCap_AutoExposure_MaxValue = 258819,
            Ray_Width = 262144,
            Ray_Height = 262145,
            Ray_PixelType = 262146,
            Ray_DataType = 262147,
            Ray_ApplyWhiteImage = 262148,
            Ray_ConvBayer = 262149,
            Ray_ApplyFileSettings = 290816,
            Gray_CaptureDelay = 290817,
            Gray_CaptureCount = 290818,
            Gl_TexRayID = 327680,
            Gl_TexFocusLeftID = 327681,
            Gl_TexFocusRightID = 327682,
            Gl_TexDepthLeftID = 327683,
            Gl_TexDepthRightID = 327684,
            Gl_TexDepthColLeftID = 327685,
            Gl_TexDepthColRightID = 327686,
            Gl_TexGridID = 327687,
            Gl_TexFocusLeftID2 = 327688,
            Gl_TexFocusRightID2 = 327689,
            Gl_TexDepthMap = 327690,
            Gl_TexRayProcID = 327691,
            Gl_TexRayWhiteID = 327692,
            Gl_TexRayDepthID = 327693,
            Gl_TexStereoID = 327694,
            Gl_TexDepthObjSpcID = 327695,
            Gl_TexFocusObjSpcID = 327696,
            Gl_TexDepthUndistortedID = 327697,
            Gl_TexFocusUndistortedID = 327698,
            Gl_TexDepthVirtualSpaceID = 327699,
            Gl_TexFocusVirtualSpaceID = 327700,
            Gl_TexDepthColLeftID2 = 327701,
            RaySeq_AutoStoreCamFrames = 393216,
            RaySeq_ApplyFileSettings = 393217,
            RaySeq_AutoStoreCamFrameCnt = 393218,
            /// <summary>
            /// PreProc_Std_Enable equals EParGrp.PreProc (1048576); each PreProc sub-block (Sharp1,
            /// Demosaic, DenoiseNLM) then starts at a higher base and counts up by one.
            /// </summary>
            PreProc_Std_Enable = 1048576,
            PreProc_Std_Brightness = 1048577,
            PreProc_Std_ContrastCenter = 1048578,
            PreProc_Std_ContrastScale = 1048579,
            PreProc_Std_Gradation = 1048580,
            PreProc_Sharp1_Enable = 1056768,
            PreProc_Sharp1_BlurStdDev = 1056769,
            PreProc_Sharp1_Factor = 1056770,
            PreProc_Sharp1_OnlyCalc = 1056771,
            PreProc_Demosaic_Enable = 1064960,
            PreProc_Demosaic_R = 1064961,
            PreProc_Demosaic_G = 1064962,
            PreProc_Demosaic_B = 1064963,
            PreProc_DenoiseNLM_Enable = 1069056,
            PreProc_DenoiseNLM_FilterDia = 1069057,
            PreProc_DenoiseNLM_NoiseLevel = 1069058,
            PreProc_DenoiseNLM_BlendFactor = 1069059,
            /// <summary>
            /// Depth_ResImgDiv equals EParGrp.Depth (2097152), and Depth_Path_BlockCnt below equals
            /// EParGrp.Depth_Path (2109440).
            /// </summary>
            Depth_ResImgDiv = 2097152,
            Depth_DefaultValue = 2097153,
            Depth_MinVirtualDepth = 2097154,
            Depth_MaxVirtualDepth = 2097155,
            Depth3D_UseVirtualDepth = 2097156,
            Depth_Path_BlockCnt = 2109440,
            Depth_Path_NearResLevel = 2109441,
            Depth_Path_SparseLensSet = 2109442,
            Depth_Path_LT_PixelStep = 2109696,
            Depth_Path_LT_MinStdDev = 2109697,
            Depth_Path_LT_MinCor = 2109698,
            Depth_Path_LT_MinPolyParAbs = 2109699,
            Depth_Path_LT_MaxPolyCtrDelta = 2109700,
            Depth_Path_LT_PatchDia = 2109701,
            Depth_Path_LT_PatchStride = 2109702,
            Depth_Fuse_MedianRad = 2117632,
            Depth_Fuse_MeanRad = 2117633,
            Depth_Fuse_MeanMaxBlackPart = 2117634,
            Depth_Fill_Enabled = 2125824,
            Depth_Fill_IterCnt = 2125825,
            Depth_Fill_IterSize = 2125826,
            Depth_Fill_Complete = 2125827,
            Depth_Fill_Median_Enabled = 2125828,
            Depth_Fill_Median_Radius = 2125829,
            Depth_Fill_Mean_Enabled = 2125830,
            Depth_Fill_Mean_Radius = 2125831,
            Depth_Fill_NLM_Enabled = 2125832,
            Depth_Fill_NLM_FilterDia = 2125833,
            Depth_Fill_NLM_NoiseLevel = 2125834,
            Depth_Fill_NLM_BlendFactor = 2125835,
            Depth_Fill_Bilateral_Enabled = 2125836,
            Depth_Fill_Bilateral_FilterRad = 2125837,
            Depth_Fill_Bilateral_Edge = 2125838,
            Depth_Fill_Bilateral_Range = 2125839,
            /// <summary>
            /// Focus_ResImgDiv equals EParGrp.Focus (2228224).
            /// </summary>
            Focus_ResImgDiv = 2228224,
            Focus_MaxLensContribRad = 2228225,
            Focus_RelativeFocusPlane = 2228226,
            Focus_DefocusBlur_Enable = 2228304,
            Focus_DefocusBlur_VirtDOF = 2228305,
            Focus_DefocusBlur_Gradient = 2228306,
            Focus_DefocusBlur_MaxBlurRad = 2228307,
            Focus_DefocusBlur_DefaultDepth = 2228308,
            Proj_Type = 2228480,
            Proj_DepthPlanesVD = 2228481,
            Proj_DepthPlanesMM = 2228482,
            Proj_ViewingFrustumSpace2Type = 2228483,
            Proj_DepthPlanesAuto = 2228484,
            Proj_CurrentTargetView = 2228485,
            Proj_NominalFocusDistanceMM = 2228486,
            Proj_NominalFocalLengthMM = 2228487,
            Proj_ReferencePlane = 2228488,
            Sensor_RotationMatrix_g_s = 2228489,
            Sensor_TranslationMM_g_s = 2228490,
            Sensor_TotalSizeMM = 2228491,
            Sensor_SizeMM = 2228492,
            Sensor_OffsetMM = 2228493,
            Sensor_PhysicalPixelSizeMM = 2228494,
            VirtCamPinholeStd_ViewOffsetMM_g = 2228495,
            VirtCamPinholeStd_ViewZoomFactor = 2228496,
            VirtCamPinholeStd_LandscapeMode = 2228497,
            VirtCamPinholeStd_SensorScaling = 2228498,
            VirtCamPinholeStd_SensorSizeFactor = 2228499,
            VirtCamPinholeStd_ViewRotationDEG = 2228500,
            VirtCamPinholeStd_FrustumMM_g = 2228501,
            MainLensThin_OpticalAxisDir_s = 2228502,
            MainLensThin_ImagePrincipalPointMM_s = 2228503,
            MainLensThin_FocalLengthMM = 2228504,
            MainLensThin_TotalFocusDistanceMM = 2228505,
            MainLensThick_OpticalAxisDir_s = 2228506,
            MainLensThick_ImagePrincipalPointMM_s = 2228507,
            MainLensThick_FocalLengthMM = 2228508,
            MainLensThick_TotalFocusDistanceMM = 2228509,
            MainLensThick_PlaneSeparationMM = 2228510,
            Mla_LensPitchMM = 2228736,
            Mla_LensPitchPX = 2228737,
            Mla_LensGapMM = 2228738,
            Mla_LensGapPX = 2228739,
            Mla_LensBorderMM = 2228740,
            Mla_LensBorderPX = 2228741,
            Mla_FocusRangeMinVD = 2228742,
            Mla_FocusRangeMaxVD = 2228743,
            Mla_LensTypeCount = 2228744,
            Mla_RotationRad = 2228745,
            Mla_OffsetMM_s = 2228746,
            Mla_OffsetPX_s = 2228747,
            Mla_CenterLensLocationMM = 2228748,
            Mla_CenterLensLocationPX = 2228749,
            Mla_InvertAxisX = 2228750,
            Mla_InvertAxisY = 2228751,
            Mla_Rotation90Count = 2228752,
            Mla_MlaSensorDistanceMM = 2228753,
            Mla_NominalMlaSensorDistanceMM = 2228754,
            Mla_MlaBorderLU = 2228755,
            Mla_NominalLensPitchMM = 2228756,
            Mla_NominalLensPitchPX = 2228757,
            Mla_FocusEffectiveMinVD = 2228758,
            MlaImg_RadialDistType = 2228992,
            MlaImg_RadialDistParamCount = 2228993,
            MlaImg_RadialDistCenterPX_pxa = 2228994,
            MlaImg_RadialUnDistParams = 2228995,
            MlaImg_UnDistHomographyWhiteImage = 2228996,
            MlaImg_UnDistInvHomParallelLightImage = 2228997,
            MlaImg_HasParallelLightCalib = 2228998,
            MlaImg_CalibType = 2228999,
            Multiview_Type = 2229504,
            Multiview_EyeSeparation = 2229505,
            Grid_DrawOnWhiteImage = 2293760,
            /// <summary>
            /// MC_Enable_StoreRefocusedImage equals EParGrp.MC (3342336); the MC members then run
            /// consecutively up to MC_TargetZDistanceMM at 3342362.
            /// </summary>
            MC_Enable_StoreRefocusedImage = 3342336,
            MC_Enable_FocalLength = 3342337,
            MC_Enable_PrinciplePlaneSeperation = 3342338,
            MC_Enable_OpticalAxis = 3342339,
            MC_Enable_PrinciplePoint = 3342340,
            MC_Enable_MLAToSensorDistance = 3342341,
            MC_Enable_MLALensTypeRatio = 3342342,
            MC_Enable_Dist_Center = 3342343,
            MC_Enable_RadialPolyConst = 3342344,
            MC_Enable_RadialPoly = 3342345,
            MC_Enable_DepthPoly = 3342346,
            MC_Enable_AxialPoly = 3342347,
            MC_CalibrationIterationCount = 3342348,
            MC_TestModelFilter_SmoothRadius = 3342349,
            MC_TestModelFilter_OutlierThresholdVD = 3342350,
            MC_TestModelFilter_DepthStdDevThresholdVD = 3342351,
            MC_TestModelFilter_Hist3dHorizBinCount = 3342352,
            MC_TestModelFilter_Hist3dDepthBinCount = 3342353,
            MC_TestModelFilter_Hist3dVirtDepthMin = 3342354,
            MC_TestModelFilter_Hist3dVirtDepthMax = 3342355,
            MC_TestModelFilter_dHist3dCommonPartThreshold = 3342356,
            MC_Callback_Registered = 3342357,
            MC_ModelPointStep = 3342358,
            MC_InitialFocalLengthMM = 3342359,
            MC_InitialTotalFocusDistanceMM = 3342360,
            MC_CalibrationResult = 3342361,
            MC_TargetZDistanceMM = 3342362,
            ImgStack_StackingEnabled = 3407872,
            ImgStack_StackCount = 3407873,
            ImgStack_StackingOperation = 3407874,
        }
        /// <summary>
        /// Base values for parameter groups, shared with the first member of several EPar blocks.
        /// </summary>
        public enum EParGrp
        {
            None = 0,
            Cuda = 65536,
            Camera = 131072,
            CamCap = 258048,
            Ray = 262144,
            RaySeq = 327680,
            PreProc = 1048576,
            Depth = 2097152,
            Depth_Path = 2109440,
            Focus = 2228224,
            Grid = 2293760,
            Projection = 3211264,
            MLA = 3276800,
            MC = 3342336,
            Gray = 3407872,
        }
        /// <summary>
        /// Each array tag is its scalar tag plus 4, in the order Int, UInt, Float, String; for
        /// example, RxParTyp_Float = 3 and RxParTyp_ArrayFloat = 7.
        /// </summary>
        public enum EParameterDataType
        {
            RxParTyp_None = 0,
            RxParTyp_Int = 1,
            RxParTyp_UInt = 2,
            RxParTyp_Float = 3,
            RxParTyp_String = 4,
            RxParTyp_ArrayInt = 5,
            RxParTyp_ArrayUInt = 6,
            RxParTyp_ArrayFloat = 7,
            RxParTyp_ArrayString = 8,
        }
        public enum EPivParticleType
        {
            Invalid = 0,
            Gauss = 1,
            Sphere = 2,
            Ellipse = 3,
            Gauss2D = 4,
        }
        /// <summary>
        /// The values are consecutive and not bit-distinct, so one value names a single cause
        /// rather than a set.
        /// </summary>
        public enum EPivRejectionCause
        {
            None = 0,
            Radius = 1,
            Occlusion = 2,
            Divergence = 3,
            LensRadius = 4,
        }
        public enum EProjectionType
        {
            Standard = 0,
        }
        public enum ERadDistType
        {
            Constant = 0,
            Polynom4 = 1,
            Inversion2 = 2,
        }
        /// <summary>
        /// Read and Write use the low bits, while Compress_Zip (256) sits apart from them, so it
        /// can be OR-ed with either without overlap; for example, Write | Compress_Zip = 258.
        /// </summary>
        public enum ERaySeqMode
        {
            None = 0,
            Read = 1,
            Write = 2,
            Compress_Zip = 256,
        }
        /// <summary>
        /// Value 1 is held by Reserved, so Object is 2, not 1.
        /// </summary>
        public enum ESpace
        {
            Virtual = 0,
            Reserved = 1,
            Object = 2,
            ViewCamera = 3,
            VirtualPixel = 4,
        }
        public enum EValueMapping
        {
            RelativeToVirtual = 0,
            RelativeToMetric = 1,
            VirtualToObjectSpace = 2,
            VirtualToPinholeCamera = 3,
            MetricToVirtual = 4,
        }
        /// <summary>
        /// All nonzero values are distinct powers of two, so features combine as a bit mask even
        /// though they are not declared in ascending order; for example, Standard | Save = 65.
        /// </summary>
        public enum RuntimeFeature
        {
            None = 0,
            Standard = 1,
            MultiView = 2,
            FocusOnSurface = 4,
            Calculate3D = 8,
            Calibrate = 16,
            SDK = 32,
            Save = 64,
            DistributorDemo = 128,
            Flow = 256,
            MetricCalibration = 512,
            Halcon = 16777216,
            Master = 65536,
            RxLive = 1024,
        }
    }

    public partial class NativeCallbackHolder : IDisposable
    {
        /// <summary>
        /// Only stores the delegate; no GCHandle is allocated here.
        /// </summary>
        public NativeCallbackHolder(ApiLF.CamImageCallbackHandler xDel) { Delegate = xDel; }
        /// <summary>
        /// Releases the handle in the same way as Dispose(bool).
        /// </summary>
        private void _Dispose()
        {
            FreeHandle();
        }
        /// <summary>
        /// The IsAllocated guard matters because GCHandle.Free throws InvalidOperationException on
        /// an unallocated handle. Free also clears the field it is called on, so a second Dispose
        /// skips the call.
        /// </summary>
        private void FreeHandle()
        {
            if (m_hDelegate.IsAllocated)
            {
                m_hDelegate.Free();
            }
        }
        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~NativeCallbackHolder() { Dispose(false); }
        /// <summary>
        /// Released only through FreeHandle, which checks IsAllocated first.
        /// </summary>
        private GCHandle m_hDelegate;
        private ApiLF.CamImageCallbackHandler m_xDelegate;
        public ApiLF.CamImageCallbackHandler Delegate
        {
            get { return m_xDelegate; }
            private set { m_xDelegate = value; }
        }
        /// <summary>
        /// bDisposing is ignored: both the explicit and the finalizer path free the handle.
        /// Releasing a GCHandle is valid from a finalizer, so one body serves both.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            FreeHandle();
        }
        /// <summary>
        /// GC.SuppressFinalize comes after the release, so the finalizer never repeats the work.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace b
{
    /// <summary>
    /// An opaque 8-byte value with no accessible contents.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        long GeneratedCode_NotUsed_2;
    }
    /// <summary>
    /// A Stack of EventHandler delegates that holds one singleton for the process. Handlers pushed
    /// through AddHandler run when the app domain unloads or the process exits.
    /// </summary>
    class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;
        static object @lock;
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // The same handler is hooked to both DomainUnload and ProcessExit, so one registration
            // covers both shutdown paths.
            EventHandler eventHandler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload+=(eventHandler);
            AppDomain.CurrentDomain.ProcessExit+=(eventHandler);
        }
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            Monitor.Enter(@lock);
            try
            {
                foreach (EventHandler eh in this)
                {
                    eh(source, arguments);
                }
            }
            finally
            {
                Monitor.Exit(@lock);
            }
        }
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            Monitor.Enter(@lock);
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                Monitor.Exit(@lock);
            }
        }
    }
}
