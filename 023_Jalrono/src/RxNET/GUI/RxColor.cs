/*
 * Shared static colors, pens and a brush, plus two helpers that paint a header background as two
 * stacked bands, each filled with a vertical gradient brush. RxComboBox reads these colors for its
 * item gradients.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RxNET.GUI
{
  public class RxColor
  {
    /// <summary>
    /// Colors
    /// </summary>
    public static Color LightBlue1 = Color.FromArgb(253, 254, 255); // rgb(253,254,255)
    public static Color LightBlue2 = Color.FromArgb(230, 240, 250); // rgb(230,240,250)
    public static Color Blue1 = Color.FromArgb(220, 230, 244);  // rgb(220,230,244)
    public static Color Blue2 = Color.FromArgb(221, 233, 247); // rgb(221,233,247)
    public static Color MenuLine = Color.FromArgb(160, 175, 195); // rgb(160,175,195)
    public static Color Border = Color.LightGray;
    public static Color LightGray1 = Color.FromArgb(246, 247, 249); // rgb(246,247,249)
    public static Color LightGray2 = Color.FromArgb(241, 242, 244); // rgb(241,242,244)
  }
  public class RxPens
  {
    /// <summary>
    /// Pens
    /// </summary>
    public static Pen MenuLine = new Pen(RxColor.MenuLine);
    /// <summary>
    /// Static initializers copy RxColor values when RxPens is first used, so later reassigning an
    /// RxColor field does not change these pens.
    /// </summary>
    public static Pen Border = new Pen(RxColor.Border);
    public static Pen LightBlue1 = new Pen(RxColor.LightBlue1);
  }
  public class RxBrushes
  {
    /// <summary>
    /// Orange with alpha 30 of 255, a mostly see-through overlay.
    /// </summary>
    public static Brush Orange30 = new SolidBrush(Color.FromArgb(30, Color.Orange));
  }
  public class RxDraw
  {
    public static void HeaderBlue(Graphics g, Size size)
    {
      int h = size.Height;
      int w = size.Width;
          
      // Header
      int half = h / 2;

      // Integer division sets the band split, e.g. h = 99 gives half = 49, so the top gradient
      // runs from y = 0 to y = 49.
      Point pt = new Point(0, 0);
      Point pt2 = new Point(0, half);

      LinearGradientBrush myBrush = new LinearGradientBrush(pt, pt2,
        RxColor.LightBlue1, RxColor.LightBlue2);

      Point pt3 = new Point(0, half);
      Point pt4 = new Point(0, h);

      // Both ends are Blue1, so the lower band is one uniform color.
      LinearGradientBrush myBrush2 = new LinearGradientBrush(pt3, pt4,
        RxColor.Blue1, RxColor.Blue1);

      g.FillRectangle(myBrush, 0, 0, w, half);

      g.FillRectangle(myBrush2, 0, half, w, h);

      myBrush2.Dispose();
    }
    /// <summary>
    /// Same two-band layout as HeaderBlue, but the top band is plain white and the lower band
    /// shades from LightGray1 to LightGray2.
    /// </summary>
    public static void HeaderGray(Graphics g, Size size)
    {
      int h = size.Height;
      int w = size.Width;

      // Header
      Color c1 = Color.White;
      Color c2 = Color.White;

      int half = h / 2;

      Point pt = new Point(0, 0);
      Point pt2 = new Point(0, half);

      LinearGradientBrush myBrush = new LinearGradientBrush(pt, pt2, c1, c2);

      // Footer
      Point pt3 = new Point(0, half);
      Point pt4 = new Point(0, h);

      LinearGradientBrush myBrush2 = new LinearGradientBrush(pt3, pt4,
                              RxColor.LightGray1, RxColor.LightGray2);

      g.FillRectangle(myBrush, 0, 0, w, half);

      g.FillRectangle(myBrush2, 0, half, w, h);

      myBrush2.Dispose();
    }
  }
}
