/*
 * Colour table for ToolStrip rendering through ProfessionalColorTable. Most button hover and
 * pressed gradients use alpha 0, so those states paint no fill, while the checked state has an
 * opaque begin and end with a transparent middle. Several highlight and border properties return
 * other properties of this class, and because those are virtual overrides, the chained calls
 * resolve to the values defined here. Menu, strip and margin colours mix fixed ARGB values, named
 * system colours and RxColors.StandardWhite.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalrono.Net.UI
{
    public class ViewButtonColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Resolves to this class's ButtonSelectedGradientMiddle, ARGB 0,0,0,0, so the hover
        /// highlight is fully transparent.
        /// </summary>
        public override Color ButtonSelectedHighlight
        {
            get { return ButtonSelectedGradientMiddle; }
        }

        public override Color ButtonSelectedHighlightBorder
        {
            get { return ButtonSelectedBorder; }
        }

        public override Color ButtonPressedHighlight
        {
            get { return ButtonPressedGradientMiddle; }
        }

        /// <summary>
        /// Chains through ButtonPressedBorder to ButtonSelectedBorder, so it also ends at alpha 0.
        /// </summary>
        public override Color ButtonPressedHighlightBorder
        {
            get { return ButtonPressedBorder; }
        }

        public override Color ButtonCheckedHighlight
        {
            get { return ButtonCheckedGradientMiddle; }
        }

        /// <summary>
        /// Uses the selected border, not a checked one, so the result is the same transparent grey.
        /// </summary>
        public override Color ButtonCheckedHighlightBorder
        {
            get { return ButtonSelectedBorder; }
        }

        /// <summary>
        /// Pressed buttons share the selected border colour, so changing ButtonSelectedBorder also
        /// changes this property and all three highlight borders.
        /// </summary>
        public override Color ButtonPressedBorder
        {
            get { return ButtonSelectedBorder; }
        }

        /// <summary>
        /// Alpha 0 makes the RGB part irrelevant when drawn, so the border is invisible.
        /// </summary>
        public override Color ButtonSelectedBorder
        {
            get { return Color.FromArgb(0, 192, 192, 192); }
        }

        /// <summary>
        /// Checked buttons get a gradient whose begin and end are opaque and whose middle,
        /// ButtonCheckedGradientMiddle, is fully transparent.
        /// </summary>
        public override Color ButtonCheckedGradientBegin
        {
            get { return Color.FromArgb(255, 244, 250, 255); }
        }

        public override Color ButtonCheckedGradientMiddle
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonCheckedGradientEnd
        {
            get { return Color.FromArgb(255, 230, 247, 255); }
        }

        /// <summary>
        /// The selected and pressed gradients are all ARGB 0,0,0,0, so hovering or pressing paints
        /// no background.
        /// </summary>
        public override Color ButtonSelectedGradientBegin
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonPressedGradientBegin
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// The check and image-margin backgrounds below are opaque (alpha 255);
        /// CheckSelectedBackground and CheckPressedBackground share one value.
        /// </summary>
        public override Color CheckBackground
        {
            get { return Color.FromArgb(255, 196, 225, 255); }
        }

        public override Color CheckSelectedBackground
        {
            get { return Color.FromArgb(255, 153, 204, 255); }
        }

        public override Color CheckPressedBackground
        {
            get { return Color.FromArgb(255, 153, 204, 255); }
        }

        public override Color GripDark
        {
            get { return Color.FromArgb(255, 184, 184, 184); }
        }

        /// <summary>
        /// FromName with a known system colour name such as Window returns that system colour, so
        /// it follows the user's theme.
        /// </summary>
        public override Color GripLight
        {
            get { return Color.FromName("Window"); }
        }

        public override Color ImageMarginGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ImageMarginGradientMiddle
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ImageMarginGradientEnd
        {
            get { return Color.FromName("Control"); }
        }

        /// <summary>
        /// The revealed image-margin gradient steps from 249 to 245 to 242 in each channel,
        /// darkening slightly across the margin.
        /// </summary>
        public override Color ImageMarginRevealedGradientBegin
        {
            get { return Color.FromArgb(255, 249, 249, 249); }
        }

        public override Color ImageMarginRevealedGradientMiddle
        {
            get { return Color.FromArgb(255, 245, 245, 245); }
        }

        public override Color ImageMarginRevealedGradientEnd
        {
            get { return Color.FromArgb(255, 242, 242, 242); }
        }

        /// <summary>
        /// Menu strips use ButtonFace at both ends, so their gradient is a flat system colour.
        /// </summary>
        public override Color MenuStripGradientBegin
        {
            get { return Color.FromName("ButtonFace"); }
        }

        public override Color MenuStripGradientEnd
        {
            get { return Color.FromName("ButtonFace"); }
        }

        /// <summary>
        /// An alpha of 100 out of 255 makes the selection fill about 39 percent opaque, so the item
        /// beneath shows through.
        /// </summary>
        public override Color MenuItemSelected
        {
            get { return Color.FromArgb(100, 196, 225, 255); }
        }

        /// <summary>
        /// MenuItemBorder is fully transparent, while MenuBorder at alpha 100 stays partly visible.
        /// </summary>
        public override Color MenuItemBorder
        {
            get { return Color.FromArgb(0, 51, 153, 255); }
        }

        public override Color MenuBorder
        {
            get { return Color.FromArgb(100, 128, 128, 128); }
        }

        public override Color MenuItemSelectedGradientBegin
        {
            get { return Color.FromArgb(255, 230, 247, 255); }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get { return Color.FromArgb(255, 244, 250, 255); }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get { return Color.FromArgb(255, 245, 245, 245); }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color RaftingContainerGradientBegin
        {
            get { return Color.FromName("ButtonFace"); }
        }

        public override Color RaftingContainerGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color SeparatorDark
        {
            get { return Color.FromArgb(255, 189, 189, 189); }
        }

        public override Color SeparatorLight
        {
            get { return Color.FromName("ButtonHighlight"); }
        }

        public override Color StatusStripGradientBegin
        {
            get { return Color.FromName("ButtonFace"); }
        }

        public override Color StatusStripGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        /// <summary>
        /// The strip border and all three ToolStripGradient stops use alpha 0, so the strip itself
        /// paints no visible background or border.
        /// </summary>
        public override Color ToolStripBorder
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color ToolStripDropDownBackground
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripGradientBegin
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color ToolStripGradientMiddle
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color ToolStripGradientEnd
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color ToolStripContentPanelGradientBegin
        {
            get { return Color.FromName("ButtonFace"); }
        }

        public override Color ToolStripContentPanelGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripPanelGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripPanelGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        /// <summary>
        /// All three overflow button gradient stops are likewise fully transparent.
        /// </summary>
        public override Color OverflowButtonGradientBegin
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color OverflowButtonGradientMiddle
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }

        public override Color OverflowButtonGradientEnd
        {
            get { return Color.FromArgb(0, 250, 250, 250); }
        }
    }
}
