/*
 * Draws a single-line option on a fixed 20-pixel height: a caption at the left and a check box
 * image placed at 40% of the control width. The Caption setter measures its text and, like
 * OnResize, recomputes the caption and box rectangles through _UpdateRectangles. OnPaint and the
 * mouse handlers then use those rectangles for drawing, hit testing, the hover tint and the
 * tooltip. A left click on either rectangle toggles Checked, which repaints only the box and
 * raises CheckedChanged. The two box images are static and loaded by the first instance;
 * _UpdateRectangles reads their size, so they must be loaded before it runs.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace Jalrono.Net.GUI
{
    using Image = System.Drawing.Image;
    [
    DefaultEvent("CheckedChanged"),
    DefaultProperty("Caption")
    ]
    public class ParamCheckBox : System.Windows.Forms.UserControl
    {
        [Category("Dorbemex")]
        [Description("Occurs when the checked state has been changed.")]
        public event System.EventHandler CheckedChanged;


        /// <summary>
        /// Height that OnResize forces; 10, half of it, is the vertical centre line used by
        /// _UpdateRectangles.
        /// </summary>
        private static int sm_iFixedHeight = 20;

        /// <summary>
        /// Stays false until the constructor has loaded the images and set Caption, so resizes
        /// during construction skip _UpdateRectangles, which needs sm_ImgBox.
        /// </summary>
        private bool m_bIsInitialized = false;

        /// <summary>
        /// Measured size of the caption in the current font; a width of 0 puts the box at the left
        /// edge.
        /// </summary>
        private Size m_xCaptionFontSize;

        private Point m_xPosCaption;


        /// <summary>
        /// Bounds of the box image, used to draw it, to hit-test clicks and hover, and to limit
        /// invalidation.
        /// </summary>
        private Rectangle m_xRectBox;

        /// <summary>
        /// Full measured caption bounds used for hit testing; painting may draw the caption
        /// narrower than this.
        /// </summary>
        private Rectangle m_xRectCaption;

        private System.Windows.Forms.ToolTip guiToolTip;

        private string m_sCaption = null;

        private bool m_bChecked = true;

        private string m_sTooltipText = null;

        /// <summary>
        /// Tracks whether the tooltip text is currently assigned, so SetToolTip is called only when
        /// the pointer crosses into or out of the caption or box.
        /// </summary>
        private bool m_bToolTipShown = false;

        /// <summary>
        /// True while the pointer is over the box image; OnPaint uses it to draw the hover tint.
        /// </summary>
        private bool m_bOverCheck = false;

        /// <summary>
        /// Shared by all instances and loaded once from resources.
        /// </summary>
        private static Image sm_ImgBox = null;
        private static Image sm_ImgBoxChecked = null;

        private System.ComponentModel.IContainer components = null;



        public ParamCheckBox()
        {
            InitializeComponent();

            SetStyle(ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);

            // Setting Height here triggers OnResize before initialization is complete, which is
            // why m_bIsInitialized must still be false at this point.
            Height = sm_iFixedHeight;
            Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

            // Setting AutoPopDelay to int.MaxValue keeps the tooltip open rather than letting it
            // close on a short timer.
            guiToolTip.AutoPopDelay = int.MaxValue;

            // Only the first instance loads the images; later instances reuse the static fields.
            if (sm_ImgBoxChecked == null)
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Jalrono.NET.GUI.Icons", System.Reflection.Assembly.GetExecutingAssembly());

                sm_ImgBoxChecked = (Image)resources.GetObject("group_checkbox");
                sm_ImgBox = (Image)resources.GetObject("group_box");

            }

            Caption = "Param CheckBox";
            // Raises CheckedChanged, but no handler can be attached yet inside the constructor.
            Checked = true;
            ToolTipText = "";

            m_bIsInitialized = true;

            _UpdateRectangles();

            Refresh();
        }

        #region Get/Set...
        [Category("Dorbemex")]
        public string Caption
        {
            get
            {
                return m_sCaption;
            }
            set
            {
                m_sCaption = value;

                // Measures with a Graphics from CreateGraphics, so the control handle is created
                // here if it does not exist yet; the measured size drives hit testing and the box
                // position.
                m_xCaptionFontSize = TextRenderer.MeasureText(CreateGraphics(), m_sCaption, Font);

                // The caption doubles as the tooltip's title.
                guiToolTip.ToolTipTitle = value;

                _UpdateRectangles();

                Invalidate();
            }
        }

        [Category("Dorbemex")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        public bool Checked
        {
            get
            {
                return m_bChecked;
            }
            set
            {
                // There is no comparison with the old value: each assignment repaints the box and
                // raises CheckedChanged, even when the state is unchanged.
                m_bChecked = value;

                Invalidate(m_xRectBox);

                if (CheckedChanged != null)
                    CheckedChanged(this, new EventArgs());
            }
        }

        [Category("Dorbemex")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("")]
        public string ToolTipText
        {
            get { return m_sTooltipText; }
            // New text is shown the next time the pointer enters the caption or box, when
            // OnMouseMove calls SetToolTip.
            set { m_sTooltipText = value; }
        }

        #endregion

        #region Tools...
        private void _UpdateRectangles()
        {
            float fL;


            // The box's left edge is at 40% of the width when there is a caption, e.g. Width 200
            // gives X 80; with an empty caption the box sits at 0.
            if (m_xCaptionFontSize.Width > 0)
                fL = Width * 0.4f;
            else
                fL = 0;

            m_xPosCaption.X = 2;
            // Centres the caption on y = 10, half the fixed height: text 15 pixels high gives
            // (int)(10 - 7.5) = 2.
            m_xPosCaption.Y = (int)(10 - m_xCaptionFontSize.Height * 0.5);

            m_xRectCaption = new Rectangle(m_xPosCaption, m_xCaptionFontSize);

            m_xRectBox.X = (int)fL;
            // The box image is centred on the same line, e.g. a 16-pixel-high image gives Y = 2.
            m_xRectBox.Y = (int)(10 - sm_ImgBox.Height * 0.5);
            m_xRectBox.Size = sm_ImgBox.Size;
        }
        #endregion

        #region Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextContrast = 0;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // TEXTE
            {
                Image xImgCheck;

                Size xDrawCaptionFontSize = m_xCaptionFontSize;




                // Narrows the drawn caption so it ends 10 pixels before the box, and EndEllipsis
                // below trims the text to fit. With the box at X 80 and a 100-pixel caption, 2 +
                // 100 > 70, so the drawn width becomes 80 - 10 - 2 = 68.
                if (m_xPosCaption.X + xDrawCaptionFontSize.Width > m_xRectBox.X - 10)
                {
                    int iDelta = -10 - m_xPosCaption.X;
                    xDrawCaptionFontSize.Width = m_xRectBox.X + iDelta;
                }

                // Disabled text takes its colour from the current DevExpress skin rather than from
                // ForeColor.
                Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
                Color colText;
                if (Enabled)
                    colText = this.ForeColor;
                else
                    colText = skin.Colors.GetColor(CommonColors.DisabledText);

                Rectangle rCaption = new Rectangle(m_xPosCaption, xDrawCaptionFontSize);

                TextRenderer.DrawText(e.Graphics, m_sCaption, Font
                    , rCaption, colText, TextFormatFlags.EndEllipsis);

                // BOX
                if (e.ClipRectangle.IntersectsWith(m_xRectBox))
                {
                    if (Checked == true)
                        xImgCheck = sm_ImgBoxChecked;
                    else
                        xImgCheck = sm_ImgBox;

                    // The source size is taken from sm_ImgBox for both images.
                    e.Graphics.DrawImage(xImgCheck, m_xRectBox, 0, 0, sm_ImgBox.Width, sm_ImgBox.Height, GraphicsUnit.Pixel);

                    if (m_bOverCheck == true)
                    {
                        Rectangle xRect = m_xRectBox;
                        // Hover tint: a nearly transparent blue (alpha 15 of 255) over the box,
                        // inset by 3 pixels on each side.
                        xRect.Inflate(-3, -3);

                        Color col = Color.Blue;
                        Color colBrush = Color.FromArgb(15, col);

                        e.Graphics.FillRectangle(new SolidBrush(colBrush), xRect);
                    }
                }
            }
        }
        #endregion

        #region C#...
        protected override void OnResize(EventArgs e)
        {
            // Setting Size here re-enters OnResize once with the corrected height, which then
            // passes this check.
            if (Size.Height != sm_iFixedHeight)
                Size = new Size(Size.Width, sm_iFixedHeight);

            // The box's X depends on Width, so the rectangles are recomputed after each resize
            // once construction is done.
            if (m_bIsInitialized == true)
                _UpdateRectangles();

            base.OnResize(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Clicks on the caption's full measured area also toggle, even where painting
                // narrowed the caption.
                if (m_xRectBox.Contains(e.Location) || m_xRectCaption.Contains(e.Location))
                    Checked = !Checked;
            }
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (m_xRectBox.Contains(e.Location) || m_xRectCaption.Contains(e.Location))
            {
                if (m_bToolTipShown == false)
                {
                    m_bToolTipShown = true;
                    guiToolTip.SetToolTip(this, m_sTooltipText);
                }
            }
            else if (m_bToolTipShown == true)
            {
                m_bToolTipShown = false;
                guiToolTip.SetToolTip(this, "");
            }

            if (m_xRectBox.Contains(e.Location))
            {
                if (m_bOverCheck == false)
                {
                    m_bOverCheck = true;
                    Invalidate(m_xRectBox);
                }
            }
            else
            {
                if (m_bOverCheck == true)
                {
                    m_bOverCheck = false;
                    Invalidate(m_xRectBox);

                }
            }
        }

        /// <summary>
        /// Clears the hover tint when the pointer leaves the control, since OnMouseMove no longer
        /// runs to do it.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (m_bOverCheck == true)
            {
                m_bOverCheck = false;
                Invalidate(m_xRectBox);
            }
        }
        #endregion


        #region Code généré par le Concepteur de composants
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.guiToolTip = new System.Windows.Forms.ToolTip();
            this.SuspendLayout();
            // 
            // guiToolTip
            // 
            this.guiToolTip.ShowAlways = true;
            this.guiToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ParamCheckBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ParamCheckBox";
            this.Size = new System.Drawing.Size(361, 22);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
