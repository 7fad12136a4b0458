/*
 * Keeps one static, shared list of slide templates and the renderers built from them. Init appends
 * nine fixed templates to Items. RenderAll and Render call Init first when Items is empty, so
 * callers need not. RenderAll rebuilds the shared Renderers list with one rendered SlideRenderer
 * per template, in Items order. Render renders only the first template whose name matches and
 * returns its bitmap. GetItemFromName does the same lookup without rendering and without calling
 * Init, so it returns null until Items has been filled.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Web;

namespace VReveal.Fix
{
    public class SlideTemplateCollection
    {
        /// <summary>
        /// Init appends without clearing, so calling it again while Items is not empty adds
        /// duplicate names; lookups by name then return the first match.
        /// </summary>
        public static List<SlideTemplate> Items = new List<SlideTemplate>();
        private static List<SlideRenderer> _renderers = new List<SlideRenderer>();
        public static List<SlideRenderer> Renderers
        {
            get { return _renderers; }
        }

        /// <summary>
        /// Each template gets a slide size, a backing opacity, text bounds in that size's pixel
        /// space, an alignment and two line fonts. Templates with a background image use 1920x1080
        /// and the others use 640x480.
        /// </summary>
        public static void Init()
        {
            ////Create the items and add them to the collection
            SlideTemplate t1 = new SlideTemplate("Elegant Left");
            t1.SlideSize = new Size(640, 480);
            t1.TextTemplate.BackOpacity = 160;
            // A full-width band covering the bottom 80 of 480 rows, from y 400 to 479.
            t1.TextTemplate.TextBounds = new Rectangle(0, 400, 640, 80);
            t1.TextTemplate.TextAlignment = ContentAlignment.MiddleLeft;
            t1.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 28, FontStyle.Regular));
            t1.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 20, FontStyle.Regular));
            Items.Add(t1);
            SlideTemplate t2 = new SlideTemplate("Elegant Right");
            t2.SlideSize = new Size(640, 480);
            t2.TextTemplate.BackOpacity = 160;
            t2.TextTemplate.TextAlignment = ContentAlignment.MiddleRight;
            t2.TextTemplate.TextBounds = new Rectangle(0, 400, 640, 80);
            t2.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 28, FontStyle.Regular));
            t2.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 20, FontStyle.Regular));
            Items.Add(t2);
            SlideTemplate t3 = new SlideTemplate("Fade");
            t3.SlideSize = new Size(640, 480);
            t3.TextTemplate.BackOpacity = 255;
            t3.TextTemplate.TextAlignment = ContentAlignment.MiddleCenter;
            // The bounds cover the whole slide, and BackOpacity is 255 rather than the 160 used by
            // the two Elegant templates.
            t3.TextTemplate.TextBounds = new Rectangle(0, 0, 640, 480);
            t3.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 28, FontStyle.Regular));
            t3.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 20, FontStyle.Regular));
            Items.Add(t3);
            SlideTemplate t4 = new SlideTemplate("Simple");
            t4.SlideSize = new Size(640, 480);
            t4.TextTemplate.BackOpacity = 0;
            // A band 240 rows high starting at 120, so it ends at 360 and leaves 120 rows above
            // and below.
            t4.TextTemplate.TextBounds = new Rectangle(0, 120, 640, 240);
            t4.TextTemplate.TextAlignment = ContentAlignment.MiddleCenter;
            t4.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 28, FontStyle.Regular));
            t4.TextTemplate.TextLineFonts.Add(new XmlFont("Arial", 28, FontStyle.Regular));
            Items.Add(t4);
            SlideTemplate t5 = new SlideTemplate("Beach");
            t5.SlideSize = new Size(1920, 1080);
            t5.TextTemplate.BackOpacity = 0;
            // Spans x 150 to 1380 and y 870 to 1010, inside the lower left of the 1920x1080 slide.
            t5.TextTemplate.TextBounds = new Rectangle(150, 870, 1230, 140);
            t5.TextTemplate.TextAlignment = ContentAlignment.MiddleLeft;
            t5.TextTemplate.TextLineFonts.Add(new XmlFont("Freestyle Script", 48, FontStyle.Regular));
            t5.TextTemplate.TextLineFonts.Add(new XmlFont("Freestyle Script", 48, FontStyle.Regular));
            // Only the templates with images set TextColor here; the first four keep whatever
            // SlideTemplate starts with.
            t5.TextTemplate.TextColor = System.Drawing.Color.Black;
            t5.BackImage = "template_beach.png";
            Items.Add(t5);
            SlideTemplate t6 = new SlideTemplate("Vintage");
            t6.SlideSize = new Size(1920, 1080);
            t6.TextTemplate.BackOpacity = 0;
            // 270 plus 540 reaches 810, so the band is the middle half of the 1080 rows.
            t6.TextTemplate.TextBounds = new Rectangle(0, 270, 1920, 540);
            t6.TextTemplate.TextAlignment = ContentAlignment.MiddleCenter;
            t6.TextTemplate.TextLineFonts.Add(new XmlFont("Niagara Solid", 72, FontStyle.Regular));
            t6.TextTemplate.TextLineFonts.Add(new XmlFont("Niagara Solid", 72, FontStyle.Regular));
            t6.TextTemplate.TextColor = System.Drawing.Color.White;
            t6.BackImage = "template_vintage.png";
            Items.Add(t6);
            SlideTemplate t7 = new SlideTemplate("Paper Down");
            t7.SlideSize = new Size(1920, 1080);
            t7.TextTemplate.BackOpacity = 0;
            // Runs from y 860 to 1040, near the bottom edge, while Paper Up's band below runs from
            // 35 to 215.
            t7.TextTemplate.TextBounds = new Rectangle(0, 860, 1920, 180);
            t7.TextTemplate.TextAlignment = ContentAlignment.MiddleCenter;
            t7.TextTemplate.TextLineFonts.Add(new XmlFont("Bradley Hand ITC", 48, FontStyle.Regular));
            t7.TextTemplate.TextLineFonts.Add(new XmlFont("Bradley Hand ITC", 48, FontStyle.Regular));
            t7.TextTemplate.TextColor = System.Drawing.Color.White;
            t7.BackImage = "template_paper_down.png";
            Items.Add(t7);
            SlideTemplate t8 = new SlideTemplate("Paper Up");
            t8.SlideSize = new Size(1920, 1080);
            t8.TextTemplate.BackOpacity = 0;
            t8.TextTemplate.TextBounds = new Rectangle(0, 35, 1920, 180);
            t8.TextTemplate.TextAlignment = ContentAlignment.MiddleCenter;
            t8.TextTemplate.TextLineFonts.Add(new XmlFont("Bradley Hand ITC", 48, FontStyle.Regular));
            t8.TextTemplate.TextLineFonts.Add(new XmlFont("Bradley Hand ITC", 48, FontStyle.Regular));
            t8.TextTemplate.TextColor = System.Drawing.Color.White;
            t8.BackImage = "template_paper_up.png";
            Items.Add(t8);
            SlideTemplate t9 = new SlideTemplate("Watercolor");
            t9.SlideSize = new Size(1920, 1080);
            t9.TextTemplate.BackOpacity = 0;
            t9.TextTemplate.TextBounds = new Rectangle(150, 800, 1620, 180);
            t9.TextTemplate.TextAlignment = ContentAlignment.MiddleLeft;
            t9.TextTemplate.TextLineFonts.Add(new XmlFont("Kristen ITC", 48, FontStyle.Regular));
            t9.TextTemplate.TextLineFonts.Add(new XmlFont("Kristen ITC", 48, FontStyle.Regular));
            t9.TextTemplate.TextColor = System.Drawing.Color.White;
            t9.BackImage = "template_watercolor.png";
            Items.Add(t9);
        }

        public static void RenderAll(SlideConfig config, Size targetSize)
        {
            if (Items.Count == 0)
            {
                Init();
            }
            // One copy is passed to every SlideRenderer, so these assignments leave the caller's
            // config object itself unchanged. Its TextColor and TextFont are reset for each
            // template just before that template's renderer is built and rendered.
            SlideConfig sc = config.Copy();
            // Renderers left by an earlier call are dropped, so the list matches only the latest
            // call.
            _renderers.Clear();
            foreach (SlideTemplate t in Items)
            {
                sc.TextColor = t.TextTemplate.TextColor;
                // If a template has no line fonts, the copy keeps the font from the previous
                // template, or from config for the first template.
                if (t.TextTemplate.TextLineFonts.Count > 0)
                {
                    sc.TextFont = t.TextTemplate.TextLineFonts[0].CreateFont();
                }
                SlideRenderer sr = new SlideRenderer(sc, t);
                _renderers.Add(sr);
                sr.Render(targetSize);
            }
        }

        /// <summary>
        /// Unlike RenderAll, this passes the caller's config straight through, without copying it
        /// or applying the template's color and font, and adds nothing to Renderers. It returns
        /// null when no name is equal to templateName under ordinary string equality.
        /// </summary>
        public static Bitmap Render(SlideConfig config, Size targetSize, string templateName)
        {
            if (Items.Count == 0)
            {
                Init();
            }
            foreach (SlideTemplate t in Items)
            {
                if (t.Name == templateName)
                {
                    SlideRenderer sr = new SlideRenderer(config, t);
                    sr.Render(targetSize);
                    return sr.renderedImage;
                }
            }
            return null;
        }

        /// <summary>
        /// The lookup works the same way as Render's, and returns null when nothing matches or when
        /// Init has not run yet.
        /// </summary>
        internal static SlideTemplate GetItemFromName(string _selectedTemplateName)
        {
            foreach (SlideTemplate t in Items)
            {
                if (t.Name == _selectedTemplateName)
                {
                    return t;
                }
            }
            return null;
        }
    }
}
