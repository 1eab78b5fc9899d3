/*
 * Calibration point filters, numbered in order from PlanarModelAll at zero to TestModelAxisY at
 * five.
 */
namespace Jalrono.LFR.Net
{
    public enum EMetricCalibPointFilter
    {
        PlanarModelAll = 0,

        PlanarModelWithDepth,

        TestModelAll,

        TestModelAllButAxes,

        TestModelAxisX,

        TestModelAxisY,

    }
}
