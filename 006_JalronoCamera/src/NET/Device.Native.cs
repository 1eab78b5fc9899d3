/*
 * Wraps a native camera device pointer. The lifecycle, capture and frame calls go through Call,
 * which runs the native function under the device mutex and turns any warning other than NONE into
 * a typed exception carrying the given message. Native throws DeviceInvalidException once the
 * pointer is null, as it is after Release. Properties are looked up in the list that Initialize
 * reads, so before Initialize or after Release property access throws PropertyNotFound. Values are
 * converted through MapToIntern and MapToExtern. Native status messages reach
 * OnNativeStatusMessage through a held delegate and are raised again as StatusMessage.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Jalrono.NET;
using Jalrono.ApiLF.NET;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Camera.NET
{
  public partial class Device
  {
    public unsafe Device(INativeDevice* pNativeDevice)
    {
      m_Lock = new Mutex();
      m_Image = new Image();
      m_pNativeDevice = pNativeDevice;
      // The delegate holder lives as long as the device and is disposed in Release.
      m_xNativeDelegate = new NativeDelegateHolder(OnNativeStatusMessage);
      // A null pointer is accepted: no callback is registered, and any later use of Native throws.
      if (pNativeDevice != null)
        NativeDevice.From(pNativeDevice).SetStatusCallback(m_xNativeDelegate.Delegate);
    }

    protected unsafe NativeDevice Native
    {
      get
      {
        if (m_pNativeDevice == null)
          throw new DeviceInvalidException();
        return NativeDevice.From(m_pNativeDevice);
      }
    }

    protected void raise_StatusMessage(Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg, string sSourceName, string sMessage, Int32 iValue)
    {
      // Copying the event to a local keeps a handler that unsubscribes between the check and the
      // call from causing a null call.
      StatusMessageHandler xHandler = StatusMessage;
      if (xHandler != null)
        xHandler((EStatusSource)eSource, (EStatusMessage)eMsg, sSourceName, sMessage, iValue);
    }

    /// <summary>
    /// Runs one native call under the device lock and turns its warning code into the matching exception.
    /// </summary>
    protected void Call(Func<EWarning> xCall, string sError)
    {
      EWarning eResult;
      Lock();
      // The finally releases the lock even when the native call throws; the warning is mapped
      // after the lock is freed.
      try { eResult = xCall(); } finally { Unlock(); }
      switch (eResult)
      {
        case EWarning.NONE: return;
        case EWarning.CAMERA_CAPTURE_NOIMAGE: throw new CameraCaptureNoImageException(sError);
        case EWarning.CAMERA_CAPTURE_STOPPED: throw new CameraCaptureStoppedException(sError);
        case EWarning.CAMERA_TYPE_MISMATCH: throw new CameraTypeMismatchException(sError);
        // Any other warning becomes a plain CameraException.
        default: throw new CameraException(sError);
      }
    }

    public virtual void Initialize(int iCamID, [MarshalAs(UnmanagedType.U1)] bool bUseBufferLoop)
    {
      Call(() => Native.Initialize(iCamID, bUseBufferLoop), "Error initializing device " + iCamID + ".");
      // The property list is read only after Initialize succeeds; on a warning Call throws first.
      m_aProperty = Native.Properties;
    }

    public virtual unsafe void Release()
    {
      if (m_pNativeDevice != null)
        Call(() => Native.Release(), "Error releasing device.");
      m_pNativeDevice = null;
      m_aProperty = null;
      m_xNativeDelegate.Dispose();
    }

    public virtual void Open() { Call(() => Native.Open(), "Error opening device."); }
    public virtual void Close() { Call(() => Native.Close(), "Error closing device."); }
    public virtual void StartCapture() { Call(() => Native.StartCapture(), "Error starting capture."); }
    public virtual void StopCapture() { Call(() => Native.StopCapture(), "Error stopping capture."); }
    public virtual void SuspendCapture([MarshalAs(UnmanagedType.U1)] bool bSuspend) { Call(() => Native.SuspendCapture(bSuspend), "Error suspending capture."); }
    public virtual void Trigger() { Call(() => Native.Trigger(), "Error triggering device."); }

    public virtual void WaitForFrame(int iTimeout)
    {
      if (!Native.WaitForFrame(iTimeout))
        throw new DeviceTimeoutException();
    }

    public virtual void GetFrame(IImage imgCap, ref double dTimestamp, ref uint uFrameID)
    {
      double dTime = 0;
      uint uID = 0;
      // Lambdas cannot capture ref parameters, so locals are filled and copied out afterwards.
      Call(() => Native.GetFrame(imgCap, ref dTime, ref uID), "Error getting frame.");
      dTimestamp = dTime;
      uFrameID = uID;
    }

    /// <summary>
    /// Captures a single frame: trigger, wait for it and fetch it.
    /// </summary>
    public virtual void DoCapture(IImage imgCap, ref double dTimestamp, ref uint uFrameID)
    {
      Trigger();
      // With a fixed timeout of 5000, a missed frame throws DeviceTimeoutException before GetFrame
      // runs.
      WaitForFrame(5000);
      GetFrame(imgCap, ref dTimestamp, ref uFrameID);
    }

    public virtual void GetImagePrototype(ref Image imgProt)
    {
      Call(() => Native.GetImagePrototype(m_Image), "Error getting image prototype.");
      // The caller receives the same m_Image object, refilled by every call.
      imgProt = m_Image;
    }

    public virtual string InternalSerial
    {
      get
      {
        string sSerial = null;
        GetProperty(EProperty.InternalSerialNr, ref sSerial);
        return sSerial;
      }
    }

    public virtual bool Active
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return Native.Active; }
    }

    protected Property FindProperty(EProperty eParameter)
    {
      // Properties are matched on the enum member's name. An unavailable property counts as
      // missing.
      Property xProp = m_aProperty == null ? null : Array.Find(m_aProperty, p => p.Name == eParameter.ToString());
      if (xProp == null || !xProp.Available)
        throw new PropertyNotFound();
      return xProp;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool IsPropertyAvailable(EProperty eParameter)
    {
      // Same lookup as FindProperty, but returns false instead of throwing.
      return m_aProperty != null && Array.Exists(m_aProperty, p => p.Name == eParameter.ToString() && p.Available);
    }

    public virtual void SetProperty(EProperty eParameter, float fValue) { FindProperty(eParameter).Value = MapToIntern(eParameter, fValue); }
    public virtual void SetProperty(EProperty eParameter, int iValue) { FindProperty(eParameter).Value = MapToIntern(eParameter, iValue); }
    /// <summary>
    /// The string is the property's ToString, with no mapping.
    /// </summary>
    public virtual void GetProperty(EProperty eParameter, ref string sValue) { sValue = FindProperty(eParameter).ToString(); }
    public virtual void GetProperty(EProperty eParameter, ref float fValue) { fValue = MapToExtern(eParameter, Convert.ToSingle(FindProperty(eParameter).Value)); }
    public virtual void GetProperty(EProperty eParameter, ref int iValue) { iValue = MapToExtern(eParameter, Convert.ToInt32(FindProperty(eParameter).Value)); }

    public virtual void GetPropertyRange(EProperty eParameter, ref int[] aiValues)
    {
      // The cast throws InvalidCastException when the property's constraint is not an int value
      // list.
      aiValues = ((Jalrono.NET.Constraint.ValueList<int>)FindProperty(eParameter).ValueConstraint).GetValueList();
    }

    public virtual void GetPropertyRange(EProperty eParameter, ref float fMin, ref float fMax)
    {
      ((Jalrono.NET.Constraint.Range<float>)FindProperty(eParameter).ValueConstraint).GetRange(ref fMin, ref fMax);
      // Both bounds are mapped to external units the same way single values are.
      fMin = MapToExtern(eParameter, fMin);
      fMax = MapToExtern(eParameter, fMax);
    }

    public virtual void GetPropertyRange(EProperty eParameter, ref int iMin, ref int iMax)
    {
      ((Jalrono.NET.Constraint.Range<int>)FindProperty(eParameter).ValueConstraint).GetRange(ref iMin, ref iMax);
      iMin = MapToExtern(eParameter, iMin);
      iMax = MapToExtern(eParameter, iMax);
    }
  }
}

namespace Jalrono.NET
{
  public partial class NativeDelegateHolder
  {
    private Jalrono.ApiLF.NET.NativeStatusMessageHandler m_xDelegate;
  }
}
