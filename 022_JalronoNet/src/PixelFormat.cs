/*
 * Pairs a pixel type with a data type; Conv.ToPixelFormat fills in both fields.
 */
using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    public class PixelFormat
    {
        public EPixelType ePixelType;
        public EDataType eDataType;

        public PixelFormat()
        {
        }
    }
}
