/*
 * Callback type whose only argument is a camera index as an unsigned integer.
 */
namespace Jalrono.LFR.Net
{
    public delegate void CamImageAvailableHandler( uint uCamIdx );
}
