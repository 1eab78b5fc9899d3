/*
 * Holds exception details for display and paints a DevExpress form title bar with a chosen caption
 * alignment. FormExceptionEntry keeps message, function, file and line as strings and formats them
 * as fixed-width columns. CustomFormPainter overrides caption text and icon drawing, and every
 * DrawText call reads the alignment set by the constructor or the CaptionAlignment property.
 */
using System.Windows.Forms;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace Jalrono.Net.UI
{
	/// <summary>
	/// an exception data entry
	/// </summary>
	public class FormExceptionEntry
	{
		public string FullFile;
		/// <summary>
		/// Every field starts as an empty string rather than null.
		/// </summary>
		public FormExceptionEntry()
		{
			Message	=
			File	=
			Function =
			Line = "";
			FullFile = "";
		}
		public FormExceptionEntry( string sMessage, string sFile, string sFunction, string sLine )
		{
			Message = sMessage;
			// Capitalization is corrected only for files that exist. FullFile keeps the whole
			// path, and File keeps just the name part.
			string tmp = (System.IO.File.Exists( sFile )) ?
				Path.GetProperFilePathCapitalization( sFile ) : sFile;
			FullFile = tmp;
			File = System.IO.Path.GetFileName( tmp );
			Function = sFunction;
			Line = sLine;
		}
		public override string ToString()
		{
			// Left-aligned columns are 60, 50, 50 and 4 wide. Longer values are not cut, so they
			// push later columns right.
			return string.Format( "{0,-60}{1,-50}{2,-50}{3,-4}", Message, Function, File, Line);
		}
		public string Message { get; protected set; }
		public string Function { get; protected set; }
		public string File { get; protected set; }
		public string Line { get; protected set; }
	}
	public class CustomFormPainter : FormPainter
	{
		HorzAlignment m_eCaptionAlignment;
		public CustomFormPainter( Control xOwner, ISkinProvider xProvider ) :
			base(xOwner, xProvider )
		{
			m_eCaptionAlignment = HorzAlignment.Default;
		}
		public CustomFormPainter( Control xOwner, UserLookAndFeel xProvider, HorzAlignment eCaptionAlignment ) :
			base(xOwner, xProvider )
		{
			m_eCaptionAlignment = eCaptionAlignment;
		}
		public HorzAlignment CaptionAlignment
		{
			get {return m_eCaptionAlignment;}
			set {m_eCaptionAlignment = value;}
		}
		protected override void DrawText(GraphicsCache xCache)
		{
			string s = Text;
			if( s == null || s.Length <= 0 )return;
			Rectangle xTextBounds = TextBounds;
			if( xTextBounds.IsEmpty )return;
			AppearanceObject xApp = new AppearanceObject(GetDefaultAppearance());
			xApp.TextOptions.Trimming = Trimming.EllipsisCharacter;
			xApp.TextOptions.HAlignment = CaptionAlignment;
			// HTML captions go through DrawHtmlText with the same trimming and alignment, and no
			// shadow is drawn for them.
			if (AllowHtmlDraw) 
			{
				DrawHtmlText(xCache, xApp);
				return;
			}
            // The bounds keep the full width but take the measured text height, centered
            // vertically. For example, 20-pixel-high bounds with 14-pixel text leave 3 pixels
            // above and below.
            Rectangle xBounds = RectangleHelper.GetCenterBounds( TextBounds, 
                new Size(TextBounds.Width, CalcTextHeight(xCache.Graphics, xApp)));
            // The shadow is drawn first so the text paints over it.
            DrawTextShadow(xCache, xApp, xBounds);
            xCache.DrawString(s, xApp.Font, xApp.GetForeBrush(xCache), xBounds, xApp.GetStringFormat());
		}
		public override void DrawIcon(GraphicsCache cache)
		{
			Icon icon = GetIcon();
			if(IconBounds.IsEmpty || icon == null)return;
			Rectangle iBounds = IconBounds;
			// The icon moves 5 pixels right, and its size is unchanged.
			iBounds.Offset(5, 0);
			cache.Graphics.DrawIcon(icon, iBounds);
		}
	}
}
