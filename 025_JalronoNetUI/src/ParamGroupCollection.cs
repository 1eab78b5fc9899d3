using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalrono.Net.UI
{
    /// <summary>
    /// A collapsible group whose Content stacks ParamGroups in list order; Content grows with its groups.
    /// </summary>
    [Designer(typeof(ParamGroupCollectionDesigner))]
    public class ParamGroupCollection : ParamGroup
    {
        private ObservableCollection<ParamGroup> m_lParamGroups;

        public ParamGroupCollection()
        {
            m_lParamGroups = new ObservableCollection<ParamGroup>();
            m_lParamGroups.CollectionChanged += OnParamGroupsChanged;
            Content.ControlAdded += (s, e) => e.Control.SizeChanged += OnParamGroupSizeChanged;
            Content.ControlRemoved += (s, e) => e.Control.SizeChanged -= OnParamGroupSizeChanged;
            OnParamGroupSizeChanged(this, null);
        }

        [MergableProperty(false)]
        [Category("Lumora")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<ParamGroup> ParamGroups
        {
            get { return m_lParamGroups; }
        }

        public void AddParamGroup(ParamGroup xGroup)
        {
            ParamGroups.Add(xGroup);
        }

        private void OnParamGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilt like ParamScrollPanel: top-docked controls are added in reverse to keep list order.
            Content.SuspendLayout();
            Content.Controls.Clear();
            for (int i = m_lParamGroups.Count - 1; i >= 0; i--)
            {
                m_lParamGroups[i].Dock = DockStyle.Top;
                Content.Controls.Add(m_lParamGroups[i]);
            }
            Content.ResumeLayout();
            OnParamGroupSizeChanged(this, null);
        }

        private void OnParamGroupSizeChanged(object sender, System.EventArgs e)
        {
            // ParamGroupPanel hides Padding with a plain property, so the base padding is read here.
            int iHeight = ((Control)Content).Padding.Vertical;
            foreach (Control xGroup in Content.Controls)
                iHeight += xGroup.Height;
            Content.Height = iHeight;
        }
    }
}
