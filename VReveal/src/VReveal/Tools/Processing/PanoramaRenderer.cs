/*
 * Builds the single panorama renderer and queues its work. CreateInstance makes the one instance
 * and binds it to a control. CreateProcessingItemsAndStart turns the player's current selection
 * into a ToolConfig and adds a preprocess item and then a stitch item to the instance's Items.
 * IsBusy reports whether Items holds anything, and FirePanoramaCreated hands a finished item to
 * PanoramaCreated subscribers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static DraneNia.Core.Common;
using DraneNia.Processing;
using VReveal.Fix;
using VReveal.UsageTracking;
namespace VReveal.Tools.Processing
{
    [Serializable()]
    public class PanoramaRenderer : AbstractProcessVideo
    {
        public static bool FeatureIsAvailable { get; private set; } = true;

        /// <summary>
        /// This is a fixed file name under the application data folder, so every read returns the
        /// same path.
        /// </summary>
        public string OutputFileName
        {
            get
            {
                return CustomConstants.ApplicationData + "\\panorama.jpg";
            }
        }

        public event EventHandler PanoramaCreated;

        /// <summary>
        /// The constructor is protected, so outside subclasses the only way to build one is
        /// CreateInstance.
        /// </summary>
        protected PanoramaRenderer() : base()
        {
            Profiler = new Profiler();
        }

        /// <summary>
        /// Each call replaces the earlier instance. It must run before Instance, IsBusy or
        /// CreateProcessingItemsAndStart is used, because those read _instance.
        /// </summary>
        public static void CreateInstance(Control target)
        {
            _instance = new PanoramaRenderer();
            _instance.controlTarget = target;
        }

        /// <summary>
        /// Raises PanoramaCreated with the item as sender and null event args; nothing happens when
        /// there are no subscribers.
        /// </summary>
        internal void FirePanoramaCreated(PanoramaProcessVideoItem item)
        {
            PanoramaCreated?.Invoke(item, null);
        }

        private static PanoramaRenderer _instance;
        public static PanoramaRenderer Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Reads the shared instance rather than this object, so the answer is the same whichever
        /// object it is called on.
        /// </summary>
        public bool IsBusy()
        {
            return Instance.Items.Count > 0;
        }

        public void CreateProcessingItemsAndStart(FixPlayer fixPlayer, DesktopConfig desktopConfig)
        {
            string mediaName = fixPlayer.MediaInfo.Format.name;

            var config = new ToolConfig();
            config.inputFile = fixPlayer.MediaInfo.Format.name;
            config.useGPU = desktopConfig.useGPU;
            // The player's current selection start and end bound the range to process.
            config.startTimestamp = fixPlayer.playerControls.SelectionStart;
            config.endTimestamp = fixPlayer.playerControls.SelectionEnd;
            config.duration = fixPlayer.MediaInfo.Format.duration;

            config.outputFile = "null";
            config.frameSize = fixPlayer.player.MediaInfo.Video.Size;
            config.qualitySettings = new QualitySettings(videoQuality.High, true);
            config.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
            config.compareMode = false;
            config.videoAspect = new System.Drawing.SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight);
            config.GPUDeviceId = desktopConfig.CUDADeviceId;

            // Both items receive the same config and fix settings and differ only in mode. The
            // preprocess item is added first, so it precedes the stitch item in Items.
            var preProcessItem = new PanoramaProcessVideoItem(Instance, config, fixPlayer._fixConfig, PanoramaMode.Preprocess);
            var stitchItem     = new PanoramaProcessVideoItem(Instance, config, fixPlayer._fixConfig, PanoramaMode.Stitch);

            Instance.Items.Add(preProcessItem);
            Instance.Items.Add(stitchItem);

            // Usage tracking runs after both items are queued and records the output location,
            // filters, input size and tool settings.
            BBPing.TrackOutputLocation(BBPing.OutputLocation.fs);
            BBPing.TrackFilters(fixPlayer._fixConfig);
            BBPing.TrackInputVideoSize(fixPlayer.player.VideoSize);
            BBPing.TrackToolConfig(config);
        }
    }
}
