using System.Collections;
using System.Windows.Forms.Design.Behavior;

namespace Jalrono.Net.GUI
{
    /// <summary>
    /// Who changed a ParamSlider's value: dragging the slider or a step button.
    /// </summary>
    public enum EChangeSender { Slider, Button }

    /// <summary>
    /// How a ParamSlider shows its value: number with unit, percent of the range, or by ValueStringFormatter.
    /// </summary>
    public enum EValueStringType { Default, Percent, Custom }

    /// <summary>
    /// Where a ParamSlider draws the slider for a value: in proportion, or with the fraction raised to ValueExponent.
    /// </summary>
    public enum EValueScale { Linear, Exponential }

    /// <summary>
    /// Fixed-height designer that also offers a snap line at the slider's left button, so sliders line up.
    /// </summary>
    public class ParamSliderDesigner : FixedHeightUserControlDesigner
    {
        public override IList SnapLines
        {
            get
            {
                ArrayList xSnapLines = (ArrayList)base.SnapLines;
                xSnapLines.Add(new SnapLine(SnapLineType.Left, ((ParamSlider)Control).GetSliderSnapLine(), SnapLinePriority.Always));
                return xSnapLines;
            }
        }
    }
}
