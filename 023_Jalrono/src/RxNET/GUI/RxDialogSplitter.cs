using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace RxNET.GUI
{
  /// <summary>
  /// Implements a narrow panel that draws a dashed vertical line in its middle,
  /// used to separate neighbouring parts of a dialog.
  /// </summary>
  public class RxDialogSplitter : Panel
  {
    #region Constructors (1) 

    /// <summary>
    /// Constructor, sets the default values.
    /// </summary>
    public RxDialogSplitter()
      : base()
    {
      try
      {
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // With a transparent ForeColor the panel draws no text colour; the splitter line uses its
        // own LightGray pen instead.
        this.ForeColor = Color.Transparent;
        // A width of 10 places the dashed line at x = 5.
        this.Width = 10;
      }
      catch (Exception)
      {
        base.Dispose(true);
        throw;
      }
    }

    #endregion Constructors 

    #region Methods (1) 

    /// <summary>
    /// Handles the PaintEvent.
    /// </summary>
    /// <param name="e">The arguments of the event.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      Pen p = new Pen(Brushes.LightGray, 1f);
      p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      // Drawing to Height - 1 keeps the bottom pixel of the line inside the control.
      e.Graphics.DrawLine(p, this.Width / 2, 0, this.Width / 2, this.Height - 1);
      p.Dispose();
    }

    #endregion Methods 
  }
}
