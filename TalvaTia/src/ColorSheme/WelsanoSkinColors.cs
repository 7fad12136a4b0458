/*
 * Recolours a WinForms control tree by swapping each design-time colour for a skin colour.
 * KeyColors holds the colours controls are designed with, and WelsanoSkinColors holds the colours
 * that are shown. Init pairs same-named fields into a static dictionary keyed by the design
 * colour. GetColor builds that dictionary on first use and looks colours up in it, and ApplyScheme
 * walks a control and its children, passing each colour property through GetColor. Colours with no
 * entry are returned unchanged.
 */
using System.Collections.Generic;
using System.Drawing;
using TalvaTia;
using System.Windows.Forms;
using System.Resources;
namespace ColorSheme
{
    public class WelsanoSkinColors
    {

        /// <summary>
        /// The colour fields are public, static and writable. Init reads their values at the moment
        /// it runs, so a field reassigned before the first Init or GetColor call changes the
        /// mapping, while a reassignment afterwards does not.
        /// </summary>
        public static Color Red = Color.Red;
        public static Color White = Color.White;
        public static Color Green = Color.Green;
        public static Color Blue = Color.Blue;
        public static Color Black = Color.Black;
        public static Color Transparent = Color.Transparent;

        /// <summary>
        /// Color equality also compares how a colour was made, so these known-colour entries match
        /// only property values holding the same system colour, not an unnamed colour with equal
        /// ARGB.
        /// </summary>
        public static Color ControlLightLight = Color.FromKnownColor(KnownColor.ControlLightLight);
        public static Color ControlDark = Color.FromKnownColor(KnownColor.ControlDark);
        public static Color ControlText = Color.FromKnownColor(KnownColor.ControlText);
        public static Color Window = Color.FromKnownColor(KnownColor.Window);
        public static Color WindowText = Color.FromKnownColor(KnownColor.WindowText);
        public static Color Control = Color.FromKnownColor(KnownColor.Control);

        /// <summary>
        /// Example: a control designed with (35,35,35), the KeyColors WelsanoDark, is shown as
        /// (153,153,153).
        /// </summary>
        public static Color WelsanoDark = Color.FromArgb(255, 153, 153, 153);
        /// <summary>
        /// Apart from WelsanoDark, this is the only pair Init stores with differing sides: a
        /// designed (102,102,102) is shown as (249,249,249). Every other stored pair holds equal
        /// colours, so it maps a colour to itself unless a field is reassigned first.
        /// </summary>
        public static Color WelsanoLight = Color.FromArgb(255, 249, 249, 249);
        public static Color WelsanoFill = Color.FromArgb(83, 83, 83);
        public static Color WelsanoFillDarker = Color.FromArgb(51, 51, 51);
        public static Color WelsanoThumbSelected = Color.FromArgb(128, 128, 128);
        public static Color WelsanoDisabledLink = Color.FromArgb(128, 128, 128);
        public static Color WelsanoGray = Color.Gray;
        public static Color WelsanoThumbFocused = Color.FromArgb(192, 112, 0);
        public static Color WelsanoLightLight = Color.FromArgb(204, 204, 204);
        public static Color WelsanoStatusStripRed = Color.FromArgb(224, 0, 0);
        public static Color WelsanoLightFont = Color.FromArgb(255, 225, 225, 225);
        public static Color WelsanoEnabledLink = Color.FromArgb(51, 153, 204);
        public static Color WelsanoKeyFrameNormal = Color.FromArgb(204, 204, 204);
        public static Color WelsanoKeyFrameHover = Color.FromArgb(255, 255, 255);
        public static Color WelsanoKeyFrameSelected = Color.FromArgb(255, 255, 255);
        public static Color WelsanoMessage = Color.Khaki;
        /// <summary>
        /// PlayerTransparentRegionFill and the colours below it are never registered by Init, so
        /// GetColor returns them as passed.
        /// </summary>
        public static Color PlayerTransparentRegionFill = Color.FromArgb(2302755);

        public static Color LightGreen = Color.LightGreen;
        public static Color LightBlue = Color.LightBlue;
        public static Color Yellow = Color.Yellow;
        public static Color Purple = Color.Purple;
        public static Color SteelBlue = Color.SteelBlue;
        public static Color LightSkyBlue = Color.LightSkyBlue;






        /// <summary>
        /// Maps a design colour (a KeyColors value) to the colour to show. It is filled by Init,
        /// and an empty map is what makes GetColor call Init.
        /// </summary>
        static Dictionary<Color, Color> colorMap = new Dictionary<Color, Color>();


        /// <summary>
        /// Registers the pairs in source order. Because Add ignores a key already present, calling
        /// Init again adds nothing and throws nothing, and when two fields share a key the earlier
        /// line wins.
        /// </summary>
        public static void Init()
        {
            Add(Red, KeyColors.Red);
            Add(White, KeyColors.White);
            Add(Green, KeyColors.Green);
            Add(Blue, KeyColors.Blue);
            Add(Black, KeyColors.Black);
            Add(Transparent, KeyColors.Transparent);

            Add(ControlLightLight, KeyColors.ControlLightLight);
            Add(ControlDark, KeyColors.ControlDark);
            Add(ControlText, KeyColors.ControlText);
            Add(Window, KeyColors.Window);
            Add(WindowText, KeyColors.WindowText);
            Add(Control, KeyColors.Control);

            Add(WelsanoDark, KeyColors.WelsanoDark);
            Add(WelsanoLight, KeyColors.WelsanoLight);
            Add(WelsanoFill, KeyColors.WelsanoFill);
            Add(WelsanoFillDarker, KeyColors.WelsanoFillDarker);
            // Three keys here share (128,128,128); Add keeps this first pair, so the
            // WelsanoDisabledLink and WelsanoGray pairs are dropped. The same holds for the shared
            // (204,204,204) and (255,255,255) keys.
            Add(WelsanoThumbSelected, KeyColors.WelsanoThumbSelected);
            Add(WelsanoDisabledLink, KeyColors.WelsanoDisabledLink);
            Add(WelsanoGray, KeyColors.WelsanoGray);
            Add(WelsanoThumbFocused, KeyColors.WelsanoThumbFocused);
            Add(WelsanoLightLight, KeyColors.WelsanoLightLight);
            Add(WelsanoStatusStripRed, KeyColors.WelsanoStatusStripRed);
            Add(WelsanoLightFont, KeyColors.WelsanoLightFont);
            Add(WelsanoEnabledLink, KeyColors.WelsanoEnabledLink);
            Add(WelsanoKeyFrameNormal, KeyColors.WelsanoKeyFrameNormal);
            Add(WelsanoKeyFrameHover, KeyColors.WelsanoKeyFrameHover);
            Add(WelsanoKeyFrameSelected, KeyColors.WelsanoKeyFrameSelected);
            Add(WelsanoMessage, KeyColors.WelsanoMessage);
        }

        /// <summary>
        /// Takes the shown colour first and the lookup key second, the reverse of the dictionary's
        /// order, so callers pass the WelsanoSkinColors field before its KeyColors twin. The
        /// ContainsKey check keeps Dictionary.Add from throwing on a repeated key.
        /// </summary>
        static void Add(Color Val, Color Key)
        {
            if (colorMap.ContainsKey(Key))
            {
                return;
            }
            colorMap.Add(Key, Val);
        }



        /// <summary>
        ///  Changes colors in a control, recursively. 
        /// Please call this method only once! Second and subsequent calls will not do anything 
        /// </summary>
        /// <param name="control"></param>
        public static void ApplyScheme(object control)
        {
            if (control == null)
            {
                return;
            }
            // The type checks below are not exclusive: a LinkLabel or PropertyGrid is also a
            // Control, so it has its own colour properties remapped here and then its BackColor
            // and ForeColor in the Control branch at the end.
            LinkLabel ll = control as LinkLabel;
            if (ll != null)
            {
                ll.VisitedLinkColor = GetColor(ll.VisitedLinkColor);
                ll.LinkColor = GetColor(ll.LinkColor);
            }

            // ToolStripLabel is a ToolStripItem, not a Control, so it skips the Control branch and
            // is never reached through Controls recursion; it is recoloured only when passed in
            // directly.
            ToolStripLabel ll1 = control as ToolStripLabel;
            if (ll1 != null)
            {
                ll1.ActiveLinkColor = GetColor(ll1.ActiveLinkColor);
                ll1.LinkColor = GetColor(ll1.LinkColor);
                ll1.VisitedLinkColor = GetColor(ll1.VisitedLinkColor);
            }

            WelvifenSplitContainer split = control as WelvifenSplitContainer;
            if (split != null)
            {
                split.SplitterColor = GetColor(split.SplitterColor);
                split.SplitterColorLight = GetColor(split.SplitterColorLight);
                split.SplitterColorShadow = GetColor(split.SplitterColorShadow);
            }

            WelvifenTabControl tabcontrol = control as WelvifenTabControl;
            if (tabcontrol != null)
            {
                tabcontrol.HeaderBackColor = GetColor(tabcontrol.HeaderBackColor);
                tabcontrol.PageBackColor = GetColor(tabcontrol.PageBackColor);
            }

            WelvifenSwitchPanel switchpanel = control as WelvifenSwitchPanel;
            if (switchpanel != null)
            {
                switchpanel.ColorOff = GetColor(switchpanel.ColorOff);
                switchpanel.ColorOn = GetColor(switchpanel.ColorOn);
            }

            PropertyGrid pg = control as PropertyGrid;
            if (pg != null)
            {
                pg.CategoryForeColor = GetColor(pg.CategoryForeColor);
                pg.CommandsForeColor = GetColor(pg.CommandsForeColor);
                pg.HelpBackColor = GetColor(pg.HelpBackColor);
                pg.HelpForeColor = GetColor(pg.HelpForeColor);
                pg.ViewBackColor = GetColor(pg.ViewBackColor);
                pg.ViewForeColor = GetColor(pg.ViewForeColor);
            }

            // Recursion is depth-first, so a parent is recoloured before its children. Example: a
            // panel with BackColor (35,35,35) that holds a label with ForeColor (102,102,102) ends
            // up with (153,153,153) and (249,249,249).
            Control c = control as Control;
            if (c != null)
            {
                c.BackColor = GetColor(c.BackColor);
                c.ForeColor = GetColor(c.ForeColor);
                foreach (Control cc in c.Controls)
                {
                    ApplyScheme(cc);
                }
            }
            return;

        }


        /// <summary>
        /// Looks up a colour, building the map on the first call. A colour with no entry, such as
        /// Color.Purple, comes back as passed, while Color.FromArgb(35,35,35) returns
        /// (255,153,153,153).
        /// </summary>
        public static Color GetColor(Color k)
        {
            if (colorMap.Count == 0)
            {
                Init();
            }
            Color vv;
            if (colorMap.TryGetValue(k, out vv))
            {
                return vv;
            }
            return k;
        }

    }


    /// <summary>
    /// Lookup keys for GetColor: the colours controls are designed with, each replaced by the
    /// WelsanoSkinColors field of the same name.
    /// </summary>
    class KeyColors
    {
        public static Color Red = Color.Red;
        public static Color White = Color.White;
        public static Color Green = Color.Green;
        public static Color Blue = Color.Blue;
        public static Color Black = Color.Black;
        public static Color Transparent = Color.Transparent;

        public static Color ControlLightLight = Color.FromKnownColor(KnownColor.ControlLightLight);
        public static Color ControlDark = Color.FromKnownColor(KnownColor.ControlDark);
        public static Color ControlText = Color.FromKnownColor(KnownColor.ControlText);
        public static Color Window = Color.FromKnownColor(KnownColor.Window);
        public static Color WindowText = Color.FromKnownColor(KnownColor.WindowText);
        public static Color Control = Color.FromKnownColor(KnownColor.Control);

        /// <summary>
        /// WelsanoDark and WelsanoLight are the keys whose WelsanoSkinColors partners hold
        /// different colours; the remaining keys map to equal colours.
        /// </summary>
        public static Color WelsanoDark = Color.FromArgb(35, 35, 35);
        public static Color WelsanoLight = Color.FromArgb(102, 102, 102);
        public static Color WelsanoFill = Color.FromArgb(83, 83, 83);
        public static Color WelsanoFillDarker = Color.FromArgb(51, 51, 51);
        public static Color WelsanoThumbSelected = Color.FromArgb(128, 128, 128);
        public static Color WelsanoDisabledLink = Color.FromArgb(128, 128, 128);
        public static Color WelsanoGray = Color.FromArgb(128, 128, 128);
        public static Color WelsanoThumbFocused = Color.FromArgb(192, 112, 0);
        public static Color WelsanoLightLight = Color.FromArgb(204, 204, 204);
        public static Color WelsanoStatusStripRed = Color.FromArgb(224, 0, 0);
        public static Color WelsanoLightFont = Color.FromArgb(225, 225, 225);
        public static Color WelsanoEnabledLink = Color.FromArgb(51, 153, 204);
        public static Color WelsanoKeyFrameNormal = Color.FromArgb(204, 204, 204);
        public static Color WelsanoKeyFrameHover = Color.FromArgb(255, 255, 255);
        public static Color WelsanoKeyFrameSelected = Color.FromArgb(255, 255, 255);
        public static Color WelsanoMessage = Color.Khaki;
        public static Color PlayerTransparentRegionFill = Color.FromArgb(2302755);


        public static Color LightGreen = Color.LightGreen;
        public static Color LightBlue = Color.LightBlue;
        public static Color Yellow = Color.Yellow;
        public static Color Purple = Color.Purple;
        public static Color SteelBlue = Color.SteelBlue;
        public static Color LightSkyBlue = Color.LightSkyBlue;



    }












}
