/*
 * Stores a unit factor for converting input positions and forwards each create call to the fill
 * method for its element type, 2D or 3D points or line strips. Every overload passes the target
 * object and the part-picking flag through unchanged.
 */
using Jalrono.Net;
using Jalrono.InteropNet.Runtime28;

namespace CLUViz.Net
{
    public partial class ViewToolBaseHelper
    {
        //## stored data
        private double m_dUnitFactor; //## [in] a factor for converting input positions (in can have different units)

        public ViewToolBaseHelper()
        {
            // The float literal 1.0f widens to exactly 1.0, so input and scene units match until a
            // tool sets another factor, such as 0.02.
            m_dUnitFactor = 1.0f; //## default is to use same units for input and internal scene
        }

        //##properties

        public double UnitFactor
        {
            get { return this.m_dUnitFactor; }
            set { this.m_dUnitFactor = value; }
        }

        //##methods

        //## tools
        public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint3D[] aColPntList, bool bEnablePartPicking)
        {
            _FillColorPointList3D(xObject, aColPntList, bEnablePartPicking);
        }

        public void _CreateColorPointList(StdVboMoniker xObject, ColorPoint2D[] aColPntList, bool bEnablePartPicking)
        {
            _FillColorPointList2D(xObject, aColPntList, bEnablePartPicking);
        }

        //## tools
        public void _CreateColorLineList(StdVboMoniker xObject, LineStrip2D[] aLineStripList, bool[] aLineStripListMask,
            bool bEnablePartPicking)
        {
            // The mask goes to the fill together with the strips, which lets that fill skip the
            // strips whose mask entry is false.
            _FillLineStripList2D(xObject, aLineStripList, aLineStripListMask, bEnablePartPicking);
        }

        public void _CreateColorLineList(StdVboMoniker xObject, LineStrip3D[] aLineStripList, bool[] aLineStripListMask, bool bEnablePartPicking)
        {
            _FillLineStripList3D(xObject, aLineStripList, aLineStripListMask, bEnablePartPicking);
        }

        //## tools
        public void _CreateColorLineList(StdVboMoniker xObject, LineStrip2D[] aLineStripList, bool bEnablePartPicking)
        {
            _FillLineStripList2D(xObject, aLineStripList, bEnablePartPicking);
        }
    }
}
