/*
 * Wraps a native CUDA compute object as a parameter set keyed by ECudaCompute.
 */
namespace App.Imaging.Net
{
    using Jalrono.LFR;
    using Jalrono.LFR.Net;
    using Jalrono.LFR.Net.Params;
    using App.Native.Net;

    class CudaComputeParameters : Parameters<ECudaCompute>, IParameters<ECudaCompute>
    {
        unsafe CudaComputeParametersNative* m_pxParameters;

        public unsafe CudaComputeParameters(CCudaCompute* pxNative)
        {
            // Reinterprets the pointer as CudaComputeNative* before Module1 creates its parameter
            // block.
            m_pxParameters = Module1.CreateCudaComputeParameters((CudaComputeNative*)pxNative);
        }
    }
}
