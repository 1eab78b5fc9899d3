/*
 * Each group value equals the first EStatusMsg value of its block.
 */
namespace Jalrono.LFR.Net
{
    public enum EStatusMsgGrp
    {
        None = 0x00000,

        Text = 0x10000,

        Progress = 0x20000,
    }
}
