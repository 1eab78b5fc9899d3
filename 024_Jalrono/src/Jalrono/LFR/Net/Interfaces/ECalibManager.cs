/*
 * Only member is None, with the value zero.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum ECalibManager
    {
        None
    }
}
