/*
 * Rates encoding speed by converting a bundled sample video twice, once with the CPU and once with
 * the GPU. CreateVideoItems first takes a snapshot of the sample through ThumbGen, which also
 * gives the duration and frame size that both conversions need. It then clears earlier outputs and
 * builds two configurations that differ only in GPU use, output path, the frame-size field and the
 * mediaLooksPriority flag. The ratings live in static fields, so every instance shares them, and
 * OnProgressFormOk prints them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using static DraneNia.Core.Common;
using DraneNia.Processing;

namespace VReveal.Tools.Processing
{
    [Serializable]
    public class RatingRenderer : AbstractModalRenderer
    {
        private DesktopConfig _desktopConfig;
        /// <summary>
        /// The snapshot goes under local application data, and the sample video is expected next to
        /// the executable.
        /// </summary>
        private static string TEST_SNAPSHOT = CustomConstants.LocalApplicationData + "\\test_snap.jpg";
        private static string OUT_CPU = "null";
        private static string OUT_GPU = "null";
        /// <summary>
        /// The value -1.0 marks a rating not yet set.
        /// </summary>
        public static double cpuRating = -1.0;
        public static double gpuRating = -1.0;
        private RatingProcessVideo ratingProcessVideo;

        private string TEST_VIDEO = Application.StartupPath + "\\sample.wmv";
        public const bool FeatureIsAvailable = false;

        public double CpuRating
        {
            get { return cpuRating; }
            private set { cpuRating = value; }
        }
        public double GpuRating
        {
            get { return gpuRating; }
            private set { gpuRating = value; }
        }

        public RatingRenderer(Form owner, DesktopConfig desktopConfig)
            : base(owner)
        {
            this._desktopConfig = desktopConfig;  
        }

        protected override List<ProcessVideoItem> CreateVideoItems()
        {
            var thumbGen = new ThumbGen();
            var result = thumbGen.Create(TEST_VIDEO, TEST_SNAPSHOT);
            // A failed snapshot returns null, and the base Render then stops before showing the
            // dialog.
            if (result != ThumbGen.Result.OK)
            {
                return null;
            }

            try
            {
                // Only delete the existing output files.
                if (System.IO.File.Exists(OUT_CPU))
                    System.IO.File.Delete(OUT_CPU);

                if (System.IO.File.Exists(OUT_GPU))
                    System.IO.File.Delete(OUT_GPU);
            }
            catch (Exception)
            {
            }

            var config = new ToolConfig();
            config.inputFile = this.TEST_VIDEO;
            config.useGPU = false;
            config.duration = thumbGen.Duration;
            config.outputFile = OUT_CPU;
            // The CPU pass sets frameSize, while the GPU pass below puts the same size in
            // videoAspect.
            config.frameSize = thumbGen.VideoSize;
            config.qualitySettings = new QualitySettings(videoQuality.High, videoCompression.H264, audioCompression.AAC, this._desktopConfig.mediaLooksPriority);
            // The CPU pass always has mediaLooksPriority off, and the GPU pass keeps the desktop
            // setting.
            config.qualitySettings.mediaLooksPriority = false;
            config.compareMode = false;
            config.GPUDeviceId = _desktopConfig.CUDADeviceId; 
            // Both items bind to the processing object created in CreateProgressForm.
            var ratingVideoItem = new RatingVideoItem(this.processVideo, config);

            var gpuConfig = new ToolConfig();
            gpuConfig.inputFile = TEST_VIDEO;
            gpuConfig.useGPU = true;
            gpuConfig.duration = thumbGen.Duration;
            gpuConfig.outputFile = OUT_GPU;
            gpuConfig.qualitySettings = new QualitySettings(videoQuality.High, videoCompression.H264, audioCompression.AAC, this._desktopConfig.mediaLooksPriority);
            gpuConfig.qualitySettings.mediaLooksPriority = this._desktopConfig.mediaLooksPriority;
            gpuConfig.compareMode = false;
            gpuConfig.videoAspect = thumbGen.VideoSize;
            gpuConfig.GPUDeviceId = _desktopConfig.CUDADeviceId; 
            var gpuRatingVideoItem = new RatingVideoItem(this.processVideo, gpuConfig);

            return new List<ProcessVideoItem>() { ratingVideoItem, gpuRatingVideoItem };
        }

        protected override AbstractModalProgressForm CreateProgressForm()
        {
            var ratingModalProgressForm = new RatingModalProgressForm(owner);
            // Once a RatingProcessVideo exists, later calls reuse it instead of making a new one.
            if (ratingProcessVideo == null)
            {
                ratingProcessVideo = new RatingProcessVideo(ratingModalProgressForm);
            }
            ratingModalProgressForm.ProcessVideo = ratingProcessVideo;

            return ratingModalProgressForm;
        }

        protected override void OnProgressFormOk()
        {
            // Prints -1 for any rating that was never set.
            Console.WriteLine(cpuRating);
            Console.WriteLine(gpuRating);
        }
    }
}
