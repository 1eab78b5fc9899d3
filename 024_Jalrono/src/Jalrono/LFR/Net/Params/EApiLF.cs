/*
 * Parameter IDs in widely spaced blocks; ImgStack_StackCount follows ImgStack_StackingEnabled at
 * 0x340001.
 */
namespace Jalrono.LFR.Net.Params
{
    public enum EApiLF
    {
        None,

        Cam_Count = 0x20000,

        RaySeq_AutoStoreCamFrames = 0x60000,

        ImgStack_StackingEnabled = 0x340000,

        ImgStack_StackCount,
    }
}
