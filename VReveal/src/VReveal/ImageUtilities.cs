/*
 * Holds the size limits used when preparing working images, plus a routine that rotates an image
 * onto a new bitmap just large enough to hold the whole rotated result.
 */
using System;
using System.Drawing;
using Dictionary = System.Collections.Generic.Dictionary<string, double>;

namespace VReveal
{
	internal sealed class ImageUtilities
	{
        #region "Constants"                 
        /// <summary>
        /// Cap applied to both width and height of the working copy when a selection is shown.
        /// </summary>
        public const Int32 MAX_VIEW_WIDTH = 1920;
        /// <summary>
        /// Cap on total pixels, 16,777,216, for the working copy when no selection is shown.
        /// </summary>
        public const Int32 MAX_SAVE_WIDTH_X_HEIGHT = 4096 * 4096;
        #endregion

        #region "Rotate image"
        /// <summary>
        /// Rotates by angle degrees onto a new bitmap, leaving the corners outside the rotated
        /// image empty; returns null for a null image. The output is the bounding box |cos|·W +
        /// |sin|·H by |sin|·W + |cos|·H, rounded up. The temporary variables swap roles between
        /// quadrants so the corner points below can be written from them.
        /// </summary>
        public static Bitmap RotateImage(Image image, Single angle)
        {
            if (image == null)
                return null;

            double dOrgWidth = image.Width; 
            double dOrgHeight = image.Height; 

            double dAngleRadian = angle * Math.PI/180; 
            double dAngleRadian2 = dAngleRadian; 

            // Negative angles are shifted up by whole turns so the quadrant tests below see a
            // value of 0 or more; -30° becomes 330°.
            while (dAngleRadian2 < 0)
                dAngleRadian2 += 2*Math.PI;

            double dWidth, dHeight, dTempWidth, dTempHeight; 
            if (((dAngleRadian2 >= 0) && (dAngleRadian2 < Math.PI/2 )) || ((dAngleRadian2 >= Math.PI) && (dAngleRadian2 < Math.PI*3/2)))
            {
                double cosAngle = Math.Abs(Math.Cos(dAngleRadian2)); 
                double sinAngle = Math.Abs(Math.Sin(dAngleRadian2));                                 
 
                dWidth = cosAngle * dOrgWidth; 
                dHeight = sinAngle * dOrgWidth; 

                dTempWidth = cosAngle * dOrgHeight; 
                dTempHeight = sinAngle * dOrgHeight; 
            }
            else
            {
                double cosAngle = Math.Abs(Math.Cos(dAngleRadian2)); 
                double sinAngle = Math.Abs(Math.Sin(dAngleRadian2)); 

                dWidth = sinAngle * dOrgHeight; 
                dHeight = cosAngle * dOrgHeight; 
 
                dTempWidth = sinAngle * dOrgWidth; 
                dTempHeight = cosAngle * dOrgWidth; 
            } 

            // Example: a 100x50 image at 30° has cos 0.866 and sin 0.5, giving dWidth 86.6,
            // dHeight 50, dTempWidth 43.3 and dTempHeight 25, so the bitmap is 112x94.
            int intWidth = (int)Math.Ceiling(dWidth + dTempHeight); 
            int intHeight = (int)Math.Ceiling(dTempWidth + dHeight); 

            Bitmap dstBmp = new Bitmap(intWidth, intHeight);
            using (Graphics g = Graphics.FromImage(dstBmp))
            {
                Point [] points;
                // DrawImage with three points maps the source's upper-left, upper-right and
                // lower-left corners onto them, forming the rotated parallelogram. For the 30°
                // example these are (25, 0), (112, 50) and (0, 43).
                if(dAngleRadian2 >= 0 && dAngleRadian2 < Math.PI / 2)
                {
                    points = new Point[3];                                        
                    points[0] = new Point( (int)dTempHeight, 0);
                    points[1] = new Point( intWidth, (int)dHeight );
                    points[2] = new Point( 0, (int)dTempWidth );
                }
                else if(dAngleRadian2 >= Math.PI/2 && dAngleRadian2 < Math.PI)
                {
                    points = new Point[3];
                    points[0] = new Point( intWidth, (int)dHeight );
                    points[1] = new Point( (int)dWidth, intHeight);
                    points[2] = new Point( (int)dTempHeight, 0);
                }
                else if(dAngleRadian2 >= Math.PI && dAngleRadian2 < Math.PI * 3/2)
                {
                    points = new Point[3];
                    points[0] = new Point( (int)dWidth, intHeight );
                    points[1] = new Point( 0, (int)dTempWidth ); 
                    points[2] = new Point( intWidth, (int)dHeight );
                }
                else
                {                       
                    points = new Point[3];

                    points[0] = new Point( 0, (int)dTempWidth );
                    points[1] = new Point( (int)dTempHeight, 0 );
                    points[2] = new Point( (int)dWidth, intHeight);
                }
                g.DrawImage(image, points);                
            }            
            return dstBmp; 
        }
        #endregion
    }
}
