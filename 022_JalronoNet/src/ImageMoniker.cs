/*
 * Pairs an ImageFormat with a raw pixel pointer to act as an IImage, without allocating or freeing
 * any memory. Constructors and Create set the format, and the pointer is attached afterwards or
 * borrowed from another image. Destroy only clears both, and IsValid depends solely on the
 * pointer.
 */
using System;
using Jalrono.InteropNet.Runtime28;


//##############################################################################
namespace Jalrono.Net
{
	//##########################################################################
	public unsafe class ImageMoniker : IImage, IDisposable
	{
		//#####################################################
		// members
		private ImageFormat m_xFormat;
		private void *m_pvData;

		//#########################################################
		// c-tor, d-tor
		public ImageMoniker(IImage xImg)
		{
			Create(new ImageFormat(xImg.Width, xImg.Height, xImg.PixelType, xImg.DataType));
			// The moniker shares the other image's buffer and stays usable only while that buffer
			// lives.
			m_pvData = xImg.GetDataPtr();
		}

		public ImageMoniker(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType)
		{
			Create(new ImageFormat(iWidth, iHeight, ePixelType, eDataType));
		}

		public ImageMoniker(ImageFormat xFormat, void *pvData)
		{
			// Create sets the pointer to null, so the pointer has to be assigned after it.
			Create(xFormat);
			m_pvData = pvData;
		}

		public ImageMoniker(ImageFormat xFormat)
		{
			Create(xFormat);
		}

		public ImageMoniker()
		{
			m_xFormat = new ImageFormat(0, 0, EPixelType.None, EDataType.Void);
			m_pvData = null;
		}

		//################################################################################
		// member methods
		public bool Create(ImageFormat xFormat)
		{
			m_xFormat = new ImageFormat(xFormat);
			// A format with zero or negative bytes per pixel is replaced by the empty format, and
			// the call returns false.
			if(m_xFormat.GetBytesPerPixel() <= 0)
			{
				m_xFormat = new ImageFormat(0, 0, EPixelType.None, EDataType.Void);
				return false;
			}
			m_pvData = null;
			return true;
		}

		public virtual bool Create(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType)
		{
			return Create(new ImageFormat(iWidth, iHeight, ePixelType, eDataType));
		}

		/// <summary>
		/// Only resets the fields; the memory the pointer addressed is left untouched.
		/// </summary>
		public virtual bool Destroy()
		{
			m_xFormat.Width = 0;
			m_xFormat.Height = 0;
			m_xFormat.PixelType = EPixelType.None;
			m_xFormat.DataType = EDataType.Void;
			m_pvData = null;
			return true;
		}

		public virtual int GetBytesPerPixel(){return m_xFormat.GetBytesPerPixel();}
		public virtual void* GetDataPtr(){return m_pvData;}
		public IntPtr GetIntPtr(){return new IntPtr(m_pvData);}
		public void SetDataPtr(void* pvData){m_pvData = pvData;}
		public void SetIntPtr(IntPtr pData){m_pvData = pData.ToPointer();}

		//################################################################################
		// member info
		public virtual int Width {get {return m_xFormat.Width;}}
		public virtual int Height {get {return m_xFormat.Height;}}
		public virtual EPixelType PixelType {get {return m_xFormat.PixelType;}}
		public virtual EDataType DataType {get {return m_xFormat.DataType;}}
		public virtual ImageFormat Format {get {return m_xFormat;}}
		/// <summary>
		/// A zero-size format still counts as valid once a pointer is set, while a complete format
		/// without a pointer does not.
		/// </summary>
		public virtual bool IsValid {get {return m_pvData != null;}}

		protected virtual void Dispose(bool bDisposing)
		{
			// Destroy runs only through Dispose(); with bDisposing false nothing happens.
			if(bDisposing)
				Destroy();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
