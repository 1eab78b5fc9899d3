/*
 * Lets a control expose an inner Panel as its working area, whose contents the designer
 * serializes.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalrono.Net.UI
{
    public interface IWorkingAreaControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        Panel WorkingArea { get; }
    }
}
