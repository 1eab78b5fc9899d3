/*
 * Calibration kinds: None at zero, then PlaneBased at one and BoxBased at two.
 */
namespace Jalrono.LFR.Net
{
    public enum EMetricCalibType
    {
        None = 0,

        PlaneBased,

        BoxBased,
    }
}
