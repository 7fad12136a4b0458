/*
 * Lists a default value for each FixConfig setting, and every one that FixConfig also declares
 * equals its field initializer. Constants are copied into the code that uses them, so changing one
 * takes effect only once that code is rebuilt.
 */
using DraneNia.Processing;
using System.Drawing;
using System.Xml.Serialization;

namespace DrareLio
{
    public static class FixConfigDefaults
    {
        public const bool autoEnhance = false;
        public const bool clean = false;
        public const int cleanMatchingFrames = 0;
        public const int cleanFusionLevel = 35;
        public const bool clean2xSuperRes = false;
        public const bool sharpen = false;
        public const double sharpenFocus = 1.0;
        public const int sharpenLevel = 0;
        public const bool contrast = false;
        public const int contrastFillLight = 0;
        public const bool contrastAuto = false;
        public const int contrastHighlights = 255;
        public const int contrastShadows = 0;
        public const bool color = false;
        public const bool colorAuto = false;
        /// <summary>
        /// SetupFilters turns a temperature of 50 into 50/1000 + 0.097 = 0.147 and a saturation of
        /// 50 into 50/50 = 1.0. These are the same values it sends when color is off.
        /// </summary>
        public const int colorTemperature = 50;
        public const int colorSaturation = 50;
        public const bool stabilization = false;
        public const int stabilizationSmoothness = 0;
        public const double stabilizationZoom = 1.0;
        /// <summary>
        /// FixConfig has no field for this value.
        /// </summary>
        public const int stabilizationBorderCrop = 0;
        public const bool smoothFlow = false;
        public const int smoothFlowFactor = 1;
        public const bool deinterlacing = false;
        public const int rotateAngle = 0;
        public const bool colorize = false;
        public const double colorPreservation = 1.0;
        public const bool noise = false;
        public const double noiseIntensity = 0.0;
        public const double noiseGrainSize = 1.0;

        public const bool glow = false;
        public const double glowIntensity = 0.0;
        public const double glowSigma = 1.7;
        public const double glowThresh = 0.5;

        public const bool vintage = false;

        public const bool aspectRatio = false;
        public const FixConfig.AspectRatios aspectRatioValue = FixConfig.AspectRatios.Default;

        /// <summary>
        /// Not const, since Color can't be a constant. FixConfig's tint fields read it each time an
        /// object is constructed, so reassigning it changes the tint of objects created afterwards.
        /// </summary>
        public static Color tintColor = Color.FromArgb(127, 127, 127);
    }
}
