/*
 * Defines integer codes for pixel element types and pixel layouts, and an interop image interface
 * whose implementations create a buffer of a given size and format, expose it as a raw pointer,
 * and destroy it.
 */
using System;
using System.Runtime.InteropServices;
namespace Jalrono.InteropNet.Runtime28
{
	public enum EDataType : int
	{
		Float = 0x1406,
		UInt = 0x1405,
		Int = 0x1404,
		UShort = 0x1403,
		Short = 0x1402,
		UByte = 0x1401,
		Double = 0x140A,
		Byte = 0x1400,
		Void = 0,
	} // EDataType

	public enum EPixelType : int
	{
		BayerGB = 0x2004,
		BayerGR = 0x2003,
		BayerBG = 0x2002,
		BayerRG = 0x2001,
		LumA = 0x190A,
		Lum = 0x1909,
		BGRA = 0x80E1,
		BGR = 0x80E0,
		RGBA = 0x1908,
		RGB = 0x1907,
		None = 0,
	} // EPixelType

	public interface IImage
	{
		/// <summary>
		/// Booleans cross the interop boundary as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Create(int iWidth, int iHeight, EPixelType ePixelType, EDataType eDataType);
		[return: MarshalAs(UnmanagedType.U1)]
		bool Destroy();
		int GetBytesPerPixel();
		/// <summary>
		/// The pointer is untyped, so reading it needs an unsafe context.
		/// </summary>
		unsafe void* GetDataPtr();
		bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}
		int Width
		{
			get;
		}
		int Height
		{
			get;
		}
		EPixelType PixelType
		{
			get;
		}
		EDataType DataType
		{
			get;
		}
	}
} // Jalrono.InteropNet.Runtime28
