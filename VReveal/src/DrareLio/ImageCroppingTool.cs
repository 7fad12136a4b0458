/*
 * Swaps the shared player from a video to a still image, lets the user drag a crop rectangle over
 * it and writes the cropped area to a chosen file. ShowImage records the player's video type,
 * zoom, file and position before closing it, and CloseImage uses those to reopen and restore the
 * video, so the two are meant to be called in pairs. The selection tool receives mouse input from
 * the player's host control and mirrors its rectangle into the player. When Modified becomes true,
 * CroppingRectangleChanged is raised; when it becomes false, CroppedImageSaved is raised.
 */
using System;
using DraneNia.Player;
using System.Windows.Forms;
using DraneNia.Core.Common;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace DrareLio
{
    class ImageCroppingTool
    {
        public event System.EventHandler CroppedImageSaved;
        public event System.EventHandler CroppingRectangleChanged;
        public event System.EventHandler ClosingImage;

        private FixPlayer fixPlayer;

        private SelectTool _selectTool;
        /// <summary>
        /// State captured by ShowImage and restored by CloseImage.
        /// </summary>
        private SourceType prePanoramaVideoType = SourceType.Normal;
        private double prePanoramaVideoPosition = 0;
        private double prePanoramaZoom = 1;
        private string prePanoramaVideoFile = "";

        /// <summary>
        /// Path of the image being cropped; SaveImage reads pixels from this file, not from the
        /// player.
        /// </summary>
        private string originalImageFileName = "";

        private bool _modified = false;



        public ImageCroppingTool(FixPlayer _fixPlayer)
        {
            fixPlayer = _fixPlayer;
            _selectTool = new SelectTool(fixPlayer.player);
            _selectTool.ResizeHandles = true;
            _selectTool.SelectionChanged += new EventHandler(_selectTool_SelectionChanged);
            _selectTool.SelectionChanging += new EventHandler(_selectTool_SelectionChanging);
            fixPlayer.player.HostControl.MouseDown += new MouseEventHandler(HostControl_MouseDown);
            fixPlayer.player.HostControl.MouseMove += new MouseEventHandler(HostControl_MouseMove);
            fixPlayer.player.HostControl.MouseUp += new MouseEventHandler(HostControl_MouseUp);
        }


        /// <summary>
        /// The setter raises an event only when the value actually changes; CloseImage clears the
        /// backing field directly, so no event fires there.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }

            set
            {
                if(_modified != value)
                {
                    _modified = value;
                    FireModifiedEvent();
                }                    
            }
        }

        private void FireModifiedEvent()
        {
            if(_modified)
            {
                if(CroppingRectangleChanged != null)
                {
                    CroppingRectangleChanged(this, new EventArgs());
                }
            }
            else
            {
                if(CroppedImageSaved != null)
                {
                    CroppedImageSaved(this, new EventArgs());
                }
            }
        }


        /// <summary>
        /// Reads a 16-byte sidecar holding four little-endian 32-bit integers x1, y1, x2, y2. The
        /// rectangle puts y1 at X and x1 at Y, with width y2 - y1 and height x2 - x1: values x1=5,
        /// y1=20, x2=105, y2=220 give (20, 5, 200, 100). A missing file or any other length yields
        /// Rectangle.Empty.
        /// </summary>
        private Rectangle ReadCropingRectFromFile(string rectFileName)
        {
            Rectangle cropRect = Rectangle.Empty;
            if (File.Exists(rectFileName))
            {
                byte[] buf = File.ReadAllBytes(rectFileName);
                if (buf.Length == 16)
                {
                    int x1 = (buf[0] + (buf[1] << 8) + (buf[2] << 16) + (buf[3] << 24));
                    int y1 = (buf[4] + (buf[5] << 8) + (buf[6] << 16) + (buf[7] << 24));
                    int x2 = (buf[8] + (buf[9] << 8) + (buf[10] << 16) + (buf[11] << 24));
                    int y2 = (buf[12] + (buf[13] << 8) + (buf[14] << 16) + (buf[15] << 24));

                    cropRect = new Rectangle(y1, x1, y2 - y1, x2 - x1);
                }
            }
            return cropRect;
        }



        public void ShowImage(string imageFileName, Size frameSize)
        {
            // Captured before Close, since closing the player discards the open video's state.
            prePanoramaVideoType = fixPlayer.VideoSourceType;
            prePanoramaZoom = fixPlayer.player.Zoom;
            prePanoramaVideoFile = fixPlayer.player.MediaInfo.Format.name;
            prePanoramaVideoPosition = fixPlayer.player.Position;
            fixPlayer.SavePlayerVideoSettings();
            fixPlayer.player.Close(true);
            fixPlayer.player.RendererType = RendererType.Custom;
            fixPlayer.player.Create();

            fixPlayer.VideoSourceType = SourceType.Panorama;
            fixPlayer.player.RenderImages(imageFileName, imageFileName, frameSize);
            fixPlayer.EnableActions();

            // A saved rectangle from the image's .csr sidecar wins; otherwise the selection is
            // inset 10 pixels on every side, so a 640x480 frame gets (10, 10, 620, 460).
            _selectTool.Selection = ReadCropingRectFromFile(imageFileName + ".csr");
            if (_selectTool.Selection == Rectangle.Empty)
            {
                _selectTool.Selection = new Rectangle(10, 10, frameSize.Width - 20, frameSize.Height - 20);
            }

            fixPlayer.player.SetRendererFlags(RendererFlags.UseSelectionRect);
            fixPlayer.player.SelectionRect = _selectTool.Selection;
            fixPlayer.player.ShowPlayer();
            fixPlayer.player.FitWindow();

            originalImageFileName = imageFileName;
            // Marks the new image as unsaved, so closing it later prompts to save.
            Modified = true;
        }

        

        public bool SaveImage()
        {            
            // The default name comes from the video shown before the image: for a video at
            // C:\clips\trip.avi the dialog opens in C:\clips with trip_panorama.jpg.
            string fileName = prePanoramaVideoFile;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "JPEG image(*.jpg)|*.jpg|PNG image(*.png)|*.png|Windows bitmap (*.bmp)|*.bmp";
            saveFileDialog1.DefaultExt = "jpg";
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(fileName);
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(fileName) + "_panorama.jpg";
            bool ret = (saveFileDialog1.ShowDialog() == DialogResult.OK);

            if (ret)
            {
                ImageFormat format;
                string output = saveFileDialog1.FileName;
                string ext = Path.GetExtension(output).ToLower();
                switch (ext)
                {
                    case ".jpg":
                        format = ImageFormat.Jpeg;
                        break;
                    case ".bmp":
                        format = ImageFormat.Bmp;
                        break;
                    // Accepted when typed in, though the filter offers only JPEG, PNG and BMP; any
                    // other extension returns false and leaves Modified untouched.
                    case ".tif":
                        format = ImageFormat.Tiff;
                        break;
                    case ".png":
                        format = ImageFormat.Png;
                        break;
                    default:
                        return false;
                }

                // The player's selection rectangle selects the source pixels, which are drawn at
                // the origin of a bitmap of the same size.
                Rectangle sourceRect = fixPlayer.player.SelectionRect;
                Rectangle outRect = new Rectangle(0, 0, sourceRect.Width, sourceRect.Height);

                // The source file stays open until this bitmap is disposed below.
                Bitmap origImg = Image.FromFile(originalImageFileName) as Bitmap;
                Bitmap newImg = new Bitmap(sourceRect.Width, sourceRect.Height);
                Graphics g = Graphics.FromImage(newImg);
                g.DrawImage(origImg, outRect, sourceRect, GraphicsUnit.Pixel);

                try
                {
                    newImg.Save(output, format);
                }
                catch
                {
                    ret = false;
                }

                origImg.Dispose();
                g.Dispose();
                newImg.Dispose();

                // Success clears Modified and raises CroppedImageSaved; a failed write leaves
                // Modified set.
                Modified = !ret;
            }                   
            


            return ret;
        }

        public void CloseImage()
        {            
            // Yes saves and aborts the close if saving fails or its dialog is cancelled; No closes
            // without saving; Cancel aborts.
            if(_modified)
            {
                string msg = Localization.useString("strLocSaveSelArea");
                string closeNoSave = Localization.useString("strLocCloseNoSave");                

                DialogResult result =  MessageBox.Show(msg, closeNoSave, MessageBoxButtons.YesNoCancel);
                if(result == DialogResult.Yes)
                {
                    if(!SaveImage())
                    {
                        return;
                    }
                }
                else if(result == DialogResult.Cancel)
                {
                    return;
                }
            }

            // Raised while the image is still shown, before the player switches back to the video.
            if(ClosingImage != null)
            {
                ClosingImage(this, new EventArgs());
            }

            fixPlayer.VideoSourceType = prePanoramaVideoType;
            fixPlayer.player.LockFrame = false;
            fixPlayer.player.Close(true);
            fixPlayer.player.RendererType = RendererType.Normal;
            fixPlayer.Open(prePanoramaVideoFile);

            // Saved settings, position, zoom and a cleared selection are restored only if the
            // earlier video reopened.
            if (fixPlayer.player.Opened)
            {
                fixPlayer.LoadPlayerVideoSettings();
                fixPlayer.player.Seek(prePanoramaVideoPosition);
                fixPlayer.player.Zoom = prePanoramaZoom;
                _selectTool.Selection = Rectangle.Empty;
                fixPlayer.player.SetRendererFlags(RendererFlags.Normal);
                fixPlayer.player.SelectionRect = Rectangle.Empty;
                fixPlayer.player.ShowPlayer();
            }

            _modified = false;
        }

        /// <summary>
        /// The final change of the selection marks the image as unsaved.
        /// </summary>
        private void _selectTool_SelectionChanged(object sender, EventArgs e)
        {
            Modified = true;
        }        

        /// <summary>
        /// Keeps the player's drawn rectangle in step with the selection while it is being dragged.
        /// </summary>
        private void _selectTool_SelectionChanging(object sender, EventArgs e)
        {
            fixPlayer.player.SelectionRect = _selectTool.Selection;
        }

        /// <summary>
        /// Mouse input reaches the selection tool only while the player has a non-empty selection
        /// rectangle, which ShowImage sets and CloseImage clears.
        /// </summary>
        private void HostControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (fixPlayer.player.SelectionRect == Rectangle.Empty)
            {
                return;
            }
            _selectTool.MouseDown(e);
         }

        private void HostControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (fixPlayer.player.SelectionRect == Rectangle.Empty)
            {
                return;
            }
            _selectTool.MouseMove(e);
        }

        private void HostControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (fixPlayer.player.SelectionRect == Rectangle.Empty)
            {
                return;
            }
            _selectTool.MouseUp(e);
        }
        

    }
}
