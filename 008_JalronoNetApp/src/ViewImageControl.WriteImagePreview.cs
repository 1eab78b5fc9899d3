using System.Drawing.Imaging;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Jalrono.Net.App
{
    /// <summary>
    /// Specifies which image for modification or other process
    /// </summary>
    public enum EImageID
    {
        /// <summary>
        /// Main image
        /// </summary>
        ImageMain,
        /// <summary>
        /// Preview image
        /// </summary>
        ImagePreview
    }
}
