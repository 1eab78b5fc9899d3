using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.Utils.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace Jalrono.Net.UI
{
    using Image = System.Drawing.Image;
    [System.ComponentModel.DefaultEvent("Click")]
    public class AnimatedButton : SimpleButton
    {
        private bool m_bShowImage;
        private Image m_xImage;

        protected override BaseControlPainter CreatePainter()
        {
            return new AnimatedButtonPainter();
        }

        public AnimatedButton() : base()
        {
            m_bShowImage = true;
            m_xImage = null;
        }

        [Description("Gets or sets a value indicating whether the animation is shown.")]
        [Category("Dorbemex")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowAnimation
        {
            get { return m_bShowImage; }
            set
            {
                m_bShowImage = value;
                Image        = value ? m_xImage : null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.Repaint)]
        new public Image Image
        {
            get { return base.Image; }
            protected set { base.Image = value; }
        }

        [Category("Appearance")]
        public Image ImageAnimation
        {
            get { return m_xImage; }
            set
            {
                m_xImage = value;
                if (m_bShowImage || value == null)
                    base.Image = value;
            }
        }
    }

    
    public class AnimatedButtonPainter : DevExpress.XtraEditors.Drawing.BaseButtonPainter
    {
        public AnimatedButtonPainter() : base()
        {
        }

        public override void Draw(ControlGraphicsInfoArgs info)
        {
            SimpleButtonViewInfo xViewInfo = info.ViewInfo as SimpleButtonViewInfo;
            if (xViewInfo.ButtonInfo.State.HasFlag(ObjectState.Disabled))
                xViewInfo.ButtonInfo.State = ObjectState.Normal;
            base.Draw(info);
        }
    }
}
