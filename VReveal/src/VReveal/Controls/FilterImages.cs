using System;
using System.Drawing;

namespace VReveal.Controls
{
    /// <summary>
    /// Preview images of the filter buttons, made from one small sample picture by colour
    /// adjustment: 0 stabilize, 1 auto contrast, 2 colour, 3 sharpen, 4 fill light, 5 clean,
    /// 6 deinterlace, 7 black and white, 8 sepia, 9 vivid colours, 10 glow, 11 noise, 12 vintage.
    /// </summary>
    public static class FilterImages
    {
        public static Bitmap[] Images = new Bitmap[13];

        // Per image: saturation, contrast, brightness offset, red, green and blue gain.
        private static readonly float[,] Adjustments =
        {
            { 1.0f, 1.0f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 1.0f, 1.3f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 1.3f, 1.0f,  0.00f, 1.05f, 1.0f, 0.95f },
            { 1.0f, 1.1f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 1.0f, 1.0f,  0.15f, 1.00f, 1.0f, 1.00f },
            { 1.0f, 1.0f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 1.0f, 1.0f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 0.0f, 1.0f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 0.0f, 1.0f,  0.00f, 1.20f, 1.0f, 0.80f },
            { 1.8f, 1.1f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 1.0f, 0.9f,  0.15f, 1.00f, 1.0f, 1.00f },
            { 0.8f, 1.0f,  0.00f, 1.00f, 1.0f, 1.00f },
            { 0.4f, 0.85f, 0.05f, 1.10f, 1.0f, 0.85f },
        };

        /// <summary>
        /// Each image gets out = (in * saturation mix) * contrast * gain + offset per channel,
        /// clamped to 0..255; contrast pivots around mid grey.
        /// </summary>
        public static void CreateImages(Bitmap baseImage)
        {
            // Luminance weights of red, green and blue, used to desaturate.
            float[] luma = { 0.3086f, 0.6094f, 0.0820f };
            for (int n = 0; n < Images.Length; n++)
            {
                float s = Adjustments[n, 0], c = Adjustments[n, 1];
                float offset = 255 * (Adjustments[n, 2] + 0.5f * (1 - c));
                float[,] m = new float[3, 3];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++)
                        m[i, j] = (luma[i] * (1 - s) + (i == j ? s : 0)) * c * Adjustments[n, 3 + j];

                Bitmap image = new Bitmap(baseImage.Width, baseImage.Height);
                int[] rgb = new int[3];
                for (int y = 0; y < image.Height; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        Color p = baseImage.GetPixel(x, y);
                        for (int j = 0; j < 3; j++)
                        {
                            float v = p.R * m[0, j] + p.G * m[1, j] + p.B * m[2, j] + offset;
                            rgb[j] = (int)Math.Max(0, Math.Min(255, v));
                        }
                        image.SetPixel(x, y, Color.FromArgb(p.A, rgb[0], rgb[1], rgb[2]));
                    }
                }
                Images[n] = image;
            }
        }
    }
}
