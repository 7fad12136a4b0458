using System;
using DraneNia.Processing;

namespace DrareLio
{
    [Serializable]
    public class FixConfig : IBackendConfig
    {
        public enum AspectRatios
        {
            Default,  // keep the original aspect ratio
            Aspect4to3,
            Aspect3to2,
            Aspect16to9
        };

        public bool autoEnhance = false;

        // Clean
        public bool clean = false;
        public int cleanMatchingFrames = 0;
        public int cleanFusionLevel = 35;
        public bool clean2xSuperRes = false;

        // Sharpen
        public bool sharpen = false;
        public double sharpenFocus = 1.0;
        public int sharpenLevel = 0;

        // Contrast
        public bool contrast = false;
        public int contrastFillLight = 0;
        public bool contrastAuto = false;
        public int contrastHighlights = 255;
        public int contrastShadows = 0;

        // Color
        public bool color = false;
        public bool colorAuto = false;
        public int colorTemperature = 50;
        public int colorSaturation = 50;

        // Stabilization
        public bool stabilization = false;
        public int stabilizationSmoothness = 0;
        public double stabilizationZoom = 1.0;

        // Slow motion
        public bool smoothFlow = false;
        public int smoothFlowFactor = 1;

        // de-interlacing
        public bool deinterlacing = false;
        public int rotateAngle = 0;

        // Colorize
        public bool colorize = false;
        public double colorPreservation = 1.0;

        // Tint color is stored as separate components for XML serialization
        public byte tintColor_A = FixConfigDefaults.tintColor.A;
        public byte tintColor_R = FixConfigDefaults.tintColor.R;
        public byte tintColor_G = FixConfigDefaults.tintColor.G;
        public byte tintColor_B = FixConfigDefaults.tintColor.B;

        // Noise Insertion Filter
        public bool noise = false;
        public double noiseIntensity = 0.0;
        public double noiseGrainSize = 1.0;

        // Glow Effect
        public bool glow = false;
        public double glowIntensity = 0.0;
        public double glowSigma = 1.7;
        public double glowThresh = 0.5;

        // Vintage Effect
        public bool vintage = false;

        // Aspect Ratio
        public bool aspectRatio = false;
        public AspectRatios aspectRatioValue = AspectRatios.Default;

        // Rotated input dimensions
        public System.Drawing.Size inputResize = new System.Drawing.Size();

        // cropRectangle
        public System.Drawing.Rectangle cropRectangle = new System.Drawing.Rectangle();

        // Copies as clone
        public IBackendConfig Copy()
        {
            return (FixConfig)base.MemberwiseClone();
        }

        public static string GetAspectRatioLabel(AspectRatios aspect)
        {
            string label = Localization.useString("strLocNoChangeInAspectRatio");
            switch (aspect)
            {
                case AspectRatios.Aspect4to3:
                    label = "4:3";
                    break;
                case AspectRatios.Aspect3to2:
                    label = "3:2";
                    break;
                case AspectRatios.Aspect16to9:
                    label = "16:9";
                    break;
                default:
                    label = Localization.useString("strLocNoChangeInAspectRatio");
                    break;
            }
            return label;
        }

        // Quick properties
        public bool HasRegFilters
        {
            get
            {
                return clean || vintage;
            }
        }

        public bool HasFilters
        {
            get
            {
                return HasFiltersExcludingRotate || (rotateAngle != 0);
            }
        }

        public bool HasFiltersExcludingRotate
        {
            get
            {
                return clean || sharpen || contrast || color || stabilization ||
                    clean2xSuperRes || smoothFlow || deinterlacing || colorize ||
                    noise || glow || vintage || aspectRatio;
            }
        }

        // IO
        public void Save(string fileName)
        {                 
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(FixConfig));
            System.IO.StreamWriter writer = new System.IO.StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        public bool Equal(FixConfig fixConfig)
        {
            return this.autoEnhance == fixConfig.autoEnhance
                && this.clean == fixConfig.clean 
                && this.cleanMatchingFrames == fixConfig.cleanMatchingFrames
                && this.cleanFusionLevel == fixConfig.cleanFusionLevel
                && this.clean2xSuperRes == fixConfig.clean2xSuperRes
                && this.sharpen == fixConfig.sharpen
                && this.sharpenFocus == fixConfig.sharpenFocus
                && this.sharpenLevel == fixConfig.sharpenLevel
                && this.contrast == fixConfig.contrast
                && this.contrastFillLight == fixConfig.contrastFillLight
                && this.contrastAuto == fixConfig.contrastAuto
                && this.contrastHighlights == fixConfig.contrastHighlights
                && this.contrastShadows == fixConfig.contrastShadows
                && this.color == fixConfig.color
                && this.colorAuto == fixConfig.colorAuto
                && this.colorTemperature == fixConfig.colorTemperature
                && this.colorSaturation == fixConfig.colorSaturation
                && this.stabilization == fixConfig.stabilization
                && this.stabilizationSmoothness == fixConfig.stabilizationSmoothness
                && this.stabilizationZoom == fixConfig.stabilizationZoom
                && this.smoothFlow == fixConfig.smoothFlow
                && this.smoothFlowFactor == fixConfig.smoothFlowFactor 
                && this.deinterlacing == fixConfig.deinterlacing 
                && this.rotateAngle == fixConfig.rotateAngle 
                && this.inputResize == fixConfig.inputResize
                && this.cropRectangle == fixConfig.cropRectangle 
                && this.colorize == fixConfig.colorize
                && this.colorPreservation == fixConfig.colorPreservation
                && this.tintColor == fixConfig.tintColor 
                && this.noise == fixConfig.noise 
                && this.noiseIntensity == fixConfig.noiseIntensity 
                && this.noiseGrainSize == fixConfig.noiseGrainSize
                && this.glow == fixConfig.glow 
                && this.glowIntensity == fixConfig.glowIntensity 
                && this.glowSigma == fixConfig.glowSigma
                && this.glowThresh == fixConfig.glowThresh
                && this.vintage == fixConfig.vintage
                && this.aspectRatio == fixConfig.aspectRatio
                && this.aspectRatioValue == fixConfig.aspectRatioValue;
        }

        public static FixConfig Load(string fileName)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(FixConfig));
            System.IO.StreamReader reader = new System.IO.StreamReader(fileName);
            FixConfig retValue = (FixConfig)serializer.Deserialize(reader);
            reader.Close();
            return retValue;
        }

        public static FixConfig CreateDefaultOneClickFixConfig()
        {
            FixConfig fixConfig = new FixConfig();
            fixConfig.stabilization = true;
            fixConfig.contrast = true;
            fixConfig.contrastAuto = true; 
            fixConfig.sharpen = true;
            fixConfig.color = true; 
            fixConfig.colorAuto = true; 
	  
            fixConfig.clean = true;
            fixConfig.clean2xSuperRes = false;
            fixConfig.cleanMatchingFrames = 3;
            fixConfig.stabilizationSmoothness = DrareLio.Fix.FixConsts.stabilizationSmoothness(true);
            fixConfig.stabilizationZoom = DrareLio.Fix.FixConsts.stabilizationZoom(true);
            fixConfig.contrastFillLight = DrareLio.Fix.FixConsts.contrastFillLight(true);
            fixConfig.contrastHighlights = DrareLio.Fix.FixConsts.contrastHighlights(true);
            fixConfig.contrastShadows = DrareLio.Fix.FixConsts.contrastShadows(true);
            fixConfig.sharpenFocus = DrareLio.Fix.FixConsts.sharpenFocus(true);
            fixConfig.sharpenLevel = DrareLio.Fix.FixConsts.sharpenLevel(true);
            fixConfig.colorTemperature = DrareLio.Fix.FixConsts.colorTemperature(true);
            return fixConfig;
        }

        public void DetachFilters(DraneNia.Core.IFilterConfig filterConfig)
        {
            filterConfig.Enable("resize_output", true);
            filterConfig.SetParam("resize_output", "aspect_width", "0.0");
            filterConfig.SetParam("resize_output", "aspect_height", "0.0");

            filterConfig.Enable("null_filter", true);
            filterConfig.SetParam("null_filter", "rotate_angle", rotateAngle.ToString(System.Globalization.CultureInfo.InvariantCulture));

            filterConfig.Enable("deinterlace", false);
            filterConfig.Enable("superresolution", false);
            filterConfig.Enable("clahe_filter", false);
            filterConfig.Enable("light_color", false);
            filterConfig.Enable("sharpen", false);
            filterConfig.Enable("duotone_effect", false);
            filterConfig.Enable("noise_effect", false);
            filterConfig.Enable("glow_effect", false);
            filterConfig.Enable("vintage_effect", false);
        }

        private string RectangleToString(System.Drawing.Rectangle rect)
        {
            return string.Format("[ {0} {1} {2} {3} ]", rect.Top, rect.Left, rect.Bottom, rect.Right);
        }

        public void SetupFilters(DraneNia.Core.IFilterConfig filterConfig, bool useGPU)
        {
            filterConfig.Enable("resize_output", true);
            filterConfig.SetParam("resize_output", "use_gpu", useGPU ? "true" : "false");
            filterConfig.Enable("deinterlace", deinterlacing);
            filterConfig.SetParam("deinterlace", "use_gpu", useGPU ? "true" : "false");
            int srFactor = 1;
            if (this.clean2xSuperRes)
            {
                srFactor = 2;
            }
            filterConfig.Enable("superresolution", clean || stabilization || this.clean2xSuperRes);
            filterConfig.SetParam("superresolution", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("superresolution", "sr_factor", srFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (clean)
            {
                filterConfig.SetParam("superresolution", "num_matching", cleanMatchingFrames.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (this.clean2xSuperRes)
            {
                filterConfig.SetParam("superresolution", "num_matching", "3");
            }
            else
            {
                filterConfig.SetParam("superresolution", "num_matching", 1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            filterConfig.SetParam("superresolution", "alpha", 35.ToString());
            if (this.cleanMatchingFrames < 5)
            {
                filterConfig.SetParam("superresolution", "quality", "Low");
            }
            else
            {
                filterConfig.SetParam("superresolution", "quality", "Medium");
            }
            filterConfig.SetParam("superresolution", "model", "TRZ");

            filterConfig.Enable("null_filter", rotateAngle != 0);
            filterConfig.SetParam("null_filter", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("null_filter", "rotate_angle", rotateAngle.ToString(System.Globalization.CultureInfo.InvariantCulture));

            filterConfig.Enable("sharpen", sharpen);
            filterConfig.SetParam("sharpen", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("sharpen", "alpha", (12 * this.sharpenLevel / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
            double gaussSigma = srFactor * sharpenFocus / 2.0;
            filterConfig.SetParam("sharpen", "gauss_sigma", gaussSigma.ToString(System.Globalization.CultureInfo.InvariantCulture));

            filterConfig.Enable("light_color", color || contrast);
            filterConfig.SetParam("light_color", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("light_color", "gamma", "1.0");
            filterConfig.SetParam("light_color", "auto_color", colorAuto ? "true" : "false");
            double colorTemp = color ? (colorTemperature / 1000.0 + 0.097) : 0.147;
            filterConfig.SetParam("light_color", "color_temp", colorTemp.ToString(System.Globalization.CultureInfo.InvariantCulture));
            double saturation = color ? (colorSaturation / 50.0) : 1.0;
            filterConfig.SetParam("light_color", "saturation", saturation.ToString(System.Globalization.CultureInfo.InvariantCulture));

            filterConfig.Enable("duotone_effect", colorize);
            filterConfig.SetParam("duotone_effect", "use_gpu", useGPU ? "true" : "false");
            string tintColorString = "(" + tintColor.R + ", " + tintColor.G + ", " + tintColor.B + ")";
            filterConfig.SetParam("duotone_effect", "color", tintColorString);
            filterConfig.SetParam("duotone_effect", "blend_factor", colorPreservation.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Noise
            filterConfig.Enable("noise_effect", noise);
            filterConfig.SetParam("noise_effect", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("noise_effect", "intensity", noiseIntensity.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.SetParam("noise_effect", "grain_size", noiseGrainSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Glow
            filterConfig.Enable("glow_effect", glow);
            filterConfig.SetParam("glow_effect", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("glow_effect", "thresh", glowThresh.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.SetParam("glow_effect", "sigma", glowSigma.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.SetParam("glow_effect", "intensity", glowIntensity.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Vintage
            filterConfig.Enable("vintage_effect", vintage);
            filterConfig.SetParam("vintage_effect", "use_gpu", useGPU ? "true" : "false");
            filterConfig.SetParam("vintage_effect", "folder", System.Windows.Forms.Application.StartupPath + @"\Resources\vintage");

            filterConfig.SetParam("light_color", "auto_contrast", this.contrastAuto ? "true" : "false");
            filterConfig.SetParam("light_color", "minbin", this.contrastShadows.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.SetParam("light_color", "maxbin", this.contrastHighlights.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.Enable("clahe_filter", this.contrastFillLight > 0);
            filterConfig.SetParam("clahe_filter", "use_gpu", useGPU ? "true" : "false");
            double histEquLimit = this.contrastFillLight / 300.0;
            filterConfig.SetParam("clahe_filter", "hist_equ_limit", histEquLimit.ToString(System.Globalization.CultureInfo.InvariantCulture));
            filterConfig.SetParam("clahe_filter", "num_of_blocks", 3.ToString(System.Globalization.CultureInfo.InvariantCulture));

            filterConfig.SetParam("superresolution", "do_stabilization", this.stabilization ? "true" : "false");
            double zoomFactor = 1 / this.stabilizationZoom;
            filterConfig.SetParam("superresolution", "zoom_factor", zoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color tintColor
        {
            get
            {
                return System.Drawing.Color.FromArgb((int)(tintColor_A), (int)(tintColor_R), (int)(tintColor_G), (int)(tintColor_B));
            }
            set
            {
                this.tintColor_A = value.A;
                this.tintColor_R = value.R;
                this.tintColor_G = value.G;
                this.tintColor_B = value.B;
            }
        }

        private System.Drawing.Rectangle NormalizeDims(System.Drawing.Rectangle borderRect)
        {
            System.Drawing.Rectangle finalBoundary = new System.Drawing.Rectangle(borderRect.Location, borderRect.Size);
            if (finalBoundary.Width == 0 && finalBoundary.Height == 0)
            {
                finalBoundary.X = 0;
                finalBoundary.Y = 0;
            }
            // Make the boundary values to a multiple of 4
            finalBoundary.X = finalBoundary.X & ~0x03;
            finalBoundary.Y = finalBoundary.Y & ~0x03;
            finalBoundary.Width = finalBoundary.Width & ~0x03;
            finalBoundary.Height = finalBoundary.Height & ~0x03;
	        return finalBoundary;
        }

        internal bool NeedResize(FixConfig fixConfig)
        {
            return (this.rotateAngle != fixConfig.rotateAngle);
        }

        /***********************************
         *   Static Functions
         ***********************************/

        /// <summary>
        /// Update the target fix config based on whether or not we are enabling auto enhance
        /// </summary>
        public static void AutoEnhance(bool enabled, ref FixConfig target, FixConfig template)
        {
            if (enabled)
            {
                // Turn on the autoenhance
                template.autoEnhance = true;
                if (target != null)
                {
                    template.rotateAngle = target.rotateAngle;
                    template.cropRectangle = target.cropRectangle;
                }
                target = (FixConfig)template.Copy();
            }
            else
            {
                if (target != null)
                {
                    int rotateAngle = target.rotateAngle;
                    System.Drawing.Rectangle cropRectangle = target.cropRectangle;
                    target = new FixConfig();
                    target.rotateAngle = rotateAngle;
                    target.cropRectangle = cropRectangle;
                }
                else
                {
                    target = new FixConfig();
                }
            }
        }

        public static void CreatePChain(string path, bool compareMode, bool correctFps)
        {
            ConfigWriter cw = new ConfigWriter(path);

            cw.AddFilter("DeinterlaceFilter(deinterlace)");
            cw.AddFilter("SRFilter(superresolution)");
            cw.AddFilter("SharpenFilter( sharpen )");

            cw.AddFilter("ClaheFilter( clahe_filter )");
            cw.AddFilter("HistAdjFilter( light_color )");
            cw.AddFilter("DuotoneEffect( duotone_effect )");
            cw.AddFilter("NoiseEffect( noise_effect )");
            cw.AddFilter("GlowEffect( glow_effect )");
            cw.AddFilter("VintageEffect( vintage_effect )");

            cw.AddFilter("NullFilter( null_filter )");
            cw.AddFilter("ResizeFilter( resize_output )");

            if (compareMode)
            {
                cw.AddFilter("MergeFilter( merge_filter )");
                cw.WriteString("merge_filter", "enabled", "true");
            }

            //output
            if (correctFps)
            {
                cw.AddFilter("CFFilter( cf_filter )");
                cw.WriteString("cf_filter", "enabled", "true");
            }
        }

        public static System.Drawing.Size GetOutputSize(System.Drawing.Size inputSize, int outputHeight)
        {
            double inputAspectRatio = (double)inputSize.Width / (double)inputSize.Height;
            System.Drawing.Size outputSize = new System.Drawing.Size((int)(outputHeight * inputAspectRatio), outputHeight);
            // Make ceiling to next multiple of 8.
            outputSize.Width = (outputSize.Width + 7) & ~0x7;
            return outputSize;
        }

        internal static bool AllowImport(int height)
        {
            return true; // allow import always regardless of resolution
        }

        internal static bool AllowEnhance(int height)
        {
            return true;
        }

        internal static bool Allow2xSR(int height)
        {
            return height <= 576; // allow if source height is 576 or below
        }

        #region Tint Colors
        public static System.Drawing.Color tintColorSepia = System.Drawing.Color.FromArgb(112, 66, 20);   // dark sepia
        public static System.Drawing.Color tintColorBlackAndWhite = System.Drawing.Color.FromArgb(127, 127, 127);   // B&W
        #endregion
    }

}
