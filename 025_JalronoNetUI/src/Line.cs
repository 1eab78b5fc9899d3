/*
 * Draws a horizontal or vertical line, painted by OnPaint with a cached brush. The color, effect
 * and orientation setters and every size change rebuild that brush through _UpdateBrush and then
 * invalidate, so OnPaint only reads m_xLineBrush and m_iLineSize. The Fade brush is built from the
 * current size and BackColor, which is why a size change rebuilds it too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalrono.Net.UI {
public class Line : PictureBox {

  public enum EEffect {
    Solid,
    Fade
  }

  public enum EOrientation {
    Horizontal,
    Vertical
  }

  private int m_iLineSize;
  private Color m_xLineColor = new Color();
  /// <summary>
  /// Brush read by OnPaint and replaced by _UpdateBrush whenever color, effect, orientation or size
  /// changes.
  /// </summary>
  private Brush m_xLineBrush;
  private EOrientation m_eOrientation;
  private EEffect m_eEffect;

  public Line() {
    // UserPaint sends drawing through OnPaint, and ResizeRedraw with the double-buffer flags
    // repaints the whole line on resize without flicker.
    SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    m_eOrientation = EOrientation.Horizontal;
    m_iLineSize    = 1;
    m_xLineColor   = Color.LightGray;
    m_eEffect      = EEffect.Solid;
    // The default effect is Solid, so a plain SolidBrush matches what _UpdateBrush would build
    // here.
    m_xLineBrush   = new SolidBrush(m_xLineColor);
  }

  [DefaultValue(typeof(Color), "LightGray"),
   Category("Dorbemex"),
   RefreshProperties(RefreshProperties.Repaint)]
  public Color LineColor {
    get { return m_xLineColor; }
    set {
      m_xLineColor = value;
      _UpdateBrush();
      Invalidate();
    }
  }

  [DefaultValue(typeof(int), "1"),
   Category("Dorbemex"),
   RefreshProperties(RefreshProperties.Repaint)]
  public int LineSize {
    get { return m_iLineSize; }
    set {
      m_iLineSize = value;
      // Only the thickness follows LineSize, Height when horizontal and Width when vertical; the
      // length is left as it is.
      if (m_eOrientation == EOrientation.Horizontal) {
        Height = m_iLineSize;
      }
      else {
        Width = m_iLineSize;
      }
      Invalidate();
    }
  }

  [DefaultValue(typeof(EOrientation), "Horizontal"),
   Category("Dorbemex"),
   RefreshProperties(RefreshProperties.Repaint)]
  public EOrientation Orientation {
    get { return m_eOrientation; }
    set {
      m_eOrientation = value;
      // Swapping the sides turns the line, e.g. a 200x1 horizontal line becomes 1x200, so LineSize
      // still names the thickness.
      int iTemp = Height;
      Height = Width;
      Width = iTemp;
      _UpdateBrush();
      Invalidate();
    }
  }

  [DefaultValue(typeof(EEffect), "Solid"),
   Category("Dorbemex"),
   RefreshProperties(RefreshProperties.Repaint)]
  public EEffect Effect {
    get { return m_eEffect; }
    set {
      m_eEffect = value;
      _UpdateBrush();
      Invalidate();
    }
  }

  protected override void OnPaint(PaintEventArgs e) {
    if (m_eOrientation == EOrientation.Horizontal) {
      e.Graphics.FillRectangle(m_xLineBrush,0,0,Width,m_iLineSize);
    }
    else {
      e.Graphics.FillRectangle(m_xLineBrush, 0, 0, m_iLineSize, Height);
    }
  }

  protected override void OnSizeChanged(EventArgs e) {
    base.OnSizeChanged(e);
    _UpdateBrush();
    Invalidate();
  }


  protected void _UpdateBrush() {
    m_xLineBrush = null;

    switch (m_eEffect) {
      case EEffect.Solid:
        m_xLineBrush = new SolidBrush(m_xLineColor);
        break;

      // The gradient runs from BackColor to LineColor, and the triangular blend with focus 0.5 and
      // scale 1 puts full LineColor at the middle and BackColor at both ends.
      case EEffect.Fade:
        if (m_eOrientation == EOrientation.Horizontal) {
          m_xLineBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
              new Rectangle(0, 0, Width, m_iLineSize),
              BackColor,
              m_xLineColor,
              System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
        }
        else {
          m_xLineBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
              new Rectangle(0, 0, m_iLineSize, Height),
              BackColor,
              m_xLineColor,
              System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        }
        (m_xLineBrush as System.Drawing.Drawing2D.LinearGradientBrush).SetBlendTriangularShape(0.5f, 1f);
        break;
    }
  }
}
}
