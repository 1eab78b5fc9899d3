/*
 * Encodes an IImage's raw pixel buffer as BMP, JPEG, PNG, GIF or TIFF through the WPF imaging
 * encoders, and decodes image files back into an IImage. The stream Save does the encoding. The
 * byte-array Save runs it into a MemoryStream and copies the result out, and the file Save picks
 * the codec from the lowercased extension. Load picks a decoder by extension and expands palette
 * frames to Bgra32. It then creates or checks the target image before copying pixels into its
 * buffer. The static JPEG quality is shared by every later JPEG save.
 */
using System;
using System.Windows.Media.Imaging;
using Jalrono.InteropNet.Runtime28;
using EImageCodec = Jalrono.NET.DIO.EImageCodec;

namespace Jalrono.Net.DIO
{
	public class Image
	{
		/// <summary>
		/// JPEG quality level read by JPEG saves; only the JPGQuality setter changes it, and that
		/// setter keeps it in 1..100.
		/// </summary>
		private static int _iJPGQuality = 100;

		public static unsafe void Save(IImage pImage, System.IO.Stream stream, EImageCodec imgCodec)
		{
			BitmapEncoder encoder = null;
			BitmapPalette m_Palette = null;
			System.Exception FuncEx = null;
			BitmapSource m_BmpSrc = null;

			try{

				if(pImage == null)
					throw RxException.CreateFirst("Image is a null reference.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 29, new object[0]);
				if(stream == null)
					throw RxException.CreateFirst("Stream is a null reference.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 34, new object[0]);
				// IsValid checks only the image's data pointer, so this stops a save that has no
				// pixel buffer behind it.
				if(!pImage.IsValid)
					throw RxException.CreateFirst("Image isn't valid. Internal pointer is null.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 39, new object[0]);

				m_Palette = null;
				switch(imgCodec)
				{
				case EImageCodec.Bmp:
					{
						encoder = new BmpBitmapEncoder();
						break;
					}
				case EImageCodec.Jpg:
					{
						encoder = new JpegBitmapEncoder();
						((JpegBitmapEncoder)encoder).FlipHorizontal = false;
						((JpegBitmapEncoder)encoder).FlipVertical = false;
						((JpegBitmapEncoder)encoder).Rotation = System.Windows.Media.Imaging.Rotation.Rotate0;
						// The quality is read at call time, so a value set through JPGQuality
						// applies to every save made after it.
						int QualityLevel = JPGQuality;
						((JpegBitmapEncoder)encoder).QualityLevel = QualityLevel;
						break;
					}
				case EImageCodec.Png:
					{
						encoder = new PngBitmapEncoder();
						((PngBitmapEncoder)encoder).Interlace = PngInterlaceOption.Off;
						break;
					}
				case EImageCodec.Gif:
					{
						encoder = new GifBitmapEncoder();
						// The GIF and TIFF paths pass this fixed 256-colour halftone palette to
						// BitmapSource.Create; the other codecs pass null.
						m_Palette = BitmapPalettes.Halftone256Transparent;
						break;
					}
				case EImageCodec.Tif:
					{
						encoder = new TiffBitmapEncoder();
						((TiffBitmapEncoder)encoder).Compression = TiffCompressOption.Zip;
						m_Palette = BitmapPalettes.Halftone256Transparent;
						break;
					}
				}

				// Maps the IImage pixel and data types to a WPF pixel format, which decides how
				// the raw bytes are interpreted.
				System.Windows.Media.PixelFormat xImgInfo = Conv.ToPixelFormat(pImage.PixelType, pImage.DataType);
				System.Windows.Media.PixelFormat gPixelFormat = xImgInfo;

				// The bitmap source reads straight from the image's own buffer at this address,
				// which must hold at least Width*Height*bytes-per-pixel bytes.
				IntPtr ptr = new IntPtr(pImage.GetDataPtr());
				// Width*iStride below works out to Width*Height*bytesPerPixel, the buffer size;
				// the row stride is the last argument, bytes per pixel times width. For 640x480 at
				// 3 bytes per pixel that gives stride 1920 and buffer size 921600, with rows
				// packed without padding.
				int iStride = pImage.GetBytesPerPixel() * pImage.Height;
				m_BmpSrc = BitmapSource.Create(
					pImage.Width, pImage.Height,
					96, 96,
					gPixelFormat,
					m_Palette,
					ptr,
					pImage.Width*iStride,
					pImage.GetBytesPerPixel() * pImage.Width
					);

				encoder.Frames.Add(BitmapFrame.Create(m_BmpSrc));
				encoder.Save(stream);

				// The encoder is disposed only if its type implements IDisposable.
				IDisposable disposable = encoder as IDisposable;
				if(disposable != null)
					disposable.Dispose();

			}catch(System.Exception ex){
				FuncEx = ex;
				// Any failure, including the argument checks above, reaches the caller wrapped,
				// with the original as the inner exception.
				throw RxException.Create("Error saving image to stream", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 101, FuncEx, new object[0]);
			}
		}



		public static void Save(IImage pImage, ref byte[] buffer, EImageCodec imgCodec)
		{
			// A null buffer is replaced so Array.Resize has an array to work on; any earlier
			// content is overwritten or dropped.
			if(buffer == null)
				buffer = new byte[0];
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			try{
				try{
					Save(pImage, ms, imgCodec);
					// Convert.ToInt32 throws on overflow, so an encoded stream beyond int range
					// fails here instead of being truncated.
					int iByteRead = System.Convert.ToInt32(ms.Length);
					if(iByteRead <= 0)
						throw RxException.CreateFirst("Error reading into stream. 0 bytes have been read.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 126, new object[0]);

					// The buffer is resized to exactly the encoded length, growing or shrinking as
					// needed.
					System.Array.Resize(ref buffer, iByteRead);
					if(buffer.Length <= 0)
						throw RxException.CreateFirst("Error resizing buffer. Buffer size is 0.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 134, new object[0]);

					// Writing left the position at the end; without rewinding, Read would return 0
					// and the check below would throw.
					ms.Seek(0, System.IO.SeekOrigin.Begin);
					if(ms.Read(buffer, 0, iByteRead) <= 0)
						throw RxException.CreateFirst("Error reading into buffer. 0 bytes have been read.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 143, new object[0]);

					if(buffer.Length <= 0)
						throw RxException.CreateFirst("Error reading into buffer. 0 bytes have been read.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 148, new object[0]);
				}catch(System.Exception ex){
					throw RxException.Create("Error saving image to array", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 153, ex, new object[0]);
				}
			}finally{
				// Close and Dispose run even when the save failed.
				ms.Close(); // to be sure...
				ms.Dispose();
			}
		}



		public static void Save(IImage pImage, string sFilename)
		{
			System.IO.FileStream fs = null;
			try{
				try{
					if(string.IsNullOrEmpty(sFilename))
						throw RxException.CreateFirst("Invalid file name.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 172, new object[0]);

					// GetExtension keeps the dot, and lowercasing lets ".JPG" match the checks in
					// ExtToCodec; a name without an extension is rejected.
					string sExt = System.IO.Path.GetExtension(sFilename).ToLower();
					if(string.IsNullOrEmpty(sExt))
						throw RxException.CreateFirst("Invalid file name.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 181, new object[0]);

					// FileMode.Create truncates an existing file before encoding starts.
					fs = new System.IO.FileStream(sFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
					Save(pImage, fs, ExtToCodec(sExt));
				}catch(System.Exception ex){
					throw RxException.Create("Error saving image to file", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Save", 192, ex, new object[0]);
				}
			}finally{
				if(fs != null)
				{
					// Flush(true) also pushes operating-system buffers to disk before the stream
					// is closed.
					fs.Flush(true);
					fs.Close();
					fs.Dispose();
				}
			}
		}

		/// <summary>
		/// When bCreate is true, the image is created to match the file; otherwise its size, pixel
		/// type and data type must already match the file exactly.
		/// </summary>
		public static unsafe void Load(string sFilename, IImage img, bool bCreate)
		{
			if(string.IsNullOrEmpty(sFilename))
				throw RxException.CreateFirst("Invalid file name.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 227, new object[0]);

			string sExt = System.IO.Path.GetExtension(sFilename).ToLower();
			if(string.IsNullOrEmpty(sExt))
				throw RxException.CreateFirst("Invalid file name.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 236, new object[0]);

			BitmapDecoder decoder = null;
			System.IO.FileStream fs = new System.IO.FileStream(sFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			try{

			// Each encoder's CodecInfo lists its extensions with the dot, and these lists are
			// tried in order to choose the decoder.
			if(new BmpBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
				decoder = new BmpBitmapDecoder(fs, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
			else if(new GifBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
				decoder = new GifBitmapDecoder(fs, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
			else if(new JpegBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
				decoder = new JpegBitmapDecoder(fs, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
			else if(new PngBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
				decoder = new PngBitmapDecoder(fs, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
			else if(new TiffBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
				decoder = new TiffBitmapDecoder(fs, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
			else
				throw RxException.CreateFirst(string.Concat("Unsupported image file extension '", sExt, "'."), "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 284, new object[0]);

			// Only the first frame is read, so later frames of an animated GIF or multi-page TIFF
			// are ignored.
			BitmapSource bitmapsource = decoder.Frames[0];
			// Palette frames, as every GIF gives, have no Net::Image format and are expanded to Bgra32.
			if(bitmapsource.Palette != null)
				bitmapsource = new FormatConvertedBitmap(bitmapsource, System.Windows.Media.PixelFormats.Bgra32, null, 0);

			if(bitmapsource.PixelWidth > 0 && bitmapsource.PixelHeight > 0) {

				// Maps the WPF format back to a pixel type and data type, which are used both for
				// Create and for the match check.
				PixelFormat xPixelInfo = Conv.ToPixelFormat(bitmapsource.Format);

				if(bCreate)
				{
					if(!img.Create(bitmapsource.PixelWidth, bitmapsource.PixelHeight,
									xPixelInfo.ePixelType,
									xPixelInfo.eDataType)
					   )
						throw RxException.CreateFirst("Error creating Net::Image.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 303, new object[0]);
				}else{
					if(bitmapsource.PixelWidth != img.Width ||
						bitmapsource.PixelHeight != img.Height ||
						xPixelInfo.ePixelType != img.PixelType ||
						xPixelInfo.eDataType != img.DataType
						)
						throw RxException.CreateFirst("Net::Image hasn't correct format.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 312, new object[0]);
				}

				// copy pixel data
				System.Windows.Media.PixelFormat pfFormat = bitmapsource.Format;
				IntPtr ptr = new IntPtr(img.GetDataPtr());
				// An empty rectangle makes CopyPixels copy the whole bitmap.
				System.Windows.Int32Rect rect = System.Windows.Int32Rect.Empty;
				int iNumPixels = bitmapsource.PixelWidth*bitmapsource.PixelHeight;
				// Rows are copied tightly packed: a 100x50 Bgra32 frame has 4 bytes per pixel, so
				// the stride is 400 and 20000 bytes are copied.
				bitmapsource.CopyPixels(rect, ptr, (pfFormat.BitsPerPixel/8) * iNumPixels, bitmapsource.PixelWidth * (pfFormat.BitsPerPixel/8));
				fs.Close();
			} else {
				throw RxException.CreateFirst("Image dimension is zero. Error decoding Image.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 292, new object[0]);
			}
			}finally{
				// Runs on every path, including the throws above.
				fs.Close();
			}
		}

		//################################################
		public static Jalrono.Net.Image Load(string sFilename)
		{
			Jalrono.Net.Image img = null;
			try{
				img = new Jalrono.Net.Image();
				// With bCreate true, the fresh image is sized and typed from the file.
				Load(sFilename, img, true);
				return img;
			}catch(System.Exception ex){
				// Errors from the three-argument Load arrive already wrapped and are wrapped once
				// more here.
				throw RxException.Create("Error loading file", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::Load", 217, ex, new object[0]);
			}
		}

		//###############################################
		public static string FilterList
		{
			get
			{
				string sTmp = "";
				// Descriptions and semicolon-separated patterns are joined by '|', the form that
				// file dialog Filter properties take.
				sTmp += "Bitmap|*.bmp;*.dib"; // Bitmap | .bmp
				sTmp += "|";
				sTmp += "GIF|*.gif"; // GIF | .gif
				sTmp += "|";
				sTmp += "PNG|*.png"; // PNG | .png
				sTmp += "|";
				sTmp += "JPG|*.jpg;*.jpeg"; // JPEG | .jpg (.jpeg)
				sTmp += "|";
				sTmp += "TIF|*.tif;*.tiff"; // Tiff | .tif (.tiff)
				return sTmp;
			}
		}

		//##############################################
		public static int JPGQuality
		{
			get {return _iJPGQuality;}
			set
			{
				// Values outside 1..100 throw and leave the stored quality unchanged.
				if(value<1 || value>100)
					throw RxException.CreateFirst("Quality value is out of bounds. Possible values are in the range of 1 and 100.", "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::JPGQuality::set", 358, new object[0]);
				_iJPGQuality = value;
			}
		}

		private static EImageCodec ExtToCodec(string sExt)
		{
			// Expects a lowercased extension with its leading dot, as the file Save passes it.
			if(sExt == ".bmp" || sExt == ".dib") { // bitmap
				return EImageCodec.Bmp;
			} else if(sExt == ".gif") { // gif
				return EImageCodec.Gif;
			} else if(sExt == ".png") { // png
				return EImageCodec.Png;
			} else if(sExt == ".jpg" || sExt == ".jpeg") { // jpg
				return EImageCodec.Jpg;
			} else if(sExt == ".tiff" || sExt == ".tif") { // tiff
				return EImageCodec.Tif;
			}
			throw RxException.CreateFirst(string.Concat("Unsupported image file extension '" + sExt, "'."), "Jalrono.Net.DIO.Image.cpp", "Jalrono::Net::DIO::Image::ExtToCodec", 391, new object[0]);
		}
	}
}
