/*
 * Builds a closed GraphicsPath outlining a rectangle whose chosen corners are rounded
 * quarter-circle arcs and whose other corners stay square. The convenience overloads default to a
 * radius of 5 and all four corners, and every one of them forwards to the six-argument Create.
 * That method traces the outline clockwise from the top-left corner. The caller owns the returned
 * GraphicsPath, which is IDisposable.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jalrono.Net.GUI
{
    /// <summary>
    /// Define an roudend rectangle object
    /// </summary>

#pragma warning disable 1591
    public class RoundedRectangle
    {
        /// <summary>
        /// Flag values are distinct powers of two, so corners can be combined with |, as All does.
        /// </summary>
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        public static GraphicsPath Create(Rectangle xRect)
        {

            return Create(xRect.X, xRect.Y, xRect.Width, xRect.Height, 5,RectangleCorners.All);
        }
        public static GraphicsPath Create(int iX, int iY, int iWidth, int iHeight)
        {

            return Create(iX, iY, iWidth, iHeight, 5,RectangleCorners.All);
        }


        /// <summary>
        /// Create a new graphics path with a rouded rectangle in it
        /// </summary>
        /// <param name="xRect">Rectangle to be roudend</param>
        /// <param name="iRadius">Rouded angle radius</param>
        /// <returns>Graphics path</returns>
        public static GraphicsPath Create(Rectangle xRect, int iRadius)
        {
            return Create(xRect.X, xRect.Y, xRect.Width, xRect.Height, iRadius,RectangleCorners.All);
        }
        /// <summary>
        /// Create a new graphics path with a rouded rectangle in it
        /// </summary>
        /// <param name="iX">Left</param>
        /// <param name="iY">Top</param>
        /// <param name="iWidth">Width</param>
        /// <param name="iHeight">Height</param>
        /// <param name="iRadius">Rouded angle radius</param>
        /// <returns>Graphics path</returns>
        public static GraphicsPath Create(int iX, int iY, int iWidth, int iHeight, int iRadius)
        {
            return Create(iX, iY, iWidth, iHeight, iRadius,RectangleCorners.All);
        }
        public static GraphicsPath Create(Rectangle xRect, int iRadius, RectangleCorners eCorners)
        {
            return Create(xRect.X, xRect.Y, xRect.Width, xRect.Height, iRadius, eCorners);
        }



        public static GraphicsPath Create(int iX, int iY, int iWidth, int iHeight, int iRadius
             , RectangleCorners eCorners)
        {

            // iW and iH are the right and bottom edges, not sizes. For example, (0, 0, 100, 50,
            // radius 5) gives iW 100, iH 50, xx 95, yy 45, x 5, y 5, D 10, ww 90 and hh 40; ww and
            // hh are the left and top of the arc boxes for the right and bottom corners.
            int iW = iX + iWidth, iH = iY + iHeight;
            int xx = iW - iRadius, yy = iH - iRadius;
            int x = iX + iRadius, y = iY + iRadius;
            int D = iRadius * 2;
            int ww = iW - D, hh = iH - D;

            GraphicsPath oPath = new GraphicsPath();
            oPath.StartFigure();
            // Upper left
            if ((eCorners & RectangleCorners.TopLeft) != 0)
                oPath.AddArc(iX, iY, D, D, 180f, 90f);
            else
            {
                // A square corner is drawn as two lines meeting at the corner point, starting and
                // ending where the arc would, so the straight edges that join it line up in both
                // cases.
                oPath.AddLine(iX, y, iX, iY);
                oPath.AddLine(iX, iY, x, iY);
            }

            oPath.AddLine(x, iY, xx, iY);
            // Upper right
            if ((eCorners & RectangleCorners.TopRight) != 0)
                oPath.AddArc(ww, iY, D, D, 270f, 90f);
            else
            {
                oPath.AddLine(xx, iY, iW, iY);
                oPath.AddLine(iW, iY, iW, y);
            }

            oPath.AddLine(iW, y, iW, yy);

            // Bottom right                        
            if ((eCorners & RectangleCorners.BottomRight) != 0)
                oPath.AddArc(ww, hh, D, D, 0f, 90f);
            else
            {
                oPath.AddLine(iW, yy, iW, iH);
                oPath.AddLine(iW, iH, xx, iH);
            }

            oPath.AddLine(xx, iH, x, iH);

            // Bottom left         
            if ((eCorners & RectangleCorners.BottomLeft) != 0)
                oPath.AddArc(iX, hh, D, D, 90f, 90f);
            else
            {
                oPath.AddLine(x, iH, iX, iH);
                oPath.AddLine(iX, iH, iX, yy);
            }

            oPath.AddLine(iX, yy, iX, y);
            // Closes the outline back to the starting point on the left edge.
            oPath.CloseFigure();

            return oPath;
        }
    }
}
#pragma warning restore 1591
