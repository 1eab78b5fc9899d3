/*
 * Wraps a native Mla calibration object as a parameter set keyed by EMlaCalib.
 */
using System.Runtime.ExceptionServices;

namespace App.Imaging.Net
{
    using Jalrono.LFR;
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class MlaCalibrationParameters : Parameters<EMlaCalib>, IParameters<EMlaCalib>
    {
        unsafe MlaCalibrationParametersNative* m_pxParameters;

        public unsafe MlaCalibrationParameters(CMlaCalibration* pxNative)
        {
            // Reinterprets the pointer as MlaCalibrationNative* so Module1 can create the
            // parameter block held here.
            m_pxParameters = Module1.CreateMlaCalibrationParameters((MlaCalibrationNative*)pxNative);
        }
    }
}
