/*
 * Three stacking choices, counting up from None at zero, then Mean and Add.
 */
namespace Jalrono.LFR.Net
{
    public enum EImgStack
    {
        None,

        Mean,

        Add,
    }
}
