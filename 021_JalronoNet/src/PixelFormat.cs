using Jalrono.InteropNet.Runtime28;

namespace Jalrono.Net
{
    /// <summary>
    /// Class containing the data type and the pixel type
    /// </summary>
    public class PixelFormat
    {
        /// <summary>
        /// The pair is only meaningful together. Conv.ToPixelFormat maps both directions, and not
        /// every combination is accepted.
        /// </summary>
        public EPixelType ePixelType;
        public EDataType eDataType;
    }
}
