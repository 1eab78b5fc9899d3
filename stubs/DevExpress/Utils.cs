// Stands in for the DevExpress WinForms suite (Utils, LookAndFeel, Skins, form painter): appearances, tooltips and skin colours over plain GDI+/WinForms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum DefaultBoolean { True, False, Default }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	public class TextOptions
	{
		public Trimming Trimming { get; set; }
		public HorzAlignment HAlignment { get; set; }
	}
	public class AppearanceOptions
	{
		public bool UseTextOptions { get; set; }
		public bool UseImage { get; set; }
	}
	public class AppearanceObject
	{
		int m_iFontSizeDelta; Color m_xForeColor = SystemColors.ControlText;
		public event EventHandler Changed;
		public AppearanceObject() { }
		public AppearanceObject(AppearanceObject x)
		{
			Font = x.Font; m_xForeColor = x.ForeColor; m_iFontSizeDelta = x.FontSizeDelta;
			TextOptions.Trimming = x.TextOptions.Trimming; TextOptions.HAlignment = x.TextOptions.HAlignment;
		}
		public TextOptions TextOptions { get; } = new TextOptions();
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public Font Font { get; set; } = Control.DefaultFont;
		public Image Image { get; set; }
		public int FontSizeDelta { get { return m_iFontSizeDelta; } set { m_iFontSizeDelta = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public Color ForeColor { get { return m_xForeColor; } set { m_xForeColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public Font GetFont(Font xBase) { return new Font(xBase.FontFamily, Math.Max(1f, xBase.Size + FontSizeDelta), xBase.Style); }
		/// <summary>
		/// The cache argument is ignored and each call makes a new brush, whereas DevExpress takes
		/// the brush from the GraphicsCache.
		/// </summary>
		public Brush GetForeBrush(GraphicsCache xCache) { return new SolidBrush(ForeColor); }
		public StringFormat GetStringFormat()
		{
			var x = new StringFormat();
			// Only EllipsisCharacter trims here. Every other Trimming value, Word and EllipsisWord
			// included, gives no trimming, unlike DevExpress, which maps each to the matching
			// StringTrimming.
			x.Trimming = TextOptions.Trimming == Trimming.EllipsisCharacter ? StringTrimming.EllipsisCharacter : StringTrimming.None;
			x.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
			x.LineAlignment = StringAlignment.Center;
			return x;
		}
	}
	public class SerializableAppearanceObject : AppearanceObject { }

	public class KeyShortcut
	{
		public KeyShortcut(Keys eKey) { Key = eKey; }
		public Keys Key { get; }
	}

	public class BaseToolTipItem
	{
		public string Text { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
	public class ToolTipItem : BaseToolTipItem { public int LeftIndent { get; set; } }
	public class ToolTipTitleItem : BaseToolTipItem { public Image Image { get; set; } }
	/// <summary>A tooltip of several text items, shown as their lines.</summary>
	public class SuperToolTip
	{
		public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
		public override string ToString() { return string.Join(Environment.NewLine, Items.ConvertAll(x => x.Text)); }
		public void Setup(SuperToolTipSetupArgs xArgs)
		{
			Items.Clear();
			if (!string.IsNullOrEmpty(xArgs.Title.Text)) Items.Add(xArgs.Title);
			Items.Add(xArgs.Contents);
		}
	}
	public class SuperToolTipSetupArgs
	{
		public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();
		public ToolTipItem Contents { get; } = new ToolTipItem();
	}

	public static class RectangleHelper
	{
		public static Rectangle GetCenterBounds(Rectangle xBounds, Size xSize)
		{
			return new Rectangle(xBounds.X + (xBounds.Width - xSize.Width) / 2, xBounds.Y + (xBounds.Height - xSize.Height) / 2, xSize.Width, xSize.Height);
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	[Flags] public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
	public class ControlGraphicsInfoArgs
	{
		public ControlGraphicsInfoArgs(object xViewInfo, GraphicsCache xCache) { ViewInfo = xViewInfo; Cache = xCache; }
		public object ViewInfo { get; }
		public GraphicsCache Cache { get; }
	}
	public class GraphicsCache
	{
		public GraphicsCache(Graphics xGraphics) { Graphics = xGraphics; }
		public Graphics Graphics { get; }
		public void DrawString(string s, Font xFont, Brush xBrush, Rectangle xBounds, StringFormat xFormat) { Graphics.DrawString(s, xFont, xBrush, xBounds, xFormat); }
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider { string SkinName { get; } }
	public static class CommonColors { public const string DisabledText = "DisabledText"; }
	public class SkinColors
	{
		readonly Dictionary<string, Color> m_dColors = new Dictionary<string, Color>();
		public SkinColors()
		{
			m_dColors["Window"] = SystemColors.Window; m_dColors["Control"] = SystemColors.Control;
			m_dColors["Border"] = SystemColors.ControlDark; m_dColors[CommonColors.DisabledText] = SystemColors.GrayText;
		}
		public Color GetColor(string sName) { return GetColor(sName, Color.Empty); }
		public Color GetColor(string sName, Color xDefault) { Color x; return m_dColors.TryGetValue(sName, out x) ? x : xDefault; }
	}
	public class Skin
	{
		public Skin(string sName) { Name = sName; }
		public string Name { get; }
		public SkinColors Colors { get; } = new SkinColors();
	}
	/// <summary>Skins are the system colours under the provider's skin name.</summary>
	public static class CommonSkins
	{
		static readonly Dictionary<string, Skin> sm_dSkins = new Dictionary<string, Skin>();
		public static Skin GetSkin(ISkinProvider xProvider)
		{
			Skin x;
			if (!sm_dSkins.TryGetValue(xProvider.SkinName, out x)) sm_dSkins[xProvider.SkinName] = x = new Skin(xProvider.SkinName);
			return x;
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
	{
		string m_sSkinName = "DevExpress Style";
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
		public event EventHandler StyleChanged;
		public string SkinName { get { return m_sSkinName; } set { m_sSkinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
	}
}

namespace DevExpress.Skins.XtraForm
{
	/// <summary>Lays out and draws a form caption (icon, then text) in the owner's caption strip.</summary>
	public class FormPainter
	{
		readonly Control m_xOwner;
		/// <summary>
		/// The skin provider is ignored. The caption uses the owner's own font and colours, not
		/// skin elements.
		/// </summary>
		public FormPainter(Control xOwner, ISkinProvider xProvider) { m_xOwner = xOwner; }
		protected string Text { get { return m_xOwner.Text; } }
		protected bool AllowHtmlDraw { get { return false; } }
		public Rectangle IconBounds { get { return new Rectangle(0, 0, SystemInformation.SmallIconSize.Width, SystemInformation.CaptionHeight); } }
		protected Rectangle TextBounds { get { return new Rectangle(IconBounds.Right, 0, Math.Max(0, m_xOwner.Width - IconBounds.Right), SystemInformation.CaptionHeight); } }
		protected AppearanceObject GetDefaultAppearance() { return new AppearanceObject { Font = m_xOwner.Font, ForeColor = m_xOwner.ForeColor }; }
		protected Icon GetIcon() { return (m_xOwner as Form)?.Icon; }
		protected int CalcTextHeight(Graphics xGraphics, AppearanceObject xApp) { return (int)Math.Ceiling(xApp.Font.GetHeight(xGraphics)); }
		/// <summary>
		/// In this stub, Text is drawn as a plain string with no HTML tag handling, and
		/// AllowHtmlDraw is fixed to false.
		/// </summary>
		protected void DrawHtmlText(GraphicsCache xCache, AppearanceObject xApp) { xCache.DrawString(Text, xApp.Font, xApp.GetForeBrush(xCache), TextBounds, xApp.GetStringFormat()); }
		/// <summary>
		/// Empty body: no shadow is drawn.
		/// </summary>
		protected void DrawTextShadow(GraphicsCache xCache, AppearanceObject xApp, Rectangle xBounds) { }
		protected virtual void DrawText(GraphicsCache xCache) { DrawHtmlText(xCache, GetDefaultAppearance()); }
		public virtual void DrawIcon(GraphicsCache xCache) { if (GetIcon() != null) xCache.Graphics.DrawIcon(GetIcon(), IconBounds); }
	}
}
