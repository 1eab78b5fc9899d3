using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrono.Net.UI
{
    /// <summary>
    /// A collapsible group: a header with a collapse button and the caption (Text) above the Content panel,
    /// which holds the parameter controls. The group is as high as the header plus the visible Content.
    /// </summary>
    [Designer(typeof(ParamGroupDesigner))]
    public class ParamGroup : XtraUserControl
    {
        protected const int iHEADER_HEIGHT = 20;

        private global::ParamGroupPanel m_xContent;
        private bool m_bCollapsed;

        public ParamGroup()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(0, iHEADER_HEIGHT, 0, 0);
            m_xContent = new global::ParamGroupPanel();
            m_xContent.Dock = DockStyle.Top;
            m_xContent.SizeChanged += (s, e) => _UpdateHeight();
            Controls.Add(m_xContent);
            _UpdateHeight();
        }

        [Category("Lumora")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public global::ParamGroupPanel Content
        {
            get { return m_xContent; }
        }

        [Category("Lumora")]
        [DefaultValue(false)]
        public bool Collapsed
        {
            get { return m_bCollapsed; }
            set
            {
                m_bCollapsed = value;
                m_xContent.Visible = !value;
                _UpdateHeight();
                Invalidate();
            }
        }

        public bool IsInsideCollapseButton(Point xPoint)
        {
            return _CollapseButton().Contains(xPoint);
        }

        private Rectangle _CollapseButton()
        {
            return new Rectangle(4, (iHEADER_HEIGHT - 10) / 2, 10, 10);
        }

        private void _UpdateHeight()
        {
            Height = iHEADER_HEIGHT + (m_bCollapsed ? 0 : m_xContent.Height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && IsInsideCollapseButton(e.Location))
                Collapsed = !Collapsed;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The button shows "-" while open and "+" while collapsed.
            Rectangle xButton = _CollapseButton();
            int iMidX = xButton.X + xButton.Width / 2, iMidY = xButton.Y + xButton.Height / 2;
            e.Graphics.DrawRectangle(RxPens.Border, xButton);
            e.Graphics.DrawLine(RxPens.Blue, xButton.X + 2, iMidY, xButton.Right - 2, iMidY);
            if (m_bCollapsed)
                e.Graphics.DrawLine(RxPens.Blue, iMidX, xButton.Y + 2, iMidX, xButton.Bottom - 2);

            Rectangle xCaption = new Rectangle(xButton.Right + 4, 0, Width - xButton.Right - 4, iHEADER_HEIGHT);
            TextRenderer.DrawText(e.Graphics, Text, Font, xCaption, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Graphics.DrawLine(RxPens.Border, 0, iHEADER_HEIGHT - 1, Width - 1, iHEADER_HEIGHT - 1);
        }
    }
}
