/*
 * Designer for ParamGroupPanel that allows only bottom-edge resizing and trims the property grid.
 * While the panel has no border, it paints a dashed outline as a design-time adornment so the
 * panel's bounds stay visible.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Jalrono.Net.UI;
using System.Windows.Forms;
using System.Drawing;

public class ParamGroupPanelDesigner : ScrollableControlDesigner
{
    public ParamGroupPanelDesigner() : base()
    {
        this.AutoResizeHandles = true;
    }

    public override SelectionRules SelectionRules
    {
        get { return SelectionRules.BottomSizeable; }
    }

    protected Pen BorderPen
    {
        // Picks a contrasting dash colour: a dark BackColor (brightness below 0.5, e.g. black at
        // 0) gets a lightened colour, and a light one gets a darkened colour. A new Pen is built
        // on each read.
        get { return new Pen(Control.BackColor.GetBrightness() < 0.5 ? ControlPaint.Light(Control.BackColor) : ControlPaint.Dark(Control.BackColor)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }; }
    }

    protected virtual void DrawBorder(Graphics graphics)
    {
        ParamGroupPanel xField = (ParamGroupPanel)Component;

        if (xField == null || !xField.Visible)
        {
            return;
        }

        var xPen = BorderPen;
        var xRectangle = Control.ClientRectangle;
        // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the outline
        // inside the client area; a 100x50 panel is outlined from 0,0 to 99,49.
        xRectangle.Width -= 1;
        xRectangle.Height -= 1;

        graphics.DrawRectangle(xPen, xRectangle);

        xPen = null;
    }



    protected override void OnPaintAdornments(PaintEventArgs pe)
    {
        // The constructor sets NoBorder, so the outline is drawn unless BorderStyle is changed in
        // code.
        if (((ParamGroupPanel)Component).BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)
        {
            DrawBorder(pe.Graphics);
        }

        base.OnPaintAdornments(pe);
    }



    /// <summary>
    /// Unlike the collection designer's list, Size, Padding, AutoSize, Dock and MinimumSize are not
    /// removed here, so the grid shows them unless their own attributes hide them.
    /// </summary>
    protected override void PreFilterProperties(IDictionary xProperties)
    {
        xProperties.Remove("AccessibleDescription");
        xProperties.Remove("AccessibleName");
        xProperties.Remove("AccessibleRole");
        xProperties.Remove("BackgroundImage");
        xProperties.Remove("BackgroundImageLayout");
        xProperties.Remove("BorderStyle");
        xProperties.Remove("Cursor");
        xProperties.Remove("RightToLeft");
        xProperties.Remove("UseWaitCursor");

        xProperties.Remove("AllowDrop");
        xProperties.Remove("AutoValidate");
        xProperties.Remove("ContextMenuStrip");
        xProperties.Remove("Enabled");
        xProperties.Remove("ImeMode");
        xProperties.Remove("TabIndex");
        xProperties.Remove("TabStop");
        xProperties.Remove("Visible");

        xProperties.Remove("ApplicationSettings");
        xProperties.Remove("DataBindings");
        xProperties.Remove("Tag");

        xProperties.Remove("GenerateMember");
        xProperties.Remove("Modifiers");

        xProperties.Remove("CausesValidation");
        xProperties.Remove("Anchor");
        xProperties.Remove("AutoScroll");
        xProperties.Remove("AutoScrollMargin");
        xProperties.Remove("AutoScrollMinSize");
        xProperties.Remove("Location");
        xProperties.Remove("Margin");
        xProperties.Remove("MaximumSize");

        base.PreFilterProperties(xProperties);
    }
}
