/*
 * Five members counting up from None at zero to BoundCamera at four.
 */
namespace Jalrono.LFR.Net.Interfaces
{
    public enum EApiLF
    {
        None,

        CudaCompute,

        CudaDevice,

        BoundCalibration,

        BoundCamera,
    }
}
