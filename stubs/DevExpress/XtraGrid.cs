// Stands in for the DevExpress WinForms suite (XtraGrid): a GridControl that is a DataGridView, styled through its GridView's options and RowCellStyle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView
	{
		public GridControl() { AutoGenerateColumns = true; AllowUserToAddRows = false; }
		public BaseView MainView { get; set; }
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public GridControl GridControl { get; set; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
	/// <summary>The view options the callers set (behaviour, customization, menu, selection, view).</summary>
	public class GridOptions
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowFilter { get; set; }
		public bool AllowGroup { get; set; }
		public bool AllowQuickHideColumns { get; set; }
		public bool AllowSort { get; set; } = true;
		public bool EnableColumnMenu { get; set; }
		public bool EnableFooterMenu { get; set; }
		public bool EnableGroupPanelMenu { get; set; }
		public bool EnableAppearanceFocusedCell { get; set; }
		public bool EnableAppearanceHideSelection { get; set; }
		public bool ShowDetailButtons { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowGroupPanel { get; set; }
		public bool ShowIndicator { get; set; } = true;
	}
	public class GridColumn
	{
		public GridColumn(string sFieldName) { FieldName = sFieldName; }
		public string FieldName { get; }
	}
	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(GridColumn xColumn, int iRowHandle) { Column = xColumn; RowHandle = iRowHandle; }
		public GridColumn Column { get; }
		public int RowHandle { get; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class GridView : BaseView
	{
		readonly Dictionary<int, Font> m_dFonts = new Dictionary<int, Font>();
		public event RowCellStyleEventHandler RowCellStyle;
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public GridOptions OptionsBehavior { get; } = new GridOptions();
		public GridOptions OptionsCustomization { get; } = new GridOptions();
		public GridOptions OptionsMenu { get; } = new GridOptions();
		public GridOptions OptionsSelection { get; } = new GridOptions();
		public GridOptions OptionsView { get; } = new GridOptions();
		/// <summary>Applies the options to the grid and styles its cells through RowCellStyle.</summary>
		public override void EndInit()
		{
			// The options are read once, here, so setting them after EndInit has no effect. Of all
			// the options, only ReadOnly, Editable, AllowColumnMoving, AllowSort and ShowIndicator
			// are used.
			GridControl g = GridControl;
			if (g == null) return;
			g.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
			g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
			g.RowHeadersVisible = OptionsView.ShowIndicator;
			// Selection is always whole rows, whatever OptionsSelection holds.
			g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			g.ColumnAdded += (s, e) => e.Column.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			g.CellFormatting += (s, e) =>
			{
				if (RowCellStyle == null || e.ColumnIndex < 0) return;
				var a = new RowCellStyleEventArgs(new GridColumn(g.Columns[e.ColumnIndex].DataPropertyName), e.RowIndex);
				a.Appearance.ForeColor = e.CellStyle.ForeColor.IsEmpty ? g.DefaultCellStyle.ForeColor : e.CellStyle.ForeColor;
				RowCellStyle(this, a);
				e.CellStyle.ForeColor = a.Appearance.ForeColor;
				Font xFont;
				if (a.Appearance.FontSizeDelta != 0 && !m_dFonts.TryGetValue(a.Appearance.FontSizeDelta, out xFont)) m_dFonts[a.Appearance.FontSizeDelta] = xFont = a.Appearance.GetFont(g.Font);
				if (a.Appearance.FontSizeDelta != 0) e.CellStyle.Font = m_dFonts[a.Appearance.FontSizeDelta];
			};
		}
		public void BestFitColumns() { GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
	}
}
