/*
 * Wraps a native gray-image capture object as a parameter set keyed by ECaptureGrayImage.
 */
namespace App.Imaging.Net
{
    using Jalrono.LFR;
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class CaptureGrayImageParameters : Parameters<ECaptureGrayImage>, IParameters<ECaptureGrayImage>
    {
        unsafe CaptureGrayParametersNative* m_pxParameters;

        public unsafe CaptureGrayImageParameters(CCaptureGrayImage* pxNative)
        {
            // Reinterprets the pointer as CaptureGrayImageNative* so Module1 can create the
            // parameter block held here.
            m_pxParameters = Module1.CreateCaptureGrayParameters((CaptureGrayImageNative*)pxNative);
        }
    }
}
