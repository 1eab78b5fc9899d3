/*
 * Calibration outcome codes: None is zero and the rest count up to InitialValues at seven.
 */
namespace Jalrono.LFR.Net
{
    public enum EMetricCalibResult
    {
        None = 0,

        Converged,

        Diverged,

        TooManyIterations,

        InsufficientData,

        UserInterrupt,

        Error,

        InitialValues,

    }
}
