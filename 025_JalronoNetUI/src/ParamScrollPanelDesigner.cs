/*
 * Designer for a ParamScrollPanel that accepts only ParamGroupCollection children. Its verb
 * creates a new collection through the designer host and adds it inside one transaction, with
 * change notifications around the add. The panel's GroupCollections are its associated components,
 * and snap lines are suppressed.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Jalrono.Net.UI;

namespace Jalrono.Net.UI
{
    public class ParamScrollPanelDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Filled by Initialize and then used by the add-collection verb handler.
        /// </summary>
        public IComponentChangeService ChangeService = null;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            ChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            Verbs.Add(new DesignerVerb("Add Parameter Group Collection", new System.EventHandler(OnAddGroupCollection)));
        }


        public virtual ParamScrollPanel Control
        {
            get { return (ParamScrollPanel) base.Control; }
        }

        public override ICollection AssociatedComponents
        {
            get { return Control.GroupCollections; }
        }

        public override IList SnapLines
        {
            get
            {
                var xSnapLines = (ArrayList) base.SnapLines;
                xSnapLines.Clear();
                return xSnapLines;
            }
        }

        /// <summary>
        /// Any other control type dragged onto the panel in the designer is refused.
        /// </summary>
        public override bool CanParent(System.Windows.Forms.Control xControl)
        {
            return xControl is ParamGroupCollection;
        }

        private void OnAddGroupCollection(object sender, System.EventArgs e)
        {
            var host = (IDesignerHost) GetService(typeof (IDesignerHost));
            var transaction = host.CreateTransaction("Add Parameter Group Collection");

            var groupCollection = (ParamGroupCollection) host.CreateComponent(typeof (ParamGroupCollection));
            
            // OnComponentChanging and OnComponentChanged bracket the add so the designer records
            // the change to the panel within the open transaction.
            ChangeService.OnComponentChanging(Control, null);
            Control.AddGroupCollection(groupCollection);
            ChangeService.OnComponentChanged(Control, null, null, null);

            transaction.Commit();
        }
    }
}
