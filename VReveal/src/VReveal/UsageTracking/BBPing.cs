/*
 * Sends usage statistics through one static DeskMetrics watcher shared by all members. The
 * ENABLE_TRACKING setter starts the watcher through Initialize, or stops and discards it. Each
 * public tracking method returns early when tracking is off, and otherwise reaches the watcher
 * through the Instance getter. Initialize must therefore run before any tracking call while
 * tracking is on; it reports a license label, the version and the GPU name. Resolutions, counts
 * and performance scores are turned into coarse labels before sending, and the imported-video and
 * video counts are each sent only once through static flags.
 */
using System;
using System.Management;
using DeskMetrics;
using VReveal.Performance;
using static DraneNia.Protection.DrmUtil;
using VReveal.Tools.MediaInfo;
using System.IO;

namespace VReveal.UsageTracking
{
    public class BBPing
    {
        /// <summary>
        /// Event category under which FeatureUsing reports every feature name, including each
        /// filter, effect and title flag checked by TrackFilters.
        /// </summary>
        internal const String FEATURE = "Feature";

        /// <summary>
        /// TrackOutputLocation sends member names verbatim through ToString, so renaming a member
        /// changes the reported value.
        /// </summary>
        public enum OutputLocation
        {
            yt,
            fb,
            fs,
            fs_batch,
            fb_img

        };

        /// <summary>
        /// The setter stores the flag before calling Initialize, because Initialize returns early
        /// while the flag is false. Turning tracking off stops the watcher and clears the field, so
        /// a later enable creates a new watcher.
        /// </summary>
        public static bool ENABLE_TRACKING {
            get { return enableTracking;}
            set {
                enableTracking = value;
                if (enableTracking )
                {
                    if (instance == null)
                    {
                        Initialize();
                    }
                }else
                {
                    if (instance != null)
                    {
                        Uninitialize();
                        instance = null;
                    }
                }
            }
        }

        /// <summary>
        /// Single shared watcher; it is null until Initialize runs and becomes null again after
        /// tracking is switched off through ENABLE_TRACKING.
        /// </summary>
        private static DeskMetrics.Watcher instance = null;
        private static bool enableTracking = true;
        private static String APPLICATIONID = "YOUR_DESKMETRICS_APP_ID"; 
        public  const String CD_NAME_VERSION = "Version";
        /// <summary>
        /// Passed to Start and set as ApplicationVersion during Initialize.
        /// </summary>
        public const String VERSION = "3.1";

        public const String CATEGORY_USAGE = "Usage";
        public const String CATEGORY_PROCESSING_TIME = "Processing time";
        public const String CATEGORY_PROCESSING = "Processing";


        public const string NAME_OUT_LOCATION = "Export Location";
        public const string NAME_SYSTEM_GPU_RATING = "GPU rating";
        public const string NAME_SYSTEM_CPU_RATING = "CPU rating";
        public const string NAME_OUTPUT_RES = "Output resolution";
        public const string NAME_OUTPUT_FORMAT = "Output format";
        public const string NAME_INPUT_RES = "Input resolution";
        public const string NAME_INPUT_FORMAT = "Input format";
        public const string NAME_BATCH_SAVE_NUMBER = "Number of  batch saved videos";
        public const string NAME_NUM_IMPORTED = "Num of Imported Videos";
        public const string NAME_NUM_VIDEOS = "Num of Videos";
        

        public enum ProcessingType { standard, panorama, rating }
        public enum PerformanseType { CPU, GPU }

        private static Boolean _testMode = false;
        private static Boolean _realTime = false;
        private static DateTime tempProccesingStartTime = DateTime.MinValue;
        private static bool numOfImportedVideoTracked = false;
        private static bool numOfVideoTracked = false;

        static DeskMetrics.Watcher Instance
        {
            // Every tracking call goes through this getter. A call made while tracking is enabled
            // but before Initialize has created the watcher therefore throws instead of dropping
            // the event.
            get { if (instance == null) throw new System.Exception("DeskMetrics not initialized."); return instance; }
            set { }

        }

        public static void Initialize()
        {
            // Both guards make repeated calls harmless: an existing watcher or disabled tracking
            // leaves everything unchanged.
            if (instance!=null) return;

            if (!ENABLE_TRACKING) return;

            var protection = Protection.IsTrialVersion() ? "trial" : "premium";

            var version = VERSION;

            instance = new DeskMetrics.Watcher();
            string license = "";
            // Feature 3 takes precedence over the trial check. Otherwise a non-trial copy reports
            // FullPanorama or R depending on feature 1, and a trial copy reports F.
            if (Protection.CheckFeature(3))
            {
                license = "Unprotected";
            }
            else if (protection == "premium")
            {
                if (Protection.CheckFeature(1))
                {
                    license = "FullPanorama";
                }else
                {
                    license = "R";
                }
                
            }else
            {
                license = "F";
            }
            // The watcher is started with the application id and version before any custom data or
            // version is tracked through it.
            instance.Start(APPLICATIONID, version);
 
            Instance.TrackCustomData("License", license);
            Console.WriteLine(instance.ApplicationVersion);

            TrackVersion(version);

            // The GPU name from PerformanceIndexerSplash is sent as custom data once for each
            // watcher created.
            string gpu = PerformanceIndexerSplash.GetGpuName();
            Instance.TrackCustomData("Gpu model", gpu);
        }

        public static void Uninitialize()
        {
            // Stops the watcher but leaves the field set. Only the ENABLE_TRACKING setter clears
            // it, so after a direct call Initialize still sees a watcher and does not start it
            // again.
            if (instance == null) return;

            instance.Stop();
        }

        private static void TrackVersion(string version)
        {
            if (!ENABLE_TRACKING) return;
            Instance.ApplicationVersion = version;
        }

        private static void EventStart(String eventCategory, String eventName)
        {
            if (!ENABLE_TRACKING) return;
        }

        private static void EventStop(String eventCategory, String eventName)
        {
            if (!ENABLE_TRACKING) return;
        }

        private static void EventCancel(String eventCategory, String eventName)
        {
            if (!ENABLE_TRACKING) return;
        }

        //sent when a feature is used in ProcessingSettings
        public static void FeatureUsing(String featureName)
        {
            if (!ENABLE_TRACKING) return;
            // Each call sends one event with the fixed FEATURE category and the given name as the
            // event name.
            Instance.TrackEvent(FEATURE, featureName);
            
        }

        private static void  TrackEvent(String category, String name)
        {
            if (!ENABLE_TRACKING) return;
            Instance.TrackEvent(category, name);
        }

        private static void TrackEventValue(String eventCategory, String eventName, String eventValue)
        {
            if (!ENABLE_TRACKING) return;
            Instance.TrackEventValue(eventCategory, eventName, eventValue);
        }

        public static void TrackFilters(FixConfig fixConfig)
        {
            if (!ENABLE_TRACKING) return;
            // The flags are checked independently, so one configuration can produce several
            // Feature events, one per enabled option, in this fixed order.
            if (fixConfig.deinterlacing)
                FeatureUsing("Filter deinterlacing");

            if (fixConfig.clean)
                FeatureUsing("Filter clean2xSuperRes");

            if (fixConfig.sharpen)
                FeatureUsing("Filter sharpen");

            if (fixConfig.stabilization)
                FeatureUsing("Filter stabilization");

            if (fixConfig.contrastAuto)
                FeatureUsing("Filter contrastAuto");

            if (fixConfig.colorAuto)
                FeatureUsing("Filter colorAuto");

            if (fixConfig.autoEnhance)
                FeatureUsing("Filter autoEnhance");

            //Effects:

            if (fixConfig.noise)
                FeatureUsing("Effect noise");

            if (fixConfig.glow)
                FeatureUsing("Effect glow");

            if (fixConfig.vintage)
                FeatureUsing("Effect vintage");

            if (fixConfig.colorize)
                FeatureUsing("Effect colorize");

            //Titles:
            if (fixConfig.slideBlendIn)
                FeatureUsing("Titles BlendIn");

            if (fixConfig.slideBlendOut)
                FeatureUsing("Titles BlendOut");

    
        }

        
        public static void TrackOutputLocation(OutputLocation output)
        {
            if (!ENABLE_TRACKING) return;
            Instance.TrackEventValue(CATEGORY_USAGE, NAME_OUT_LOCATION, output.ToString());
        }


        public static void StartProcessing(ProcessingType processingType, String key)
        {
            if (!ENABLE_TRACKING) return;
        }

        public static void StopProcessing(ProcessingType processingType, String key)
        {
            if (!ENABLE_TRACKING) return;
        }

        public static void CancelProcessing(ProcessingType processingType, String key)
        {
            if (!ENABLE_TRACKING) return;
        }

        // send performance index using DeskMetrics
        public static void TrackPerformanseIndex(PerformanseType type, double value)
        {
            if (!ENABLE_TRACKING) return;

            // Any type other than CPU is reported as the GPU rating.
            String eventName = type == PerformanseType.CPU ? NAME_SYSTEM_CPU_RATING : NAME_SYSTEM_GPU_RATING;
            // N0 rounds to a whole number with group separators in the current culture, e.g.
            // 1234.6 becomes "1,235" under an en-US culture.
            String eventValue = value.ToString("N0");
            Instance.TrackEventValue(CATEGORY_PROCESSING, eventName, eventValue);
        }



        // send type of video and resolution (quantized to 240,288,480,576,720,1080)
        // file format (.avi, .mp4, .mov, ...)
        public static void TrackToolConfig(DraneNia.Processing.ToolConfig toolConfig)
        {
            if (!ENABLE_TRACKING) return;

            // Only the height decides the reported resolution; e.g. a 1280x720 frame gives 720 and
            // is sent as "720p".
            int quantRes = QuantizeResolution(toolConfig.frameSize.Height);

            String outputRes = quantRes + "p";

            // This send sits outside the try block, so it happens even if the format lookups below
            // fail.
            Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_OUTPUT_RES, outputRes);

            // Exceptions inside this block are caught and dropped. One example is a null path,
            // which yields a null extension that cannot be lowercased. In that case format data
            // may be missing while the resolution was already sent.
            try
            {
                // An output path equal to the text "null" marks a panorama run, which reports
                // "panorama" as the output format instead of a file extension.
                if (toolConfig.outputFile != null && toolConfig.outputFile.Equals("null"))
                {
                    Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_OUTPUT_FORMAT, "panorama");

                    string inputFormat = Path.GetExtension(toolConfig.inputFile);
                    Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_INPUT_FORMAT, inputFormat.ToLowerInvariant());
                }
                else
                {
                    // Extensions keep their leading dot and are lowercased, e.g. "Clip.MOV" is
                    // reported as ".mov".
                    string outputFormat = Path.GetExtension(toolConfig.outputFile);
                    Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_OUTPUT_FORMAT, outputFormat.ToLowerInvariant());

                    string inputFormat = Path.GetExtension(toolConfig.inputFile);
                    Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_INPUT_FORMAT, inputFormat.ToLowerInvariant());

                }

            }
            catch (Exception ex)
            { 
            }
        }

        //input video size tracking
        public static void TrackInputVideoSize(System.Drawing.Size size)
        {
            if (!ENABLE_TRACKING) return;

            // Uses the same height-based buckets as TrackToolConfig, so input and output
            // resolutions are reported on the same scale.
            int quantRes = QuantizeResolution(size.Height);

            String inputRes = quantRes + "p";

            Instance.TrackEventValue(CATEGORY_PROCESSING, NAME_INPUT_RES, inputRes);
        }

        //rounds the height up to the nearest standard resolution, 0 above 1080
        private static int QuantizeResolution(int h)
        {
            // Entries are checked in ascending order, so the first one not below h wins: 500 gives
            // 576, 720 gives 720, and 1081 gives 0, which callers send as "0p". Zero or negative
            // heights give 240.
            int[] resolutions = new int[] {240,288,480,576,720,1080};

            foreach (int res in resolutions)
            {
                if (h <= res)
                {
                    return res;
                }
            }
            return 0;
        }

        //define steps and takes the step number, videos to 0-5,5-10,10-20,20+
        public static void TrackBatchSaveCount(int numOfVideos)
        {
            if (!ENABLE_TRACKING) return;

            String numOfBatchSavedVids = "";

            // Lower bounds are inclusive: 4 gives "<5", 5 gives "5-10", 10 gives "10-20" and 20
            // gives ">20". Zero or negative counts fall in "<5".
            if (numOfVideos < 5)
            {
                numOfBatchSavedVids = "<5";
            }
            else if (numOfVideos >= 5 && numOfVideos < 10)
            {
                numOfBatchSavedVids = "5-10";
            }
            else if (numOfVideos >= 10 && numOfVideos < 20)
            {
                numOfBatchSavedVids = "10-20";
            }
            else
            {
                numOfBatchSavedVids = ">20";
            }

            Instance.TrackEventValue(CATEGORY_USAGE, NAME_BATCH_SAVE_NUMBER, numOfBatchSavedVids);
        }



        public static void TrackNumOfImportedVideos(int importedCount)
        {
            if (!ENABLE_TRACKING) return;


            // The flag is set only after a send and is never cleared, so only the first count
            // reported while tracking is enabled is sent; later calls are ignored.
            if (!numOfImportedVideoTracked)
            {
                String numOfImportedBins = "";

                // define steps and takes the step number, videos to <10,10-50,50+
                if (importedCount < 10)
                {
                    numOfImportedBins = "<10";
                }
                else if (importedCount >= 10 && importedCount < 50)
                {
                    numOfImportedBins = "10-50";
                }
                else
                {
                    numOfImportedBins = ">50";
                }

                // Goes through the private TrackEventValue, which repeats the enable check before
                // using the watcher.
                TrackEventValue(CATEGORY_USAGE, NAME_NUM_IMPORTED, numOfImportedBins);
                numOfImportedVideoTracked = true;
            }
        }

        public static void TrackNumOfVideos(int monitoredCount)
        {
            if(!ENABLE_TRACKING) return;


            // Follows the same once-only rule as imported videos but with its own flag, so the two
            // counts are sent independently.
            if (!numOfVideoTracked)
            {
                // define steps and takes the step number, videos to <10,10-20,20-50,50-100,100-200,200-500,500-2000,2000+
                String numOfMonitoredBins = "";
                // Each bucket includes its lower bound: 9 gives "<10", 10 gives "10-20", 1999
                // gives "500-2000" and 2000 gives ">2000".
                if (monitoredCount < 10)
                {
                    numOfMonitoredBins = "<10";
                }
                else if (monitoredCount >= 10 && monitoredCount < 20)
                {
                    numOfMonitoredBins = "10-20";
                }
                else if (monitoredCount >= 20 && monitoredCount < 50)
                {
                    numOfMonitoredBins = "20-50";
                }
                else if (monitoredCount >= 50 && monitoredCount < 100)
                {
                    numOfMonitoredBins = "50-100";
                }
                else if (monitoredCount >= 100 && monitoredCount < 200)
                {
                    numOfMonitoredBins = "100-200";
                }
                else if (monitoredCount >= 200 && monitoredCount < 500)
                {
                    numOfMonitoredBins = "200-500";
                }
                else if (monitoredCount >= 500 && monitoredCount < 2000)
                {
                    numOfMonitoredBins = "500-2000";
                }
                else
                {
                    numOfMonitoredBins = ">2000";
                }

                 TrackEventValue(CATEGORY_USAGE, NAME_NUM_VIDEOS, numOfMonitoredBins);
                numOfVideoTracked = true;
            }
            
        }

    }
}
