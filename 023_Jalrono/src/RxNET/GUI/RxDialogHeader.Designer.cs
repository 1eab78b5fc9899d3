using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace RxNET.GUI
{
  /// <summary>
  /// Implements a header with an Icon, Caption and Description.
  /// </summary>
  [System.ComponentModel.Designer(typeof(FixedHeightUserControlDesigner))]
  public class RxDialogHeader : UserControl
  {
    private System.Windows.Forms.Panel guiPanelBackground;
    private System.Windows.Forms.Label guiLabelDescription;
    private System.Windows.Forms.Label guiLabelCaption;
    private System.Windows.Forms.PictureBox guiIcon;
    private System.ComponentModel.Container components;

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public RxDialogHeader()
      : base()
    {
        try
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            Color headBackCol = Color.FromArgb(250, 250, 250);
            BackColor = headBackCol;
        }
        catch (Exception)
        {
            base.Dispose(true);
            throw;
        }
    }
    #endregion Constructors

    /// <summary>
    /// Receives/sets the caption text
    /// </summary>
    [Category("Dorbemex")]
    [DefaultValue("Caption")]
    [Description("Caption text of the RxDialogHeader.")]
    public String Caption
    {
      get
      {
        return guiLabelCaption.Text;
      }
      set
      {
        guiLabelCaption.Text = value;
      }
    }

    /// <summary>
    /// Receives/sets the description text
    /// </summary>
    [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
    [DefaultValue("Description")]
    [Category("Dorbemex")]
    [Description("Description text of the RxDialogHeader.")]
    public String Description
    {
      get
      {
        return guiLabelDescription.Text;
      }
      set
      {
        guiLabelDescription.Text = value;
      }
    }

    /// <summary>
    /// Receives/sets the icon
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [Category("Dorbemex")]
    [DefaultValue(typeof(Image), "null")]
    [Description("Icon of the RxDialogHeader.")]
    public Image Icon
    {
      get
      {
        return guiIcon.Image;
      }
      set
      {
        guiIcon.Image = value;
      }
    }

    /// <summary>
    /// Receives/sets the backcolor of the control
    /// </summary>
    [Category("Dorbemex")]
    [DefaultValue(typeof(Color), "250, 250, 250")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
        guiPanelBackground.BackColor = value;
        this.Invalidate();
      }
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
      base.SetBoundsCore(iX, iY, iWidth, 99, specified);
    }

    private void InitializeComponent()
    {
      this.guiPanelBackground = new System.Windows.Forms.Panel();
      this.guiLabelDescription = new System.Windows.Forms.Label();
      this.guiLabelCaption = new System.Windows.Forms.Label();
      this.guiIcon = new System.Windows.Forms.PictureBox();
      this.guiPanelBackground.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.guiIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // guiPanelBackground
      // 
      this.guiPanelBackground.Controls.Add(this.guiLabelDescription);
      this.guiPanelBackground.Controls.Add(this.guiLabelCaption);
      this.guiPanelBackground.Controls.Add(this.guiIcon);
      this.guiPanelBackground.Dock = System.Windows.Forms.DockStyle.Top;
      this.guiPanelBackground.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.guiPanelBackground.Location = new System.Drawing.Point(0, 0);
      this.guiPanelBackground.MinimumSize = new System.Drawing.Size(521, 99);
      this.guiPanelBackground.Name = "guiPanelBackground";
      this.guiPanelBackground.Padding = new System.Windows.Forms.Padding(10, 15, 10, 15);
      this.guiPanelBackground.Size = new System.Drawing.Size(662, 99);
      this.guiPanelBackground.TabIndex = 23;
      this.guiPanelBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.guiPanelBackground_Paint);
      // 
      // guiLabelDescription
      // 
      this.guiLabelDescription.AutoEllipsis = true;
      this.guiLabelDescription.BackColor = System.Drawing.Color.Transparent;
      this.guiLabelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.guiLabelDescription.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.guiLabelDescription.ForeColor = System.Drawing.Color.DimGray;
      this.guiLabelDescription.Location = new System.Drawing.Point(88, 43);
      this.guiLabelDescription.Name = "guiLabelDescription";
      this.guiLabelDescription.Size = new System.Drawing.Size(564, 41);
      this.guiLabelDescription.TabIndex = 21;
      this.guiLabelDescription.Text = "Description";
      // 
      // guiLabelCaption
      // 
      this.guiLabelCaption.BackColor = System.Drawing.Color.Transparent;
      this.guiLabelCaption.Dock = System.Windows.Forms.DockStyle.Top;
      this.guiLabelCaption.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.guiLabelCaption.ForeColor = System.Drawing.Color.SteelBlue;
      this.guiLabelCaption.Location = new System.Drawing.Point(88, 15);
      this.guiLabelCaption.MinimumSize = new System.Drawing.Size(0, 24);
      this.guiLabelCaption.Name = "guiLabelCaption";
      this.guiLabelCaption.Size = new System.Drawing.Size(564, 28);
      this.guiLabelCaption.TabIndex = 20;
      this.guiLabelCaption.Text = "Caption";
      // 
      // guiIcon
      // 
      this.guiIcon.BackColor = System.Drawing.Color.Transparent;
      this.guiIcon.Dock = System.Windows.Forms.DockStyle.Left;
      this.guiIcon.Location = new System.Drawing.Point(10, 15);
      this.guiIcon.MaximumSize = new System.Drawing.Size(78, 69);
      this.guiIcon.MinimumSize = new System.Drawing.Size(78, 69);
      this.guiIcon.Name = "guiIcon";
      this.guiIcon.Size = new System.Drawing.Size(78, 69);
      this.guiIcon.TabIndex = 19;
      this.guiIcon.TabStop = false;
      // 
      // RxDialogHeader
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoSize = true;
      this.Controls.Add(this.guiPanelBackground);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "RxDialogHeader";
      this.Size = new System.Drawing.Size(662, 99);
      this.guiPanelBackground.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.guiIcon)).EndInit();
      this.ResumeLayout(false);
    }

    private void guiPanelBackground_Paint(object sender, PaintEventArgs e)
    {
      // Draw line of bottom border
      int dHeight = guiPanelBackground.Height - 1;
      int dWidth = guiPanelBackground.Width - 1;
      e.Graphics.DrawLine(Pens.LightGray, 0, dHeight, dWidth, dHeight);
    }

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
          if (components != null)
          {
            components.Dispose();
          }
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
  }//end of RxDialogHeader class
}
