// Stand-in for the native light-field runtime (Jalrono::LFR): its opaque classes, and native-side objects kept behind handles.
using System;
using System.Diagnostics;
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

		static uint sm_uImageId;
		static readonly Stopwatch sm_xClock = Stopwatch.StartNew();

		/// <summary>A native-side object: the pointer is a handle to the object the runtime keeps.</summary>
		public static T* Create<T>(object xObject) where T : unmanaged => (T*)GCHandle.ToIntPtr(GCHandle.Alloc(xObject));

		public static object Get(void* p) => GCHandle.FromIntPtr((IntPtr)p).Target;

		public static void Release(void* p) => GCHandle.FromIntPtr((IntPtr)p).Free();

		/// <summary>Captures a gray image (zeroed pixels) with the next id and the runtime clock's time in seconds.</summary>
		public static CRxImage* CaptureImage(int iWidth, int iHeight)
		{
			int n = sizeof(SImage) + iWidth * iHeight;
			SImage* p = (SImage*)Marshal.AllocHGlobal(n);
			for (int i = 0; i < n; i++) ((byte*)p)[i] = 0;
			*p = new SImage { iWidth = iWidth, iHeight = iHeight, uId = ++sm_uImageId, dTimestamp = sm_xClock.Elapsed.TotalSeconds };
			return (CRxImage*)p;
		}

		public static void ReleaseImage(CRxImage* p) => Marshal.FreeHGlobal((IntPtr)p);
	}
}
