/*
 * Design-time behaviour for a ParamGroupCollection control. Initialize caches the component change
 * service and registers a verb. The verb's handler creates a ParamGroup through the designer host
 * and adds it to the collection inside one designer transaction, with changing and changed
 * notifications around the add so the designer records it. Left-button presses on the collapse
 * button flip Collapsed and announce the property change. The property grid is trimmed, sizing is
 * limited to moving and the left and right edges, and snap lines are suppressed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Jalrono.Net.UI;

namespace Jalrono.Net.UI
{
    public class ParamGroupCollectionDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Stays null until Initialize runs; OnAddGroupColl calls it directly, so the verb relies
        /// on Initialize having found the service.
        /// </summary>
        public IComponentChangeService ChangeService = null;

        public ParamGroupCollectionDesigner() : base()
        {
            this.AutoResizeHandles = true;
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            ChangeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
            Verbs.Add(new DesignerVerb("Add Parameter Group", new EventHandler(OnAddGroupColl)));
        }

        public virtual ParamGroupCollection Control
        {
            get { return (ParamGroupCollection)base.Control; }
        }

        /// <summary>
        /// Listing the groups here makes the designer treat them as part of the collection, so they
        /// go with it in designer operations such as copy and drag.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get { return Control.ParamGroups; }
        }

        /// <summary>
        /// No top or bottom handles, so height cannot be dragged in the designer, only the position
        /// and the left or right edges.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get { return SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable; }
        }

        public override IList SnapLines
        {
            get
            {
                // The base list is cast to ArrayList and emptied in place, so no snap lines are
                // offered for this control.
                var xSnapLines = (ArrayList) base.SnapLines;
                xSnapLines.Clear();
                return xSnapLines;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            // 0x201 is the Win32 WM_LBUTTONDOWN message. The screen cursor position is converted
            // to client coordinates to hit-test the collapse button, and the message still reaches
            // base.WndProc afterwards, so normal selection handling is kept.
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

        /// <summary>
        /// Removing entries before calling base hides these properties from the property grid for
        /// this control; any property not named here stays visible.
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
            xProperties.Remove("AutoSize");
            xProperties.Remove("AutoSizeMode");
            xProperties.Remove("Dock");
            xProperties.Remove("Location");
            xProperties.Remove("Margin");
            xProperties.Remove("MaximumSize");
            xProperties.Remove("MinimumSize");
            xProperties.Remove("Padding");
            xProperties.Remove("Size");

            base.PreFilterProperties(xProperties);
        }

        private void OnAddGroupColl(object sender, System.EventArgs e)
        {
            var host = (IDesignerHost) GetService(typeof (IDesignerHost));
            // The transaction groups component creation and insertion into one undoable designer
            // action, which Commit closes.
            var transaction = host.CreateTransaction("Add Parameter Group");

            var group = (ParamGroup) host.CreateComponent(typeof (ParamGroup));
            
            ChangeService.OnComponentChanging(Control, null);
            Control.AddParamGroup(group);
            ChangeService.OnComponentChanged(Control, null, null, null);

            transaction.Commit();
        }
    }
}
