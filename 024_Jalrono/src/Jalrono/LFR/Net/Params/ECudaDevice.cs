/*
 * Keys for reading properties of a CUDA device, such as its name, ID, compute capability, memory
 * sizes, thread and texture limits, clock rate and PCI bus ID. Members are numbered 0 through 22
 * without gaps.
 */
using Jalrono.Net;
using Jalrono.LFR.Net.Params;
using Jalrono.LFR.Net;
using Jalrono.LFR.Net.Options;

namespace Jalrono.LFR.Net.Params
{
    public enum ECudaDevice : int
    {
        None = 0,
        Name = 1,
        DeviceID = 2,
        ComputeCapabilityMajor = 3,
        ComputeCapabilityMinor = 4,
        TotalGlobalMemoryMB = 5,
        TotalConstMemoryMB = 6,
        RegistersPerBlock = 7,
        WarpSize = 8,
        MemPitchMB = 9,
        MaxThreadsPerBlock = 10,
        DeviceOverlap = 11,
        MultiProcessorCount = 12,
        ComputeMode = 13,
        MaxTex2DSizeX = 14,
        MaxTex2DSizeY = 15,
        MaxTex2DArraySizeX = 16,
        MaxTex2DArraySizeY = 17,
        ConcurrentKernels = 18,
        TCCDriver = 19,
        ClockFrequencyMHz = 20,
        KernelExecTimeoutEnabled = 21,
        PCIBusID = 22,
    }
}
