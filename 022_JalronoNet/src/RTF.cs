using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Jalrono.Net {
    /// <summary>
    /// Collects coloured, sized lines; ToString renders them as one RTF document.
    /// </summary>
    public class RTF {
        #region Members
        /// <summary>
        ///     This members containes raw RTF text as appended by the user with added formatting information such as color and
        ///     font
        /// </summary>
        List<Tuple<string, Color, int, bool>> m_lLines;

        /// <summary>
        ///     The default color that is used by AppendLine by default
        /// </summary>
        Color m_xDefaultColor;

        /// <summary>
        ///     The default font size that is used by AppendLine by default
        /// </summary>
        int m_iDefaultFontsize;
        #endregion

        /// <summary>
        /// Construct a class with default color black and font size 24.
        /// </summary>
        public RTF() {
            // Each tuple holds text, color, font size and whether the text is a raw RTF keyword
            // that must not be escaped.
            m_lLines            = new List<Tuple<string, Color, int, bool>>();
            m_xDefaultColor     = Color.Black;
            // RTF \fs counts half-points, so 24 is 12 pt.
            m_iDefaultFontsize  = 24;
        }

        /// <summary>
        ///     Clears my internal data
        /// </summary>
        public void Clear() {
            // Only the lines are dropped; the default color and font size stay.
            m_lLines = new List<Tuple<string, Color, int, bool>>();
        }

        /// <summary>
        ///     Appends a line of text with the given font size
        /// </summary>
        /// <param name="sText">The text to format and append</param>
        /// <param name="xColor">Color to use to format the the text</param>
        /// <param name="iFontSize"></param>
        public void AppendLine(string sText, Color xColor, int iFontSize) {
            // Every AppendLine adds two entries: the text, then a \par keyword entry.
            var tLine = new Tuple<string, Color, int, bool>(sText, xColor, iFontSize, false);

            m_lLines.Add(tLine);
            AppendNewLine();
        }

        public void AppendLine(string sText, Color xColor) {
            var fontSize = m_iDefaultFontsize;

            var newLine = new Tuple<string, Color, int, bool>(sText, xColor, fontSize, false);
            m_lLines.Add(newLine);

            AppendNewLine();
        }

        public void AppendLine(string sText, int iFontSize) {
            var Color = m_xDefaultColor;

            var lineContent = new Tuple<string, Color, int, bool>(sText, Color, iFontSize, false);
            m_lLines.Add(lineContent);

            AppendNewLine();
        }

        public void AppendLine(string sText) {
            var iFontsize = m_iDefaultFontsize;
            var xColor    = m_xDefaultColor;

            var tLine     = new Tuple<string, Color, int, bool>(sText, xColor, iFontsize, false);
            m_lLines.Add(tLine);

            AppendNewLine();
        }

        /// <summary>
        /// Appends a new line as rtf code \par
        /// </summary>
        public void AppendNewLine() {
            // Keyword entries are written verbatim and take the default color and size current at
            // the time of this call.
            var tLine = new Tuple<string, Color, int, bool>(@"\par", m_xDefaultColor, m_iDefaultFontsize, true);
            m_lLines.Add(tLine);
        }

        /// <summary>
        /// Gets or sets the default size of the font within my output RTF text
        /// </summary>
        public int DefaultFontsize {
            get {
                return m_iDefaultFontsize;
            }
            set {
                m_iDefaultFontsize = value;
            }
        }

        /// <summary>
        /// Gets or sets the default color within my output RTF text
        /// </summary>
        public Color DefaultColor {
            get {
                return m_xDefaultColor;
            }
            set {
                m_xDefaultColor = value;
            }
        }

        /// <summary>
        ///     Returns a rtf string containing the full document and all lines.
        /// </summary>
        public override string ToString() {
            // Index 0 of the color table is always the current default color. Other colors follow
            // in order of first use.
            var lColors = new List<Color>();
            lColors.Add(m_xDefaultColor);

            var sLines  = "";
            foreach(var oLine in m_lLines) {
                // Colors match by System.Drawing.Color.Equals, which also compares names, so a
                // named color and the same ARGB value get separate entries.
                var iColorIdx = _GetColorIdx(lColors, oLine.Item2);

                string sLineContent;
                if(!oLine.Item4) {
                    // Content is a raw text which needs to get escaped
                    sLineContent = _GetRtfUnicodeEscapedString(oLine.Item1);
                }
                else {
                    // content is a keyword so don't escape
                    sLineContent = oLine.Item1;
                }
                // Each entry gets its own group, so \cf and \fs do not carry into the next entry,
                // e.g. "{\cf1\fs24 Hello}".
                sLines += "{" + (@"\cf" + $"{iColorIdx}" + "\\fs" + $"{oLine.Item3}") + " " + sLineContent + "}";
            }

            // The color table has to come before any \cf that indexes into it.
            return "{\\rtf1 " + _CreateColorTable(lColors) + sLines + "}";
        }

        /// <summary>
        ///     Escapes the RTF control characters and writes all non-ASCII characters as RTF unicode escapes.
        /// </summary>
        /// <param name="sRTF">The text to escape RTF chars on</param>
        static string _GetRtfUnicodeEscapedString(string sRTF) {
            var sb = new StringBuilder();
            for(var i = 0; i < sRTF.Length; i++) {
                var c = sRTF[i];
                switch(c) {
                    case '\\':
                    case '{':
                    case '}':
                        sb.Append(@"\" + c);
                        break;
                    default:
                        if(c <= 0x7f) {
                            sb.Append(c);
                        }
                        else {
                            sb.Append("\\u"+ Convert.ToUInt32(c)+"?"); // RTF Unicode Text ?
                        }

                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        ///     Fills the provided color list with the given color if not contained, and finally returns the index of the
        ///     requested color within the list
        /// </summary>
        /// <param name="lColors">The list to check and append any missing data</param>
        /// <param name="xColor">The requested color</param>
        /// <returns>The index</returns>
        static int _GetColorIdx(List<Color> lColors, Color xColor) {
            if(!lColors.Contains(xColor)) {
                lColors.Add(xColor);
            }
            return lColors.IndexOf(xColor);
        }

        /// <summary>
        ///     Creates the RTF color table for the given colors
        /// </summary>
        /// <param name="lColors">The colors in table order</param>
        /// <returns>The RTF color table</returns>
        static string _CreateColorTable(List<Color> lColors) {
            var sColorTable = "{\\colortbl ";
            foreach(var oColor in lColors) {
                // Every entry ends with ';', so an entry's position matches the index from
                // _GetColorIdx.
                sColorTable += _ToString(oColor) + ";";
            }

            return sColorTable + " }";
        }

        static string _ToString(Color xColor) {
            return $"\\red{xColor.R}\\green{xColor.G}\\blue{xColor.B}";
        }
    }
}
