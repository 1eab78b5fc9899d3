/*
 * Declares one member, None, which takes the value zero.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum EMetricCalib
    {
        None,
    }
}
