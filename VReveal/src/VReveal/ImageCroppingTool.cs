/*
 * Shows an image in the player with an optional resizable crop selection, previews it rotated, and
 * writes the cropped, rotated result to disk. ShowImage must run first: it loads the source,
 * shrinks a copy into _workingBitmap, records the scale in _workingAspect and saves that copy as a
 * temporary JPEG for the player. UpdateImageDisplay rotates that reduced copy for preview.
 * SaveImage instead reloads the full-size source, rotates it and maps the player's selection back
 * through _workingAspect before cutting it out. The reset methods remove the temporary files and
 * the working bitmap; they run on construction, on each ShowImage and on Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using DraneNia.Player;

namespace VReveal
{
    internal class ImageCroppingTool : IDisposable
    {
        /// <summary>
        /// Raised after the user finishes changing the crop selection, relayed from the select
        /// tool's SelectionChanged event.
        /// </summary>
        public event EventHandler CropRectangleChanged;

        string _imageFileName = "";
        /// <summary>
        /// Temporary JPEG holding the rotated preview; backslashes become the platform's separator
        /// character so the path is valid on any file system.
        /// </summary>
        string _rotatedImage = (CustomConstants.ApplicationData + "\\rotated.jpg").Replace('\\', Path.DirectorySeparatorChar);
        /// <summary>
        /// Temporary JPEG of the reduced working copy that the player renders; doSaveImage reloads
        /// _workingBitmap from it after a save.
        /// </summary>
        string _workingImageFileName = (CustomConstants.ApplicationData + "\\working.jpg").Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Output path used by the one-argument SaveImage overload; ResetAll deletes any file at
        /// this path.
        /// </summary>
        public string EditingImageFileName
        {
            get { return _editingImageFileName; }
            set { _editingImageFileName = value; }
        }

        string _editingImageFileName = "";

        DraneNia.Player.Player _player;
        SelectTool _selectTool;

        /// <summary>
        /// Reduced copy of the source image, owned by this class; null until ShowImage loads an
        /// image, and again after a reset.
        /// </summary>
        Bitmap _workingBitmap = null;
        /// <summary>
        /// Scale from source pixels to working pixels; 1 means the working copy has the source
        /// size. Selections are multiplied by it when loaded and divided by it when saving.
        /// </summary>
        float _workingAspect = 1f;

        public ImageCroppingTool(DraneNia.Player.Player player)
        {
            // Runs before any field is set from the arguments; _editingImageFileName is still
            // empty here, so only the working temp files are cleared.
            ResetAll();

            _player = player;
            _selectTool = new SelectTool(_player);
            _selectTool.ResizeHandles = true;

            // Changing fires while the user drags so the player tracks the rectangle; Changed
            // fires once the change is complete.
            _selectTool.SelectionChanged += new EventHandler(_selectTool_SelectionChanged);
            _selectTool.SelectionChanging += new EventHandler(_selectTool_SelectionChanging);               
        }
        
        private void OnCropRectangleChanged()
        {
            if (CropRectangleChanged != null)
                CropRectangleChanged(this, new EventArgs());
        }

        /// <summary>
        /// Reads a 16-byte crop file of four little-endian 32-bit ints in the order top, left,
        /// bottom, right and turns them into a rectangle in source-image pixels. A missing file or
        /// any other length gives Rectangle.Empty.
        /// </summary>
        private Rectangle ReadCropingRectFromFile(string rectFileName)
        {
            Rectangle rect = Rectangle.Empty;

            if (File.Exists(rectFileName))
            {
                Byte[] rcbytes = File.ReadAllBytes(rectFileName);
                if (rcbytes.Length == 16)
                {
                    // Each value is assembled byte by byte, lowest byte first; shifting the last
                    // byte into bit 24 lets it set the sign.
                    int top = rcbytes[0] + (rcbytes[1] << 8) + (rcbytes[2] << 16) + (rcbytes[3] << 24);
                    int left = rcbytes[4] + (rcbytes[5] << 8) + (rcbytes[6] << 16) + (rcbytes[7] << 24);
                    int bottom = rcbytes[8] + (rcbytes[9] << 8) + (rcbytes[10] << 16) + (rcbytes[11] << 24);
                    int right = rcbytes[12] + (rcbytes[13] << 8) + (rcbytes[14] << 16) + (rcbytes[15] << 24);
                    rect = new Rectangle(left, top, right - left, bottom - top);
                }
            }
                
            return rect;
        }

        public void ShowImage(string imageFileName, Size frameSize, bool showSelection)
        {
            // Clears the previous image's bitmap, temp files and scale before the new one is
            // loaded.
            ResetAllWorking();
            _imageFileName = imageFileName.Replace('\\', Path.DirectorySeparatorChar);

            if (!File.Exists(imageFileName))
                return;

            // With a selection shown, the image is capped so neither side exceeds MAX_VIEW_WIDTH;
            // otherwise only its pixel count is capped. Either way the reduced copy is written to
            // the working JPEG and _workingAspect is set.
            Size size = LimitImageSize(frameSize, showSelection);
            if (size == Size.Empty)
                return;

            // The player shows the reduced working copy, not the original file.
            _player.RenderImages(_workingImageFileName, _workingImageFileName, size);

            if (showSelection)
            {
                // A crop saved beside the image with a .csr suffix restores the earlier selection.
                if(File.Exists(imageFileName + ".csr"))
                    _selectTool.Selection = ReadCropingRectFromFile(imageFileName + ".csr");
                else           
                    _selectTool.Selection = Rectangle.Empty;

                if(_selectTool.Selection == Rectangle.Empty)
                    _selectTool.Selection = new Rectangle(10, 10, size.Width - 20, size.Height - 20);
                else if (_workingAspect != 1f)
                {
                    Rectangle scaledSelection = _selectTool.Selection;

                    scaledSelection.Width = (int)(scaledSelection.Width * _workingAspect + 0.5);
                    scaledSelection.Height = (int)(scaledSelection.Height * _workingAspect + 0.5);
                    scaledSelection.X = (int)(scaledSelection.X * _workingAspect + 0.5);
                    scaledSelection.Y = (int)(scaledSelection.Y * _workingAspect + 0.5);

                    _selectTool.Selection = scaledSelection;
                }

                // The player is switched into its selection rendering mode and given the starting
                // rectangle.
                _player.SetRendererFlags(RendererFlags.MultiSelection);
                _player.SelectionRect = _selectTool.Selection;
            }
            else
            {
                _selectTool.Selection = Rectangle.Empty;
                _player.SetRendererFlags(RendererFlags.Default);
                _player.SelectionRect = Rectangle.Empty;
            }

            _selectTool.Active = showSelection;
            _player.ShowPlayer();
            _player.FitWindow();
        }

        /// <summary>
        /// Rotates the reduced working copy rather than the source and passes the result to the
        /// player through the rotated temp JPEG. Returns early if no image name is set or there is
        /// no working bitmap, since RotateImage gives null for a null image.
        /// </summary>
        public void UpdateImageDisplay(float rotationAngle)
        {
            if (_imageFileName == "")
                return;

            Bitmap bitmap = ImageUtilities.RotateImage(_workingBitmap, rotationAngle);
            if (bitmap == null)
                return;

            ImageFormat format = ImageFormat.Jpeg;

            bitmap.Save(_rotatedImage, format);
            Size size = bitmap.Size;
            // The size is read before disposing because the player needs the rotated dimensions,
            // which grow with the angle.
            bitmap.Dispose();

            _player.RenderImages(_rotatedImage, _rotatedImage, size);

            // The rotated image has a different size, so the select tool is asked to correct the
            // existing selection against it.
            _selectTool.CorrectSelection();

            _player.ShowPlayer();
            _player.FitWindow();
        }

        /// <summary>
        /// Saves to EditingImageFileName; an empty path or an unsupported extension makes the save
        /// return false.
        /// </summary>
        public bool SaveImage(float rotationAngle, out string outputFile)
        {  
            outputFile = _editingImageFileName;
            return doSaveImage(rotationAngle, outputFile);
        }

        /// <summary>
        /// Derives the output path from inputFile through ProcessVideo.GetPanoramaFileName with a
        /// jpg extension, then saves the crop there.
        /// </summary>
        public bool SaveImage(string inputFile, float rotationAngle, out string outputFile)
        {
            string queryFileName = inputFile;
            string savingFileName = ProcessVideo.GetPanoramaFileName(queryFileName, "jpg");
            outputFile = savingFileName;            
            return doSaveImage(rotationAngle, outputFile);
        }

        /// <summary>
        /// Crops the full-size source, not the working copy. It reloads _imageFileName, rotates it
        /// by the same angle used for preview, scales the player's selection back to source pixels
        /// and draws that region into a new bitmap. Returns false for an unsupported extension
        /// before any file is touched, or when writing fails.
        /// </summary>
        private bool doSaveImage(float rotationAngle, string outputFile)
        {
            bool result = true;

            ImageFormat format;

            string ext = Path.GetExtension(outputFile).ToLower();

            // The extension is lower-cased first, so .JPG matches; .jpeg, .tiff and any other
            // extension are rejected.
            switch (ext)
            {
                case ".jpg": format = ImageFormat.Jpeg; break;
                case ".bmp": format = ImageFormat.Bmp; break;
                case ".tif": format = ImageFormat.Tiff; break;
                case ".png": format = ImageFormat.Png; break;
                default: return false;
            }

            Bitmap bitmap = System.Drawing.Image.FromFile(_imageFileName) as Bitmap;

            // An angle of exactly 0 skips rotation; otherwise the rotated bitmap replaces the
            // loaded one, which is disposed.
            if (rotationAngle != 0)
            {
                Bitmap rotated = ImageUtilities.RotateImage(bitmap, rotationAngle);
                bitmap.Dispose();
                bitmap = rotated;
            }

            Rectangle selection = _player.SelectionRect;

            // Reverses the scaling done in ShowImage. Example: a 3840x2160 source shown with a
            // selection gets _workingAspect 0.5, so a working selection (100, 50, 800, 600) maps
            // to (200, 100, 1600, 1200) in source pixels.
            if (_workingAspect != 1f)
            {
                selection.Width = (int)(selection.Width / _workingAspect + 0.5);
                selection.Height = (int)(selection.Height / _workingAspect + 0.5);
                selection.X = (int)(selection.X / _workingAspect + 0.5);
                selection.Y = (int)(selection.Y / _workingAspect + 0.5);
            }

            // The selected region is copied pixel for pixel to the origin of a bitmap exactly the
            // selection's size.
            Rectangle drawTo = new Rectangle(0, 0, selection.Width, selection.Height);            
            Bitmap tmp = new Bitmap(selection.Width, selection.Height);
            Graphics g = Graphics.FromImage(tmp);
            g.DrawImage(bitmap, drawTo, selection, GraphicsUnit.Pixel);
            g.Dispose();
            bitmap.Dispose();

            try
            {
                // The working bitmap is released before writing because, when no scaling happened,
                // it is the bitmap opened on the source file, and GDI+ keeps that file open. It is
                // then reloaded from the working JPEG so later previews still have an image.
                _workingBitmap.Dispose();
                _workingBitmap = null;

                tmp.Save(outputFile.Replace('\\', Path.DirectorySeparatorChar), format);

                if (File.Exists(_workingImageFileName))
                    _workingBitmap = new Bitmap(_workingImageFileName);
            }
            catch (Exception exc)
            {
                result = false;
                // Failures are shown to the user in a message box and turn into a false result;
                // tmp is still disposed below.
                MessageBox.Show(exc.Message);
            }

            tmp.Dispose();

            return result;
        }

        /// <summary>
        /// Runs once a selection change completes: notifies CropRectangleChanged listeners and asks
        /// the player's renderers to reset.
        /// </summary>
        private void _selectTool_SelectionChanged(object sender, EventArgs e)
        {                            
            OnCropRectangleChanged();
            _player.PlayerWrapper.Renderers.RequestReset();
        }

        /// <summary>
        /// Keeps the player's SelectionRect in step with the tool during a drag; doSaveImage reads
        /// the crop from SelectionRect, so this rectangle is what gets saved.
        /// </summary>
        private void _selectTool_SelectionChanging(object sender, EventArgs e)
        {
            _player.SelectionRect = _selectTool.Selection;
        }       

        /// <summary>
        /// Resets the scale to 1, loads the source, builds the reduced working bitmap, saves it as
        /// the working JPEG and returns its size, or Size.Empty if no working bitmap results.
        /// </summary>
        private Size LimitImageSize(Size imageSize, bool rotatingEnabled)
        {
            _workingAspect = 1f;

            Bitmap bitmap = new Bitmap(_imageFileName);
            if (bitmap == null)
                return Size.Empty;

            if (rotatingEnabled)
                _workingBitmap = LimitWidthOrHeight(bitmap);
            else
                _workingBitmap = LimitWidthAndHeight(bitmap);

            if (_workingBitmap == null)
                return Size.Empty;

            ImageFormat format = ImageFormat.Jpeg;
            _workingBitmap.Save(_workingImageFileName, format); 
            
            return _workingBitmap.Size;
        }

        /// <summary>
        /// When either side is larger than MAX_VIEW_WIDTH, scales down so the longer side equals
        /// it. Example: 3840x2160 gives ratios 0.5 and about 0.889; the smaller one, 0.5, yields
        /// 1920x1080. Smaller images are returned unchanged with scale 1.
        /// </summary>
        private Bitmap LimitWidthOrHeight(Bitmap bmp)
        {
            if (bmp.Width > ImageUtilities.MAX_VIEW_WIDTH || bmp.Height > ImageUtilities.MAX_VIEW_WIDTH)
            {
                double ratio1 = (double)ImageUtilities.MAX_VIEW_WIDTH / bmp.Width;
                double ratio2 = (double)ImageUtilities.MAX_VIEW_WIDTH / bmp.Height;

                _workingAspect = (float)(Math.Min(ratio1, ratio2));

                ResizeBitmap(ref bmp, _workingAspect);
            }

            return bmp;
        }

        /// <summary>
        /// Limits the pixel count rather than each side, scaling both sides by the square root of
        /// the area ratio to keep the shape. Example: 8192x4096 is 33,554,432 pixels, twice
        /// MAX_SAVE_WIDTH_X_HEIGHT, so the scale is about 0.7071 and the result is 5793x2896.
        /// </summary>
        private Bitmap LimitWidthAndHeight(Bitmap bmp)
        {
            int widthXHeight = bmp.Width * bmp.Height;

            if (widthXHeight > ImageUtilities.MAX_SAVE_WIDTH_X_HEIGHT)
            {
                double ratio = (double)ImageUtilities.MAX_SAVE_WIDTH_X_HEIGHT / widthXHeight;
                _workingAspect = (float)Math.Sqrt(ratio);

                ResizeBitmap(ref bmp, _workingAspect);
            }

            return bmp;
        }

        /// <summary>
        /// Replaces bmp through the ref parameter with a resampled copy and disposes the original;
        /// a scale of exactly 1 leaves it untouched.
        /// </summary>
        private void ResizeBitmap(ref Bitmap bmp, float aspect)
        {
            if (aspect == 1f)
                return;

            int newWidth = (int)(aspect * bmp.Width + 0.5);
            int newHeight = (int)(aspect * bmp.Height + 0.5);
            Bitmap smallBitmap = new Bitmap(bmp, new Size(newWidth, newHeight));

            bmp.Dispose();
            bmp = smallBitmap;
        }         

        /// <summary>
        /// Also deletes the file at EditingImageFileName, so on Dispose any file SaveImage wrote
        /// there is removed too.
        /// </summary>
        private void ResetAll()
        {
            ResetAllWorking();

            if (File.Exists(_editingImageFileName))
                File.Delete(_editingImageFileName);
        }

        /// <summary>
        /// Returns the tool to its no-image state: scale 1, no source name, working bitmap disposed
        /// and both temp JPEGs deleted.
        /// </summary>
        private void ResetAllWorking()
        {
            _workingAspect = 1f;
            _imageFileName = "";

            if (_workingBitmap != null)
                _workingBitmap.Dispose();

            _workingBitmap = null;

            if (File.Exists(_workingImageFileName))
                File.Delete(_workingImageFileName);

            if (File.Exists(_rotatedImage))
                File.Delete(_rotatedImage);
        }

        #region IDisposable Members

        public void Dispose()
        {
            ResetAll();
        }

        #endregion
    }
}
