/*
 * Holds the starting value of every video-fix setting, each effect flag false and each numeric
 * parameter at a fixed starting value, so settings built from these match a clip with no fixes
 * turned on. Members are compile-time constants apart from the tint colour.
 */
using System.Drawing;

namespace VReveal
{
    public static class FixConfigDefaults
    {
        /// <summary>
        /// Every bool switch in this class is false, so applying these defaults switches each
        /// effect off.
        /// </summary>
        public const bool autoEnhance = false;
        public const bool clean = false;
        public const int cleanMatchingFrames = 0;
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
        public const int colorTemperature = 50;
        public const int colorSaturation = 50;
        public const bool stabilization = false;
        public const int stabilizationSmoothness = 0;
        public const double stabilizationZoom = 1.0;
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
        public const double glowSigma = 1.70;
        public const double glowThresh = 0.5;
        public const bool vintage = false;
        public const bool aspectRatio = false;
        /// <summary>
        /// Kept as a static field rather than a const because Color is a struct, and C# allows
        /// const only for built-in types. Because the field is mutable, any assignment changes the
        /// default for later readers. FromArgb with three arguments gives an opaque mid-grey.
        /// </summary>
        public static Color tintColor = Color.FromArgb(127, 127, 127);
        public const FixConfig.AspectRatios aspectRatioValue = FixConfig.AspectRatios.Default;
    }
}
