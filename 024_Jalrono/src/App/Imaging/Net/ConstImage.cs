/*
 * Exposes read-only properties of a native image. Each getter asks Module1 about the pointer held
 * by NativeImageBase on every access, so no value is cached.
 */
using App.Native.Net;

namespace App.Imaging.Net
{
    public class ConstImage : NativeImageBase
    {
        public unsafe ConstImage(CRxImage* xNative)
        :
            base(xNative)
        {

        }

        public ConstImage()
        {

        }

        public unsafe int Width
        {
            get
            {
                // Module1 returns the width as a pointer, so it is dereferenced here; ID and
                // Timestamp come back as plain values.
                return *Module1.GetImageWidthPointer(m_pxNative);
            }
        }

        public unsafe uint ID
        {
            get
            {
                return Module1.GetImageId(m_pxNative);
            }
        }

        public unsafe double Timestamp
        {
            get
            {
                return Module1.GetImageTimestamp(m_pxNative);
            }
        }
    }
}
