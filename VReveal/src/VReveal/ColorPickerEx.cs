/*
 * Lets code open the swatch's color dialog directly, and draws a disabled swatch as a flat
 * foreground-color fill with a gray border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VReveal
{
    class ColorPickerEx : Controls.ColorPickerControl
    {
        public void ShowPickerDialog()
        {
            // The base handler never reads its argument.
            OnClick(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Enabled)
            {
                base.OnPaint(e);
                return;
            }

            e.Graphics.Clear(ForeColor);
            e.Graphics.DrawRectangle(Pens.DarkGray, 0, 0, Width - 1, Height - 1);
        }
    }
}
