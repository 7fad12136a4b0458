/*
 * Turns a selected range of the open video into a panorama image and hands it to an
 * ImageCroppingTool for cropping and saving. A single instance, created by CreateInstance, queues
 * a Preprocess pass and a Stitch pass on its PanoramaProcessVideo through the base Render. When
 * the progress dialog closes with OK, the stitched file is opened in the cropping tool. The crop
 * tool's save, modify and close events are re-raised as Panorama events with this renderer as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;

using DraneNia.Core;
using DraneNia.Core.Common;
using DraneNia.Processing;
using DraneNia.Player;
using DraneNia.PChain;

namespace DrareLio
{
    class PanoramaRenderer : AbstractModalRenderer
    {
        public const bool FeatureIsAvailable = false;

        #region Singleton

        static PanoramaRenderer _instance;
        public static void CreateInstance(MainForm target)
        {
            _instance = new PanoramaRenderer(target);
        }

        /// <summary>
        /// Does nothing until CreateInstance has run.
        /// </summary>
        public static void CheckEnabled()
        {
            if (PanoramaRenderer._instance != null)
            {
                PanoramaRenderer._instance.CheckAndSetEnabled();
            }
        }

        public static PanoramaRenderer Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Events

        
        public event System.EventHandler PanoramaOpened;
        public event System.EventHandler PanoramaClosed;
        public event System.EventHandler PanoramaClosing;
        public event System.EventHandler PanoramaImageSaved;
        public event System.EventHandler PanoramaImageModified;
                    
        #endregion
        
        string _originalVideoName = "";

        ImageCroppingTool _cropingTool;

        #region constructor
        /// <summary>
        /// The base constructor has already built the progress form and its PanoramaProcessVideo
        /// before the crop tool is created here.
        /// </summary>
        public PanoramaRenderer(MainForm target) : base(target)
        {
            _cropingTool = new ImageCroppingTool(fixPlayer);
            _cropingTool.CroppedImageSaved += new EventHandler(_cropingTool_CroppedImageSaved);
            _cropingTool.CroppingRectangleChanged += new EventHandler(_cropingTool_CroppingRectangleChanged);
            _cropingTool.ClosingImage += new EventHandler(_cropingTool_ClosingImage);           
        }
        #endregion

        #region properties

        public string OutputFileName
        {
            get
            {
                return (processVideo as PanoramaProcessVideo).OutputFileName;
            }
        }

        public string OriginalVideoName
        {
            get
            {
                return _originalVideoName;
            }
        }

        #endregion

        #region modal renderer
        protected override List<ProcessVideoItem> CreateVideoItems()
        {
            // Returning null makes Render stop without queuing anything.
            if (OutputFileName == "")
            {
                return null;
            }
            // Recorded when a job is queued and cleared by ExitPanorama.
            _originalVideoName = fixPlayer.MediaInfo.Format.name;

            
            ToolConfig toolConfig = new ToolConfig();
            toolConfig.inputFile = fixPlayer.MediaInfo.Format.name;
            toolConfig.useGPU = desktopConfig.useGPU;
            // Only the player's current selection range is processed.
            toolConfig.startTimestamp = fixPlayer.SelectionStart;
            toolConfig.endTimestamp = fixPlayer.SelectionEnd;
            toolConfig.duration = fixPlayer.MediaInfo.Format.duration;
            toolConfig.outputFile = "null";
            toolConfig.frameSize = fixPlayer.player.MediaInfo.Video.Size;
            toolConfig.qualitySettings = new QualitySettings(videoQuality.Best);
            toolConfig.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
            toolConfig.compareMode = false;
            toolConfig.videoAspect = new SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight);
            toolConfig.GPUDeviceId = desktopConfig.CUDADeviceId;

            // Both passes share one ToolConfig object, and the list order puts Preprocess ahead of
            // Stitch, whose input it produces.
            PanoramaProcessVideoItem pass1 = new PanoramaProcessVideoItem(this.processVideo, toolConfig, PanoramaMode.Preprocess);
            PanoramaProcessVideoItem pass2 = new PanoramaProcessVideoItem(this.processVideo, toolConfig, PanoramaMode.Stitch);

            return new List<ProcessVideoItem>(new ProcessVideoItem[] { pass1, pass2 });
        }

        protected override AbstractModalProgressForm CreateProgressForm()
        {
            AbstractModalProgressForm progressForm = new PanoramaModalProgressForm(mainForm);
            // The progress form itself is the target control for the processing job.
            progressForm.ProcessVideo = new PanoramaProcessVideo(progressForm);
            return progressForm;
        }

        protected override void OnProgressFormOk()
        {
            OpenPanorama(OutputFileName);
        }

        #endregion

        #region actions

        public void OpenPanorama(string fileName)
        {
            // A missing file is silently ignored and no event is raised.
            if (File.Exists(fileName))
            {
                // The image is loaded only to read its size and disposed at once, releasing the
                // file before the crop tool renders it.
                Bitmap img = Image.FromFile(fileName) as Bitmap;
                Size size = img.Size;
                img.Dispose();

                _cropingTool.ShowImage(fileName, size);

                if(PanoramaOpened != null)
                {
                    PanoramaOpened(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The save result is discarded; callers learn of success through PanoramaImageSaved.
        /// </summary>
        public void SavePanorama()
        {            
            _cropingTool.SaveImage();             
        }

        public void ExitPanorama()
        {
            // Cleared before closing, so handlers see an empty name by the time PanoramaClosing
            // and PanoramaClosed fire.
            _originalVideoName = "";

            _cropingTool.CloseImage();
                        
            if (PanoramaClosed != null)
            {
                PanoramaClosed(this, new EventArgs());
            }
        }

        #endregion

        #region event handling
        /// <summary>
        /// Raised before the player has reopened the original video.
        /// </summary>
        private void _cropingTool_ClosingImage(object sender, EventArgs e)
        {
            if(PanoramaClosing != null)
            {
                PanoramaClosing(this, new EventArgs());
            }
        }        

        private void _cropingTool_CroppingRectangleChanged(object sender, EventArgs e)
        {
            if(PanoramaImageModified != null)
            {
                PanoramaImageModified(this, e);
            }
        }

        private void _cropingTool_CroppedImageSaved(object sender, EventArgs e)
        {
            if(PanoramaImageSaved != null)
            {
                PanoramaImageSaved(this, e);
            }
        }
        #endregion
    }
}
