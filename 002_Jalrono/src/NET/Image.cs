/*
 * Holds an image in unmanaged memory described by an ImageFormat, and converts between this
 * library's pixel and data type enums, System.Drawing bitmaps and WPF pixel formats. Create checks
 * the size, derives bytes per pixel and allocates height × width × bytes per pixel with
 * AllocHGlobal. Destroy frees that block and zeroes the format, and both Dispose and a repeated
 * Create go through it. A pointer from GetDataPtr holds only until the image's buffer is freed
 * that way.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.NET
{
/// <summary>
/// Thrown by Conv's pixel-format conversions when a format has no mapping.
/// </summary>
[Serializable]
public class ConvertException : Exception
{
  public ConvertException() : base()
  {
  }

  public ConvertException(String Message) : base(Message)
  {
  }

  public ConvertException(String Message, Exception InnerException) : base(Message, InnerException)
  {
  }

  protected ConvertException(System.Runtime.Serialization.SerializationInfo Info, ValueType Context) : base()
  {
  }
}


/// <summary>
/// Pair of enum values filled in by Conv.ToPixelFormat; inside this namespace the WPF type of the
/// same name is written fully qualified.
/// </summary>
public class PixelFormat
{
  public EPixelType   ePixelType;
  public EDataType    eDataType;

  public PixelFormat()
  {
  }
}


public class ImageFormat
{
  public Int32        iWidth;
  public Int32        iHeight;
  public EPixelType   ePixelType;
  public EDataType    eDataType;

  public ImageFormat(Int32 iW, Int32 iH, EPixelType eIT, EDataType eDT)
  {
    iWidth    = iW;
    iHeight   = iH;
    ePixelType   = eIT;
    eDataType = eDT;
  }

  public ImageFormat(ImageFormat xFormat)
  {
    iWidth    = xFormat.iWidth;
    iHeight   = xFormat.iHeight;
    ePixelType   = xFormat.ePixelType;
    eDataType = xFormat.eDataType;
  }

  public ImageFormat()
  {
    iWidth    = 0;
    iHeight   = 0;
    ePixelType   = 0;
    eDataType = 0;
  }

  /// <summary>
  /// Multiplies components per pixel by bytes per component: RGBA with UShort gives 4 × 2 = 8, and
  /// each Bayer type counts as one component. A type not listed leaves its factor at 0, so the
  /// result is 0, which Create treats as failure.
  /// </summary>
  public Int32 GetBytesPerPixel()
  {
    Int32 iComp = 0, iSize = 0;
    switch (ePixelType)
    {
      case EPixelType.Lum: case EPixelType.BayerRG: case EPixelType.BayerBG: case EPixelType.BayerGR: case EPixelType.BayerGB: iComp = 1; break;
      case EPixelType.LumA: iComp = 2; break;
      case EPixelType.RGB: case EPixelType.BGR: iComp = 3; break;
      case EPixelType.RGBA: case EPixelType.BGRA: iComp = 4; break;
    }
    switch (eDataType)
    {
      case EDataType.Byte: case EDataType.UByte: iSize = 1; break;
      case EDataType.Short: case EDataType.UShort: iSize = 2; break;
      case EDataType.Int: case EDataType.UInt: case EDataType.Float: iSize = 4; break;
      case EDataType.Double: iSize = 8; break;
    }
    return iComp * iSize;
  }

  /// <summary>
  /// Overload rather than override of Object.Equals; throws NullReferenceException when xFormat is
  /// null.
  /// </summary>
  public Boolean Equals(ImageFormat xFormat)
  {
    return
      iWidth    == xFormat.iWidth     &&
      iHeight   == xFormat.iHeight    &&
      ePixelType   == xFormat.ePixelType    &&
      eDataType == xFormat.eDataType;
  }
}


/// <summary>
/// Owns one unmanaged block; ToImage writes its rows back to back, each Width × bytes per pixel
/// long, with no padding between them.
/// </summary>
public class Image : IImage, IDisposable
{
  private ImageFormat   m_xFormat;
  /// <summary>
  /// Null when no buffer is held; set only by Create and cleared by Destroy.
  /// </summary>
  private unsafe void*       m_pvData;

  //***** Public ******************************************************************************************************

  public unsafe Image()
  {
    m_xFormat = new ImageFormat(0, 0, 0, 0);
    m_pvData = null;
  }

  private void Release()
  {
      Destroy();
  }
  
  /// <summary>
  /// Returns false without touching the current buffer when width or height is not positive; past
  /// that check the old buffer is freed first, so an unknown type leaves the image empty.
  /// AllocHGlobal does not clear the new memory.
  /// </summary>
  public unsafe Boolean Create(ImageFormat xFormat)
  {
    if (xFormat.iWidth <= 0 || xFormat.iHeight <= 0) return false;

    Destroy();

    m_xFormat = new ImageFormat(xFormat);
    Int32 iBytesPPixel = m_xFormat.GetBytesPerPixel();
    // For 640 × 480 BGRA UByte this is 4, giving 1228800 bytes; an unlisted type gives 0 and the
    // format is zeroed again before failing.
    if (iBytesPPixel <= 0)
    {
        m_xFormat.iWidth = 0;
        m_xFormat.iHeight = 0;
        m_xFormat.ePixelType = 0;
        m_xFormat.eDataType = 0;
        return false;
    }

    // The product is computed in Int64, so large images keep their full size. For
    // example, 40000 × 40000 × 4 does not wrap.
    m_pvData = Marshal.AllocHGlobal(new IntPtr((long)m_xFormat.iHeight * m_xFormat.iWidth * iBytesPPixel)).ToPointer();
    return true;
  }

  public virtual Boolean Create(Int32 iWidth, Int32 iHeight, EPixelType eImgType, EDataType eDataType)
  {
    return Create(new ImageFormat(iWidth, iHeight, eImgType, eDataType));
  }

  /// <summary>
  /// Can be called repeatedly: with no buffer it only resets the format to zeros. Always returns
  /// true.
  /// </summary>
  public virtual unsafe Boolean Destroy()
  {
    if (m_pvData != null)
      Marshal.FreeHGlobal(new IntPtr(m_pvData));

    m_xFormat.iWidth = 0;
    m_xFormat.iHeight = 0;
    m_xFormat.ePixelType = 0;
    m_xFormat.eDataType = 0;
    m_pvData = null;

    return true;
  }

  public virtual Int32 GetBytesPerPixel()
  {
    return(m_xFormat.GetBytesPerPixel());
  }

  public virtual unsafe void* GetDataPtr()
  {
    return(m_pvData);
  }

  public virtual unsafe Boolean IsValid
  {
    get
    {
        bool result = (bool)(m_pvData != null);
        return result;
    }
  }

  public virtual Int32 Width
  {
    get { return(m_xFormat.iWidth); }
  }

  public virtual Int32 Height
  {
    get { return(m_xFormat.iHeight); }
  }

  public virtual EPixelType PixelType
  {
    get { return m_xFormat.ePixelType; }
  }

  public virtual EDataType DataType
  {
    get { return m_xFormat.eDataType; }
  }

  /// <summary>
  /// Returns the image's own format object, not a copy, so changing its fields changes what Width,
  /// Height and GetBytesPerPixel report without reallocating.
  /// </summary>
  public ImageFormat Format
  {
    get { return m_xFormat; }
  }

  protected virtual void Dispose(Boolean t)
  {
    if (t)
    {
        Destroy();
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}


public partial class Conv
{

        public static unsafe String ToString(CRxString* sxString)
        {
            return new string(nativeimage_cpp.Cstr(sxString));
        }

        public static unsafe String ToString(SByte * pcString)
        {
            return new string(pcString);
        }

  /// <summary>
  /// Copies the image into a new Bitmap so the Bitmap overload can lock its bits.
  /// </summary>
  public static Image ToImage(System.Drawing.Image img)
  {
    return ToImage(new System.Drawing.Bitmap(img));
  }
  /// <summary>
  /// Locks the bitmap as 32 bpp ARGB, whose bytes lie in memory as B, G, R, A, matching the BGRA
  /// byte image. Source rows are Stride bytes apart while destination rows are packed, so a
  /// 100-pixel-wide bitmap copies 400 bytes per row.
  /// </summary>
  public static unsafe Image ToImage(System.Drawing.Bitmap bmp)
  {
    Image xImg = new Image();
    xImg.Create(bmp.Width, bmp.Height, EPixelType.BGRA, EDataType.UByte);
    System.Drawing.Imaging.BitmapData xData = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    for (Int32 y = 0; y < bmp.Height; y++)
      Buffer.MemoryCopy((byte*)xData.Scan0 + y * xData.Stride, (byte*)xImg.GetDataPtr() + y * bmp.Width * 4, bmp.Width * 4, bmp.Width * 4);
    bmp.UnlockBits(xData);
    return xImg;
  }
  /// <summary>
  /// Bgr32 becomes BGRA because its pixels take four bytes, and both Rgba128Float and Rgb128Float
  /// become Float RGBA, so converting back gives Bgra32 and Rgb128Float for these.
  /// </summary>
  public static PixelFormat ToPixelFormat(System.Windows.Media.PixelFormat SFormat)
  {
    PixelFormat xFormat = new PixelFormat();

    if (xFormat == null)
      throw new ConvertException("Error creating new Jalrono::NET::PixelFormat.");

              // test all pixelformats
    if (SFormat.Equals(PixelFormats.Gray8))
    {
       xFormat.eDataType = EDataType.UByte;
       xFormat.ePixelType = EPixelType.Lum;
    }
    else if (SFormat.Equals(PixelFormats.Gray16))
    {
       xFormat.eDataType = EDataType.UShort;
       xFormat.ePixelType = EPixelType.Lum;
    }
    else if (SFormat.Equals(PixelFormats.Gray32Float))
    {
       xFormat.eDataType = EDataType.Float;
       xFormat.ePixelType = EPixelType.Lum;
    }
    else if (SFormat.Equals(PixelFormats.Bgr24))
    {
       xFormat.eDataType = EDataType.UByte;
       xFormat.ePixelType = EPixelType.BGR;
    }
    else if (SFormat.Equals(PixelFormats.Bgr32))
    {
       xFormat.eDataType = EDataType.UByte;
       xFormat.ePixelType = EPixelType.BGRA;
    }
    else if (SFormat.Equals(PixelFormats.Bgra32))
    {
       xFormat.eDataType = EDataType.UByte;
       xFormat.ePixelType = EPixelType.BGRA;
    }
    else if (SFormat.Equals(PixelFormats.Rgb24))
    {
       xFormat.eDataType = EDataType.UByte;
       xFormat.ePixelType = EPixelType.RGB;
    }
    else if (SFormat.Equals(PixelFormats.Rgb48))
    {
       xFormat.eDataType = EDataType.UShort;
       xFormat.ePixelType = EPixelType.RGB;
    }
    else if (SFormat.Equals(PixelFormats.Rgba64))
    {
       xFormat.eDataType = EDataType.UShort;
       xFormat.ePixelType = EPixelType.RGBA;
    }
    else if (SFormat.Equals(PixelFormats.Rgba128Float))
    {
       xFormat.eDataType = EDataType.Float;
       xFormat.ePixelType = EPixelType.RGBA;
    }
    else if (SFormat.Equals(PixelFormats.Rgb128Float))
    {
       xFormat.eDataType = EDataType.Float;
       xFormat.ePixelType = EPixelType.RGBA;
    }
    else
        throw new ConvertException("Unsupported PixelFormat (" + Convert.ToString(SFormat) + ")");

    return( xFormat);
  }


  /// <summary>
  /// Picks by data type, then by pixel type; any pair without a case, such as UByte RGBA or any
  /// Bayer type, breaks out to the throw.
  /// </summary>
  public static System.Windows.Media.PixelFormat ToPixelFormat(EPixelType ePixelType, EDataType eDataType)
  {
    switch(eDataType)
    {
      case EDataType.UByte:
        switch(ePixelType)
        {
          case EPixelType.RGB  : return PixelFormats.Rgb24;
          case EPixelType.Lum : return PixelFormats.Gray8;
          case EPixelType.BGR  : return PixelFormats.Bgr24;
          case EPixelType.BGRA : return PixelFormats.Bgra32;
        }
        break;

      case EDataType.UShort:
        switch(ePixelType)
        {
          case EPixelType.RGB  : return PixelFormats.Rgb48;
          case EPixelType.RGBA : return PixelFormats.Rgba64;
          case EPixelType.Lum : return PixelFormats.Gray16;
        }
        break;

      case EDataType.Float:
        switch(ePixelType)
        {
          case EPixelType.RGBA : return PixelFormats.Rgb128Float;
          case EPixelType.Lum : return PixelFormats.Gray32Float;
        }
        break;
    }

    throw new ConvertException("Unsupported PixelFormat (" + Convert.ToString(ePixelType) + ", " + 
                                                             Convert.ToString(eDataType) + ")");
  }

  public static String ToBase64(byte[] Bytes)
  {
      return Convert.ToBase64String(Bytes);
  }
}

} // namespace
