/*
 * Swaps the fonts of a control tree to the system message-box font family, keeping each font's
 * size and style. This happens only on Windows NT 6.0 or later and not under a Japanese UI
 * culture.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VReveal.Tools
{
    public class FontPatcher
    {
        private const bool USE_FONT_PATCH = true;
        private const bool DEBUG_MODE = false;

        /// <summary>
        /// Windows7 판단
        /// </summary>
        private static bool IsWin7()
        {
            Version ver = Environment.OSVersion.Version;

            // Checked first, so a Japanese culture skips the font change on any Windows version.
            if (Application.CurrentCulture.TwoLetterISOLanguageName.Equals("ja"))
            {
                return false;
            }

            // Minor >= 0 holds for every version, so any NT major version of 6 or more passes,
            // e.g. 6.1 or 10.0.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && ver.Major >= 6 && ver.Minor >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Windows7 기본 폰트 설정
        /// </summary>
        public static void SetSystemFont(Control form)
        {
            if (!IsWin7()) return;
            form.Font = CreateSystemFont(form.Font);
            // The form's font is replaced here and then again by SetControlFont, which starts from
            // the form itself.
            SetControlFont(form);
        }
        static int counter=0;
        static void SetControlFont(Control c)
        {
            Font newFont = CreateSystemFont(c.Font);
            // Marlett is a symbol font whose glyphs draw window buttons, so controls using it keep
            // their font.
            if (c.Font.Name != "Marlett")
            {
                c.Font = newFont;
            }            
            ++counter;
            if (c.Controls != null)
            {
                foreach (Control child in c.Controls)
                {
                    SetControlFont(child);
                }
            }
        }

        public static Font CreateSystemFont(Font font)
        {
            Font newFont = null;

            // This constructor reads the size in points, so the numeric size is kept; the caller
            // owns the returned Font.
            newFont = new Font(SystemFonts.MessageBoxFont.FontFamily, font.Size, font.Style);

            return newFont;
        }
    }
}
