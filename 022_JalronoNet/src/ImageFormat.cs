using System;

using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    //----------------------------------------------------------------------
    /// <summary>
    /// Represents an image type
    /// </summary>
    //----------------------------------------------------------------------
    public unsafe class ImageFormat : IDisposable
    {
        protected CRxImageFormat* m_pxNative;

        //------------------------------------------------------------------
        ///<summary>
        ///Constructor for a given image format
        ///</summary>
        ///<param name="iWidth">image width in Pixel</param>
        ///<param name="iHeight">the height of the image in Pixel</param>
        ///<param name="ePixelType">the format of a pixel</param>
        ///<param name="eDataType">the data of the buffer</param>
        //------------------------------------------------------------------
        public ImageFormat(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            // Cleared first so the field is null if the allocation or construction throws.
            m_pxNative = null;
            // Raw native memory; the CRxImageFormat is built into it in place below and must be
            // released with Module1.delete.
            CRxImageFormat* pxFormat = (CRxImageFormat*)Module1.@new(16);
            try
            {
                if (pxFormat != null)
                {
                    *pxFormat = new CRxImageFormat(iWidth, iHeight, ePixelType, eDataType);
                }
            }
            catch
            {
                // If the native constructor throws, free the raw block before rethrowing so it
                // does not leak. m_pxNative is still null here.
                Module1.delete(pxFormat);
                throw;
            }
            // Assigned only after construction succeeds, so the field never refers to a half-built
            // native object. If the allocation returned null, it stays null.
            m_pxNative = pxFormat;
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Standard constructor
        ///</summary>
        //------------------------------------------------------------------
        public ImageFormat()
        {
            m_pxNative = null;
            CRxImageFormat* pxFormat = (CRxImageFormat*)Module1.@new(16);
            try
            {
                if (pxFormat != null)
                {
                    *pxFormat = new CRxImageFormat();
                }
            }
            catch
            {
                Module1.delete(pxFormat);
                throw;
            }
            m_pxNative = pxFormat;
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Destructor
        ///</summary>
        //------------------------------------------------------------------
        private void Dispose_()
        {
            CRxImageFormat* pxFormat = m_pxNative;
            if (pxFormat != null)
            {
                // The native object releases its own state before its memory is freed with the
                // matching allocator.
                pxFormat->Dispose();
                Module1.delete(pxFormat);
                // Nulling the field makes repeated calls a no-op.
                m_pxNative = null;
            }
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Equal function to compare two image formats
        ///</summary>
        ///<param name="xFormat">the format to compare</param>
        ///<returns>true if the given format is equal wit this format, otherwise false</returns>
        //------------------------------------------------------------------
        public bool Equals(ImageFormat xFormat)
        {
            // A null argument yields false without touching either native object.
            if (xFormat == null)
            {
                return false;
            }
            CRxImageFormat* pxFormat2 = xFormat.m_pxNative;
            // Comparison is delegated to the native object; this instance must not have been
            // disposed.
            return(m_pxNative->Equals(pxFormat2));
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Returns the bytes per pixel count
        ///</summary>
        ///<returns>Number of bytes per pixel of the given image type. If not available it return 0 bytes per pixel.</returns>
        //------------------------------------------------------------------
        public int GetBytesPerPixel()
        {
            // Every member below dereferences m_pxNative directly, so none may be used after
            // Dispose.
            return(m_pxNative->GetBytesPerPixel());
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Returns the number of components
        ///</summary>
        ///<returns>Number of components of the given image type. If not available it return 0 components.</returns>
        //------------------------------------------------------------------
        public int GetComponentCount()
        {
            return(m_pxNative->GetComponentCount());
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Returns the number of bytes
        ///</summary>
        ///<returns>Number of bytes of the pixedl of the given image type.If not available it return 0 bytes.</returns>
        //------------------------------------------------------------------
        public UInt32 GetByteCount()
        {
            return(m_pxNative->GetByteCount());
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Returns the number of pixel
        ///</summary>
        ///<returns>Number of pixel of the given image type.</returns>
        //------------------------------------------------------------------
        public UInt32 GetPixelCount()
        {
            return(m_pxNative->GetPixelCount());
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Flag to control if the given pixel type is a bayer pixel type
        ///</summary>
        ///<returns>false if not a bayer pixel type otherwise true</returns>
        //------------------------------------------------------------------
        public bool IsBayerPixelType()
        {
            return(m_pxNative->IsBayerPixelType());
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Resets this instance
        ///</summary>
        //------------------------------------------------------------------
        public void Reset()
        {
            m_pxNative->Reset();
        }

        //------------------------------------------------------------------
        ///<summary>
        ///Access for the native object. Should not be used for other purpose.
        ///</summary>
        ///<returns>a pointer to the native object</returns>
        //------------------------------------------------------------------
        public CRxImageFormat* GetNative()
        {
            // The pointer stays owned by this instance and is no longer valid once it is disposed.
            return m_pxNative;
        }

        //------------------------------------------------------------------
        ///<summary>
        ///has custom data type
        ///</summary>
        //------------------------------------------------------------------
        public bool HasCustomDataType()
        {
            return m_pxNative->HasCustomDataType();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Image width in pixels
        /// </summary>
        //------------------------------------------------------------------
        public int Width
        {
            get { return(m_pxNative->Width); }
            // Writes through to the native object, so any holder of GetNative() sees the new
            // width.
            set { m_pxNative->Width = value; }
        }

        #region IDisposable Members

            protected virtual void Dispose(bool disposing)
            {
                // Native memory is released only on the disposing path, which is reached through
                // Dispose().
                if (disposing)
                {
                    Dispose_();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                // The native object is already released at this point.
                GC.SuppressFinalize(this);
            }

        #endregion
    };
}
