/*
 * Wraps a native metric-calibration object as a parameter set keyed by EMetricCalib.
 */
namespace App.Imaging.Net
{
    using Jalrono.LFR;
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class MetricCalibrationParameters : Parameters<EMetricCalib>, IParameters<EMetricCalib>
    {
        unsafe MetricCalibrationParametersNative* m_pxParameters;

        public unsafe MetricCalibrationParameters(CMetricCalibration* pxNative)
        {
            // Reinterprets the pointer as MetricCalibrationNative* so Module1 can create the
            // parameter block held here.
            m_pxParameters = Module1.CreateMetricCalibrationParameters((MetricCalibrationNative*)pxNative);
        }
    }
}
