/*
 * Declares one member, None, which takes the value zero.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum EImageProcUnit
    {
        None
    }
}
