/*
 * Keeps a thumbnail browser of the video library in step with disk, and turns user actions on it
 * into player, catalog and render-queue work. A VideoMonitor scans and watches folders and reports
 * changes, a VideoManager holds the catalog of VideoEntry objects and their EventFolder tree, and
 * the VideoBrowser control shows that tree; monitor events and a periodic refresh timer reconcile
 * the three. Saving queues ProcessVideoItem jobs on the shared ProcessVideo instance, whose
 * started, terminated and finished events add, remove or finalize the output's catalog entry. A
 * browser selection is passed through lock-guarded fields to a UI timer, which closes the current
 * video after saving its settings and opens the new one in fixPlayer. fixPlayer and renderPopup
 * are never assigned in this class, and desktopConfig is set only by SetupDesktop, yet many
 * handlers dereference them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using TalvaTia;
using DrareLio;
using DrareLio.Controls;
using DrareLio.Properties;
using DrareLio.Share;
using DrareLio.UsageTracking;
using DraneNia.Core;
using DraneNia.Processing;
using DraneNia.Protection.DrmUtil;
using DraneNia.Tools;
using System.Globalization;

namespace DrareLio
{
  public class BrowseWorkspace : Form
  {
    /// <summary>
    /// Shared render queue; InitializeBrowser subscribes to its processing events.
    /// </summary>
    private ProcessVideo processVideo = ProcessVideo.Instance;
    /// <summary>
    /// Never assigned in this class; most handlers dereference it and its player, so it has to be
    /// set from outside before they run.
    /// </summary>
    public FixPlayer fixPlayer;
    /// <summary>
    /// Set only by SetupDesktop; saving, the GPU check and cancelling a scan all read it.
    /// </summary>
    private DesktopConfig desktopConfig;
    private VideoMonitor _videoMonitor;
    private VideoManager _videoManager;
    public RenderProgressForm renderPopup;
    /// <summary>
    /// True once CheckConfig has found an existing monitor config; StartScanning does nothing while
    /// it is false.
    /// </summary>
    private bool _checkConfig;
    /// <summary>
    /// Records that a refresh tick was dropped during a scroll-bar drag, so the drag end runs one
    /// catch-up refresh.
    /// </summary>
    private bool _refreshSkipped;
    /// <summary>
    /// True between ScrollBarDragBegins and ScrollBarDragEnds; refresh ticks are dropped while it
    /// is set.
    /// </summary>
    private bool _skipRefresh;
    /// <summary>
    /// One dialog instance reused by both the first-run scan choice and ShowFolderManager.
    /// </summary>
    public FolderManagerDialog folderManager;
    /// <summary>
    /// Non-null only while the start form is open; its FormClosed handler clears it.
    /// </summary>
    private StartForm _startForm;
    /// <summary>
    /// Latest selection written by videoBrowser_VideoSelected and read by timerVideoSelect_Tick,
    /// both under _selectedVideoLock.
    /// </summary>
    private VideoEntry _selectedVideo;
    /// <summary>
    /// Set on each selection and cleared on each tick, so a selection is only taken after one full
    /// tick passes without a newer one.
    /// </summary>
    private bool _selectedVideoChanged;
    private object _selectedVideoLock = new object();
    /// <summary>
    /// The entry the tick is opening right now; while it is non-null a re-entered tick returns at
    /// once. This matters because CheckGPUMemory can show a modal dialog, and the Windows Forms
    /// timer keeps ticking during it.
    /// </summary>
    private VideoEntry selectedVideo;
    private IContainer components;
    private Panel panelHeader;
    private CarmelRenderedButton buttonImport;
    private Panel panelFooter;
    private CarmelTrackBar trackBarZoom;
    private PictureBox pictureZoom;
    private CarmelComboBox comboBoxSortType;
    private CarmelRenderedTextBox textBoxSearch;
    private CarmelButton buttonCollapseAll;
    private CarmelButton buttonExpandAll;
    private OpenFileDialog openFileDialog;
    private CarmelBufferedPanel panelLeft;
    private CarmelBufferedPanel panelClient;
    private System.Windows.Forms.Timer timerVideoSelect;
    private System.Windows.Forms.Timer timerHideControls;
    private Animation processAnim;
    private ToolTip toolTip1;
    private CarmelButton pictureMagnGlass;
    private CarmelButton buttonClearSearch;
    private Label labelScanning;
    private CarmelPanel panelReminder;
    private CarmelRenderedButton buttonViewAll;
    private Label labelReminder;
    public VideoBrowser videoBrowser;
    /// <summary>
    /// Periodic reconcile timer (5000 ms); StartRefresh enables it, and its Elapsed handler runs on
    /// the form's thread through SynchronizingObject.
    /// </summary>
    public System.Timers.Timer timerBrowserRefresh;
    private CarmelButton buttonCancelScanning;

    public event EventHandler PlayerSettingsChanged;

    public event EventHandler ScanDiskFormIsClosed;

    public event EventHandler BrowserFirstShown;

    /// <summary>
    /// Builds the controls, then creates the manager and monitor and subscribes to their change
    /// events. Nothing is scanned or shown yet: Shown fills the browser and StartScanning or the
    /// start form begins the scan.
    /// </summary>
    public BrowseWorkspace()
    {
      InitializeComponent();
      DrareLio.Tools.FontPatcher.SetSystemFont((Control) this);
      // Kept hidden until BrowseWorkspace_Shown has filled it.
      videoBrowser.Visible = false;
      _videoManager = new VideoManager((Form) this);
      _videoMonitor = new VideoMonitor(_videoManager);
      _videoMonitor.VideoChanged += new FileSystemEventHandler(_videoMonitor_VideoChanged);
      _videoMonitor.VideoRenamed += new RenamedEventHandler(_videoMonitor_VideoRenamed);
      _videoMonitor.FolderDeleted += new FolderDeletedEventHandler(_videoMonitor_FolderDeleted);
      _videoMonitor.FolderRenamed += new RenamedEventHandler(_videoMonitor_FolderRenamed);
      _videoMonitor.ScanningFinished += new EventHandler(_videoMonitor_ScanningFinished);
      _videoMonitor.FolderScanBegin += new FileSystemEventHandler(_videoMonitor_FolderScanBegin);
      _videoManager.Events.FolderRemoved += new EventManager.FolderChangedEventHandler(Events_FolderRemoved);
      _videoManager.VideoRemoved += new FileSystemEventHandler(_videoManager_VideoRemoved);
      // These frames are appended to the list that InitializeComponent already loaded from
      // resources.
      this.processAnim.Images.Add((object) Resources.scan_24_01);
      this.processAnim.Images.Add((object) Resources.scan_24_02);
      this.processAnim.Images.Add((object) Resources.scan_24_03);
      this.processAnim.Images.Add((object) Resources.scan_24_04);
      // Makes Elapsed run on the form's thread, so BrowserRefreshElapsed can touch controls
      // directly.
      this.timerBrowserRefresh.SynchronizingObject = (ISynchronizeInvoke) this;
      // Lays out the header from the localized widths that InitializeComponent applied.
      this.PositionLocalizationReliantControls();
      this.folderManager = new FolderManagerDialog();
    }

    public void ClearAllSelectionsAndFocus()
    {
      this.videoBrowser.ClearAllSelectionsAndFocus();
    }

    /// <summary>
    /// Chains the header buttons left to right from x = 8 and sizes panelLeft to fit them. For
    /// example, a rendered import width of 84 puts the collapse button at 95, and panelLeft ends 6
    /// px past the sort combo.
    /// </summary>
    private void PositionTopLeftControls()
    {
      this.buttonImport.Left = 8;
      this.buttonCollapseAll.Left = this.buttonImport.Left + this.buttonImport.RenderedButtonWidth + 3;
      this.buttonExpandAll.Left = this.buttonCollapseAll.Right;
      this.comboBoxSortType.Left = this.buttonExpandAll.Right;
      this.panelLeft.Width = this.comboBoxSortType.Right + 6;
    }

    private void PositionLocalizationReliantControls()
    {
      this.PositionTopLeftControls();
      // Right-aligns the search cluster: the clear button ends 6 px short of Width -
      // panelLeft.Width, and the text box and magnifier are chained leftward from it.
      this.buttonClearSearch.Left = this.Width - this.panelLeft.Width - this.buttonClearSearch.Width - 6;
      this.textBoxSearch.Left = this.buttonClearSearch.Left - this.textBoxSearch.Width;
      this.pictureMagnGlass.Left = this.textBoxSearch.Left - this.pictureMagnGlass.Width;
    }

    private void _videoMonitor_FolderScanBegin(object sender, FileSystemEventArgs e)
    {
      string str = Localization.useString("strLocScanning");
      this.labelScanning.Text = str + ": " + e.FullPath;
    }

    private void _videoManager_VideoRemoved(object sender, FileSystemEventArgs e)
    {
      // Closes the player only for a deletion of exactly the file it has open; the path comparison
      // is case-sensitive.
      if (e.ChangeType != WatcherChangeTypes.Deleted || !this.fixPlayer.player.Opened || !(e.FullPath == this.fixPlayer.player.MediaInfo.Format.name))
        return;
      this.fixPlayer.Close();
    }

    private void Events_FolderRemoved(object sender, EventManager.FolderChangedEventArgs e)
    {
      this.videoBrowser.RemoveFolder(e.eventFolder);
    }

    /// <summary>
    /// Runs from Shown. It points the browser at the event tree root, fills it and starts thumbnail
    /// caching. Changing SelectedIndex from its initial -1 to 1 fires SelectedIndexChanged, so the
    /// folders get sorted by name in ascending order.
    /// </summary>
    private void InitializeBrowser()
    {
      this.videoBrowser.RootFolder = this._videoManager.Events.Root;
      this.videoBrowser.RefreshBrowser(this._videoManager.Events.Root);
      this.videoBrowser.StartCaching();
      this.comboBoxSortType.SelectedIndex = 1;
      this.processVideo.ProcessingStarted += new ProcessVideoEventHandler(this.processVideo_ProcessingStarted);
      this.processVideo.ProcessingTerminated += new ProcessVideoEventHandler(this.processVideo_ProcessingTerminated);
      this.processVideo.ProcessingFinished += new ProcessVideoEventHandler(this.processVideo_ProcessingFinished);
    }

    /// <summary>
    /// Decides whether the start form is needed and shows it. Returns true when the form was shown.
    /// A missing config file counts as a new install and shows the scan choice. An existing config
    /// shows the welcome only in the trial build with showWelcomeMessage set. Any other load error
    /// leaves a default MonitorConfig and counts as an existing config.
    /// </summary>
    public bool CheckConfig()
    {
      bool newConfig = false;
      MonitorConfig monitorConfig = new MonitorConfig();
      try
      {
        monitorConfig = MonitorConfig.Load(MonitorConfig.Location);
      }
      catch (Exception ex)
      {
        if (ex is FileNotFoundException)
          newConfig = true;
      }
      // The welcome screen is offered only to trial users who have not turned it off.
      bool flag2 = monitorConfig.showWelcomeMessage && Protection.IsTrialVersion();
      if (newConfig || flag2)
      {
        this._startForm = new StartForm(newConfig, flag2);
        this._startForm.StartScanning += new EventHandler(this._startForm_StartScanning);
        this._startForm.ShowWelcomeChanged += new EventHandler(this._startForm_ShowWelcomeChanged);
        this._startForm.FormClosed += new FormClosedEventHandler(this._startForm_FormClosed);
        this._startForm.Show();
      }
      // With no config file, scanning has to wait for the start form's StartScanning event, so
      // StartScanning is blocked here.
      this._checkConfig = !newConfig;
      if (!newConfig)
        return flag2;
      return true;
    }

    /// <summary>
    /// Reloads the config before storing the checkbox, so other saved settings are kept. If loading
    /// fails, defaults are saved along with the flag.
    /// </summary>
    private void _startForm_ShowWelcomeChanged(object sender, EventArgs e)
    {
      MonitorConfig monitorConfig = new MonitorConfig();
      try
      {
        monitorConfig = MonitorConfig.Load(MonitorConfig.Location);
      }
      catch
      {
      }
      monitorConfig.showWelcomeMessage = !(sender as StartForm).radioButtonDontShowWelcomeScreen.Checked;
      monitorConfig.Save(MonitorConfig.Location);
    }

    private void _startForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      this._startForm = (StartForm) null;
      if (this.ScanDiskFormIsClosed != null)
        this.ScanDiskFormIsClosed((object) this, new EventArgs());
      // Gives the folders panel the browser's full height again once the start form is gone.
      this.videoBrowser.panelFolders.Height = this.videoBrowser.Height;
    }

    /// <summary>
    /// Handles the first-run choice. Without scanAll, the config is Init-ed and saved as it is.
    /// With scanAll, the user edits the folder lists first. Cancel clears the folders, sends the
    /// start form back to its choice screen and returns without saving or monitoring. Any other
    /// result saves and starts monitoring.
    /// </summary>
    private void _startForm_StartScanning(object sender, EventArgs e)
    {
      MonitorConfig monitorConfig = new MonitorConfig();
      try
      {
        monitorConfig = MonitorConfig.Load(MonitorConfig.Location);
      }
      catch (Exception)
      {
      }
      if (!this._startForm.scanAll)
      {
        monitorConfig.Init();
        monitorConfig.Save(MonitorConfig.Location);
      }
      else
      {
        monitorConfig.Init();
        this.folderManager.Init(monitorConfig.folders, monitorConfig.nmfolders);
        DialogResult dialogResult = this.folderManager.ShowDialog();
        if (dialogResult == DialogResult.OK)
        {
          monitorConfig.folders = this.folderManager.folders;
          monitorConfig.nmfolders = this.folderManager.notMonitoredFolders;
          monitorConfig.fmSize = this.folderManager.Size;
          monitorConfig.fmLocation = this.folderManager.Location;
        }
        if (dialogResult == DialogResult.Cancel)
        {
          // This cleared list is never saved, because the method returns before Save.
          monitorConfig.folders.Clear();
          this._startForm.ReturnToChoose();
          return;
        }
        monitorConfig.Save(MonitorConfig.Location);
      }
      this.StartMonitoringFolders();
    }

    /// <summary>
    /// Shows the scan animation and cancel button; _videoMonitor_ScanningFinished hides them once
    /// the monitor reports it has stopped scanning.
    /// </summary>
    public void StartMonitoringFolders()
    {
      this.ScanAnimShow();
      this._videoMonitor.start();
    }

    /// <summary>
    /// Adds a catalog placeholder flagged Saving for a file that is still being written;
    /// AddSavedVideoEntry later clears the flag.
    /// </summary>
    public void AddRecordingVideoEntry(string fileName)
    {
      VideoEntry videoEntry = new VideoEntry();
      videoEntry.sourceVideoName = fileName;
      videoEntry.SetFlags(VideoEntry.Flags.Saving, true);
      this._videoManager.Videos.Add(videoEntry);
      this._videoManager.Events.Place(videoEntry);
    }

    /// <summary>
    /// Finalizes an entry that was flagged Saving and returns silently for unknown files. A folder
    /// browser is created only when asked for; the render-finished path passes false, so only
    /// browsers already shown are refreshed. The catalog is saved at the end in every case where
    /// the entry exists.
    /// </summary>
    public void AddSavedVideoEntry(string fileName, bool createFolderBrowser)
    {
      VideoEntry videoEntry = this._videoManager.FindEntry(fileName);
      if (videoEntry == null)
        return;
      videoEntry.SetFlags(VideoEntry.Flags.Saving, false);
      this._videoManager.Update(fileName);
      EventFolder eventFolder = this._videoManager.Events.Find(videoEntry);
      if (eventFolder != null)
      {
        VideoFolderBrowser folderBrowser = this.videoBrowser.FindFolderBrowser(eventFolder);
        if (folderBrowser == null && createFolderBrowser)
        {
          folderBrowser = this.videoBrowser.AddFolder(eventFolder);
          this.SortFolders();
          // Rescans the recording folder on a thread-pool thread; no completion handler is
          // attached.
          BackgroundWorker backgroundWorker = new BackgroundWorker();
          backgroundWorker.DoWork += new DoWorkEventHandler(this.wrkr_DoWork);
          backgroundWorker.RunWorkerAsync();
        }
        if (folderBrowser != null)
        {
          folderBrowser.RefreshBrowser();
          this.videoBrowser.RepositionFolderBrowsers();
        }
      }
      this._videoManager.Save();
    }

    /// <summary>
    /// Runs off the UI thread. It calls VideoSettingsManager.CheckFiles on the recording folder,
    /// then calls _videoManager.Update for each top-level file whose extension a default
    /// MonitorConfig accepts.
    /// </summary>
    private void wrkr_DoWork(object sender, DoWorkEventArgs e)
    {
      string recordingFolder = FixPlayer.RecordingFolder;
      VideoSettingsManager.CheckFiles(recordingFolder);
      MonitorConfig monitorConfig = new MonitorConfig();
      foreach (string file in Directory.GetFiles(recordingFolder, "*.*", SearchOption.TopDirectoryOnly))
      {
        if (monitorConfig.checkExtension(file))
          this._videoManager.Update(file);
      }
    }

    /// <summary>
    /// Registers the rendered output as saved without creating a new folder browser. If a restart
    /// is pending, the main form, found by name in OpenForms, restarts the application.
    /// </summary>
    private void processVideo_ProcessingFinished(
      object sender,
      ProcessVideoEventArgs eventArgs)
    {
      ProcessVideoItem processVideoItem = eventArgs.item as ProcessVideoItem;
      this.AddSavedVideoEntry(processVideoItem.toolConfig.outputFile, false);
      if (!Program.Restart)
        return;
      MainForm mainForm = (MainForm) Application.OpenForms["MainForm"];
      mainForm.RestartApplication();
    }

    /// <summary>
    /// Drops the catalog entry for an aborted render and tries to delete the partial output file; a
    /// failed delete is ignored. The restart check sits in finally, so it runs whether or not
    /// File.Delete throws.
    /// </summary>
    private void processVideo_ProcessingTerminated(
      object sender,
      ProcessVideoEventArgs eventArgs)
    {
      ProcessVideoItem processVideoItem = eventArgs.item as ProcessVideoItem;
      this._videoManager.Delete(processVideoItem.toolConfig.outputFile);
      try
      {
        File.Delete(processVideoItem.toolConfig.outputFile);
      }
      catch
      {
      }
      finally
      {
        if (Program.Restart)
        {
          MainForm mainForm = (MainForm) Application.OpenForms["MainForm"];
          mainForm.RestartApplication();
        }
      }
    }

    /// <summary>
    /// Creates a Saving placeholder for the render output that inherits the input's Imported flag.
    /// For example, an imported input gives an output with Imported and Saving both set. Inputs
    /// that are not in the catalog get no placeholder.
    /// </summary>
    private void processVideo_ProcessingStarted(
      object sender,
      ProcessVideoEventArgs eventArgs)
    {
      ProcessVideoItem processVideoItem = eventArgs.item as ProcessVideoItem;
      VideoEntry inputEntry = this._videoManager.FindEntry(processVideoItem.toolConfig.inputFile);
      if (inputEntry == null)
        return;
      VideoEntry outputEntry = new VideoEntry();
      outputEntry.sourceVideoName = processVideoItem.toolConfig.outputFile;
      outputEntry.SetFlags(VideoEntry.Flags.Imported, (inputEntry.flags & VideoEntry.Flags.Imported) != 0);
      outputEntry.SetFlags(VideoEntry.Flags.Saving, true);
      this._videoManager.Videos.Add(outputEntry);
      this._videoManager.Events.Place(outputEntry);
    }

    /// <summary>
    /// Needs at least one folder browser, because the fallback refreshes FolderBrowsers[0] when the
    /// new path's folder is not in the tree. If the renamed file is the one in the player (compared
    /// case-insensitively), the player is pointed at the new path and its decorator is shown.
    /// </summary>
    private void _videoMonitor_VideoRenamed(object sender, RenamedEventArgs e)
    {
      if (this.videoBrowser.FolderBrowsers.Count == 0)
        return;
      EventFolder folder = this._videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
      if (folder != null)
        this.videoBrowser.RefreshBrowser(folder);
      else
        this.videoBrowser.FolderBrowsers[0].RefreshBrowser();
      if (this.fixPlayer.MediaInfo.Format.name.ToLowerInvariant() != e.OldFullPath.ToLowerInvariant())
        return;
      this.fixPlayer.player.PlayerWrapper.VideoName = e.FullPath;
      this.fixPlayer.playerDecorator.Show();
    }

    /// <summary>
    /// Refreshes the folder that holds the changed file, or the first browser when that folder is
    /// not in the event tree.
    /// </summary>
    private void _videoMonitor_VideoChanged(object sender, FileSystemEventArgs e)
    {
      if (this.videoBrowser.FolderBrowsers.Count == 0)
        return;
      EventFolder folder = this._videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
      if (folder != null)
      {
        this.videoBrowser.RefreshBrowser(folder);
        return;
      }
      this.videoBrowser.FolderBrowsers[0].RefreshBrowser();
    }

    /// <summary>
    /// Removes the old browser and rewrites the entry's path before the manager renames the folder.
    /// The immediate refresh then adds a browser for the new path again if that folder still has
    /// videos and is still included.
    /// </summary>
    private void _videoMonitor_FolderRenamed(object sender, RenamedEventArgs e)
    {
      EventFolder folder = this._videoManager.Events.Find(e.OldFullPath, EventEntry.Type.Folder);
      if (folder != null)
      {
        this.videoBrowser.RemoveFolder(folder);
        folder.Entry.eventPath = e.FullPath;
      }
      this._videoManager.RenameFolder(e.OldFullPath, e.FullPath);
      this.BrowserRefreshElapsed();
    }

    private void _videoMonitor_FolderDeleted(object sender, FolderDeletedEventArgs e)
    {
      this._videoManager.RemoveFolder(e.folderPath);
      this.videoBrowser.RemoveFolder(e.eventFolder);
    }

    /// <summary>
    /// Closes the start form only when it is not showing the welcome screen. The animation stays
    /// while the monitor still reports scanning, for example after a restart. The final video
    /// counts go to the usage tracker.
    /// </summary>
    private void _videoMonitor_ScanningFinished(object sender, EventArgs e)
    {
      if (this._startForm != null && !this._startForm.WelcomeScreenVisible)
        this._startForm.Close();
      if (!this._videoMonitor.StillScanning)
        this.ScanAnimHide();
      this.labelScanning.Text = "";
      int importedVideos = this.videoBrowser.NumberOfImportedVideos;
      int monitoredVideos = this.videoBrowser.NumberOfMonitoredVideos;
      BBPing.TrackNumOfImportedVideos(importedVideos);
      BBPing.TrackNumOfVideos(monitoredVideos);
    }

    public bool StillScanning
    {
      get
      {
        return this._videoMonitor.StillScanning;
      }
    }

    /// <summary>
    /// Disposes the browser's skin images, then stops monitoring and saves the catalog; a failure
    /// in either step shows the same database-save error.
    /// </summary>
    private void Form1_FormClosed(object sender, FormClosedEventArgs e)
    {
      this.videoBrowser.FHSkinBack.Dispose();
      this.videoBrowser.FHSkinEnhance.Dispose();
      this.videoBrowser.FHSkinSave.Dispose();
      this.videoBrowser.FHSkinFolder.Dispose();
      try
      {
        this._videoMonitor.stop();
        this._videoManager.Save();
      }
      catch (Exception)
      {
        MessageBox.Show(Localization.useString("strLocDatabaseSaveUnable"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void eventFolderTree_FolderChanged(
      object sender,
      EventManager.FolderChangedEventArgs e)
    {
      this.videoBrowser.RefreshBrowser(e.eventFolder);
    }

    /// <summary>
    /// Applies the stored thumbnail zoom; the Zoom setter resizes thumbnails even when the value is
    /// unchanged.
    /// </summary>
    internal void SetupDesktop(DesktopConfig desktopConfig)
    {
      this.desktopConfig = desktopConfig;
      this.Zoom = desktopConfig.thumbnailsSize;
    }

    /// <summary>
    /// Records the selection only; timerVideoSelect_Tick opens it once a tick passes with no newer
    /// selection. For example: select A, the tick after that clears the changed flag, and the
    /// following tick opens A. A null entry cancels a pending selection.
    /// </summary>
    private void videoBrowser_VideoSelected(object sender, VideoSelectedEventArgs e)
    {
      lock (this._selectedVideoLock)
      {
        this._selectedVideo = e.videoEntry;
        this._selectedVideoChanged = true;
      }
    }

    /// <summary>
    /// Seeks to the stored selection start after loading the settings, then raises
    /// PlayerSettingsChanged with null event args.
    /// </summary>
    private void LoadPlayerVideoSettings()
    {
      this.fixPlayer.LoadPlayerVideoSettings();
      this.fixPlayer.player.Seek(this.fixPlayer.player.SelectionStart);
      if (this.PlayerSettingsChanged == null)
        return;
      this.PlayerSettingsChanged((object) this, (EventArgs) null);
    }

    public void SavePlayerVideoSettings()
    {
      this.fixPlayer.SavePlayerVideoSettings();
    }

    private void buttonImport_Click(object sender, EventArgs e)
    {
      this.Import();
    }

    private void videoBrowser_SaveClicked(object sender, VideoFolderEventArgs e)
    {
      this.SaveToDisk(e.videoFolderBrowser);
    }

    private void videoBrowser_EnhanceClicked(object sender, VideoFolderEventArgs e)
    {
      this.AutoEnhance(e.videoFolderBrowser);
    }

    /// <summary>
    /// A double-click switches the main form to its Enhance tab.
    /// </summary>
    private void videoBrowser_VideoDoubleClicked(object sender, EventArgs e)
    {
      ((MainForm) Application.OpenForms["MainForm"]).ShowTab(MainFormTabs.Enhance);
    }

    /// <summary>
    /// Track bar position, 0 to 60 as set in InitializeComponent.
    /// </summary>
    public int Zoom
    {
      get
      {
        return this.trackBarZoom.Value;
      }
      set
      {
        // When the value changes, only the track bar is updated here; when it is equal, the
        // thumbnail size is applied directly so the browser still matches.
        if (this.trackBarZoom.Value != value)
          this.trackBarZoom.Value = value;
        else
          this.SetZoomValue();
      }
    }

    private void trackBarZoom_Scroll(object sender, EventArgs e)
    {
      this.SetZoomValue();
    }

    private void SetZoomValue()
    {
      // Width is value + 100, and height is that width / 1.33, truncated. Value 60 gives 160 x 120
      // (160 / 1.33 = 120.3), and value 0 gives 100 x 75.
      Size thumbSize = new Size(this.trackBarZoom.Value + 100, (int) ((this.trackBarZoom.Value + 100) / 1.33f));
      this.videoBrowser.ThumbSize = thumbSize;
    }

    private void trackBarZoom_ScrollingBegin(object sender, EventArgs e)
    {
      // Thumbnails are drawn as wireframes while the knob is being dragged and return to normal at
      // ScrollingEnd.
      this.videoBrowser.WireframeThumbs = true;
    }

    private void trackBarZoom_ScrollingEnd(object sender, EventArgs e)
    {
      this.videoBrowser.WireframeThumbs = false;
    }

    /// <summary>
    /// Returns true, after showing the upgrade form, when a trial user asks for any restricted
    /// feature: more than one video, output taller than 576, clean or vintage filters on any
    /// selected video, super-resolution or mp4. Full builds always get false.
    /// </summary>
    private bool ShouldBeUpgraded(
      VideoFolderBrowser videoFolderBrowser,
      bool superRes,
      Size outputSize,
      bool mp4output)
    {
      if (Protection.IsTrialVersion())
      {
        bool multiple = videoFolderBrowser.SelectedItems.Count > 1;
        bool larger = outputSize.Height > 576;
        bool clean = false;
        bool vintage = false;
        bool flag = superRes;
        // Filters count only when the saved config HasRegFilters. The scan stops early once both
        // clean and vintage are found.
        foreach (ListViewItem selectedItem in videoFolderBrowser.SelectedItems)
        {
          VideoEntry tag = selectedItem.Tag as VideoEntry;
          VideoSettings videoSettings = VideoSettingsManager.Load(tag.sourceVideoName);
          if (videoSettings != null && videoSettings.fixConfig.HasRegFilters)
          {
            if (videoSettings.fixConfig.clean)
              clean = true;
            if (videoSettings.fixConfig.vintage)
              vintage = true;
          }
          if (clean && vintage)
            break;
        }
        if (clean || vintage || (flag || larger || multiple || mp4output))
        {
          new SaveUpgradeForm(multiple, larger, clean, vintage, flag, mp4output).ShowDialog();
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Queues each selected video for rendering with the options chosen in the save popup. The
    /// upgrade check runs twice: first with no output options, so only multiple selection and
    /// filters count (Size.Empty has height 0), then again with the chosen frame size,
    /// super-resolution and format.
    /// </summary>
    private void SaveToDisk(VideoFolderBrowser videoFolderBrowser)
    {
      if (videoFolderBrowser.SelectedItems.Count == 0)
      {
        string str = Localization.useString("strLocSelectEnhancedVideoToSave");
        MessageBox.Show(str, Application.ProductName);
      }
      else
      {
        // Writes the open video's current edits to disk, so the VideoSettings loaded below include
        // them.
        if (this.fixPlayer.player.Opened)
          this.SavePlayerVideoSettings();
        if (this.ShouldBeUpgraded(videoFolderBrowser, false, Size.Empty, false))
          return;
        ShareSavePopup shareSavePopup = new ShareSavePopup();
        shareSavePopup.InputFrameSize = this.fixPlayer.player.VideoSize;
        shareSavePopup.BatchSavingMode = videoFolderBrowser.SelectedItems.Count > 1;
        shareSavePopup.SetDialog();
        if (shareSavePopup.ShowDialog() == DialogResult.Cancel || this.ShouldBeUpgraded(videoFolderBrowser, shareSavePopup.Clean2xSuperRes, shareSavePopup.SelectedFrameSize, shareSavePopup.Format == "mp4"))
          return;
        FixConfig lastFixConfig = (FixConfig) null;
        ToolConfig lastToolConfig = (ToolConfig) null;
        foreach (ListViewItem selectedItem in videoFolderBrowser.SelectedItems)
        {
          VideoEntry tag = selectedItem.Tag as VideoEntry;
          // Videos that are already in the render queue are skipped, so saving again does not add
          // duplicates.
          if (this.processVideo.FindItem(tag.sourceVideoName) == null)
          {
            VideoSettings videoSettings = VideoSettingsManager.Load(tag.sourceVideoName);
            ToolConfig toolConfig = new ToolConfig();
            toolConfig.inputFile = videoSettings.Folder + "\\" + videoSettings.fileName;
            toolConfig.outputFile = ProcessVideo.GetOutputFileName(videoSettings.Folder, Path.GetFileNameWithoutExtension(videoSettings.fileName), shareSavePopup.Format);
            toolConfig.useGPU = this.desktopConfig.useGPU;
            toolConfig.startTimestamp = videoSettings.selectionStart;
            toolConfig.endTimestamp = videoSettings.selectionEnd;
            toolConfig.duration = tag.duration;
            toolConfig.frameSize = shareSavePopup.SelectedFrameSize;
            toolConfig.qualitySettings = shareSavePopup.QualitySettings;
            toolConfig.qualitySettings.mediaLooksPriority = this.desktopConfig.mediaLooksPriority;
            toolConfig.videoAspect = videoSettings.videoAspect;
            toolConfig.GPUDeviceId = this.desktopConfig.CUDADeviceId;
            bool superRes = shareSavePopup.Clean2xSuperRes;
            // Keeps super-resolution only when the source is at most 576 tall, a frame size was
            // chosen, and that size is not shorter than the source. For example, a 480-tall source
            // kept for a 960-tall output; a 360-tall output or a 720-tall source turns it off.
            if (superRes)
            {
              int height = tag.videoSize.Height;
              if (height > 576 || shareSavePopup.SelectedFrameSize == Size.Empty || shareSavePopup.SelectedFrameSize.Height < height && shareSavePopup.SelectedFrameSize != Size.Empty)
                superRes = false;
            }
            FixConfig fixConfig = (FixConfig) videoSettings.fixConfig.Copy();
            fixConfig.clean2xSuperRes = superRes;
            // The trial build renders with clean, vintage and super-resolution removed.
            if (Protection.IsTrialVersion())
            {
              fixConfig.clean = false;
              fixConfig.vintage = false;
              fixConfig.clean2xSuperRes = false;
            }
            ProcessVideoItem processVideoItem = new ProcessVideoItem(this.processVideo, toolConfig, fixConfig);
            BBPing.TrackInputVideoSize(tag.videoSize);
            this.processVideo.Items.Add((RenderVideoItem) processVideoItem);
            // Copies kept only for the tracking calls below; they stay null if every selected
            // video was already queued.
            lastFixConfig = (FixConfig) fixConfig.Copy();
            lastToolConfig = toolConfig.Copy();
          }
        }
        BBPing.TrackFilters(lastFixConfig);
        BBPing.TrackOutputLocation(BBPing.OutputLocation.fs_batch);
        BBPing.TrackBatchSaveCount(videoFolderBrowser.SelectedItems.Count);
        BBPing.TrackToolConfig(lastToolConfig);
        // Counts the whole queue, including earlier items. When rendering is already busy, the new
        // items are only added to the queue here.
        if (this.processVideo.Items.Count <= 0)
          return;
        this.fixPlayer.Pause();
        if (this.processVideo.Busy())
          return;
        this.renderPopup.Minimized = false;
        this.renderPopup.Show();
        this.processVideo.Render();
      }
    }

    /// <summary>
    /// Applies the one-click settings to each selected video that is tall enough and marks it
    /// Modified. The open video's settings are saved first and reloaded afterwards, so the player
    /// neither overwrites the new config nor shows stale values.
    /// </summary>
    private void AutoEnhance(VideoFolderBrowser videoFolderBrowser)
    {
      if (this.fixPlayer.player.Opened)
        this.SavePlayerVideoSettings();
      foreach (ListViewItem selectedItem in videoFolderBrowser.SelectedItems)
      {
        VideoEntry tag = selectedItem.Tag as VideoEntry;
        if (FixConfig.AllowEnhance(tag.videoSize.Height))
        {
          VideoSettings videoSettings = VideoSettingsManager.Load(tag.sourceVideoName);
          FixConfig.AutoEnhance(true, ref videoSettings.fixConfig, this.desktopConfig.oneClickFixConfig);
          VideoSettingsManager.Save(videoSettings);
          tag.SetFlags(VideoEntry.Flags.Modified, true);
        }
      }
      if (this.fixPlayer.player.Opened)
        this.LoadPlayerVideoSettings();
      videoFolderBrowser.UpdateHeader();
      videoFolderBrowser.Invalidate(true);
    }

    /// <summary>
    /// Opens the folder manager with the stored lists, size and location. OK saves them. Cancel
    /// returns with nothing changed. Any other result, OK included, restarts monitoring with all
    /// thumbnails regenerated.
    /// </summary>
    internal void ShowFolderManager()
    {
      MonitorConfig monitorConfig = new MonitorConfig();
      try
      {
        monitorConfig = MonitorConfig.Load(MonitorConfig.Location);
      }
      catch (Exception)
      {
      }
      this.folderManager.Init(monitorConfig.folders, monitorConfig.nmfolders);
      this.folderManager.SetSizeAndLocation(monitorConfig.fmSize, monitorConfig.fmLocation);
      DialogResult dialogResult = this.folderManager.ShowDialog();
      MainForm mainForm = (MainForm) Application.OpenForms["MainForm"];
      mainForm.Refresh();
      if (dialogResult == DialogResult.OK)
      {
        monitorConfig.folders = this.folderManager.folders;
        monitorConfig.nmfolders = this.folderManager.notMonitoredFolders;
        monitorConfig.fmSize = this.folderManager.Size;
        monitorConfig.fmLocation = this.folderManager.Location;
        monitorConfig.Save(MonitorConfig.Location);
      }
      if (dialogResult == DialogResult.Cancel)
        return;
      this._videoManager.RefreshAllThumbnails = true;
      this._videoMonitor.restart();
      this.ScanAnimShow();
    }

    private void buttonCollapseAll_Click(object sender, EventArgs e)
    {
      this.videoBrowser.CollapseAll();
    }

    private void buttonExpandAll_Click(object sender, EventArgs e)
    {
      this.videoBrowser.ExpandAll();
    }

    private void comboBoxSortType_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.SortFolders();
    }

    /// <summary>
    /// Index 1 sorts by name in ascending order; any other index, including -1, sorts by date in
    /// descending order.
    /// </summary>
    private void SortFolders()
    {
      if (this.comboBoxSortType.SelectedIndex == 1)
        this.videoBrowser.SortFolders(CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Ascending);
      else
        this.videoBrowser.SortFolders(CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Descending);
    }

    /// <summary>
    /// Repaints the main form after the file dialog closes, before the possibly slow import starts.
    /// </summary>
    internal void Import()
    {
      DialogResult dialogResult = this.openFileDialog.ShowDialog();
      MainForm mainForm = MainForm.GetMainForm((Control) this);
      mainForm.Refresh();
      if (dialogResult != DialogResult.OK)
        return;
      this.Import(this.openFileDialog.FileNames);
    }

    /// <summary>
    /// Clears the search so new imports are visible. Each file must pass the extension check and
    /// then CheckVideoSize on the frame size that thumbnail creation reports; only OK files are
    /// added. Rejected files show an error, where an Abort result from ExceptionForm opens the help
    /// page. After the loop, the most recently added entry is selected in the imported gallery. The
    /// monitor is restarted even when nothing was added.
    /// </summary>
    internal void Import(string[] fileNames)
    {
      if (this.textBoxSearch.Text != "")
        this.textBoxSearch.Text = "";
      VideoEntry videoEntry = (VideoEntry) null;
      foreach (string fileName in fileNames)
      {
        if (!(fileName == ""))
        {
          if (!this._videoMonitor.Config.checkExtension(fileName))
          {
            string str = Localization.useString("strLocNotValidVideoFile");
            ExceptionForm exceptionForm = new ExceptionForm();
            exceptionForm.LinkText = Localization.useString("strLocLearn");
            exceptionForm.Message = fileName + "\r\n" + str;
            if (exceptionForm.ShowDialog() == DialogResult.Abort)
            {
              try
              {
                HttpHelper.OpenInBrowser("http://www.videoenhancer.example/support/faq/what_video_formats_are_supported");
              }
              catch (Exception)
              {
              }
            }
          }
          else
          {
            // Filled by createThumbnail through ref; CheckVideoSize only sees the frame size.
            double duration = 0.0;
            Size frameSize = Size.Empty;
            this._videoManager.createThumbnail(fileName, ref duration, ref frameSize);
            switch (this._videoManager.CheckVideoSize(frameSize))
            {
              case VideoManager.CheckVideoState.OK:
                videoEntry = this._videoManager.Add(fileName, true);
                continue;
              case VideoManager.CheckVideoState.Invalid:
                string invalidText = Localization.useString("strLocNotValidVideoFile");
                string invalidLinkText = Localization.useString("strLocLearn");
                ExceptionForm exceptionForm = new ExceptionForm();
                exceptionForm.LinkText = invalidLinkText;
                exceptionForm.Message = fileName + "\r\n" + invalidText;
                if (exceptionForm.ShowDialog() != DialogResult.Abort)
                  continue;
                try
                {
                  HttpHelper.OpenInBrowser("http://www.videoenhancer.example/support/faq/what_video_formats_are_supported");
                  continue;
                }
                catch (Exception)
                {
                  continue;
                }
              case VideoManager.CheckVideoState.TooLarge:
                string text = Localization.useString("strLocTooLargeVideoFile");
                MessageBox.Show(fileName + "\r\n" + text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                continue;
              default:
                continue;
            }
          }
        }
      }
      if (videoEntry != null)
      {
        try
        {
          // The imported gallery is the folder with an empty path and type Imported; a browser is
          // created for it on first use and the folders are sorted again.
          EventFolder importedFolder = this._videoManager.Events.Find("", EventEntry.Type.Imported);
          VideoFolderBrowser fb = this.videoBrowser.FindFolderBrowser(importedFolder);
          if (fb == null)
          {
            fb = this.videoBrowser.AddFolder(importedFolder);
            this.SortFolders();
          }
          fb.RefreshBrowser();
          int index = 0;
          // index follows every list item, so AddSelection gets the matching position; clearing
          // first leaves only the new video selected.
          foreach (ListViewItem listViewItem in fb.listView.Items)
          {
            if (listViewItem.Tag == videoEntry)
            {
              fb.listView.ClearSelection();
              fb.listView.AddSelection(index);
            }
            ++index;
          }
          // Scrolls the browser back to the top; any failure in this display step is ignored, and
          // the catalog is still saved.
          this.videoBrowser.carmelVScrollBar.Value = 0;
        }
        catch (Exception)
        {
        }
        this._videoManager.Save();
      }
      this._videoMonitor.restart();
    }

    /// <summary>
    /// Shows the reminder bar and filters the whole tree by the search text. For a Japanese UI the
    /// quoted term comes before the localized phrase. The bar is hidden only after the refresh,
    /// once the text is empty.
    /// </summary>
    private void textBoxSearch_TextChanged(object sender, EventArgs e)
    {
      bool searching = this.textBoxSearch.Text != "";
      if (searching)
      {
        this.panelReminder.Visible = true;
        string str = Localization.useString("strLocDisplayResultsFor");
        this.labelReminder.Text = str + " \"" + this.textBoxSearch.Text + "\"";
        if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
          this.labelReminder.Text = " \"" + this.textBoxSearch.Text + "\"" + str;
      }
      this.videoBrowser.SearchString = this.textBoxSearch.Text;
      this.videoBrowser.RefreshBrowser(this._videoManager.Events.Root);
      if (!searching)
      {
        this.panelReminder.Visible = false;
        this.labelReminder.Text = "";
      }
    }

    /// <summary>
    /// Changes flags on the entry for the video open in the player, not on the browser's selection.
    /// The header is repainted only when the flags really changed.
    /// </summary>
    internal void UpdateSelectedVideoFlags(
      VideoEntry.Flags flags,
      bool set)
    {
      if (!this.fixPlayer.player.Opened)
        return;
      VideoEntry videoEntry = this._videoManager.FindEntry(this.fixPlayer.MediaInfo.Format.name);
      if (videoEntry == null)
        return;
      VideoEntry.Flags oldFlags = videoEntry.flags;
      videoEntry.SetFlags(flags, set);
      if (videoEntry.flags == oldFlags)
        return;
      this.videoBrowser.SelectedFolderBrowser.UpdateHeader();
      this.videoBrowser.SelectedFolderBrowser.Invalidate(true);
    }

    /// <summary>
    /// Matches the path case-insensitively against the event tree. A folder that is not found is
    /// not monitored. Non-Folder entries, such as the imported gallery, count as monitored once
    /// found. Folder entries defer to the monitor config.
    /// </summary>
    public bool IsFolderMonitored(string path)
    {
      bool monitored = false;
      EventFolder eventFolder = (EventFolder) null;
      foreach (EventFolder folder in this._videoManager.Events.Folders)
      {
        if (folder.Entry.eventPath.ToLowerInvariant() == path.ToLowerInvariant())
        {
          eventFolder = folder;
          break;
        }
      }
      if (eventFolder != null)
        monitored = eventFolder.Entry.eventType != EventEntry.Type.Folder || this._videoMonitor.Config.isMonitored(path);
      return monitored;
    }

    /// <summary>
    /// Reconciles folder browsers with the event tree and the monitor's include and exclude lists,
    /// then keeps the view scrolled to the same folder. The first valid browser with Top &gt; 0
    /// serves as the anchor; its folder and Top are saved before browsers are added or removed.
    /// </summary>
    public void BrowserRefreshElapsed()
    {
      VideoFolderBrowser otherFolderBrowser = (VideoFolderBrowser) null;
      for (int index = 0; index < this.videoBrowser.FolderBrowsers.Count; ++index)
      {
        VideoFolderBrowser folderBrowser = this.videoBrowser.FolderBrowsers[index];
        if (folderBrowser.Valid && folderBrowser.Top > 0)
        {
          otherFolderBrowser = folderBrowser;
          break;
        }
      }
      EventFolder otherEventFolder = otherFolderBrowser != null ? otherFolderBrowser.EventFolder : (EventFolder) null;
      int anchorTop = -1;
      if (otherFolderBrowser != null)
        anchorTop = otherFolderBrowser.Top;
      bool changed = false;
      // Iterates backwards because excluded folders are removed from Folders inside the loop.
      for (int index1 = this._videoManager.Events.Folders.Count - 1; index1 >= 0; --index1)
      {
        EventFolder folder = this._videoManager.Events.Folders[index1];
        bool included = true;
        // The longest matching include must beat the longest matching exclude; Contains is used,
        // not a prefix test. With include C:\Videos (9 characters) and exclude C:\Videos\Old (13),
        // C:\Videos\Old\A scores 9 against 13 and is excluded, while C:\Videos\New scores 9
        // against 0 and is included. A path that matches neither list ties at 0 and is excluded.
        if (folder.Entry.eventType == EventEntry.Type.Folder)
        {
          string eventPath = folder.Entry.eventPath;
          int longestInclude = 0;
          foreach (string includedFolder in this._videoMonitor.Config.folders)
          {
            if (eventPath.Contains(includedFolder))
              longestInclude = Math.Max(longestInclude, includedFolder.Length);
          }
          int longestExclude = 0;
          foreach (string nmfolder in this._videoMonitor.Config.nmfolders)
          {
            if (eventPath.Contains(nmfolder))
              longestExclude = Math.Max(longestExclude, nmfolder.Length);
          }
          included = longestInclude > longestExclude;
        }
        // Folders with no video matching the current search are skipped entirely, so their
        // browsers are neither added nor removed here.
        if (folder.ValidVideosCount(this.videoBrowser.SearchString) > 0)
        {
          VideoFolderBrowser folderBrowser = this.videoBrowser.FindFolderBrowser(folder);
          if (folderBrowser == null)
          {
            if (included)
            {
              folderBrowser = this.videoBrowser.AddFolder(folder);
              changed = true;
            }
          }
          else if (!included)
          {
            this.videoBrowser.RemoveFolder(folder);
            changed = true;
          }
          // An excluded folder also leaves the event tree. Otherwise folderBrowser is non-null
          // here, either found or just added.
          if (!included)
            this._videoManager.Events.Folders.Remove(folder);
          else if (folderBrowser.listView.Items.Count != folder.ValidVideosCount(this.videoBrowser.SearchString))
          {
            changed = true;
            try
            {
              folderBrowser.RefreshBrowser();
            }
            catch
            {
            }
          }
          else if (folderBrowser.listView.checksumVideoNames != folderBrowser.ThumbImages.checksumVideoNames)
            folderBrowser.CacheThumbsAsync();
        }
      }
      // With nothing added, removed or refreshed, nothing is saved, sorted or scrolled.
      if (!changed)
        return;
      this._videoManager.Save();
      this.SortFolders();
      // The anchor's browser is looked up again by folder, because sorting and removal may have
      // changed the list.
      if (otherEventFolder != null)
        otherFolderBrowser = this.videoBrowser.FindFolderBrowser(otherEventFolder);
      if (otherFolderBrowser == null)
        return;
      int anchorIndex = this.videoBrowser.FolderBrowsers.IndexOf(otherFolderBrowser);
      if (anchorIndex <= -1 || anchorIndex >= this.videoBrowser.FolderBrowsers.Count)
        return;
      // heightAbove is the new height of the valid browsers above the anchor. scrollShift is zero
      // when the anchor already sits at its old Top, so nothing needs to move.
      int heightAbove = 0;
      for (int index1 = 0; index1 < anchorIndex; ++index1)
      {
        VideoFolderBrowser folderBrowser = this.videoBrowser.FolderBrowsers[index1];
        if (folderBrowser.Valid)
          heightAbove += folderBrowser.CalculateNewHeight(this.videoBrowser.panelFolders.ClientRectangle.Width);
      }
      int scrollShift = this.videoBrowser.panelFolders.VerticallyScrolledPosition + anchorTop - heightAbove;
      if (scrollShift == 0)
        return;
      // This scroll position puts the anchor back at its old Top. For example, heightAbove 900 and
      // anchorTop 200 scroll to 700. vsmax adds the heights of the anchor and every valid browser
      // below it, giving the total scroll range.
      int singleValue = heightAbove - anchorTop;
      int vsmax = heightAbove;
      for (int index1 = anchorIndex; index1 < this.videoBrowser.FolderBrowsers.Count; ++index1)
      {
        VideoFolderBrowser folderBrowser = this.videoBrowser.FolderBrowsers[index1];
        if (folderBrowser.Valid)
          vsmax += folderBrowser.CalculateNewHeight(this.videoBrowser.panelFolders.ClientRectangle.Width);
      }
      this.videoBrowser.panelFolders.SetVerticallyScrolledPosition(singleValue, vsmax);
      this.videoBrowser.RepositionFolderBrowsers();
    }

    /// <summary>
    /// Drops the refresh while a scroll bar is being dragged; the drag-end handler runs it once
    /// afterwards.
    /// </summary>
    private void timerBrowserRefresh_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (this._skipRefresh)
        this._refreshSkipped = true;
      else
        this.BrowserRefreshElapsed();
    }

    /// <summary>
    /// Fills the browser and raises BrowserFirstShown before making the browser visible.
    /// </summary>
    private void BrowseWorkspace_Shown(object sender, EventArgs e)
    {
      this.InitializeBrowser();
      if (this.BrowserFirstShown != null)
        this.BrowserFirstShown((object) this, new EventArgs());
      if (this.videoBrowser.Visible)
        return;
      this.videoBrowser.Visible = true;
    }

    private void videoBrowser_Layout(object sender, LayoutEventArgs e)
    {
    }

    /// <summary>
    /// Takes a selection only after one full tick with no newer change, then opens it. The previous
    /// video's settings are saved and it is closed first. GPU use is set before opening, and the
    /// entry's real size and duration come from the player. Any exception is ignored, and
    /// selectedVideo is cleared at the end either way.
    /// </summary>
    private void timerVideoSelect_Tick(object sender, EventArgs e)
    {
      if (this.selectedVideo != null)
        return;
      lock (this._selectedVideoLock)
      {
        if (!this._selectedVideoChanged && this._selectedVideo != null)
        {
          this.selectedVideo = this._selectedVideo;
          this._selectedVideo = (VideoEntry) null;
        }
        this._selectedVideoChanged = false;
      }
      if (this.selectedVideo != null)
      {
        try
        {
          if (this.fixPlayer.player.Opened)
          {
            this.SavePlayerVideoSettings();
            this.fixPlayer.Close();
          }
          this.CheckGPUMemory(this.selectedVideo.videoSize);
          this.fixPlayer.Open(this.selectedVideo.sourceVideoName);
          if (this.fixPlayer.player.Opened)
          {
            this.VideoEntryFromPlayer(this.selectedVideo);
            this.LoadPlayerVideoSettings();
            this.fixPlayer.player.ShowPlayer();
          }
        }
        catch (Exception)
        {
        }
      }
      this.selectedVideo = (VideoEntry) null;
    }

    /// <summary>
    /// Turns off GPU processing for the player when GPU use is configured, the video is at least
    /// 1080 tall and TotalGPUMemory reports under 480. The warning appears only while
    /// showGPUMemoryWarning is set, and its checkbox is saved only when the dialog returns OK. In
    /// every other case the player's GPU setting is reset to the config value.
    /// </summary>
    private void CheckGPUMemory(Size vSize)
    {
      if (this.desktopConfig.useGPU && vSize.Height >= 1080 && (long) GPU.TotalGPUMemory(this.desktopConfig.CUDADeviceId) < 480L)
      {
        string strMessage = Localization.useString("strLocEnhancing1080p");
        if (this.desktopConfig.showGPUMemoryWarning)
        {
          MessageFormWithCheckbox formWithCheckbox = new MessageFormWithCheckbox();
          formWithCheckbox.TextMessage = strMessage;
          if (formWithCheckbox.ShowDialog((IWin32Window) this) == DialogResult.OK)
          {
            this.desktopConfig.showGPUMemoryWarning = !formWithCheckbox.DontShowAgain;
            this.desktopConfig.Save();
          }
        }
        this.fixPlayer.UseGPU = false;
      }
      else
      {
        if (this.fixPlayer.UseGPU == this.desktopConfig.useGPU)
          return;
        this.fixPlayer.UseGPU = this.desktopConfig.useGPU;
      }
    }

    public void OpenFromDevice(string device)
    {
      try
      {
        if (this.fixPlayer.player.Opened)
        {
          this.SavePlayerVideoSettings();
          this.fixPlayer.Close();
        }
        this.fixPlayer.Open("dev://" + device);
        this.fixPlayer.VideoSourceType = SourceType.Device;
        this.ClearAllSelectionsAndFocus();
        this.fixPlayer.Play();
        if (!this.fixPlayer.player.Opened)
          return;
        this.fixPlayer.player.ShowPlayer();
        this.fixPlayer.ResetSection();
        this.LoadPlayerVideoSettings();
        this.videoBrowser_VideoSelected((object) this, new VideoSelectedEventArgs((VideoEntry) null, (ListViewItem) null));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Copies the size and duration the player measured onto the catalog entry.
    /// </summary>
    private void VideoEntryFromPlayer(VideoEntry videoEntry)
    {
      videoEntry.videoSize = this.fixPlayer.MediaInfo.Video.Size;
      videoEntry.duration = this.fixPlayer.MediaInfo.Format.duration;
    }

    public void DeleteSelectedVideo()
    {
      this.videoBrowser.DeleteSelectedVideo();
    }

    /// <summary>
    /// Works only with exactly one selected video. After confirmation, it closes the player if that
    /// file is open, removes the entry from the event tree, and moves the file to the Recycle Bin;
    /// errors are shown to the user.
    /// </summary>
    private void videoBrowser_DeleteClicked(object sender, VideoFolderEventArgs e)
    {
      if (e.videoFolderBrowser.SelectedItems.Count != 1)
        return;
      VideoEntry tag = (VideoEntry) e.videoFolderBrowser.SelectedItems[0].Tag;
      string str = Localization.useString("strLocSureToDeleteVideoFile");
      DialogResult dialogResult = MessageBox.Show(string.Format(str, (object) Path.GetFileName(tag.sourceVideoName)), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      if (dialogResult != DialogResult.Yes)
        return;
      try
      {
        if (tag.sourceVideoName == this.fixPlayer.MediaInfo.Format.name)
          this.fixPlayer.Close();
        this._videoManager.Events.Remove(tag);
        Win32API.DeleteToRecycleBin(tag.sourceVideoName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Takes each selected video out of the imported gallery. An entry that no other folder holds
    /// is deleted from the catalog. When the gallery has no videos left, its browser and folder are
    /// removed. The catalog is saved once at the end.
    /// </summary>
    private void videoBrowser_RemoveGalleryClicked(object sender, VideoFolderEventArgs e)
    {
      foreach (ListViewItem selectedItem in e.videoFolderBrowser.SelectedItems)
      {
        VideoEntry tag = selectedItem.Tag as VideoEntry;
        tag.SetFlags(VideoEntry.Flags.Imported, false);
        if (this.fixPlayer.player.Opened && tag.sourceVideoName == this.fixPlayer.MediaInfo.Format.name)
          this.fixPlayer.Close();
        EventFolder eventFolder = this._videoManager.Events.Find("", EventEntry.Type.Imported);
        if (eventFolder != null)
          eventFolder.Videos.Remove(tag);
        if (this._videoManager.Events.Find(tag) == null)
          this._videoManager.Delete(tag.sourceVideoName);
        if (eventFolder != null && eventFolder.ValidVideosCount("") == 0)
        {
          this.videoBrowser.RemoveFolder(eventFolder);
          this._videoManager.Events.Root.Folders.Remove(eventFolder);
        }
      }
      this._videoManager.Save();
    }

    public void HideControls()
    {
      this.videoBrowser.Visible = false;
    }

    /// <summary>
    /// Shows the browser again only on the next tick of timerHideControls; the tick stops the
    /// timer, so it fires once.
    /// </summary>
    public void ShowControls()
    {
      this.timerHideControls.Start();
    }

    private void timerHideControls_Tick(object sender, EventArgs e)
    {
      this.timerHideControls.Stop();
      this.videoBrowser.Visible = true;
    }

    private void ScanAnimShow()
    {
      this.processAnim.Visible = true;
      this.processAnim.Start();
      this.buttonCancelScanning.Visible = true;
    }

    private void ScanAnimHide()
    {
      this.buttonCancelScanning.Visible = false;
      this.processAnim.Stop();
      this.processAnim.Visible = false;
    }

    /// <summary>
    /// Starts the periodic BrowserRefreshElapsed reconcile.
    /// </summary>
    internal void StartRefresh()
    {
      this.timerBrowserRefresh.Enabled = true;
    }

    /// <summary>
    /// Does nothing when CheckConfig found no config file; in that case the start form's
    /// StartScanning handler begins monitoring instead.
    /// </summary>
    internal void StartScanning()
    {
      if (!this._checkConfig)
        return;
      this.ScanAnimShow();
      this._videoMonitor.start();
    }

    /// <summary>
    /// Reading this focuses the start form as a side effect.
    /// </summary>
    public bool ScanDiskFormIsActive
    {
      get
      {
        if (this._startForm != null)
          this._startForm.Focus();
        return this._startForm != null;
      }
    }

    private void buttonClearSearch_Click(object sender, EventArgs e)
    {
      this.textBoxSearch.Text = "";
      this.textBoxSearch.Focus();
    }

    private void pictureMagnGlass_Click(object sender, EventArgs e)
    {
      this.textBoxSearch.Focus();
    }

    /// <summary>
    /// Tag holds 1 when the player had focus as the mouse entered. After the drag, focus goes back
    /// to the player in that case and to the browser otherwise, and Tag is reset to 0.
    /// </summary>
    private void trackBarZoom_MouseCaptureChanged(object sender, EventArgs e)
    {
      if ((int) this.trackBarZoom.Tag == 1)
        MainForm.GetMainForm((Control) this).SetPlayerFocus();
      else
        this.videoBrowser.Focus();
      this.trackBarZoom.Tag = (object) 0;
    }

    private void trackBarZoom_MouseEnter(object sender, EventArgs e)
    {
      this.trackBarZoom.Tag = (object) (MainForm.GetMainForm((Control) this).IsPlayerFocused ? 1 : 0);
    }

    private void buttonViewAll_Click(object sender, EventArgs e)
    {
      this.textBoxSearch.Text = "";
    }

    /// <summary>
    /// Keeps the reminder text 6 px to the right of the view-all button whenever the button's
    /// layout changes.
    /// </summary>
    private void buttonViewAll_Layout(object sender, LayoutEventArgs e)
    {
      this.labelReminder.Left = this.buttonViewAll.Right + 6;
    }

    private void videoBrowser_ScrollBarDragBegins(object sender, EventArgs e)
    {
      this._refreshSkipped = false;
      this._skipRefresh = true;
    }

    /// <summary>
    /// Runs one refresh if any timer tick was dropped during the drag.
    /// </summary>
    private void videoBrowser_ScrollBarDragEnds(object sender, EventArgs e)
    {
      this._skipRefresh = false;
      if (!this._refreshSkipped)
        return;
      this.BrowserRefreshElapsed();
      this._refreshSkipped = false;
    }

    private void buttonImport_Resize(object sender, EventArgs e)
    {
      this.PositionTopLeftControls();
    }

    /// <summary>
    /// Asks for confirmation while showStopScanningConfirmation is set; the don't-show-again choice
    /// changes desktopConfig in memory only, since nothing here saves it.
    /// </summary>
    private void buttonCancelScanning_Click(object sender, EventArgs e)
    {
      if (this.desktopConfig.showStopScanningConfirmation)
      {
        StopScanningConfirmationDialog scanningConfirmationDialog = new StopScanningConfirmationDialog();
        if (scanningConfirmationDialog.ShowDialog() != DialogResult.OK)
          return;
        this.desktopConfig.showStopScanningConfirmation = !scanningConfirmationDialog.DontShowAgain;
      }
      this._videoMonitor.StopScanning();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires their events. The zoom track bar runs from 0 to 60 and starts
    /// at 60. The refresh timer has a 5000 ms interval. timerVideoSelect starts enabled with the
    /// default Windows Forms interval.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (BrowseWorkspace));
      this.panelHeader = new Panel();
      this.panelClient = new CarmelBufferedPanel();
      this.buttonClearSearch = new CarmelButton();
      this.pictureMagnGlass = new CarmelButton();
      this.textBoxSearch = new CarmelRenderedTextBox();
      this.panelLeft = new CarmelBufferedPanel();
      this.buttonImport = new CarmelRenderedButton();
      this.comboBoxSortType = new CarmelComboBox();
      this.buttonCollapseAll = new CarmelButton();
      this.buttonExpandAll = new CarmelButton();
      this.panelFooter = new Panel();
      this.buttonCancelScanning = new CarmelButton();
      this.labelScanning = new Label();
      this.processAnim = new Animation();
      this.pictureZoom = new PictureBox();
      this.trackBarZoom = new CarmelTrackBar();
      this.openFileDialog = new OpenFileDialog();
      this.timerBrowserRefresh = new System.Timers.Timer();
      this.timerVideoSelect = new System.Windows.Forms.Timer(this.components);
      this.timerHideControls = new System.Windows.Forms.Timer(this.components);
      this.toolTip1 = new ToolTip(this.components);
      this.panelReminder = new CarmelPanel();
      this.labelReminder = new Label();
      this.buttonViewAll = new CarmelRenderedButton();
      this.videoBrowser = new VideoBrowser();
      this.panelHeader.SuspendLayout();
      this.panelClient.SuspendLayout();
      this.panelLeft.SuspendLayout();
      this.panelFooter.SuspendLayout();
      ((ISupportInitialize) this.pictureZoom).BeginInit();
      this.timerBrowserRefresh.BeginInit();
      this.panelReminder.SuspendLayout();
      this.SuspendLayout();
      this.panelHeader.BackColor = Color.FromArgb(235, 235, 235);
      this.panelHeader.Controls.Add((Control) this.panelClient);
      this.panelHeader.Controls.Add((Control) this.panelLeft);
      resources.ApplyResources((object) this.panelHeader, "panelHeader");
      this.panelHeader.Name = "panelHeader";
      this.panelClient.Controls.Add((Control) this.buttonClearSearch);
      this.panelClient.Controls.Add((Control) this.pictureMagnGlass);
      this.panelClient.Controls.Add((Control) this.textBoxSearch);
      resources.ApplyResources((object) this.panelClient, "panelClient");
      this.panelClient.MinimumSize = new Size(250, 0);
      this.panelClient.Name = "panelClient";
      resources.ApplyResources((object) this.buttonClearSearch, "buttonClearSearch");
      this.buttonClearSearch.DialogResult = DialogResult.None;
      this.buttonClearSearch.DoDPIResize = true;
      this.buttonClearSearch.DrawBorder = true;
      this.buttonClearSearch.Image = (Image) Resources.search_clear_up;
      this.buttonClearSearch.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonClearSearch.ImageDisabled = (Image) Resources.search_clear_up;
      this.buttonClearSearch.ImageDown = (Image) Resources.search_clear_down;
      this.buttonClearSearch.ImageOver = (Image) Resources.search_clear_over;
      this.buttonClearSearch.Name = "buttonClearSearch";
      this.buttonClearSearch.NeighborButton = (CarmelButton) null;
      this.buttonClearSearch.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonClearSearch.TextLeftOffset = 0;
      this.buttonClearSearch.TextTopOffset = 0;
      this.buttonClearSearch.Click += new EventHandler(this.buttonClearSearch_Click);
      resources.ApplyResources((object) this.pictureMagnGlass, "pictureMagnGlass");
      this.pictureMagnGlass.DialogResult = DialogResult.None;
      this.pictureMagnGlass.DoDPIResize = true;
      this.pictureMagnGlass.DrawBorder = true;
      this.pictureMagnGlass.Image = (Image) Resources.search_mag_glass_icon;
      this.pictureMagnGlass.ImageAlign = ContentAlignment.MiddleCenter;
      this.pictureMagnGlass.ImageDisabled = (Image) Resources.search_mag_glass_icon_disabled;
      this.pictureMagnGlass.ImageDown = (Image) Resources.search_mag_glass_icon_down;
      this.pictureMagnGlass.ImageOver = (Image) Resources.search_mag_glass_icon_over;
      this.pictureMagnGlass.Name = "pictureMagnGlass";
      this.pictureMagnGlass.NeighborButton = (CarmelButton) null;
      this.pictureMagnGlass.TabStop = false;
      this.pictureMagnGlass.TextAlign = ContentAlignment.MiddleCenter;
      this.pictureMagnGlass.TextLeftOffset = 0;
      this.pictureMagnGlass.TextTopOffset = 0;
      this.pictureMagnGlass.Click += new EventHandler(this.pictureMagnGlass_Click);
      resources.ApplyResources((object) this.textBoxSearch, "textBoxSearch");
      this.textBoxSearch.BackColor = Color.FromArgb(235, 235, 235);
      this.textBoxSearch.CutLeftEdge = true;
      this.textBoxSearch.CutRightEdge = true;
      this.textBoxSearch.MaxLength = 32767;
      this.textBoxSearch.Multiline = false;
      this.textBoxSearch.MultilineHeight = 21;
      this.textBoxSearch.Name = "textBoxSearch";
      this.textBoxSearch.PasswordChar = char.MinValue;
      this.textBoxSearch.ReadOnly = false;
      this.textBoxSearch.TextAlign = HorizontalAlignment.Left;
      this.textBoxSearch.UseSystemPasswordChar = false;
      this.textBoxSearch.TextChanged += new EventHandler(this.textBoxSearch_TextChanged);
      this.panelLeft.Controls.Add((Control) this.buttonImport);
      this.panelLeft.Controls.Add((Control) this.comboBoxSortType);
      this.panelLeft.Controls.Add((Control) this.buttonCollapseAll);
      this.panelLeft.Controls.Add((Control) this.buttonExpandAll);
      resources.ApplyResources((object) this.panelLeft, "panelLeft");
      this.panelLeft.Name = "panelLeft";
      this.buttonImport.ButtonSkinHeight = -1;
      this.buttonImport.ButtonSkinWidth = 84;
      this.buttonImport.DialogResult = DialogResult.None;
      this.buttonImport.DisabledIconOpacity = (byte) byte.MaxValue;
      this.buttonImport.DisabledOpacity = (byte) byte.MaxValue;
      this.buttonImport.DoDPIResize = true;
      this.buttonImport.DrawBorder = false;
      resources.ApplyResources((object) this.buttonImport, "buttonImport");
      this.buttonImport.Image = (Image) resources.GetObject("buttonImport.Image");
      this.buttonImport.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonImport.ImageDisabled = (Image) null;
      this.buttonImport.ImageDown = (Image) null;
      this.buttonImport.ImageIcon = (Image) Resources.import_icon;
      this.buttonImport.ImageIconDisabled = (Image) Resources.import_icon_disabled;
      this.buttonImport.ImageIconDown = (Image) Resources.import_icon;
      this.buttonImport.ImageIconDownOver = (Image) Resources.import_icon;
      this.buttonImport.ImageIconOver = (Image) Resources.import_icon;
      this.buttonImport.ImageIconPosition = new Point(0, 0);
      this.buttonImport.ImageOver = (Image) null;
      this.buttonImport.Name = "buttonImport";
      this.buttonImport.NeighborButton = (CarmelButton) null;
      this.buttonImport.PreRendered = false;
      this.buttonImport.RenderButtonOnTextChange = true;
      this.buttonImport.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.LargeButtons;
      this.buttonImport.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonImport.TextLeftOffset = 12;
      this.buttonImport.TextTopOffset = 0;
      this.toolTip1.SetToolTip((Control) this.buttonImport, resources.GetString("buttonImport.ToolTip"));
      this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
      this.buttonImport.Resize += new EventHandler(this.buttonImport_Resize);
      this.comboBoxSortType.BackColor = Color.FromArgb(235, 235, 235);
      this.comboBoxSortType.ButtonImage = (Image) Resources.sort_btn_up;
      this.comboBoxSortType.ButtonImageDown = (Image) Resources.sort_btn_down;
      this.comboBoxSortType.ButtonImageOver = (Image) Resources.sort_btn_over;
      this.comboBoxSortType.ButtonWidth = 28;
      this.comboBoxSortType.DrawMode = DrawMode.Normal;
      this.comboBoxSortType.DropDownHeight = 106;
      this.comboBoxSortType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxSortType.DropDownWidth = 140;
      this.comboBoxSortType.DroppedDown = false;
      resources.ApplyResources((object) this.comboBoxSortType, "comboBoxSortType");
      this.comboBoxSortType.ForeColor = SystemColors.ControlText;
      this.comboBoxSortType.FormattingEnabled = true;
      this.comboBoxSortType.Items.AddRange(new object[2]
      {
        resources.GetString("comboBoxSortType.Items"),
        resources.GetString("comboBoxSortType.Items1")
      });
      this.comboBoxSortType.Name = "comboBoxSortType";
      this.comboBoxSortType.SelectedIndex = -1;
      this.comboBoxSortType.SelectedIndexChanged += new EventHandler(this.comboBoxSortType_SelectedIndexChanged);
      this.buttonCollapseAll.DialogResult = DialogResult.None;
      this.buttonCollapseAll.DoDPIResize = true;
      this.buttonCollapseAll.DrawBorder = false;
      this.buttonCollapseAll.Image = (Image) Resources.thumb_view_btn_up;
      this.buttonCollapseAll.ImageAlign = ContentAlignment.MiddleRight;
      this.buttonCollapseAll.ImageDisabled = (Image) null;
      this.buttonCollapseAll.ImageDown = (Image) Resources.thumb_view_btn_down;
      this.buttonCollapseAll.ImageOver = (Image) Resources.thumb_view_btn_over;
      resources.ApplyResources((object) this.buttonCollapseAll, "buttonCollapseAll");
      this.buttonCollapseAll.Name = "buttonCollapseAll";
      this.buttonCollapseAll.NeighborButton = (CarmelButton) null;
      this.buttonCollapseAll.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonCollapseAll.TextLeftOffset = 0;
      this.buttonCollapseAll.TextTopOffset = 0;
      this.toolTip1.SetToolTip((Control) this.buttonCollapseAll, resources.GetString("buttonCollapseAll.ToolTip"));
      this.buttonCollapseAll.Click += new EventHandler(this.buttonExpandAll_Click);
      this.buttonExpandAll.DialogResult = DialogResult.None;
      this.buttonExpandAll.DoDPIResize = true;
      this.buttonExpandAll.DrawBorder = false;
      this.buttonExpandAll.Image = (Image) Resources.list_view_btn_up;
      this.buttonExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonExpandAll.ImageDisabled = (Image) null;
      this.buttonExpandAll.ImageDown = (Image) Resources.list_view_btn_down;
      this.buttonExpandAll.ImageOver = (Image) Resources.list_view_btn_over;
      resources.ApplyResources((object) this.buttonExpandAll, "buttonExpandAll");
      this.buttonExpandAll.Name = "buttonExpandAll";
      this.buttonExpandAll.NeighborButton = (CarmelButton) null;
      this.buttonExpandAll.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonExpandAll.TextLeftOffset = 0;
      this.buttonExpandAll.TextTopOffset = 0;
      this.toolTip1.SetToolTip((Control) this.buttonExpandAll, resources.GetString("buttonExpandAll.ToolTip"));
      this.buttonExpandAll.Click += new EventHandler(this.buttonCollapseAll_Click);
      this.panelFooter.BackColor = Color.FromArgb(235, 235, 235);
      this.panelFooter.Controls.Add((Control) this.buttonCancelScanning);
      this.panelFooter.Controls.Add((Control) this.labelScanning);
      this.panelFooter.Controls.Add((Control) this.processAnim);
      this.panelFooter.Controls.Add((Control) this.pictureZoom);
      this.panelFooter.Controls.Add((Control) this.trackBarZoom);
      resources.ApplyResources((object) this.panelFooter, "panelFooter");
      this.panelFooter.Name = "panelFooter";
      this.buttonCancelScanning.BackColor = Color.Transparent;
      resources.ApplyResources((object) this.buttonCancelScanning, "buttonCancelScanning");
      this.buttonCancelScanning.DialogResult = DialogResult.None;
      this.buttonCancelScanning.DoDPIResize = true;
      this.buttonCancelScanning.DrawBorder = false;
      this.buttonCancelScanning.Image = (Image) Resources.close_btn;
      this.buttonCancelScanning.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonCancelScanning.ImageDisabled = (Image) Resources.close_btn_disabled;
      this.buttonCancelScanning.ImageDown = (Image) Resources.close_btn_down;
      this.buttonCancelScanning.ImageOver = (Image) Resources.close_btn_over;
      this.buttonCancelScanning.Name = "buttonCancelScanning";
      this.buttonCancelScanning.NeighborButton = (CarmelButton) null;
      this.buttonCancelScanning.TabStop = false;
      this.buttonCancelScanning.TextAlign = ContentAlignment.MiddleLeft;
      this.buttonCancelScanning.TextLeftOffset = 0;
      this.buttonCancelScanning.TextTopOffset = 0;
      this.toolTip1.SetToolTip((Control) this.buttonCancelScanning, resources.GetString("buttonCancelScanning.ToolTip"));
      this.buttonCancelScanning.Click += new EventHandler(this.buttonCancelScanning_Click);
      resources.ApplyResources((object) this.labelScanning, "labelScanning");
      this.labelScanning.AutoEllipsis = true;
      this.labelScanning.Name = "labelScanning";
      this.processAnim.BackColor = Color.Transparent;
      this.processAnim.Images = (ArrayList) resources.GetObject("processAnim.Images");
      this.processAnim.Interval = 500;
      resources.ApplyResources((object) this.processAnim, "processAnim");
      this.processAnim.Name = "processAnim";
      resources.ApplyResources((object) this.pictureZoom, "pictureZoom");
      this.pictureZoom.BackColor = Color.Transparent;
      this.pictureZoom.ErrorImage = (Image) null;
      this.pictureZoom.Image = (Image) Resources.zoom_thumb_icon;
      this.pictureZoom.InitialImage = (Image) null;
      this.pictureZoom.Name = "pictureZoom";
      this.pictureZoom.TabStop = false;
      this.trackBarZoom.BackColor = Color.Transparent;
      this.trackBarZoom.BarLeft = 0;
      this.trackBarZoom.DefaultValue = -1;
      resources.ApplyResources((object) this.trackBarZoom, "trackBarZoom");
      this.trackBarZoom.DrawFocusedRect = false;
      this.trackBarZoom.ImageBack = (Bitmap) null;
      this.trackBarZoom.ImageBar = (Bitmap) resources.GetObject("trackBarZoom.ImageBar");
      this.trackBarZoom.ImageKnobDisabled = Resources.slider_knob_disabled;
      this.trackBarZoom.ImageKnobDown = Resources.slider_knob_down;
      this.trackBarZoom.ImageKnobNorm = Resources.trackbar_knob;
      this.trackBarZoom.ImageKnobOver = Resources.slider_knob_over;
      this.trackBarZoom.ImageTick = (Bitmap) null;
      this.trackBarZoom.KnobTop = 0;
      this.trackBarZoom.LargeChange = 10;
      this.trackBarZoom.LockingValue = -1;
      this.trackBarZoom.Maximum = 60;
      this.trackBarZoom.Minimum = 0;
      this.trackBarZoom.Name = "trackBarZoom";
      this.trackBarZoom.ProcessMouseWheel = true;
      this.trackBarZoom.RenderBar = false;
      this.trackBarZoom.ScrollingIdle = 200;
      this.trackBarZoom.SmallChange = 8;
      this.trackBarZoom.TickFrequency = 12;
      this.trackBarZoom.TickMarks = CarmelTrackBarShowTickMarks.No;
      this.trackBarZoom.Value = 60;
      this.trackBarZoom.ScrollingBegin += new EventHandler(this.trackBarZoom_ScrollingBegin);
      this.trackBarZoom.MouseCaptureChanged += new EventHandler(this.trackBarZoom_MouseCaptureChanged);
      this.trackBarZoom.Scroll += new EventHandler(this.trackBarZoom_Scroll);
      this.trackBarZoom.ScrollingEnd += new EventHandler(this.trackBarZoom_ScrollingEnd);
      this.trackBarZoom.MouseEnter += new EventHandler(this.trackBarZoom_MouseEnter);
      this.timerBrowserRefresh.Interval = 5000.0;
      this.timerBrowserRefresh.SynchronizingObject = (System.ComponentModel.ISynchronizeInvoke) this;
      this.timerBrowserRefresh.Elapsed += new ElapsedEventHandler(this.timerBrowserRefresh_Elapsed);
      this.timerVideoSelect.Enabled = true;
      this.timerVideoSelect.Tick += new EventHandler(this.timerVideoSelect_Tick);
      this.timerHideControls.Tick += new EventHandler(this.timerHideControls_Tick);
      this.panelReminder.BackColor = Color.Transparent;
      this.panelReminder.BackgroundImage = (Image) Resources.reminder_bar_bck;
      this.panelReminder.BackgroundImageClient = (Image) null;
      resources.ApplyResources((object) this.panelReminder, "panelReminder");
      this.panelReminder.BackgroundImageTop = (Image) null;
      this.panelReminder.BackImageStyle = CarmelPanel.ImageStyle.TileHorizontally;
      this.panelReminder.Controls.Add((Control) this.labelReminder);
      this.panelReminder.Controls.Add((Control) this.buttonViewAll);
      this.panelReminder.ForeColor = Color.White;
      this.panelReminder.Name = "panelReminder";
      this.panelReminder.ReceiveMouseEvents = true;
      resources.ApplyResources((object) this.labelReminder, "labelReminder");
      this.labelReminder.BackColor = Color.Transparent;
      this.labelReminder.Name = "labelReminder";
      this.buttonViewAll.BackColor = Color.Transparent;
      this.buttonViewAll.ButtonSkinHeight = -1;
      this.buttonViewAll.ButtonSkinWidth = -1;
      this.buttonViewAll.DialogResult = DialogResult.None;
      this.buttonViewAll.DisabledIconOpacity = (byte) byte.MaxValue;
      this.buttonViewAll.DisabledOpacity = (byte) byte.MaxValue;
      this.buttonViewAll.DoDPIResize = true;
      this.buttonViewAll.DrawBorder = true;
      resources.ApplyResources((object) this.buttonViewAll, "buttonViewAll");
      this.buttonViewAll.ForeColor = SystemColors.ControlText;
      this.buttonViewAll.Image = (Image) resources.GetObject("buttonViewAll.Image");
      this.buttonViewAll.ImageAlign = ContentAlignment.MiddleCenter;
      this.buttonViewAll.ImageDisabled = (Image) null;
      this.buttonViewAll.ImageDown = (Image) null;
      this.buttonViewAll.ImageIcon = (Image) null;
      this.buttonViewAll.ImageIconDisabled = (Image) null;
      this.buttonViewAll.ImageIconDown = (Image) null;
      this.buttonViewAll.ImageIconDownOver = (Image) null;
      this.buttonViewAll.ImageIconOver = (Image) null;
      this.buttonViewAll.ImageIconPosition = new Point(-1, -1);
      this.buttonViewAll.ImageOver = (Image) null;
      this.buttonViewAll.Name = "buttonViewAll";
      this.buttonViewAll.NeighborButton = (CarmelButton) null;
      this.buttonViewAll.PreRendered = false;
      this.buttonViewAll.RenderButtonOnTextChange = true;
      this.buttonViewAll.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.LargeButtons;
      this.buttonViewAll.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonViewAll.TextLeftOffset = 0;
      this.buttonViewAll.TextTopOffset = 0;
      this.buttonViewAll.Layout += new LayoutEventHandler(this.buttonViewAll_Layout);
      this.buttonViewAll.Click += new EventHandler(this.buttonViewAll_Click);
      this.videoBrowser.BackColor = Color.FromArgb(200, 200, 200);
      resources.ApplyResources((object) this.videoBrowser, "videoBrowser");
      this.videoBrowser.Name = "videoBrowser";
      this.videoBrowser.RootFolder = null;
      this.videoBrowser.ThumbSize = new Size(100, 100);
      this.videoBrowser.WireframeThumbs = false;
      this.videoBrowser.ScrollBarDragEnds += new EventHandler(this.videoBrowser_ScrollBarDragEnds);
      this.videoBrowser.DeleteClicked += new VideoFolderEventHandler(this.videoBrowser_DeleteClicked);
      this.videoBrowser.RemoveGalleryClicked += new VideoFolderEventHandler(this.videoBrowser_RemoveGalleryClicked);
      this.videoBrowser.AutoEnhanceClicked += new VideoFolderEventHandler(this.videoBrowser_EnhanceClicked);
      this.videoBrowser.Layout += new LayoutEventHandler(this.videoBrowser_Layout);
      this.videoBrowser.SaveClicked += new VideoFolderEventHandler(this.videoBrowser_SaveClicked);
      this.videoBrowser.ScrollBarDragBegins += new EventHandler(this.videoBrowser_ScrollBarDragBegins);
      this.videoBrowser.VideoSelected += new VideoSelectedEventHandler(this.videoBrowser_VideoSelected);
      this.videoBrowser.VideoDoubleClicked += new EventHandler(this.videoBrowser_VideoDoubleClicked);
      resources.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(200, 200, 200);
      this.Controls.Add((Control) this.videoBrowser);
      this.Controls.Add((Control) this.panelFooter);
      this.Controls.Add((Control) this.panelReminder);
      this.Controls.Add((Control) this.panelHeader);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = nameof (BrowseWorkspace);
      this.Shown += new EventHandler(this.BrowseWorkspace_Shown);
      this.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
      this.panelHeader.ResumeLayout(false);
      this.panelClient.ResumeLayout(false);
      this.panelLeft.ResumeLayout(false);
      this.panelFooter.ResumeLayout(false);
      ((ISupportInitialize) this.pictureZoom).EndInit();
      this.timerBrowserRefresh.EndInit();
      this.panelReminder.ResumeLayout(false);
      this.panelReminder.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
