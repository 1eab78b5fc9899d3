/*
 * Implements IImage as a descriptor that pairs an ImageFormat with pixel memory supplied from
 * outside; nothing here allocates or frees that memory. Create records a format and clears the
 * pointer, SetDataPtr or SetIntPtr attach memory, and IsValid reports whether a pointer is
 * attached. Destroy, which Dispose calls, resets the format to empty and drops the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrono.NET
{
	public class ImageMoniker : Jalrono.InteropNet.Runtime28.IImage, IDisposable
	{
		public unsafe ImageMoniker()
		{
			m_xFormat = new ImageFormat(0, 0, Jalrono.InteropNet.Runtime28.EPixelType.None, Jalrono.InteropNet.Runtime28.EDataType.Void);
			m_pvData = null;
		}

		/// <summary>
		/// Requires positive width and height and a format with more than zero bytes per pixel,
		/// otherwise returns false. On success the data pointer is cleared, so IsValid stays false
		/// until memory is attached with SetDataPtr or SetIntPtr.
		/// </summary>
		public unsafe bool Create(ImageFormat xFormat)
		{
			if(xFormat.iWidth > 0 && xFormat.iHeight > 0)
			{
				ImageFormat xTempFormat = new ImageFormat(xFormat);
				m_xFormat = xTempFormat;

				if(xTempFormat.GetBytesPerPixel() <= 0)
				{
					xTempFormat.iWidth = 0;
					m_xFormat.iHeight = 0;
					m_xFormat.ePixelType = Jalrono.InteropNet.Runtime28.EPixelType.None;
					m_xFormat.eDataType = Jalrono.InteropNet.Runtime28.EDataType.Void;

					return false;
				}

				m_pvData = null;

				return true;
			}

			return false;
		}

		public virtual bool Create(int iWidth, int iHeight, Jalrono.InteropNet.Runtime28.EPixelType eImgType, Jalrono.InteropNet.Runtime28.EDataType eDataType)
		{
			return Create(new ImageFormat(iWidth, iHeight, eImgType, eDataType));
		}

		public virtual unsafe bool Destroy()
		{
			m_xFormat.iWidth = 0;
			m_xFormat.iHeight = 0;
			m_xFormat.ePixelType = Jalrono.InteropNet.Runtime28.EPixelType.None;
			m_xFormat.eDataType = Jalrono.InteropNet.Runtime28.EDataType.Void;
			m_pvData = null;

			return true;
		}

		public virtual int GetBytesPerPixel()
		{
			return m_xFormat.GetBytesPerPixel();
		}

		public virtual unsafe void* GetDataPtr()
		{
			return m_pvData;
		}

		public unsafe IntPtr GetIntPtr()
		{
			return new System.IntPtr(m_pvData);
		}

		public unsafe void SetDataPtr(void* pvData)
		{
			m_pvData = pvData;
		}

		public unsafe void SetIntPtr(System.IntPtr pData)
		{
			m_pvData = pData.ToPointer();
		}

		/// <summary>
		/// Only checks that a pointer is attached; it does not compare the pointer to the recorded
		/// format.
		/// </summary>
		public virtual unsafe bool IsValid
		{
			get
			{
				return m_pvData != null;
			}
		}

		public virtual int Width
		{
			get
			{
				return m_xFormat.iWidth;
			}
		}

		public virtual int Height
		{
			get
			{
				return m_xFormat.iHeight;
			}
		}

		public virtual Jalrono.InteropNet.Runtime28.EPixelType PixelType
		{
			get
			{
				return m_xFormat.ePixelType;
			}
		}

		public virtual Jalrono.InteropNet.Runtime28.EDataType DataType
		{
			get
			{
				return m_xFormat.eDataType;
			}
		}

		public virtual ImageFormat Format
		{
			get
			{
				return m_xFormat;
			}
		}

		/// <summary>
		/// Only a call with bDisposing true resets the image; false does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
		{
			if(bDisposing)
			{
				Destroy();
				return;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private ImageFormat m_xFormat;
		private unsafe void* m_pvData;
	}
}
