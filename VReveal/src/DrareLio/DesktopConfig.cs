/*
 * Holds desktop settings and a nine-entry recent-files list, written to and read back from
 * desktop.xml under CustomConstants.LocalApplicationData with XmlSerializer. Save serializes the
 * current object's public fields. Load returns a new object built from the file, so callers
 * replace their instance rather than updating it.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace DrareLio
{
    public class RecentFiles
    {
        /// <summary>
        /// There are nine fixed slots, newest first. The constructor fills them with empty strings
        /// so Add and NameOnly can call string methods on every slot.
        /// </summary>
        public string[] files = new string[9];

        public RecentFiles()
        {
            for (int i = 0; i < 9; i++)
            {
                files[i] = "";
            }
        }

        public void Add(string value)
        {
            // Defaults to the last slot, so a new path shifts every entry down and drops the
            // oldest one.
            int index = 8;
            for (int i = 0; i < 9; i++)
            {
                // A case-insensitive match moves an existing entry to the front instead of
                // duplicating it: with [a, b, c, …], Add("B") finds index 1, copies a into slot 1
                // and puts "B" in slot 0, giving [B, a, c, …].
                if (files[i].ToLower() == value.ToLower())
                {
                    index = i;
                    break;
                }
            }
            for (int i = index; i > 0; i--)
            {
                files[i] = files[i - 1];
            }
            files[0] = value;
        }

        public string File(int index)
        {
            return files[index];
        }

        public string NameOnly(int index)
        {
            string fileFull = files[index];
            // With no backslash this gives -1 + 1 = 0, so the whole string is returned.
            // "C:\v\clip.avi" yields "clip.avi".
            int pos = fileFull.LastIndexOf('\\') + 1;
            string fileOnly = fileFull.Substring(pos, fileFull.Length - pos);
            return fileOnly;
        }
    }

    public class DesktopConfig
    {
        public RecentFiles recentFiles;
        public bool useGPU = true;
        public bool showToolbar = true;
        public bool loop = false;
        public bool useOverlay = true;
        public int organizeWidthPercent = 66;
        public int organizeWidthActualSizeMaximized;
        public int organizeWidthActualSizeNormal;
        public Point location = new Point(0, 0);
        public Size size = new Size(1010, 590);
        public int thumbnailsSize = 60;
        public bool showAds = true;
        public bool showPerformanceIndexerSplash = true;
        public double cpuRating = -1;
        public double gpuRating = -1;
        public FixConfig oneClickFixConfig = new FixConfig();
        public string culture = "";
        public bool checkUpdates = true;
        public string youTubeUser;
        public bool useQuickTime;
        public InterpolationType interpolation = InterpolationType.Bilinear;
        public int volumeLevel = 100;
        public bool volumeMute = false;
        public bool mediaLooksPriority = true;
        public bool showGPUMemoryWarning = true;
        public bool showOneClickFixMessage = true;
        public bool sendUsageStats = true;
        public bool showStopScanningConfirmation = true;
        public int CUDADeviceId;

        public enum InterpolationType
        {
            Bilinear,
            Bicubic
        }

        public DesktopConfig()
        {
            this.recentFiles = new RecentFiles();
            // Replaces the field initializer's plain FixConfig with the one-click preset.
            // XmlSerializer runs this constructor before reading, so elements absent from the XML
            // keep these values.
            this.oneClickFixConfig = FixConfig.CreateDefaultOneClickFixConfig();
        }

        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DesktopConfig));
            StreamWriter writer = new StreamWriter(CustomConstants.LocalApplicationData + @"\desktop.xml");
            serializer.Serialize(writer, this);
            writer.Close();
        }

        public static DesktopConfig Load()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DesktopConfig));
            // A missing desktop.xml makes the StreamReader throw rather than yielding defaults.
            StreamReader reader = new StreamReader(CustomConstants.LocalApplicationData + @"\desktop.xml");
            DesktopConfig retValue = (DesktopConfig)serializer.Deserialize(reader);
            reader.Close();
            return retValue;
        }
    }


}
