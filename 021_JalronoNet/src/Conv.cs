/*
 * Converts between native CRx data reached through unsafe pointers and .NET types: strings, pixel
 * formats in both directions, and IPv4 addresses, subnet masks and MAC addresses. Native-to-.NET
 * methods read through the pointer and build new managed objects. .NET-to-native methods write
 * into memory the caller provides and return that same pointer, so calls can be nested. Each
 * pointer must point at valid memory of the named type. Unsupported formats or address families
 * end in an RxException made by CreateFirst.
 */
using System;
using System.Drawing.Imaging;

using Jalrono.InteropNet.Runtime28;
using Jalrono.InteropNet.Runtime30;

namespace Jalrono.Net
{
    /// <summary>
    /// Conversions between .Net and CRx.Core datatypes.
    /// </summary>
    public partial class Conv
    {
        #region public
        // ------------------------------------------------------------------
        /// <summary>
        /// Converts a CRx.Core array of strings to .Net's string[].
        /// </summary>
        unsafe public static string[] ToArray(CRxArrayString* axData)
        {
            // GetSize is read again on each loop pass, so the array length and the loop bound
            // agree only while the native array is not changed; an empty native array yields an
            // empty string[].
            string[] teRxArrayString = new string[axData->GetSize()];
            for (uint i = 0; i < axData->GetSize(); i++)
            {
                // Each element is copied into a new managed string up to its terminating null, so
                // the result does not depend on the native array staying alive.
                teRxArrayString[i] = new string(axData->GetAt(i).Str());
            }
            return teRxArrayString;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Converts a CRx.Core.String to .Net's string.
        /// </summary>
        unsafe public static string ToString(CRxString* sxString)
        {
            // Copies the characters behind Str() into a new managed string, up to their
            // terminator.
            return new string(sxString->Str());
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Converts a ASCII C-String to .Net's string.
        /// </summary>
        unsafe public static string ToString(sbyte* pcString)
        {
            return new string(pcString);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Converts .Net's System.Drawing.Image to an Image.
        /// </summary>
        public static Image ToImage(System.Drawing.Image img)
        {
            // Copies img into a new Bitmap, whatever its concrete Image type, and passes it to the
            // Bitmap overload of ToImage.
            return ToImage(new System.Drawing.Bitmap(img));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Converts .Net's System.Windows.Media.PixelFormat to Jalrono.Net.PixelFormat.
        /// </summary>
        public static PixelFormat ToPixelFormat(System.Windows.Media.PixelFormat SFormat)
        {
            PixelFormat teRxFormat = new PixelFormat();

            if (null == teRxFormat)
                throw RxException.CreateFirst("Error creating new Jalrono::Net::PixelFormat.", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 594);

                // ------------------------------------------
            if (SFormat.Equals(System.Windows.Media.PixelFormats.Gray8))
                {
                // Each supported WPF format maps to one channel layout and one per-channel data
                // type; formats not listed fall through to the final else and throw.
                teRxFormat.eDataType = EDataType.DT_UNSIGNED_BYTE;
                teRxFormat.ePixelType = EPixelType.PT_LUMINANCE;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Gray16))
            {
                teRxFormat.eDataType = EDataType.DT_INT16;
                teRxFormat.ePixelType = EPixelType.PT_LUMINANCE;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Gray32Float))
            {
                teRxFormat.eDataType = EDataType.DT_FLOAT;
                teRxFormat.ePixelType = EPixelType.PT_LUMINANCE;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Bgr24))
            {
                teRxFormat.eDataType = EDataType.DT_UNSIGNED_BYTE;
                teRxFormat.ePixelType = EPixelType.PT_BGR;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Bgr32))
            {
                // Bgr32 and Bgra32 both map to PT_BGR_ALPHA with byte data, so converting back
                // gives Bgra32 for either.
                teRxFormat.eDataType = EDataType.DT_UNSIGNED_BYTE;
                teRxFormat.ePixelType = EPixelType.PT_BGR_ALPHA;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Bgra32))
            {
                teRxFormat.eDataType = EDataType.DT_UNSIGNED_BYTE;
                teRxFormat.ePixelType = EPixelType.PT_BGR_ALPHA;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Rgb24))
            {
                teRxFormat.eDataType = EDataType.DT_UNSIGNED_BYTE;
                teRxFormat.ePixelType = EPixelType.PT_RGB;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Rgb48))
            {
                // Rgb48 and Rgba64 use 16 bits per channel and map to DT_INT16, like Gray16.
                teRxFormat.eDataType = EDataType.DT_INT16;
                teRxFormat.ePixelType = EPixelType.PT_RGB;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Rgba64))
            {
                teRxFormat.eDataType = EDataType.DT_INT16;
                teRxFormat.ePixelType = EPixelType.PT_RGBA;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Rgba128Float))
            {
                teRxFormat.eDataType = EDataType.DT_FLOAT;
                teRxFormat.ePixelType = EPixelType.PT_RGBA;
            }
                // ------------------------------------------
            else if (SFormat.Equals(System.Windows.Media.PixelFormats.Rgb128Float))
            {
                // Rgb128Float maps to PT_RGBA like Rgba128Float; the reverse conversion returns
                // Rgb128Float for DT_FLOAT with PT_RGBA.
                teRxFormat.eDataType = EDataType.DT_FLOAT;
                teRxFormat.ePixelType = EPixelType.PT_RGBA;
            }
                // ------------------------------------------
            else
                throw RxException.CreateFirst("Unsupported PixelFormat (" + Convert.ToString(SFormat) + ")", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 654);

            // Reached only when one branch has set both members.
            return teRxFormat;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Converts Jalrono.Net's Jalrono.Net,PixelFormat to .Net's System.Windows.Media.PixelFormat.
        /// </summary>
        public static  System.Windows.Media.PixelFormat ToPixelFormat(EPixelType ePixelType, EDataType eDataType)
        {
            // Chooses by data type, then by pixel type. The four Bayer layouts map to the gray
            // format of matching depth, as PT_LUMINANCE does. A pair with no case, such as
            // DT_UNSIGNED_BYTE with PT_RGBA or DT_FLOAT with PT_RGB, breaks out of the switch and
            // reaches the throw.
            switch(eDataType)
            {
                // ------------------------------------------
                case EDataType.DT_UNSIGNED_BYTE:
                    switch(ePixelType)
                    {
                        case EPixelType.PT_LUMINANCE:
                        case EPixelType.PT_BAYER_RGGB:
                        case EPixelType.PT_BAYER_GBRG:
                        case EPixelType.PT_BAYER_GRBG:
                        case EPixelType.PT_BAYER_BGGR:
                            return System.Windows.Media.PixelFormats.Gray8;

                        case EPixelType.PT_RGB:
                            return System.Windows.Media.PixelFormats.Rgb24;

                        case EPixelType.PT_BGR:
                            return System.Windows.Media.PixelFormats.Bgr24;

                        case EPixelType.PT_BGR_ALPHA:
                            // PT_BGR_ALPHA is accepted only for byte data.
                            return System.Windows.Media.PixelFormats.Bgra32;
                    }
                    break;

                // ------------------------------------------
                case EDataType.DT_INT16:
                    // For 16-bit data, only the gray, Bayer, PT_RGB and PT_RGBA layouts are
                    // handled; BGR layouts break out and throw.
                    switch(ePixelType)
                    {
                        case EPixelType.PT_LUMINANCE:
                        case EPixelType.PT_BAYER_RGGB:
                        case EPixelType.PT_BAYER_GBRG:
                        case EPixelType.PT_BAYER_GRBG:
                        case EPixelType.PT_BAYER_BGGR:
                            return System.Windows.Media.PixelFormats.Gray16;

                        case EPixelType.PT_RGB:
                            return  System.Windows.Media.PixelFormats.Rgb48;

                        case EPixelType.PT_RGBA:
                            return System.Windows.Media.PixelFormats.Rgba64;
                    }
                    break;

                // ------------------------------------------
                case EDataType.DT_FLOAT:
                    // For float data, only the gray, Bayer and PT_RGBA layouts are handled; PT_RGB
                    // breaks out and throws.
                    switch(ePixelType)
                    {
                        case EPixelType.PT_LUMINANCE:
                        case EPixelType.PT_BAYER_RGGB:
                        case EPixelType.PT_BAYER_GBRG:
                        case EPixelType.PT_BAYER_GRBG:
                        case EPixelType.PT_BAYER_BGGR:
                            return System.Windows.Media.PixelFormats.Gray32Float;

                        case EPixelType.PT_RGBA:
                            return System.Windows.Media.PixelFormats.Rgb128Float;
                    }
                    break;
            }

            // Also reached for any eDataType value outside the three handled cases.
            throw RxException.CreateFirst("Unsupported PixelFormat (" + Convert.ToString(ePixelType) + ", " + Convert.ToString(eDataType) + ")", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToPixelFormat", 584);
        }

        //------------------------------------
        public static string ToBase64(byte[] Bytes)
        {
            // Gives the standard base64 text of the bytes. An empty array gives an empty string,
            // and a null array makes Convert.ToBase64String throw ArgumentNullException.
            return Convert.ToBase64String(Bytes);
        }

        // ------------------------------------------------------------------
        // Convert IP
        unsafe public static System.Net.IPAddress ToSystemIPAddress(Jalrono.Core.Network.CRxIPv4Subnetmask* xSub)
        {
            // Reads the first four bytes at the pointer as a uint. IPAddress takes the low byte as
            // the first octet, so on a little-endian machine the bytes become octets in memory
            // order: bytes 255 255 255 0 give 255.255.255.0.
            return new System.Net.IPAddress(*(uint*)xSub);
        }

        // ------------------------------------------------------------------
        // Convert IP
        unsafe public static System.Net.IPAddress ToSystemIPAddress(Jalrono.Core.Network.CRxIPv4* xIP)
        {
            // Same reading as the subnet overload: on a little-endian machine, the first four
            // bytes in memory order become the four octets.
            return new System.Net.IPAddress(*(uint*)xIP);
        }

        // ------------------------------------------------------------------
        unsafe public static Jalrono.Core.Network.CRxIPv4* ToCRxIPv4(Jalrono.Core.Network.CRxIPv4* pxIP, System.Net.IPAddress xAddress)
        {
            // Only IPv4 is accepted; the check runs before the Address property, which throws for
            // IPv6.
            if (xAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                throw RxException.CreateFirst(xAddress.AddressFamily.ToString() + " Not Supported ", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToCRxIPv4", 685);

            *(uint*)pxIP = (uint)xAddress.Address;                    
            // The four bytes written hold the octets in the same memory order that
            // ToSystemIPAddress reads, so the two conversions round-trip.
            return pxIP;
        }

        // ------------------------------------------------------------------
        unsafe public static Jalrono.Core.Network.CRxIPv4Subnetmask* ToCRxSubnetmask(Jalrono.Core.Network.CRxIPv4Subnetmask* pxSubnetmask, System.Net.IPAddress xAddress)
        {
            // Rejects non-IPv4 addresses, since GetAddressBytes would return 16 bytes for IPv6.
            if (xAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                throw RxException.CreateFirst(xAddress.AddressFamily.ToString() + " Not Supported ", "Jalrono.Net.Conv.cpp", "Jalrono::Net::Conv::ToCRxSubnetmask", 698);

            *(uint*)pxSubnetmask = BitConverter.ToUInt32(xAddress.GetAddressBytes(), 0);
            // BitConverter packs the four address bytes in machine byte order, so on a
            // little-endian machine they land in memory in their original order, matching
            // ToSystemIPAddress.
            return pxSubnetmask;
        }

        // ------------------------------------------------------------------
        unsafe public static  Jalrono.Core.Network.CRxMAC* ToCRxMac(Jalrono.Core.Network.CRxMAC* pxMac, System.Net.NetworkInformation.PhysicalAddress xPhysicalAddress)
        {
            ulong uMac;         // result
            int i;

            uMac = 0;

            // Walks the bytes from last to first and shifts the result left by eight each time, so
            // the first byte ends in the lowest bits: 00-11-22-33-44-55 gives 0x554433221100. An
            // empty address gives 0, and with more than eight bytes the last ones are shifted out.
            for (i = xPhysicalAddress.GetAddressBytes().Length - 1; i >= 0; i--)
                uMac = (uMac << 8) | xPhysicalAddress.GetAddressBytes()[i];

            (*pxMac) = uMac;

            return pxMac;
        }
        #endregion // public
    }
}
