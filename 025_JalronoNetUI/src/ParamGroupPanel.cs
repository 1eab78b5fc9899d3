/*
 * DevExpress panel for a parameter group's content, with 5-pixel base padding, no border and fixed
 * top docking.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

[Docking(DockingBehavior.Never)]
[Designer(typeof(ParamGroupPanelDesigner))]
public class ParamGroupPanel : PanelControl
{
    public ParamGroupPanel()
        : base()
    {
        base.Padding = new Padding(5);
        this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    }

    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override DockStyle Dock
    {
        get { return base.Dock; }
        // Any assigned value is replaced with Top.
        set { base.Dock = DockStyle.Top; }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Bindable(false)]
    public override System.Drawing.Size MinimumSize
    {
        get { return base.MinimumSize; }
        set { base.MinimumSize = value; }
    }

    /// <summary>
    /// Hides the base Padding with a separate auto-property, so code reading Padding through a
    /// ParamGroupPanel reference gets this value, all zeros until set, not the 5 set in the
    /// constructor.
    /// </summary>
    public new Padding Padding
    {
        get;
        set;
    }

}
