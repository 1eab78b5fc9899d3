#region Using Directives


using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

using Jalrono.Net;


#endregion

namespace Jalrono.Net.UI
{
    public static class Extensions
    {

        /// <summary>
        /// Draws a System.Drawing.RectangleF.
        /// </summary>
        /// <param name="xGraphics">Graphics object  to draw on.</param>
        /// <param name="xPen">Pen that determines the color, width, and style of the  rectangle.</param>
        /// <param name="xRect">System.Drawing.RectangleF structure that represents the  rectangle to draw.</param>

        public static void DrawRectangle(this Graphics xGraphics, Pen xPen, RectangleF xRect)
        { 
            xGraphics.DrawRectangle(xPen,xRect.X,xRect.Y,xRect.Width,xRect.Height); 
        }

        public static void MakeFontNicer(this Graphics xGraphics)
        {
            xGraphics.TextContrast           = 0;

            //DEFAULT    Specifies the default mode.
            //HighQuality    Specifies high quality, low speed rendering.
            //HighSpeed    Specifies high speed, low quality rendering.
            //Invalid    Specifies an invalid mode.
            //None    No anti-aliasing is performed. Each pixel is drawn using a pixel color that is chosen to  produce the best approximation of the ideal primitive.
            xGraphics.SmoothingMode          = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //Bicubic    Bicubic interpolation.
            //Default    Equivalent to the NearestNeighbor enumeration value.
            //High    Equivalent to the HighQualityBicubic enumeration value.
            //HighQualityBicubic    Bicubic interpolation with more accurate area averaging.
            //HighQualityBilinear    Bilinear interpolation with more accurate area averaging.
            //Invalid    Not a valid InterpolationMode enumeration.
            //Low    Equivalent to the Bilinear enumeration value.
            //NearestNeighbor    Nearest-neighbor interpolation.
            xGraphics.InterpolationMode      = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            xGraphics.PixelOffsetMode        = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            xGraphics.TextRenderingHint      = System.Drawing.Text.TextRenderingHint.SystemDefault;
        }

        /// <summary>
        /// Draws a colored border to form a box around a rectangle.
        /// </summary>
        /// <param name="xGraphics">The Graphics object.</param>
        /// <param name="xPen">The Pen object used to draw the border.</param>
        /// <param name="xRect">The rectangle that denotes the size of the border.</param>
        /// <param name="eStyles">The styles that records which border to draw.</param>
        public static void DrawBorder(this Graphics xGraphics, Pen xPen, Rectangle xRect, AnchorStyles eStyles)
        {
            if (eStyles.HasFlag(AnchorStyles.Left))
                xGraphics.DrawLine(xPen, xRect.Left, xRect.Top, xRect.Left, xRect.Bottom);
            if (eStyles.HasFlag(AnchorStyles.Right))
                xGraphics.DrawLine(xPen, xRect.Right, xRect.Top, xRect.Right, xRect.Bottom);
            if (eStyles.HasFlag(AnchorStyles.Top))
                xGraphics.DrawLine(xPen, xRect.Left, xRect.Top, xRect.Right, xRect.Top);
            if (eStyles.HasFlag(AnchorStyles.Bottom))
                xGraphics.DrawLine(xPen, xRect.Left, xRect.Bottom, xRect.Right, xRect.Bottom);
        }



        /// <summary>
        /// Blends the specified colors together.
        /// </summary>
        /// <param name="color">Color to blend onto the background color.</param>
        /// <param name="backColor">Color to blend the other color onto.</param>
        /// <param name="amount">How much of color to keep, "on top of" backColor.</param>
        /// <returns>The blended colors.</returns>
        public static Color Blend(this Color color, Color backColor, double amount)
        {
            byte r = (byte)((color.R * amount) + backColor.R * (1 - amount));
            byte g = (byte)((color.G * amount) + backColor.G * (1 - amount));
            byte b = (byte)((color.B * amount) + backColor.B * (1 - amount));
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Blends clr1 with clr2 in order to get more contrast for clr1
        /// </summary>
        /// <param name="color">Color to blend onto the background color.</param>
        /// <param name="backColor">Color to blend the other color onto.</param>
       /// <param name="amount">How much of color to keep, "on top of" backColor.</param>
        /// <returns>The blended colors.</returns>
        public static Color MoreContrast(this Color color, Color backColor, double amount)
        {
            if (backColor.GetBrightness() > 0.5)
                return color.Blend(Color.Black, amount);
            return color.Blend(Color.White, amount);
        }
    }



}
