using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Jalrono.Net.UI
{
    [Designer(typeof(BorderPanelDesigner))]
    public class BorderPanel : DoubleBufferedPanel
    {
        #region Fields

        private System.Drawing.Drawing2D.DashStyle m_eEDashStyle;
        private Pen m_xBorderPen;
        private Color m_xBorderColor;
        private AnchorStyles m_xBorders;
        private bool m_bShowBorder;
        private Padding m_xBorderDistance;
        private Padding m_xPadding;

        #endregion

        #region Construction

        public BorderPanel()
        {
            ResizeRedraw      = true;
            m_bShowBorder     = true;
            m_xBorderColor    = RxColors.StandardBorder;
            m_xBorders        = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_xBorderDistance = new Padding(0, 0, 0, 0);
            m_xPadding        = new Padding(0, 0, 0, 0);
            m_eEDashStyle     = System.Drawing.Drawing2D.DashStyle.Solid;
            _UpdateBasePanelPadding();
            _UpdateBorderPen();
        }

        #endregion

        #region Properties
        
        [DefaultValue(typeof(bool),"True")]
        [Category("Dorbemex")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool ShowBorder
        {
            get { return m_bShowBorder; }
            set
            {
                m_bShowBorder = value; 
                _UpdateBasePanelPadding();
                Invalidate();
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Dorbemex")]
        public Color BorderColor
        {
            get
            { return m_xBorderColor; }
            set
            {
                m_xBorderColor = value;
                _UpdateBorderPen();
            }
        }


        [Category("Dorbemex")]
        [DefaultValue(typeof(System.Drawing.Drawing2D.DashStyle),"Solid")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public System.Drawing.Drawing2D.DashStyle EDashStyle
        {
            get { return m_eEDashStyle; }
            set
            {
                m_eEDashStyle = value; 
                _UpdateBorderPen();
            }
        }

        private bool ShouldSerializeBorderColor()
        {
            return m_xBorderColor != RxColors.StandardBorder; 
        }

        private void ResetBorderColor()
        {
            BorderColor = RxColors.StandardBorder; 
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Dorbemex")]
        [DefaultValue(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)]
        public AnchorStyles Borders
        { 
            get { return m_xBorders;  }
            set
            {
                m_xBorders = value;
                _UpdateBasePanelPadding();
                Invalidate();
            }
        }

        [Category("Dorbemex")]
        [DefaultValue(typeof(System.Windows.Forms.Padding), "0, 0, 0, 0")]
        [RefreshProperties(RefreshProperties.All)]
        public Padding BorderDistance
        {
            get { return m_xBorderDistance; }
            set {
                m_xBorderDistance = value;
                _UpdateBasePanelPadding();
                Invalidate();
            }
        }

        [Category("Layout")]
        [DefaultValue(typeof(System.Windows.Forms.Padding), "0, 0, 0, 0")]
        [RefreshProperties(RefreshProperties.All)]        
        public new Padding Padding
        {
            get               { return m_xPadding; }
            set {
                m_xPadding    = value;
                _UpdateBasePanelPadding();
            }
        }

        /// <summary>
        /// Get the padding for borders.
        /// </summary>
        /// <returns>The required padding as a Padding object.</returns>
        protected Padding _GetBorderPadding()
        {
            Padding p = new Padding(0);
            if ((m_xBorders & AnchorStyles.Left)   == AnchorStyles.Left)   p.Left   = m_xBorderDistance.Left   + 1;
            if ((m_xBorders & AnchorStyles.Top)    == AnchorStyles.Top)    p.Top    = m_xBorderDistance.Top    + 1;
            if ((m_xBorders & AnchorStyles.Right)  == AnchorStyles.Right)  p.Right  = m_xBorderDistance.Right  + 1;
            if ((m_xBorders & AnchorStyles.Bottom) == AnchorStyles.Bottom) p.Bottom = m_xBorderDistance.Bottom + 1;
            return p;
        }

        protected void _UpdateBasePanelPadding()
        {
            if (m_bShowBorder)
                base.Padding = Padding.Add(m_xPadding, _GetBorderPadding());
            else
                base.Padding = m_xPadding;
        }

        protected void _UpdateBorderPen()
        {
            if (m_xBorderPen != null)
                m_xBorderPen.Dispose();
            m_xBorderPen           = new Pen(m_xBorderColor);
            m_xBorderPen.DashStyle = m_eEDashStyle;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_bShowBorder || Borders == 0)
            {
                base.OnPaint(e);
                return;
            }
            if ((m_xBorders & AnchorStyles.Left)   == AnchorStyles.Left) 
                e.Graphics.DrawLine(m_xBorderPen, m_xBorderDistance.Left, m_xBorderDistance.Top,        m_xBorderDistance.Left, Height - m_xBorderDistance.Bottom - 1);
            if ((m_xBorders & AnchorStyles.Top)    == AnchorStyles.Top)    
                e.Graphics.DrawLine(m_xBorderPen, m_xBorderDistance.Left, m_xBorderDistance.Top,        Width - m_xBorderDistance.Right  - 1, m_xBorderDistance.Top);
            if ((m_xBorders & AnchorStyles.Right)  == AnchorStyles.Right)  
                e.Graphics.DrawLine(m_xBorderPen, Width - m_xBorderDistance.Right  - 1, m_xBorderDistance.Top,  Width - m_xBorderDistance.Right - 1, Height - m_xBorderDistance.Bottom - 1);
            if ((m_xBorders & AnchorStyles.Bottom) == AnchorStyles.Bottom) 
                e.Graphics.DrawLine(m_xBorderPen, Width - m_xBorderDistance.Right - 1,  Height - m_xBorderDistance.Bottom - 1, m_xBorderDistance.Left, Height - m_xBorderDistance.Bottom - 1);
        }


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Refresh();
        }

        #endregion
    }

    public class BorderPanelDesigner : ScrollableControlDesigner
    {
        #region CreateNewInstance

        public BorderPanelDesigner() : base() { AutoResizeHandles = true; }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            BorderPanel xPanel = (BorderPanel)Component;
            if (xPanel.ShowBorder == false)
                DrawBorder(pe.Graphics);
            base.OnPaintAdornments(pe);
        }

        #endregion

        #region Private Members

        protected Pen BorderPen
        { get { Pen p = new Pen(Control.BackColor.GetBrightness() < .5 ? ControlPaint.Light(Control.BackColor) : ControlPaint.Dark(Control.BackColor)); p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; return p; } }

        protected void DrawBorder(Graphics graphics)
        {
            Panel xConPanel  =  (Panel) Component;
            if (xConPanel == null || !xConPanel.Visible)
                return;
            
            var xTempPen     = BorderPen;

            Rectangle rect   = Control.ClientRectangle;
            rect.Width      -= 1;
            rect.Height     -= 1;
            graphics.DrawRectangle(xTempPen, rect);
        }

        #endregion

    }
}
