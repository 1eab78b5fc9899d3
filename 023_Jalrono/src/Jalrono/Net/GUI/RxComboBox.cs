using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Jalrono.Net.GUI
{
  /// <summary>
  /// Implements a combo box using owner draw. As such, it features the abilty to show
  /// bitmaps inside the combo box items.
  /// </summary>
  public class RxComboBox : ComboBox
  {
    #region Fields

    private ImageList m_refImages;
    private StringCollection m_xItemsDescriptions;
    /// <summary>
    /// Static fonts are shared by every instance and are never disposed.
    /// </summary>
    static Font sm_fontHead = new Font("Segoe UI", 9f, FontStyle.Regular);
    static Font sm_fontDesc = new Font("Segoe UI", 9f, FontStyle.Regular);
    private LinearGradientBrush m_refGradBrush;
    private LinearGradientBrush m_refGradBrush2;
    /// <summary>
    /// Holds the rectangle the cached brushes were built for. No code shown assigns it, so it keeps
    /// its default empty value.
    /// </summary>
    private Rectangle m_xLastRect;

    #endregion Fields

    #region private methods

    /// <summary>
    /// Releases the two cached gradient brushes; the combo box owns them, and they can be null if
    /// no item was ever drawn.
    /// </summary>
    private void DisposeDrawObjects()
    {
      if (this.m_refGradBrush != null)
        this.m_refGradBrush.Dispose();
      if (this.m_refGradBrush2 != null)
        this.m_refGradBrush2.Dispose();
    }

    #endregion private methods

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public RxComboBox()
      : base()
    {
      // If any setup step throws, the partly built control is disposed before the exception is
      // rethrown, so its window handle is not left behind.
      try
      {
        SetStyle(ControlStyles.AllPaintingInWmPaint |
        ControlStyles.DoubleBuffer |
        ControlStyles.OptimizedDoubleBuffer, true);

        this.DrawMode = DrawMode.OwnerDrawVariable;
        this.DropDownStyle = ComboBoxStyle.DropDownList;
        // Each row is 40 pixels high, which leaves room for the heading at y+3 and the description
        // at y+18 plus a standard-size icon.
        this.ItemHeight = 40;
        this.DoubleBuffered = true;
        // Starts with an empty collection; OnDrawItem also draws items while the collection is
        // null, its declared default.
        this.ItemsDescriptions = new StringCollection();
      }
      catch (Exception)
      {
        base.Dispose(true);
        throw;
      }
    }

    #endregion Constructors

    #region Properties

    [Category("Data")]
    [DefaultValue(null)]
    [RefreshProperties(RefreshProperties.Repaint)]
    /// <summary>
    /// A reference to the imagelist holding the pictures to be displayed while in 
    /// drop down mode.
    /// </summary>
    public ImageList ItemsImages
    {
      get { return m_refImages; }
      set
      {
        m_refImages = value;
      }
    }

    [Category("Data")]
    [DefaultValue(null)]
    [RefreshProperties(RefreshProperties.Repaint)]
    [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design",
      typeof(System.Drawing.Design.UITypeEditor))]
    public StringCollection ItemsDescriptions
    {
      get { return m_xItemsDescriptions; }
      set { m_xItemsDescriptions = value; }
    }

    #endregion Properties

    #region protected implementation

    /// <summary>
    /// Adds owner draw functionality to the base class.
    /// </summary>
    /// <param name="e">The event arguments given by the windows forms classes.</param>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      // An index of -1 arrives when nothing is selected and is skipped.
      if(e.Index >= 0)
      {
        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
        e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
        e.Graphics.TextContrast = 0;

        // Text is indented by the icon width plus 11 pixels. A 32-pixel-wide image list gives x =
        // 43; without an image list the indent is 11.
        Size icon = this.ItemsImages != null ? this.ItemsImages.ImageSize : Size.Empty;
        int distance = icon.Width + 11;
        // The cast expects every item to be a string; any other item type throws here.
        string sText = (string)Items[e.Index];

        // Compute bounding rectangle
        Rectangle rect = e.Bounds;
        // Shrinks the rectangle by 1 pixel on every side, so the selection gradient sits 1 pixel
        // inside the row.
        rect.Inflate(-1, -1);

        // New brushes are built only when the row rectangle differs from the cached one, and the
        // old brush is disposed before it is replaced.
        if (rect != m_xLastRect)
        {
          if (this.m_refGradBrush != null)
            this.m_refGradBrush.Dispose();
          Color cStart = Color.White;
          m_refGradBrush = new LinearGradientBrush(rect, cStart,
            RxNET.GUI.RxColor.LightGray2, LinearGradientMode.Vertical);

          if (this.m_refGradBrush2 != null)
            this.m_refGradBrush2.Dispose();
          m_refGradBrush2 = new LinearGradientBrush(rect, RxNET.GUI.RxColor.LightBlue1,
            RxNET.GUI.RxColor.LightBlue2, LinearGradientMode.Vertical);
        }

        // If the item is selected - draw gradient rect behind it
        if ((e.State & DrawItemState.Selected) != 0 &&
          (e.State & DrawItemState.ComboBoxEdit) == 0)
        {
            e.Graphics.FillRectangle(this.m_refGradBrush2, rect);
        }
        else
        {
          Rectangle back = e.Bounds;
          e.Graphics.FillRectangle(Brushes.White, back);
        }

        // Draw the item itself
        Point pt = new Point(e.Bounds.X + distance, e.Bounds.Y + 3);

        Color colHead = Color.Black;
        TextRenderer.DrawText(e.Graphics, sText, Font, pt, colHead);

        // Descriptions are matched to items by index; items past the end of the collection, or
        // with a null entry, show the heading line only.
        if (ItemsDescriptions != null && ItemsDescriptions.Count > e.Index && ItemsDescriptions[e.Index] != null)
        {
          Point pt2 = new Point(e.Bounds.X + distance, e.Bounds.Y + 18);

          Color colDesc = Color.DimGray;
          TextRenderer.DrawText(e.Graphics,
                    ItemsDescriptions[e.Index],
                    Font, pt2, colDesc);

        }

        // Draw the associated icon for the item
        
        if (ItemsImages != null && ItemsImages.Images.Count > e.Index && ItemsImages.Images[e.Index] != null)
          e.Graphics.DrawImage(ItemsImages.Images[e.Index], e.Bounds.X + 3, e.Bounds.Y + 3);
      }
    }

    #endregion protected implementation
    #region Protected Methods
    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, 
    /// or resetting unmanaged resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; 
    /// false to release only unmanaged resources.</param>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // The finally block makes sure the base class releases the handle even if freeing the
          // brushes throws.
          this.DisposeDrawObjects();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
    #endregion Protected Methods
  }
}
