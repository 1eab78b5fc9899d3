using System;
using System.Runtime.InteropServices;
using Jalrono.NET;
using Jalrono.ApiLF;
using Jalrono.ApiLF.NET;
using System.Threading;

namespace Jalrono.Camera.NET
{
  public partial class Device : IDevice, IDisposable
  {
    public virtual event StatusMessageHandler StatusMessage;

    protected string m_sDriverName;

    protected Image m_Image;
    protected Property[] m_aProperty;
    
    protected Mutex m_Lock;

    /// <summary>
    /// This pointer is set from outside through SetNative; the class neither allocates it nor frees
    /// it in the code here.
    /// </summary>
    protected unsafe INativeDevice* m_pNativeDevice;

    protected Jalrono.NET.NativeDelegateHolder m_xNativeDelegate;

    /// <summary>
    /// Returns a pointer to the unmanaged version of this class.
    /// </summary>
    /// <returns></returns>
    public virtual unsafe INativeDevice* GetNative()
    {
      return m_pNativeDevice;
    }

    /// <summary>
    /// Sets the pointer to the unmanaged version of this class.
    /// </summary>
    /// <param name="pNativeDevice"></param>
    public virtual unsafe void SetNative(INativeDevice* pNativeDevice)
    {
      m_pNativeDevice = pNativeDevice;
    }

    /// <summary>
    /// Driver name.
    /// </summary>
    public virtual string DriverName
    {
      get { return m_sDriverName; }
      set { m_sDriverName = value; }
    }

    /// <summary>
    /// Handles native state change events.
    /// </summary>
    /// <param name="eSource"></param>
    /// <param name="eMsg"></param>
    /// <param name="pcSourceName"></param>
    /// <param name="pcMessage"></param>
    /// <param name="iValue"></param>
    /// <param name="pvContext"></param>
    protected unsafe void OnNativeStatusMessage(Jalrono.ApiLF.EStatusSource.ID eSource, Jalrono.ApiLF.EStatusMessage.ID eMsg, sbyte* pcSourceName, sbyte* pcMessage, Int32 iValue, void* pvContext)
    {
      // The native strings are copied into managed strings here, so the handlers never hold on to
      // the native buffers after the call returns.
      this.raise_StatusMessage(eSource, eMsg, new String(pcSourceName), new String(pcMessage), iValue);
    }


    /// <summary>
    /// Returns the extern limits for an parameter.
    /// </summary>
    /// <param name="eParameter"></param>
    /// <param name="iIMin"></param>
    /// <param name="iIMax"></param>
    /// <param name="iEMin"></param>
    /// <param name="iEMax"></param>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    protected bool MapGetRanges(EProperty eParameter, ref Int32 iIMin, ref Int32 iIMax, ref Int32 iEMin, ref Int32 iEMax)
    {
      // Here every property counts as unmapped, so both MapToExtern and MapToIntern return their
      // input unchanged.
      return false;
    }

    /// <summary>
    /// Converts an intern value to an extern one.
    /// </summary>
    /// <param name="eParameter"></param>
    /// <param name="fValue"></param>
    /// <returns></returns>
    protected Single MapToExtern(EProperty eParameter, Single fValue)
    {
      Int32 iIMin = 0;
      Int32 iIMax = 0;
      Int32 iEMin = 0;
      Int32 iEMax = 0;

      if(!MapGetRanges(eParameter, ref iIMin, ref iIMax, ref iEMin, ref iEMax)) {
        return fValue;
      }

      // Linear mapping, clamped to the extern range. With intern 0..200 and extern 0..100, an
      // input of 50 gives 50 / (200/100) + 0 = 25. If the intern range is equal to the extern
      // range the divisor is 1 and the value stays the same.
      return Jalrono.NET.Math.Clamp((fValue - iIMin) / ((Single)(iIMax - iIMin) / (Single)(iEMax - iEMin)) + iEMin, (Single)iEMin, (Single)iEMax);
    }

    /// <summary>
    /// Converts an intern value to an extern one.
    /// </summary>
    /// <param name="eParameter"></param>
    /// <param name="iValue"></param>
    /// <returns></returns>
    protected Int32 MapToExtern(EProperty eParameter, Int32 iValue)
    {
      return iValue;
    }

    /// <summary>
    /// Convers an extern value to an intern one.
    /// </summary>
    /// <param name="eParameter"></param>
    /// <param name="fValue"></param>
    /// <returns></returns>
    protected Single MapToIntern(EProperty eParameter, Single fValue)
    {
      Int32 iIMin = 0;
      Int32 iIMax = 0;
      Int32 iEMin = 0;
      Int32 iEMax = 0;

      if(!MapGetRanges(eParameter, ref iIMin, ref iIMax, ref iEMin, ref iEMax)) {
        return fValue;
      }

      // This is the inverse of MapToExtern. With the same ranges, 25 gives 200/100 * 25 + 0 = 50,
      // clamped to 0..200.
      return Jalrono.NET.Math.Clamp((Single)(iIMax - iIMin) / (Single)(iEMax - iEMin) * (fValue - iEMin) + iIMin, (Single)iIMin, (Single)iIMax);
    }

    /// <summary>
    /// Convers an extern value to an intern one.
    /// </summary>
    /// <param name="eParameter"></param>
    /// <param name="iValue"></param>
    /// <returns></returns>
    protected Int32 MapToIntern(EProperty eParameter, Int32 iValue)
    {
      return iValue;
    }

    /// <summary>
    /// Lock.
    /// </summary>
    protected void Lock()
    {
      if(m_Lock == null) {
        throw new CameraException("Error locking device: Lock is null.");
      }

      // Timeout of five seconds
      if(!m_Lock.WaitOne(5000, false)) {
        throw new CameraException("Error locking device: Timeout while waiting for lock.");
      }
    }

    /// <summary>
    /// Unlock.
    /// </summary>
    protected void Unlock()
    {
      if(m_Lock == null) {
        throw new CameraException("Error unlocking device: Lock is null.");
      }

      m_Lock.ReleaseMutex();
    }

    /// <summary>
    /// Unlocks and throws an exception.
    /// </summary>
    /// <param name="sException"></param>
    protected void UnlockThrow(string sException)
    {
      if(m_Lock == null) {
        throw new CameraException("Error unlocking device: Lock is null.");
      }

      // The lock is released before the exception is thrown, so the caller must not call Unlock
      // again for this Lock.
      m_Lock.ReleaseMutex();
      throw new CameraException(sException);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fDisposing)
    {
      if(fDisposing) {
        // Release runs only on an explicit Dispose; no finalizer is shown here, so nothing calls
        // this with false.
        Release();
      }
    }

    /// <summary>
    /// Disposes the object.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

namespace Jalrono.NET
{
  /// <summary>
  /// Implements the calling of a managed delegate from native code wrapped in an unmanaged class.
  /// </summary>
  public partial class NativeDelegateHolder : IDisposable
  {
    public NativeDelegateHolder(Jalrono.ApiLF.NET.NativeStatusMessageHandler xDel)
    {
      Delegate = xDel;
    }

    ~NativeDelegateHolder()
    {
      if (m_hDelegate.IsAllocated)
      {
        m_hDelegate.Free();
      }
    }

    public Jalrono.ApiLF.NET.NativeStatusMessageHandler Delegate
    {
      get
      {
        return m_xDelegate;
      }
      set
      {
        m_xDelegate = value;
        // The GCHandle keeps the delegate alive while native code holds a pointer to it. Each set
        // allocates a new handle without freeing the previous one.
        m_hDelegate = GCHandle.Alloc(m_xDelegate);
      }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fDisposing)
    {
      if( fDisposing )
      {
        if( m_hDelegate.IsAllocated )
        {
          m_hDelegate.Free();
        }
      }
      else
      {
        // The finalizer frees the handle too, which covers holders that were never disposed.
        if( m_hDelegate.IsAllocated )
        {
          m_hDelegate.Free();
        }
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private GCHandle m_hDelegate;
  }
}
