/*
 * Converts between managed types and native Jalrono types: C strings to string, WPF pixel formats
 * to and from the library's pixel-type and data-type pair, IPv4 and MAC addresses to and from raw
 * native structs, and byte counts to readable text. Every method is static and keeps no state, so
 * the calls can come in any order. A value that cannot be mapped throws an RxException built by
 * RxException.CreateFirst, which carries the message plus the file, function and line given in the
 * call.
 */
using System;


using Jalrono.InteropNet.Runtime28;

using Jalrono.Core;
using Jalrono.Core.Network;

using System.Windows.Media;

namespace Jalrono.Net
{
    public partial class Conv
    {
        /// <summary>
        /// Reads bytes from pcString up to the first zero byte and decodes them with the
        /// string(sbyte*) constructor's default encoding. The pointer must be non-null and
        /// zero-terminated.
        /// </summary>
        unsafe static public string ToString(sbyte* pcString)
        {
		    return new string(pcString);
        }

        static public Image ToImage(System.Drawing.Image img)
        {
            // Copies the source into a new Bitmap so that any System.Drawing.Image subclass can go
            // through the Bitmap overload of ToImage.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(img);
            return ToImage(bmp);
        }

        /// <summary>
        /// Maps a WPF format to the library's data-type and pixel-type pair by testing each
        /// supported format in turn. Example: Gray16 gives UShort with Lum, and Bgr24 gives UByte
        /// with BGR. Any format that is not listed, such as Indexed8, throws.
        /// </summary>
        static public PixelFormat ToPixelFormat(System.Windows.Media.PixelFormat SFormat)
        {
            var xFormat = new PixelFormat();
            if (xFormat == null)
            {
                object[] args = new object[] { };
                throw RxException.CreateFirst("Error creating new Net::PixelFormat.", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 698, args);
            }

            if (!SFormat.Equals(PixelFormats.Gray8))
            {
                if (SFormat.Equals(PixelFormats.Gray16))
                {
                    xFormat.eDataType = EDataType.UShort;
                    xFormat.ePixelType = EPixelType.Lum;
                }
                else
                {
                    if (SFormat.Equals(PixelFormats.Gray32Float))
                    {
                        xFormat.eDataType = EDataType.Float;
                        xFormat.ePixelType = EPixelType.Lum;
                    }
                    else
                    {
                        if (SFormat.Equals(PixelFormats.Bgr24))
                        {
                            xFormat.eDataType = EDataType.UByte;
                            xFormat.ePixelType = EPixelType.BGR;
                        }
                        else
                        {
                            // Bgr32 and Bgra32 both map to UByte with BGRA, since both formats
                            // store four bytes per pixel.
                            if (SFormat.Equals(PixelFormats.Bgr32))
                            {
                                xFormat.eDataType = EDataType.UByte;
                                xFormat.ePixelType = EPixelType.BGRA;
                            }
                            else
                            {
                                if (SFormat.Equals(PixelFormats.Bgra32))
                                {
                                    xFormat.eDataType = EDataType.UByte;
                                    xFormat.ePixelType = EPixelType.BGRA;
                                }
                                else
                                {
                                    if (SFormat.Equals(PixelFormats.Rgb24))
                                    {
                                        xFormat.eDataType = EDataType.UByte;
                                        xFormat.ePixelType = EPixelType.RGB;
                                    }
                                    else
                                    {
                                        if (SFormat.Equals(PixelFormats.Rgb48))
                                        {
                                            xFormat.eDataType = EDataType.UShort;
                                            xFormat.ePixelType = EPixelType.RGB;
                                        }
                                        else
                                        {
                                            if (SFormat.Equals(PixelFormats.Rgba64))
                                            {
                                                xFormat.eDataType = EDataType.UShort;
                                                xFormat.ePixelType = EPixelType.RGBA;
                                            }
                                            else
                                            {
                                                if (SFormat.Equals(PixelFormats.Rgba128Float))
                                                {
                                                    xFormat.eDataType = EDataType.Float;
                                                    xFormat.ePixelType = EPixelType.RGBA;
                                                }
                                                else
                                                {
                                                    // Rgb128Float is the last accepted format and, like
                                                    // Rgba128Float, becomes Float with RGBA; any other
                                                    // format that reaches this point throws.
                                                    if (!SFormat.Equals(PixelFormats.Rgb128Float))
                                                    {
                                                        throw RxException.CreateFirst("Unsupported PixelFormat (" + Convert.ToString(SFormat) + ")", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 0x2f6, new object[] { });
                                                    }
                                                    xFormat.eDataType = EDataType.Float;
                                                    xFormat.ePixelType = EPixelType.RGBA;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                xFormat.eDataType = EDataType.UByte;
                xFormat.ePixelType = EPixelType.Lum;
            }
            return xFormat;
        }
        /// <summary>
        /// The reverse mapping picks a case first by data type and then by pixel type; a pair with
        /// no case falls out of the switch to the throw at the end. Example: UByte with RGBA
        /// throws, while UShort with RGBA gives Rgba64. A round trip from Bgr32 comes back as
        /// Bgra32, and one from Rgba128Float comes back as Rgb128Float.
        /// </summary>
        static public System.Windows.Media.PixelFormat ToPixelFormat(EPixelType ePixelType, EDataType eDataType) 
        {
            switch (eDataType)
            {
                case EDataType.UByte:
                    switch (ePixelType)
                    {
                        case EPixelType.Lum:
                        // The four Bayer layouts are reported as single-channel gray formats of
                        // the same depth, so mosaic data is treated as one sample per pixel.
                        case EPixelType.BayerRG:
                        case EPixelType.BayerBG:
                        case EPixelType.BayerGR:
                        case EPixelType.BayerGB:
                            return PixelFormats.Gray8;

                        case EPixelType.RGB:
                            return PixelFormats.Rgb24;

                        case EPixelType.BGR:
                            return PixelFormats.Bgr24;
                        case EPixelType.BGRA:
                            return PixelFormats.Bgra32;

                    }
                    break;
                case EDataType.UShort:
                    switch (ePixelType)
                    {
                        case EPixelType.Lum:
                        case EPixelType.BayerRG:
                        case EPixelType.BayerBG:
                        case EPixelType.BayerGR:
                        case EPixelType.BayerGB:
                            return PixelFormats.Gray16;

                        case EPixelType.RGB:
                            return PixelFormats.Rgb48;

                        case EPixelType.RGBA:
                            return PixelFormats.Rgba64;
                    }
                    break;
                case EDataType.Float:
                    switch (ePixelType)
                    {
                        case EPixelType.Lum:
                        case EPixelType.BayerRG:
                        case EPixelType.BayerBG:
                        case EPixelType.BayerGR:
                        case EPixelType.BayerGB:
                            return PixelFormats.Gray32Float;
                        case EPixelType.RGBA:
                            return PixelFormats.Rgb128Float;

                    }
                    break;
            }
            Object[] args = new Object[] { };
            throw RxException.CreateFirst("Unsupported PixelFormat (" + Convert.ToString(ePixelType) + ", " + Convert.ToString(eDataType) + ")", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 0x2b0, args);
        }

        static public string ToBase64(byte[] Bytes)
        {
            return Convert.ToBase64String(Bytes);
        }

        /// <summary>
        /// Reads the first four bytes of the native mask as an int. Casting through uint before
        /// widening to long stops a high bit from making the value negative, which the
        /// IPAddress(long) constructor would reject. Example: bytes 0A 00 00 C8 read on a
        /// little-endian host give 0xC800000A, passed as 3355443210, which is 10.0.0.200.
        /// </summary>
        unsafe static public System.Net.IPAddress ToSystemIPAddress(CRxIPv4Subnetmask* xSub)
        {
            return new System.Net.IPAddress((long)(uint)(*(int*)xSub));
        }

        /// <summary>
        /// The same conversion as the subnet mask overload, applied to a native IPv4 address.
        /// </summary>
        unsafe static public System.Net.IPAddress ToSystemIPAddress(CRxIPv4* xIP)
        {
            return new System.Net.IPAddress((long)(uint)(*(int*)xIP));
        }

        /// <summary>
        /// Writes the IPv4 address into the first four bytes of pxResult and returns the same
        /// pointer, so the call can be used inline. IPv6 and other families throw before anything
        /// is written. The caller must point pxResult at writable storage.
        /// </summary>
        unsafe static public CRxIPv4* ToCRxIPv4(CRxIPv4* pxResult, System.Net.IPAddress xAddress)
        {
            if (xAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                object[] args = new object[] { };
                throw RxException.CreateFirst(((System.Net.Sockets.AddressFamily)xAddress.AddressFamily).ToString() + " Not Supported ", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToCRxIPv4", 0x313, args);
            }
            *(int*)pxResult = (int)xAddress.Address;
            return pxResult;
        }

        /// <summary>
        /// The same contract as ToCRxIPv4, but the four bytes come from GetAddressBytes read
        /// through BitConverter. On a little-endian host this gives the same value as the Address
        /// property.
        /// </summary>
        unsafe static public CRxIPv4Subnetmask* ToCRxSubnetmask(CRxIPv4Subnetmask* pxResult, System.Net.IPAddress xAddress)
        {
            if (xAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                object[] args = new object[] { };
                throw RxException.CreateFirst(((System.Net.Sockets.AddressFamily)xAddress.AddressFamily).ToString() + " Not Supported ", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToCRxSubnetmask", 0x31f, args);
            }
            *(int*)pxResult = (int)BitConverter.ToUInt32(xAddress.GetAddressBytes(), 0);
            return pxResult;
        }

        /// <summary>
        /// Packs the MAC bytes into a 64-bit value with the first byte lowest, then writes all
        /// eight bytes to pxResult. Example: bytes 01 02 03 04 05 06 become 0x060504030201, with
        /// the two top bytes zero. An empty address writes zero.
        /// </summary>
        unsafe static public CRxMAC* ToCRxMac(CRxMAC* pxResult, System.Net.NetworkInformation.PhysicalAddress xPhysicalAddress)
        {
            int num;
            ulong uiAddress = 0L;
            for (num = xPhysicalAddress.GetAddressBytes().Length - 1; num >= 0; num--)
            {
                // Walking from the last byte down, and shifting left at each step, leaves byte 0
                // in the lowest eight bits.
                uiAddress = xPhysicalAddress.GetAddressBytes()[num] | (uiAddress << 8);
            }
            *(ulong*)pxResult = uiAddress;
            return pxResult;
        }


        /// <summary>
        /// Formats a byte count in binary units (powers of 1024), taking the unit index from the
        /// integer part of the base-1024 logarithm. The number has one decimal place and uses the
        /// current culture's number format. Example: for 1536 the logarithm is about 1.06, so the
        /// index is 1, 1536 / 1024 = 1.5, and the result is "1.5 KB". Zero gives "0.0 Bytes" and
        /// -2048 gives "-2.0 KB".
        /// </summary>
        static public string ToByteString(long value)
        {
		    if (value < 0L) 
            {
                // A negative value is formatted by its magnitude, with a leading minus sign.
                return "-" + ToByteString(-value);
            }
            string[] sCaptions = new string[] { "Bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            // Zero is handled on its own because Log(0) is negative infinity and would not give a
            // valid index.
            if (value == 0) 
            {
                return "0.0 " + sCaptions[0];
            }

            int iIndex = (int)(System.Math.Log(value, 1024));
            // 1L << (iIndex*10) is 1024 to the power iIndex. long.MaxValue reaches only index 6
            // (EB), so the shift never goes beyond 60 bits, and decimal division keeps the
            // quotient exact before rounding.
            decimal dValue = ((decimal)value)/(1L << (iIndex*10));
            return String.Format("{0:n1} {1}", dValue, sCaptions[iIndex]);			
        }        
    }
}
