/*
 * Keys for gray image capture: the image count and the delay between images.
 */
using Jalrono.Net;
using Jalrono.LFR.Net.Params;

namespace Jalrono.LFR.Net.Params
{
    public enum ECaptureGrayImage : int
    {
        None = 0,
        NumberOfImages = 1,
        DelayBetweenImages = 2
    }
}
