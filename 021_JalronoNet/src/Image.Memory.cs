/*
 * Works out bytes per pixel from the pixel layout and the component data type, and keeps an
 * Image's pixels in one unmanaged buffer of width × height × bytes per pixel. Create validates the
 * format and allocates; Dispose_Impl frees the buffer and resets the format, and the finalizer
 * reaches it through Dispose(false).
 */
using System;
using System.Runtime.InteropServices;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public partial class ImageFormat
    {
        public int GetBytesPerPixel()
        {
            // E.g. RGBA with UShort is 4 × 2 = 8 bytes. A pixel type outside these cases gives 0
            // components, and so 0 bytes.
            int iComponents = (m_ePixelType == EPixelType.RGB || m_ePixelType == EPixelType.BGR) ? 3
                : (m_ePixelType == EPixelType.RGBA || m_ePixelType == EPixelType.BGRA) ? 4
                : (m_ePixelType == EPixelType.LumA) ? 2
                : (m_ePixelType == EPixelType.Lum || IsBayerPixelType()) ? 1 : 0;
            switch (m_eDataType)
            {
                case EDataType.Byte: case EDataType.UByte: return iComponents;
                case EDataType.Short: case EDataType.UShort: return iComponents * 2;
                case EDataType.Int: case EDataType.UInt: case EDataType.Float: return iComponents * 4;
                case EDataType.Double: return iComponents * 8;
            }
            // Data types not listed also give 0, which makes Create refuse the format.
            return 0;
        }

        public bool IsBayerPixelType()
        {
            // Relies on the Bayer values being consecutive in the enum from BayerRG to BayerGB.
            return m_ePixelType >= EPixelType.BayerRG && m_ePixelType <= EPixelType.BayerGB;
        }
    }

    public partial class Image
    {
        private ImageFormat m_xFormat = new ImageFormat();
        private unsafe void* m_pvData;

        public Image() { }

        public Image(Int32 iWidth, Int32 iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            Create(iWidth, iHeight, ePixelType, eDataType);
        }

        ~Image() { Dispose(false); }

        public virtual unsafe bool Create(ImageFormat xFormat)
        {
            // Destroy runs before the checks, so it runs even when Create then returns false.
            Destroy();
            if (xFormat.Width <= 0 || xFormat.Height <= 0 || xFormat.GetBytesPerPixel() <= 0)
                return false;
            m_xFormat = new ImageFormat(xFormat);
            // The size is computed in long, so e.g. 40000 × 40000 × 4 = 6.4e9 does not overflow
            // int; the buffer's contents are not initialised.
            m_pvData = Marshal.AllocHGlobal(new IntPtr((long)m_xFormat.Height * m_xFormat.Width * m_xFormat.GetBytesPerPixel())).ToPointer();
            return true;
        }

        private unsafe void Dispose_Impl()
        {
            if (m_pvData != null)
                Marshal.FreeHGlobal(new IntPtr(m_pvData));
            m_pvData = null;
            m_xFormat.Reset();
        }

        public virtual int GetBytesPerPixel() { return m_xFormat.GetBytesPerPixel(); }
        public virtual unsafe void* GetDataPtr() { return m_pvData; }
        /// <summary>
        /// True only while a buffer is allocated.
        /// </summary>
        public virtual unsafe bool IsValid { get { return m_pvData != null; } }
        public virtual int Width { get { return m_xFormat.Width; } }
        public virtual int Height { get { return m_xFormat.Height; } }
        public virtual EPixelType PixelType { get { return m_xFormat.PixelType; } }
        public virtual EDataType DataType { get { return m_xFormat.DataType; } }
        public ImageFormat Format { get { return m_xFormat; } }
    }
}
