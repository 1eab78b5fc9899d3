using System.ComponentModel;

namespace Jalrono.Net.GUI
{
    /// <summary>
    /// A GUIPanel filling the control; Title is shown in its caption strip.
    /// </summary>
    public partial class CaptionPanel : System.Windows.Forms.UserControl
    {
        public CaptionPanel()
        {
            InitializeComponent();
        }

        [Category("Dorbemex")]
        public string Title
        {
            get { return pnlCaption.Title; }
            set { pnlCaption.Title = value; }
        }
    }
}
