// Stand-in for the native light-field runtime's Module1 statics that 024 calls (parameter sets, image fields, release).
using Jalrono.LFR;

public static unsafe partial class Module1
{
	public static CaptureGrayParametersNative* CreateCaptureGrayParameters(CaptureGrayImageNative* p) => NativeRuntime.Create<CaptureGrayParametersNative>((System.IntPtr)p);

	public static CudaComputeParametersNative* CreateCudaComputeParameters(CudaComputeNative* p) => NativeRuntime.Create<CudaComputeParametersNative>((System.IntPtr)p);

	public static CudaDeviceParametersNative* CreateCudaDeviceParameters(CudaDeviceHandle* p) => NativeRuntime.Create<CudaDeviceParametersNative>((System.IntPtr)p);

	public static MetricCalibrationParametersNative* CreateMetricCalibrationParameters(MetricCalibrationNative* p) => NativeRuntime.Create<MetricCalibrationParametersNative>((System.IntPtr)p);

	public static MlaCalibrationParametersNative* CreateMlaCalibrationParameters(MlaCalibrationNative* p) => NativeRuntime.Create<MlaCalibrationParametersNative>((System.IntPtr)p);

	public static int* GetImageWidthPointer(CRxImage* p) => &((NativeRuntime.SImage*)p)->iWidth;

	public static uint GetImageId(CRxImage* p) => ((NativeRuntime.SImage*)p)->uId;

	public static double GetImageTimestamp(CRxImage* p) => ((NativeRuntime.SImage*)p)->dTimestamp;

	public static void ReleaseNative(void* p) => NativeRuntime.Release(p);
}
