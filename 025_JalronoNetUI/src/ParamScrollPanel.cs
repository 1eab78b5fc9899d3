/*
 * A DevExpress user control that stacks ParamGroupCollection controls vertically in a scrollable
 * area. GroupCollections drives the display: every change to the collection rebuilds the
 * scrollable control's children, and each child added there is docked to the top.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.XtraEditors;

namespace Jalrono.Net.UI
{
    [Designer(typeof(ParamScrollPanelDesigner))]
    public class ParamScrollPanel : XtraUserControl
    {
        //========================================================================
        #region Members
        private ObservableCollection<ParamGroupCollection> m_lGroupCollections;
        private IContainer components;
        private XtraScrollableControl xtraScrollableControl1;
        #endregion Members
        #region Constructors
        public ParamScrollPanel()
        {
            InitializeComponent();
            m_lGroupCollections = new ObservableCollection<ParamGroupCollection>();
            // The subscription is what keeps the display in sync, so later Add, Remove or Clear
            // calls on GroupCollections redraw the panel.
            m_lGroupCollections.CollectionChanged += OnGroupCollectionsChanged;
        }
        #endregion Constructors
        //========================================================================
        #region Methods
        public void OnGroupCollectionsChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            // The handler ignores e and rebuilds from scratch for any kind of change; layout is
            // suspended so the adds cause one layout pass, not one per control.
            this.xtraScrollableControl1.SuspendLayout();
            xtraScrollableControl1.Controls.Clear();
            // WinForms docks controls starting from the end of the Controls collection, so adding
            // in reverse puts item 0 on top: for [A,B,C], adding C, B, A shows A, B, C from top to
            // bottom.
            for (int i = m_lGroupCollections.Count - 1; i >= 0; i--)
            {
                this.xtraScrollableControl1.Controls.Add(
                    m_lGroupCollections[i]);
            }
            xtraScrollableControl1.ResumeLayout();
        }
        public void AddGroupCollection(ParamGroupCollection xGroupCollection)
        {
            // Adding through the collection rather than to Controls is what triggers the rebuild.
            GroupCollections.Add(xGroupCollection);
        }
        #endregion Methods
        //========================================================================
        #region Properties
        [MergableProperty(false)]
        [Category("Lumora")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<ParamGroupCollection> GroupCollections
        {
            get { return m_lGroupCollections; }
        }
        #endregion Properties
        //========================================================================
        #region Events
        private void guiGroupPanel_ControlAdded(
            object sender, ControlEventArgs e)
        {
            // Top docking makes the children fill the width and stack vertically.
            e.Control.Dock = DockStyle.Top;
        }
        #endregion Events
        //========================================================================
        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.xtraScrollableControl1 = new XtraScrollableControl();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Dock = DockStyle.Fill;
            this.xtraScrollableControl1.Location = new Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new Size(311, 654);
            this.xtraScrollableControl1.TabIndex = 3;
            this.xtraScrollableControl1.ControlAdded += new ControlEventHandler(this.guiGroupPanel_ControlAdded);
            // 
            // ParamScrollPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "ParamScrollPanel";
            this.Size = new Size(311, 654);
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
