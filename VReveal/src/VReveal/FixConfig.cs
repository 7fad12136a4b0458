/*
 * Holds one set of video-enhancement settings as public fields, saved to and loaded from XML with
 * XmlSerializer. SetupFilters turns these fields into enable flags and string parameters on an
 * IFilterConfig, addressing each filter by a section name. CreatePChain writes those same section
 * names into an INI chain file. DetachFilters switches the effect filters back off, and
 * SetupBlendEffects handles the slide fade-in and fade-out. AutoEnhance swaps a whole
 * configuration for a template or for defaults, but keeps the rotation and slide settings the user
 * has chosen.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using System.IO;
using DraneNia.Core;
using DraneNia.Processing;
using System.Windows.Forms;
using VReveal.Fix;

namespace VReveal
{
    /// <summary>
    /// The fields are public so that XmlSerializer writes them. Static fields and [XmlIgnore]
    /// members are left out of the XML.
    /// </summary>
    [Serializable]
    public class FixConfig : IBackendConfig
    {
        public const string CLEAN_FILTER_NAME = "clean";
        public const string CLEAN_FILTER_CLASS = "CleanFilter";

        /// <summary>
        /// This flag is set by AutoEnhance and checked by Equal. SetupFilters never sends it to any
        /// filter.
        /// </summary>
        public bool autoEnhance;

        public bool clean;
        /// <summary>
        /// This is sent as num_matching only while clean is on. Otherwise SetupFilters sends 1.
        /// </summary>
        public int cleanMatchingFrames;

        public bool sharpen;
        /// <summary>
        /// Becomes the sharpen gauss_sigma as srFactor * focus / 2. The default 1 gives 0.5.
        /// </summary>
        public double sharpenFocus = 1;
        /// <summary>
        /// Becomes the sharpen alpha as 12 * level / 100. For example, 50 gives 6.
        /// </summary>
        public int sharpenLevel;
        
        public bool contrast;
        /// <summary>
        /// Any value above 0 enables clahe_filter even when contrast is off. The value is sent as
        /// hist_equ_limit = value / 300, so 150 gives 0.5.
        /// </summary>
        public int contrastFillLight;
        public bool contrastAuto;
        /// <summary>
        /// Highlights go to light_color as maxbin and shadows as minbin, both sent raw. They are
        /// sent whatever the contrast flag says.
        /// </summary>
        public int contrastHighlights = 255;
        public int contrastShadows;

        public bool color; 
        public bool colorAuto;
        /// <summary>
        /// With color on, color_temp is temperature / 1000 + 0.097. The default 50 gives 0.147, the
        /// same value sent when color is off.
        /// </summary>
        public int colorTemperature = 50;
        /// <summary>
        /// With color on, saturation is sent as value / 50. The default 50 gives 1.0, which is also
        /// the value sent when color is off.
        /// </summary>
        public int colorSaturation = 50;
        
        public bool stabilization;
        public int stabilizationSmoothness;
        /// <summary>
        /// zoom_factor is sent as 1 / zoom, so the default 1 gives 1.0. A zoom of 0 produces
        /// positive infinity rather than an exception.
        /// </summary>
        public double stabilizationZoom = 1;
        
        public bool smoothFlow;
        /// <summary>
        /// Only Equal reads this factor. None of the filter setup methods here send it.
        /// </summary>
        public int smoothFlowFactor = 1;
        
        public bool deinterlacing;
        /// <summary>
        /// This angle is passed to null_filter by both SetupFilters and DetachFilters. Any nonzero
        /// value makes HasFilters true, and NeedResize compares it between configurations.
        /// </summary>
        public int rotateAngle;

        public bool colorize;
        /// <summary>
        /// Because these presets are static, XmlSerializer does not save them with the
        /// configuration.
        /// </summary>
        public static Color tintColorSepia = Color.FromArgb(112, 66, 20);
        public static Color tintColorBlackAndWhite = Color.FromArgb(127, 127, 127);
        /// <summary>
        /// Sent to duotone_effect as blend_factor.
        /// </summary>
        public double colorPreservation = 1.0;

        /// <summary>
        /// The tint is kept as four byte fields so that XmlSerializer can save it. They start from
        /// FixConfigDefaults.tintColor.
        /// </summary>
        public byte tintColor_A = FixConfigDefaults.tintColor.A;
        public byte tintColor_R = FixConfigDefaults.tintColor.R;
        public byte tintColor_G = FixConfigDefaults.tintColor.G;
        public byte tintColor_B = FixConfigDefaults.tintColor.B;

        /// <summary>
        /// This property is [XmlIgnore], so only the byte fields reach the XML. Each get builds a
        /// new Color, and Equal then compares the ARGB values.
        /// </summary>
        [XmlIgnore]
        public Color tintColor 
        {
            get
            {
                return Color.FromArgb(tintColor_A, tintColor_R, tintColor_G, tintColor_B);
            }
            set
            {
                // The setter splits the Color into its components, and any name the Color had is
                // lost. Reading the property back gives an unnamed ARGB color.
                tintColor_A = value.A;
                tintColor_R = value.R;
                tintColor_G = value.G;
                tintColor_B = value.B;
            }
        }

        public bool noise;
        public double noiseIntensity;
        public double noiseGrainSize = 1.0;

        public bool glow;
        public double glowIntensity;
        public double glowSigma = 1.7;
        public double glowThresh = 0.5;

        /// <summary>
        /// SetupFilters points vintage_effect at the Resources\vintage folder next to the
        /// executable.
        /// </summary>
        public bool vintage;

        /// <summary>
        /// Equal ignores the slide settings, and AutoEnhance carries them over. Copy shares these
        /// SlideConfig objects with the original instead of duplicating them.
        /// </summary>
        public SlideConfig slideBlendInConfig = new SlideConfig();
        public SlideConfig slideBlendOutConfig = new SlideConfig();
        public bool slideBlendIn;
        public bool slideBlendOut;
        
        /// <summary>
        /// Equal compares inputResize and cropRectangle, but SetupFilters sends neither of them.
        /// </summary>
        public System.Drawing.Size inputResize = new Size();
        public Rectangle cropRectangle = new Rectangle();
        /// <summary>
        /// HasFiltersExcludingRotate counts this flag. SetupFilters sends no aspect parameters, and
        /// DetachFilters resets aspect_width and aspect_height on resize_output to 0.0.
        /// </summary>
        public bool aspectRatio;

        public enum AspectRatios { Default = 0, Aspect4to3 = 1, Aspect3to2 = 2, Aspect16to9 = 3 };
        public AspectRatios aspectRatioValue;

        /// <summary>
        /// Turns on stabilization, auto contrast, sharpen and auto color, taking the tuning values
        /// from FixConsts. autoEnhance and clean stay false.
        /// </summary>
        public static FixConfig CreateDefaultOneClickFixConfig()
        {
            var defaultEnhanceConfig = new FixConfig
            {
                stabilization = true,
                contrast = true,
                contrastAuto = true,
                sharpen = true,
                color = true,
                colorAuto = true,

                stabilizationSmoothness = FixConsts.stabilizationSmoothness(true),
                stabilizationZoom = FixConsts.stabilizationZoom(true),
                contrastFillLight = FixConsts.contrastFillLight(true),
                contrastHighlights = FixConsts.contrastHighlights(true),
                contrastShadows = FixConsts.contrastShadows(true),
                sharpenFocus = FixConsts.sharpenFocus(true),
                sharpenLevel = FixConsts.sharpenLevel(true),
                colorTemperature = FixConsts.colorTemperature(true),
            };

            return defaultEnhanceConfig;
        }

        public IBackendConfig Copy()
        {
            // MemberwiseClone makes a shallow copy. Size and Rectangle are structs and are copied,
            // but both SlideConfig references end up shared with the source.
            return (FixConfig)this.MemberwiseClone();
        }

        /// <summary>
        /// Default, and any value outside the three named ratios, gets the localized "no change"
        /// text.
        /// </summary>
        public static string GetAspectRatioLabel(AspectRatios aspect)
        {
            // The localized lookup runs on every call, even when a named ratio wins.
            string noChangeString = Localization.useString("strLocNoChangeInAspectRatio");
            string result = noChangeString;
            switch (aspect)
            {
                case AspectRatios.Aspect4to3:
                    result = "4:3";
                    break;
                case AspectRatios.Aspect3to2:
                    result = "3:2";
                    break;
                case AspectRatios.Aspect16to9:
                    result = "16:9";
                    break;
                default:
                    result = noChangeString;
                    break;
            }
            return result;
        }

        public bool HasRegFilters
        {
            get
            {
                // True when clean, vintage or colorAuto is set. No other field counts here.
                return clean || vintage || colorAuto;
            }
        }

        public bool HasFilters
        {
            get
            {
                // A rotation on its own is enough to report filters.
                return HasFiltersExcludingRotate || rotateAngle != 0;
            }
        }

        public bool HasFiltersExcludingRotate
        {
            get
            {
                // contrastFillLight > 0 is counted separately because it enables clahe_filter even
                // when contrast is off.
                return clean || sharpen || contrast || color
                    || stabilization || smoothFlow
                    || deinterlacing || colorize || noise
                    || glow || vintage || aspectRatio || contrastFillLight > 0;
            }
        }

        /// <summary>
        /// XmlSerializer writes the public fields, and the StreamWriter replaces any existing file
        /// at fileName.
        /// </summary>
        public void Save(string fileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(FixConfig));
            StreamWriter xsw = new StreamWriter(fileName);
            xs.Serialize(xsw, this);
            xsw.Close();
        }

        /// <summary>
        /// Compares field by field, with exact equality for doubles. The four slide fields are not
        /// compared. fixConfig must not be null.
        /// </summary>
        public bool Equal(FixConfig fixConfig)
        {
            return (autoEnhance == fixConfig.autoEnhance)
                && clean == fixConfig.clean
                && cleanMatchingFrames == fixConfig.cleanMatchingFrames
                && sharpen == fixConfig.sharpen
                && sharpenFocus == fixConfig.sharpenFocus
                && sharpenLevel == fixConfig.sharpenLevel
                && contrast == fixConfig.contrast
                && contrastFillLight == fixConfig.contrastFillLight
                && contrastAuto == fixConfig.contrastAuto
                && contrastHighlights == fixConfig.contrastHighlights
                && contrastShadows == fixConfig.contrastShadows
                && color == fixConfig.color
                && colorAuto == fixConfig.colorAuto
                && colorTemperature == fixConfig.colorTemperature
                && colorSaturation == fixConfig.colorSaturation
                && stabilization == fixConfig.stabilization
                && stabilizationSmoothness == fixConfig.stabilizationSmoothness
                && stabilizationZoom == fixConfig.stabilizationZoom
                && smoothFlow == fixConfig.smoothFlow
                && smoothFlowFactor == fixConfig.smoothFlowFactor
                && deinterlacing == fixConfig.deinterlacing
                && rotateAngle == fixConfig.rotateAngle
                && inputResize == fixConfig.inputResize
                && cropRectangle == fixConfig.cropRectangle
                && colorize == fixConfig.colorize
                && colorPreservation == fixConfig.colorPreservation
                && tintColor == fixConfig.tintColor
                && noise == fixConfig.noise
                && noiseIntensity == fixConfig.noiseIntensity
                && noiseGrainSize == fixConfig.noiseGrainSize
                && glow == fixConfig.glow
                && glowIntensity == fixConfig.glowIntensity
                && glowSigma == fixConfig.glowSigma
                && glowThresh == fixConfig.glowThresh
                && vintage == fixConfig.vintage
                && aspectRatio == fixConfig.aspectRatio
                && aspectRatioValue == fixConfig.aspectRatioValue;
        }

        /// <summary>
        /// XmlSerializer builds the object with the default constructor, so any field missing from
        /// the XML keeps its initializer value.
        /// </summary>
        public static FixConfig Load(string fileName)
        {
            FixConfig loadedFC;
            XmlSerializer xs = new XmlSerializer(typeof(FixConfig));
            StreamReader xsr = new StreamReader(fileName);
            loadedFC = (FixConfig)xs.Deserialize(xsr);
            xsr.Close();
            return loadedFC;
        }

        /// <summary>
        /// Leaves only resize_output and null_filter enabled, with the current rotation, and
        /// disables every effect filter. resize_input and the slide blends are left as they were.
        /// </summary>
        public void DetachFilters(IFilterConfig filterConfig)
        {
            filterConfig.Enable("resize_output", true);
            filterConfig.SetParam("resize_output", "aspect_width", "0.0");
            filterConfig.SetParam("resize_output", "aspect_height", "0.0");

            filterConfig.Enable("null_filter", true);
            filterConfig.SetParam("null_filter", "rotate_angle", rotateAngle.ToString(CultureInfo.InvariantCulture));
            filterConfig.Enable("deinterlace", false);
            filterConfig.Enable(CLEAN_FILTER_NAME, false);
            filterConfig.Enable("clahe_filter", false);
            filterConfig.Enable("light_color", false);
            filterConfig.Enable("sharpen", false);
            filterConfig.Enable("duotone_effect", false);
            filterConfig.Enable("noise_effect", false);
            filterConfig.Enable("glow_effect", false);
            filterConfig.Enable("vintage_effect", false);
        }


        private string RectangleToString(Rectangle rect)
        {
            // The output order is Top, Left, Bottom, Right. Rectangle(10,20,30,40) gives "[ 20 10
            // 60 40 ]".
            return string.Format("[ {0} {1} {2} {3} ]", rect.Top, rect.Left, rect.Bottom, rect.Right);
        }
        
        /// <summary>
        /// The filter names used here must match the section names written by CreatePChain.
        /// Parameters are set even for disabled filters, and every number is formatted with
        /// InvariantCulture so the decimal separator is always '.'.
        /// </summary>
        public void SetupFilters(IFilterConfig filterConfig, bool useGPU)
        {
            filterConfig.Enable("resize_input", true);
            filterConfig.Enable("resize_output", true);
            filterConfig.SetParam("resize_output", "use_gpu", useGPU ? "true" : "false");

            filterConfig.Enable("deinterlace", deinterlacing);
            filterConfig.SetParam("deinterlace", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("deinterlace", "fast", "false");

            // The factor is fixed at 1. It is sent as sr_factor and also scales the sharpen sigma.
            int srFactor = 1;
                    
            // The clean filter also runs when only stabilization is on. In that case num_matching
            // is 1, preprocessing is off, and do_stabilization is set further down.
            filterConfig.Enable(CLEAN_FILTER_NAME, clean || stabilization);
            filterConfig.SetParam(CLEAN_FILTER_NAME, "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam(CLEAN_FILTER_NAME, "sr_factor", srFactor.ToString(CultureInfo.InvariantCulture));
            if (clean)
            {
                filterConfig.SetParam(CLEAN_FILTER_NAME, "num_matching", cleanMatchingFrames.ToString(CultureInfo.InvariantCulture));
                filterConfig.SetParam(CLEAN_FILTER_NAME, "do_preprocessing", "true");
            }
            else
            {
                filterConfig.SetParam(CLEAN_FILTER_NAME, "num_matching", "1");
                filterConfig.SetParam(CLEAN_FILTER_NAME, "do_preprocessing", "false");
            }
            filterConfig.SetParam(CLEAN_FILTER_NAME, "model", "TRZ");
            filterConfig.Enable("null_filter", true);
            filterConfig.SetParam("null_filter", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("null_filter", "rotate_angle", rotateAngle.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("null_filter", "align", "8"); 

            filterConfig.Enable("sharpen", sharpen);
            filterConfig.SetParam("sharpen", "use_gpu", useGPU ? "true" : "false");

            // For example, sharpenLevel 25 gives alpha 3.0.
            double sharpenAmount = (12.0 * sharpenLevel / 100);
            filterConfig.SetParam("sharpen", "alpha", sharpenAmount.ToString(CultureInfo.InvariantCulture));
            
            double sharpenSigma = srFactor * sharpenFocus / 2.0;
            filterConfig.SetParam("sharpen", "gauss_sigma", sharpenSigma.ToString(CultureInfo.InvariantCulture));
            // One light_color filter serves both color and contrast. Its contrast parameters are
            // set further down, after the effect filters.
            filterConfig.Enable("light_color", color || contrast);
            filterConfig.SetParam("light_color", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("light_color", "gamma", "1.0");
            filterConfig.SetParam("light_color", "auto_color", colorAuto ? "true" : "false");
            // When color is off, neutral values are sent: temp 0.147 and saturation 1.0.
            double temp = color ? (((double)colorTemperature)/1000.0) + 0.097 : 0.147;
            filterConfig.SetParam("light_color", "color_temp", temp.ToString(CultureInfo.InvariantCulture));
            double colorSat = color ? ((double)colorSaturation) / 50.0 : 1.0;
            filterConfig.SetParam("light_color", "saturation", colorSat.ToString(CultureInfo.InvariantCulture));

            filterConfig.Enable("duotone_effect", colorize);
            filterConfig.SetParam("duotone_effect", "use_gpu", useGPU ? "true" : "false");
            // Only RGB is sent, and alpha is dropped. The sepia preset gives "(112, 66, 20)".
            string tintColorString = "(" + tintColor.R + ", " + tintColor.G + ", "  + tintColor.B + ")";
            filterConfig.SetParam("duotone_effect", "color", tintColorString);
            filterConfig.SetParam("duotone_effect", "blend_factor", colorPreservation.ToString(CultureInfo.InvariantCulture));
            
            filterConfig.Enable("noise_effect", noise);
            filterConfig.SetParam("noise_effect", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("noise_effect", "intensity", noiseIntensity.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("noise_effect", "grain_size", noiseGrainSize.ToString(CultureInfo.InvariantCulture));
            
            filterConfig.Enable("glow_effect", glow);
            filterConfig.SetParam("glow_effect", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("glow_effect", "thresh", glowThresh.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("glow_effect", "sigma", glowSigma.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("glow_effect", "intensity", glowIntensity.ToString(CultureInfo.InvariantCulture));

            filterConfig.Enable("vintage_effect", vintage);
            filterConfig.SetParam("vintage_effect", "use_gpu", useGPU ? "true" : "false");
            // The resource path is built from the executable's folder, not from the current
            // working directory.
            string path = Application.StartupPath + "\\Resources\\vintage";
            filterConfig.SetParam("vintage_effect", "folder", path);

            filterConfig.SetParam("light_color", "auto_contrast", contrastAuto ? "true" : "false");
            filterConfig.SetParam("light_color", "minbin", contrastShadows.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("light_color", "maxbin", contrastHighlights.ToString(CultureInfo.InvariantCulture));

            filterConfig.Enable("clahe_filter", contrastFillLight > 0);
            filterConfig.SetParam("clahe_filter", "use_gpu", useGPU ? "true" : "false");
            // For example, contrastFillLight 60 gives a limit of 0.2.
            double limit = contrastFillLight / 300.0;
            filterConfig.SetParam("clahe_filter", "hist_equ_limit", limit.ToString(CultureInfo.InvariantCulture));
            filterConfig.SetParam("clahe_filter", "num_of_blocks", "3");

            filterConfig.SetParam(CLEAN_FILTER_NAME, "do_stabilization", stabilization ? "true" : "false");
            // For example, stabilizationZoom 1.25 gives a zoom_factor of 0.8.
            double zoomFactor = (1.0 / stabilizationZoom);
            filterConfig.SetParam(CLEAN_FILTER_NAME, "zoom_factor", zoomFactor.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Rounds X, Y, Width and Height down to multiples of 4 by clearing their two low bits.
        /// (5,7,13,10) becomes (4,4,12,8), and a negative -5 becomes -8.
        /// </summary>
        private Rectangle NormalizeDims(Rectangle borderRect)
        {
            Rectangle output = new Rectangle(borderRect.Location, borderRect.Size);
            // An empty rectangle is reset to the origin, whatever location it had.
            if (output.Width == 0 && output.Height == 0)
            {
                output.X = 0;
                output.Y = 0;
            }

            output.X &= ~3;
            output.Y &= ~3;
            output.Width &= ~3;
            output.Height &= ~3;
            return output;
        }

        internal bool NeedResize(FixConfig fixConfig)
        {
            // Only a change in rotation counts here. For example, 0 against 90 returns true.
            return (rotateAngle != fixConfig.rotateAngle);
        }

        /// <summary>
        /// Remembers the rotation and slide settings, replaces target with a copy of template or
        /// with fresh defaults, then puts the remembered values back. target is passed by ref
        /// because it is replaced with a new object.
        /// </summary>
        public static void AutoEnhance(bool enabled, ref FixConfig target, FixConfig template)
        {
            int rot = target.rotateAngle;
            bool inSlide = target.slideBlendIn;
            var inConf = target.slideBlendInConfig;
            bool outSlide = target.slideBlendOut;
            var outConf = target.slideBlendOutConfig;

            if (enabled)
            {
                // This changes the caller's template as well as the copy.
                template.autoEnhance = true;
                target = (FixConfig)template.Copy();
            }
            else
            {
                target = new FixConfig();
            }

            target.rotateAngle = rot;
            target.slideBlendIn = inSlide;
            target.slideBlendInConfig = inConf;
            target.slideBlendOut = outSlide;
            target.slideBlendOutConfig = outConf;
        }

        public static void CreatePChain(string path, bool compareMode, bool correctFps)
        {
            // ConfigWriter deletes any existing file first, so the chain is always rebuilt from
            // scratch.
            ConfigWriter writer = new ConfigWriter(path);
            // The filters are written as keys f0 to f13 in this order, with f14 added in compare
            // mode. The names in parentheses are the sections that SetupFilters and
            // SetupBlendEffects address.
            writer.AddFilter("ResizeFilter( resize_input )");
            writer.AddFilter("DeinterlaceFilter(deinterlace)");
            writer.AddFilter("CleanFilter(clean)");
            writer.AddFilter("SharpenFilter( sharpen )");
            writer.AddFilter("ClaheFilter( clahe_filter )");
            writer.AddFilter("HistAdjFilter( light_color )");
            writer.AddFilter("DuotoneEffect( duotone_effect )");
            writer.AddFilter("NoiseEffect( noise_effect )");
            writer.AddFilter("GlowEffect( glow_effect )");
            writer.AddFilter("VintageEffect( vintage_effect )");
            writer.AddFilter("NullFilter( null_filter )");
            writer.AddFilter("ResizeFilter( resize_output )");
            writer.AddFilter("SlideBlendFilter( slide_blend_in )");
            // The fade direction is written straight into the file, because SetupBlendEffects
            // never sets fade_type.
            writer.WriteString("slide_blend_in", "fade_type", "fade_in");
            writer.AddFilter("SlideBlendFilter( slide_blend_out )");
            writer.WriteString("slide_blend_out", "fade_type", "fade_out");

            if (compareMode)
            {
                writer.AddFilter("MergeFilter( merge_filter )");
                // merge_filter is enabled in the file itself, since no setup method here touches
                // it.
                writer.WriteString("merge_filter", "enabled", "true");
            }
        }

        internal static bool AllowImport(int height)
        {
            // The height is ignored, so this always returns true.
            return true;
        }

        internal static bool AllowEnhance(int height)
        {
            return true;
        }

        internal static bool Allow2xSR(int height)
        {
            // For example, 576 returns true and 720 returns false.
            return height <= 576;
        }

        /// <summary>
        /// Each slide is enabled only when its flag is set, and only then are its parameters
        /// written. The slide images are passed as .bmp copies made by CreateBmpCopy.
        /// </summary>
        internal void SetupBlendEffects(IFilterConfig filterConfig, double selectionStart, double selectionEnd, string slideInLocation, string slideOutLocation)
        {
            filterConfig.Enable("slide_blend_in", slideBlendIn);
            if(slideBlendIn)
            {
                string modifiedSlideInLocation = CreateBmpCopy(slideInLocation);
                filterConfig.SetParam("slide_blend_in", "slide_path", modifiedSlideInLocation);
                filterConfig.SetParam("slide_blend_in", "slide_path_modified", "true");
                filterConfig.SetParam("slide_blend_in", "slide_cue", selectionStart.ToString(CultureInfo.InvariantCulture));
                filterConfig.SetParam("slide_blend_in", "slide_duration", slideBlendInConfig.SlideDuration.ToString(CultureInfo.InvariantCulture));
            }
            filterConfig.Enable("slide_blend_out", slideBlendOut);
            if (slideBlendOut)
            {
                string modifiedSlideOutLocation = CreateBmpCopy(slideOutLocation);
                // For example, selectionEnd 60, a 5-second out slide and a FadeDuration of 1 give
                // a cue of 54. The FadeDuration comes from slideBlendInConfig.
                double slideCue = selectionEnd - slideBlendOutConfig.SlideDuration - slideBlendInConfig.FadeDuration;
                filterConfig.SetParam("slide_blend_out", "slide_path", modifiedSlideOutLocation);
                filterConfig.SetParam("slide_blend_out", "slide_path_modified", "true");
                filterConfig.SetParam("slide_blend_out", "slide_cue", slideCue.ToString(CultureInfo.InvariantCulture));
                filterConfig.SetParam("slide_blend_out", "slide_duration", slideBlendOutConfig.SlideDuration.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Appends ".bmp" to the source path and overwrites any file already there. Any copy
        /// exception is swallowed, so the destination path is returned even if no copy was made.
        /// </summary>
        private string CreateBmpCopy(string src)
        {
            string dest = src + ".bmp";
            try
            {
                File.Copy(src, dest, true);
            }
            catch (Exception)
            {
            }
            return dest;
        }
    }
}
