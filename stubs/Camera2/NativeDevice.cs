// Stand-in for the native v2 camera device behind the opaque INativeDevice* (a GCHandle): simulated camera, camera-link camera or frame grabber.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Jalrono.ApiLF.NET;
using Jalrono.Camera.NET;
using Jalrono.InteropNet.Runtime28;
using Jalrono.NET;

namespace Jalrono.Camera
{
	public unsafe class NativeDevice
	{
		private GCHandle m_hSelf;
		private NativeStatusMessageHandler m_xStatus;
		private readonly EConnectorType m_eType;
		private readonly bool m_bGrabber;
		private readonly string m_sModel;
		private readonly Queue<byte[]> m_qFrames = new Queue<byte[]>();
		private bool m_bOpen, m_bCapturing, m_bSuspended;
		private uint m_uFrameID;
		private NativeDevice m_xLink;
		public Property[] Properties;

		public NativeDevice(string sModel, EConnectorType eType, bool bGrabber)
		{
			m_sModel = sModel; m_eType = eType; m_bGrabber = bGrabber;
			m_hSelf = GCHandle.Alloc(this);
		}

		public INativeDevice* Handle { get { return (INativeDevice*)GCHandle.ToIntPtr(m_hSelf); } }
		public static NativeDevice From(INativeDevice* p) { return (NativeDevice)GCHandle.FromIntPtr((IntPtr)p).Target; }
		public void SetStatusCallback(NativeStatusMessageHandler xStatus) { m_xStatus = xStatus; }
		public bool Active { get { return Properties != null; } }

		private void Status(EStatusMessage eMsg, string sMessage)
		{
			IntPtr pcName = Marshal.StringToHGlobalAnsi(m_sModel), pcMsg = Marshal.StringToHGlobalAnsi(sMessage);
			if (m_xStatus != null)
				m_xStatus((Jalrono.ApiLF.EStatusSource.ID)(m_bGrabber ? EStatusSource.CameraDriver : EStatusSource.Camera), (Jalrono.ApiLF.EStatusMessage.ID)eMsg, (sbyte*)pcName, (sbyte*)pcMsg, 0, null);
			Marshal.FreeHGlobal(pcName); Marshal.FreeHGlobal(pcMsg);
		}

		private Property Prop(EProperty e, bool bReadOnly, object oValue, Jalrono.NET.Constraint.Any xConstraint = null)
		{
			Property xProp = new Property(e.ToString(), bReadOnly, true);
			xProp.Init(oValue);
			if (xConstraint != null) xProp.ValueConstraint = xConstraint;
			return xProp;
		}

		private Property Find(EProperty e) { return Array.Find(Properties, p => p.Name == e.ToString()); }

		public EWarning Initialize(int iCamID, bool bUseBufferLoop)
		{
			var xExposure = new Jalrono.NET.Constraint.Range<float>(); xExposure.SetRange(0.02f, 1000f);
			var xGain = new Jalrono.NET.Constraint.Range<float>(); xGain.SetRange(0f, 24f);
			var lProps = new List<Property> {
				Prop(EProperty.InternalModelName, true, m_sModel), Prop(EProperty.InternalSerialNr, true, m_sModel + "-" + (iCamID + 1).ToString("000")),
				Prop(EProperty.IsOpen, true, 0), Prop(EProperty.IsCapturing, true, 0), Prop(EProperty.GrabberBoardID, true, iCamID) };
			if (!m_bGrabber)
				lProps.AddRange(new[] { Prop(EProperty.Exposure, false, 10f, xExposure), Prop(EProperty.Gain, false, 0f, xGain), Prop(EProperty.Width, true, 64), Prop(EProperty.Height, true, 48) });
			Properties = lProps.ToArray();
			if (m_eType != EConnectorType.CamLink && !m_bGrabber) Find(EProperty.GrabberBoardID).Available = false;
			Status(EStatusMessage.Info, "Initialized as device " + iCamID);
			return EWarning.NONE;
		}

		public EWarning Release() { Close(); Properties = null; if (m_hSelf.IsAllocated) m_hSelf.Free(); return EWarning.NONE; }

		public EWarning Open()
		{
			if (m_eType == EConnectorType.CamLink && m_xLink == null) return EWarning.GENERAL;
			m_bOpen = true; Find(EProperty.IsOpen).Init(1);
			Status(EStatusMessage.Info, "Opened");
			return EWarning.NONE;
		}

		public EWarning Close() { StopCapture(); m_bOpen = false; if (Properties != null) Find(EProperty.IsOpen).Init(0); return EWarning.NONE; }

		public EWarning StartCapture() { if (!m_bOpen || m_bGrabber) return EWarning.GENERAL; m_bCapturing = true; m_bSuspended = false; Find(EProperty.IsCapturing).Init(1); return EWarning.NONE; }

		public EWarning StopCapture()
		{
			lock (m_qFrames) { m_bCapturing = false; m_qFrames.Clear(); }
			if (Properties != null) Find(EProperty.IsCapturing).Init(0);
			return EWarning.NONE;
		}

		public EWarning SuspendCapture(bool bSuspend) { m_bSuspended = bSuspend; return m_bCapturing ? EWarning.NONE : EWarning.CAMERA_CAPTURE_STOPPED; }

		// A software trigger exposes one frame: a test pattern scaled by exposure (ms) and gain (dB), saturating at 255.
		public EWarning Trigger()
		{
			if (!m_bCapturing) return EWarning.CAMERA_CAPTURE_STOPPED;
			if (m_bSuspended) return EWarning.NONE;
			int iW = (int)Find(EProperty.Width).Value, iH = (int)Find(EProperty.Height).Value;
			double dScale = (float)Find(EProperty.Exposure).Value / 10.0 * System.Math.Pow(10, (float)Find(EProperty.Gain).Value / 20);
			byte[] abyFrame = new byte[iW * iH];
			for (int i = 0; i < abyFrame.Length; i++)
				abyFrame[i] = (byte)System.Math.Min(255, ((i % iW + i / iW + m_qFrames.Count) & 0x7F) * dScale);
			lock (m_qFrames) { m_qFrames.Enqueue(abyFrame); Monitor.PulseAll(m_qFrames); }
			return EWarning.NONE;
		}

		public bool WaitForFrame(int iTimeout)
		{
			lock (m_qFrames) return m_qFrames.Count > 0 || (Monitor.Wait(m_qFrames, iTimeout) && m_qFrames.Count > 0);
		}

		public EWarning GetFrame(IImage imgCap, ref double dTimestamp, ref uint uFrameID)
		{
			byte[] abyFrame;
			lock (m_qFrames)
			{
				if (!m_bCapturing) return EWarning.CAMERA_CAPTURE_STOPPED;
				if (m_qFrames.Count == 0) return EWarning.CAMERA_CAPTURE_NOIMAGE;
				abyFrame = m_qFrames.Dequeue();
			}
			GetImagePrototype(imgCap);
			Marshal.Copy(abyFrame, 0, (IntPtr)imgCap.GetDataPtr(), abyFrame.Length);
			dTimestamp = (DateTime.UtcNow - DateTime.Today).TotalMilliseconds;
			uFrameID = ++m_uFrameID;
			return EWarning.NONE;
		}

		public EWarning GetImagePrototype(IImage img)
		{
			if (m_bGrabber) return EWarning.GENERAL;
			int iW = (int)Find(EProperty.Width).Value, iH = (int)Find(EProperty.Height).Value;
			if (img.Width != iW || img.Height != iH || img.PixelType != EPixelType.Lum) img.Create(iW, iH, EPixelType.Lum, EDataType.UByte);
			return EWarning.NONE;
		}

		// Camera-link wiring: the grabber learns its camera, the camera its grabber.
		public void SetCameraInfo(string sConnector, string sCameraModel, string sDriverType) { Status(EStatusMessage.Info, "Camera " + sCameraModel + " (" + sDriverType + ") on connector " + sConnector); }
		public void SetLink(NativeDevice xLink) { m_xLink = xLink; }
	}
}
