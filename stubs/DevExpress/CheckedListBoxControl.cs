// Stands in for the DevExpress WinForms suite (CheckedListBoxControl): an owner-drawn ListBox with check boxes and item objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
	public class CheckedListBoxItem
	{
		object m_xValue; string m_sDescription; CheckState m_eCheckState; bool m_bEnabled = true;
		internal CheckedListBoxItemCollection Owner;
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value) { m_xValue = value; }
		public CheckedListBoxItem(object value, bool isChecked) : this(value, isChecked ? CheckState.Checked : CheckState.Unchecked) { }
		public CheckedListBoxItem(object value, string description) : this(value) { m_sDescription = description; }
		public CheckedListBoxItem(object value, CheckState checkState) : this(value) { m_eCheckState = checkState; }
		public CheckedListBoxItem(object value, CheckState checkState, bool enabled) : this(value, checkState) { m_bEnabled = enabled; }
		public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, checkState) { m_sDescription = description; }
		public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : this(value, description, checkState) { m_bEnabled = enabled; }
		public object Value { get { return m_xValue; } set { m_xValue = value; Changed(); } }
		public string Description { get { return m_sDescription; } set { m_sDescription = value; Changed(); } }
		public CheckState CheckState { get { return m_eCheckState; } set { m_eCheckState = value; Changed(); } }
		public bool Enabled { get { return m_bEnabled; } set { m_bEnabled = value; Changed(); } }
		/// <summary>Repaints the list showing this item.</summary>
		protected void Changed() { Owner?.ListBox?.Invalidate(); }
		public override string ToString() { return m_sDescription ?? Convert.ToString(m_xValue); }
	}

	/// <summary>The items of a CheckedListBoxControl; each added value is wrapped in a CheckedListBoxItem.</summary>
	public class CheckedListBoxItemCollection
	{
		readonly List<CheckedListBoxItem> m_lItems = new List<CheckedListBoxItem>();
		internal ListBox ListBox;
		public CheckedListBoxItem this[int i] { get { return m_lItems[i]; } }
		public int Count { get { return m_lItems.Count; } }
		public virtual int Add(object value)
		{
			var x = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
			x.Owner = this;
			m_lItems.Add(x);
			return ListBox != null ? ListBox.Items.Add(x) : m_lItems.Count - 1;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public class ListBoxDrawItemEventArgs : EventArgs
	{
		public ListBoxDrawItemEventArgs(DrawItemEventArgs e) { Source = e; Appearance.ForeColor = e.ForeColor; Appearance.Font = e.Font; }
		internal DrawItemEventArgs Source;
		public int Index { get { return Source.Index; } }
		public DrawItemState State { get { return Source.State; } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	/// <summary>
	/// Derives from the WinForms ListBox, so every ListBox member can be reached on it, unlike
	/// DevExpress, whose CheckedListBoxControl is built on its own list box base classes rather
	/// than on ListBox.
	/// </summary>
	public class CheckedListBoxControl : ListBox, ISupportInitialize
	{
		public CheckedListBoxControl()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = Math.Max(ItemHeight, 18);
			Items = CreateItemCollection();
			Items.ListBox = this;
		}
		public new CheckedListBoxItemCollection Items { get; }
		protected virtual CheckedListBoxItemCollection CreateItemCollection() { return new CheckedListBoxItemCollection(); }
		public void BeginInit() { }
		public void EndInit() { }
		/// <summary>
		/// The item is painted by the control itself and no DrawItem event reaches any handler,
		/// unlike DevExpress, whose list box controls raise a DrawItem event so that handlers can
		/// paint items.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e) { if (e.Index >= 0) RaiseDrawItem(new ListBoxDrawItemEventArgs(e)); }
		/// <summary>Draws one item: its check box, then its text in the appearance's colour.</summary>
		protected virtual void RaiseDrawItem(ListBoxDrawItemEventArgs e)
		{
			DrawItemEventArgs d = e.Source;
			CheckedListBoxItem x = Items[d.Index];
			d.DrawBackground();
			Size s = CheckBoxRenderer.GetGlyphSize(d.Graphics, CheckBoxState.UncheckedNormal);
			CheckBoxState eState = x.CheckState == CheckState.Checked ? CheckBoxState.CheckedNormal : x.CheckState == CheckState.Indeterminate ? CheckBoxState.MixedNormal : CheckBoxState.UncheckedNormal;
			if (!x.Enabled) eState += 3;
			CheckBoxRenderer.DrawCheckBox(d.Graphics, new Point(d.Bounds.X + 2, d.Bounds.Y + (d.Bounds.Height - s.Height) / 2), eState);
			Rectangle r = new Rectangle(d.Bounds.X + s.Width + 6, d.Bounds.Y, d.Bounds.Width - s.Width - 6, d.Bounds.Height);
			TextRenderer.DrawText(d.Graphics, x.ToString(), e.Appearance.Font, r, !x.Enabled ? SystemColors.GrayText : e.Appearance.ForeColor.IsEmpty ? d.ForeColor : e.Appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			d.DrawFocusRectangle();
		}
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int i = IndexFromPoint(e.Location);
			if (i < 0 || !Items[i].Enabled || e.X > ItemHeight) return;
			Items[i].CheckState = Items[i].CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
		}
	}
}
