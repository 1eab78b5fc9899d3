/*
 * Copies a Bitmap into a new BGRA Image with one byte per channel. LockBits converts any source
 * format to 32bpp ARGB, whose bytes lie in memory as B, G, R, A. Rows are copied one at a time
 * because Stride may differ from width × 4, and the bits are unlocked in finally even if a copy
 * throws.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public partial class Conv
    {
        static public unsafe Image ToImage(Bitmap bmp)
        {
            var xImage = new Image(bmp.Width, bmp.Height, EPixelType.BGRA, EDataType.UByte);
            BitmapData xData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            try
            {
                int iLine = bmp.Width * 4;
                for (int iY = 0; iY < bmp.Height; iY++)
                    Buffer.MemoryCopy((byte*)xData.Scan0 + iY * xData.Stride, (byte*)xImage.GetDataPtr() + iY * iLine, iLine, iLine);
            }
            finally
            {
                bmp.UnlockBits(xData);
            }
            return xImage;
        }
    }
}
