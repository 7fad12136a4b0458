/*
 * Swaps control fonts to the system message-box font family, keeping each font's size and style,
 * on Windows NT 6 or later when the current culture is not Japanese. The Control overload switches
 * containers to DPI scaling and recurses through every child control. The ListViewItem overload
 * takes its size from the message-box font instead of the item's font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrareLio.Tools
{
    public class FontPatcher
    {
        private static int counter;
        private static bool IsWin7()
        {
            Version ver = Environment.OSVersion.Version;
            if (System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName == "ja")
            {
                return false; // no font patching for Japanise font because it looks out of proportion
            }

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // The minor-version test accepts any value, so every NT version 6.x and later
                // qualifies.
                if (ver.Major >= 6 && ver.Minor >= 0)
                {
                    return true;
                }
            }
        return false;
        }
        private const bool USE_FONT_PATCH = true;
        private const bool DEBUG_MODE = false;

        public static void SetSystemFont(Control form)
        {
            if (!IsWin7())
            {
                return;
            }
            if (form is ContainerControl)
            {
                (form as ContainerControl).AutoScaleMode = AutoScaleMode.Dpi;
            }
            form.Font = CreateSystemFont(form.Font);
            SetControlFont(form);
        }

        /// <summary>
        /// Children are restyled first, then the header applies its own system-font handling and
        /// repaints.
        /// </summary>
        public static void SetSystemFont(VideoFolderBrowserHeader form)
        {
            if (!IsWin7())
            {
                return;
            }
            SetControlFont(form);
            form.SetSystemFont();
            form.Invalidate();
        }

        public static void SetSystemFont(ListViewItem item)
        {
            if (!IsWin7())
            {
                return;
            }
            Font f = SystemFonts.MessageBoxFont;
            f = CreateSystemFont(f);
            // Combines the item's existing style with the message-box font's style.
            item.Font = new Font(f, (item as ListViewItem).Font.Style | f.Style);
        }

        /// <summary>
        /// Recurses depth-first; counter rises once per control visited.
        /// </summary>
        static void SetControlFont(Control c) 
        {
            Font f = CreateSystemFont(c.Font);
            if (c is ContainerControl)
            {
                (c as ContainerControl).AutoScaleMode = AutoScaleMode.Dpi;
            }
            c.Font = f;
            counter++;
            if (c.Controls != null)
            {
                foreach (Control child in c.Controls)
                {
                    SetControlFont(child);
                }
            }
        }

        public static Font CreateSystemFont(System.Drawing.Font font)
        {
            Font new_font = null;
            // Only the family changes: a 9-point bold font stays 9-point bold.
            new_font = new Font(SystemFonts.MessageBoxFont.FontFamily, font.Size, font.Style);
            return new_font;
        }
    }
    
    
}
