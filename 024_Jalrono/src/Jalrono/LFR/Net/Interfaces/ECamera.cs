/*
 * Two members: None at zero and IPCamera at one.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum ECamera
    {
        None,

        IPCamera,
    }
}
