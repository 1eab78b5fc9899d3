// Stands in for the DevExpress WinForms suite (XtraEditors): forms, panels, buttons, check boxes, labels, message box and repository editors as plain WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, MiddleCenter }

	public class XtraForm : Form
	{
		/// <summary>
		/// Every form returns the one shared UserLookAndFeel.Default, whereas a DevExpress XtraForm
		/// has its own LookAndFeel object.
		/// </summary>
		public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
		protected virtual DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() { return new DevExpress.Skins.XtraForm.FormPainter(this, LookAndFeel); }
	}
	public class XtraUserControl : UserControl { }
	public class XtraScrollableControl : ScrollableControl { public XtraScrollableControl() { AutoScroll = true; } }

	public class PanelControl : Panel
	{
		BorderStyles m_eBorderStyle = BorderStyles.Default;
		public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
		public new BorderStyles BorderStyle
		{
			get { return m_eBorderStyle; }
			set { m_eBorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
	}

	public class SimpleButton : Button
	{
		public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
		public DefaultBoolean ShowFocusRectangle { get; set; }
		protected override bool ShowFocusCues { get { return ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues; } }
		protected virtual DevExpress.XtraEditors.Drawing.BaseControlPainter CreatePainter() { return new DevExpress.XtraEditors.Drawing.BaseButtonPainter(); }
	}

	public class CheckEdit : CheckBox
	{
		public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
		public RepositoryItemCheckEdit Properties { get; }
		public object EditValue { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
	}

	public class LabelControl : Label
	{
		Font m_xBaseFont;
		public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => { m_xBaseFont = m_xBaseFont ?? Font; Font = Appearance.GetFont(m_xBaseFont); ForeColor = Appearance.ForeColor; }; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public static class XtraMessageBox
	{
		public static DialogResult Show(string sText) { return MessageBox.Show(sText); }
		public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon) { return MessageBox.Show(sText, sCaption, eButtons, eIcon); }
	}

	public class ToolTipControllerShowEventArgs { public string ToolTip { get; set; } }
	public class TrackBarValueToolTipEventArgs : EventArgs { public ToolTipControllerShowEventArgs ShowArgs { get; } = new ToolTipControllerShowEventArgs(); }
	public delegate void TrackBarValueToolTipEventHandler(object sender, TrackBarValueToolTipEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat }
	public enum ButtonPredefines { Glyph }
	public enum EditValueChangedFiringMode { Default, Buffered }
	public class EditorButton
	{
		public EditorButton(ButtonPredefines eKind, string sCaption, int iWidth, bool bEnabled, bool bVisible, bool bIsLeft, ImageLocation eImageLocation,
			Image xImage, KeyShortcut xShortcut, AppearanceObject xAppearance, string sToolTip, object xTag, SuperToolTip xSuperTip, bool bEnableImageTransparency)
		{ Kind = eKind; Caption = sCaption; Visible = bVisible; }
		public ButtonPredefines Kind { get; }
		public string Caption { get; }
		public bool Visible { get; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>Settings of an editor kind; creates the WinForms control that edits the value and keeps every created one up to date.</summary>
	public abstract class RepositoryItem : Component, ISupportInitialize
	{
		protected readonly List<Control> m_lEditors = new List<Control>();
		public event EventHandler EditValueChanged;
		public string Name { get; set; }
		public bool AutoHeight { get; set; }
		public bool AllowFocused { get; set; } = true;
		public BorderStyles BorderStyle { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public void BeginInit() { }
		bool m_bApplying;
		public void EndInit() { Changed(); }
		/// <summary>Creates an editor; <paramref name="xChanged"/> runs on each user edit.</summary>
		public Control CreateEditor(EventHandler xChanged)
		{
			Control x = NewEditor((s, e) => { if (!m_bApplying) xChanged(s, e); });
			x.TabStop = AllowFocused;
			m_lEditors.Add(x); Changed();
			return x;
		}
		public void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
		protected abstract Control NewEditor(EventHandler xChanged);
		protected abstract void Apply(Control x);
		public abstract object GetValue(Control x);
		public abstract void SetValue(Control x, object xValue);
		protected void Changed() { m_bApplying = true; try { m_lEditors.ForEach(Apply); } finally { m_bApplying = false; } }
	}

	public class RepositoryItemCheckEdit : ISupportInitialize
	{
		readonly CheckBox m_xOwner;
		public RepositoryItemCheckEdit(CheckBox xOwner) { m_xOwner = xOwner; }
		public bool AutoWidth { get { return m_xOwner.AutoSize; } set { m_xOwner.AutoSize = value; } }
		public string Caption { get { return m_xOwner.Text; } set { m_xOwner.Text = value; } }
		public bool AllowFocused { get { return m_xOwner.TabStop; } set { m_xOwner.TabStop = value; } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class MaskProperties { public string EditMask { get; set; } }
	public class RepositoryItemSpinEdit : RepositoryItem
	{
		/// <summary>
		/// With MinValue and MaxValue both zero, the spinner here is held at zero, whereas in
		/// DevExpress that pair means no limits.
		/// </summary>
		decimal m_dMin, m_dMax = 100; bool m_bFloat = true;
		/// <summary>
		/// Buttons, Mask and EditValueChangedFiringMode are stored but never applied to the editor.
		/// </summary>
		public List<EditorButton> Buttons { get; } = new List<EditorButton>();
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public MaskProperties Mask { get; } = new MaskProperties();
		public bool IsFloatValue { get { return m_bFloat; } set { m_bFloat = value; Changed(); } }
		public decimal MinValue { get { return m_dMin; } set { m_dMin = value; Changed(); } }
		public decimal MaxValue { get { return m_dMax; } set { m_dMax = value; Changed(); } }
		protected override Control NewEditor(EventHandler xChanged) { var x = new NumericUpDown(); x.ValueChanged += xChanged; return x; }
		protected override void Apply(Control x)
		{
			var n = (NumericUpDown)x;
			n.Minimum = m_dMin; n.Maximum = Math.Max(m_dMin, m_dMax); n.DecimalPlaces = m_bFloat ? 2 : 0;
			n.TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Near ? HorizontalAlignment.Left : HorizontalAlignment.Right;
		}
		public override object GetValue(Control x) { return ((NumericUpDown)x).Value; }
		public override void SetValue(Control x, object xValue) { var n = (NumericUpDown)x; n.Value = Math.Min(n.Maximum, Math.Max(n.Minimum, Convert.ToDecimal(xValue))); }
	}

	public class RepositoryItemTrackBar : RepositoryItem
	{
		int m_iMax = 10; TickStyle m_eTick = TickStyle.BottomRight;
		readonly ToolTip m_xToolTip = new ToolTip();
		public event TrackBarValueToolTipEventHandler BeforeShowValueToolTip;
		public bool AutoSize { get; set; }
		public bool ShowValueToolTip { get; set; }
		/// <summary>
		/// AutoSize and LabelAppearance are stored but never applied to the TrackBar.
		/// </summary>
		public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
		public int Maximum { get { return m_iMax; } set { m_iMax = value; Changed(); } }
		public TickStyle TickStyle { get { return m_eTick; } set { m_eTick = value; Changed(); } }
		protected override Control NewEditor(EventHandler xChanged)
		{
			var x = new TrackBar { AutoSize = false, Height = 24 };
			x.ValueChanged += xChanged;
			x.ValueChanged += (s, e) =>
			{
				if (!ShowValueToolTip) return;
				var a = new TrackBarValueToolTipEventArgs();
				a.ShowArgs.ToolTip = x.Value.ToString();
				BeforeShowValueToolTip?.Invoke(this, a);
				m_xToolTip.SetToolTip(x, a.ShowArgs.ToolTip);
			};
			return x;
		}
		protected override void Apply(Control x) { var t = (TrackBar)x; t.Maximum = m_iMax; t.TickStyle = m_eTick; }
		public override object GetValue(Control x) { return ((TrackBar)x).Value; }
		public override void SetValue(Control x, object xValue) { var t = (TrackBar)x; t.Value = Math.Min(t.Maximum, Math.Max(t.Minimum, Convert.ToInt32(xValue))); }
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		int m_iMax = 100;
		public int Maximum { get { return m_iMax; } set { m_iMax = value; Changed(); } }
		protected override Control NewEditor(EventHandler xChanged) { return new ProgressBar(); }
		protected override void Apply(Control x) { ((ProgressBar)x).Maximum = m_iMax; }
		public override object GetValue(Control x) { return ((ProgressBar)x).Value; }
		public override void SetValue(Control x, object xValue) { var p = (ProgressBar)x; p.Value = Math.Min(p.Maximum, Math.Max(0, Convert.ToInt32(xValue))); }
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	internal static class Namespace { } // FormException.cs imports this namespace but uses nothing from it
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class ButtonInfo { public DevExpress.Utils.Drawing.ObjectState State { get; set; } }
	public class SimpleButtonViewInfo { public ButtonInfo ButtonInfo { get; } = new ButtonInfo(); }
}

namespace DevExpress.XtraEditors.Drawing
{
	public class BaseControlPainter { public virtual void Draw(DevExpress.Utils.Drawing.ControlGraphicsInfoArgs info) { } }
	public class BaseButtonPainter : BaseControlPainter { }
}
