using System;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;
using coord_t = System.Double;

using c_bool = System.Boolean;
using c_char = System.Byte;
using c_float = System.Single;
using c_double = System.Double;
using c_int32_t = System.Int32;
using c_uint8_t = System.Byte;
using c_uint16_t = System.UInt16;
using c_uint32_t = System.UInt32;
using c_uint64_t = System.UInt64;

namespace Jalrono.Net.FileIO
{
  /// <summary>
  /// Owns a native CTrixWriter allocated in native memory. Call Dispose to free it, otherwise the
  /// finalizer frees it on the finalizer thread.
  /// </summary>
  public class TrixWriter : System.IDisposable
  {    
    public TrixWriter()
    {
      unsafe
      {
        // Allocates 8 bytes of raw native memory for the object, then constructs it in place with
        // create. The buffer is freed if construction throws.
        Jalrono.FileIO.CTrixWriter* pxWriter = ((Jalrono.FileIO.CTrixWriter*)NativeMethods.@new(8));
        try
        {
          if (pxWriter != null)
          {
            // If allocation returned null, the pointer field stays null and _Destroy later does
            // nothing.
            m_pxCTrixWriter = Jalrono.FileIO.CTrixWriter.create(pxWriter);
          }
        }
        catch
        {
          NativeMethods.delete(pxWriter);
          throw;
        }
      }
      m_nFrameCount = 0;
      m_sFilename = "";
    }


    private void _Destroy()
    {
      unsafe
      {
        // Clearing the field after freeing makes repeated Dispose or finalizer calls do nothing.
        Jalrono.FileIO.CTrixWriter* pxWriter = m_pxCTrixWriter;
        if (pxWriter != null)
        {
          // Destroy runs before delete: the native object is torn down, then its memory is
          // released.
          Jalrono.FileIO.CTrixWriter.destroy(pxWriter);
          NativeMethods.delete(pxWriter);
        }
        m_pxCTrixWriter = null;
      }
    }

    ~TrixWriter()
    {
      _Destroy();
    }



    /// <summary>
    /// Returns the number of frames which are already written to the file.
    /// </summary>
    public UInt64 FrameCount
    {
      get { return m_nFrameCount; }
    }

    /// <summary>
    /// Passes the native pointer without a null check, so it must not be called after Dispose.
    /// </summary>
    public UInt64 GetApproximatedFileSize()
    {
      unsafe
      {
        Jalrono.FileIO.CTrixWriter* pxTrixWriter = m_pxCTrixWriter;
        return Jalrono.FileIO.CTrixWriter.getApproximatedFileSize(pxTrixWriter);
      }
    }


    #region Private members
    UInt64 m_nFrameCount;
    string m_sFilename;
    #endregion

    #region Dispose-Pattern
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool bDisposing)
    {
      // Both paths do the same native cleanup, because only unmanaged memory is held.
      if (bDisposing == true)
      {
        _Destroy();
        return;
      }

      _Destroy();
    }
    #endregion


    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    private unsafe Jalrono.FileIO.CTrixWriter* m_pxCTrixWriter;
  }

  /// <summary>
  /// Handles Trix file reading
  /// </summary>
  public class TrixReader : System.IDisposable
  {    
    /// <summary>
    /// Same native allocation and ownership pattern as TrixWriter.
    /// </summary>
    public TrixReader()
    {
      unsafe
      {
        Jalrono.FileIO.CTrixReader* pxReader = ((Jalrono.FileIO.CTrixReader*)NativeMethods.@new(8));
        try
        {
          if (pxReader != null)
          {
            m_pxCTrixReader = Jalrono.FileIO.CTrixReader.create(pxReader);
          }
        }
        catch
        {
          NativeMethods.delete(pxReader);
          throw;
        }
      }

    }


    #region Private members
    private void _Destroy()
    {
      unsafe
      {
        Jalrono.FileIO.CTrixReader* pxReader = m_pxCTrixReader;
        if (pxReader != null)
        {
          Jalrono.FileIO.CTrixReader.destroy(pxReader);
          NativeMethods.delete(pxReader);
        }
        m_pxCTrixReader = null;
      }
    }

    ~TrixReader()
    {
      _Destroy();
    }

    #endregion

    /// <summary>
    /// Reads a certain frame given by the frame index.
    /// NOTE: It is your duty to create the given Image objects since the trix reader does not know their dimension before reading the file!
    /// To get the image dimensions you can read the Rx.Trialog XML files which the trix reader is checking already. If they are there you can read them
    /// outside of this class and initialize the color image and the depth image accordingly, e.g. enable auto flip and to mask (see documentation of these
    /// API classes.
    /// </summary>
    public void ReadFrame(out Image xFocusImg, out Image xDepthImg, UInt64 nFrameIdx)
    {
      unsafe
      {
        try
        {
          // Fresh Image objects are created here, and the native reader writes frame data into
          // their native handles.
          xFocusImg = new Image();
          Image xDepthImgLocal = new Image();
          xDepthImg = xDepthImgLocal;
          //Here we have initialized the native image objects to which we will write the color and depth frame.
          Jalrono.FileIO.CTrixReader.readFrame(m_pxCTrixReader, (Jalrono.Interop.Runtime28.IImage*)xFocusImg.GetNative(), (Jalrono.Interop.Runtime28.IImage*)xDepthImgLocal.GetNative(), null, nFrameIdx);
        }
        catch (System.Exception xEx)
        {
          object[] axExceptionGUIDs = new object[] { };
          // Any failure, including one from the native read, is wrapped into an RxException with
          // the original as inner exception.
          throw RxException.Create("Error reading trix frame", "x:\\rxsw_pkg_rxlive.4.0\\rxmod\\rxruntime.4.0\\source\\rx.corenet\\Rx.Net.FileIO.Trix.h", "Rx::Net::FileIO::TrixReader::ReadFrame", 249, xEx, axExceptionGUIDs);
        }
      }
    }

    #region Dispose-Pattern
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool bDisposing)
    {
      if (bDisposing == true)
      {
        _Destroy();
        return;
      }

      _Destroy();
    }
    #endregion
    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    private unsafe Jalrono.FileIO.CTrixReader* m_pxCTrixReader;
  };
}
