/*
 * Builds skinned bitmaps for custom WinForms controls from named skin images: buttons in several
 * sizes and states, trackbar bars, text box frames, panel backgrounds, selection strips and group
 * box backgrounds. Most renderers lay a left piece, a tiled middle piece and a right piece across
 * a transparent 32-bit ARGB canvas. Some then stretch the strip vertically by keeping its top and
 * bottom halves and repeating a two-pixel band from its centre. RenderButtonImages is the main
 * path: it picks a size and state, reads icon, size and opacity settings from the control,
 * composes or loads the base image, draws the icon through doDrawIcon, and may fade the whole
 * result. Every Graphics object these methods open is disposed before they return.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Media;
using System.Security.Cryptography;

namespace TalvaTia
{
    /// <summary>
    /// Has no fields and every member is static, so the renderers keep no state between calls and
    /// can be called in any order.
    /// </summary>
    public class WelvifenSkinRenderer
    {
        /// <summary>
        /// RenderButtonImages handles sizes in two families. Tiny, TinyBlue, Tab, TabMain and
        /// Special are composed from three pieces stretched to the text and the requested width.
        /// TinyFixWidth, Small, Big and Huge each use one ready-made image. ByHeight is never drawn
        /// as such; it is first replaced by Tiny, Small, Big or Huge.
        /// </summary>
        public enum WelvifenRenderingButtonSize
        {
            Special = -2,
            TinyFixWidth = -1,
            Tiny = 0,
            Small = 1,
            Big = 2,
            Huge = 3,
            ByHeight = 4,
            Tab = 5,
            TinyBlue = 6,
            TabMain = 7
        };

        /// <summary>
        /// Selects which icon the control supplies and which skin pieces are loaded. Disabled also
        /// reads opacity settings from the control and may fade the finished image.
        /// </summary>
        public enum ImageType
        {
            Normal = 0,
            Down = 1,
            Over = 2,
            DownOver = 3,
            Disabled = 4

        };

        /// <summary>
        /// Returns null for any control other than the three skinned button types. It also returns
        /// null when a needed skin piece is missing, because the null result then passes through
        /// the icon step. Otherwise the result is the skin for one state with the control's icon
        /// drawn on it, faded for Disabled when an opacity below 255 applies. Width, height and
        /// icon position come from the control's ButtonSkinWidth, ButtonSkinHeight and
        /// ImageIconPosition.
        /// </summary>
        public static Bitmap RenderButtonImages(Control ctrl, WelvifenRenderingButtonSize size, ImageType imageType)
        {
            if (!(ctrl is WelvifenRenderedButton) && !(ctrl is WelvifenRenderedSpeedButton) && !(ctrl is WelvifenTransparentButton))
            {
                return null;
            }

            WelvifenRenderingButtonSize actualSize = size;
            // The thresholds are the heights of the small, big and huge up images, compared with a
            // strict less-than. If those images were 22, 30 and 40 pixels high, a 28-pixel control
            // would get Small, and a 30-pixel control would get Big, not Small.
            if (actualSize == WelvifenRenderingButtonSize.ByHeight)
            {
                if (ctrl.Height < WelvifenResource.GetImage("btn_small_up").Height)
                {
                    actualSize = WelvifenRenderingButtonSize.Tiny;
                }
                else 
                    if (ctrl.Height < WelvifenResource.GetImage("btn_big_up").Height)
                {
                    actualSize = WelvifenRenderingButtonSize.Small;
                }
                else
                    if (ctrl.Height < WelvifenResource.GetImage("btn_huge_up").Height)
                {
                    actualSize = WelvifenRenderingButtonSize.Big;
                }
                else
                {
                    actualSize = WelvifenRenderingButtonSize.Huge;
                }
            }


            // Starts at -1 but is overwritten in each branch below, because the guard above lets
            // only the three button types through.
            int newWidth = -1;
            int newHeight = -1;
            Point iconPos = new Point();
            Bitmap bmpIco = null;
            Bitmap bmpIcoDisabled = null;
            // 255 means no fading. Only the Disabled branches of the speed button and the rendered
            // button lower these values, so a transparent button's disabled image is never faded
            // by them.
            byte disabledIconOpacity = 255;
            byte disabledOpacity = 255;
            // This flag is read only from a speed button. The later casts to
            // WelvifenRenderedSpeedButton in the disabled branches therefore run only when the
            // control is one.
            bool disabledPreservesCheckedState = false;

            

            // Each branch reads the same settings. The icon for the requested state is converted
            // to 32-bit ARGB, and a null icon stays null, so no icon is drawn later.
            if (ctrl is WelvifenRenderedSpeedButton)
            {
                WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                newWidth = btn.ButtonSkinWidth;
                newHeight = btn.ButtonSkinHeight;
                iconPos = btn.ImageIconPosition;
                switch (imageType)
                {
                    case ImageType.Normal: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIcon); break;
                    case ImageType.Down: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDown); break;
                    case ImageType.Over: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconOver); break;
                    case ImageType.DownOver: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDownOver); break;
                    case ImageType.Disabled:
                        bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDisabled);
                        disabledIconOpacity = btn.DisabledIconOpacity;
                        disabledOpacity = btn.DisabledOpacity;
                        // Only the speed button supplies this flag. When it is set, the disabled
                        // look reuses the checked or unchecked skin instead of the disabled
                        // pieces.
                        disabledPreservesCheckedState = btn.DisabledPreservesCheckedState;
                        break;
                }
            }
            else if (ctrl is WelvifenRenderedButton)
            {
                WelvifenRenderedButton btn = (WelvifenRenderedButton)ctrl;
                newWidth = btn.ButtonSkinWidth;
                newHeight = btn.ButtonSkinHeight;
                iconPos = btn.ImageIconPosition;
                switch (imageType)
                {
                    case ImageType.Normal: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIcon); break;
                    case ImageType.Down: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDown); break;
                    case ImageType.Over: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconOver); break;
                    case ImageType.DownOver: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDownOver); break;
                    case ImageType.Disabled:
                        bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDisabled);
                        disabledIconOpacity = btn.DisabledIconOpacity;
                        disabledOpacity = btn.DisabledOpacity;
                        break;
                }
            }
            else if (ctrl is WelvifenTransparentButton)
            {
                // For a transparent button, Disabled only swaps the icon; both opacities keep
                // their default of 255.
                WelvifenTransparentButton btn = (WelvifenTransparentButton)ctrl;
                newWidth = btn.ButtonSkinWidth;
                newHeight = btn.ButtonSkinHeight;
                iconPos = btn.ImageIconPosition;
                switch (imageType)
                {
                    case ImageType.Normal: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIcon); break;
                    case ImageType.Down: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDown); break;
                    case ImageType.Over: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconOver); break;
                    case ImageType.DownOver: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDownOver); break;
                    case ImageType.Disabled: bmpIco = CopyBitmapTo32bits((Bitmap)btn.ImageIconDisabled); break;
                }
            }
            

            // Stays null when a needed skin piece is missing, and the icon helpers then return
            // null as well.
            Bitmap resultBmp = null;
            // These five sizes are drawn from three pieces. The middle piece is tiled to reach the
            // requested width or the text width, whichever is larger.
            if ((actualSize == WelvifenRenderingButtonSize.Tiny) || (actualSize == WelvifenRenderingButtonSize.Tab) || (actualSize == WelvifenRenderingButtonSize.TabMain) || (actualSize == WelvifenRenderingButtonSize.Special) || (actualSize == WelvifenRenderingButtonSize.TinyBlue))
            {
                Bitmap bmpLeft = null;
                Bitmap bmpMid = null;
                Bitmap bmpRight = null;
                if (actualSize == WelvifenRenderingButtonSize.Tiny)
                {
                    switch (imageType)
                    {
                        case ImageType.Normal:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_up"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_up"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_up"));
                            break;

                        case ImageType.Down:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_down"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_down"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_down"));
                            break;

                        case ImageType.Over:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_over"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_over"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_over"));
                            break;

                        case ImageType.DownOver:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_down_over"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_down_over"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_down_over"));
                            break;

                        case ImageType.Disabled:
                            // When the speed button preserves its checked state, the down or up
                            // pieces matching Checked are used instead of the disabled ones. The
                            // icon is then drawn at full strength, and the dimming is left to the
                            // final whole-image fade. A disabled opacity above 200 is lowered to
                            // 127 so that fade stays visible: 230 or 255 becomes 127, while 180 is
                            // kept.
                            if (disabledPreservesCheckedState == false)
                            {
                                bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_disable"));
                                bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_disable"));
                                bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_disable"));
                            }
                            else
                            {
                                disabledIconOpacity = 255;
                                if (disabledOpacity > 200)
                                {
                                    disabledOpacity = 127;
                                }
                                WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                                if (btn.Checked == true)
                                {
                                    bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_down"));
                                    bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_down"));
                                    bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_down"));
                                }
                                else
                                {
                                    bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_left_up"));
                                    bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_mid_up"));
                                    bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tiny_right_up"));
                                }
                            }

                            break;


                    }
                }
                else if (actualSize == WelvifenRenderingButtonSize.TinyBlue)
                {
                    switch (imageType)
                    {
                        case ImageType.Normal:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_up"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_up"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_up"));
                            break;

                        case ImageType.Down:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_down"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_down"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_down"));
                            break;

                        case ImageType.Over:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_over"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_over"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_over"));
                            break;

                        case ImageType.DownOver:
                            bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_down_over"));
                            bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_down_over"));
                            bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_down_over"));
                            break;

                        case ImageType.Disabled:
                            // Same checked-state handling as the Tiny branch, using the blue
                            // pieces.
                            if (disabledPreservesCheckedState == false)
                            {
                                bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_disable"));
                                bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_disable"));
                                bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_disable"));
                            }
                            else
                            {
                                disabledIconOpacity = 255;
                                if (disabledOpacity > 200)
                                {
                                    disabledOpacity = 127;
                                }
                                WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                                if (btn.Checked == true)
                                {
                                    bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_down"));
                                    bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_down"));
                                    bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_down"));
                                }
                                else
                                {
                                    bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_left_up"));
                                    bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_mid_up"));
                                    bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_blue_right_up"));
                                }
                            }
                            break;


                    }
                }
                else if (actualSize == WelvifenRenderingButtonSize.Tab)
                {
                    // Hovering does not change a Tab: Normal and Over show the off pieces, and
                    // Down, DownOver and Disabled all show the on pieces.
                    if ((imageType == ImageType.Normal) || (imageType == ImageType.Over))
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_off_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_off_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_off_right"));
                    }
                    else
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_on_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_on_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("tab_small_on_right"));
                    }

                }
                else if (actualSize == WelvifenRenderingButtonSize.TabMain)
                {
                    // Only Over, Down and DownOver have their own pieces. Normal and Disabled both
                    // reach the final else and draw the up pieces; Disabled still keeps the
                    // control's opacities for the icon and the fade.
                    if (imageType == ImageType.Over)
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_over_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_over_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_over_right"));
                    }
                    else if (imageType == ImageType.Down)
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_right"));
                    }
                    else if (imageType == ImageType.DownOver)
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_over_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_over_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_down_over_right"));
                    }
                    else
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_up_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_up_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("main_tab_up_right"));
                    }
                }
                else if (actualSize == WelvifenRenderingButtonSize.Special)
                {
                    // Special has no down-over or disabled pieces, so Normal, DownOver and
                    // Disabled all draw the plain ones.
                    if (imageType == ImageType.Over)
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_left_over"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_mid_over"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_right_over"));
                    }
                    else if (imageType == ImageType.Down)
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_left_down"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_mid_down"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_right_down"));
                    }
                    else
                    {
                        bmpLeft = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_left"));
                        bmpMid = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_mid"));
                        bmpRight = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_special_right"));
                    }
                }

                // The icon and its position are passed only so the canvas can be enlarged to hold
                // an icon placed outside the button. The icon itself is drawn afterwards by
                // DrawIconOnResizeable.
                resultBmp = RenderResizeableButton(ctrl, bmpLeft, bmpMid, bmpRight, bmpIco, iconPos, newWidth);
                // A requested height above half the composed height reshapes the strip; at or
                // below half, including the -1 default, the strip keeps its natural height. The
                // top and bottom halves are kept and the gap between them is filled with a
                // repeated two-pixel band. For example, a 22-pixel strip asked for 40 keeps rows
                // 0–10 at the top, moves rows 11–21 to 29–39, and repeats rows 10–11 over rows
                // 11–28.
                if ((resultBmp != null) && (newHeight > resultBmp.Height / 2))
                {
                    // The new canvas keeps the strip's width and starts fully transparent.
                    Bitmap heighBmp = new Bitmap(resultBmp.Width, newHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    Graphics heighG = Graphics.FromImage(heighBmp);
                    heighG.Clear(Color.FromArgb(0, 0, 0, 0));

                    int newMidHeight = newHeight;
                    // Ends up as half of the smaller of the two heights. A taller target keeps
                    // full halves of the strip. A shorter one, say 16 from 22, keeps rows 0–7 and
                    // 14–21, drops the centre, and the fill loop below does not run.
                    int origMidHeightHalf = resultBmp.Height;
                    if (newMidHeight > origMidHeightHalf)
                    {
                        newMidHeight = origMidHeightHalf;
                    }
                    else
                    {
                        origMidHeightHalf = newMidHeight;
                    }
                    origMidHeightHalf /= 2;

                    int srcLen = resultBmp.Width;
                    int dstLen = resultBmp.Width;
                    // Top half copied unchanged at the same position.
                    heighG.DrawImage(resultBmp,
                        new Rectangle(0, 0, dstLen, origMidHeightHalf),
                        new Rectangle(0, 0, srcLen, origMidHeightHalf),
                        GraphicsUnit.Pixel);

                    // dstTop is where the bottom half starts in the new bitmap, and also where the
                    // middle fill stops.
                    int dstTop = heighBmp.Height - origMidHeightHalf;
                    int srcTop = resultBmp.Height - origMidHeightHalf;

                    heighG.DrawImage(resultBmp,
                         new Rectangle(0, dstTop, dstLen, origMidHeightHalf),
                         new Rectangle(0, srcTop, srcLen, origMidHeightHalf),
                         GraphicsUnit.Pixel);

                    // now join the middle
                    Bitmap rowOfMidPixels = new Bitmap(resultBmp.Width, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    Graphics rowOfMidPixelsG = Graphics.FromImage(rowOfMidPixels);
                    // Copies the two rows on either side of the split, rows origMidHeightHalf-1
                    // and origMidHeightHalf, into the band.
                    rowOfMidPixelsG.DrawImage(resultBmp,
                        new Rectangle(0,0  , srcLen, 2),
                        new Rectangle(0, origMidHeightHalf-1, srcLen, 2),
                        GraphicsUnit.Pixel);

                    // Steps two rows at a time from the end of the top half up to the start of the
                    // bottom half; each draw covers rows i and i+1.
                    for (int i = origMidHeightHalf; i < dstTop; i += 2)
                    {
                        heighG.DrawImage(rowOfMidPixels,
                            new Rectangle(0, i , srcLen, 2),
                            new Rectangle(0, 0, srcLen, 2),
                            GraphicsUnit.Pixel);
                    }


                    
                    rowOfMidPixelsG.Dispose();
                    rowOfMidPixels.Dispose();
                    // The composed strip is replaced by the taller bitmap, so it is disposed here,
                    // and the taller bitmap goes on to the icon step.
                    resultBmp.Dispose();
                    heighG.Dispose();
                    resultBmp = heighBmp;
                }

                // With the resizeable flag, an icon outside the button's bounds is still drawn, at
                // its position shifted into the enlarged canvas.
                bmpIcoDisabled = DrawIconOnResizeable(resultBmp, bmpIco, iconPos, disabledIconOpacity);
            } 
            else if (actualSize == WelvifenRenderingButtonSize.TinyFixWidth)
            {
                // The fixed sizes load one ready-made image per state, so the control's skin width
                // and height play no part here; only the icon is added.
                switch (imageType)
                {
                    case ImageType.Normal:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_up")); break;

                    case ImageType.Down:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_down")); break;

                    case ImageType.Over:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_over"));break;

                    case ImageType.DownOver:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_down_over"));break;

                    case ImageType.Disabled:
                        // Same checked-state handling as the composed sizes: a checked speed
                        // button shows the down image, an unchecked one the up image.
                        if (disabledPreservesCheckedState == false)
                        {
                            resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_disabled"));
                        }
                        else
                        {
                            disabledIconOpacity = 255;
                            if (disabledOpacity > 200)
                            {
                                disabledOpacity = 127;
                            }
                            WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                            if (btn.Checked == true)
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_down"));
                            }
                            else
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_tinyfix_up"));
                            }
                        }

                        break;
                       
 
                }

                // Unlike the resizeable variant, DrawIcon leaves out an icon whose position falls
                // outside the image.
                bmpIcoDisabled = DrawIcon(resultBmp, bmpIco, iconPos, disabledIconOpacity);
            } 
            else if (actualSize == WelvifenRenderingButtonSize.Small)
            {
                switch (imageType)
                {
                    case ImageType.Normal:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_up")); break;

                    case ImageType.Down:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_down")); break;

                    case ImageType.Over:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_over"));break;

                    case ImageType.DownOver:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_down_over"));break;

                    case ImageType.Disabled:
                        if (disabledPreservesCheckedState == false)
                        {
                            resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_disabled"));
                        }
                        else
                        {
                            disabledIconOpacity = 255;
                            if (disabledOpacity > 200)
                            {
                                disabledOpacity = 127;
                            }
                            WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                            if (btn.Checked == true)
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_down"));
                            }
                            else
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_small_up"));
                            }
                        }
                        
                        break;
                       
 
                }

                bmpIcoDisabled = DrawIcon(resultBmp, bmpIco, iconPos, disabledIconOpacity);
            } 
            else if (actualSize == WelvifenRenderingButtonSize.Big)
            {
                switch (imageType)
                {
                    case ImageType.Normal:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_up")); break;

                    case ImageType.Down: 
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_down")); break;

                    case ImageType.Over:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_over")); break;

                    case ImageType.DownOver:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_down_over")); break;

                    case ImageType.Disabled:
                        if (disabledPreservesCheckedState == false)
                        {
                            resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_disabled"));
                        }
                        else
                        {
                            disabledIconOpacity = 255;
                            if (disabledOpacity > 200)
                            {
                                disabledOpacity = 127;
                            }
                            WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                            if (btn.Checked == true)
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_down"));
                            }
                            else
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_big_up"));
                            }
                        }

                        break;
                       
 
                }

                bmpIcoDisabled = DrawIcon(resultBmp, bmpIco, iconPos, disabledIconOpacity);
            }
            else if (actualSize == WelvifenRenderingButtonSize.Huge)
            {
                switch (imageType)
                {
                    case ImageType.Normal:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_up")); break;

                    case ImageType.Down:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_down")); break;

                    case ImageType.Over:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_over")); break;

                    case ImageType.DownOver:
                        resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_down_over")); break;

                    case ImageType.Disabled:
                        // This size has no disabled image among these names. The up image is used,
                        // and any disabled look comes from the icon opacity and the final fade.
                        if (disabledPreservesCheckedState == false)
                        {
                            resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_up"));
                        }
                        else
                        {
                            disabledIconOpacity = 255;
                            if (disabledOpacity > 200)
                            {
                                disabledOpacity = 127;
                            }
                            WelvifenRenderedSpeedButton btn = (WelvifenRenderedSpeedButton)ctrl;
                            if (btn.Checked == true)
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_down"));
                            }
                            else
                            {
                                resultBmp = CopyBitmapTo32bits(WelvifenResource.GetImage("btn_huge_up"));
                            }
                        }
                        break;
                       
 
                }

                bmpIcoDisabled = DrawIcon(resultBmp, bmpIco, iconPos, disabledIconOpacity);
            }


            // The whole image, skin and icon together, is faded only for Disabled with an opacity
            // below 255. MakeOpaque takes the bitmap by ref, so whatever bitmap it leaves in the
            // variable is what gets returned.
            if ((imageType == ImageType.Disabled) && (disabledOpacity < 255) && (bmpIcoDisabled != null))
            {
                WelvifenTools.MakeOpaque(ref bmpIcoDisabled, disabledOpacity);  // lower contrast for the whole button image
            }

            return bmpIcoDisabled;
            
        }

        /// <summary>
        /// Reads the extra horizontal text spacing from whichever of the three button types the
        /// control is. Any other control yields 0, so it is measured by its text alone.
        /// </summary>
        static private int getTextLeftOffset(Control ctrl)
        {
            int offset = 0;
            if (ctrl is WelvifenRenderedButton)
            {
                offset = ((WelvifenRenderedButton) ctrl).TextLeftOffset;
            }
            else if (ctrl is WelvifenRenderedSpeedButton)
            {
                offset = ((WelvifenRenderedSpeedButton)ctrl).TextLeftOffset;
            }
            else if (ctrl is WelvifenTransparentButton)
            {
                offset = ((WelvifenTransparentButton)ctrl).TextLeftOffset;
            }
            return offset;
        }
        /// <summary>
        /// Vertical counterpart of getTextLeftOffset, with the same 0 default for other controls.
        /// </summary>
        static private int getTextTopOffset(Control ctrl)
        {
            int offset = 0;
            if (ctrl is WelvifenRenderedButton)
            {
                offset = ((WelvifenRenderedButton)ctrl).TextTopOffset;
            }
            else if (ctrl is WelvifenRenderedSpeedButton)
            {
                offset = ((WelvifenRenderedSpeedButton)ctrl).TextTopOffset;
            }
            else if (ctrl is WelvifenTransparentButton)
            {
                offset = ((WelvifenTransparentButton)ctrl).TextTopOffset;
            }
            return offset;
        }

        /// <summary>
        /// Builds a resizable strip without an icon. The (0,0) position is never used, because a
        /// null icon skips the canvas growth.
        /// </summary>
        static public Bitmap RenderResizeableButton(Control ctrl, Bitmap bmpLeft, Bitmap bmpMid, Bitmap bmpRight, int prefferedWidth)
        {
            return RenderResizeableButton(ctrl, bmpLeft, bmpMid, bmpRight, null, new Point(0,0), prefferedWidth);
        }
        /// <summary>
        /// Returns null if any piece is missing. The width is the largest of three values: the
        /// preferred width, the two end pieces together, and the text plus its left offset plus
        /// both end pieces. The height is the tallest piece. Example: end pieces 6 wide each, text
        /// 40 plus offset 4, preferred 30. That gives max(30, 12) = 30 against 44 + 12 = 56, so the
        /// strip is 56 wide.
        /// </summary>
        static private Bitmap RenderResizeableButton(Control ctrl, Bitmap bmpLeft, Bitmap bmpMid, Bitmap bmpRight, Bitmap ico, Point pos, int prefferedWidth)
        {
            if ((bmpLeft == null) || (bmpMid == null) || (bmpRight == null))
            {
                return null;
            }
            
            int desiredWidth = Math.Max(prefferedWidth, bmpLeft.Width + bmpRight.Width);
            int originLeft = 0;
            int originTop  = 0;

            // Measures the control's own text in its own font. The float width is truncated when
            // it is used below, so 40.7 counts as 40.
            SizeF textSize = WelvifenTools.getMeasureGraphics(ctrl).MeasureString(ctrl.Text, ctrl.Font);
            textSize.Width += getTextLeftOffset(ctrl);
            textSize.Height += getTextTopOffset(ctrl);

            int retHeight = Math.Max(Math.Max(bmpRight.Height, bmpMid.Height), bmpLeft.Height);
            int retWidth = Math.Max(desiredWidth, (int)textSize.Width + bmpLeft.Width + bmpRight.Width);

            int prefferedHeight = retHeight;
            int prefferedWidth2 = retWidth;

            // True when the canvas need not grow: the icon is to be centred, marked by (-1,-1), or
            // it lies inside the strip. With a null icon the flag is false, but the block below is
            // skipped anyway.
            bool iconPositioned = (ico != null) && ((pos.X == -1 && pos.Y == -1) || ((pos.X >= 0) && (pos.X <= prefferedWidth2 - ico.Width) && (pos.Y >= 0) && (pos.Y < prefferedHeight - ico.Height)));

            if (ico != null)
            {
                if (iconPositioned == false)
                {
                    // Grows the canvas to cover both the strip and the icon, and shifts the
                    // strip's origin right and down by as far as the icon reaches past the left or
                    // top edge. Example: a 60×22 strip with a 16×16 icon at (-4,10) becomes 64×26,
                    // and the strip is drawn from x=4.
                    int nx = Math.Min(pos.X, originLeft);
                    int ny = Math.Min(pos.Y, originTop);
                    int nw = Math.Max(prefferedWidth2, pos.X + ico.Width) - nx;
                    int nh = Math.Max(prefferedHeight, pos.Y + ico.Height) - ny;
                    originLeft = -nx;
                    originTop = -ny;
                    prefferedWidth2 = nw;
                    prefferedHeight = nh;
                    
                }    
            }

             
            

            Bitmap bmpResult = new Bitmap(prefferedWidth2, prefferedHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gResult = Graphics.FromImage(bmpResult);
            // Cleared to full transparency, so any area no piece covers, such as room added for
            // the icon, stays see-through.
            gResult.Clear(Color.FromArgb(0,0,0,0));

            int srcX = originLeft;
            int srcY = originTop;
            int srcW;
            int srcH;

            int dstX = originLeft;
            int dstY = originTop;

            int cx = 0;
            int cy = 0;
            // left image
            srcW = bmpLeft.Width;
            srcH = bmpLeft.Height;
            // The left piece is drawn at its natural size at the possibly shifted origin.
            gResult.DrawImage(bmpLeft,
                new Rectangle(dstX + cx, dstY + cy, srcW, srcH),
                new Rectangle(0, 0, srcW, srcH),
                GraphicsUnit.Pixel);



            // Tiling of the middle starts right after the left piece, in canvas coordinates.
            srcX = originLeft + bmpLeft.Width;

            // right image
            dstX = prefferedWidth2 - bmpRight.Width;
            cx = 0;
            cy = 0;

            // mid images
            
            int tileWidth = bmpMid.Width;
            int tileHeight = bmpMid.Height;
            Rectangle rDest = new Rectangle(originLeft, originTop, tileWidth, tileHeight);
            // Tiles the middle piece from the end of the left piece to where the right piece
            // starts, measured from the canvas's right edge. The last tile's destination is
            // narrowed to the remaining gap. If there is no gap, nothing is drawn.
            for (int x = srcX; x < dstX; )
            {
                rDest.X = x;
                if ((dstX - x) < tileWidth)
                {
                    rDest.Width = dstX - x;
                }
                gResult.DrawImage(bmpMid, rDest, new Rectangle(0,0,tileWidth, tileHeight), GraphicsUnit.Pixel);
                x += tileWidth;
            }

            // The right piece is anchored to the canvas's right edge and drawn at the origin's
            // vertical offset.
            dstX = prefferedWidth2 - bmpRight.Width;

            srcW = bmpRight.Width;
            srcH = bmpRight.Height;
            gResult.DrawImage(bmpRight,
                new Rectangle(dstX + cx, dstY + cy, srcW, srcH),
                new Rectangle(0, 0, srcW, srcH),
                GraphicsUnit.Pixel);

            // Only the Graphics is disposed; the three pieces remain the caller's.
            gResult.Dispose();


            return bmpResult;
        }

        /// <summary>
        /// Variant for fixed-size images: an icon that does not fit at its position is left out.
        /// </summary>
        static private Bitmap DrawIcon(Bitmap bmp, Bitmap ico, Point pos, byte opacity)
        {
            return doDrawIcon(bmp, ico, pos, opacity, false);
        }
        /// <summary>
        /// Variant for composed strips, whose canvas may already have been grown to hold an icon
        /// outside the button.
        /// </summary>
        static private Bitmap DrawIconOnResizeable(Bitmap bmp, Bitmap ico, Point pos, byte opacity)
        {
            return doDrawIcon(bmp, ico, pos, opacity, true);
        }

        /// <summary>
        /// Draws onto bmp itself and returns that same bitmap, or null if bmp is null. A missing
        /// icon, or one wider or taller than bmp, leaves bmp unchanged.
        /// </summary>
        static private Bitmap doDrawIcon(Bitmap bmp, Bitmap ico, Point pos, byte opacity, bool resizeable)
        {
            if (bmp == null)
            {
                return null;
            }

            if (ico == null)
            {
                return bmp;
            }
            if ((ico.Width > bmp.Width) || (ico.Height > bmp.Height))
            {
                return bmp;
            }
            // (-1,-1) asks for centring. For an 80×24 image and a 16×16 icon this gives (32,4).
            if (pos.X == -1 && pos.Y == -1)
            {
                pos.X = (bmp.Width - ico.Width) / 2;
                pos.Y = (bmp.Height - ico.Height) / 2;
            }
            // X may range from 0 up to the image width minus the icon width, and Y likewise,
            // inclusive at both ends.
            if ((pos.X >= 0) && (pos.X <= bmp.Width - ico.Width) && (pos.Y >= 0) && (pos.Y <= bmp.Height - ico.Height))
            {
                Graphics gBmp = Graphics.FromImage(bmp);
                if (opacity == 255)
                {
                    gBmp.DrawImage(ico,
                    new Rectangle(pos, ico.Size),
                    new Rectangle(0, 0, ico.Width, ico.Height),
                    GraphicsUnit.Pixel);
                }
                else
                {
                    // Fading works on a copy, so the icon passed in is not modified; the copy is
                    // disposed right after drawing.
                    Bitmap ico2 = new Bitmap(ico);
                    WelvifenTools.MakeOpaque(ref ico2, opacity);
                    gBmp.DrawImage(ico2,
                        new Rectangle(pos, ico2.Size),
                        new Rectangle(0, 0, ico2.Width, ico2.Height),
                        GraphicsUnit.Pixel);
                    ico2.Dispose();
                }
                gBmp.Dispose();

                return bmp;
            }
            else if (resizeable == true)
            {
                int dx = Math.Min(pos.X, 0);
                int dy = Math.Min(pos.Y, 0);

                Point iconPos = new Point(pos.X - dx, pos.Y - dy);
                // Takes bmp by ref, so the bitmap returned below is whatever DrawAlphaBitmap
                // leaves in it.
                WelvifenTools.DrawAlphaBitmap(ref bmp, iconPos, ico);
                
            }

            return bmp;
        }

        /// <summary>
        /// Returns null for null. When the source is already 32-bit ARGB it returns the very same
        /// object, so drawing on the result then changes the source. Other formats are redrawn
        /// pixel for pixel into a new 32-bit ARGB bitmap, and the source is not disposed.
        /// </summary>
        static public Bitmap CopyBitmapTo32bits(Bitmap bmpSrc)
        {
            if (bmpSrc == null)
            {
                return null;
            }
            if (bmpSrc.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                return bmpSrc;
            }
            Bitmap bmpRet = new Bitmap(bmpSrc.Width, bmpSrc.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gRet = Graphics.FromImage(bmpRet);
            Rectangle rectBounds = new Rectangle(0, 0, bmpSrc.Width, bmpSrc.Height);
            gRet.DrawImage(bmpSrc,  rectBounds, rectBounds, GraphicsUnit.Pixel);
            gRet.Dispose();
            return bmpRet;
        }

        /// <summary>
        /// The bar is 16 pixels narrower than the trackbar and at least 1 wide: a 200-pixel
        /// trackbar gives a 184-pixel bar, a 10-pixel one gives 1. Its height is that of the middle
        /// piece.
        /// </summary>
        static public Bitmap RenderTrackbarBar(WelvifenTrackBar trackBar)
        {
            Bitmap bmpLeft = WelvifenResource.GetImage("trackbar_left");
            Bitmap bmpMid = WelvifenResource.GetImage("trackbar_mid");
            Bitmap bmpRight = WelvifenResource.GetImage("trackbar_right");
            int resultWidth = trackBar.Width - 16;
            if (resultWidth < 1)
            {
                resultWidth = 1;
            }
            Bitmap bmpResult = new Bitmap(resultWidth, bmpMid.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gResult = Graphics.FromImage(bmpResult);
            gResult.Clear(Color.FromArgb(0, 0, 0, 0));
            int srcX = 0;
            int srcY = 0;
            int srcW;
            int srcH;

            int dstX = 0;
            int dstY = 0;
            int dstW;

            int cx = 0;
            int cy = 0;
            // left
            srcW = bmpLeft.Width;
            srcH = bmpLeft.Height;
            // The left piece is drawn at the origin at its natural size.
            gResult.DrawImage(bmpLeft,
                new Rectangle(dstX + cx, dstY + cy, srcW, srcH),
                new Rectangle(srcX + cx, srcY + cy, srcW, srcH),
                GraphicsUnit.Pixel);

            // right
            dstX = resultWidth - bmpRight.Width;

            // mid
            dstW = resultWidth - bmpRight.Width;
            // Tiles the middle piece from the end of the left piece up to the x where the right
            // piece begins.
            WelvifenTools.DrawHorizontallyTiledImage(gResult, bmpLeft.Width, dstW, bmpMid);


            srcW = bmpRight.Width;
            srcH = bmpRight.Height;
            // The right piece sits flush with the bar's right edge. On a bar narrower than both
            // end pieces together, it is drawn over part of the left piece.
            gResult.DrawImage(bmpRight,
                new Rectangle(dstX + cx, dstY + cy, srcW, srcH),
                new Rectangle(srcX + cx, srcY + cy, srcW, srcH),
                GraphicsUnit.Pixel);
            gResult.Dispose();

            


            return bmpResult;
            
        }

        /// <summary>
        /// Builds the text box frame as wide as the control and as tall as the middle piece.
        /// CutLeftEdge and CutRightEdge each drop an end piece and let the middle run to that edge
        /// instead. A multiline box taller than the frame gets a stretched copy.
        /// </summary>
        static public Bitmap RenderTextBox(WelvifenRenderedTextBox textBox)
        {
            Bitmap bmpLeft = WelvifenResource.GetImage("edit_textbox_left");
            Bitmap bmpMid = WelvifenResource.GetImage("edit_textbox_middle");
            Bitmap bmpRight = WelvifenResource.GetImage("edit_textbox_right");
            
            Bitmap bmpResult = new Bitmap(textBox.Width, bmpMid.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gResult = Graphics.FromImage(bmpResult);
            gResult.Clear(Color.FromArgb(0, 0, 0, 0));
            int srcX;
            int srcY;
            int srcW;
            int srcH;

            int dstX;
            int dstW;

            if (textBox.CutLeftEdge == false)
            {
                srcX = 0;
                srcY = 0;
                srcW = bmpLeft.Width;
                srcH = bmpLeft.Height;
                gResult.DrawImage(bmpLeft,
                    new Rectangle(srcX, srcY, srcW, srcH),
                    new Rectangle(srcX, srcY, srcW, srcH),
                    GraphicsUnit.Pixel);
            }

            // mid
            dstX = textBox.CutLeftEdge ? 0 : bmpLeft.Width;
            // The middle spans from 0 or the left piece's width to either the full width or the
            // start of the right piece, depending on the two cut flags.
            dstW = textBox.CutRightEdge ? textBox.Width : textBox.Width - bmpRight.Width;
            WelvifenTools.DrawHorizontallyTiledImage(gResult, dstX, dstW, bmpMid);

            if (textBox.CutRightEdge == false)
            {
                // right
                dstX = textBox.Width - bmpRight.Width;
                srcW = bmpRight.Width;
                srcH = bmpRight.Height;
                gResult.DrawImage(bmpRight,
                    new Rectangle(dstX, 0, srcW, srcH),
                    new Rectangle(0, 0, srcW, srcH),
                    GraphicsUnit.Pixel);
            }

            // Uses the same top half, bottom half and repeated band as the button stretch.
            // Example: a 21-pixel frame in a 60-pixel box keeps rows 0–9 at the top, moves rows
            // 11–20 to 50–59, and fills rows 10–49 with copies of rows 9–10.
            if ((textBox.Multiline == true) && (textBox.Height > bmpMid.Height))
            {
                // The frame's Graphics is released first, since the frame is only read from from
                // here on.
                gResult.Dispose();
                Bitmap bmpResult2 = new Bitmap(textBox.Width, textBox.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics gResult2 = Graphics.FromImage(bmpResult2);
                gResult2.Clear(Color.FromArgb(0, 0, 0, 0));
                int origMidHeightHalf = bmpResult.Height;



                int srcLen = bmpResult.Width;
                origMidHeightHalf /= 2;
                gResult2.DrawImage(bmpResult,
                    new Rectangle(0, 0, srcLen, origMidHeightHalf),
                    new Rectangle(0, 0, srcLen, origMidHeightHalf),
                    GraphicsUnit.Pixel);

                int dstTop = bmpResult2.Height - origMidHeightHalf;
                int srcTop = bmpResult.Height - origMidHeightHalf;

                gResult2.DrawImage(bmpResult,
                     new Rectangle(0, dstTop, srcLen, origMidHeightHalf),
                     new Rectangle(0, srcTop, srcLen, origMidHeightHalf),
                     GraphicsUnit.Pixel);

                // now join the middle
                Bitmap rowOfMidPixels = new Bitmap(textBox.Width, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics rowOfMidPixelsG = Graphics.FromImage(rowOfMidPixels);
                rowOfMidPixelsG.DrawImage(bmpResult,
                    new Rectangle(0, 0, srcLen, 2),
                    new Rectangle(0, origMidHeightHalf - 1, srcLen, 2),
                    GraphicsUnit.Pixel);

                for (int i = origMidHeightHalf; i < dstTop; i += 2)
                {
                    gResult2.DrawImage(rowOfMidPixels,
                        new Rectangle(0, i, srcLen, 2),
                        new Rectangle(0, 0, srcLen, 2),
                        GraphicsUnit.Pixel);
                }



                rowOfMidPixelsG.Dispose();
                rowOfMidPixels.Dispose();
                // The single-height frame is disposed and the stretched bitmap is returned
                // instead.
                bmpResult.Dispose();
                gResult2.Dispose();
                return bmpResult2;
                
            }
            else
            {
                gResult.Dispose();
            }

            return bmpResult;

        }

        /// <summary>
        /// Fills the panel at its full size. The left, middle and right cloud pieces are each
        /// stretched vertically to the panel height, and the middle is tiled across the width.
        /// </summary>
        static public Bitmap RenderPanel(Control panel)
        {
            Bitmap bmpLeft = WelvifenResource.GetImage("info_cloud_left_trans");
            Bitmap bmpMid = WelvifenResource.GetImage("info_cloud_mid_trans");
            Bitmap bmpRight = WelvifenResource.GetImage("info_cloud_right_trans");

            Bitmap bmpResult = new Bitmap(panel.Width, panel.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gResult = Graphics.FromImage(bmpResult);
            gResult.Clear(Color.FromArgb(0, 0, 0, 0));

            // In this method srcLen holds a piece's width and dstLen its height.
            int srcLen = bmpLeft.Width;
            int dstLen = bmpLeft.Height;
            gResult.DrawImage(bmpLeft,
                new Rectangle(0, 0, srcLen, panel.Height),
                new Rectangle(0, 0, srcLen, dstLen),
                GraphicsUnit.Pixel);

            int dstStart = bmpLeft.Width;
            int dstEnd = panel.Width - bmpRight.Width;
            srcLen = bmpMid.Width;
            dstLen = bmpMid.Height;
            Rectangle tileRect = new Rectangle(0, 0, srcLen, panel.Height);
            // The last tile shrinks both the source and the destination width to the remaining
            // gap, so it is cropped rather than squeezed.
            for (int i = dstStart; i < dstEnd; )
            {
                tileRect.X = i;
                if ((dstEnd - i) < srcLen)
                {
                    tileRect.Width = dstEnd - i;
                }
                gResult.DrawImage(bmpMid,
                tileRect,
                new Rectangle(0, 0, tileRect.Width, dstLen),
                GraphicsUnit.Pixel);
                i += srcLen;
            }

            // The right piece sits flush with the panel's right edge and is also stretched to the
            // panel height.
            dstStart = panel.Width - bmpRight.Width;
            srcLen = bmpRight.Width;
            dstLen = bmpRight.Height;
            gResult.DrawImage(bmpRight,
            new Rectangle(dstStart, 0, srcLen, panel.Height),
            new Rectangle(0, 0, srcLen, dstLen),
            GraphicsUnit.Pixel);

            gResult.Dispose();
            return bmpResult;
        }

        /// <summary>
        /// Builds a selection strip of the given width and the middle piece's height from left,
        /// tiled middle and right pieces. Unlike RenderTrackbarBar no minimum width is applied, and
        /// a width of zero or less makes the Bitmap constructor throw.
        /// </summary>
        static public Bitmap RenderH54SelectedArea(int width)
        {
            Bitmap bmpLeft = WelvifenResource.GetImage("selected_area_left");
            Bitmap bmpMid = WelvifenResource.GetImage("selected_area_mid");
            Bitmap bmpRight = WelvifenResource.GetImage("selected_area_right");
             
            Bitmap bmpResult = new Bitmap(width, bmpMid.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gResult = Graphics.FromImage(bmpResult);
            gResult.Clear(Color.FromArgb(0, 0, 0, 0));

            int srcLen;
            int dstLen;
            int dstStart = 0;
            int dstEnd;

            // left
            srcLen = bmpLeft.Width;
            dstLen = bmpLeft.Height;
            gResult.DrawImage(bmpLeft,
                new Rectangle(0, 0, srcLen, dstLen),
                new Rectangle(0, 0, srcLen, dstLen),
                GraphicsUnit.Pixel);

            // mid
            dstStart = bmpLeft.Width;
            dstEnd = width - bmpRight.Width;
            // The middle piece fills from the end of the left piece to the x where the right piece
            // begins.
            WelvifenTools.DrawHorizontallyTiledImage(gResult, dstStart, dstEnd, bmpMid);

            // right
            dstStart = width - bmpRight.Width;
            srcLen = bmpRight.Width;
            dstLen = bmpRight.Height;
            gResult.DrawImage(bmpRight,
                new Rectangle(dstStart, 0, srcLen, dstLen),
                new Rectangle(0, 0, srcLen, dstLen),
                GraphicsUnit.Pixel);

            gResult.Dispose();
            return bmpResult;
        }

        static public Image RenderGroupBoxPanel(WelvifenGroupBoxPanel panel)
        {
            // The group box background is the panel's BackSkin resized to the panel size, with
            // 12-pixel edges kept unstretched.
            return ResizeSkinImage(panel.BackSkin, panel.Size, 12);
        }


        /// <summary>
        /// Resizes in two passes, and the original is only read. First it works across: the edge
        /// columns on each side are kept and the columns between them are tiled to the new width,
        /// at the original height. Then it works down, keeping the top and bottom halves and
        /// repeating a two-pixel band between them.
        /// </summary>
        static public Image ResizeSkinImage(Image original, Size newSize, int edge)
        {
            // Returns null instead of an image for a zero width or height, since a Bitmap cannot
            // have a zero dimension.
            if (newSize.Width == 0 || newSize.Height == 0)
            {
                return null;
            }

            // Intermediate image at the new width but the original height.
            Image result = new Bitmap(newSize.Width, original.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(result);
            g.Clear(Color.FromArgb(0, 0, 0, 0));

            int srcX = 0;
            int srcY = 0;
            int srcW;
            int srcH;

            int dstX = 0;
            int dstY = 0;
            int dstW;
            int dstH;

            // LEFT
            srcW = edge;
            // The left edge columns are copied unchanged; dstH equals srcH because the
            // intermediate keeps the original height.
            srcH = original.Height;
            dstX = 0;
            dstY = 0;
            dstW = edge;
            dstH = result.Height;
            
                g.DrawImage(original,
                    new Rectangle(dstX, dstY, dstW, dstH),
                    new Rectangle(srcX, srcY, srcW, srcH),
                    GraphicsUnit.Pixel);

                // Source and destination both advance past the edge, so tiling starts at column
                // edge in each.
                srcX += srcW;
                dstX += dstW;
            

            // MID

            srcW = original.Width - 2 * edge;
            // srcW is the width of the original's middle section, and dstW here is the x where the
            // right edge starts. Example: a 100-wide original with edge 12, resized to 250. The
            // 76-column middle is tiled at 12, 88 and 164, and the last tile is cropped to 74
            // columns so it ends at 238.
            dstW = result.Width - edge;
            
            
                for (int x = dstX; x < dstW; )
                {
                    dstX = x;
                    // Shrinking srcW crops the last tile from the same source columns. srcW stays
                    // reduced, which only matters on that final pass.
                    if ((dstW - dstX) < srcW)
                    {
                        srcW = dstW - dstX;
                    }

                    g.DrawImage(original,
                        new Rectangle(dstX, dstY, srcW, dstH),
                        new Rectangle(srcX, srcY, srcW, srcH),
                        GraphicsUnit.Pixel);
                    x += srcW;
                }
            



            // RIGHT
            srcX = original.Width - edge;
            // The right edge columns come from the original's last edge columns and land flush
            // with the new right edge. For 250 wide with edge 12, columns 88–99 go to 238–249.
            dstX = result.Width - edge;
            srcW = edge;
            dstW = edge;
            

                g.DrawImage(original,
                    new Rectangle(dstX, dstY, dstW, dstH),
                    new Rectangle(srcX, srcY, srcW, srcH),
                    GraphicsUnit.Pixel);
            g.Dispose();




            // Final image at the requested size, filled from the intermediate one.
            Image resultNew = new Bitmap(newSize.Width, newSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gNew = Graphics.FromImage(resultNew);
            gNew.Clear(Color.FromArgb(0, 0, 0, 0));

            // top part
            int srcLen = result.Width;
            // h is half of the smaller height, so growing keeps full halves and shrinking keeps
            // only the outer rows. Example: 40 rows grown to 100 gives h = 20, with rows 20–39
            // moved to 80–99. Shrinking 40 to 30 gives h = 15, keeping rows 0–14 and 25–39.
            int h = Math.Min(result.Height, resultNew.Height) / 2;

            int w1 = result.Width;
            gNew.DrawImage(result, new Rectangle(0, 0, w1, h), new Rectangle(0, 0, srcLen, h), GraphicsUnit.Pixel);

            // bottom part
            int w2 = result.Width;
            int dstBottomY = resultNew.Height - h;
            int srcBottomY = result.Height - h;
            gNew.DrawImage(result, new Rectangle(0, dstBottomY, w2, h), new Rectangle(0, srcBottomY, w2, h), GraphicsUnit.Pixel);

            int midStart = h;
            int midEnd = dstBottomY;
            // A gap exists only when growing. It is filled by repeating rows h-1 and h, two rows
            // at a time, up to the bottom half.
            if (midEnd > midStart)
            {
                Bitmap rowOfMidPixels = new Bitmap(result.Width, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics rowOfMidPixelsG = Graphics.FromImage(rowOfMidPixels);
                rowOfMidPixelsG.DrawImage(result,
                    new Rectangle(0, 0, w2, 2),
                    new Rectangle(0, h - 1, w2, 2),
                    GraphicsUnit.Pixel);

                for (int i = midStart; i < midEnd; i += 2)
                {
                    gNew.DrawImage(rowOfMidPixels,
                        new Rectangle(0, i, w1, 2),
                        new Rectangle(0, 0, w2, 2),
                        GraphicsUnit.Pixel);
                }

                rowOfMidPixelsG.Dispose();
                rowOfMidPixels.Dispose();

            }








            gNew.Dispose();

            return resultNew;
        }

    }

   
}
