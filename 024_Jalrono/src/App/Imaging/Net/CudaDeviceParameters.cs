/*
 * Wraps a native CUDA device object as a parameter set keyed by ECudaDevice.
 */
namespace App.Imaging.Net
{
    using Jalrono.LFR;
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class CudaDeviceParameters : Parameters<ECudaDevice>, IParameters<ECudaDevice>
    {
        unsafe CudaDeviceParametersNative* m_pxParameters;

        public unsafe CudaDeviceParameters(CCudaDevice* pxNative)
        {
            // The cast target here is CudaDeviceHandle*, not a *Native type as in the other
            // parameter classes.
            m_pxParameters = Module1.CreateCudaDeviceParameters((CudaDeviceHandle*)pxNative);
        }
    }
}
