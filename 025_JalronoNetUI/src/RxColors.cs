/*
 * Holds shared colors, brushes and pens as static fields. RxColors mixes fixed palette values with
 * colors read from the default DevExpress skin; its static constructor reads them once, and they
 * are read again whenever the default look-and-feel style changes. Each refresh ends by rebuilding
 * RxPens and RxBrushes from the new colors, so their fields then point to new objects, and
 * references kept from before still carry the old colors.
 */
using System;
using System.Drawing;

namespace Jalrono.Net.UI {
public class RxColors {

  /// <summary>
  /// Skin-dependent colors, assigned only by _Update at startup and on each style change.
  /// </summary>
  public static Color Blue;
  public static Color BlueHighlight;
  public static Color BlueInactive;
  public static Color BlueInactiveHighlight;
  public static Color Orange;
  public static Color Orange20;
  public static Color Orange30;
  public static Color Window;
  public static Color Control;
  public static Color Border;
  public static Color Blue20;
  public static Color Blue30;

  /// <summary>
  /// Fixed colors set by field initializers; these run before the static constructor, so they are
  /// in place when _Update rebuilds brushes and pens that read them, such as StandardBlue20 or
  /// LightBorder.
  /// </summary>
  public static Color DorbemexBlue = Color.FromArgb(45,63,81);
  public static Color DorbemexBlueHighlight = Color.FromArgb(70, 99, 128);

  public static Color StandardBlue20 = Color.FromArgb(220,235,252);
  public static Color StandardBlue30 = Color.FromArgb(202, 225, 250);
  public static Color StandardBlue40 = Color.FromArgb(184,215,249);
  public static Color StandardBlue50 = Color.FromArgb(167,205,247);
  public static Color LightBlue = Color.FromArgb(88, 165, 249);
  public static Color BlueHover = Color.FromArgb(121,172,239);
  public static Color BluePressed = Color.FromArgb(81,129,239);
  public static Color StandardGreen = Color.FromArgb(67,191,67);
  public static Color LightGreen = Color.FromArgb(91,255,173);
  public static Color StandardRed = Color.FromArgb(188, 6, 19);
  public static Color LightRed = Color.FromArgb(255, 85, 85);
  public static Color StandardOrange = Color.FromArgb(202,81,0);
  public static Color StandardOrange20 = Color.FromArgb(251,228,204);
  public static Color StandardWhite = Color.FromArgb(240,240,240);
  public static Color LightWhite = Color.FromArgb(253, 253, 253);
  public static Color StandardBorder = Color.LightGray;
  public static Color LightBorder = Color.FromArgb(0xF1, 0xF1, 0xF1);
  public static Color LightBackground = Color.FromArgb(0xF8, 0xF8, 0xF8);
  public static Color DimBlack = Color.FromArgb(45, 45, 48);
  public static Color LighterBlack = Color.FromArgb(63, 63, 70);
  public static Color DarkBlack = Color.FromArgb(29, 29, 29);

  static RxColors() {
    // Refreshes follow the default look-and-feel's StyleChanged event, and _Update fills the skin
    // colors before first use.
    DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += DevExpress_StyleChanged;
    _Update();
  }

  public static void DevExpress_StyleChanged(object sender, EventArgs e) {
    _Update();
  }

  private static void _Update() {
    // Window, Control and Border are read first because the fallbacks and tints below blend
    // against Control.
    var skin = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
    Window = skin.Colors.GetColor("Window");
    Control = skin.Colors.GetColor("Control");
    Border = skin.Colors.GetColor("Border");
    // The second GetColor argument is used when the skin has no color under that name: Blue falls
    // back to SteelBlue, and the highlight and inactive variants fall back to SteelBlue blended
    // with Control at .8, .3 and .6.
    Blue = skin.Colors.GetColor("Blue", Color.SteelBlue);
    BlueHighlight = skin.Colors.GetColor("BlueHighlight", Color.SteelBlue.Blend(Control,0.8));
    BlueInactive = skin.Colors.GetColor("BlueInactive", Color.SteelBlue.Blend(Control , .3));
    BlueInactiveHighlight = skin.Colors.GetColor("BlueInactiveHighlight", Color.SteelBlue.Blend(Control, .6));
    Orange = skin.Colors.GetColor("Orange", Color.Orange);
    // Tints come from the resolved Blue and Orange, so they follow the skin's values when it
    // defines them.
    Blue20 = Blue.Blend(Control , .2);
    Blue30 = Blue.Blend(Control, .3);
    Orange20 = Orange.Blend(Control, .2);
    Orange30 = Orange.Blend(Control, .3);
    // Pens and brushes take their color when created, so they are rebuilt here, after every color
    // above is set.
    RxPens.Update();
    RxBrushes.Update();
  }
}
/// <summary>
/// Brush counterparts of RxColors for the skin-dependent colors and part of the fixed palette;
/// Update replaces each field with a new SolidBrush.
/// </summary>
public class RxBrushes {
  public static Brush Blue;
  public static Brush BlueHighlight;
  public static Brush BlueInactive;
  public static Brush BlueInactiveHighlight;
  public static Brush Orange;
  public static Brush Window;
  public static Brush Control;
  public static Brush Border;
  public static Brush Blue20;
  public static Brush Blue30;

  public static Brush StandardBlue20;
  public static Brush StandardBlue30;
  public static Brush BlueHover;
  public static Brush BluePressed;
  public static Brush StandardWhite;
  public static Brush LightWhite;
  public static Brush StandardBorder;

  static RxBrushes() {
    // Runs on first use of the type; RxColors._Update calls Update again on each style change.
    Update();
  }
  public static void Update() {
    Blue = new SolidBrush(RxColors.Blue);
    BlueHighlight = new SolidBrush(RxColors.BlueHighlight);
    BlueInactive = new SolidBrush(RxColors.BlueInactive);
    BlueInactiveHighlight = new SolidBrush(RxColors.BlueInactiveHighlight);
    Orange = new SolidBrush(RxColors.Orange);
    Window = new SolidBrush(RxColors.Window);
    Control = new SolidBrush(RxColors.Control);
    Border = new SolidBrush(RxColors.Border);
    Blue20 = new SolidBrush(RxColors.Blue20);
    Blue30 = new SolidBrush(RxColors.Blue30);
    StandardBlue20 = new SolidBrush(RxColors.StandardBlue20);
    StandardBlue30 = new SolidBrush(RxColors.StandardBlue30);
    BlueHover = new SolidBrush(RxColors.BlueHover);
    BluePressed = new SolidBrush(RxColors.BluePressed);
    StandardWhite = new SolidBrush(RxColors.StandardWhite);
    LightWhite = new SolidBrush(RxColors.LightWhite);
    StandardBorder = new SolidBrush(RxColors.StandardBorder);
  }
}
/// <summary>
/// Pen counterparts of RxColors for the skin-dependent colors plus LightBorder, rebuilt by Update
/// the same way as RxBrushes.
/// </summary>
public class RxPens {
  public static Pen Blue;
  public static Pen BlueHighlight;
  public static Pen BlueInactive;
  public static Pen BlueInactiveHighlight;
  public static Pen Orange;
  public static Pen Window;
  public static Pen Control;
  public static Pen Border;
  public static Pen Blue20;
  public static Pen Blue30;

  public static Pen LightBorder;

  static RxPens() {
    Update();
  }

  public static void Update() {
    Blue = new Pen(RxColors.Blue);
    BlueHighlight = new Pen(RxColors.BlueHighlight);
    BlueInactive = new Pen(RxColors.BlueInactive);
    BlueInactiveHighlight = new Pen(RxColors.BlueInactiveHighlight);
    Orange = new Pen(RxColors.Orange);
    Window = new Pen(RxColors.Window);
    Control = new Pen(RxColors.Control);
    Border = new Pen(RxColors.Border);
    Blue20 = new Pen(RxColors.Blue20);
    Blue30 = new Pen(RxColors.Blue30);
    LightBorder = new Pen(RxColors.LightBorder);
  }
}
}
