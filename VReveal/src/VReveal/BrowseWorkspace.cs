/*
 * Hosts the media gallery in a borderless form that is not top level. It owns the video database
 * manager, the folder monitor, the import manager and the thumbnail strip queue, and passes their
 * events on to the gallery browser, the folder lists and the attached player. Monitor and manager
 * events only set refresh flags. BrowserRefreshElapsed applies those flags, on a 5 second timer
 * and when some handlers call it, and then selects any pending entry. Selecting a gallery item
 * saves and closes the current video and opens the new one in FixPlayer with its settings and
 * strip image. FixPlayer must be assigned and SetupDesktop called before the form is shown,
 * because Shown, selection and RSS setup all read them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using VReveal.UsageTracking;
using VReveal.Controls;
using VReveal.Share;
using PanoramaViewer = VReveal.Fix.PanoramaViewer;
using VReveal.Fix;
using VReveal.Browse;
using AldeZo.presenter;
using AldeZo.model;
using Shell = DrareLio.Shell.Tools;
using System.Text;

namespace VReveal
{
	/// <summary>
	/// A form that is not top level and is embedded by its owner; the gallery, the filters, the
	/// scan status bar and the RSS strip all live here and share the fields below.
	/// </summary>
	public class BrowseWorkspace : System.Windows.Forms.Form
	{
		/// <summary>
		/// Feed address for the trial build, passed through UploadServices.OutsideHosts.Map once at
		/// type load; InitializeRssComponents chooses between this one and the next.
		/// </summary>
		private static string RSS_ADDRESS_FREE = UploadServices.OutsideHosts.Map("http://www.videoapp.example/feed/v3/feed.xml");
		/// <summary>
		/// Feed address for the full build; which of the two is used depends on
		/// DrmUtil.Protection.IsTrialVersion().
		/// </summary>
		private static string RSS_ADDRESS_PREMIUM = UploadServices.OutsideHosts.Map("http://www.videoapp.example/feed/v3p/feed.xml");		

		/// <summary>
		/// Raised by LoadPlayerVideoSettings with null event args, after the player has loaded the
		/// settings of a newly opened video.
		/// </summary>
		public event EventHandler PlayerSettingsChanged;
		public event EventHandler ScanDiskFormIsClosed;
		
		private VReveal.Fix.FixPlayer fixPlayer;
		/// <summary>
		/// The player is injected rather than created here; assigning it wires navigation and
		/// end-of-stream events back into this form, so it must be set before SetupDesktop, which
		/// adds a click handler to it.
		/// </summary>
		public VReveal.Fix.FixPlayer FixPlayer {
			get { return fixPlayer; }
			set {
				fixPlayer = value;
                // Previous, next and repeat-all requests from the player all end in the private
                // navigation overloads with wrapping on.
                fixPlayer.SelectPrevVideo += fixPlayer_SelectPrevVideo;
                fixPlayer.SelectNextVideo += fixPlayer_SelectNextVideo;
                fixPlayer.EndOfStreamAndRepeatAll += fixPlayer_EndOfStreamAndRepeatAll;
                
                // The decorator asks these callbacks whether to draw its navigation buttons; both
                // answers depend only on the favorites in the browser.
                fixPlayer.playerDecorator.ShowNextButton += new PlayerDecorator.ShowNavigationButtonDelegate(playerDecorator_ShowNextButton);
                fixPlayer.playerDecorator.ShowPrevButton += new PlayerDecorator.ShowNavigationButtonDelegate(playerDecorator_ShowPrevButton);
			}
		}

		/// <summary>
		/// Shows the button when the browser holds at least one favorite. The one exception is when
		/// that favorite is the selected video itself: with favorites [A] and A selected, nothing
		/// is left to move to, so this returns false.
		/// </summary>
		private bool playerDecorator_ShowPrevButton(PlayerDecorator sender)
		{
			bool show = false;

			VideoEntry.FlagsEx flagsEx = VideoEntry.FlagsEx.Favorite;
			List<VideoEntry> entries = this.videoBrowser.FindAllEntries(flagsEx);
			show = entries.Count > 0;
			if (entries.Count == 1 && this.SelectedVideo == entries[0]) { show = false; }

			return show;
		}

		/// <summary>
		/// Same test as the previous-button callback: at least one favorite, but not a single
		/// favorite that is already selected.
		/// </summary>
		private bool playerDecorator_ShowNextButton(PlayerDecorator sender)
		{
			bool show = false;

			VideoEntry.FlagsEx flagsEx = VideoEntry.FlagsEx.Favorite;
			List<VideoEntry> entries = this.videoBrowser.FindAllEntries(flagsEx);
			show = entries.Count > 0;
			if (entries.Count == 1 && this.SelectedVideo == entries[0]) { show = false; }

			return show;
		}

		private DesktopConfig desktopConfig;
		
		/// <summary>
		/// Watches the monitored folders on disk; its change, rename, delete and scan events drive
		/// the handlers further down.
		/// </summary>
		private VideoMonitor _videoMonitor;
		/// <summary>
		/// Owns the video database, the event-folder tree (Events) and the strip queue. Created in
		/// the constructor and disposed in Dispose.
		/// </summary>
		private VideoManager _videoManager;

		private ImportManager _importManager;
		/// <summary>
		/// Set and cleared only while the browser's scroll bar is being dragged.
		/// </summary>
		private bool _skipRefresh;

		public FolderManagerDialog folderManager;

		/// <summary>
		/// Sticky flag: SetRefreshFlags only ever sets it, and BrowserRefreshElapsed reads it and
		/// clears it.
		/// </summary>
		private bool _refreshFolderTree;
		/// <summary>
		/// Like _refreshFolderTree, but it asks for a lighter RefreshBrowser only.
		/// </summary>
		private bool _refreshVideoBrowser;
        
		/// <summary>
		/// Only videoBrowser_VideoSelected sets this, and only for non-image entries, so it can
		/// point to a video the player failed to open.
		/// </summary>
		private VideoEntry _selectedVideo;
		private ProcessVideo processVideo = ProcessVideo.Instance;
        
		/// <summary>
		/// Created on first use by InitImporter and then reused for every later import.
		/// </summary>
		private ImportWorker _importer;

        private string _strScanning = Localization.useString("strLocScanning");
        /// <summary>
        /// Full untrimmed scan text, kept so labelScanning_Layout can trim it again to the label's
        /// new width.
        /// </summary>
        private string _scanningText = "";
        /// <summary>
        /// Entry to select on the next BrowserRefreshElapsed, after the browser has been rebuilt
        /// and its thumbnail exists.
        /// </summary>
        private VideoEntry _videoEntryToOpen;
        /// <summary>
        /// Counts failed selections within one navigation step. It is reset when a step starts, so
        /// the recursive retries stop after entries.Count tries.
        /// </summary>
        private int _navigationAttempts;
		
		AldeZo.presenter.RssPresenter rssPresenter;

		/// <summary>
		/// ThumbDatabase is opened before the manager is built and is closed again in
		/// Form1_FormClosed. The gallery stays hidden until BrowseWorkspace_Shown has attached it
		/// to the event tree.
		/// </summary>
		public BrowseWorkspace()
		{
			InitializeComponent();

            // Lets the form be placed inside another container as a child control.
            this.TopLevel = false;

			this.videoBrowser.Visible = false;
            
            ThumbDatabase.Open();
            _videoManager = new VideoManager(this);
			
			_videoMonitor = new VideoMonitor(_videoManager);
			_videoMonitor.VideoChanged += new FileSystemEventHandler(_videoMonitor_VideoChanged);
			_videoMonitor.VideoRenamed += new RenamedEventHandler(_videoMonitor_VideoRenamed);

			_videoMonitor.FolderDeleted += new FolderDeletedEventHandler(_videoMonitor_FolderDeleted);
			_videoMonitor.FolderRenamed += new RenamedEventHandler(_videoMonitor_FolderRenamed);

			_videoMonitor.ScanningFinished += new ScanningFinishedEventHandler(_videoMonitor_ScanningFinished);
			_videoMonitor.FolderScanBegin += new FileSystemEventHandler(_videoMonitor_FolderScanBegin);

			// Folder changes ask for a folder-tree rebuild and video changes for a browser
			// refresh. The handlers only set flags, so bursts of events end in one refresh.
			_videoManager.Events.FolderAdded += new EventManager.FolderChangedEventHandler(Events_FolderChanged);
			_videoManager.Events.FolderRemoved += new EventManager.FolderChangedEventHandler(Events_FolderChanged);
			_videoManager.Events.VideoAdded += new EventManager.VideoChangedEventHandler(Events_VideoChanged);
			_videoManager.Events.VideoRemoved += new EventManager.VideoChangedEventHandler(Events_VideoChanged);

			_videoManager.StripeQueue.StripeCreated += new FileCreatedEventHandler(StripeQueue_StripeCreated);
			_videoManager.VideoRemoved +=new FileSystemEventHandler(_videoManager_VideoRemoved);
			
			_importManager = new ImportManager(_videoManager);
			_importManager.Finished += new ImportFinishedEventHandler(_importManager_Finished);
						
			// Four frames for the scanning animation, shown while panelScanning is visible.
			processAnim.Images.Add(Properties.Resources.scan_24_01);
			processAnim.Images.Add(Properties.Resources.scan_24_02);
			processAnim.Images.Add(Properties.Resources.scan_24_03);
			processAnim.Images.Add(Properties.Resources.scan_24_04);

			folderManager = new FolderManagerDialog();
			this.eventListBrowser.ParentFolder = this._videoManager.Events.Root;
            this.videoFolderSelector.ParentFolder = this._videoManager.Events.Root;
			// The event list panel starts collapsed; videoFolderSelector_ShowEventList opens it
			// and buttonCloseFolderBrowser_Click closes it again.
			this.splitContainer1.Panel1Collapsed = true;
		}

        void fixPlayer_SelectPrevVideo(object sender, EventArgs e)
        {
            SelectPrevVideo(true, true);
        }

		void fixPlayer_SelectNextVideo(object sender, EventArgs e)
		{
			SelectNextVideo(true, true);
		}

		/// <summary>
		/// At the end of a repeat-all stream, playback always wraps to the first entry. In full
		/// screen it moves only among favorites; otherwise it moves through all entries.
		/// </summary>
		void fixPlayer_EndOfStreamAndRepeatAll(object sender, EventArgs e)
		{
            if (fixPlayer.FullScreen)
            {
                SelectNextVideo(true, true);
            }
            else
            {
                SelectNextVideo(true, false);
            }
		}

        /// <summary>
        /// Public navigation: all entries, no wrap at the end, so on the last video nothing
        /// happens.
        /// </summary>
        public void SelectNextVideo()
        {
            SelectNextVideo(false, false);
        }

        public void SelectPrevVideo()
        {
            SelectPrevVideo(false, false);
        }

        private void SelectNextVideo(bool ifEndGotoFirst, bool onlyFavorites)
        {
            SelectNextVideo(ifEndGotoFirst, onlyFavorites, null);
        }

        private void SelectPrevVideo(bool ifEndGotoFirst, bool onlyFavorites)
        {
            SelectPrevVideo(ifEndGotoFirst, onlyFavorites, null);
        }

		/// <summary>
		/// Moves to the entry after currentVideo in the browser's list, filtered to favorites when
		/// asked. A null currentVideo starts a new step from SelectedVideo. If the chosen entry
		/// cannot be selected, it recurses with that entry as the new current one, until one
		/// succeeds or the attempt count reaches the list size.
		/// </summary>
		private void SelectNextVideo(bool ifEndGotoFirst, bool onlyFavorites, VideoEntry currentVideo)
		{
			VideoEntry.FlagsEx flagsEx = onlyFavorites ? VideoEntry.FlagsEx.Favorite : VideoEntry.FlagsEx.None;
            if (currentVideo == null) { currentVideo = this.SelectedVideo; _navigationAttempts = 0; }
			List<VideoEntry> entries = this.videoBrowser.FindAllEntries(flagsEx);
			if (entries.Count == 0) { return; }
			int newEntryIndex = -1;
			// Current video is in the filtered list: take the next index, or wrap to 0 when
			// allowed; otherwise -1 means stay put.
			if (entries.Contains(currentVideo))
			{
				int curIndex = entries.IndexOf(currentVideo);
				if (curIndex < entries.Count - 1) { newEntryIndex = curIndex + 1; }
				else if (ifEndGotoFirst) { newEntryIndex = 0; }
				else { newEntryIndex = -1; }
			}
            else if (entries.Count > 0)
            {
                // Current video is not a favorite, so its position in the full list is used. With
                // favorites [A,C,E], full list [A,B,C,D,E] and current B at full index 1, the
                // first favorite with a larger full index is C, which gives newEntryIndex 1. If no
                // favorite comes later, the index stays -1.
                List<VideoEntry> fullEntries = this.videoBrowser.FindAllEntries(VideoEntry.FlagsEx.None);
                if (fullEntries.Contains(currentVideo))
                {
                    int curIndex = fullEntries.IndexOf(currentVideo);
                    for (int i = 0; i < entries.Count; i++)
                    {
                        int checkIndex = fullEntries.IndexOf(entries[i]);
                        if (checkIndex > curIndex)
                        {
                            newEntryIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    // Current video is unknown to the browser, for example nothing is selected, so
                    // navigation starts at the first entry.
                    newEntryIndex = 0;
                }
            }

			if (newEntryIndex != -1)
			{
                VideoEntry entry = entries[newEntryIndex];
                // SelectVideoEntry goes through the browser's selection, which fires VideoSelected
                // and opens the file; playback is started explicitly here as well.
                if (SelectVideoEntry(entry))
                {
                    this.fixPlayer.player.Play();
                    this.fixPlayer.playerControls.SkinPlayButton(true);
                }
                else if (++_navigationAttempts < entries.Count)
                {
                    SelectNextVideo(ifEndGotoFirst, onlyFavorites, entry);
                }
			}
		}

        /// <summary>
        /// Mirror of SelectNextVideo going backwards, with wrap to the last entry when allowed.
        /// Unlike the forward case, a current video missing from the filtered list always jumps to
        /// index 0 and does not search the full list.
        /// </summary>
        private void SelectPrevVideo(bool ifFirstGotoEnd, bool onlyFavorites, VideoEntry currentVideo)
        {
            VideoEntry.FlagsEx flagsEx = onlyFavorites ? VideoEntry.FlagsEx.Favorite : VideoEntry.FlagsEx.None;
            if (currentVideo == null) { currentVideo = this.SelectedVideo; _navigationAttempts = 0; }
            List<VideoEntry> entries = this.videoBrowser.FindAllEntries(flagsEx);
            if (entries.Count == 0) { return; }
            int newEntryIndex = -1;
            if (entries.Contains(currentVideo))
            {
                int curIndex = entries.IndexOf(currentVideo);
                if (curIndex > 0) { newEntryIndex = curIndex - 1; }
                else if (ifFirstGotoEnd) { newEntryIndex = entries.Count - 1; }
                else { newEntryIndex = -1; }
            }
            else if (entries.Count > 0)
            {
                newEntryIndex = 0;
            }

            if (newEntryIndex != -1)
            {
                VideoEntry entry = entries[newEntryIndex];
                if (SelectVideoEntry(entry))
                {
                    this.fixPlayer.player.Play();
                    this.fixPlayer.playerControls.SkinPlayButton(true);
                }
                else if (++_navigationAttempts < entries.Count)
                {
                    SelectPrevVideo(ifFirstGotoEnd, onlyFavorites, entry);
                }
            }
        }

		/// <summary>
		/// Serves the image viewer's previous/next requests among panorama or snapshot entries,
		/// matched by file name. Test requests only report whether moving is possible, which needs
		/// at least two entries. Select requests always wrap: from index 0 backwards gives the last
		/// entry, and from the last forwards gives 0.
		/// </summary>
		private bool SelectPrevNextImage(PrevNextImageSelection select, bool isPanorama, string currentFile, ref string newFile)
		{
			newFile = "";
			VideoEntry.FlagsEx flagsEx = isPanorama ? VideoEntry.FlagsEx.Panorama : VideoEntry.FlagsEx.Snapshot;
			List<VideoEntry> entries = this.videoBrowser.FindAllEntries(flagsEx);
			if (entries.Count <= 1) { return false; }
			
			// Test requests leave newFile empty and do not check whether currentFile is among the
			// entries.
			if (select == PrevNextImageSelection.TestPrev) { return true; } // always do test
			if (select == PrevNextImageSelection.TestNext) { return true; } // always do test

			int curIndex = -1;
			for (int i = 0; i < entries.Count; i++)
			{
				VideoEntry entry = entries[i];
				if (entry.sourceVideoName == currentFile) 
				{
					curIndex = i;
					break;
				}
			}

			// The current file must match an entry's sourceVideoName exactly, including case, or
			// nothing is selected.
			if (curIndex == -1) { return false; }

			int newIndex = -1;
			if (select == PrevNextImageSelection.SelectPrev)
			{
				if (curIndex > 0) { newIndex = curIndex - 1; }
				else { newIndex = entries.Count - 1; }
			}
			else if (select == PrevNextImageSelection.SelectNext)
			{
				if (curIndex < entries.Count - 1) { newIndex = curIndex + 1; }
				else { newIndex = 0; }
			}

			if (newIndex != -1) { newFile = entries[newIndex].sourceVideoName; }

			return newFile != "";
		}

		/// <summary>
		/// Returns the browser's answer, which is false when the entry could not be selected; the
		/// navigation retries above depend on that.
		/// </summary>
		private bool SelectVideoEntry(VideoEntry videoEntry)
		{
			return videoBrowser.SelectVideo(videoEntry);
		}

		/// <summary>
		/// Puts the open video at the head of the strip queue. StripeQueue_StripeCreated then hands
		/// the finished image to the player's timeline.
		/// </summary>
		public void CreateStripForPlayer()
		{
			VideoEntry videoEntry = _videoManager.FindEntry(fixPlayer.player.MediaInfo.Format.name);
			if (videoEntry != null)
			{
				_videoManager.StripeQueue.AddToTopOfQueue(videoEntry);
			}
		}

		private void StripeQueue_StripeCreated(object sender, FileCreatedEventArgs e)
		{
			fixPlayer.SetTimelineStrip(e.fileName);
		}

		/// <summary>
		/// After an import, adds its destination folder to the monitored list once and restarts the
		/// monitor so the new files are scanned. If the config cannot be loaded, nothing is changed
		/// and the monitor is not restarted.
		/// </summary>
		private void StartMonitoringImportedFolder()
		{
			MonitorConfig config = new MonitorConfig();
			try
			{
				config = MonitorConfig.Load(MonitorConfig.Location);
			}
			catch { return; }

			string folderPath = _importManager.DestinationFolder;
			if (!config.folders.Contains(folderPath))
			{
				config.folders.Add(folderPath);
				config.Save(MonitorConfig.Location);
			}
			_videoMonitor.restart();
		}

		/// <summary>
		/// Reports every import result except None in a message box. The icon is chosen from the
		/// result: Error gets an error icon, the no-video results a warning, Canceled information,
		/// and OK none. Only OK goes on to monitor the destination folder.
		/// </summary>
		private void _importManager_Finished(object sender, ImportFinishedEventArgs e)
		{
			if (e.Result == ImporterExitResult.None) { return; }
			MessageBoxIcon messageIcon = MessageBoxIcon.None;
			if (e.Result == ImporterExitResult.Error) { messageIcon = MessageBoxIcon.Error; }
			else if (e.Result == ImporterExitResult.NoVideos || e.Result == ImporterExitResult.NoVideosDevice) { messageIcon = MessageBoxIcon.Warning; }
			else if (e.Result == ImporterExitResult.Canceled) { messageIcon = MessageBoxIcon.Information; }

			MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, messageIcon);
			if (e.Result == ImporterExitResult.OK) { StartMonitoringImportedFolder(); }
		}

		private void _videoMonitor_DatabaseModified(object sender, System.EventArgs e)
		{
			_videoManager.Save();
		}

		public void ClearAllSelectionsAndFocus()
		{
			this.videoBrowser.ClearAllSelectionsAndFocus();
		}

		/// <summary>
		/// The first folder of a scan shows the status bar and starts the animation; every later
		/// folder only replaces the text.
		/// </summary>
		private void _videoMonitor_FolderScanBegin(object sender, FileSystemEventArgs e)
		{
			if (!panelScanning.Visible) 
			{ 
				panelScanning.Visible = true;
				processAnim.Start();
			}
			ScanningText = _strScanning + ": " + e.FullPath;
		}

		/// <summary>
		/// Setting the text trims it to the label width minus 8 pixels, ending in " . . ." when it
		/// does not fit. _scanningText keeps the full text for later trims.
		/// </summary>
		string ScanningText
		{
			get { return _scanningText; }
			set
			{
				_scanningText = value;
				labelScanning.Text = DraneNia.Skin.SkinTools.TrimStringEllipsis(_scanningText, labelScanning, labelScanning.Width - 8, " . . .");
			}
		}

		/// <summary>
		/// Trims the stored text again when the label is laid out, so resizing shows more or less
		/// of the path.
		/// </summary>
		private void labelScanning_Layout(object sender, LayoutEventArgs e)
		{
			labelScanning.Text = DraneNia.Skin.SkinTools.TrimStringEllipsis(_scanningText, labelScanning, labelScanning.Width - 8, " . . .");
		}

		/// <summary>
		/// Closes the player only for a delete of the file it currently has open. The path
		/// comparison is exact and case-sensitive.
		/// </summary>
		private void _videoManager_VideoRemoved(object sender, FileSystemEventArgs e) 
		{
            if ((e.ChangeType == WatcherChangeTypes.Deleted) &&
                (fixPlayer.player.Opened) &&
                (e.FullPath == fixPlayer.player.MediaInfo.Format.name))
            {
                fixPlayer.Close();
            }
        }

		/// <summary>
		/// Combines requests by OR. A request for false never clears a pending true; only
		/// BrowserRefreshElapsed does that.
		/// </summary>
		private void SetRefreshFlags(bool refreshFolderTree, bool refreshVideoBrowser)
		{
			_refreshFolderTree = _refreshFolderTree ? true : refreshFolderTree;
			_refreshVideoBrowser = _refreshVideoBrowser ? true : refreshVideoBrowser;
		}

		private void Events_FolderChanged(object sender, EventManager.FolderChangedEventArgs e)
		{
			SetRefreshFlags(true, false);
		}

		private void Events_VideoChanged(object sender, EventManager.VideoChangedEventArgs e)
		{
			SetRefreshFlags(false, true);
		}

		/// <summary>
		/// Runs from BrowseWorkspace_Shown: it attaches the browser and both folder lists to the
		/// manager's event tree and subscribes to the shared ProcessVideo events.
		/// </summary>
		private void InitializeBrowser()
		{
			this.videoBrowser.EventManager = _videoManager.Events;
			this.videoBrowser.RootFolder = _videoManager.Events.Root;
			
			this.eventListBrowser.RefreshFolders();
            this.videoFolderSelector.RefreshFolders();

			processVideo.ProcessingStarted += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingStarted);
			processVideo.ProcessingTerminated += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingTerminated);
			processVideo.ProcessingFinished += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingFinished);
		}

		/// <summary>
		/// Loads the monitor config; a missing file means a first run, and other load errors keep
		/// the default config. When the welcome dialog is not hidden, it appears on a first run or
		/// whenever the config or the trial asks for it, and it can ask for the sample cache.
		/// Otherwise a first run prepares the cache and saves a new config. In every case scanning
		/// and the strip queue start at the end.
		/// </summary>
		public void CheckConfigAndStartScanning()
		{
			// validate monitor config
			bool newConfig = false;
			MonitorConfig config = new MonitorConfig();
			try
			{
				config = MonitorConfig.Load(MonitorConfig.Location);
			}
			catch(Exception ex)
			{
				if (ex is FileNotFoundException) { newConfig = true; }
			}

			bool hideWelcome = false;
			// The welcome dialog is hidden only for a non-trial build that has feature 1.
			if (!DraneNia.Protection.DrmUtil.Protection.IsTrialVersion() && DraneNia.Protection.DrmUtil.Protection.CheckFeature(1))
			{
				hideWelcome = true;
			}
			if (!hideWelcome)
			{
				bool showAllways = config.showWelcomeMessage || DraneNia.Protection.DrmUtil.Protection.IsTrialVersion();

				if (newConfig || showAllways)
				{
					StartForm frm = new StartForm(newConfig, showAllways, folderManager);
					frm.PrepareCache += new EventHandler(startForm_PrepareCache);
					frm.ShowDialog();
				}
			}
			else
			{
                if (newConfig)
                {
                    PrepareCache();

                    try
                    {
                        config.Save(MonitorConfig.Location);
                    }
                    catch { }
                }
			}
			_videoMonitor.start();
			_videoManager.StripeQueue.Start();
		}

		private void startForm_PrepareCache(object sender, EventArgs e)
		{
			PrepareCache();
		}
        
        /// <summary>
        /// Called when a processed output or a saved image is ready. It clears the Saving flag,
        /// refreshes and saves the database entry, then opens the parent video's assets in its
        /// folder browser and flashes the new item. When the parent has no visible folder browser,
        /// it stops after saving.
        /// </summary>
        public void ShowSavedVideoEntry(VideoEntry videoEntry)
        {
            videoEntry.SetFlags(VideoEntry.Flags.Saving, VideoEntry.FlagsEx.None, false);
            _videoManager.Update(videoEntry.sourceVideoName);
            _videoManager.Save();

            VideoEntry parentEntry =_videoManager.FindEntry(videoEntry.parentVideoName);
            if (parentEntry != null)
            {
                EventFolder parentFolder = _videoManager.Events.Find(parentEntry);
                if (parentFolder != null)
                {
                    VideoFolderBrowser fb = this.videoBrowser.FindFolderBrowser(parentFolder);
                    if (fb == null) { return; }
                    fb.ShowAssets(parentEntry);
                    videoBrowser.RefreshBrowser();
                    this.Invalidate();
                    fb.FlashAsset(videoEntry);
                    videoBrowser.EnsureFolderVisible(fb, true);
                }
            }
        }

        public string GetParentEntryFileName(string entryFileName)
        {
            return _videoManager.GetParentEntryFileName(entryFileName);
        }

        /// <summary>
        /// The output file of a finished job is shown in the gallery if the manager knows it.
        /// Program.Restart makes the app restart once the job is done.
        /// </summary>
        private void processVideo_ProcessingFinished(object sender, DraneNia.Processing.ProcessVideoEventArgs eventArgs)
        {
            ProcessVideoItem callingItem = eventArgs.item as ProcessVideoItem;
            VideoEntry videoEntry = _videoManager.FindEntry(callingItem.toolConfig.outputFile);
            if (videoEntry != null)
            {
                ShowSavedVideoEntry(videoEntry);
            }

            if (Program.Restart)
            {
                (Application.OpenForms["MainForm"] as MainForm).RestartApplication();
            }
        }

        /// <summary>
        /// A cancelled or failed job: its entry is dropped from the database and the partial output
        /// file is deleted. File errors are ignored so that the restart check in finally still
        /// runs.
        /// </summary>
        private void processVideo_ProcessingTerminated(object sender, DraneNia.Processing.ProcessVideoEventArgs eventArgs)
        {
            ProcessVideoItem callingItem = eventArgs.item as ProcessVideoItem;
            _videoManager.Delete(callingItem.toolConfig.outputFile);

            try
            {
                try
                {
                    File.Delete(callingItem.toolConfig.outputFile);
                }
                catch
                {
                }
            }
            finally
            {
                if (Program.Restart)
                {
                    (Application.OpenForms["MainForm"] as MainForm).RestartApplication();
                }
            }
        }

		/// <summary>
		/// A job start adds its output as a child of the input video, flagged Saving, so the
		/// gallery shows it while it is being written.
		/// </summary>
		private void processVideo_ProcessingStarted(object sender, DraneNia.Processing.ProcessVideoEventArgs eventArgs)
		{
			ProcessVideoItem callingItem = eventArgs.item as ProcessVideoItem;
            _videoManager.AddChildEntry(callingItem.toolConfig.inputFile, callingItem.toolConfig.outputFile, VideoEntry.Flags.Saving, VideoEntry.FlagsEx.Video);
        }

		/// <summary>
		/// Refreshes the folder that holds the renamed file. If the renamed file is the one open in
		/// the player, compared without case, the player takes the new path so later saves and
		/// lookups match.
		/// </summary>
		private void _videoMonitor_VideoRenamed(object sender, RenamedEventArgs e)
		{
			if (this.videoBrowser.FolderBrowsers.Count == 0) { return; }
			EventFolder eventFolder = _videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
			videoBrowser.RefreshBrowser(eventFolder);

			if (fixPlayer.MediaInfo.Format.name.ToLowerInvariant() == e.OldFullPath.ToLowerInvariant())
			{
				fixPlayer.player.PlayerWrapper.VideoName = e.FullPath;

				fixPlayer.playerDecorator.Show();
			}
		}

		private void _videoMonitor_VideoChanged(object sender, FileSystemEventArgs e)
		{
			// No folder browsers exist yet, for example before the first refresh, so there is
			// nothing to update.
			if (this.videoBrowser.FolderBrowsers.Count == 0) { return; }
			EventFolder eventFolder = _videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
			videoBrowser.RefreshBrowser(eventFolder);
		}

		/// <summary>
		/// The folder browser for the old path is removed and its event folder is pointed at the
		/// new path before the manager renames the folder. BrowserRefreshElapsed then applies the
		/// refresh flags that the rename raised.
		/// </summary>
		private void _videoMonitor_FolderRenamed(object sender, RenamedEventArgs e)
		{
			EventFolder eventFolder = _videoManager.Events.Find(e.OldFullPath, EventEntry.Type.Folder);
			if (eventFolder != null)
			{
				videoBrowser.RemoveFolder(eventFolder);
				eventFolder.Entry = new EventEntry(e.FullPath);
			}
			_videoManager.RenameFolder(e.OldFullPath, e.FullPath);

			BrowserRefreshElapsed();
		}

		private void _videoMonitor_FolderDeleted(object sender, FolderDeletedEventArgs e)
		{
			_videoManager.RemoveFolder(e.folderPath);
			videoBrowser.RemoveFolder(e.eventFolder);
		}

		/// <summary>
		/// Runs for finished, cancelled and failed scans. The unsupported-format dialog appears
		/// only after a scan that completes without error, and Abort from it opens a support page.
		/// The invalid-file marker is reset every time, so the next scan starts clean. The gallery
		/// is refreshed and usage counts are reported.
		/// </summary>
		private void _videoMonitor_ScanningFinished(object sender, ScanningFinishedEventArgs e)
		{
            if (!e.Cancelled && e.Error == null)
            {
                if (_videoManager.FirstInvalidScannedVideo != "")
                {
                    // show unsupported format message
                    string message = Localization.useString("strLocCannotOpenFile");
                    ExceptionForm eff = new ExceptionForm();
                    eff.LinkText = Localization.useString("strLocLearn");
                    eff.Message = string.Format(message, _videoManager.FirstInvalidScannedVideo);
                    DialogResult r = eff.ShowDialog();
                    if (r == DialogResult.Abort)
                    {
                        try
                        {
							DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.videoapp.example/app/v3/support-open-failed");
                        }
                        catch (Exception) { }
                    }
                }
            }
            _videoManager.FirstInvalidScannedVideo = "";

            ScanningText = "";
			panelScanning.Visible = false;
			processAnim.Stop();
			
			BrowserRefreshElapsed();

			int numberOfImportedVideos = NumberOfImportedVideos;
			int numberOfMonitoredVideos = NumberOfMonitoredVideos;

			BBPing.TrackNumOfImportedVideos(numberOfImportedVideos);
			BBPing.TrackNumOfVideos(numberOfMonitoredVideos);
		}

		/// <summary>
		/// Counts entries with the Imported flag by walking every video, so the cost grows with the
		/// size of the database.
		/// </summary>
		private int NumberOfImportedVideos
		{
			get
			{
				int count = 0;
				foreach (VideoEntry entry in this._videoManager.Videos)
				{
					if (entry.ContainsFlags(VideoEntry.Flags.Imported)) { count++; }
				}
				return count;
			}
		}

		/// <summary>
		/// Everything not imported counts as monitored; for example 10 videos with 3 imported gives
		/// 7.
		/// </summary>
		private int NumberOfMonitoredVideos
		{
			get { return _videoManager.Videos.Count - NumberOfImportedVideos; }
		}

		public bool StillScanning
		{
			get { return _videoMonitor.StillScanning; }
		}

		public bool StripeQueueBusy
		{
			// The queue counts as busy whenever it is not paused.
			get { return !_videoManager.StripeQueue.Paused; }
		}

		public bool ScanningThreadsActive
		{
			get { return (StillScanning || StripeQueueBusy); }
		}

		/// <summary>
		/// Stops the folder scan and the strip queue if each is active, and returns true when at
		/// least one of them was stopped.
		/// </summary>
		public bool StopScanningThreads()
		{
			bool bReturnValue = false;

			if (StillScanning)
			{
				_videoMonitor.StopScanning();
				bReturnValue = true;
			}

			if (StripeQueueBusy)
			{
				_videoManager.StripeQueue.Stop();
				bReturnValue = true;
			}

			return bReturnValue;
		}

		/// <summary>
		/// Shutdown order: pause the strip queue, stop the monitor, save the database, then close
		/// the thumbnail database opened in the constructor. Any failure is shown as raw exception
		/// text.
		/// </summary>
		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				_videoManager.StripeQueue.Pause();
				_videoMonitor.stop();
				_videoManager.Save();

				ThumbDatabase.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void eventFolderTree_FolderChanged(object sender, EventManager.FolderChangedEventArgs e)
		{
			VideoFolderBrowser folderBrowser = videoBrowser.FindFolderBrowser(e.eventFolder);
			if (folderBrowser != null)
			{
				videoBrowser.EnsureFolderVisible(folderBrowser, false);
			}
		}

        private void videoFolderSelector_FolderChanged(object sender, EventManager.FolderChangedEventArgs e)
        {
            VideoFolderBrowser folderBrowser = videoBrowser.FindFolderBrowser(e.eventFolder);
            if (folderBrowser != null)
            {
                videoBrowser.EnsureFolderVisible(folderBrowser, false);
            }
        }

		/// <summary>
		/// Must run before the form is shown: BrowseWorkspace_Shown, selection, import and RSS
		/// setup all read desktopConfig. ItemsInRow also moves the zoom slider to match.
		/// </summary>
		internal void SetupDesktop(DesktopConfig desktopConfig)
		{
			this.desktopConfig = desktopConfig;
            this.ItemsInRow = desktopConfig.galleryItemsInRow;

			this.fixPlayer.PlayerClicked += new MouseEventHandler(fixPlayer_PlayerClicked);

			this.splitContainer1.Panel2MinSize = 180;
		}

		/// <summary>
		/// Select folder and its thumbnail when user clicks on the player
		/// </summary>
		private void fixPlayer_PlayerClicked(object sender, MouseEventArgs e)
		{
			VideoFolderBrowser folder = videoBrowser.SelectedFolderBrowser;
			if (folder != null)
			{
				// Focuses the thumbnail of the selected video in the current folder and scrolls it
				// into view. A right click opens the browser's context menu at the cursor even
				// when no folder is selected.
				folder.listView.Focused = folder.listView.Items.FindTag(SelectedVideo);
				videoBrowser.EnsureFolderVisible(folder, true);
				if (e.Button == MouseButtons.Left) 
				{
					folder.FlashThumb();
				}
			}
			if (e.Button == MouseButtons.Right)
			{
				videoBrowser.ShowContextMenu(MousePosition);
			}
		}

		public VideoEntry SelectedVideo { get { return _selectedVideo; } }

		/// <summary>
		/// Drains pending left-button down, up and double-click messages (0x0201 to 0x0203) for the
		/// browser window. The last argument 1 removes each message, so clicks made while a video
		/// was loading are dropped and not replayed.
		/// </summary>
		private void ClearLMOUSEMessagesInQueue()
		{
			Win32API.NativeMessage msg;

			do { } 
			while (Win32API.PeekMessage(out msg, videoBrowser.Handle, 0x0201, 0x0203, 1));
		}

		/// <summary>
		/// Reacts to a gallery selection. A repeat of the current selection is ignored, and a null
		/// entry does nothing. Images open in a modal viewer and leave _selectedVideo unchanged.
		/// For a video, the open one is saved and closed, and the new file is opened with its
		/// strip. Its size and duration are read back, its settings loaded, an optional start
		/// position applied, and it plays on a left click unless auto-play is off.
		/// </summary>
		private void videoBrowser_VideoSelected(object sender, VideoSelectedEventArgs e)
		{
			if (_selectedVideo == e.videoEntry) { return; }
			if (e.videoEntry != null)
			{
				if (e.videoEntry.IsImage)
				{
					bool isPanorama = false;
					if ((e.videoEntry.flagsEx & VideoEntry.FlagsEx.Panorama) != 0)
					{
						isPanorama = true;
					}
					PanoramaViewer fimagev = new PanoramaViewer(e.videoEntry.sourceVideoName, "", isPanorama);
					fimagev.SelectPrevNextImage += new SelectPrevNextImageEventHandler(panoramaViewer_SelectPrevNextImage);
					fimagev.PanoramaModified += new EventHandler(panoramaViewer_PanoramaModified);
					fimagev.ShowDialog();

					return;
				}
				_selectedVideo = e.videoEntry;
                if (fixPlayer.player.Opened && _selectedVideo.sourceVideoName == fixPlayer.player.MediaInfo.Format.name)
                {
                    // already playing
                    return;
                }

				// use ctrl click to start at position
				double progress = 0;
				// Ctrl+left click starts at the clicked fraction of the thumbnail: 60 px into a
				// 160 px thumb gives 0.375, which on a 120 s video seeks to 45 s. Only values
				// strictly between 0 and 1 seek.
				if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) == Keys.Control)
				{
					int xPos = e.videoFolderBrowser.listView.CurrentPositionInItem.X;
					int xWidth = e.videoFolderBrowser.listView.ThumbSize.Width;
					progress = (double)xPos / (double)xWidth;
				}

				try
				{
					if (this.fixPlayer.player.Opened)
					{
						this.SavePlayerVideoSettings();
						this.fixPlayer.Close();
					}
					// GPU use is decided before opening, because it depends on the frame height
					// stored in the entry.
					CheckGPUMemory(_selectedVideo.videoSize);
					// The strip image sits in the thumbnail folder and takes the thumbnail's base
					// name, so a thumb named clip01.jpg gives clip01.stripe.jpg.
					string stripeFileName = VideoDatabase.ThumbPath + "\\" + Path.GetFileNameWithoutExtension(_selectedVideo.thumbName) + ".stripe.jpg";
					this.fixPlayer.Open(_selectedVideo.sourceVideoName, stripeFileName);
                    if (this.fixPlayer.player.Opened)
                    {
                        // Duration must be copied from the player before the seek below, which
                        // multiplies by it.
                        this.VideoEntryFromPlayer(this._selectedVideo);
                        this.LoadPlayerVideoSettings();

                        this.fixPlayer.ShowPlayer();

                        if (progress > 0 && progress < 1)
                        {
                            double time = progress * _selectedVideo.duration;
                            this.fixPlayer.player.Seek(time);
                            this.fixPlayer.player.WaitForProcessing();
                        }

                        if (e.Button == MouseButtons.Left && !desktopConfig.disableAutoPlay)
                        {
                            this.fixPlayer.playerControls.Play();
                        }
                    }
				}
				catch (Exception) { }

				// Runs even when opening failed, since any exception above is swallowed.
				ClearLMOUSEMessagesInQueue();
			}
		}
		
		/// <summary>
		/// A folder's Save: the selected video is the one the gallery opened in the player, so it
		/// is saved the Share tab's way; the trial allows one video at a time.
		/// </summary>
		private void videoBrowser_SaveClicked(object sender, VideoFolderEventArgs e)
		{
			// Save runs only with a selection, when the trial check does not block it, and when a
			// video is open in the player. Passing Size.Empty leaves the large-output test false,
			// because its height is 0.
			if (e.videoFolderBrowser.SelectedItems.Count == 0)
				MessageBox.Show(Localization.useString("strLocSelectEnhancedVideoToSave"), Application.ProductName);
			else if (!ShouldBeUpgraded(e.videoFolderBrowser, false, Size.Empty, false) && fixPlayer.player.Opened)
				ShareController.Instance.SaveToDisk();
		}

		/// <summary>
		/// A folder's Auto-enhance turns the one-click enhancement on in each selected video's
		/// settings; the open video is saved first and reloaded after.
		/// </summary>
		private void videoBrowser_AutoEnhanceClicked(object sender, VideoFolderEventArgs e)
		{
			// The open video's settings are written first so the per-entry changes below work on
			// its latest state; they are loaded back afterwards so the player shows the
			// enhancement.
			if (fixPlayer.player.Opened)
				SavePlayerVideoSettings();
			foreach (ListViewItem item in e.videoFolderBrowser.SelectedItems)
			{
				VideoEntry entry = item.Tag as VideoEntry;
				VideoSettings videoSettings = VideoSettingsManager.Load(entry.sourceVideoName);
				FixConfig.AutoEnhance(true, ref videoSettings.fixConfig, desktopConfig.oneClickFixConfig);
				VideoSettingsManager.Save(videoSettings);
				entry.SetFlags(VideoEntry.Flags.Modified, VideoEntry.FlagsEx.None, true);
			}
			if (fixPlayer.player.Opened)
				LoadPlayerVideoSettings();
			e.videoFolderBrowser.Invalidate(true);
		}

		/// <summary>
		/// The viewer passes the modified file path as the sender, and the manager updates that
		/// entry.
		/// </summary>
		private void panoramaViewer_PanoramaModified(object sender, EventArgs e)
		{
			string panoramaFile = sender as string;
			if (panoramaFile != null)
			{
				this._videoManager.Update(panoramaFile);
			}
		}

		private bool panoramaViewer_SelectPrevNextImage(PrevNextImageSelection select, bool isPanorama, string currentFile, ref string newFile)
		{
			return SelectPrevNextImage(select, isPanorama, currentFile, ref newFile);
		}		

		private void LoadPlayerVideoSettings()
		{
			fixPlayer.LoadPlayerVideoSettings();

			if (PlayerSettingsChanged != null)
			{
				PlayerSettingsChanged(this, null);
			}
		}

		/// <summary>
		/// Records the open file as lastVideoOpened, which BrowseWorkspace_Shown reopens on the
		/// next start, and then saves the player's settings.
		/// </summary>
		public void SavePlayerVideoSettings()
		{
			if (fixPlayer.player.Opened)
			{
				desktopConfig.lastVideoOpened = fixPlayer.MediaInfo.Format.name;
			}
			fixPlayer.SavePlayerVideoSettings();
		}

		private void buttonImport_Click(object sender, System.EventArgs e)
		{
			ImportFromRemovableDevice("");
		}

		/// <summary>
		/// The zoom slider runs from 3 to 6 and is inverted here: slider 3 gives 6 items per row,
		/// and slider 6 gives 3. Setting 4 moves the slider to 5.
		/// </summary>
		public int ItemsInRow
		{
			get { return 9 - trackBarZoom.Value; }
			set
			{
				int val = 9 - value;
				if (trackBarZoom.Value != val) { trackBarZoom.Value = val; }
				videoBrowser.ItemsInRow = value;
			}
		}

		private void trackBarZoom_Scroll(object sender, System.EventArgs e)
		{
			videoBrowser.ItemsInRow = 9 - trackBarZoom.Value;
		}

		/// <summary>
		/// Only trial builds can be blocked. The dialog appears, and true is returned, when more
		/// than one item is selected, the output is taller than 576, super resolution or MP4 output
		/// is asked for, or any selected video's settings use clean, vintage or auto color.
		/// Settings files that do not load are skipped.
		/// </summary>
		private bool ShouldBeUpgraded(VideoFolderBrowser videoFolderBrowser, bool superRes, Size outputSize, bool mp4output)
		{
			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				// number of selected videos
				bool severalVideos = (videoFolderBrowser.SelectedItems.Count > 1);

				bool largeVideoOutput = (outputSize.Height > 576);

				bool cleanFilter = false;
				bool vintageFilter = false;
				bool autoColorFilter = false;

				bool superResolution = superRes;

				// has clean or vintage filter
				foreach (ListViewItem item in videoFolderBrowser.SelectedItems)
				{
					VideoEntry vEntry = item.Tag as VideoEntry;
					VideoSettings vSets = VideoSettingsManager.Load(vEntry.sourceVideoName);
					if (vSets != null)
					{
						if (vSets.fixConfig.HasRegFilters)
						{
							if (vSets.fixConfig.clean) { cleanFilter = true; }
							if (vSets.fixConfig.vintage) { vintageFilter = true; }
							if (vSets.fixConfig.colorAuto) { autoColorFilter = true; }
						}
					}

					// The scan stops early once both clean and vintage have been seen.
					if (cleanFilter)
					{
						if (vintageFilter) { break; }
					}
				}

				bool needsUpgrade = (cleanFilter || vintageFilter || superResolution ||
									largeVideoOutput || severalVideos || mp4output || autoColorFilter);

				// show upgrade message
				if (needsUpgrade)
				{
					SaveUpgradeForm frm = new SaveUpgradeForm(largeVideoOutput, cleanFilter, vintageFilter, mp4output, autoColorFilter);
					frm.ShowDialog();

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Opens the folder manager on the saved folder lists and window geometry. An unreadable
		/// config falls back to the defaults. OK saves the edits; Cancel returns with nothing
		/// changed. Any other result still forces thumbnails to refresh and restarts the monitor,
		/// as OK does.
		/// </summary>
		internal void ShowFolderManager()
		{
            List<string> folders = new List<string>();

			MonitorConfig config = new MonitorConfig();
			try
			{
				config = MonitorConfig.Load(MonitorConfig.Location);
			}
			catch (Exception) { }

			folderManager.Init(config.folders, config.nmfolders);
			folderManager.SetSizeAndLocation(config.fmSize, config.fmLocation);
			folderManager.TopMost = false;

			DialogResult result = folderManager.ShowDialog();

			MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
			mainForm.Refresh();
			
			if (result == DialogResult.OK)
			{
				config.folders = folderManager.folders;
				config.nmfolders = folderManager.notMonitoredFolders;
				config.fmSize = folderManager.Size;
				config.fmLocation = folderManager.Location;

                config.Save(MonitorConfig.Location);
			}

			if (result == DialogResult.Cancel) { return; }

			this._videoManager.RefreshAllThumbnails = true;
			_videoMonitor.restart();
		}

		private void comboBoxSortType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SortFolders();
		}

		private void SortFolders()
		{
		}

		/// <summary>
		/// Runs the removable-device import dialog. OK starts a copy when a source path was chosen,
		/// and Ignore opens the folder manager instead. Only the missing-source and folder-creation
		/// start errors show a message; other start results stay silent. The dialog is disposed on
		/// every normal return.
		/// </summary>
		public void ImportFromRemovableDevice(string deviceRoot)
		{
            ImportFromRemovableForm dlg = new ImportFromRemovableForm(_videoManager, deviceRoot, desktopConfig.ImportVideoPath);
			dlg.FillDevicesCombo();
			DialogResult dlgResult = dlg.ShowDialog();
			if (dlgResult == DialogResult.OK)
			{
				string importFolder = dlg.ImportFolder;
				string sourceFullPath = dlg.SourceFullPath();
				ImporterStartResult importStart = ImporterStartResult.None;
				if (sourceFullPath != "")
				{
					importStart = _importManager.Start(sourceFullPath, importFolder, dlg.AfterCopyFinishedAction);
				}
				if (!(importStart == ImporterStartResult.OK || importStart == ImporterStartResult.None))
				{
					MessageBoxIcon boxIcon = MessageBoxIcon.None;
					string message = "";
					switch (importStart)
					{
						case ImporterStartResult.NoSourceFolder:
							boxIcon = MessageBoxIcon.Warning;
							string strLocCouldNotLocateFolder = Localization.useString("strLocCouldNotLocateFolder");
							message = strLocCouldNotLocateFolder + "\r\n" + sourceFullPath;
							break;

						case ImporterStartResult.ErrorCreatingFolder:
							boxIcon = MessageBoxIcon.Error;
							string strLocErrorCreatingDestFolder = Localization.useString("strLocErrorCreatingDestFolder");
							message = strLocErrorCreatingDestFolder + "\r\n" + importFolder;
							break;
					}
					if (message != "")
					{
						System.Windows.Forms.MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, boxIcon);
					}
				}
			}
			else if (dlgResult == DialogResult.Ignore)
			{
				ShowFolderManager();
			}
			dlg.Dispose();
		}

		internal void Import()
		{
			DialogResult result = openFileDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				Import(openFileDialog.FileNames);
			}
		}

		/// <summary>
		/// Creates the import worker once and wires its per-file and finish events; later calls
		/// reuse it.
		/// </summary>
		private void InitImporter()
		{
			if (_importer == null) 
			{
                _importer = new ImportWorker(this, _videoManager, _videoMonitor);
				_importer.VideoIsImported += new EventHandler(_importer_VideoIsImported);
				_importer.ImportFinished += new EventHandler(_importer_ImportFinished);
			}
		}

		/// <summary>
		/// Loads every file in the localized getting-started folder under the user's video folder
		/// into the database, refreshes the browser and selects the first video. A missing folder
		/// or an empty database ends quietly in the catch.
		/// </summary>
		private void PrepareCache()
		{
			string strLocGettingStarted = Localization.useString("strLocGettingStarted");
			string gettingStartedPath = Path.Combine(Shell.MyVideo(), "vReveal", strLocGettingStarted);
			try
			{
				string[] assetFiles = Directory.GetFiles(gettingStartedPath);
				_videoManager.PrepareCache(assetFiles);
				this.videoBrowser.UpdateBrowser();
				this.videoBrowser.RefreshBrowser();
				SelectVideoEntry(_videoManager.Videos[0]);
			}
			catch (Exception) { }
		}

		private void _importer_ImportFinished(object sender, EventArgs e)
		{
			BrowserRefreshElapsed();
			videoBrowser.Invalidate();
		}

		/// <summary>
		/// The sender is the imported entry. It is handled only when that file is the one open in
		/// the player: the entry gets the player's size and duration, is queued for selection on
		/// refresh, and the player asks for its strip image.
		/// </summary>
		private void _importer_VideoIsImported(object sender, EventArgs e)
		{
			VideoEntry videoEntry = sender as VideoEntry;
			if (videoEntry != null)
			{
				if (videoEntry.sourceVideoName == fixPlayer.player.MediaInfo.Format.name)
				{
					this.VideoEntryFromPlayer(videoEntry);

					_videoEntryToOpen = videoEntry;
					BrowserRefreshElapsed();

					string stripeFileName = VideoDatabase.ThumbPath + "\\" + Path.GetFileNameWithoutExtension(videoEntry.thumbName) + ".stripe.jpg";
					this.fixPlayer.playerControls.RequreStripImage(stripeFileName);

					VideoFolderBrowser folderBrowser = this.videoBrowser.FindFolderBrowser(videoEntry);
					if (folderBrowser != null)
					{
						folderBrowser.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Imports files chosen by the user. The search text is cleared first, which refreshes the
		/// browser through TextChanged. Empty names are skipped, and each file with an unsupported
		/// extension gets its own dialog. The last valid file in the list is opened; if it is
		/// already open, the method stops there. The importer runs only when the player could open
		/// that file.
		/// </summary>
		internal void Import(string[] fileNames)
		{
			if (this.textBoxSearch.Text != "") { this.textBoxSearch.Text = ""; }

			if (fileNames.Length == 0) { return; }

			Application.OpenForms["MainForm"].Cursor = Cursors.WaitCursor;


			InitImporter();
			List<string> validFiles = new List<string>();
			foreach (string file in fileNames)
			{
                if (file == "") continue;
				if (!_videoMonitor.Config.checkExtension(file))
                {
                    string message = Localization.useString("strLocNotValidVideoFile");
                    ExceptionForm eff = new ExceptionForm();
                    eff.LinkText = Localization.useString("strLocLearn");
                    eff.Message = file + "\r\n" + message;
                    DialogResult r = eff.ShowDialog();
                    if (r == DialogResult.Abort)
                    {
                        try
                        {
							DraneNia.Tools.HttpHelper.OpenInBrowser("http://redirect.videoapp.example/app/v3/support/faq/what_video_formats_are_supported");
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    validFiles.Add(file);
                }
			}

            if (validFiles.Count > 0)
            {
                // This is the last element of validFiles, so for {a, b, c} the player opens c.
                string firstFile = validFiles[validFiles.Count - 1];
                if (fixPlayer.player.Opened && firstFile == fixPlayer.player.MediaInfo.Format.name)
                {
                    Application.OpenForms["MainForm"].Cursor = Cursors.Default;
                    return;
                }

                try
                {
                    if (this.fixPlayer.player.Opened)
                    {
                        this.SavePlayerVideoSettings();
                        this.fixPlayer.Close();
                    }
                    // remove previous selections in folders
                    this.ClearAllSelectionsAndFocus();

                    this.fixPlayer.Open(firstFile, null);

                    if (this.fixPlayer.player.Opened)
                    {
                        _importer.Import(validFiles);
                        this.LoadPlayerVideoSettings();
                        this.fixPlayer.player.ShowPlayer();

                        this.fixPlayer.player.FitWindow();
                        fixPlayer.Focus();
                    }
                }
                catch (Exception) { }
                this.ClearLMOUSEMessagesInQueue();
            }

            Application.OpenForms["MainForm"].Cursor = Cursors.Default;
		}

		private void textBoxSearch_TextChanged(object sender, System.EventArgs e)
		{
			UpdateSearchFields();
		}

		/// <summary>
		/// Rebuilds the reminder text and pushes the search text and type filters to all three
		/// browsers before refreshing them. Any filter button counts as searching, even with no
		/// text. In Japanese the quoted term comes before the phrase. If no folders match, the
		/// no-matches text replaces whatever was set.
		/// </summary>
		private void UpdateSearchFields()
		{
			bool isSearching = (this.textBoxSearch.Text != "" || this.buttonSnapshotAssets.Checked || 
						   this.buttonPanoramaAssets.Checked || this.buttonVideoAssets.Checked || this.buttonFavorites.Checked);
			if (isSearching)
			{
				this.panelReminder.Visible = true;
				if (this.textBoxSearch.Text != "")
				{
					string stringDisplayResultsFor = Localization.useString("strLocDisplayResultsFor");
					this.labelReminder.Text = stringDisplayResultsFor + " \"" + this.textBoxSearch.Text + "\"";
					if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
					{
						this.labelReminder.Text = " \"" + this.textBoxSearch.Text + "\"" + stringDisplayResultsFor;
					}
				}
				else
				{
					string stringDisplayResultsForFilters = Localization.useString("strLocDisplayResultsForFilters");
					this.labelReminder.Text = stringDisplayResultsForFilters;
				}
			}    

			eventListBrowser.SearchString = textBoxSearch.Text;
            videoFolderSelector.SearchString = textBoxSearch.Text;
			videoBrowser.SearchString = textBoxSearch.Text;

			SetSearchFlag(VideoEntry.FlagsEx.Favorite, this.buttonFavorites.Checked);
			SetSearchFlag(VideoEntry.FlagsEx.Panorama, this.buttonPanoramaAssets.Checked);
			SetSearchFlag(VideoEntry.FlagsEx.Snapshot, this.buttonSnapshotAssets.Checked);
			SetSearchFlag(VideoEntry.FlagsEx.Video, this.buttonVideoAssets.Checked);

			eventListBrowser.RefreshFolders();
            videoFolderSelector.RefreshFolders();
			videoBrowser.RefreshBrowser();
			
			if (!isSearching)
			{
				this.panelReminder.Visible = false;
				this.labelReminder.Text = "";
			}
			int folderCount = this.videoBrowser.FolderCount();
			if (folderCount == 0)
			{
				string stringNoMatchesFound = Localization.useString("strLocNoMatchesFound");
				this.labelReminder.Text = stringNoMatchesFound;
			}
			Console.WriteLine(folderCount);			
		}

		/// <summary>
		/// Changes flags only on the entry of the file currently open in the player; with no open
		/// file, or a file unknown to the manager, nothing happens.
		/// </summary>
		internal void UpdateSelectedVideoFlags(VideoEntry.Flags flags, bool set)
		{
			if (!fixPlayer.player.Opened) { return; }

			VideoEntry entry = _videoManager.FindEntry(fixPlayer.MediaInfo.Format.name);
			if (entry != null)
			{
				entry.SetFlags(flags, VideoEntry.FlagsEx.None, set);
				videoBrowser.Invalidate(true);
			}
		}

		/// <summary>
		/// Finds the event folder by a path match that ignores case. Event entries that are not
		/// plain folders always count as monitored. Plain folders defer to the monitor config, and
		/// an unknown path gives false.
		/// </summary>
		public bool IsFolderMonitored(string path)
		{
			bool isMonitored = false;

			EventFolder mainFolder = null;
			foreach (EventFolder eventFolder in this._videoManager.Events.Folders)
			{
				if (eventFolder.Entry.eventPath.ToLowerInvariant() == path.ToLowerInvariant())
				{
					mainFolder = eventFolder;
					break;
				}
			}

			if (mainFolder != null)
			{
				isMonitored = mainFolder.Entry.eventType != EventEntry.Type.Folder ? true : this._videoMonitor.Config.isMonitored(path);
			}
			return isMonitored;
		}

		/// <summary>
		/// Applies the pending refresh flags. A folder-tree rebuild also updates the browser, so it
		/// replaces the lighter refresh. Both flags are then cleared. A pending entry is selected
		/// only after the refresh, which opens it in the player through VideoSelected.
		/// </summary>
		public void BrowserRefreshElapsed()
		{
			if (_refreshFolderTree)
			{
				eventListBrowser.RefreshFolders();
                videoFolderSelector.RefreshFolders();
				videoBrowser.UpdateBrowser();
			}
			else if (_refreshVideoBrowser)
			{
				videoBrowser.RefreshBrowser();
			}
			_refreshFolderTree = false;
			_refreshVideoBrowser = false;

            if (_videoEntryToOpen != null)
            {
                videoBrowser.SelectVideo(_videoEntryToOpen);
                _videoEntryToOpen = null;
            }
		}

		private void timerBrowserRefresh_Tick(object sender, System.EventArgs e)
		{
			BrowserRefreshElapsed();
		}

		/// <summary>
		/// Attaches the browser to the event tree and shows it, then queues the last video opened
		/// in the previous session, provided the file still exists and the database has it.
		/// </summary>
		private void BrowseWorkspace_Shown(object sender, System.EventArgs e)
		{
			InitializeBrowser();
			if (!this.videoBrowser.Visible) { this.videoBrowser.Visible = true; }

			if (File.Exists(desktopConfig.lastVideoOpened))
			{
				VideoEntry entry = _videoManager.FindEntry(desktopConfig.lastVideoOpened);
				if (entry != null)
				{
					_videoEntryToOpen = entry;
					BrowserRefreshElapsed();
				}
			}
		}

		/// <summary>
		/// Turns GPU processing off for a video of 1080 lines or more when the GPU's total memory
		/// is below the player's minimum, with an optional warning. For example, a 1920x1080 file
		/// on a card under the limit plays without GPU. In every other case the player follows
		/// desktopConfig.useGPU.
		/// </summary>
		private void CheckGPUMemory(Size vSize)
		{
			if (desktopConfig.useGPU && vSize.Height >= 1080 && DraneNia.Core.GPU.TotalGPUMemory(desktopConfig.CUDADeviceId) < FixPlayer.GPU_MEMORY_512_MIN)
			{
				string strEnhancing1080p = Localization.useString("strLocEnhancing1080p");
				if (desktopConfig.showGPUMemoryWarning)
				{
					MessageFormWithCheckbox msgForm = new MessageFormWithCheckbox();
					msgForm.TextMessage = strEnhancing1080p;
					DialogResult r = msgForm.ShowDialog(this);
					if (r == DialogResult.OK)
					{
						// The don't-show-again choice is saved only when the dialog returns OK.
						desktopConfig.showGPUMemoryWarning = !msgForm.DontShowAgain;
						desktopConfig.Save();
					}
				}

				fixPlayer.UseGPU = false;
			}
			else
			{
				if (fixPlayer.UseGPU != desktopConfig.useGPU)
				{
					fixPlayer.UseGPU = desktopConfig.useGPU;
				}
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

				this.fixPlayer.Open("dev://" + device, null);
				fixPlayer.VideoSourceType = SourceType.Device;

				// remove previous selections in folders
				this.ClearAllSelectionsAndFocus();
				
				this.fixPlayer.playerControls.Play();
				if (this.fixPlayer.player.Opened)
				{
					this.fixPlayer.player.ShowPlayer();
					this.fixPlayer.playerControls.ResetSection();
					this.LoadPlayerVideoSettings();

					videoBrowser_VideoSelected(this, new VideoSelectedEventArgs(null, null));
				}
			}
			catch (Exception) { }
		}
		
		/// <summary>
		/// Stores the player's frame size and duration on the entry; later GPU checks and
		/// Ctrl+click seeks read them from there.
		/// </summary>
		private void VideoEntryFromPlayer(VideoEntry videoEntry)
		{
			videoEntry.videoSize = fixPlayer.MediaInfo.Video.Size;
			videoEntry.duration = fixPlayer.MediaInfo.Format.duration;
        }

        public void DeleteSelectedVideo()
        {
            this.videoBrowser.DeleteSelectedVideo(this.SelectedVideo);
        }

		/// <summary>
		/// After confirmation, the entry is taken out of the gallery before the file is sent to the
		/// recycle bin. If the recycle step fails, the error is shown but the entry stays removed.
		/// </summary>
		private void videoBrowser_DeleteClicked(object sender, VideoSelectedEventArgs e)
		{
			VideoEntry videoEntry = e.videoEntry;
			if (videoEntry == null) { return; }
			string strLocSureToDeleteVideoFile = Localization.useString("strLocSureToDeleteVideoFile");
			DialogResult result = MessageBox.Show(String.Format(strLocSureToDeleteVideoFile, Path.GetFileName(videoEntry.sourceVideoName)), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				this.RemoveVideoEntry(videoEntry, e.videoFolderBrowser.EventFolder);
                try
                {
                    Win32API.DeleteToRecycleBin(videoEntry.sourceVideoName);
                }
                catch (Exception ex)
                {
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
		}

		/// <summary>
		/// Clears the Imported flag and removes the entry from the gallery; the file on disk is not
		/// touched.
		/// </summary>
		private void videoBrowser_RemoveGalleryClicked(object sender, VideoSelectedEventArgs e)
		{
			VideoEntry videoEntry = e.videoEntry;
			if (videoEntry == null) { return; }
			videoEntry.SetFlags(VideoEntry.Flags.Imported, VideoEntry.FlagsEx.None, false);
			this.RemoveVideoEntry(videoEntry, e.videoFolderBrowser.EventFolder);
		}

		/// <summary>
		/// Closes the player if it holds this file and removes the entry from its folder. The
		/// database record is deleted only when no other event folder still lists the entry. Empty
		/// folders are then pruned, the database saved, and both refresh flags forced and applied
		/// at once.
		/// </summary>
		private void RemoveVideoEntry(VideoEntry videoEntry, EventFolder eventFolder)
		{
			if (fixPlayer.player.Opened && videoEntry.sourceVideoName == fixPlayer.MediaInfo.Format.name)
			{
				fixPlayer.Close();
			}
			if (eventFolder != null)
			{
				eventFolder.Videos.Remove(videoEntry);
			}

            // Events.Find looks across all folders, so an entry that is still listed elsewhere
            // keeps its database record.
            if (_videoManager.Events.Find(videoEntry) == null)
            {
                _videoManager.Delete(videoEntry.sourceVideoName);
            }

            // A folder left without valid videos is removed from the browser and from its parent.
            // Its parent is removed too, but only when the parent has no folders and no videos
            // left.
            if (eventFolder != null && eventFolder.ValidVideosCount("", VideoEntry.FlagsEx.None) == 0)
			{
				EventFolder parentFolder = eventFolder.Parent;
				videoBrowser.RemoveFolder(eventFolder);
				(parentFolder ?? _videoManager.Events.Root).Folders.Remove(eventFolder);

                if ((parentFolder != null) && (parentFolder.ValidFoldersCount("", VideoEntry.FlagsEx.None) == 0) && (parentFolder.ValidVideosCount("", VideoEntry.FlagsEx.None) == 0))
                {
                    videoBrowser.RemoveFolder(parentFolder);
                    _videoManager.Events.Root.Folders.Remove(parentFolder);
                }
			}

			_videoManager.Save();

			this.SetRefreshFlags(true, true);
			this.BrowserRefreshElapsed();
		}

		public void HideControls()
		{
			this.videoBrowser.Visible = false;
		}

		/// <summary>
		/// The browser comes back only on the hide timer's next tick; hiding, in contrast, takes
		/// effect at once.
		/// </summary>
		public void ShowControls()
		{
			this.timerHideControls.Start();
		}

		private void timerHideControls_Tick(object sender, System.EventArgs e)
		{
			this.timerHideControls.Stop();
			this.videoBrowser.Visible = true;
		}

		/// <summary>
		/// Enables the 5 second refresh timer, which calls BrowserRefreshElapsed on every tick.
		/// </summary>
		internal void StartRefresh()
		{
			timerBrowserRefresh.Enabled = true;
		}

		private void buttonClearSearch_Click(object sender, System.EventArgs e)
		{
			textBoxSearch.Text = "";
			textBoxSearch.Focus();
		}

		private void pictureMagnGlass_Click(object sender, System.EventArgs e)
		{
			this.textBoxSearch.Focus();
		}

		/// <summary>
		/// Unchecks every filter. Clearing non-empty search text triggers TextChanged, which
		/// updates the fields; otherwise UpdateSearchFields is called directly. Either way it runs
		/// once here.
		/// </summary>
		private void buttonViewAll_Click(object sender, System.EventArgs e)
		{
			this.buttonFavorites.Checked = false;
			this.buttonPanoramaAssets.Checked = false;
			this.buttonSnapshotAssets.Checked = false;
			this.buttonVideoAssets.Checked = false;
			
			if (this.textBoxSearch.Text != "")
			{
				this.textBoxSearch.Text = "";
			}
			else
			{
				UpdateSearchFields();
			}
		}

		private void buttonViewAll_Layout(object sender, LayoutEventArgs e)
		{
			labelReminder.Left = buttonViewAll.Right + 6;
		}

		private void videoBrowser_ScrollBarDragBegins(object sender, EventArgs e)
		{
			_skipRefresh = true;
		}

		private void videoBrowser_ScrollBarDragEnds(object sender, EventArgs e)
		{
			_skipRefresh = false;
		}

		internal void SetVerticalLayout()
		{
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.Padding = new Padding(0,4,0,0);
		}

		internal void SetHorizontalLayout()
		{
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
		}

        /// <summary>
        /// Rebuilds the event tree in folder layout. Both lists are refreshed and the gallery gets
        /// the new root, because the rebuild changes Events.Root.
        /// </summary>
        private void buttonFolders_CheckedChanged(object sender, EventArgs e)
        {
            _videoManager.Events.Rebuild(EventManager.ViewType.FolderView);
            eventListBrowser.RefreshFolders();
            videoFolderSelector.RefreshFolders();
            videoBrowser.RootFolder = _videoManager.Events.Root;
        }

        /// <summary>
        /// Same steps as the folder view, but the tree is grouped as events.
        /// </summary>
        private void buttonEvents_CheckedChanged(object sender, EventArgs e)
        {
            _videoManager.Events.Rebuild(EventManager.ViewType.EventView);
            eventListBrowser.RefreshFolders();
            videoFolderSelector.RefreshFolders();
            videoBrowser.RootFolder = _videoManager.Events.Root;
        }

		private void buttonFavorites_CheckedChanged(object sender, EventArgs e)
		{
			UpdateSearchFields();
		}

		/// <summary>
		/// Snapshot, panorama and video filters exclude each other, so checking one clears the
		/// other two. Favorites can be combined with any of them.
		/// </summary>
		private void buttonSnapshotAssets_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonPanoramaAssets.Checked = false;
			this.buttonVideoAssets.Checked = false;

			UpdateSearchFields();
		}

		private void buttonPanoramaAssets_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonSnapshotAssets.Checked = false;
			this.buttonVideoAssets.Checked = false;

			UpdateSearchFields();
		}

		private void buttonVideoAssets_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonSnapshotAssets.Checked = false;
			this.buttonPanoramaAssets.Checked = false;

			UpdateSearchFields();
		}

		/// <summary>
		/// Sets or clears one flag bit on all three browsers, so they always filter alike.
		/// </summary>
		private void SetSearchFlag(VideoEntry.FlagsEx flagsEx, bool set)
		{
			if (set)
			{
				this.videoBrowser.SearchFlags |= flagsEx;
				this.videoFolderSelector.SearchFlags |= flagsEx;
				this.eventListBrowser.SearchFlags |= flagsEx;
			}
			else
			{
				this.videoBrowser.SearchFlags &= ~flagsEx;
                this.videoFolderSelector.SearchFlags &= ~flagsEx;
				this.eventListBrowser.SearchFlags &= ~flagsEx;
			}
		}

		/// <summary>
		/// Records a saved panorama as a child of its source video and reveals it in the gallery;
		/// nothing is shown if the manager returns no entry.
		/// </summary>
		internal void AddPanoramaVideoEntry(string parentVideo, string panoramaImage)
		{
			VideoEntry newEntry = _videoManager.AddChildEntry(parentVideo, panoramaImage, VideoEntry.Flags.Saved, VideoEntry.FlagsEx.Panorama);
			if (newEntry != null)
			{
                ShowSavedVideoEntry(newEntry);
			}
		}

		internal void AddSnapshotVideoEntry(string parentVideo, string snapshotImage)
		{
			VideoEntry newEntry = _videoManager.AddChildEntry(parentVideo, snapshotImage, VideoEntry.Flags.Saved, VideoEntry.FlagsEx.Snapshot);
			if (newEntry != null)
			{
                ShowSavedVideoEntry(newEntry);
			}
		}

		private void buttonMenu_Click(object sender, EventArgs e)
		{
			MainForm main = Application.OpenForms["MainForm"] as MainForm;
			main.menuStrip.Show(this.PointToScreen(new Point(0, this.buttonMenu.Bottom)));
		}

		private void buttonCancelScanning_Click(object sender, EventArgs e)
		{
			contextMenuCancelScanning.Show(this.buttonCancelScanning, 0, buttonCancelScanning.Height);
		}

		/// <summary>
		/// When confirmation is enabled, stopping needs OK in the dialog, and its don't-show-again
		/// box updates the setting; declining leaves scanning running.
		/// </summary>
		private void cancelScanningMenuItem_Click(object sender, EventArgs e)
		{
            if (desktopConfig.showStopScanningConfirmation)
            {
                StopScanningConfirmationDialog dlg = new StopScanningConfirmationDialog();
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                desktopConfig.showStopScanningConfirmation = !dlg.DontShowAgain;
            }

			_videoMonitor.StopScanning();
		}

		private void postponeScanningMenuItem_Click(object sender, EventArgs e)
		{
			_videoMonitor.PostponeScanning();
		}

		internal void SetComposited(bool enable)
		{					
			DraneNia.Skin.Renderer.SetComposited(panelReminder, enable);
			DraneNia.Skin.Renderer.SetComposited(panelHeader, enable);
			DraneNia.Skin.Renderer.SetComposited(panelFooter, enable);
			DraneNia.Skin.Renderer.SetComposited(panelScanning, enable);
		}

		/// <summary>
		/// Builds the one-item news strip. Trial builds always show the free feed. Full builds use
		/// the other feed and show it according to desktopConfig.showAds, so SetupDesktop must have
		/// run first.
		/// </summary>
		public void InitializeRssComponents()
		{
			rssPresenter = new RssPresenter(this.rssViewSkinned1, new RssModel());
			rssPresenter.SetTitleVisible(false);
			rssPresenter.NumberOfNewsItems = 1;

			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				rssPresenter.SetRssAddress(RSS_ADDRESS_FREE);
				this.ShowRss(true);
			}
			else
			{
				rssPresenter.SetRssAddress(RSS_ADDRESS_PREMIUM);
				this.ShowRss(desktopConfig.showAds);
			}
		}

		/// <summary>
		/// In a trial build, closing the strip opens the upgrade form and the strip stays. In a
		/// full build the strip is hidden and the choice is saved.
		/// </summary>
		private void rssViewSkinned1_CloseButtonClickHandler(object sender, EventArgs e)
		{
			if (DraneNia.Protection.DrmUtil.Protection.IsTrialVersion())
			{
				// show premium upgrade dialog
				RssUpgradeForm form = new RssUpgradeForm();
				form.ShowDialog();
			}
			else
			{
				this.ShowRss(false);
				desktopConfig.showAds = false;
				desktopConfig.Save();
			}
		}

		public void ShowRss(bool show)
		{
			if (show)
			{
				rssViewSkinned1.Visible = true;
				rssViewSkinned1.ShowRss();
			}
			else
			{
				rssViewSkinned1.Visible = false;
				rssViewSkinned1.HideRss();
			}
		}

		/// <summary>
		/// Closing the event list collapses its panel and brings back the compact folder selector;
		/// videoFolderSelector_ShowEventList does the opposite.
		/// </summary>
		private void buttonCloseFolderBrowser_Click(object sender, EventArgs e)
		{
			this.splitContainer1.Panel1Collapsed = true;
            this.videoFolderSelector.Visible = true;
		}

        private void videoFolderSelector_ShowEventList(object sender, EventArgs e)
        {
            this.splitContainer1.Panel1Collapsed = false;
            this.videoFolderSelector.Visible = false;
        }

		/// <summary>
		/// Hides the import button when the header is 360 px wide or less. The search box gets the
		/// width left over from the visible controls, capped at 200: with a 600 px header, 10 px
		/// padding and 300 px of controls, 290 is clamped to 200.
		/// </summary>
		private void panelHeader_Layout(object sender, LayoutEventArgs e)
		{
            buttonImport.Visible = (panelHeader.Width > 360);

			int controlsWidth = 0;
			foreach (Control control in panelHeader.Controls)
			{
				if (control != this.groupBoxSearch)
				{
					if (control.Visible) { controlsWidth += control.Width; }
				}
			}
			int twidth = panelHeader.Width - panelHeader.Padding.Horizontal - controlsWidth;
			if (twidth > 200) { twidth = 200; }
			groupBoxSearch.Width = twidth;
		}

		private System.ComponentModel.IContainer components;
		private DraneNia.Skin.Panel panelHeader;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Timer timerHideControls;
		private System.Windows.Forms.ToolTip toolTip1;
		private DraneNia.Skin.Button pictureMagnGlass;
		private DraneNia.Skin.Panel panelReminder;
		private DraneNia.Skin.Button buttonViewAll;
		private System.Windows.Forms.Label labelReminder;
		public VideoBrowser videoBrowser;
		public System.Windows.Forms.Timer timerBrowserRefresh;
		private DraneNia.Skin.Panel panelFooter;
		private DraneNia.Skin.Button buttonCancelScanning;
		private DraneNia.Skin.Label labelScanning;
		private VReveal.Controls.Animation processAnim;
		private System.Windows.Forms.PictureBox pictureZoom;
		private DraneNia.Skin.TrackBar trackBarZoom;
		private TalvaTia.WelvifenSplitContainer splitContainer1;
		private VReveal.Browse.EventListBrowser eventListBrowser;
		private DraneNia.Skin.vRevealTheme.Theme theme1;
		private DraneNia.Skin.GroupBox groupBoxSearch;
		public DraneNia.Skin.Panel panelGalleryFilters;
		private DraneNia.Skin.Button buttonFavorites;
		private DraneNia.Skin.Separator separator5;
		private DraneNia.Skin.Separator separator1;
		private DraneNia.Skin.Button buttonMenu;
		private DraneNia.Skin.Separator separator6;
		private DraneNia.Skin.Separator separator2;
		private DraneNia.Skin.Panel panelScanning;
		private DraneNia.Skin.Button buttonFolders;
		private DraneNia.Skin.Button buttonEvents;
		private DraneNia.Skin.Button buttonImport;
		private DraneNia.Skin.Separator separator4;
		private System.Windows.Forms.ContextMenuStrip contextMenuCancelScanning;
		private System.Windows.Forms.ToolStripMenuItem cancelScanningMenuItem;
		private System.Windows.Forms.ToolStripMenuItem postponeScanningMenuItem;
		private DraneNia.Skin.Panel panelZoom;
		private VReveal.Controls.RssViewSkinned rssViewSkinned1;
		public VReveal.Browse.VideoFolderSelector videoFolderSelector;
		private DraneNia.Skin.Panel panelCloseFolderBrowser;
		private DraneNia.Skin.Button buttonCloseFolderBrowser;
		private DraneNia.Skin.Button buttonVideoAssets;
		private DraneNia.Skin.Button buttonPanoramaAssets;
		private DraneNia.Skin.Button buttonSnapshotAssets;

		/// <summary>
		/// Also disposes the video manager and sets it to null, so a second dispose does not touch
		/// it again.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_videoManager != null)
				{
					_videoManager.Dispose();
					_videoManager = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The zoom slider is set up from 3 to 6, and the gallery starts at 3
		/// items per row until SetupDesktop applies the saved count. Clicks, checks and layout
		/// events are wired here to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseWorkspace));
			this.splitContainer1 = new TalvaTia.WelvifenSplitContainer();
			this.eventListBrowser = new VReveal.Browse.EventListBrowser();
			this.panelCloseFolderBrowser = new DraneNia.Skin.Panel();
			this.buttonCloseFolderBrowser = new DraneNia.Skin.Button();
			this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.videoBrowser = new VideoBrowser();
			this.videoFolderSelector = new VReveal.Browse.VideoFolderSelector();
			this.panelScanning = new DraneNia.Skin.Panel();
			this.labelScanning = new DraneNia.Skin.Label();
			this.processAnim = new VReveal.Controls.Animation();
			this.buttonCancelScanning = new DraneNia.Skin.Button();
			this.rssViewSkinned1 = new VReveal.Controls.RssViewSkinned();
			this.panelFooter = new DraneNia.Skin.Panel();
			this.panelZoom = new DraneNia.Skin.Panel();
			this.pictureZoom = new System.Windows.Forms.PictureBox();
			this.trackBarZoom = new DraneNia.Skin.TrackBar();
			this.buttonEvents = new DraneNia.Skin.Button();
			this.separator4 = new DraneNia.Skin.Separator();
			this.buttonFolders = new DraneNia.Skin.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.timerBrowserRefresh = new System.Windows.Forms.Timer(this.components);
			this.timerHideControls = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonMenu = new DraneNia.Skin.Button();
			this.buttonImport = new DraneNia.Skin.Button();
			this.buttonFavorites = new DraneNia.Skin.Button();
			this.buttonVideoAssets = new DraneNia.Skin.Button();
			this.buttonPanoramaAssets = new DraneNia.Skin.Button();
			this.buttonSnapshotAssets = new DraneNia.Skin.Button();
			this.panelHeader = new DraneNia.Skin.Panel();
			this.separator1 = new DraneNia.Skin.Separator();
			this.panelGalleryFilters = new DraneNia.Skin.Panel();
			this.separator5 = new DraneNia.Skin.Separator();
			this.groupBoxSearch = new DraneNia.Skin.GroupBox();
			this.pictureMagnGlass = new DraneNia.Skin.Button();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.separator6 = new DraneNia.Skin.Separator();
			this.separator2 = new DraneNia.Skin.Separator();
			this.panelReminder = new DraneNia.Skin.Panel();
			this.labelReminder = new System.Windows.Forms.Label();
			this.buttonViewAll = new DraneNia.Skin.Button();
			this.contextMenuCancelScanning = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cancelScanningMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.postponeScanningMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panelCloseFolderBrowser.SuspendLayout();
			this.panelScanning.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelZoom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureZoom)).BeginInit();
			this.panelHeader.SuspendLayout();
			this.panelGalleryFilters.SuspendLayout();
			this.groupBoxSearch.SuspendLayout();
			this.panelReminder.SuspendLayout();
			this.contextMenuCancelScanning.SuspendLayout();
			this.SuspendLayout();

			this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Moved = false;
			this.splitContainer1.Name = "splitContainer1";
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.eventListBrowser);
			this.splitContainer1.Panel1.Controls.Add(this.panelCloseFolderBrowser);
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.videoBrowser);
			this.splitContainer1.Panel2.Controls.Add(this.videoFolderSelector);
			this.splitContainer1.Splitter3D = true;
			this.splitContainer1.SplitterColor = System.Drawing.Color.FromArgb(42, 42, 45);
			this.splitContainer1.SplitterColorLight = System.Drawing.Color.FromArgb(83, 83, 83);
			this.splitContainer1.SplitterColorShadow = System.Drawing.Color.FromArgb(20, 20, 20);
			this.splitContainer1.SplitterImage = null;

			resources.ApplyResources(this.eventListBrowser, "eventListBrowser");
			this.eventListBrowser.Name = "eventListBrowser";
			this.eventListBrowser.FolderChanged += new VReveal.Browse.EventListBrowser.FolderChangedEventHandler(this.eventFolderTree_FolderChanged);

			this.panelCloseFolderBrowser.Controls.Add(this.buttonCloseFolderBrowser);
			resources.ApplyResources(this.panelCloseFolderBrowser, "panelCloseFolderBrowser");
			this.panelCloseFolderBrowser.Name = "panelCloseFolderBrowser";
			this.panelCloseFolderBrowser.ReceiveMouseEvents = true;
			this.panelCloseFolderBrowser.Theme = null;

			this.buttonCloseFolderBrowser.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.buttonCloseFolderBrowser, "buttonCloseFolderBrowser");
			this.buttonCloseFolderBrowser.Checked = false;
			this.buttonCloseFolderBrowser.CheckOnClick = false;
			this.buttonCloseFolderBrowser.CornerSize = new System.Drawing.Size(10, 10);
			this.buttonCloseFolderBrowser.CustomCornerSize = true;
			this.buttonCloseFolderBrowser.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCloseFolderBrowser.Image = Properties.Resources.close_icon;
			this.buttonCloseFolderBrowser.ImageDown = null;
			this.buttonCloseFolderBrowser.ImageOver = null;
			this.buttonCloseFolderBrowser.ImageSet = "filter";
			this.buttonCloseFolderBrowser.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonCloseFolderBrowser.Name = "buttonCloseFolderBrowser";
			this.buttonCloseFolderBrowser.OverlayImage = null;
			this.buttonCloseFolderBrowser.RadioButton = false;
			this.buttonCloseFolderBrowser.ReceiveMouseEvents = true;
			this.buttonCloseFolderBrowser.TabStop = false;
			this.buttonCloseFolderBrowser.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCloseFolderBrowser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonCloseFolderBrowser.Theme = this.theme1;
			this.buttonCloseFolderBrowser.Click += new System.EventHandler(this.buttonCloseFolderBrowser_Click);

			resources.ApplyResources(this.videoBrowser, "videoBrowser");
			this.videoBrowser.EventManager = null;
			this.videoBrowser.ItemsInRow = 3;
			this.videoBrowser.Name = "videoBrowser";
			this.videoBrowser.ReceiveMouseEvents = true;
			this.videoBrowser.RootFolder = null;
			this.videoBrowser.ScrollDirection = VideoBrowser.ScrollingDirection.None;
			this.videoBrowser.Theme = this.theme1;
			this.videoBrowser.ScrollBarDragEnds += new System.EventHandler(this.videoBrowser_ScrollBarDragEnds);
			this.videoBrowser.DeleteClicked += new VideoSelectedEventHandler(this.videoBrowser_DeleteClicked);
			this.videoBrowser.RemoveGalleryClicked += new VideoSelectedEventHandler(this.videoBrowser_RemoveGalleryClicked);
			this.videoBrowser.ScrollBarDragBegins += new System.EventHandler(this.videoBrowser_ScrollBarDragBegins);
			this.videoBrowser.VideoSelected += new VideoSelectedEventHandler(this.videoBrowser_VideoSelected);
			this.videoBrowser.SaveClicked += new VideoFolderEventHandler(this.videoBrowser_SaveClicked);
			this.videoBrowser.AutoEnhanceClicked += new VideoFolderEventHandler(this.videoBrowser_AutoEnhanceClicked);

			resources.ApplyResources(this.videoFolderSelector, "videoFolderSelector");
			this.videoFolderSelector.Name = "videoFolderSelector";
			this.videoFolderSelector.FolderChanged += new VReveal.Browse.VideoFolderSelector.FolderChangedEventHandler(this.videoFolderSelector_FolderChanged);
			this.videoFolderSelector.ShowEventList += new System.EventHandler(this.videoFolderSelector_ShowEventList);

			this.panelScanning.BackColor = System.Drawing.Color.Transparent;
			this.panelScanning.BackgroundImage = Properties.Resources.gallery_back_flip;
			resources.ApplyResources(this.panelScanning, "panelScanning");
			this.panelScanning.Controls.Add(this.labelScanning);
			this.panelScanning.Controls.Add(this.processAnim);
			this.panelScanning.Controls.Add(this.buttonCancelScanning);
			this.panelScanning.ForeColor = System.Drawing.Color.White;
			this.panelScanning.Name = "panelScanning";
			this.panelScanning.ReceiveMouseEvents = true;
			this.panelScanning.Theme = null;

			this.labelScanning.BackColor = System.Drawing.Color.Transparent;
			this.labelScanning.BulletChar = "";
			this.labelScanning.BulletFont = null;
			this.labelScanning.CornerSize = new System.Drawing.Size(0, 0);
			this.labelScanning.CustomCornerSize = false;
			resources.ApplyResources(this.labelScanning, "labelScanning");
			this.labelScanning.ForeColor = System.Drawing.Color.White;
			this.labelScanning.ImageSet = "button";
			this.labelScanning.Name = "labelScanning";
			this.labelScanning.ReceiveMouseEvents = true;
			this.labelScanning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelScanning.Theme = null;
			this.labelScanning.Layout += new System.Windows.Forms.LayoutEventHandler(this.labelScanning_Layout);

			this.processAnim.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.processAnim, "processAnim");
			this.processAnim.Images = ((System.Collections.ArrayList)(resources.GetObject("processAnim.Images")));
			this.processAnim.Interval = 500;
			this.processAnim.Name = "processAnim";

			this.buttonCancelScanning.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.buttonCancelScanning, "buttonCancelScanning");
			this.buttonCancelScanning.Checked = false;
			this.buttonCancelScanning.CheckOnClick = false;
			this.buttonCancelScanning.CornerSize = new System.Drawing.Size(10, 10);
			this.buttonCancelScanning.CustomCornerSize = false;
			this.buttonCancelScanning.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCancelScanning.Image = Properties.Resources.close_icon;
			this.buttonCancelScanning.ImageDown = null;
			this.buttonCancelScanning.ImageOver = null;
			this.buttonCancelScanning.ImageSet = "button_small";
			this.buttonCancelScanning.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonCancelScanning.Name = "buttonCancelScanning";
			this.buttonCancelScanning.OverlayImage = null;
			this.buttonCancelScanning.RadioButton = false;
			this.buttonCancelScanning.ReceiveMouseEvents = true;
			this.buttonCancelScanning.TabStop = false;
			this.buttonCancelScanning.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancelScanning.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonCancelScanning.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonCancelScanning, resources.GetString("buttonCancelScanning.ToolTip"));
			this.buttonCancelScanning.Click += new System.EventHandler(this.buttonCancelScanning_Click);

			resources.ApplyResources(this.rssViewSkinned1, "rssViewSkinned1");
			this.rssViewSkinned1.BackColor = System.Drawing.Color.Transparent;
			this.rssViewSkinned1.Logo = ((System.Drawing.Bitmap)(resources.GetObject("rssViewSkinned1.Logo")));
			this.rssViewSkinned1.MaximumSize = new System.Drawing.Size(3000, 66);
			this.rssViewSkinned1.MinimumSize = new System.Drawing.Size(50, 66);
			this.rssViewSkinned1.Name = "rssViewSkinned1";
			this.rssViewSkinned1.CloseButtonClickHandler += new System.EventHandler(this.rssViewSkinned1_CloseButtonClickHandler);

			this.panelFooter.BackColor = System.Drawing.Color.FromArgb(51, 51, 55);
			this.panelFooter.BackgroundImage = Properties.Resources.gallery_back_flip;
			resources.ApplyResources(this.panelFooter, "panelFooter");
			this.panelFooter.Controls.Add(this.panelZoom);
			this.panelFooter.Controls.Add(this.buttonEvents);
			this.panelFooter.Controls.Add(this.separator4);
			this.panelFooter.Controls.Add(this.buttonFolders);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.ReceiveMouseEvents = true;
			this.panelFooter.Theme = null;

			this.panelZoom.BackColor = System.Drawing.Color.Transparent;
			this.panelZoom.Controls.Add(this.pictureZoom);
			this.panelZoom.Controls.Add(this.trackBarZoom);
			resources.ApplyResources(this.panelZoom, "panelZoom");
			this.panelZoom.Name = "panelZoom";
			this.panelZoom.ReceiveMouseEvents = true;
			this.panelZoom.Theme = null;

			this.pictureZoom.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureZoom, "pictureZoom");
			this.pictureZoom.ErrorImage = null;
			this.pictureZoom.Image = Properties.Resources.zoom_icon;
			this.pictureZoom.InitialImage = null;
			this.pictureZoom.Name = "pictureZoom";
			this.pictureZoom.TabStop = false;

			this.trackBarZoom.BackColor = System.Drawing.Color.Transparent;
			this.trackBarZoom.CornerSize = new System.Drawing.Size(0, 0);
			this.trackBarZoom.CustomCornerSize = false;
			this.trackBarZoom.CustomHotPoint = false;
			this.trackBarZoom.DefaultValue = -1;
			resources.ApplyResources(this.trackBarZoom, "trackBarZoom");
			this.trackBarZoom.DrawFocusedRect = false;
			this.trackBarZoom.HasSelection = false;
			this.trackBarZoom.HotPoint = new System.Drawing.Point(0, 0);
			this.trackBarZoom.ImageSet = "trackbar";
			this.trackBarZoom.LargeChange = 10;
			this.trackBarZoom.LockingValue = -1;
			this.trackBarZoom.Maximum = 6;
			this.trackBarZoom.Minimum = 3;
			this.trackBarZoom.MinimumSelection = 0;
			this.trackBarZoom.Name = "trackBarZoom";
			this.trackBarZoom.ProcessMouseWheel = true;
			this.trackBarZoom.ReceiveMouseEvents = true;
			this.trackBarZoom.SelectionEnd = 3;
			this.trackBarZoom.SelectionStart = 3;
			this.trackBarZoom.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
			this.trackBarZoom.SmallChange = 8;
			this.trackBarZoom.Theme = this.theme1;
			this.trackBarZoom.TickFrequency = 12;
			this.toolTip1.SetToolTip(this.trackBarZoom, resources.GetString("trackBarZoom.ToolTip"));
			this.trackBarZoom.Value = 3;
			this.trackBarZoom.Scroll += new System.EventHandler(this.trackBarZoom_Scroll);

			this.buttonEvents.BackColor = System.Drawing.Color.Transparent;
			this.buttonEvents.Checked = false;
			this.buttonEvents.CheckOnClick = true;
			this.buttonEvents.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonEvents.CustomCornerSize = false;
			this.buttonEvents.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonEvents, "buttonEvents");
			this.buttonEvents.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonEvents.Image = Properties.Resources.events_icon;
			this.buttonEvents.ImageDown = null;
			this.buttonEvents.ImageOver = null;
			this.buttonEvents.ImageSet = "filter_small";
			this.buttonEvents.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonEvents.Name = "buttonEvents";
			this.buttonEvents.OverlayImage = null;
			this.buttonEvents.RadioButton = true;
			this.buttonEvents.ReceiveMouseEvents = true;
			this.buttonEvents.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEvents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.buttonEvents.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonEvents, resources.GetString("buttonEvents.ToolTip"));
			this.buttonEvents.CheckedChanged += new System.EventHandler(this.buttonEvents_CheckedChanged);

			this.separator4.BackColor = System.Drawing.Color.Transparent;
			this.separator4.CornerSize = new System.Drawing.Size(0, 0);
			this.separator4.CustomCornerSize = false;
			resources.ApplyResources(this.separator4, "separator4");
			this.separator4.ForeColor = System.Drawing.Color.Transparent;
			this.separator4.ImageSet = "button";
			this.separator4.Name = "separator4";
			this.separator4.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separator4.ReceiveMouseEvents = true;
			this.separator4.Theme = null;

			this.buttonFolders.BackColor = System.Drawing.Color.Transparent;
			this.buttonFolders.Checked = true;
			this.buttonFolders.CheckOnClick = true;
			this.buttonFolders.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonFolders.CustomCornerSize = false;
			this.buttonFolders.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonFolders, "buttonFolders");
			this.buttonFolders.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonFolders.Image = Properties.Resources.folders_icon;
			this.buttonFolders.ImageDown = null;
			this.buttonFolders.ImageOver = null;
			this.buttonFolders.ImageSet = "filter_small";
			this.buttonFolders.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonFolders.Name = "buttonFolders";
			this.buttonFolders.OverlayImage = null;
			this.buttonFolders.RadioButton = true;
			this.buttonFolders.ReceiveMouseEvents = true;
			this.buttonFolders.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonFolders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.buttonFolders.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonFolders, resources.GetString("buttonFolders.ToolTip"));
			this.buttonFolders.CheckedChanged += new System.EventHandler(this.buttonFolders_CheckedChanged);

			this.timerBrowserRefresh.Interval = 5000;
			this.timerBrowserRefresh.Tick += new System.EventHandler(this.timerBrowserRefresh_Tick);

			this.timerHideControls.Tick += new System.EventHandler(this.timerHideControls_Tick);

			this.buttonMenu.BackColor = System.Drawing.Color.Transparent;
			this.buttonMenu.Checked = false;
			this.buttonMenu.CheckOnClick = false;
			this.buttonMenu.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonMenu.CustomCornerSize = false;
			this.buttonMenu.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonMenu, "buttonMenu");
			this.buttonMenu.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonMenu.Image = Properties.Resources.settings_icon_up;
			this.buttonMenu.ImageDown = null;
			this.buttonMenu.ImageOver = Properties.Resources.settings_icon_over;
			this.buttonMenu.ImageSet = "button0";
			this.buttonMenu.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonMenu.Name = "buttonMenu";
			this.buttonMenu.OverlayImage = null;
			this.buttonMenu.RadioButton = true;
			this.buttonMenu.ReceiveMouseEvents = true;
			this.buttonMenu.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonMenu.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonMenu, resources.GetString("buttonMenu.ToolTip"));
			this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);

			this.buttonImport.BackColor = System.Drawing.Color.Transparent;
			this.buttonImport.Checked = false;
			this.buttonImport.CheckOnClick = false;
			this.buttonImport.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonImport.CustomCornerSize = false;
			this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonImport, "buttonImport");
			this.buttonImport.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonImport.Image = null;
			this.buttonImport.ImageDown = null;
			this.buttonImport.ImageOver = null;
			this.buttonImport.ImageSet = "button";
			this.buttonImport.ImageSize = new System.Drawing.Size(24, 24);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.OverlayImage = null;
			this.buttonImport.RadioButton = false;
			this.buttonImport.ReceiveMouseEvents = true;
			this.buttonImport.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonImport.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonImport.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonImport, resources.GetString("buttonImport.ToolTip"));
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);

			this.buttonFavorites.BackColor = System.Drawing.Color.Transparent;
			this.buttonFavorites.Checked = false;
			this.buttonFavorites.CheckOnClick = true;
			this.buttonFavorites.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonFavorites.CustomCornerSize = false;
			this.buttonFavorites.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonFavorites, "buttonFavorites");
			this.buttonFavorites.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonFavorites.Image = Properties.Resources.favorite_icon_up;
			this.buttonFavorites.ImageDown = null;
			this.buttonFavorites.ImageOver = Properties.Resources.favorite_icon_over;
			this.buttonFavorites.ImageSet = "button";
			this.buttonFavorites.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonFavorites.Name = "buttonFavorites";
			this.buttonFavorites.OverlayImage = null;
			this.buttonFavorites.RadioButton = false;
			this.buttonFavorites.ReceiveMouseEvents = true;
			this.buttonFavorites.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonFavorites.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonFavorites.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonFavorites, resources.GetString("buttonFavorites.ToolTip"));
			this.buttonFavorites.CheckedChanged += new System.EventHandler(this.buttonFavorites_CheckedChanged);

			this.buttonVideoAssets.BackColor = System.Drawing.Color.Transparent;
			this.buttonVideoAssets.Checked = false;
			this.buttonVideoAssets.CheckOnClick = true;
			this.buttonVideoAssets.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonVideoAssets.CustomCornerSize = false;
			this.buttonVideoAssets.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonVideoAssets, "buttonVideoAssets");
			this.buttonVideoAssets.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonVideoAssets.Image = Properties.Resources.savetodisk_icon;
			this.buttonVideoAssets.ImageDown = null;
			this.buttonVideoAssets.ImageOver = null;
			this.buttonVideoAssets.ImageSet = "button_right";
			this.buttonVideoAssets.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonVideoAssets.Name = "buttonVideoAssets";
			this.buttonVideoAssets.OverlayImage = null;
			this.buttonVideoAssets.RadioButton = false;
			this.buttonVideoAssets.ReceiveMouseEvents = true;
			this.buttonVideoAssets.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonVideoAssets.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonVideoAssets.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonVideoAssets, resources.GetString("buttonVideoAssets.ToolTip"));
			this.buttonVideoAssets.CheckedChanged += new System.EventHandler(this.buttonVideoAssets_CheckedChanged);

			this.buttonPanoramaAssets.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanoramaAssets.Checked = false;
			this.buttonPanoramaAssets.CheckOnClick = true;
			this.buttonPanoramaAssets.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaAssets.CustomCornerSize = false;
			this.buttonPanoramaAssets.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonPanoramaAssets, "buttonPanoramaAssets");
			this.buttonPanoramaAssets.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPanoramaAssets.Image = Properties.Resources.panorama_icon;
			this.buttonPanoramaAssets.ImageDown = null;
			this.buttonPanoramaAssets.ImageOver = null;
			this.buttonPanoramaAssets.ImageSet = "button_mid";
			this.buttonPanoramaAssets.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaAssets.Name = "buttonPanoramaAssets";
			this.buttonPanoramaAssets.OverlayImage = null;
			this.buttonPanoramaAssets.RadioButton = false;
			this.buttonPanoramaAssets.ReceiveMouseEvents = true;
			this.buttonPanoramaAssets.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPanoramaAssets.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonPanoramaAssets.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonPanoramaAssets, resources.GetString("buttonPanoramaAssets.ToolTip"));
			this.buttonPanoramaAssets.CheckedChanged += new System.EventHandler(this.buttonPanoramaAssets_CheckedChanged);

			this.buttonSnapshotAssets.BackColor = System.Drawing.Color.Transparent;
			this.buttonSnapshotAssets.Checked = false;
			this.buttonSnapshotAssets.CheckOnClick = true;
			this.buttonSnapshotAssets.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonSnapshotAssets.CustomCornerSize = false;
			this.buttonSnapshotAssets.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonSnapshotAssets, "buttonSnapshotAssets");
			this.buttonSnapshotAssets.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSnapshotAssets.Image = Properties.Resources.snapshot_icon;
			this.buttonSnapshotAssets.ImageDown = null;
			this.buttonSnapshotAssets.ImageOver = null;
			this.buttonSnapshotAssets.ImageSet = "button_left";
			this.buttonSnapshotAssets.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonSnapshotAssets.Name = "buttonSnapshotAssets";
			this.buttonSnapshotAssets.OverlayImage = null;
			this.buttonSnapshotAssets.RadioButton = false;
			this.buttonSnapshotAssets.ReceiveMouseEvents = true;
			this.buttonSnapshotAssets.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonSnapshotAssets.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonSnapshotAssets.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonSnapshotAssets, resources.GetString("buttonSnapshotAssets.ToolTip"));
			this.buttonSnapshotAssets.CheckedChanged += new System.EventHandler(this.buttonSnapshotAssets_CheckedChanged);

			this.panelHeader.BackColor = System.Drawing.Color.FromArgb(39, 39, 42);
			this.panelHeader.BackgroundImage = Properties.Resources.player_share_controls;
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Controls.Add(this.separator1);
			this.panelHeader.Controls.Add(this.panelGalleryFilters);
			this.panelHeader.Controls.Add(this.separator5);
			this.panelHeader.Controls.Add(this.groupBoxSearch);
			this.panelHeader.Controls.Add(this.separator6);
			this.panelHeader.Controls.Add(this.buttonImport);
			this.panelHeader.Controls.Add(this.separator2);
			this.panelHeader.Controls.Add(this.buttonMenu);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.ReceiveMouseEvents = true;
			this.panelHeader.Theme = null;
			this.panelHeader.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelHeader_Layout);

			this.separator1.BackColor = System.Drawing.Color.Transparent;
			this.separator1.CornerSize = new System.Drawing.Size(0, 0);
			this.separator1.CustomCornerSize = false;
			resources.ApplyResources(this.separator1, "separator1");
			this.separator1.ForeColor = System.Drawing.Color.Transparent;
			this.separator1.ImageSet = "button";
			this.separator1.Name = "separator1";
			this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separator1.ReceiveMouseEvents = true;
			this.separator1.Theme = null;

			this.panelGalleryFilters.BackColor = System.Drawing.Color.Transparent;
			this.panelGalleryFilters.Controls.Add(this.buttonSnapshotAssets);
			this.panelGalleryFilters.Controls.Add(this.buttonPanoramaAssets);
			this.panelGalleryFilters.Controls.Add(this.buttonVideoAssets);
			this.panelGalleryFilters.Controls.Add(this.buttonFavorites);
			resources.ApplyResources(this.panelGalleryFilters, "panelGalleryFilters");
			this.panelGalleryFilters.Name = "panelGalleryFilters";
			this.panelGalleryFilters.ReceiveMouseEvents = true;
			this.panelGalleryFilters.Theme = null;

			this.separator5.BackColor = System.Drawing.Color.Transparent;
			this.separator5.CornerSize = new System.Drawing.Size(0, 0);
			this.separator5.CustomCornerSize = false;
			resources.ApplyResources(this.separator5, "separator5");
			this.separator5.ForeColor = System.Drawing.Color.Transparent;
			this.separator5.ImageSet = "button";
			this.separator5.Name = "separator5";
			this.separator5.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separator5.ReceiveMouseEvents = true;
			this.separator5.Theme = null;

			this.groupBoxSearch.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxSearch.BackOpacity = 255;
			this.groupBoxSearch.Controls.Add(this.pictureMagnGlass);
			this.groupBoxSearch.Controls.Add(this.textBoxSearch);
			this.groupBoxSearch.Corners = new System.Windows.Forms.Padding(10);
			this.groupBoxSearch.CustomCornerSize = true;
			resources.ApplyResources(this.groupBoxSearch, "groupBoxSearch");
			this.groupBoxSearch.ImageSet = "search_field";
			this.groupBoxSearch.Name = "groupBoxSearch";
			this.groupBoxSearch.Opacity = 100;
			this.groupBoxSearch.ReceiveMouseEvents = true;
			this.groupBoxSearch.Theme = this.theme1;

			this.pictureMagnGlass.BackColor = System.Drawing.Color.White;
			this.pictureMagnGlass.Checked = false;
			this.pictureMagnGlass.CheckOnClick = false;
			this.pictureMagnGlass.CornerSize = new System.Drawing.Size(0, 0);
			this.pictureMagnGlass.CustomCornerSize = true;
			this.pictureMagnGlass.DialogResult = System.Windows.Forms.DialogResult.None;
			this.pictureMagnGlass.ForeColor = System.Drawing.Color.LightGray;
			this.pictureMagnGlass.Image = null;
			this.pictureMagnGlass.ImageDown = null;
			this.pictureMagnGlass.ImageOver = null;
			this.pictureMagnGlass.ImageSet = "mag_glass";
			this.pictureMagnGlass.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.pictureMagnGlass, "pictureMagnGlass");
			this.pictureMagnGlass.Name = "pictureMagnGlass";
			this.pictureMagnGlass.OverlayImage = null;
			this.pictureMagnGlass.RadioButton = false;
			this.pictureMagnGlass.ReceiveMouseEvents = true;
			this.pictureMagnGlass.TabStop = false;
			this.pictureMagnGlass.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pictureMagnGlass.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.pictureMagnGlass.Theme = this.theme1;
			this.pictureMagnGlass.Click += new System.EventHandler(this.pictureMagnGlass_Click);

			resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
			this.textBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);

			this.separator6.BackColor = System.Drawing.Color.Transparent;
			this.separator6.CornerSize = new System.Drawing.Size(0, 0);
			this.separator6.CustomCornerSize = false;
			resources.ApplyResources(this.separator6, "separator6");
			this.separator6.ForeColor = System.Drawing.Color.Transparent;
			this.separator6.ImageSet = "button";
			this.separator6.Name = "separator6";
			this.separator6.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separator6.ReceiveMouseEvents = true;
			this.separator6.Theme = null;

			this.separator2.BackColor = System.Drawing.Color.Transparent;
			this.separator2.CornerSize = new System.Drawing.Size(0, 0);
			this.separator2.CustomCornerSize = false;
			resources.ApplyResources(this.separator2, "separator2");
			this.separator2.ForeColor = System.Drawing.Color.Transparent;
			this.separator2.ImageSet = "button";
			this.separator2.Name = "separator2";
			this.separator2.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separator2.ReceiveMouseEvents = true;
			this.separator2.Theme = null;

			this.panelReminder.BackgroundImage = Properties.Resources.gallery_back_flip;
			resources.ApplyResources(this.panelReminder, "panelReminder");
			this.panelReminder.Controls.Add(this.labelReminder);
			this.panelReminder.Controls.Add(this.buttonViewAll);
			this.panelReminder.ForeColor = System.Drawing.Color.White;
			this.panelReminder.Name = "panelReminder";
			this.panelReminder.ReceiveMouseEvents = true;
			this.panelReminder.Theme = null;

			resources.ApplyResources(this.labelReminder, "labelReminder");
			this.labelReminder.BackColor = System.Drawing.Color.Transparent;
			this.labelReminder.Name = "labelReminder";

			this.buttonViewAll.BackColor = System.Drawing.Color.Transparent;
			this.buttonViewAll.Checked = false;
			this.buttonViewAll.CheckOnClick = false;
			this.buttonViewAll.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonViewAll.CustomCornerSize = false;
			this.buttonViewAll.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonViewAll, "buttonViewAll");
			this.buttonViewAll.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonViewAll.Image = null;
			this.buttonViewAll.ImageDown = null;
			this.buttonViewAll.ImageOver = null;
			this.buttonViewAll.ImageSet = "button";
			this.buttonViewAll.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonViewAll.Name = "buttonViewAll";
			this.buttonViewAll.OverlayImage = null;
			this.buttonViewAll.RadioButton = false;
			this.buttonViewAll.ReceiveMouseEvents = true;
			this.buttonViewAll.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonViewAll.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonViewAll.Theme = this.theme1;
			this.buttonViewAll.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonViewAll_Layout);
			this.buttonViewAll.Click += new System.EventHandler(this.buttonViewAll_Click);

			this.contextMenuCancelScanning.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cancelScanningMenuItem,
				this.postponeScanningMenuItem});
			this.contextMenuCancelScanning.Name = "contextMenuCancelScanning";
			resources.ApplyResources(this.contextMenuCancelScanning, "contextMenuCancelScanning");

			this.cancelScanningMenuItem.Name = "cancelScanningMenuItem";
			resources.ApplyResources(this.cancelScanningMenuItem, "cancelScanningMenuItem");
			this.cancelScanningMenuItem.Click += new System.EventHandler(this.cancelScanningMenuItem_Click);

			this.postponeScanningMenuItem.Name = "postponeScanningMenuItem";
			resources.ApplyResources(this.postponeScanningMenuItem, "postponeScanningMenuItem");
			this.postponeScanningMenuItem.Click += new System.EventHandler(this.postponeScanningMenuItem_Click);

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(39, 39, 42);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panelReminder);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelScanning);
			this.Controls.Add(this.rssViewSkinned1);
			this.Controls.Add(this.panelFooter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "BrowseWorkspace";
			this.Shown += new System.EventHandler(this.BrowseWorkspace_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panelCloseFolderBrowser.ResumeLayout(false);
			this.panelScanning.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.panelZoom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureZoom)).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelGalleryFilters.ResumeLayout(false);
			this.groupBoxSearch.ResumeLayout(false);
			this.groupBoxSearch.PerformLayout();
			this.panelReminder.ResumeLayout(false);
			this.panelReminder.PerformLayout();
			this.contextMenuCancelScanning.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
