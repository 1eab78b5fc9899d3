#region usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

#endregion

/// <summary>
/// Combobox with images
/// </summary>
namespace RxNET.GUI
{
  /// <summary>
  /// Provides properties for RxComboboxEx items
  /// </summary>
  public class RxComboBoxExItem : Control
  {
    /// <summary>
    /// Plain data holder for one drop-down row; it is stored in Items and never placed on a form.
    /// </summary>
    string m_sHeaderText;
    string m_sDescriptionText;
    /// <summary>
    /// This field starts at 0, not at the -1 stated in the DefaultValue attribute.
    /// </summary>
    int m_iImageIndex;

    /// <summary>
    /// Create new RxComboboxEx
    /// </summary>
    public RxComboBoxExItem()
    {
    }

    /// <summary>
    /// The header text, also it is displayed on top in bold writing.
    /// </summary>
    [Category("RxProperty"), System.ComponentModel.DefaultValue("HeaderText")]
    public string HeaderText
    {
      get { return m_sHeaderText; }
      set { m_sHeaderText = value; }
    }

    /// <summary>
    /// The description text, also it is displayed on bottom in gray writing.
    /// </summary>
    [Category("RxProperty"), System.ComponentModel.DefaultValue("DescriptionText")]
    public string DescriptionText
    {
      get { return m_sDescriptionText; }
      set { m_sDescriptionText = value; }
    }

    /// <summary>
    /// The index of the image
    /// </summary>
    [Category("RxProperty"), System.ComponentModel.DefaultValue("-1")]
    public int ImageIndex
    {
      get { return m_iImageIndex; }
      set { m_iImageIndex = value; }
    }

    /// <summary>
    /// Create a string of the header text
    /// </summary>
    public override string ToString()
    {
      // The combo box shows this text when it converts the item to a string.
      return HeaderText;
    }
  }

  /// <summary>
  /// A list of RxComboboxExItems
  /// </summary>
  [DefaultMember("Item")]
  public class RxComboBoxExItemCollection : System.Collections.ObjectModel.Collection<RxComboBoxExItem>
  {
  }

  /// <summary>
  /// Class for RxComboBoxEx
  /// </summary>
  public class RxComboBoxEx : ComboBox
  {
    private ImageList m_xItemImages;

    #region Constructors
    /// <summary>
    /// Create new RxComboBoxEx
    /// </summary>
    public RxComboBoxEx()
      : base()
    {
        try
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawVariable;
            // Each row is 30 pixels high: the header is drawn at y 0 and the description at about
            // half the row height.
            ItemHeight = 30;
        }
        catch (Exception)
        {
            base.Dispose(true);
            throw;
        }
    }
    #endregion Constructors

    #region Properties

    /// <summary>
    /// Image list to be drawn
    /// </summary>
    [Category("RxProperty")]
    public ImageList ItemImages
    {
      get { return m_xItemImages; }
      set { m_xItemImages = value; }
    }

    #endregion Properties

    #region Methods

    #region Protected Methods

    /// <summary>
    /// Improved OnDrawItem Event, making it look pretty
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      // Every item must be a RxComboBoxExItem, or the cast in the drawing code throws.
      if (e.Index != -1)
      {
        Rectangle rect = e.Bounds;
        Rectangle r = new Rectangle(0, 0, e.Bounds.Width, rect.Height);

        // create a bitmap as buffer
        Bitmap bmp = new Bitmap(e.Bounds.Width, rect.Height, PixelFormat.Format32bppArgb);
        Graphics gfx = Graphics.FromImage(bmp);

        gfx.SmoothingMode = SmoothingMode.HighQuality;
        gfx.TextContrast = 0;
        gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
        gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;

        // draw the item
        RxComboBoxExItem i = (RxComboBoxExItem)Items[e.Index];
        Font f = e.Font;
        // The description font is half a point smaller than the item font, and it is created on
        // every draw.
        Font f0 = new Font(e.Font.FontFamily, e.Font.Size - 0.5f, FontStyle.Regular);
        Color c2 = Color.FromArgb(240, 240, 240);
        bool blnSelected = (e.State & DrawItemState.Selected) != 0;

        //Draw as item is under cursor and selected
        if (blnSelected && e.Bounds.Left != 3)
        {
          gfx.FillRectangle(System.Drawing.SystemBrushes.Highlight, r);
          TextRenderer.DrawText(gfx, i.HeaderText, f, new Point(32, 0), SystemColors.HighlightText, SystemColors.Highlight);
          // The description starts at r.Height / 2 - 1, so a 30-pixel row puts it at y 14.
          TextRenderer.DrawText(gfx, i.DescriptionText, f0, new Point(33, r.Height / 2 - 1), SystemColors.HighlightText, SystemColors.Highlight);
        }
        else
        {
            // The fill is grown by 1 pixel above and below so that it covers the row edges, and it
            // is shrunk back afterwards.
            r.Inflate(0, 1);
            if (Enabled)
            {
                gfx.FillRectangle(Brushes.White, r);
                TextRenderer.DrawText(gfx, i.HeaderText, f, new Point(32, 0), Color.Black, Color.White);
                TextRenderer.DrawText(gfx, i.DescriptionText, f0, new Point(33, r.Height / 2 - 1), Color.Chocolate, Color.White);
            }
            else // disabled..
            {
                gfx.FillRectangle(Brushes.White, r);
                TextRenderer.DrawText(gfx, i.HeaderText, f, new Point(32, 0), Color.Gray, Color.White);
                TextRenderer.DrawText(gfx, i.DescriptionText, f0, new Point(33, r.Height / 2 - 1), Color.Gray, Color.White);
            }
            r.Inflate(0, -1);
        }

        if (ItemImages != null)
        {
          if (Enabled)
            gfx.DrawImage(ItemImages.Images[i.ImageIndex], 3, 3);
          else
            ControlPaint.DrawImageDisabled(gfx, ItemImages.Images[i.ImageIndex], 3, 3, System.Drawing.Color.White);
        }

        // Copying the bitmap only works after everything has been drawn into it; both the bitmap
        // and its graphics are disposed straight after.
        e.Graphics.DrawImageUnscaled(bmp, e.Bounds);

        gfx.Dispose();
        
        bmp.Dispose();
      }
    }
    #endregion Protected Methods
    #endregion Methods
  }
}
