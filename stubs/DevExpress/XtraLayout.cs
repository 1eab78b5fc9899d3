// Stands in for the DevExpress WinForms suite (XtraLayout): a layout panel whose root group docks its items' controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int iLeft, int iRight, int iTop, int iBottom) { Left = iLeft; Right = iRight; Top = iTop; Bottom = iBottom; }
		public int Left, Right, Top, Bottom;
	}
}

namespace DevExpress.XtraLayout
{
	public class BaseLayoutItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
		public bool TextVisible { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}
	public class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }
		public ContentAlignment ControlAlignment { get; set; }
		public Size TextSize { get; set; }
	}
	public class LayoutControlGroup : BaseLayoutItem
	{
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public bool GroupBordersVisible { get; set; }
		public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
	}
	public class CustomizationFormOptions { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

	/// <summary>Places each item of the root group inside itself: one item's control fills it, several stack top to bottom.</summary>
	public class LayoutControl : Panel, ISupportInitialize
	{
		public bool AllowCustomization { get; set; }
		public CustomizationFormOptions OptionsCustomizationForm { get; } = new CustomizationFormOptions();
		public LayoutControlGroup Root { get; set; }
		public void BeginInit() { }
		/// <summary>
		/// Unlike DevExpress, which places items by their locations, sizes, padding and nested
		/// groups, this stub ignores all of those and only docks the controls of the root group's
		/// direct items.
		/// </summary>
		public void EndInit()
		{
			if (Root == null) return;
			List<LayoutControlItem> l = Root.Items.FindAll(x => x is LayoutControlItem && ((LayoutControlItem)x).Control != null).ConvertAll(x => (LayoutControlItem)x);
			for (int i = 0; i < l.Count; i++)
			{
				Control x = l[i].Control;
				x.Dock = l.Count == 1 ? DockStyle.Fill : DockStyle.Top;
				if (x.Parent != this) Controls.Add(x);
				x.BringToFront();
			}
		}
	}
}
