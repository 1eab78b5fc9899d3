// Stand-in for the native light-field runtime (Jalrono::LFR): its opaque classes, and native-side objects kept behind handles.
using System;
using System.Runtime.InteropServices;

public struct CRxImage { }

namespace Jalrono.LFR
{
	public struct CCameraServer { }
	public struct CCaptureGrayImage { }
	public struct CDepthCorrectionVolumeCreator { }
	public struct CHighResolutionParticleDetector { }
	public struct CImageQueue { }
	public struct CImageStacking { }
	public struct CMetricCalibration { }
	public struct CMlaCalibration { }
	public struct CRayDepthProcessing { }
	public struct CSeqFileReader { }
	public struct CSeqFileWriter { }
	public struct CSuperResolution { }
	public struct CCudaCompute { }
	public struct CCudaDevice { }
	public struct ICudaDataImages { }
	public struct ICudaDataTextures { }
	public struct IIPCamera { }
	public struct CMetaData { }
	public struct CaptureGrayImageNative { }
	public struct CaptureGrayParametersNative { }
	public struct CudaComputeNative { }
	public struct CudaComputeParametersNative { }
	public struct CudaDeviceHandle { }
	public struct CudaDeviceParametersNative { }
	public struct MetricCalibrationNative { }
	public struct MetricCalibrationParametersNative { }
	public struct MlaCalibrationNative { }
	public struct MlaCalibrationParametersNative { }
	public static class EStatusMsgSrc { public enum ID { } }
	public static class EStatusMsg { public enum ID { } }

	public static unsafe class NativeRuntime
	{
		[StructLayout(LayoutKind.Sequential)]
		internal struct SImage { public int iWidth, iHeight; public uint uId; public double dTimestamp; }

		/// <summary>A native-side object: the pointer is a handle to the object the runtime keeps.</summary>
		public static T* Create<T>(object xObject) where T : unmanaged => (T*)GCHandle.ToIntPtr(GCHandle.Alloc(xObject));

		public static object Get(void* p) => GCHandle.FromIntPtr((IntPtr)p).Target;

		public static void Release(void* p) => GCHandle.FromIntPtr((IntPtr)p).Free();

		/// <summary>A gray image of the runtime, as a camera device delivers it: size, id and time in seconds, then a byte a pixel.
		/// The stand-in runtime keeps every image for its whole run.</summary>
		public static CRxImage* CreateImage(int iWidth, int iHeight, uint uId, double dTimestamp, byte[] abPixels)
		{
			SImage* p = (SImage*)Marshal.AllocHGlobal(sizeof(SImage) + abPixels.Length);
			*p = new SImage { iWidth = iWidth, iHeight = iHeight, uId = uId, dTimestamp = dTimestamp };
			Marshal.Copy(abPixels, 0, (IntPtr)(p + 1), abPixels.Length);
			return (CRxImage*)p;
		}
	}
}
