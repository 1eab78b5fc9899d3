/*
 * Designer for a single ParamGroup. It exposes the group's Content panel for design-mode editing,
 * so dropped controls go into that panel while the group itself refuses children. Snap lines
 * follow the padded inner edges of the panel, and clicks on the collapse button toggle Collapsed
 * as in the collection designer.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using Jalrono.Net.UI;

namespace Jalrono.Net.UI
{
    public class ParamGroupDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Makes the inner Content panel a designable child exposed under the name Content, so
            // it can be selected and can host dropped controls.
            EnableDesignMode(((ParamGroup) component).Content, "Content");
        }

        public virtual ParamGroup Control
        {
            get { return (ParamGroup) base.Control; }
        }

        public override ICollection AssociatedComponents
        {
            get { return Control.Content.Controls; }
        }

        public override IList SnapLines
        {
            get
            {
                global::ParamGroupPanel content = Control.Content;
                var snaps = (ArrayList) base.SnapLines;
                snaps.Clear();
                // Example: a content panel at Left 10 with Width 200 and Padding 5 on each side
                // gives snap lines at x 15 and x 205. Top and Bottom work the same way using Top
                // and Height, and Padding here is read through the ParamGroupPanel type.
                snaps.Add(new SnapLine(SnapLineType.Left, content.Left + content.Padding.Left));
                snaps.Add(new SnapLine(SnapLineType.Right, content.Left + content.Width - content.Padding.Right));
                snaps.Add(new SnapLine(SnapLineType.Top, content.Top + content.Padding.Top));
                snaps.Add(new SnapLine(SnapLineType.Bottom, content.Top + content.Height - content.Padding.Bottom));

                return snaps;
            }
        }

        public override bool CanParent(System.Windows.Forms.Control xControl)
        {
            return false;
        }


        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            if (msg.Msg == 0x201)
            {
                if (Control.IsInsideCollapseButton(Control.PointToClient(System.Windows.Forms.Cursor.Position)))
                {
                    Control.Collapsed = !Control.Collapsed;

                    RaiseComponentChanging(TypeDescriptor.GetProperties(Control)["Collapsed"]);
                    RaiseComponentChanged(TypeDescriptor.GetProperties(Control)["Collapsed"], null, null);
                }
            }

            base.WndProc(ref msg);
        }


        protected override void PreFilterProperties(IDictionary xProperties)
        {
            base.PreFilterProperties(xProperties);
        }
    }
}
