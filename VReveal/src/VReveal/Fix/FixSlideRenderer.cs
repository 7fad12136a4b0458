/*
 * Turns a slide's settings and a layout template into one 32-bit ARGB bitmap. SlideConfig carries
 * the per-slide choices: text lines, colours, font and image paths. SlideTemplate is read from and
 * written to XML and describes a coordinate space, a background, image slots and a text box.
 * SlideRenderer.Render draws the background first, because that step fixes the source size and the
 * scale factors. It then draws the images and finally the text, scaling every template coordinate
 * by those factors, and leaves the result in renderedImage.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Management;
using DraneNia.Skin;
using DraneNiaWinAPI;

namespace VReveal.Fix
{
    [Serializable]
    public class SlideConfig
    {
        public double SlideDuration;
        public double FadeDuration;
        [XmlIgnore]
        public Color TextColor = Color.White;
        [XmlIgnore]
        public Color BackColor = Color.Black;
        public List<string> TextLines = new List<string>();

        /// <summary>
        /// Color is excluded from XML, so this property carries TextColor through serialization
        /// instead; it converts on every read and replaces TextColor on every write.
        /// </summary>
        [XmlElement("TextColor")]
        public XmlColor XmlTextColor
        {
            get { return XmlColor.FromColor(TextColor); }
            set { TextColor = value.ToColor(); }
        }

        [XmlElement("BackColor")]
        public XmlColor XmlBackColor
        {
            get { return XmlColor.FromColor(BackColor); }
            set { BackColor = value.ToColor(); }
        }

        // start image stuff
        public string BackImage = "";
        public List<string> Images = new List<string>();
        public string TemplateName = "";
        // end image stuff
        [XmlIgnore]
        public Font TextFont = new Font("Arial", 24, FontStyle.Regular);
        [XmlElement("TextFont")]
        public XmlFont XmlTextFont
        {
            get { return new XmlFont(TextFont); }
            set { TextFont = value.CreateFont(); }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the TextLines and Images lists and the
        /// TextFont object with the original, so adding a line to one shows up in the other.
        /// </summary>
        public SlideConfig Copy()
        {
            SlideConfig copy = (SlideConfig)MemberwiseClone();
            return copy;
        }
    }

    /// <summary>
    /// BackImageRect places a frame picture in template coordinates. The three corner points give
    /// the parallelogram that the slide's own picture for this slot is mapped into.
    /// </summary>
    public class ImageTemplate
    {
        public string BackImage;
        public Rectangle BackImageRect = Rectangle.Empty;
        public Point TopLeft = Point.Empty;
        public Point TopRight = Point.Empty;
        public Point BottomLeft = Point.Empty;
    }

    /// <summary>
    /// TextLineFonts only supplies relative sizes between lines; family and style always come from
    /// the slide's TextFont.
    /// </summary>
    public class TextTemplate
    {
        public string BackImage;
        [XmlIgnore]
        public Color TextColor = Color.White;
        public XmlColor XmlTextColor
        {
            get { return XmlColor.FromColor(TextColor); }
            set { TextColor = value.ToColor(); }
        }
        /// <summary>
        /// Used as the alpha of the box fill in RenderText; 0 skips the fill, and a value outside
        /// 0..255 makes Color.FromArgb throw.
        /// </summary>
        public int BackOpacity = 255;
        public ContentAlignment TextAlignment = ContentAlignment.MiddleCenter;
        public Rectangle TextBounds = Rectangle.Empty;
        public List<XmlFont> TextLineFonts = new List<XmlFont>();
    }

    public class SlideTemplate
    {
        public string Name = "template";
        public string BackImage;
        public Size SlideSize = Size.Empty;
        public bool Transparent = true;
        public TextTemplate TextTemplate = new TextTemplate();
        public List<ImageTemplate> ImageTemplates = new List<ImageTemplate>();

        public SlideTemplate(string name)
        {
            this.Name = name;
        }

        public SlideTemplate() { }

        /// <summary>
        /// True only when the template has no background image. The empty setter makes the property
        /// read/write, so XmlSerializer writes it out, but a loaded value is discarded.
        /// </summary>
        public bool BackColorEditable
        {
            get { return BackImage == null; }
            set { }
        }

        public void Save(string fileName)
        {
            XmlSerializer xmlReader = new XmlSerializer(typeof(SlideTemplate));
            StreamWriter writer = new StreamWriter(fileName);
            xmlReader.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// Fields missing from the file keep their initializer values from the parameterless
        /// constructor, e.g. Name stays "template".
        /// </summary>
        public static SlideTemplate Load(string fileName)
        {
            SlideTemplate template;
            XmlSerializer xmlReader = new XmlSerializer(typeof(SlideTemplate));
            StreamReader reader = new StreamReader(fileName);
            template = (SlideTemplate)xmlReader.Deserialize(reader);
            reader.Close();
            return template;
        }
    }

    public class SlideRenderer
    {
        public static string SlideInLocation = CustomConstants.LocalApplicationData + @"\slide_in_bitmap.bmp";
        public static string SlideOutLocation = CustomConstants.LocalApplicationData + @"\slide_out_bitmap.bmp";
        public static string TemplateLocation = Application.StartupPath + @"\templates";
        private static string DEFAULT_TEXT = "Text";
        private SlideTemplate _template;
        private SlideConfig _config;
        private Size _sourceSize;
        private SizeF _scale;
        private Size _targetSize;
        /// <summary>
        /// Null until Render runs; each call to Render replaces it with a new bitmap of the target
        /// size.
        /// </summary>
        public Bitmap renderedImage;

        public SlideRenderer(SlideConfig config, SlideTemplate template)
        {
            _config = config;
            _template = template;
        }

        /// <summary>
        /// Order matters: the background step sets _sourceSize, the scale is derived from it, and
        /// RenderImages and RenderText read _scale. Example: a 800x600 background rendered at
        /// 400x300 gives a scale of 0.5 by 0.5.
        /// </summary>
        internal void Render(Size targetSize)
        {
            _targetSize = targetSize;
            renderedImage = new Bitmap(_targetSize.Width, _targetSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gr = Graphics.FromImage(renderedImage);

            // The slide's own background image takes priority. The template's image is used only
            // when the slide has none or its file is missing. Both names are relative to
            // TemplateLocation, or a picture chosen in ImagesForm (a full path).
            string fileName = Path.Combine(TemplateLocation, _config.BackImage ?? "");
            Bitmap backImage = null;
            // With no slide image, fileName is TemplateLocation itself, a directory, so
            // File.Exists fails and the template image is tried. A rooted BackImage survives
            // Path.Combine unchanged.
            if (_config.BackImage != null
                && File.Exists(fileName))
            {
                // "as Bitmap" yields null for an image that is not a Bitmap, which also falls
                // through to the template's background.
                backImage = Image.FromFile(fileName.Replace('\\', Path.DirectorySeparatorChar)) as Bitmap;
            }
            if (backImage == null)
            {
                fileName = TemplateLocation + "\\" + _template.BackImage;
                if (_template.BackImage != null
                    && File.Exists(fileName))
                {
                    backImage = Image.FromFile(fileName.Replace('\\', Path.DirectorySeparatorChar)) as Bitmap;
                }
            }
            // The background is stretched to the whole target, ignoring aspect ratio. Its native
            // pixel size becomes the source coordinate space.
            if (backImage != null)
            {
                gr.DrawImage(backImage, new Rectangle(0, 0, _targetSize.Width, _targetSize.Height), new Rectangle(0, 0, backImage.Width, backImage.Height), GraphicsUnit.Pixel);
                _sourceSize = backImage.Size;
                backImage.Dispose();
            }
            else if (_template.SlideSize != Size.Empty)
            {
                _sourceSize = _template.SlideSize;
                if (!_template.Transparent)
                {
                    gr.Clear(_config.BackColor);
                }
            }
            else
            {
                // Reached when neither a readable background image nor a SlideSize exists, so no
                // scale could be computed.
                throw new Exception("Slide size not defined");
            }
            _scale.Width = (float)_targetSize.Width / (float)_sourceSize.Width;
            _scale.Height = (float)_targetSize.Height / (float)_sourceSize.Height;

            RenderImages(gr);
            RenderText(gr);
        }

        /// <summary>
        /// Slot i pairs the template's i-th ImageTemplate with the slide's i-th image path. Slide
        /// images beyond the template's slot count are never drawn, and a slot without a slide
        /// image shows only its frame. Frame names are relative to TemplateLocation, while slide
        /// image paths are used as given.
        /// </summary>
        private void RenderImages(Graphics gr)
        {
            for (int i=0; i<_template.ImageTemplates.Count; i++)
            {
                ImageTemplate imgTemplate = _template.ImageTemplates[i];
                Bitmap backImage = null;
                if (imgTemplate.BackImage != null
                    && File.Exists(TemplateLocation + "\\" + imgTemplate.BackImage))
                {
                    backImage = Image.FromFile((TemplateLocation + "\\" + imgTemplate.BackImage).Replace('\\', Path.DirectorySeparatorChar)) as Bitmap;
                }
                if (backImage != null)
                {
                    gr.DrawImage(backImage, ScaleRect(imgTemplate.BackImageRect, _scale), new Rectangle(0,0,backImage.Width, backImage.Height), GraphicsUnit.Pixel);
                    backImage.Dispose();
                }
                Bitmap image = null;
                if (i<_config.Images.Count
                    && _config.Images[i] != null
                    && File.Exists(_config.Images[i]))
                {
                    image = Image.FromFile(_config.Images[i]) as Bitmap;
                }
                if (image != null)
                {
                    // GDI+ maps the source's upper-left, upper-right and lower-left corners to
                    // these points and infers the fourth. Example: (0,0), (100,0) and (0,50) at
                    // scale 0.5 become (0,0), (50,0) and (0,25).
                    Point[] destPoints = { ScalePoint(imgTemplate.TopLeft), ScalePoint(imgTemplate.TopRight), ScalePoint(imgTemplate.BottomLeft) };
                    gr.DrawImage(image, destPoints, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Works in two passes over the same lines: the first measures the whole block to position
        /// it, and the second draws line by line. If every line is blank, only one placeholder line
        /// is measured and drawn.
        /// </summary>
        private void RenderText(Graphics gr)
        {
            bool isDefaultText = false;
            Font font = null;
            Size textSize = Size.Empty;
            // This adds an entry to the slide's own list, so the config keeps the blank line after
            // rendering.
            if (_config.TextLines.Count == 0)
            {
                isDefaultText = true;
                _config.TextLines.Add("");
            }
            if (_config.TextLines.Count > 0)
            {
                // Ends true only if every line is blank. Example: ["", " ", "Hi"] stops at "Hi"
                // with false.
                foreach (string text in _config.TextLines)
                {
                    isDefaultText = true;
                    if (text.Trim().Length > 0)
                    {
                        isDefaultText = false;
                        break;
                    }
                }
            }

            // The first template line font is the reference size. Example: template sizes 20 and
            // 10 with a 24pt slide font give lines of 24 and 12, then 12 and 6 at a vertical scale
            // of 0.5.
            float minFontSize;
            if (_template.TextTemplate.TextLineFonts.Count > 0)
            {
                minFontSize = _template.TextTemplate.TextLineFonts[0].Size;
            }
            else
            {
                minFontSize = _config.TextFont.Size;
            }
            for (int i = 0; i < _config.TextLines.Count; i++)
            {
                string text = _config.TextLines[i];
                if (isDefaultText)
                {
                    text = DEFAULT_TEXT;
                }

                // Lines past the template's font list reuse the font set for the previous line;
                // with no template fonts, every line uses the slide font scaled.
                if (i < _template.TextTemplate.TextLineFonts.Count)
                {
                    float newSize = _template.TextTemplate.TextLineFonts[i].Size * _config.TextFont.Size / minFontSize;
                    font = new Font(_config.TextFont.FontFamily, newSize * _scale.Height, _config.TextFont.Style);
                }
                else if (font == null)
                {
                    font = new Font(_config.TextFont.FontFamily, _config.TextFont.Size * _scale.Height, _config.TextFont.Style);
                }
                // Measured sizes are truncated to whole pixels. The block's height is the sum of
                // the line heights and its width is the widest line.
                SizeF size = gr.MeasureString(text, font);
                Size lineSize = new Size((int)size.Width, (int)size.Height);
                textSize.Height += lineSize.Height;
                textSize.Width = Math.Max(lineSize.Width, textSize.Width);
                if (isDefaultText) break;
            }
            Rectangle textBounds = ScaleRect(_template.TextTemplate.TextBounds, _scale);
            Point textPoint = Renderer.Align(_template.TextTemplate.TextAlignment, textBounds, textSize);
            // The fill covers the whole scaled text box in the slide's BackColor, not just the
            // measured text.
            if (_template.TextTemplate.BackOpacity > 0)
            {
                gr.FillRectangle(new SolidBrush(Color.FromArgb(_template.TextTemplate.BackOpacity, _config.BackColor)), textBounds);
            }
            // Horizontal placement comes from this StringFormat inside a rectangle as wide as the
            // text box; left alignments keep Near.
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Near;
            if (_template.TextTemplate.TextAlignment == ContentAlignment.TopCenter
                || _template.TextTemplate.TextAlignment == ContentAlignment.MiddleCenter
                || _template.TextTemplate.TextAlignment == ContentAlignment.BottomCenter)
            {
                fmt.Alignment = StringAlignment.Center;
                textPoint.X += textSize.Width / 2;
            }
            if (_template.TextTemplate.TextAlignment == ContentAlignment.TopRight
                || _template.TextTemplate.TextAlignment == ContentAlignment.MiddleRight
                || _template.TextTemplate.TextAlignment == ContentAlignment.BottomRight)
            {
                fmt.Alignment = StringAlignment.Far;
            }
            SolidBrush br = new SolidBrush(_config.TextColor);
            // No font is reset before this pass, so font still holds the last one from measuring.
            // The same rules then pick the same size for each line as in the first pass.
            for (int i = 0; i < _config.TextLines.Count; i++)
            {
                string text = _config.TextLines[i];
                if (isDefaultText)
                {
                    text = DEFAULT_TEXT;
                }

                if (i < _template.TextTemplate.TextLineFonts.Count)
                {
                    float newSize = _template.TextTemplate.TextLineFonts[i].Size * _config.TextFont.Size / minFontSize;
                    font = new Font(_config.TextFont.FontFamily, newSize * _scale.Height, _config.TextFont.Style);
                }
                SizeF size = gr.MeasureString(text, font);
                Size lineSize = new Size((int)size.Width, (int)size.Height);
                // Each line gets the full text-box width and its own measured height, starting at
                // the running Y; the first line starts at the Y from Renderer.Align.
                Rectangle r = new Rectangle(textBounds.X, textPoint.Y, textBounds.Width, lineSize.Height);
                Renderer.DrawText(gr, text, font, r, _config.TextColor, fmt);
                // next line
                textPoint.Y += lineSize.Height;
                if (isDefaultText) break;
            }

        }

        /// <summary>
        /// Each component is multiplied and truncated toward zero, e.g. (100,50,200,100) at 0.5 by
        /// 0.5 becomes (50,25,100,50). The _scale parameter hides the field of the same name.
        /// </summary>
        private Rectangle ScaleRect(Rectangle rectangle, SizeF _scale)
        {
            return new Rectangle((int)(rectangle.X * _scale.Width), (int)(rectangle.Y * _scale.Height), (int)(rectangle.Width * _scale.Width), (int)(rectangle.Height * _scale.Height));
        }

        /// <summary>
        /// Uses the _scale field set by Render, so it is only meaningful after Render has computed
        /// the scale.
        /// </summary>
        private Point ScalePoint(Point point)
        {
            return new Point((int)(point.X * _scale.Width), (int)(point.Y * _scale.Height));
        }
    }
}
