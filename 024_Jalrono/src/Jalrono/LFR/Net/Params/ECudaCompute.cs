/*
 * Lists the integer keys for CUDA compute settings, grouped by stage: preprocessing, depth
 * estimation, depth filling, focus, multiview, grid drawing and depth map coloring. Each key is
 * written as a group base plus an offset. Several bases equal EGroup values: 0x100000 is
 * EGroup.PreProc, 0x200000 is EGroup.Depth, 0x220000 is EGroup.Focus, 0x230000 is EGroup.Grid and
 * 0x350000 is EGroup.LF_Camera.
 */
using Jalrono.Net;
using Jalrono.LFR.Net.Params;
using Jalrono.LFR.Net;
using Jalrono.LFR.Net.Options;


namespace Jalrono.LFR.Net.Params
{
    /// <summary>
    /// Keys under one base must keep distinct offsets. For example, PreProc_Sharp1_Factor is
    /// 0x102000 + 0x002 = 0x102002, while PreProc_Std_ContrastCenter is 0x100002, so the sub-base
    /// in bits 12 to 15 keeps the preprocessing filters apart.
    /// </summary>
    public enum ECudaCompute : int
    {
        None = 0,
        /// <summary>
        /// PreProc standard param
        /// </summary>
        PreProc_Std_Enable = 0x100000 + 0x000,
        PreProc_Std_Brightness = 0x100000 + 0x001,
        PreProc_Std_ContrastCenter = 0x100000 + 0x002,
        PreProc_Std_ContrastScale = 0x100000 + 0x003,
        PreProc_Std_Gradation = 0x100000 + 0x004,

        /// <summary>
        /// PreProc sharp fitler param
        /// </summary>
        PreProc_Sharp1_Enable = 0x102000 + 0x000,
        PreProc_Sharp1_BlurStdDev = 0x102000 + 0x001,
        PreProc_Sharp1_Factor = 0x102000 + 0x002,
        PreProc_Sharp1_OnlyCalc = 0x102000 + 0x003,

        /// <summary>
        /// PreProc demosaicing param
        /// </summary>
        PreProc_Demosaic_Enable = 0x104000 + 0x000,
        PreProc_Demosaic_R = 0x104000 + 0x001,
        PreProc_Demosaic_G = 0x104000 + 0x002,
        PreProc_Demosaic_B = 0x104000 + 0x003,

        /// <summary>
        /// PreProc denoising
        /// </summary>
        PreProc_DenoiseNLM_Enable = 0x105000 + 0x000,
        PreProc_DenoiseNLM_FilterDia = 0x105000 + 0x001,
        PreProc_DenoiseNLM_NoiseLevel = 0x105000 + 0x002,
        PreProc_DenoiseNLM_BlendFactor = 0x105000 + 0x003,

        /// <summary>
        /// PreProc datatype
        /// </summary>
        PreProc_DataType = 0x106000 + 0x000,

        /// <summary>
        /// Depth params:
        /// </summary>
        Depth_ImageDivisor = 0x200000 + 0x000,
        /// <summary>
        /// Depth keys sit at 0x200000 plus offsets 0x001 to 0x00B, so Depth_Algorithm is 0x20000B.
        /// Depth_ImageDivisor above takes offset zero.
        /// </summary>
        Depth_MinVirtualDepth = 0x200000 + 0x001,
        Depth_MaxVirtualDepth = 0x200000 + 0x002,
        Depth_NearResolutionLevel = 0x200000 + 0x003,
        Depth_SparseLensSet = 0x200000 + 0x004,
        Depth_MinStdDeviation = 0x200000 + 0x005,
        Depth_MinCorrelation = 0x200000 + 0x006,
        Depth_PatchDiameter = 0x200000 + 0x007,
        Depth_PatchStride = 0x200000 + 0x008,
        Depth_LensFilterMask = 0x200000 + 0x009,
        Depth_ConsistencyCheck = 0x200000 + 0x00A,
        Depth_Algorithm = 0x200000 + 0x00B,

        /// <summary>
        /// Offset 0x100 gives 0x200100. This is well above Depth_Algorithm's 0x00B, so the plain
        /// depth keys can grow without reaching it.
        /// </summary>
        Depth_Correction_A = 0x200000 + 0x100,
        /// <summary>
        /// Old Fill 
        /// </summary>
        Depth_Fill_Enabled = 0x207000 + 0x000,
        /// <summary>
        /// The old, bilateral and filter fill keys share base 0x207000 and one running offset from
        /// 0x000 through 0x00B. Each fill variant's keys follow on from the previous ones instead
        /// of restarting at zero.
        /// </summary>
        Depth_Fill_IterCnt = 0x207000 + 0x001,
        Depth_Fill_IterSize = 0x207000 + 0x002,
        Depth_Fill_Complete = 0x207000 + 0x003,
        /// <summary>
        /// Bilater Fill
        /// </summary>
        Depth_Fill_Bilateral_Enabled = 0x207000 + 0x004,
        Depth_Fill_Bilateral_FilterRadius = 0x207000 + 0x005,
        Depth_Fill_Bilateral_Edge = 0x207000 + 0x006,
        Depth_Fill_Bilateral_Range = 0x207000 + 0x007,

        /// <summary>
        /// Filter Fill
        /// </summary>
        Depth_Fill_Filter_Enabled = 0x207000 + 0x008,

        /// <summary>
        /// Fill algorithm
        /// </summary>
        Depth_Fill_Algorithm = 0x207000 + 0x009,
        Depth_Fill_MaxColorSimilarity = 0x207000 + 0x00A,
        Depth_Fill_ShrinkRangePX = 0x207000 + 0x00B,


        #region Focus group
        /// <summary>
        /// Focus params
        /// </summary>
        Focus_ImageDivisor = 0x220000 + 0x000,
        Focus_RelativeFocusPlane = 0x220000 + 0x001,
        Focus_DepthBlendingScale = 0x220000 + 0x002,
        #endregion

        #region Multiview
        /// <summary>
        /// Multiview stereo params
        /// </summary>
        Multiview_Type = 0x220500 + 0x000,
        /// <summary>
        /// Multiview uses 0x220500, inside the span that starts at the focus base 0x220000, so
        /// Multiview_EyeSeparation is 0x220501.
        /// </summary>
        Multiview_EyeSeparation = 0x220500 + 0x001,
        #endregion

        #region Draw group
        /// <summary>
        /// Draw params
        /// </summary>
        Grid_DrawOnGrayImage = 0x230000 + 0x000,
        Grid_DrawMlaGrid = 0x230000 + 0x001,
        #endregion

        #region Depth map color
        /// <summary>
        /// Depth map color params
        /// </summary>
        DepthMap_Color_Mode = 0x350000 + 0x000,
        DepthMap_Color_Min = 0x350000 + 0x001,
        DepthMap_Color_Max = 0x350000 + 0x002,
        DepthMap_Color_Map = 0x350000 + 0x003,
        #endregion
    }
}
