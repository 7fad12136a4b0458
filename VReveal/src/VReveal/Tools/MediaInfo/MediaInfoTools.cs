/*
 * Reads a video file's metadata through MediaInfoX and turns its Rotation entry into an integer
 * angle. GetMediaInfoRotationParameter asks GetMediaInfoParameter for the value, which builds a
 * new MediaInfoX on every call and returns an empty string when the key is missing, so a missing
 * or empty value gives 0.
 */
using System;
using Welsano.mediax;

namespace VReveal.Tools.MediaInfo
{
    class MediaInfoTools
    {
        public static int GetMediaInfoRotationParameter(String filename)
        {
            String rotation = GetMediaInfoParameter(filename, "Rotation");

            if (rotation == "")
            {
                return 0;
            }

            //trim degree character from the end of the rotation string
            if (rotation.Length > 0)
            {
                var end = rotation.Length;
                // For example "90°" becomes "90" and the method returns 360 - 90 = 270; text that
                // still fails to parse falls through to the final return of 0.
                rotation = rotation.Substring(0, (end - 1));

                int rot;
                if (Int32.TryParse(rotation, out rot))
                {
                    return 360 - rot;
                }
            }

            return 0;
        }
        public static String GetMediaInfoParameter(String videoFile, String parameterName)
        {
            var mediaInfox = new MediaInfoX();
            mediaInfox.CreateInfo(videoFile);

            String retVal;
            if (mediaInfox.VideoInfoX.TryGetValue(parameterName, out retVal))
            {
                return retVal;
            }

            return "";
        }
    }
}
