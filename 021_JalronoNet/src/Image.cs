/*
 * ImageFormat holds an image's width, height, pixel type and data type, and Image adds size
 * queries and XML serialization. WriteXml copies the pixel buffer from GetDataPtr, compresses it
 * and writes it as Base64 after four header elements. ReadXml reads those elements back in the
 * same fixed order, recreates the image through Create, decompresses the payload and copies it
 * into the new buffer. In both directions the byte count is bytes per pixel times width times
 * height, so Create must succeed before any pixel data is copied.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public partial class ImageFormat
    {
        /// <summary>
        /// Width and height are signed, and the count methods cast their product to UInt32 without
        /// any range check.
        /// </summary>
        protected Int32 m_iWidth;
        protected Int32 m_iHeight;
        protected EPixelType m_ePixelType;
        protected EDataType m_eDataType;

        public Int32 Width
        {
            get { return m_iWidth; }
            set { m_iWidth = value; }
        }

        public Int32 Height
        {
            get { return m_iHeight; }
            set { m_iHeight = value; }
        }

        public EPixelType PixelType
        {
            get { return m_ePixelType; }
            set { m_ePixelType = value; }
        }

        public EDataType DataType
        {
            get { return m_eDataType; }
            set { m_eDataType = value; }
        }

        public ImageFormat(Int32 iWidth, Int32 iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            m_iWidth = iWidth;
            m_iHeight = iHeight;
            m_ePixelType = ePixelType;
            m_eDataType = eDataType;
        }

        public ImageFormat(ImageFormat xFormat)
        {
            m_iWidth = xFormat.m_iWidth;
            m_iHeight = xFormat.m_iHeight;
            m_ePixelType = xFormat.m_ePixelType;
            m_eDataType = xFormat.m_eDataType;
        }

        /// <summary>
        /// Starts as the empty format: 0x0 with EPixelType.None and EDataType.Void.
        /// </summary>
        public ImageFormat()
        {
            Reset();
        }

        /// <summary>
        /// Compares field by field; a null argument returns false instead of throwing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ImageFormat xFormat)
        {
            if (ReferenceEquals(xFormat, null))
            {
                return false;
            }

            return (m_iWidth == xFormat.m_iWidth && m_iHeight == xFormat.m_iHeight && m_ePixelType == xFormat.m_ePixelType && m_eDataType == xFormat.m_eDataType);
        }

        public UInt32 GetByteCount()
        {
            // For example, 640x480 gives 307200 pixels, and if GetBytesPerPixel returns 3 the
            // result is 921600.
            var uiPixelCount = (UInt32)(m_iHeight * m_iWidth);
            return (UInt32)GetBytesPerPixel() * uiPixelCount;
        }

        public UInt32 GetPixelCount()
        {
            return (UInt32)(m_iHeight * m_iWidth);
        }

        public void Reset()
        {
            m_iWidth = 0;
            m_iHeight = 0;
            m_ePixelType = EPixelType.None;
            m_eDataType = EDataType.Void;
        }

        public override string ToString()
        {
            return $"Size: {m_iWidth}x{m_iHeight} - PixelType: {m_ePixelType} - DataType: {m_eDataType}";
        }
    }

    public partial class Image : IImage, IXmlSerializable, IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Create(Int32 iWidth, Int32 iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            return Create(new ImageFormat(iWidth, iHeight, ePixelType, eDataType));
        }

        public virtual Int32 GetPixelCount()
        {
            // Converts the unsigned count from ImageFormat back to a signed value.
            return (Int32)Format.GetPixelCount();
        }

        public virtual Int32 GetByteCount()
        {
            ImageFormat xFormat = Format;
            return xFormat.GetBytesPerPixel() * (Int32)xFormat.GetPixelCount();
        }

        /// <summary>
        /// The Int32 values are boxed into the ValueType references, so callers must unbox them as
        /// Int32.
        /// </summary>
        public virtual void GetSize(ref ValueType iWidth, ref ValueType iHeight)
        {
            iWidth = Width;
            iHeight = Height;
        }

        public virtual void GetType(ref EPixelType ePixelType, ref EDataType eDataType)
        {
            ePixelType = PixelType;
            eDataType = DataType;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsOfType(EPixelType ePixelType, EDataType eDataType)
        {
            return (ePixelType == PixelType && eDataType == DataType);
        }

        public virtual XmlSchema GetSchema() { return null; }

        public virtual unsafe void WriteXml(XmlWriter xmlWriter)
        {
            // An invalid image writes no child elements.
            if (IsValid)
            {
                Int32 iBytesPerPixel = GetBytesPerPixel();
                // Computed as bytesPerPixel*Height and then *Width; the total equals
                // bytesPerPixel*Width*Height, the same length ReadXml expects.
                Int32 iBytesPerLine = iBytesPerPixel * Height;
                Int32 iLength = Width * iBytesPerLine;
                var byData = new Byte[iLength];
                // Copies exactly iLength bytes from the native buffer, so that buffer must hold at
                // least that many.
                Marshal.Copy(new IntPtr(GetDataPtr()), byData, 0, iLength);
                string strBase64 = Convert.ToBase64String(Compression.Compress(byData), Base64FormattingOptions.InsertLineBreaks);
                Int32 iHeight = Height;
                Int32 iWidth = Width;
                // Enums are written as their integer values and cast back in ReadXml.
                Int32 iDataType = Convert.ToInt32(DataType);
                Int32 iPixelType = Convert.ToInt32(PixelType);
                double ratio = Compression.LastRatio;
                // The order is fixed because ReadXml reads Height, Width, DataType, PixelType and
                // Data by position, not by name.
                xmlWriter.WriteElementString("Height", iHeight.ToString());
                xmlWriter.WriteElementString("Width", iWidth.ToString());
                xmlWriter.WriteElementString("DataType", iDataType.ToString());
                xmlWriter.WriteElementString("PixelType", iPixelType.ToString());
                xmlWriter.WriteElementString("Data", strBase64);
                // Invariant culture keeps the decimal separator the same on every machine; ReadXml
                // skips this element anyway.
                xmlWriter.WriteElementString("CompressionRatio", ratio.ToString(CultureInfo.InvariantCulture));
            }
        }

        public virtual unsafe void ReadXml(XmlReader xmlReader)
        {
            // An empty element leaves the image unchanged and only moves the reader past it.
            if (xmlReader.IsEmptyElement)
            {
                xmlReader.Read();
                return;
            }
            // Moves from the wrapper's start tag to its first child.
            xmlReader.Read();
            xmlReader.MoveToContent();
            Int32 iHeight = xmlReader.ReadElementContentAsInt();
            xmlReader.MoveToContent();
            var createdWidth = xmlReader.ReadElementContentAsInt();
            xmlReader.MoveToContent();
            var createdDataType = (EDataType)xmlReader.ReadElementContentAsInt();
            xmlReader.MoveToContent();
            var createdPixelType = (EPixelType)xmlReader.ReadElementContentAsInt();
            xmlReader.MoveToContent();
            Byte[] compressed = Convert.FromBase64String(xmlReader.ReadElementContentAsString());
            xmlReader.MoveToContent();
            // CompressionRatio is optional, so input without it still reads.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "CompressionRatio")
            {
                xmlReader.Skip();
                xmlReader.MoveToContent();
            }
            // create image of specified size and type
            if (iHeight < 0 || createdWidth < 0 || !Create(createdWidth, iHeight, createdPixelType, createdDataType))
            {
                // Reached for negative dimensions, which are refused before Create runs, or when
                // Create fails.
                throw new XmlException("Image could not be created with the specified size and type.");
            }
            Int32 iBytesPerPixel = GetBytesPerPixel();
            Int32 iBytesPerLine;
            Int32 iLength;
            try
            {
                // checked turns an int overflow into an exception, which is reported as an
                // XmlException like the other format errors.
                iBytesPerLine = checked(iBytesPerPixel * Height);
                iLength = checked(Width * iBytesPerLine);
            }
            catch (OverflowException ex)
            {
                throw new XmlException("Image size exceeds the supported range.", ex);
            }

            var uncompressData = Compression.Decompress(compressed);
            // Decompressed bytes beyond iLength are ignored, and a shorter result is rejected
            // before anything is copied.
            if (uncompressData == null || iLength < 0 || uncompressData.Length < iLength)
            {
                throw new XmlException("Image data does not match the specified size and type.");
            }
            var ptrDestination = new IntPtr(GetDataPtr());
            // A null buffer is accepted only for a zero-length image, where nothing is copied.
            if (ptrDestination == IntPtr.Zero && iLength > 0)
            {
                throw new XmlException("Image data buffer is not available.");
            }
            Marshal.Copy(uncompressData, 0, ptrDestination, iLength);
            // Consumes the wrapper's end tag so the caller's reader is positioned after this
            // image.
            xmlReader.Read();
        }
    }
}
