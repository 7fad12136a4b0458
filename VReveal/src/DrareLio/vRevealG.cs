#define PRODUCTVERSION

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.Win32;

using DrareLio.Shell;
namespace DrareLio
{

    internal class VideoScanner
    {

        public event EventHandler ScanningFinished;
        public event FileSystemEventHandler VideoFound;
        public event FileSystemEventHandler FolderScanBegin;
        public event EventHandler BackgroundScanningThreadActivated;

        public VideoScanner(Control parentControl, MonitorConfig config)
        {
            _monitorConfig = config;
        }

        public bool StillScanning
        {
            get
            {
                return _scanning;
            }
        }

        public void start()
        {
            backgroundWorkerRescan = new BackgroundWorker();
            backgroundWorkerRescan.WorkerSupportsCancellation = true;

            // Tell the background worker what to do.
            // It will call backgroundWorkerRescan_DoWork on another thread.
            // Here we also register to the event that tells us the
            // completion of the job.
            backgroundWorkerRescan.DoWork += new DoWorkEventHandler(backgroundWorkerRescan_DoWork);
            backgroundWorkerRescan.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerRescan_RunWorkerCompleted);
            _scanning = true;
            backgroundWorkerRescan.RunWorkerAsync();
        }

        public void stop()
        {
            if (backgroundWorkerRescan != null && backgroundWorkerRescan.IsBusy)
            {
                backgroundWorkerRescan.CancelAsync();
            }
        }

        private void OnScanningFinished()
        {
            _scanning = false;
            if (ScanningFinished != null)
            {
                ScanningFinished(this, new EventArgs());
            }

        }

        private void OnVideoFound(string f)
        {
            if (VideoFound != null)
            {
                VideoFound(this, new FileSystemEventArgs(WatcherChangeTypes.Created, System.IO.Path.GetDirectoryName(f), Path.GetFileName(f)));
            }
        }

        private void OnFolderScanBegin(string f)
        {
            if (FolderScanBegin != null)
            {
                string rootFolder = "\\";
                if (f.StartsWith("\\\\"))
                {
                    int i = f.IndexOf(@"\", 2);
                    if (i == -1)
                    {
                        i = f.Length;
                    }
                    rootFolder = f.Substring(0, i);
                }
                else
                {
                    try
                    {
                        rootFolder = Path.GetPathRoot(f);
                    }
                    catch
                    {
                        rootFolder = "\\";
                    }
                }
                string parentFolder = Path.GetDirectoryName(f);
                string folder = rootFolder.ToUpper() == f.ToUpper() ?
                    rootFolder : (parentFolder != null && parentFolder != "" ? parentFolder : f);


                FolderScanBegin(this, new FileSystemEventArgs(
                    WatcherChangeTypes.Created, folder, Path.GetFileName(f)));
            }
        }

        private void OnBackgroundScanningThreadActivated()
        {
            if (BackgroundScanningThreadActivated != null)
            {
                BackgroundScanningThreadActivated(this, new EventArgs());
            }

        }

        private void DirSearch(string sDir, List<string> searchedDirs)
        {
            if (backgroundWorkerRescan.CancellationPending)
            {
                return;
            }
            if (searchedDirs.IndexOf(sDir) > -1)
            {
                return;
            }
            try
            {
                OnFolderScanBegin(sDir);

                VideoSettingsManager.CheckFiles(sDir);

                foreach (string f in Directory.GetFiles(sDir, "*.*", System.IO.SearchOption.TopDirectoryOnly))
                {
                    if (backgroundWorkerRescan.CancellationPending)
                    {
                        return;
                    }
                    if (_monitorConfig.checkExtension(f))
                    {
                        OnVideoFound(f);
                    }

                }

                IntPtr pidl = IntPtr.Zero;
                Tools.GetPIDL(sDir, ref pidl);
                if (pidl != IntPtr.Zero)
                {
                    List<IntPtr> monitoredPidls = new List<IntPtr>();
                    List<IntPtr> notMonitoredPidls = new List<IntPtr>();
                    List<string> subFolders = Tools.GetSubFolders(pidl);
                    Marshal.FreeCoTaskMem(pidl);
                    foreach (string folder in _monitorConfig.folders)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        Tools.GetPIDL(folder, ref ptr);
                        monitoredPidls.Add(ptr);
                    }
                    foreach (string folder in _monitorConfig.nmfolders)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        Tools.GetPIDL(folder, ref ptr);
                        notMonitoredPidls.Add(ptr);
                    }
                    searchedDirs.Add(sDir);
                    foreach (string folder in subFolders)
                    {
                        if (_monitorConfig.isMonitored(folder, monitoredPidls, notMonitoredPidls))
                        {
                            DirSearch(folder, searchedDirs);
                        }
                        if (backgroundWorkerRescan.CancellationPending)
                        {
                            break;
                        }
                    }
                    foreach (IntPtr ptr in monitoredPidls)
                    {
                        if (ptr != IntPtr.Zero)
                        {
                            Marshal.FreeCoTaskMem(ptr);
                        }
                    }
                    foreach (IntPtr ptr in notMonitoredPidls)
                    {
                        if (ptr != IntPtr.Zero)
                        {
                            Marshal.FreeCoTaskMem(ptr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        private void backgroundWorkerRescan_DoWork(object sender, DoWorkEventArgs eventArgs)
        {
            Thread.CurrentThread.Priority = ThreadPriority.Lowest;
            OnBackgroundScanningThreadActivated();
            if (ImportFolder != null)
            {
                foreach (VideoEntry entry in ImportFolder.Videos)
                {
                    OnVideoFound(entry.sourceVideoName);
                    if (backgroundWorkerRescan.CancellationPending)
                    {
                        return;
                    }
                }
            }
            foreach (string folder in _monitorConfig.folders)
            {
                List<string> searchedDirs = new List<string>();
                DirSearch(folder, searchedDirs);
                if (backgroundWorkerRescan.CancellationPending)
                {
                    return;
                }
            }
        }


        private void backgroundWorkerRescan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs eventArgs)
        {
            OnScanningFinished();

            // The background process is complete. We need to inspect
            // our response to see if an error occurred, a cancel was
            // requested or if we completed successfully.  
            if (eventArgs.Cancelled)
            {
                return;
            }

            // Check to see if an error occurred in the background process.

            else if (eventArgs.Error != null)
            {
                string.Format("An error occurred: {0}", eventArgs.Error.Message);
                return;
            }

            // Everything completed normally.
            // process the response using e.Result

            else
            {
                if (eventArgs.Result != null)
                {
                    string.Format("Result = {0}", eventArgs.Result);
                }
            }
        }
        public EventFolder ImportFolder;

        private BackgroundWorker backgroundWorkerRescan;
        private MonitorConfig _monitorConfig;
        private bool _scanning;
    }
}
#if PRODUCTVERSION
namespace DrareLio
{
    public class VideoSettings
    {
        public double selectionStart = 0;
        public double selectionEnd = 0;

        [XmlIgnoreAttribute]
        public string Folder
        {
            get
            {
                return _folder;
            }
            set
            {
                _folder = value;
            }
        }

        [XmlIgnoreAttribute]
        public string FullPath
        {
            get
            {
                return Folder + @"\" + fileName;
            }
        }

        public VideoSettings()
            : base()
        {

        }


        public VideoSettings(string fullPath)
            : base()
        {
            try
            {
                fileName = System.IO.Path.GetFileName(fullPath);
                _folder = Path.GetDirectoryName(fullPath);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("VideoSettings, bad file name: " + fullPath);
            }
        }


        internal void CopyFrom(VideoSettings videoSettings)
        {
            fixConfig = (FixConfig)videoSettings.fixConfig.Copy();
            selectionStart = videoSettings.selectionStart;
            selectionEnd = videoSettings.selectionEnd;
            videoAspect = videoSettings.videoAspect;
        }

        public bool HasFilters(double duration)
        {
            return fixConfig != null &&
                (fixConfig.HasFilters || selectionStart > 0 || (selectionEnd != 0 && selectionEnd < duration));
        }

        public string fileName = "";
        public FixConfig fixConfig = new FixConfig();
        public System.Drawing.SizeF videoAspect = Size.Empty;
        private string _folder = "";
    }

    [XmlRoot(Namespace = "www.dranenia.com", ElementName = "vRevealSettings")]
    public class VideoSettingsList
    {

        public string Version = "";

        [XmlElement(ElementName = "VideoSettingsList")]
        public List<VideoSettings> Items = new List<VideoSettings>();

        public VideoSettingsList()
        {
        }

        public void Save(string path)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(VideoSettingsList));
            System.IO.StreamWriter writer = null;
            Version = s_Version.ToString();
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
            }
            try
            {
                writer = new System.IO.StreamWriter(path);
                serializer.Serialize(writer, this);
                writer.Close();
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Hidden);
                }
            }
            catch (Exception ex)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Hidden);
                }
                throw ex;
            }
        }

        public static VideoSettingsList Load(string path)
        {
            VideoSettingsList retValue = null;
            System.Xml.Serialization.XmlSerializer serializer =
                new XmlSerializer(typeof(VideoSettingsList));

            System.IO.StreamReader reader = null;
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    reader = new System.IO.StreamReader(path);
                    retValue = (VideoSettingsList)serializer.Deserialize(reader);
                    reader.Close();
                    File.SetAttributes(path, FileAttributes.Hidden);
                    string folder = Path.GetDirectoryName(path);
                    foreach (VideoSettings settings in retValue.Items)
                    {
                        settings.Folder = folder;
                    }
                }
            }
            catch (Exception ex)
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Hidden);
                }
                throw ex;
            }
            return retValue;
        }


        public VideoSettings Find(string fileName)
        {
            foreach (VideoSettings item in Items)
            {
                if (item.fileName == fileName)
                {
                    return item;
                }
            }
            return null;
        }

        private static System.Version s_Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
    }

    internal class VideoSettingsManager
    {

        public static VideoSettings Load(string fileName)
        {
            VideoSettings retValue = null;
            try
            {
                string folder = Path.GetDirectoryName(fileName);
                VideoSettingsList videoLists = VideoSettingsList.Load(folder + @"\vReveal.settings.xml");
                if (videoLists != null)
                {
                    retValue = videoLists.Find(Path.GetFileName(fileName));
                }
            }
            catch (Exception ex)
            {
                retValue = null;
            }
            if (retValue == null)
            {
                retValue = new VideoSettings(fileName);
            }
            return retValue;
        }

        public static void CheckFiles(string folder)
        {
            try
            {
                if (File.Exists(folder + @"\carmel.settings.xml"))
                {
                    File.Delete(folder + @"\carmel.settings.xml");
                }

                VideoSettingsList videoLists = VideoSettingsList.Load(folder + @"\vReveal.settings.xml");
                if (videoLists != null)
                {
                    bool changed = false;
                    for (int i = 0; i < videoLists.Items.Count; i++)
                    {
                        VideoSettings settings = videoLists.Items[i];
                        if (!File.Exists(folder + @"\" + settings.fileName))
                        {
                            videoLists.Items.RemoveAt(i);
                            i--;
                            changed = true;
                        }
                    }
                    if (changed)
                    {
                        videoLists.Save(folder + @"\vReveal.settings.xml");
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }



        public static void Save(VideoSettings videoSettings)
        {
            VideoSettingsList videoLists = null;
            try
            {
                videoLists = VideoSettingsList.Load(videoSettings.Folder + @"\vReveal.settings.xml");
                VideoSettings existingSettings = videoLists.Find(videoSettings.fileName);
                if (existingSettings != null)
                {
                    existingSettings.CopyFrom(videoSettings);
                }
                else
                {
                    videoLists.Items.Add(videoSettings);
                }
            }
            catch (Exception ex)
            {
                videoLists = new VideoSettingsList();
                videoLists.Items.Add(videoSettings);
            }
            try
            {
                videoLists.Save(videoSettings.Folder + @"\vReveal.settings.xml");
            }
            catch (Exception ex)
            {
            }
        }
    }
}
#endif
namespace DrareLio
{
    public class CommandLineParser
    {
        public string[] Videos
        {
            get
            {
                return _videos.ToArray();
            }
        }
        public bool launch;
        public bool gpuOverride;
        public int gpuDeviceId;
        public bool autoPlay;
        public bool restarted;
        public IntPtr restartedHWnd = IntPtr.Zero;
        public string projectName = "";
        private List<string> _videos = new List<string>();



        public CommandLineParser(string[] cmdLineArgs)
        {
            for (int i = 1; i < cmdLineArgs.Length; i++)
            {
                if (cmdLineArgs[i] == "/launch")
                {
                    launch = true;
                }
                else if (cmdLineArgs[i].StartsWith("/gpu", StringComparison.Ordinal))
                {
                    if (cmdLineArgs[i].Length > 4)
                    {
                        gpuOverride = true;
                        gpuDeviceId = int.Parse(cmdLineArgs[i].Substring(4, 1));
                    }
                }
                else if (cmdLineArgs[i] == "autoplay")
                {
                    autoPlay = true;
                }
                else if (Path.GetExtension(cmdLineArgs[i]) == ".iproj")
                {
                    projectName = cmdLineArgs[i];
                }
                else if (cmdLineArgs[i].Contains("/restart:"))
                {
                    restarted = true;
                    int n = cmdLineArgs[i].LastIndexOf(':');
                    if (n > -1)
                    {
                        restartedHWnd = (IntPtr)Convert.ToInt32(cmdLineArgs[i].Substring(n + 1, cmdLineArgs[i].Length - n - 1));
                    }
                }
                else
                {
                    _videos.Add(cmdLineArgs[i]);
                }
            }

        }
    }

}
namespace DrareLio.Controls
{

    public class Animation : Control
    {
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                this.interval = value;
            }
        }

        public ArrayList Images
        {
            get
            {
                return images;
            }
            set
            {
                images = value;
                if (images != null && images.Count > 0)
                {
                    this.BackgroundImage = images[0] as Image;
                }
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Image im = null;
            if (this.Forward)
            {
                im = images[imageIndex] as Image;
            }
            else
            {
                im = images[images.Count - 1 - imageIndex] as Image;
            }
            this.BackgroundImage = im;
            if (OneShot && imageIndex == images.Count - 1)
            {
                timer.Enabled = false;
            }
            imageIndex = (imageIndex + 1) % images.Count;
        }

        public void Start()
        {
            if (images == null)
            {
                throw new Exception("Image list not set");
            }
            timer.Interval = this.interval;
            timer.Enabled = true;
        }

        public void Stop()
        {
            timer.Enabled = false;
        }

        private int interval = 100;
        public bool Forward = true;

        public Animation()
            : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }

        private System.Windows.Forms.Timer timer;
        private int imageIndex = 0;
        private System.Collections.ArrayList images;
        public bool OneShot = false;
    }


    public class ColorPickerControl : System.Windows.Forms.UserControl
    {

        public event EventHandler ColorChanged;
        public ColorPickerControl()
        {
            InitializeComponent();
        }

        private void ColorPickerControl_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.FullOpen = true;
            dialog.Color = this.BackColor;
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.BackColor = dialog.Color;
                if (ColorChanged != null)
                {
                    ColorChanged(this, null);
                }
            }
        }

        public System.Drawing.Color SelectedColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        public System.Int32 RedValue
        {
            get
            {
                return BackColor.R;
            }
            private set { }
        }

        public System.Int32 GreenValue
        {
            get
            {
                return BackColor.G;
            }
            private set { }
        }

        public System.Int32 BlueValue
        {
            get
            {
                return BackColor.B;
            }
            private set { }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "ColorPickerControl";
            this.Size = new System.Drawing.Size(64, 38);
            this.Click += new System.EventHandler(this.ColorPickerControl_Click);
            this.ResumeLayout(false);

        }

        #endregion
    }

    public class ImagePanel : System.Windows.Forms.UserControl
    {
        public ImagePanel()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImagePanel";
            this.Size = new System.Drawing.Size(302, 129);
            this.ResumeLayout(false);

        }

        #endregion
    }



}
