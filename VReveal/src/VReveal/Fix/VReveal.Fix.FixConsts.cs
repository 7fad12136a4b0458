using System.Drawing;
namespace VReveal.Fix
{
    /// <summary>
    /// Each method returns the default for one correction; the flag says whether that correction is
    /// switched on, and the off value is the setting that leaves the picture unchanged.
    /// </summary>
    class FixConsts
    {
        public static int cleanMatchingFrames(bool on)
        {
            //From 0 to 9; 0 is the lowest quality and 9 is the highest quality
            if (!on)
            {
                return 0;
            }
            return 5;
        }

        /// <summary>
        /// Both branches return 1, so the switch has no effect on this setting; sharpening strength
        /// is carried by sharpenLevel instead.
        /// </summary>
        public static double sharpenFocus(bool on)
        {
            if(on)
            {
                //Sharpen focus on image
                return(1);
            }
            else
            {
                //Do not sharpen focus on image
                return(1);
            }
        }

        public static int sharpenLevel(bool on)
        {
            if (!on)
            {
                //Do not sharpen the image
                return 0;
            }
            else
            {
                //From 0 to 100
                return 50;
            }
        }

        public static int contrastFillLight(bool on)
        {
            if (!on)
            {
                //Do not change fill light
                return 0;
            }
            else
            {
                //From 0 to infinity
                return 50;
            }
        }

        /// <summary>
        /// Both branches return 255, the top of the range, so this default leaves highlights
        /// untouched either way.
        /// </summary>
        public static int contrastHighlights(bool on)
        {
            if (!on)
            {
                //Do not adjust highlights
                return 255;
            }
            else
            {
                //From 0 to 255
                return 255;
            }
        }

        /// <summary>
        /// Both branches return 0, the bottom of the range, so shadows are left untouched either
        /// way.
        /// </summary>
        public static int contrastShadows(bool on)
        {
            if (!on)
            {
                //Do not adjust shadows
                return 0;
            }
            else
            {
                //From 0 to 255
                return 0;
            }
        }

        /// <summary>
        /// Both branches return 50, the middle of the 0 to 100 scale between blue and yellow, so
        /// neither colour is favoured.
        /// </summary>
        public static int colorTemperature(bool on)
        {
            if (!on)
            {
                //Do not adjust color temperature
                return 50;
            }
            else
            {
                //From 0 (blue) to 100 (yellow)
                return 50;
            }
        }

        public static int stabilizationSmoothness(bool on)
        {
            if (!on)
            {
                //No image stabilization
                return 0;
            }
            else
            {
                //From 0 to 60, where 0 is no smoothing and 60 is strong smoothing
                return 20;
            }
        }

        /// <summary>
        /// A zoom above 1 crops in so the borders left empty by stabilisation fall outside the
        /// frame; 1.1 enlarges by ten percent.
        /// </summary>
        public static double stabilizationZoom(bool on)
        {
            if (!on)
            {
                //No zoom applied to mask the empty borders
                return 1;
            }
            else
            {
                //From 1 to infinity, where 1 is no zoom 
                return 1.1;
            }
        }

        /// <summary>
        /// The flag works the other way round here: on returns 0.0 and off returns 1.0.
        /// </summary>
        public static double colorPreservation(bool on)
        {
            if (on)
            {
                //Preserve color
                return 0.0;
            }
            else
            {
                //Mix color and black and white
                return 1.0;
            }
        }

        /// <summary>
        /// The flag picks between two tint colours, not on and off; false means black and white.
        /// </summary>
        public static System.Drawing.Color tintColor(bool onSepia)
        {
            if (!onSepia)
            {
                return FixConfig.tintColorBlackAndWhite;
            }
            else
            {
                return FixConfig.tintColorSepia;
            }
        }

        public static double noiseIntensity(bool on)
        {
            if(!on)
            {
                //No noise added to video
                return 0.0;
            }
            else
            {
                return 5.0;
            }
        }

        /// <summary>
        /// Grain size is the same whichever way the flag is set, so only noiseIntensity turns grain
        /// off.
        /// </summary>
        public static double noiseGrainSize(bool on)
        {
            if (on)
            {
                return 1.0;
            }
            else
            {
                return 1.0;
            }
        }

        public static double glowIntensity(bool on)
        {
            if (!on)
            {
                //No effect
                return 0.0;
            }
            else
            {
                return 0.5;
            }
        }

        /// <summary>
        /// Sigma and threshold stay fixed whichever way the flag is set; glowIntensity alone
        /// switches the glow.
        /// </summary>
        public static double glowSigma(bool on)
        {
            if (!on)
            {
                return 5.0;
            }
            else
            {
                return 5.0;
            }
        }

        public static double glowThresh(bool on)
        {
            if (!on)
            {
                return 0.5;
            }
            else
            {
                return 0.5;
            }
        }
    }
}
