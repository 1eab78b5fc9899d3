// Stands in for the DevExpress WinForms suite (XtraBars): a BarManager whose bars and items are shown as a ToolStrip with buttons, menus, check groups and editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never }
	public enum BarLinkUserDefines { None, PaintStyle, Width }
	public enum BarItemPaintStyle { Standard, CaptionInMenu, CaptionGlyph }
	public enum BarItemEventFireMode { Default, Immediate }
	public enum BarDockStyle { None, Top, Standalone }
	public enum BarButtonStyle { Default, Check }
	public enum BarAutoPopupMode { Default, None }

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem xItem) { Item = xItem; }
		public BarItem Item { get; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarShortcut
	{
		public BarShortcut(Keys eKey) { Key = eKey; }
		public Keys Key { get; }
	}

	/// <summary>One place of an item on a bar or in a menu.</summary>
	public class LinkPersistInfo
	{
		internal bool InMenu;
		internal BarEditItemLink EditLink;
		public LinkPersistInfo(BarItem xItem) : this(xItem, false) { }
		public LinkPersistInfo(BarItem xItem, bool bBeginGroup) { Item = xItem; BeginGroup = bBeginGroup; }
		public LinkPersistInfo(BarLinkUserDefines eDefines, BarItem xItem, BarItemPaintStyle ePaintStyle) : this(xItem) { PaintStyle = ePaintStyle; }
		/// <summary>
		/// The key tip, the most-recently-used flag and the width are ignored in this stub. Only
		/// the group start and visibility are kept.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines eDefines, BarItem xItem, string sKeyTip, bool bBeginGroup, bool bVisible, bool bMostRecentlyUsed, int iWidth)
			: this(xItem, bBeginGroup) { Visible = bVisible; }
		/// <summary>
		/// The glyph argument is ignored, so the link shows the item's own Glyph.
		/// </summary>
		public LinkPersistInfo(BarLinkUserDefines eDefines, BarItem xItem, string sKeyTip, bool bBeginGroup, bool bVisible, bool bMostRecentlyUsed, int iWidth, Image xGlyph, BarItemPaintStyle ePaintStyle)
			: this(eDefines, xItem, sKeyTip, bBeginGroup, bVisible, bMostRecentlyUsed, iWidth) { PaintStyle = ePaintStyle; }
		public BarItem Item { get; }
		public bool BeginGroup { get; }
		public bool Visible { get; } = true;
		public BarItemPaintStyle PaintStyle { get; }
	}

	/// <summary>A command; every link of it on a bar or menu is a ToolStripItem kept in step with its state.</summary>
	public class BarItem : Component
	{
		readonly List<ToolStripItem> m_lLinks = new List<ToolStripItem>();
		string m_sCaption; Image m_xGlyph; BarItemVisibility m_eVisibility; bool m_bEnabled = true, m_bDown;
		SuperToolTip m_xSuperTip; BarShortcut m_xShortcut;
		public event ItemClickEventHandler ItemClick;
		public BarManager Manager { get; internal set; }
		public string Name { get; set; }
		public int Id { get; set; }
		public string Description { get; set; }
		public int GroupIndex { get; set; }
		public BarItemEventFireMode ItemClickFireMode { get; set; }
		public string Caption { get { return m_sCaption; } set { m_sCaption = value; Update(); } }
		public Image Glyph { get { return m_xGlyph; } set { m_xGlyph = value; Update(); } }
		public Image LargeGlyph { get; set; }
		public BarItemVisibility Visibility { get { return m_eVisibility; } set { m_eVisibility = value; Update(); } }
		public bool Enabled { get { return m_bEnabled; } set { m_bEnabled = value; Update(); } }
		public SuperToolTip SuperTip { get { return m_xSuperTip; } set { m_xSuperTip = value; Update(); } }
		public BarShortcut ItemShortcut { get { return m_xShortcut; } set { m_xShortcut = value; Update(); } }
		protected virtual bool Toggles { get { return false; } }
		/// <summary>Check state; checking an item unchecks the others of its group (GroupIndex).</summary>
		protected bool IsDown
		{
			get { return m_bDown; }
			set
			{
				if (m_bDown == value) return;
				m_bDown = value;
				if (value && GroupIndex != 0 && Manager != null)
					foreach (BarItem x in Manager.Items) if (x != this && x.GroupIndex == GroupIndex) x.IsDown = false;
				Update();
				OnDownChanged();
			}
		}
		protected virtual void OnDownChanged() { }
		internal ToolStripItem CreateLink(LinkPersistInfo xInfo, bool bInMenu)
		{
			xInfo.InMenu = bInMenu;
			ToolStripItem x = NewLink(xInfo);
			x.Tag = xInfo;
			m_lLinks.Add(x); Sync(x);
			return x;
		}
		protected virtual ToolStripItem NewLink(LinkPersistInfo xInfo)
		{
			ToolStripItem x = xInfo.InMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
			x.Click += (s, e) => OnLinkClick();
			return x;
		}
		void OnLinkClick()
		{
			if (Toggles) IsDown = !IsDown;
			ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}
		protected void Update() { m_lLinks.ForEach(Sync); }
		protected virtual void Sync(ToolStripItem x)
		{
			var xInfo = (LinkPersistInfo)x.Tag;
			x.Visible = m_eVisibility != BarItemVisibility.Never && xInfo.Visible;
			x.Enabled = m_bEnabled;
			x.ToolTipText = m_xSuperTip?.ToString();
			if (x is ToolStripControlHost) return;
			x.Text = m_sCaption; x.Image = m_xGlyph;
			x.DisplayStyle = !xInfo.InMenu && m_xGlyph != null && xInfo.PaintStyle != BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			var m = x as ToolStripMenuItem;
			if (m != null) { m.Checked = m_bDown; if (!(this is BarSubItem)) m.ShortcutKeys = m_xShortcut?.Key ?? Keys.None; }
			if (x is ToolStripButton) ((ToolStripButton)x).Checked = m_bDown;
		}
	}

	public class BarButtonItem : BarItem
	{
		public BarButtonStyle ButtonStyle { get; set; }
		public bool Down { get { return IsDown; } set { IsDown = value; } }
		protected override bool Toggles { get { return ButtonStyle == BarButtonStyle.Check; } }
	}

	public class BarCheckItem : BarItem
	{
		public event ItemClickEventHandler CheckedChanged;
		public bool Checked { get { return IsDown; } set { IsDown = value; } }
		public bool BindableChecked { get { return Checked; } set { Checked = value; } }
		protected override bool Toggles { get { return true; } }
		protected override void OnDownChanged() { CheckedChanged?.Invoke(this, new ItemClickEventArgs(this)); }
	}
	public class BarToggleSwitchItem : BarCheckItem { }

	public class BarStaticItem : BarItem
	{
		public StringAlignment TextAlignment { get; set; }
		public BorderStyles Border { get; set; }
		protected override ToolStripItem NewLink(LinkPersistInfo xInfo) { return new ToolStripLabel(); }
	}
	public class BarHeaderItem : BarStaticItem { }

	public class BarSubItem : BarItem
	{
		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
		public string MenuCaption { get; set; }
		public bool ShowMenuCaption { get; set; }
		public bool AutoFillEditorWidth { get; set; }
		protected override ToolStripItem NewLink(LinkPersistInfo xInfo)
		{
			ToolStripDropDownItem x = xInfo.InMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
			if (ShowMenuCaption) x.DropDownItems.Add(new ToolStripLabel(MenuCaption));
			BarManager.AddLinks(x.DropDownItems, LinksPersistInfo, true);
			return x;
		}
	}

	/// <summary>The editor of one BarEditItem link; PostEditor writes the user's edit into the item's EditValue.</summary>
	public class BarEditItemLink
	{
		readonly BarEditItem m_xItem;
		internal Control Editor;
		internal bool m_bDirty;
		internal BarEditItemLink(BarEditItem xItem) { m_xItem = xItem; }
		/// <summary>
		/// Each user edit is written to EditValue at once. DevExpress instead keeps it in the
		/// editor until PostEditor is called or the editor closes. Here PostEditor only has an
		/// effect while the dirty flag is set.
		/// </summary>
		internal void OnUserEdit()
		{
			if (m_xItem.m_bSetting) return;
			m_bDirty = true;
			if (m_xItem.Manager != null) m_xItem.Manager.ActiveEditItemLink = this;
			m_xItem.Edit.RaiseEditValueChanged(Editor);
			PostEditor();
		}
		public void PostEditor()
		{
			if (!m_bDirty) return;
			m_bDirty = false;
			m_xItem.EditValue = m_xItem.Edit.GetValue(Editor);
		}
	}

	public class BarEditItem : BarItem
	{
		object m_xValue;
		internal bool m_bSetting;
		public event EventHandler EditValueChanged;
		public RepositoryItem Edit { get; set; }
		/// <summary>
		/// The editor is always shown and AutoHideEdit is ignored, unlike DevExpress, where the
		/// editor appears only while the item is being edited.
		/// </summary>
		public bool AutoHideEdit { get; set; }
		public int EditWidth { get; set; } = 100;
		public object EditValue
		{
			get { return m_xValue; }
			set { if (Equals(m_xValue, value)) return; m_xValue = value; Update(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
		}
		protected override ToolStripItem NewLink(LinkPersistInfo xInfo)
		{
			var xLink = xInfo.EditLink = new BarEditItemLink(this);
			Control xEditor = xLink.Editor = Edit != null ? Edit.CreateEditor((s, e) => xLink.OnUserEdit()) : new Label();
			xEditor.Width = EditWidth;
			Control xShown = xEditor;
			if (xInfo.InMenu && !string.IsNullOrEmpty(Caption))
			{
				xShown = new Panel { Width = EditWidth + 80, Height = xEditor.Height };
				xEditor.Dock = DockStyle.Fill;
				xShown.Controls.Add(xEditor);
				xShown.Controls.Add(new Label { Text = Caption, Dock = DockStyle.Left, Width = 80, TextAlign = ContentAlignment.MiddleLeft });
			}
			return new ToolStripControlHost(xShown) { AutoSize = false, Width = xShown.Width, Height = xShown.Height };
		}
		protected override void Sync(ToolStripItem x)
		{
			base.Sync(x);
			var xLink = ((LinkPersistInfo)x.Tag).EditLink;
			if (Edit == null || m_xValue == null || xLink == null) return;
			m_bSetting = true;
			try { Edit.SetValue(xLink.Editor, m_xValue); } finally { m_bSetting = false; }
		}
	}

	public class BarDockControl : Control { }
	public class StandaloneBarDockControl : BarDockControl { }

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public BarAutoPopupMode AutoPopupMode { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
	}

	/// <summary>A toolbar, shown as a ToolStrip in its StandaloneBarDockControl (else at the top of the manager's form).</summary>
	public class Bar
	{
		internal ToolStrip ToolStrip;
		public string BarName { get; set; }
		public string Text { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public Point FloatLocation { get; set; }
		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
		public BarOptions OptionsBar { get; } = new BarOptions();
		public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
		internal void Build(BarManager xManager)
		{
			// DockRow, DockCol, FloatLocation, DockStyle and OptionsBar are not read. Only whether
			// a StandaloneBarDockControl is set decides where the bar goes.
			ToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Text = Text, Dock = StandaloneBarDockControl != null ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.Top };
			BarManager.AddLinks(ToolStrip.Items, LinksPersistInfo, false);
			(StandaloneBarDockControl ?? xManager.Form).Controls.Add(ToolStrip);
		}
	}

	public class BarManager : Component, ISupportInitialize
	{
		public BarManager() { }
		public BarManager(IContainer xContainer) { xContainer.Add(this); }
		public bool AllowCustomization { get; set; }
		public bool AllowQuickCustomization { get; set; }
		public bool ShowScreenTipsInMenus { get; set; }
		public bool TransparentEditors { get; set; }
		public int MaxItemId { get; set; }
		public Control Form { get; set; }
		public List<Bar> Bars { get; } = new List<Bar>();
		public List<BarItem> Items { get; } = new List<BarItem>();
		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		/// <summary>The editor link the user edited last.</summary>
		public BarEditItemLink ActiveEditItemLink { get; internal set; }
		public void BeginUpdate() { Bars.ForEach(x => x.ToolStrip?.SuspendLayout()); }
		public void EndUpdate() { Bars.ForEach(x => x.ToolStrip?.ResumeLayout()); }
		public void BeginInit() { }
		/// <summary>
		/// Bars are built only here, so a bar or link added after EndInit never gets a ToolStrip,
		/// unlike DevExpress, which shows later changes.
		/// </summary>
		public void EndInit()
		{
			Items.ForEach(x => x.Manager = this);
			Bars.ForEach(x => x.Build(this));
		}
		internal static void AddLinks(ToolStripItemCollection xItems, List<LinkPersistInfo> lLinks, bool bInMenu)
		{
			foreach (LinkPersistInfo x in lLinks)
			{
				if (x.BeginGroup && xItems.Count > 0) xItems.Add(new ToolStripSeparator());
				xItems.Add(x.Item.CreateLink(x, bInMenu));
			}
		}
	}
}
