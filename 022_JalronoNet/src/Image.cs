/*
 * Wraps a native image as a disposable managed object. A constructor either builds a new native
 * image through Create, from a size and type pair or an ImageFormat, or adopts an existing native
 * pointer. If Create throws, the constructor releases whatever was allocated before the exception
 * leaves. Queries such as Width, Timestamp and ID, and operations such as Normalize and SetZero,
 * go to native functions through the m_pxNative pointer kept by NativeImageHolder, so each of them
 * needs that pointer to be valid.
 */
using System;

using System.Runtime.InteropServices;

using Jalrono.Interop.Runtime31;
using Jalrono.Interop.Runtime30;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{	
    public partial class Image : DisposableNativeImage, IImage
	{		
		/// <summary>
		/// Only an exception from Create triggers the release in finally; a false return from
		/// Create still counts as constructed.
		/// </summary>
		public Image(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            bool being_constructed = false;
            try
            {
		        Create(new ImageFormat(iWidth, iHeight, ePixelType, eDataType));
                being_constructed = true;
            }
            finally
            {
                if (!being_constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        public Image(ImageFormat xFormat)
        {
            bool being_constructed = false;
            try
            {
                Create(xFormat);
                being_constructed = true;
            }
            finally
            {
                if (!being_constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Adopts an existing native image through the base constructor, without calling Create.
        /// </summary>
        public unsafe Image(CRxImage* xNative)
            : base(xNative)
        {
        }

		public Image() {}

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Create(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType)
        {
            return Create(new ImageFormat(iWidth, iHeight, ePixelType, eDataType));
        }

        public virtual int GetPixelCount()
        {
			return (int)this.Format.GetPixelCount();
        }

        public virtual int GetByteCount()
        {
			return (int)this.Format.GetByteCount();
        }

        /// <summary>
        /// Writes Width and Height into the ref parameters as boxed values, so the caller has to
        /// unbox them; Width arrives as a boxed int.
        /// </summary>
        public virtual void GetSize(
                             ref ValueType iWidth            // put in the image width
                             , ref ValueType iHeight         // put in the image height
                            )
        {    		
            iWidth = (ValueType)this.Width;
            iHeight = (ValueType)this.Height;
        }

        public virtual void GetType(
                              ref EPixelType ePixelType	// put in the pixel type
                              , ref EDataType eDataType	// put in the data type
                             )
        {
            ePixelType = this.PixelType;
            eDataType = this.DataType;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsOfType(
			EPixelType ePixelType				 // given pixel type
			, EDataType eDataType				 // given data type
            )
        {
            // True only when both the pixel type and the data type match this image's.
            return (byte)((ePixelType == this.PixelType) && (eDataType == this.DataType) ? 1 : 0) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe  bool Normalize()
        {
            return Module1.sa(m_pxNative);
        }

        public unsafe void SetZero()
        {
            Module1.rz(m_pxNative);
        }

        public unsafe void ConvertCustomType(Image xTrgImg)
        {
            Module1.ry(m_pxNative, xTrgImg.m_pxNative);
        }

        /// <summary>
        /// Uses the same native calls as the Timestamp and ID setters, so it is equivalent to
        /// setting those two properties in turn.
        /// </summary>
        public unsafe  void SetTimestampID(double dTimestamp, uint uID)
        {
			Module1.rw(this.m_pxNative, dTimestamp);
            Module1.ru(this.m_pxNative, uID);
        }

        public virtual unsafe int Width
        {
            get
            {
                // The native call returns a pointer, and the width is read as the int it points
                // to.
                return *(int*)Module1.ux(m_pxNative);
            }
        }

        public unsafe uint ID
        {
            get
            {
                return Module1.rt(this.m_pxNative);
            }

            set
            {
                Module1.ru(this.m_pxNative, value);
            }
        }

        public unsafe double Timestamp
        {
            get
            {
                return Module1.rv(this.m_pxNative);
            }
            set
            {
                Module1.rw(this.m_pxNative, value);
            }
        }
    }
}
