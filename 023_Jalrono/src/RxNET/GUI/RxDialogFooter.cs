using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace RxNET.GUI
{
  /// <summary>
  /// Implements a footer with a light blue background and a rule on top. It is used
  /// to separate the buttons of a dialog from the background. Its height is fixed.
  /// </summary>
  [System.ComponentModel.Designer(typeof(FixedHeightUserControlDesigner))]
  public class RxDialogFooter : Panel
  {
    #region Constructors (1) 

    /// <summary>
    /// Constructor, sets the default values needed for design time.
    /// </summary>
    public RxDialogFooter()
      : base()
    {
      try
      {
        Color ftCol = Color.FromArgb(230, 240, 250);
        this.BackColor = ftCol;
        // The height is fixed at 42 here and again in SetBoundsCore, so the two values must be
        // kept the same.
        this.Height = 42;
        this.Dock = DockStyle.Bottom;
      }
      catch (Exception)
      {
        base.Dispose(true);
        throw;
      }
    }

    #endregion Constructors 

    #region Methods (2) 

    // Protected Methods (2) 

    /// <summary>
    /// Adds a rule on top of the footer.
    /// </summary>
    /// <param name="e">The event arguments for the paint event.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Width - 1 keeps the last pixel of the line inside the client area.
      int iRight = this.Width - 1;
      e.Graphics.DrawLine(Pens.LightGray, 0, 0, iRight, 0);
    }

    /// <summary>
    /// Overrides SetBoundsCore to fix the height of the control.
    /// </summary>
    /// <param name="iX">The x coordinate of the control.</param>
    /// <param name="iY">The y coordinate of the control.</param>
    /// <param name="iWidth">The width of the control.</param>
    /// <param name="iHeight">The height of the control.</param>
    /// <param name="specified">The specification of the bounds.</param>
    protected override void SetBoundsCore(int iX, int iY,
      int iWidth, int iHeight, BoundsSpecified specified)
    {
      // Ignores the height it is given, so layout, docking and code can never resize the footer
      // vertically.
      base.SetBoundsCore(iX, iY, iWidth, 42, specified);
    }

    #endregion Methods 
  }
}
