using System.Drawing;

namespace VReveal.Fix
{
    /// <summary>
    /// Font as XML for the slide settings and templates: family name (as asked for, not a
    /// substitute), size in points and style.
    /// </summary>
    public class XmlFont
    {
        public string FontFamily = "Arial";
        public float Size = 24;
        public FontStyle Style = FontStyle.Regular;

        public XmlFont()
        {
        }

        public XmlFont(Font font)
            : this(font.OriginalFontName ?? font.FontFamily.Name, font.SizeInPoints, font.Style)
        {
        }

        public XmlFont(string fontFamily, float size, FontStyle style)
        {
            FontFamily = fontFamily;
            Size = size;
            Style = style;
        }

        /// <summary>
        /// A family missing on this machine gives the system's substitute (GDI+ falls back).
        /// </summary>
        public Font CreateFont()
        {
            return new Font(FontFamily, Size, Style);
        }
    }
}
