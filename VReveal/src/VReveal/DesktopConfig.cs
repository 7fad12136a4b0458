/*
 * Keeps the desktop player's user settings and a list of recently opened files, stored as one XML
 * file. DesktopConfig's public fields and ImportVideoPath are serialized as a whole by Save and
 * read back by the static Load. RecentFiles is nested inside it as a fixed nine-slot list, most
 * recent first. The import folder is filled in lazily on first read and only accepts paths on a
 * ready, fixed drive.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using VReveal;
using VReveal.Fix;
using DrareLio.Shell;

namespace VReveal
{
    /// <summary>
    /// Fixed nine-slot list, most recent first; unused slots hold empty strings, so callers can
    /// read any index 0 to 8 without a null check.
    /// </summary>
    public class RecentFiles
    {
        public string[] files = new string[9];

        public RecentFiles()
        {
            for (int i = 0; i < 9; i++)
            {
                files[i] = "";
            }
        }

        /// <summary>
        /// Moves value to slot 0 and shifts the entries above its old slot down by one. A
        /// case-insensitive match is moved rather than duplicated. Otherwise j stays 8, so the
        /// oldest entry is dropped. Example: with a, b, c in slots 0 to 2, Add("C") gives j = 2,
        /// and the result is C, a, b.
        /// </summary>
        public void Add(string value)
        {
            int j = 8;

            for (int i = 0; i < 9; i++)
            {
                if(files[i].ToLower() == value.ToLower())
                {
                    j = i;
                    break;
                }
            }

            for (int i = j; i > 0; i--)
            {
                files[i] = files[i - 1];
            }

            files[0] = value;
        }

        public string File(int index)
        {
            return files[index];
        }

        /// <summary>
        /// Returns the text after the last backslash. With no backslash, LastIndexOf gives -1, so
        /// ti is 0 and the whole string is returned. Example: C:\v\clip.avi gives clip.avi.
        /// </summary>
        public string NameOnly(int index)
        {
            string path = files[index];
            int ti = path.LastIndexOf('\\') + 1;
            return path.Substring(ti, path.Length - ti);
        }
    }

    public class DesktopConfig
    {
        public RecentFiles recentFiles;
        public bool loop;
        public bool showEditPanel;
        public string youTubeUser, fbUser;
        public bool rememberYt, rememberFb;
        public string YString, FString;
        public bool volumeMute;
        public int CUDADeviceId;

        public MainForm.MainFormLayout mainFormLayout;
        public FastPreviewResolution fastPreviewResolution;

        public bool useGPU = true;
        public Point location = new Point(0, 0);
        public Size size = new Size(1010, 590);
        public bool showAds = true;
        public FixWorkspace.FixWorkspaceTabs selectedEditPanel = FixWorkspace.FixWorkspaceTabs.Titles;
        public int splitterPosition = 385;
        public string lastVideoOpened = "";
        public int galleryItemsInRow = 3;
        public bool showPerformanceIndexerSplash = true;
        public double cpuRating = -1;
        public double gpuRating = -1;
        
        /// <summary>
        /// Because it is public and read/write, XmlSerializer stores this property and not the
        /// private field. Save therefore writes the fallback folder once it has been filled in. On
        /// Load, the value passes through SetImportVideoPath.
        /// </summary>
        public string ImportVideoPath
        {
            get
            {
                // An empty or missing value is replaced by the folder from Tools.MyVideo and kept,
                // so later reads return the same path.
                if (importVideoPath == null || importVideoPath == "")
                {
                    importVideoPath = DrareLio.Shell.Tools.MyVideo();
                }

                return importVideoPath;
            }
            set
            {
                SetImportVideoPath(value);
            }
        }

        /// <summary>
        /// True only when the path's root drive is ready and of fixed type. Any exception, such as
        /// from a null path or one with no root, yields false.
        /// </summary>
        public static bool CheckValidImportVideoPath(string value)
        {
            bool checkResult = true;
            
            try
            {
                DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(value));
                checkResult = driveInfo.IsReady && (driveInfo.DriveType == DriveType.Fixed);
            }
            catch
            {
                checkResult = false;
            }

            return checkResult;
        }
        
        /// <summary>
        /// An invalid path is ignored silently, leaving the previous value in place.
        /// </summary>
        private void SetImportVideoPath(string value)
        {
            if (CheckValidImportVideoPath(value))
            {
                importVideoPath = value;
            }
        }
        
        public FixConfig oneClickFixConfig = new FixConfig();
        public string culture = "";
        public bool useQuickTime = true;
        public bool checkUpdates = true;
        public int volumeLevel = 100;
        public bool mediaLooksPriority = true;
        public bool showGPUMemoryWarning = true;
        public bool showOneClickFixMessage = true;
        public bool sendUsageStats = true;
        public bool showStopScanningConfirmation = true;
        public int saveSettingsFrameSize = -1;
        public int saveSettingsQualitySettings = -1;
        public bool showTipOfTheDay = true;

        public bool saveSettingsCompareMode;

        public bool disableAutoPlay;

        private string importVideoPath = "";

        /// <summary>
        /// Runs for both new and deserialized instances, so settings missing from the XML keep
        /// these defaults.
        /// </summary>
        public DesktopConfig()
        {
            recentFiles = new RecentFiles();
            oneClickFixConfig = FixConfig.CreateDefaultOneClickFixConfig();
        }

        /// <summary>
        /// Overwrites desktop.xml in the local application data folder with every public field and
        /// read/write property.
        /// </summary>
        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DesktopConfig));
            StreamWriter sw = new StreamWriter(CustomConstants.LocalApplicationData + "\\desktop.xml");
            serializer.Serialize(sw, this);
            sw.Close();
        }

        /// <summary>
        /// Opening the reader throws when desktop.xml does not exist, so the caller must handle a
        /// first run.
        /// </summary>
        public static DesktopConfig Load()
        {
            DesktopConfig config;

            XmlSerializer serializer = new XmlSerializer(typeof(DesktopConfig));
            StreamReader sr = new StreamReader(CustomConstants.LocalApplicationData + "\\desktop.xml");

            config = (DesktopConfig)serializer.Deserialize(sr);

            sr.Close();

            return config;
        }
    }
}
