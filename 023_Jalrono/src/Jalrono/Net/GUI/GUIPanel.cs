using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalrono.Net.GUI
{
    /// <summary>
    /// Panel with a caption strip on top; its child controls are laid out below the strip.
    /// </summary>
    public class GUIPanel : Panel, ISupportInitialize
    {
        private static int sm_iCaptionHeight = 22;

        private string m_sTitle = "";

        public GUIPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(0, sm_iCaptionHeight, 0, 0);
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }

        [Category("Dorbemex")]
        [DefaultValue("")]
        public string Title
        {
            get { return m_sTitle; }
            set
            {
                m_sTitle = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            RxNET.GUI.RxDraw.HeaderGray(e.Graphics, new Size(Width, sm_iCaptionHeight));
            e.Graphics.DrawLine(RxNET.GUI.RxPens.Border, 0, sm_iCaptionHeight - 1, Width - 1, sm_iCaptionHeight - 1);
            TextRenderer.DrawText(e.Graphics, m_sTitle, Font, new Rectangle(4, 0, Width - 8, sm_iCaptionHeight), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
