using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;

namespace VReveal.Fix
{
    /// <summary>
    /// Color as XML text for the slide settings and templates: the name of a named colour
    /// ("White"), otherwise eight hex digits of ARGB ("80FF0000").
    /// </summary>
    public class XmlColor
    {
        private Color _color = Color.Black;

        public XmlColor()
        {
        }

        public static XmlColor FromColor(Color color)
        {
            XmlColor xmlColor = new XmlColor();
            xmlColor._color = color;
            return xmlColor;
        }

        public Color ToColor()
        {
            return _color;
        }

        [XmlText]
        public string Value
        {
            get { return _color.IsNamedColor ? _color.Name : _color.ToArgb().ToString("X8"); }
            set
            {
                int argb;
                if (value.Length == 8 && int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                    _color = Color.FromArgb(argb);
                else
                    _color = Color.FromName(value);
            }
        }
    }
}
