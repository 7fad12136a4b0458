/*
 * Runs thumbgen.exe from the application folder to extract one thumbnail, or a stripe of
 * NumThumbsInStripe, from a video into a file, and reads its redirected output to count snapshots
 * and to pick up the duration and frame size. Create either blocks, extending its wait in
 * 15-second steps while the snapshot count keeps rising, or starts a Windows Forms timer whose
 * Tick polls for exit and raises Exited. The output handler runs on its own thread and writes
 * _thumbsCreated, _duration and _videoSize, which Create and the properties read. CreateStripe and
 * WaitForExit take effect only if set before Create. Static helpers crop a source rectangle to the
 * target aspect ratio around its centre and scale it.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace VReveal.Tools
{
    class ThumbGen
    {
        private const int NumThumbsInStripe = 24;
        /// <summary>
        /// In blocking mode Create ends with only NoExe, OK or Fail, because the file check
        /// overwrites any earlier value; otherwise it returns Timeout after a normal start and
        /// Error if starting threw.
        /// </summary>
        public enum Result
        {
            OK,
            Fail,
            Timeout,
            Error,
            NoExe
        }

        /// <summary>
        /// Set from a "#duration = " output line, so it stays 0 until thumbgen reports it.
        /// </summary>
        private double _duration;
        public double  Duration 
        { 
            get{ return _duration;} 
        }
        /// <summary>
        /// Width and height are filled separately from "#width = " and "#height = " output lines.
        /// </summary>
        private Size _videoSize;
        public Size VideoSize 
        { 
            get{ return _videoSize ;} 
        }

        public bool CreateStripe;

        Timer timerMonitor = new Timer();
        Process thumbgenProcess = new Process();
        /// <summary>
        /// Raised only by the timer tick in non-blocking mode, at most once per instance, and only
        /// if the thumb file exists.
        /// </summary>
        private EventHandler _exited;
        public event EventHandler Exited
        {    
            add
            {
                _exited += value;
            }
            remove
            {
                _exited -= value;
            }
        }

        /// <summary>
        /// Throws when ffmpeg.exe is not in the application folder; otherwise it configures a
        /// hidden, non-shell process in workingFolder with args, waits up to 10 seconds and then
        /// closes and disposes it.
        /// </summary>
        private void ExecuteFfmpegProcess(string args, string workingFolder)
        {
            Process ffmpegPlayer = new Process();

            if (!System.IO.File.Exists(Application.StartupPath + "\\ffmpeg.exe"))
            {
                throw new Exception("Can't access " + Application.StartupPath + "\\ffmpeg.exe");
            }
            ffmpegPlayer.StartInfo.FileName = Application.StartupPath + "\\ffmpeg.exe";
            ffmpegPlayer.StartInfo.WorkingDirectory = workingFolder;
            ffmpegPlayer.StartInfo.Arguments = args;
            ffmpegPlayer.StartInfo.UseShellExecute = false;
            ffmpegPlayer.StartInfo.CreateNoWindow = true;

           ffmpegPlayer.WaitForExit(10000);
     
            if (ffmpegPlayer != null)
            {
                ffmpegPlayer.Close();
                ffmpegPlayer.Dispose();
                ffmpegPlayer = null;
            }
        }

        public bool WaitForExit = true;

        private string _thumbFile; 
        public string ThumbFile 
        { 
            get { return _thumbFile; } 
        }
        
        public Result Create(string fileName, string thumbFile)
        {
            if (!System.IO.File.Exists(Application.StartupPath + "\\thumbgen.exe"))
            {
                return Result.NoExe;
            }
            // Reset because the output handler only ever increments this count.
            _thumbsCreated = 0;
            int maxNumThumbsCreated = 0;
            int numThumbs = CreateStripe ? NumThumbsInStripe : 1;
            _thumbFile = thumbFile;
            Result result = Result.Timeout;
            
            try
            {
                thumbgenProcess.StartInfo.FileName = Application.StartupPath + "\\thumbgen.exe";
                thumbgenProcess.StartInfo.WorkingDirectory = Application.StartupPath;
                // For a stripe this gives "\"in.avi\" \"out.jpg\" 24 vreveal": quoted input and
                // output paths, the thumbnail count and a fixed last argument.
                thumbgenProcess.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" {2} {3}", fileName, thumbFile, numThumbs.ToString(), "vreveal");
                thumbgenProcess.StartInfo.UseShellExecute = false;
                thumbgenProcess.StartInfo.CreateNoWindow = true;
                // Redirection is needed for BeginOutputReadLine and for the output handler to
                // receive lines.
                thumbgenProcess.StartInfo.RedirectStandardOutput = true;
                thumbgenProcess.OutputDataReceived += new DataReceivedEventHandler(thumbgenProcess_OutputDataReceived);
                timerMonitor.Tick += new EventHandler(timerMonitor_Tick);

                thumbgenProcess.Start();
                thumbgenProcess.BeginOutputReadLine();

                if (WaitForExit)
                {
                    int timeout = 1000*15;
                    bool didTimeout = true;

                    // Each 15-second wait that ends with the process still running passes only if
                    // the count rose and is still below numThumbs: 3 snaps, then 5 keeps waiting,
                    // and a stall at 5 kills it. With one thumbnail the count must be 0 yet above
                    // 0, so it is killed after the first 15 seconds.
                    while (!thumbgenProcess.WaitForExit(timeout))
                    {
                        if (maxNumThumbsCreated < _thumbsCreated && _thumbsCreated < numThumbs)
                        {
                            //progress made, wait again
                            maxNumThumbsCreated = _thumbsCreated;
                        }
                        else
                        {
                            // Here false marks the kill path, so the final unbounded wait below is
                            // skipped.
                            didTimeout = false;
                            result = Result.Timeout;
                            thumbgenProcess.CancelOutputRead();
                            thumbgenProcess.Kill();
                            break;
                        }
                    }
                    if (didTimeout)
                    {
                        // The size and duration lines may still be on their way: WaitForExit()
                        // without a timeout also waits for the redirected output to end.
                        thumbgenProcess.WaitForExit();
                        thumbgenProcess.CancelOutputRead();
                    }
                    if (thumbgenProcess != null)
                    {
                        thumbgenProcess.Close();
                        thumbgenProcess.Dispose();
                        thumbgenProcess = null;
                    }
                }
                else
                {
                    // Non-blocking mode: the tick handler polls for exit, and Create returns at
                    // once.
                    timerMonitor.Start();
                }
            }
            catch (Exception)
            {
                result = Result.Error;
            }

            // Only the file decides the blocking outcome, so a killed run that still wrote the
            // file reports OK.
            if (WaitForExit)
            {
                if (System.IO.File.Exists(thumbFile))
                {
                    result = Result.OK;
                }
                else
                {
                    result = Result.Fail;
                }
            }
            return result;
        }

        private bool _exitedFired = false;
        void timerMonitor_Tick(object sender, EventArgs e)
        {
            if ( _exitedFired ) return;
            // If the process exits without writing the file, the flag is still set, so Exited is
            // never raised for this instance.
            if (thumbgenProcess != null && thumbgenProcess.HasExited)
            {
                _exitedFired = true;
                if (System.IO.File.Exists(_thumbFile))
                {
                    if (_exited != null)
                    {
                        _exited(this, null);
                    }
                }
            }
        }

        void thumbgenProcess_Exited(object sender, EventArgs e)
        {
            
        }

        private int _thumbsCreated = 0;
        /// <summary>
        /// Each line is checked against every marker independently, so a single line could update
        /// several values.
        /// </summary>
        void thumbgenProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                string outputLine = e.Data;
                string marker = "snap";
                string valueString = "";
                int i;

                // Any line containing "snap" counts as one created thumbnail.
                i = outputLine.IndexOf(marker);
                if (i >= 0)
                {
                    _thumbsCreated++;
                }

                marker = "#duration = ";
                i = outputLine.IndexOf(marker);
                if (i >= 0)
                {
                    // Everything after the marker to the end of the line must parse as a number,
                    // or Convert throws.
                    valueString = outputLine.Substring(i + marker.Length);
                    // Invariant culture keeps "12.5" as 12.5 whatever the user's locale.
                    _duration = Convert.ToDouble(valueString, System.Globalization.CultureInfo.InvariantCulture);
                }

                marker = "#width = ";
                i = outputLine.IndexOf(marker);
                if (i >= 0)
                {
                    valueString = outputLine.Substring(i + marker.Length);
                    this._videoSize.Width = Convert.ToInt32(valueString);
                }

                marker = "#height = ";
                i = outputLine.IndexOf(marker);
                if (i >= 0)
                {
                    valueString = outputLine.Substring(i + marker.Length);
                    this._videoSize.Height = Convert.ToInt32(valueString);
                }
            }
        }

        /// <summary>
        /// Disposes inputBitmap, so callers must not use it afterwards; a null input returns null.
        /// </summary>
        public static Bitmap CreateImageThumb(Bitmap inputBitmap, Rectangle cropRect, Size cropSize)
        {
            if (inputBitmap == null) return null;
            Bitmap outputBitmap = new Bitmap(cropSize.Width, cropSize.Height);
            Graphics graphics = Graphics.FromImage(outputBitmap);
            CreateImageThumb(inputBitmap, graphics, cropRect, cropSize);
            inputBitmap.Dispose();
            return outputBitmap;
        }

        public static void CreateImageThumb(Bitmap inputBitmap, Graphics graphics, Rectangle cropRect, Size cropSize)
        {
            // Example: cropSize 100x100 (ratio 1) and cropRect 0,0,160,90 (ratio 1.78) give
            // cropWidth 90 and X 35, so the rectangle becomes 35,0,90,90.
            double thumbnailAspectRatio = (double)cropSize.Width / (double)cropSize.Height;
            double cropAspectRatio = (double)cropRect.Width / (double)cropRect.Height;
            if (thumbnailAspectRatio < cropAspectRatio)
            {
                int cropWidth = (int)(thumbnailAspectRatio * cropRect.Height);
                //recenter
                cropRect.X += (cropRect.Width - cropWidth) / 2;
                cropRect.Width = cropWidth;
            }
            else if (thumbnailAspectRatio > cropAspectRatio)
            {
                // Example: cropSize 160x90 and cropRect 0,0,100,100 give cropHeight
                // (int)(100/1.78) = 56 and Y += 22, so the rectangle becomes 0,22,100,56.
                int cropHeight = (int)(cropRect.Width / thumbnailAspectRatio);
                cropRect.Y += (cropRect.Height - cropHeight) / 2;
                cropRect.Height = cropHeight;
            }

            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            // The trimmed rectangle now matches the target ratio, so scaling it into the full
            // cropSize does not distort the picture.
            graphics.DrawImage(inputBitmap, new Rectangle(0, 0, cropSize.Width, cropSize.Height), cropRect, GraphicsUnit.Pixel);
        }

    }
}
