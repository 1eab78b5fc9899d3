#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace Jalrono.Net.UI
{
    public class DyeableCheckedListBoxControl : CheckedListBoxControl
    {
        #region Construct/Init/Exit

        public DyeableCheckedListBoxControl() : base()
        {
        }

        protected override DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection CreateItemCollection()
        {
            return new DyeableCheckedListBoxitemCollection();
        }

        protected override void RaiseDrawItem(DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            DyeableCheckedListBoxItem xItem = Items[e.Index] as DyeableCheckedListBoxItem;

            if (xItem != null && (e.State & System.Windows.Forms.DrawItemState.Selected) == 0)
                e.Appearance.ForeColor = xItem.ForeColor;

            base.RaiseDrawItem(e);
        }
        #endregion

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }

    public class DyeableCheckedListBoxitemCollection : CheckedListBoxItemCollection
    {
        public DyeableCheckedListBoxitemCollection() : base(){}

        public override int Add(object value)
        {
            if (value is DyeableCheckedListBoxItem)
                return base.Add(value);

            CheckedListBoxItem xCLIBItem = value as CheckedListBoxItem;
            
            if (xCLIBItem == null)
                return base.Add(new DyeableCheckedListBoxItem(value, CheckState.Unchecked));
            
            return base.Add(new DyeableCheckedListBoxItem(xCLIBItem.Value, xCLIBItem.Description, xCLIBItem.CheckState, xCLIBItem.Enabled));
        }

    }

    public class DyeableCheckedListBoxItem : CheckedListBoxItem
    {
        #region Fields
        private Color fForeColor;
        #endregion

        #region Con(de)structors

        public DyeableCheckedListBoxItem() : base() { }

        public DyeableCheckedListBoxItem(object value)                                                                 : base(value) { }


        public DyeableCheckedListBoxItem(object value, bool isChecked)                                                 : base(value, isChecked) { }

        public DyeableCheckedListBoxItem(object value, string description)                                             : base(value, description) { }

        public DyeableCheckedListBoxItem(object value, CheckState checkState)                                          : base(value, checkState) { }

        public DyeableCheckedListBoxItem(object value, CheckState checkState, bool enabled)                            : base(value, checkState, enabled) { }

        public DyeableCheckedListBoxItem(object value, string description, CheckState checkState)                      : base(value, description, checkState) { }

        public DyeableCheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)        : base(value, description, checkState, enabled) { }

        public DyeableCheckedListBoxItem(object value, string description, CheckState checkState, bool enabled, Color foreColor) : base(value, description, checkState, enabled) { fForeColor = foreColor; }



        #endregion

        #region Properties

        public Color ForeColor
        {
            get { return fForeColor; }
            set
            {
                if (fForeColor == value) return;

                fForeColor = value;
                Changed();
            }
        }
        #endregion
    }


}
