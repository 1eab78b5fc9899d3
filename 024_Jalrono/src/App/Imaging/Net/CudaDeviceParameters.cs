namespace App.Imaging.Net
{
    using App.Imaging.Net.Params;
    using App.Native.Net;

    class CudaDeviceParameters : IParameters<ECudaDevice>
    {
        unsafe CudaDeviceParametersNative* m_pxParameters;

        public unsafe CudaDeviceParameters(CCudaDevice* pxNative)
        {
            // The native parameter set is built once, here, from the device pointer.
            m_pxParameters = Module1.CreateCudaDeviceParameters((CudaDeviceHandle*)pxNative);
        }
    }
}
