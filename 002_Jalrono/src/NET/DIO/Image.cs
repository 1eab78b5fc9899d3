/*
 * Encodes the pixel memory of an IImage into BMP, JPEG, PNG, GIF or TIFF with the WPF bitmap
 * encoders, and decodes such files back into an IImage's memory. The stream Save does the
 * encoding; the byte-array overload wraps it with a MemoryStream, and the file-name overload wraps
 * it with a FileStream and picks the codec from the extension through ExtToCodec. Load decodes the
 * first frame with DecodeImageFile and expands palette frames to Bgra32. It then either creates
 * the target image or requires it to already match, and copies the pixels to the address from
 * GetDataPtr. JPEG quality is a static field shared by every call and set through JPGQuality.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.NET.DIO
{
	public class Image
	{
		public Image()
		{
		}

		/// <summary>
		/// Throws InvalidArgumentException for a null image, a null stream or an image whose
		/// IsValid is false, so the data pointer read below is never null. Pixels are read straight
		/// from the image's own memory, described by its pixel type, data type, width and height.
		/// </summary>
		public static unsafe void Save(Jalrono.InteropNet.Runtime28.IImage pImage, Stream stream, EImageCodec imgCodec)
		{
			BitmapEncoder encoder = null;

			if(pImage == null)
			{
				throw new InvalidArgumentException("Image is a null reference.");
			}

			if(stream == null)
			{
				throw new InvalidArgumentException("Stream is a null reference.");
			}

			if(!pImage.IsValid)
			{
				throw new InvalidArgumentException("Image isn't valid. Internal pointer is null.");
			}

			BitmapPalette palette = null;

			// Only GIF and TIFF pass a palette to BitmapSource.Create; the other codecs keep a
			// null palette.
			switch(imgCodec){
				case EImageCodec.Bmp:

					encoder = new BmpBitmapEncoder();

					break;

				case EImageCodec.Jpg:

					// JPEG frames are written without flipping or rotation, at the quality
					// currently held in _iJPGQuality.
					encoder = new JpegBitmapEncoder();

					((JpegBitmapEncoder)encoder).FlipHorizontal = false;
					((JpegBitmapEncoder)encoder).FlipVertical = false;
					((JpegBitmapEncoder)encoder).Rotation = Rotation.Rotate0;
					((JpegBitmapEncoder)encoder).QualityLevel = _iJPGQuality;

					break;

				case EImageCodec.Png:

					// PNG output is written non-interlaced.
					encoder = new PngBitmapEncoder();

					((PngBitmapEncoder)encoder).Interlace = PngInterlaceOption.Off;

					break;

				case EImageCodec.Gif:

					encoder = new GifBitmapEncoder();

					// GIF frames get the 256-colour halftone palette with transparency.
					palette = BitmapPalettes.Halftone256Transparent;

					break;

				case EImageCodec.Tif:

					// TIFF uses Zip compression and the same halftone palette as GIF.
					encoder = new TiffBitmapEncoder();

					((TiffBitmapEncoder)encoder).Compression = TiffCompressOption.Zip;

					palette = BitmapPalettes.Halftone256Transparent;

					break;

			}

			// Conv.ToPixelFormat turns the image's pixel type and data type into the WPF format
			// that tells BitmapSource how to read each pixel.
			System.Windows.Media.PixelFormat fmtSource = Jalrono.NET.Conv.ToPixelFormat(pImage.PixelType, pImage.DataType);
			IntPtr pBuffer = new System.IntPtr(pImage.GetDataPtr());
			int iSizeRow = pImage.GetBytesPerPixel() * pImage.Height;
			// Rows are taken as tightly packed at 96 dpi: the stride is bytes per pixel times
			// width, and the buffer size is width times bytes per pixel times height. For 640x480
			// at 3 bytes per pixel, the stride is 1920 and the size is 921600.
			BitmapSource source = BitmapSource.Create(pImage.Width,
											pImage.Height,
											96,
											96,
											fmtSource,
											palette,
											pBuffer,
											pImage.Width * iSizeRow,
											pImage.GetBytesPerPixel() * pImage.Width);

			// Each encoder gets exactly one frame, so multi-page TIFF or animated GIF output is
			// never produced here.
			encoder.Frames.Add(BitmapFrame.Create(source));
			encoder.Save(stream);

			if(encoder is IDisposable){
				((IDisposable)encoder).Dispose();
			}
		}

		/// <summary>
		/// Encodes into a MemoryStream and copies the result into buffer, which is resized to the
		/// exact encoded length; because of the resize, the caller may get back a different array
		/// than it passed. A null buffer is first replaced by an empty array. An encoding that
		/// yields zero bytes throws EmptyResultException.
		/// </summary>
		public static void Save(Jalrono.InteropNet.Runtime28.IImage pImage, ref byte[] buffer, EImageCodec imgCodec)
		{
			if(buffer == null)
				buffer = new byte[0];

			MemoryStream ms = new MemoryStream();

			try
			{
				Image.Save(pImage, ms, imgCodec);

				// Convert.ToInt32 throws OverflowException if the encoded stream is longer than
				// int.MaxValue bytes.
				int iReadBytes = Convert.ToInt32(ms.Length);

				if(iReadBytes <= 0)
				{
					throw new EmptyResultException("Error reading into stream. 0 bytes have been read.");
				}

				Array.Resize(ref buffer, iReadBytes);

				if(buffer.Length <= 0)
				{
					throw new EmptyResultException("Error resizing buffer. Buffer size is 0.");
				}

				// The encoder leaves the stream position at its end, so reading without rewinding
				// would return 0 bytes and raise the exception below.
				ms.Seek(0, SeekOrigin.Begin);

				//Important: move position to begin of the image data stream

				if(ms.Read(buffer, 0, iReadBytes) <= 0)
				{
					throw new EmptyResultException("Error reading into buffer. 0 bytes have been read.");
				}

				if(buffer.Length <= 0)
				{
					throw new EmptyResultException("Error reading into buffer. 0 bytes have been read.");
				}
			}
			finally
			{
				// The finally block closes the MemoryStream even when encoding or copying throws.
				ms.Close();

				if(ms is IDisposable)
				{
					((IDisposable)ms).Dispose();
				}
			}
		}

		/// <summary>
		/// The extension is lowercased before ExtToCodec, so "a.JPG" and "a.jpg" both encode as
		/// JPEG. A name without an extension throws InvalidArgumentException.
		/// </summary>
		public static void Save(Jalrono.InteropNet.Runtime28.IImage pImage, string sFilename)
		{
			if(string.IsNullOrEmpty(sFilename))
			{
				throw new InvalidArgumentException("Invalid file name.");
			}

			string sExt = System.IO.Path.GetExtension(sFilename).ToLower();

			if(string.IsNullOrEmpty(sExt))
			{
				throw new InvalidArgumentException("Invalid file name.");
			}

			// FileShare.ReadWrite lets other handles read or write the file while it is being
			// written.
			FileStream writer = new FileStream(sFilename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

			try
			{
				Save(pImage, writer, ExtToCodec(sExt));
			}
			finally
			{
				// Flush(true) pushes buffered data through to the disk before the handle is
				// closed, including when Save threw.
				writer.Flush(true);
				writer.Close();

				if(writer is IDisposable)
				{
					((IDisposable)writer).Dispose();
				}
			}

		}

		/// <summary>
		/// With bCreate true, img is created with the decoded size and format. With bCreate false,
		/// img must already match width, height, pixel type and data type exactly, or
		/// InvalidImageFormatException is thrown. In both cases the pixels are copied to img's data
		/// pointer.
		/// </summary>
		public static unsafe void Load(string sFilename, Jalrono.InteropNet.Runtime28.IImage img, bool bCreate)
		{
			if(string.IsNullOrEmpty(sFilename))
			{
				throw new InvalidArgumentException("Invalid file name.");
			}

			if(string.IsNullOrEmpty(System.IO.Path.GetExtension(sFilename).ToLower()))
			{
				throw new InvalidArgumentException("Invalid file name.");
			}

			BitmapSource source = DecodeImageFile(sFilename);
			// Palette frames, as every GIF gives, have no Jalrono::NET format and are expanded to Bgra32.
			if(source.Palette != null)
			{
				source = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
			}

			// A decoded frame with zero width or height is rejected before any target image is
			// created or touched.
			if(source.PixelWidth <= 0 || source.PixelHeight <= 0)
			{
				if(source is IDisposable)
				{
					((IDisposable)source).Dispose();
				}

				throw new InvalidImageFormatException("Image dimension is zero. Error decoding Image.");
			}

			// Maps the decoded WPF format back to the pixel type and data type pair used for the
			// create or match check below.
			PixelFormat fmt = Jalrono.NET.Conv.ToPixelFormat(source.Format);

			if(bCreate)
			{
				// A false result from Create throws a plain Exception and leaves the target
				// uncopied.
				if(!img.Create(source.PixelWidth, source.PixelHeight, fmt.ePixelType, fmt.eDataType))
				{
					if(source is IDisposable)
					{
						((IDisposable)source).Dispose();
					}
					throw new Exception("Error creating Jalrono::NET::Image.");
				}
			}
			else
			{
				if(source.PixelWidth != img.Width || source.PixelHeight != img.Height || fmt.ePixelType != img.PixelType || fmt.eDataType != img.DataType)
				{
					if(source is IDisposable)
					{
						((IDisposable)source).Dispose();
					}

					throw new InvalidImageFormatException("Jalrono::NET::Image hasn't correct format.");
				}
			}

			System.Windows.Media.PixelFormat fmtSource = source.Format;
			// Source and target formats are the same, so CopyPixels does no conversion; the target
			// memory must already be laid out in the decoded format.
			System.Windows.Media.PixelFormat fmtTarget = source.Format;
			IntPtr pBuffer = new System.IntPtr(img.GetDataPtr());

			System.Windows.Int32Rect rect = new System.Windows.Int32Rect();
			// Int32Rect.Empty makes CopyPixels copy the whole frame.
			rect = System.Windows.Int32Rect.Empty;

			int iImageSize = source.PixelWidth * source.PixelHeight;

			// The buffer size is bytes per pixel times pixel count, and the stride is width times
			// bytes per pixel. For a 100x50 Bgra32 frame at 32 bits per pixel, the stride is 400
			// and the size is 20000.
			source.CopyPixels(rect, pBuffer, fmtTarget.BitsPerPixel / 8 * iImageSize, source.PixelWidth * (fmtSource.BitsPerPixel / 8));

			if(source is IDisposable)
			{
				((IDisposable)source).Dispose();
			}
		}

		/// <summary>
		/// Always creates a fresh Jalrono.NET.Image sized and formatted from the file, because it
		/// passes bCreate as true.
		/// </summary>
		public static Jalrono.NET.Image Load(string sFilename)
		{
			Jalrono.NET.Image img = new Jalrono.NET.Image();
			Load(sFilename, img, true);

			return img;
		}

		/// <summary>
		/// Uses the file-dialog filter syntax, where a label and its semicolon-separated patterns
		/// are joined by '|' and pairs are also joined by '|'. The first pair covers every
		/// extension that ExtToCodec accepts.
		/// </summary>
		public static String FilterList
		{
			get
			{
				String sList = "";

				sList += "All supportes files|*.bmp;*.dib;*.gif;*.png;*.jpg;*.jpeg;*.tif;*.tiff";
				sList += "|";
				sList += "Bitmap|*.bmp;*.dib";
				sList += "|";
				sList += "GIF|*.gif";
				sList += "|";
				sList += "PNG|*.png";
				sList += "|";
				sList += "JPG|*.jpg;*.jpeg";
				sList += "|";
				sList += "TIF|*.tif;*.tiff";

				return sList;
			}
		}

		/// <summary>
		/// Accepts 1 to 100 inclusive. An out-of-range value throws and keeps the previous quality.
		/// Because the field is static, a change affects every later JPEG save.
		/// </summary>
		public static int JPGQuality
		{
			get
			{
				return _iJPGQuality;
			}
			set
			{
				if(value < 1 || value > 100)
				{
					throw new InvalidArgumentException("Quality value is out of bounds. Possible values are in the range of 1 and 100.");
				}

				_iJPGQuality = value;
			}
		}

		//Private Methods

		private static BitmapSource DecodeImageFile(string sFilename)
		{
			// Chooses the decoder by testing the lowercased extension against each WPF encoder's
			// extension list in a fixed order: BMP, GIF, JPEG, PNG, TIFF. It returns frame 0.
			// BitmapCacheOption.OnLoad loads the whole image at construction, which lets the
			// stream be closed before the frame is returned.
			System.IO.Stream imageStreamSource = new FileStream(sFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{

			if(imageStreamSource == null)
			{
				throw new Exception("Error reading file.");
			}

			string sExt = System.IO.Path.GetExtension(sFilename).ToLower();

			if(string.IsNullOrEmpty(sExt))
			{
				imageStreamSource.Close();
				throw new InvalidArgumentException("Invalid file name.");
			}

			// CodecInfo.FileExtensions is a string, so Contains here is a substring test against
			// that codec's extension list.
			if(new BmpBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
			{
				// PreservePixelFormat keeps the file's own pixel format instead of letting the
				// decoder pick one.
				BitmapDecoder bmpFile = new BmpBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

				imageStreamSource.Close();
				return bmpFile.Frames[0];
			}
			else if(new GifBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
			{
				GifBitmapDecoder gifFile = new GifBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

				imageStreamSource.Close();
				return gifFile.Frames[0];
			}
			else if(new JpegBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
			{
				JpegBitmapDecoder jpegFile = new JpegBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

				imageStreamSource.Close();
				return jpegFile.Frames[0];
			}
			else if(new PngBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
			{
				PngBitmapDecoder pngFile = new PngBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

				imageStreamSource.Close();
				return pngFile.Frames[0];
			}
			else if(new TiffBitmapEncoder().CodecInfo.FileExtensions.Contains(sExt))
			{
				TiffBitmapDecoder tifFile = new TiffBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);

				imageStreamSource.Close();
				return tifFile.Frames[0];
			}

			imageStreamSource.Close();
			throw new Exception("Unsupported image file extension '" + sExt + "'.");
			}
			finally
			{
				// Closing a stream that the branches above already closed has no further effect,
				// so this close covers paths that throw.
				imageStreamSource.Close();
			}
		}

		/// <summary>
		/// Expects a lowercased extension that includes its leading dot, as produced by
		/// Path.GetExtension(...).ToLower(). Any other value throws a plain Exception.
		/// </summary>
		private static EImageCodec ExtToCodec(String sExt)
		{
			if(sExt == ".bmp" || sExt == ".dib")
			{
				return EImageCodec.Bmp;
			}
			else if(sExt == ".gif")
			{
				return EImageCodec.Gif;
			}
			else if(sExt == ".png")
			{
				return EImageCodec.Png;
			}
			else if(sExt == ".jpg" || sExt == ".jpeg")
			{
				return EImageCodec.Jpg;
			}
			else if(sExt == ".tif" || sExt == ".tiff")
			{
				return EImageCodec.Tif;
			}

			throw new Exception("Unsupported image file extension '" + sExt + "'.");
		}

		/// <summary>
		/// JPEG quality starts at 100 until JPGQuality is set.
		/// </summary>
		private static int _iJPGQuality = 100;
	}
}
