using CLUViz.Net;
using System.Drawing;

namespace Jalrono.Net.App
{
    #region Type Define
    /// <summary>
    /// Specifies the text alignment
    /// </summary>
    public enum ETextVAlignment
    {
        /// <summary>
        /// Align text to top
        /// </summary>
        Top,
        /// <summary>
        /// Align text to bottom
        /// </summary>
        Bottom,
        /// <summary>
        /// Center text vertically
        /// </summary>
        Center
    }

    /// <summary>
    /// Specifies the text alignment
    /// </summary>
    public enum ETextHAlignment
    {
        /// <summary>
        /// Align text to left
        /// </summary>
        Left,
        /// <summary>
        /// Align text to right
        /// </summary>
        Right,
        /// <summary>
        /// Center text horizontally
        /// </summary>
        Center
    }

    /// <summary>
    /// Defines how point size is calculated
    /// </summary>
    public enum EPointSizeMode
    {
        /// <summary>
        /// Size is constant in pixels of screen
        /// </summary>
        SizeInScreenPixels,

        /// <summary>
        /// Size is calculated in the viewing to cover same area in model
        /// </summary>
        SizeInModelViewSpace
    }


    /// <summary>
    /// Defines how width is calculated
    /// </summary>
    public enum EWidthMode
    {
        /// <summary>
        /// Width is constant in pixels of screen
        /// </summary>
        WidthInScreenPixels,

        /// <summary>
        /// Width is calculated in the viewing to cover same area in model
        /// </summary>
        WidthInModelViewSpace,

        /// <summary>
        /// Width is calculated from radius
        /// </summary>
        WidthInPercentageOfRadius
    }
    #endregion //Type Define

}
