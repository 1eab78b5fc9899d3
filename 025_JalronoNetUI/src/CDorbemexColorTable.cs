/*
 * Supplies the colours that a ToolStripProfessionalRenderer reads when it paints tool strips,
 * menus, status strips and their buttons, by overriding ProfessionalColorTable properties. The
 * base table maps most strip, panel and menu backgrounds to RxColors.StandardWhite, and borders,
 * grips and separators to RxColors.StandardBorder. It gives buttons translucent or pale blue
 * gradients for hover, press and check. Several properties return another property instead of a
 * constant, and because those are virtual, an override in a subclass also changes every property
 * that reads it. Three subclasses change only button colours: a header table, a group table built
 * on the header, and a slider table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalrono.Net.UI
{
    //--- [ CDorbemexColorTable ] -------------------------------------------------------------------------
    public class CDorbemexColorTable : ProfessionalColorTable
    {
        #region [---  ToolStripButton/Checkbutton ---]
        /// <summary>
        /// On mouse hover background
        /// </summary>
        public override Color ButtonSelectedHighlight
        {
            // Resolves through ButtonSelectedGradientMiddle, which every table in this file sets
            // to alpha 0, so the hover highlight is fully transparent unless a subclass gives that
            // middle colour some opacity.
            get { return ButtonSelectedGradientMiddle; }
        }

        /// <summary>
        /// On mouse hover border
        /// </summary>
        public override Color ButtonSelectedHighlightBorder
        {
            // Reads the virtual ButtonSelectedBorder, so a subclass that overrides only that
            // border changes this one as well.
            get { return ButtonSelectedBorder; }
        }

        /// <summary>
        /// On mouse down background
        /// </summary>
        public override Color ButtonPressedHighlight
        {
            // Resolves to ButtonPressedGradientMiddle, which is alpha 0 here and in the slider
            // table; in the group table it chains further to ButtonSelectedGradientMiddle, which
            // is also alpha 0.
            get { return ButtonPressedGradientMiddle; }
        }

        /// <summary>
        /// On mouse down border
        /// </summary>
        public override Color ButtonPressedHighlightBorder
        {
            // Two virtual reads, through ButtonPressedBorder to ButtonSelectedBorder, so this
            // border always matches the selected border of whichever table is in use.
            get { return ButtonPressedBorder; }
        }

        /// <summary>
        /// On click check background
        /// </summary>
        public override Color ButtonCheckedHighlight
        {
            // ButtonCheckedGradientMiddle is alpha 0 and no subclass overrides it, so the checked
            // highlight is transparent in every table here.
            get { return ButtonCheckedGradientMiddle; }
        }

        /// <summary>
        /// On click check border
        /// </summary>
        public override Color ButtonCheckedHighlightBorder
        {
            // The checked border reuses the hover border rather than having a colour of its own.
            get { return ButtonSelectedBorder; }
        }

        /// <summary>
        /// On mouse down border
        /// </summary>
        public override Color ButtonPressedBorder
        {
            // Because it returns ButtonSelectedBorder, the header and slider tables make this
            // border invisible too: there it resolves to FromArgb(0, 51, 153, 255), whose alpha is
            // 0.
            get { return ButtonSelectedBorder; }         
        }

        /// <summary>
        /// On mouse hover border
        /// </summary>
        public override Color ButtonSelectedBorder
        {
            // FromArgb takes alpha first, so 180 of 255 gives a grey border about 71% opaque,
            // which the highlight, pressed and checked borders above all reuse.
            get { return Color.FromArgb(180, 192, 192, 192); }
        }

        /// <summary>
        /// On clicked check top background
        /// </summary>
        public override Color ButtonCheckedGradientBegin
        {
            // The checked gradient runs from this opaque colour at the top to
            // ButtonCheckedGradientEnd at the bottom.
            get { return Color.FromArgb(255, 244, 250, 255); }
        }

        /// <summary>
        /// On clicked empty background (not used)
        /// </summary>
        public override Color ButtonCheckedGradientMiddle
        {
            // Alpha 0 makes the colour fully transparent whatever its RGB parts.
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// On clicked check background bottom
        /// </summary>
        public override Color ButtonCheckedGradientEnd
        {
            get { return Color.FromArgb(255, 230, 247, 255); }
        }

        /// <summary>
        /// On hover background top
        /// </summary>
        public override Color ButtonSelectedGradientBegin
        {
            // Alpha 100 of 255 is about 39% opaque, so the strip background shows through the
            // hover gradient as it fades toward ButtonSelectedGradientEnd.
            get { return Color.FromArgb(100, 230, 247, 255); }
        }

        /// <summary>
        /// On hover background empty (not used)
        /// </summary>
        public override Color ButtonSelectedGradientMiddle
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// On hover background bottom
        /// </summary>
        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(100, 206, 231, 255); }
        }

        /// <summary>
        /// On mouse down background top
        /// </summary>
        public override Color ButtonPressedGradientBegin
        {
            // Same ARGB as ButtonCheckedGradientEnd, so a pressed button starts its gradient where
            // a checked button ends.
            get { return Color.FromArgb(255, 230, 247, 255); }
        }

        /// <summary>
        /// On mouse down background empty (not used)
        /// </summary>
        public override Color ButtonPressedGradientMiddle
        {
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// On mouse down background end
        /// </summary>
        public override Color ButtonPressedGradientEnd
        {
            // Lower red and green parts than the start colour give the pressed gradient a stronger
            // blue toward the bottom.
            get { return Color.FromArgb(255, 170, 213, 255); }
        }

        /// <summary>
        /// On clich checkbutton background (not selected, not dressed)
        /// </summary>
        public override Color CheckBackground
        {
            get { return Color.FromArgb(255, 196, 225, 255); }
        }

        /// <summary>
        /// On clich checkbutton background (selected, not pressed)
        /// </summary>
        public override Color CheckSelectedBackground
        {
            // Selected and pressed check backgrounds are the same colour, so pressing an item that
            // is already hovered does not change its check fill.
            get { return Color.FromArgb(255, 153, 204, 255); }
        }

        /// <summary>
        /// On clich checkbutton background (selected, pressed)
        /// </summary>
        public override Color CheckPressedBackground
        {
            get { return Color.FromArgb(255, 153, 204, 255); }
        }
        #endregion

        public override Color GripDark
        {
            // Grips use the same StandardBorder and StandardWhite pair as SeparatorDark and
            // SeparatorLight.
            get { return RxColors.StandardBorder; }
        }

        public override Color GripLight
        {
            get { return RxColors.StandardWhite; }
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
            // Color.FromName resolves the known system colour named Control instead of a fixed
            // ARGB value, so the end of this margin follows the system colour.
            get { return Color.FromName("Control"); }
        }

        public override Color ImageMarginRevealedGradientBegin
        {
            // The revealed margin steps through opaque greys from 249 to 245 to 242, so it darkens
            // slightly from start to end.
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
        /// MenuStrip background
        /// </summary>
        public override Color MenuStripGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        /// <summary>
        /// MenuStrip background
        /// </summary>
        public override Color MenuStripGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color MenuItemSelected
        {
            // The RGB of CheckBackground at alpha 100, so a selected menu item is tinted rather
            // than filled solidly.
            get { return Color.FromArgb(100, 196, 225, 255); }
        }

        public override Color MenuItemBorder
        {
            get { return RxColors.StandardBorder; }
        }

        public override Color MenuBorder
        {
            get { return RxColors.StandardBorder; }
        }

        public override Color MenuItemSelectedGradientBegin
        {
            // Begin and end are both Color.White, so the selected menu item gradient is a flat
            // fill.
            get { return Color.White; }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get { return Color.White; }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get { return Color.White; }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            // A light grey middle sits between the white start and the StandardWhite end of the
            // pressed menu item gradient.
            get { return Color.FromArgb(255, 245, 245, 245); }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color RaftingContainerGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color RaftingContainerGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color SeparatorDark
        {
            get { return RxColors.StandardBorder; }
        }

        public override Color SeparatorLight
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color StatusStripGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color StatusStripGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripBorder
        {
            // Alpha 0, so the strip border is painted fully transparent.
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ToolStripDropDownBackground
        {
            // Drop-downs use Color.White directly, not RxColors.StandardWhite like the strip
            // backgrounds.
            get { return Color.White;  }
        }

        public override Color ToolStripGradientBegin
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripGradientMiddle
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripGradientEnd
        {
            get { return RxColors.StandardWhite; }
        }

        public override Color ToolStripContentPanelGradientBegin
        {
            get { return RxColors.StandardWhite; }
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

        public override Color OverflowButtonGradientBegin
        {
            // All three overflow gradient stops are white, giving a flat overflow button.
            get { return Color.White; }
        }

        public override Color OverflowButtonGradientMiddle
        {
            get { return Color.White; }
        }

        public override Color OverflowButtonGradientEnd
        {
            get { return Color.White; }
        }
    }

    /// <summary>
    /// Header variant: a pale yellow hover tint and an invisible border, with everything else
    /// inherited from CDorbemexColorTable.
    /// </summary>
    public class RxColorTableHeader : CDorbemexColorTable
    {
        /// <summary>
        /// Alpha 80 is about 31% opaque; begin and end match, so the hover fill is an even pale
        /// tint.
        /// </summary>
        public override Color ButtonSelectedGradientBegin
        {
            get { return Color.FromArgb(80, 255, 255, 200); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            // transparent
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(80, 255, 255, 200); }
        }

        public override Color ButtonSelectedBorder
        {
            // Alpha 0. Through the base class's delegating properties this also hides the pressed,
            // checked and highlight borders in this table and in RxColorTableGroup.
            get { return Color.FromArgb(0, 51, 153, 255); }
        }
    }

    /// <summary>
    /// Builds on the header table: checked buttons get no gradient fill, and pressed buttons reuse
    /// the hover gradient.
    /// </summary>
    public class RxColorTableGroup : RxColorTableHeader
    {
        /// <summary>
        /// With ButtonCheckedGradientMiddle already alpha 0 in the base class, all three checked
        /// stops are transparent here.
        /// </summary>
        public override Color ButtonCheckedGradientBegin
        {
            // transparent
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonCheckedGradientEnd
        {
            // transparent
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// Virtual reads resolve to the header's hover colours, so a pressed button here shows
        /// FromArgb(80, 255, 255, 200) at both ends, just like hover.
        /// </summary>
        public override Color ButtonPressedGradientBegin
        {
            get { return ButtonSelectedGradientBegin; }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get { return ButtonSelectedGradientMiddle; }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return ButtonSelectedGradientEnd; }
        }
    }

    /// <summary>
    /// Makes every button hover and press fill and the hover border alpha 0, so slider buttons show
    /// no fill or border change.
    /// </summary>
    public class RxColorTableSlider : CDorbemexColorTable
    {
        public override Color ButtonSelectedGradientBegin
        {
            // Alpha 0 hides this colour fully, so its RGB parts have no visible effect.
            get { return Color.FromArgb(0, 255, 255, 200); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            // transparent
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return Color.FromArgb(0, 255, 255, 200); }
        }

        public override Color ButtonPressedGradientBegin
        {
            get { return Color.FromArgb(0, 255, 255, 200); }
        }

        public override Color ButtonPressedGradientMiddle
        {
            // transparent
            get { return Color.FromArgb(0, 0, 0, 0); }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return Color.FromArgb(0, 255, 255, 200); }
        }

        public override Color ButtonSelectedBorder
        {
            get { return Color.FromArgb(0, 51, 153, 255); }
        }

    }
}
