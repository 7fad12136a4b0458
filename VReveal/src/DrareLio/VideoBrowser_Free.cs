/*
 * Shows the root EventFolder's child folders as a vertical stack of VideoFolderBrowser controls in
 * a virtually scrolled panel, and re-raises their events to the host. Setting RootFolder disposes
 * the old browsers and calls AddFolder for each child, which wires every browser's events back to
 * handlers here. RepositionFolderBrowsers places the browsers by hand from the panel's scrolled
 * position and then calls ManageMemBmp, which runs ManageMemBitmap on a BackgroundWorker and
 * queues requests that arrive while it is busy. The context menu acts on the one selected
 * thumbnail of the selected browser, and several actions call the MainForm found by name in
 * Application.OpenForms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using TalvaTia;
using DrareLio.Tools;
using DrareLio.Browse;
using DrareLio.Properties;

namespace DrareLio
{
	public partial class VideoBrowser : UserControl
	{
		/// <summary>
		/// Raised for every child selection, after vfb_VideoSelected has made the sender's folder
		/// browser the selected one.
		/// </summary>
		public event VideoSelectedEventHandler VideoSelected;


		/// <summary>
		/// When selection moves to a different folder browser, the previous browser's list is
		/// cleared first, so at most one browser keeps a selection; the original sender and args
		/// are then passed on unchanged.
		/// </summary>
		private void vfb_VideoSelected(object sender, VideoSelectedEventArgs e)
		{
			if (_selectedFolderBrowser == null || !_selectedFolderBrowser.Equals(e.videoFolderBrowser))
			{
				if (_selectedFolderBrowser != null) _selectedFolderBrowser.listView.ClearSelection();
				selectFolderBrowser(e.videoFolderBrowser);
			}

			if (VideoSelected != null) VideoSelected(sender, e);
		}


		public event VideoFolderEventHandler AutoEnhanceClicked;

		/// <summary>
		/// Re-raises the child's event with the child browser as sender; nothing is done here
		/// beyond the null check.
		/// </summary>
		private void vfb_EnhanceClicked(object sender, VideoFolderEventArgs e)
		{
			if (AutoEnhanceClicked != null) AutoEnhanceClicked(sender, e);
		}


		public event VideoFolderEventHandler SaveClicked;

		private void vfb_SaveClicked(object sender, VideoFolderEventArgs e)
		{
			if (SaveClicked != null) SaveClicked(sender, e);
		}


		/// <summary>
		/// Raised only by DeleteSelectedVideo, with this control as sender and the selected folder
		/// browser, not a single video, in the args.
		/// </summary>
		public event VideoFolderEventHandler DeleteClicked;


		/// <summary>
		/// Raised from the context menu with the menu item as sender.
		/// </summary>
		public event VideoFolderEventHandler RemoveGalleryClicked;

		public event EventHandler VideoDoubleClicked;

		private void vfb_VideoDoubleClicked(object sender, EventArgs e)
		{
			if (VideoDoubleClicked != null) VideoDoubleClicked(sender, e);
		}


		/// <summary>
		/// Raised on mouse down and mouse up on the scroll bar, with this control as sender.
		/// </summary>
		public event EventHandler ScrollBarDragBegins;

		public event EventHandler ScrollBarDragEnds;



		/// <summary>
		/// Created in the constructor rather than the designer; its virtual vertical scrolling is
		/// driven by carmelVScrollBar.
		/// </summary>
		public PanelFoldersPanel panelFolders;

		private EventFolder _rootFolder;

		/// <summary>
		/// The setter goes through setRootFolder, which ignores null, so assigning null keeps the
		/// current root and its browsers.
		/// </summary>
		public EventFolder RootFolder {
			get {
				return _rootFolder;
			}
			set {
				setRootFolder(value);
			}
		}
		/// <summary>
		/// The order of this list is the display order: RepositionFolderBrowsers stacks browsers in
		/// list order, and SortFolders reorders it.
		/// </summary>
		public List<VideoFolderBrowser> FolderBrowsers;

		/// <summary>
		/// RefreshBrowser passes an empty string to each folder whose title contains this text
		/// (case-insensitive) and the full text to the others; AddFolder passes it unchanged.
		/// </summary>
		public string SearchString = "";

		public FolderHeaderBackSkin FHSkinBack;

		/// <summary>
		/// Header skins shared by the browsers; AddFolder replaces FHSkinSave when a header reports
		/// different save text.
		/// </summary>
		public FolderHeaderItemSkin FHSkinEnhance = VideoFolderBrowserHeader.CreateEnhanceSkin();
		public FolderHeaderItemSkin FHSkinSave = VideoFolderBrowserHeader.CreateSaveSkin("Save To Disk");
		public FolderHeaderItemSkin FHSkinFolder = VideoFolderBrowserHeader.CreateFolderSkin();

		public Bitmap bmpMarkNotSaved = Resources.thumb_notsaved_icon;
		public Bitmap bmpMarkSaved = Resources.thumb_saved_icon;

		/// <summary>
		/// Four arrow frames, given to every header created by AddFolder.
		/// </summary>
		ArrayList imagesAnim = new ArrayList();

		/// <summary>
		/// True only while setRootFolder adds folders; browsers created then start hidden and
		/// timerVisibility reveals them later.
		/// </summary>
		bool _initializingFolders;

		/// <summary>
		/// Default of 128 x 96 until ThumbSize is set.
		/// </summary>
		private Size _thumbSize = new Size(128, 96);
		VideoFolderBrowser _selectedFolderBrowser;

		private int lastLogMS;

		private bool _wireframeThumbs;
		/// <summary>
		/// Set from outside before the menu opens; contextMenuStrip1_Opening consumes it and resets
		/// it to false, so it affects one opening only.
		/// </summary>
		public bool contextMenuIsOpenedFromPlayer;

		/// <summary>
		/// Copied from contextMenuIsOpenedFromPlayer at menu opening; renameMenuItem_Click reads it
		/// to locate the video before renaming.
		/// </summary>
		private bool locateInGalleryBeforeRenaming;


		/// <summary>
		/// A new worker is created by each StartCaching call and disposed and set to null when it
		/// completes.
		/// </summary>
		private BackgroundWorker backgroundWorkerCache;
		/// <summary>
		/// Non-null only while a memory-bitmap pass is running; ManageMemBmp uses this to decide
		/// whether to start or defer.
		/// </summary>
		private BackgroundWorker backgroundWorkerManageMemBmp;
		/// <summary>
		/// Browsers whose pass was requested while the worker was busy; each valid browser appears
		/// at most once.
		/// </summary>
		private List<object> ManageMemBmpWaitingList = new List<object>();
		/// <summary>
		/// Records that an all-browsers pass was requested while busy, so it can run once the
		/// waiting list is empty.
		/// </summary>
		private bool ManageMemBmpForAllVFBsSkipped = false;

		/// <summary>
		/// InitializeComponent must run first, since the panel's VScrollBar is the carmelVScrollBar
		/// it creates.
		/// </summary>
		public VideoBrowser()
		{
			this.InitializeComponent();
			FontPatcher.SetSystemFont(this);

			panelFolders = new PanelFoldersPanel();
			panelFolders.Dock = DockStyle.Fill;
			panelFolders.BackColor = Color.FromArgb(0xcf, 0xcf, 0xcf);
			panelFolders.BackgroundImageClient = null;
			panelFolders.BackgroundImageTop = null;
			panelFolders.BackImageStyle = CarmelPanel.ImageStyle.Title;
			panelFolders.Location = new Point(0, 0);
			panelFolders.Name = "panelFolders";
			panelFolders.Size = new Size(334, 189);
			panelFolders.TabIndex = 0;
			panelFolders.VerticallyScrolledPosition = 0;
			panelFolders.VScrollBar = carmelVScrollBar;
			panelFolders.VScrollMode = CarmelPanelVScrollMode.Virtual;

			panelFolders.Layout += new LayoutEventHandler(this.panelFolders_Layout);
			panelFolders.PanelScrolling += new PanelScrollingEventHandler(this.panelFolders_PanelScrolling);

			this.Controls.Add(panelFolders);
			// Putting the fill-docked panel at the front of the z-order makes WinForms dock it
			// last, so it takes the space left over by other docked controls.
			Controls.SetChildIndex(panelFolders, 0);

			FolderBrowsers = new List<VideoFolderBrowser>();

			imagesAnim.Add(Resources.arrow_01);
            imagesAnim.Add(Resources.arrow_02);
            imagesAnim.Add(Resources.arrow_03);
			imagesAnim.Add(Resources.arrow_04);

			// Built for the current width; panelFolders_Layout only ever grows it.
			FHSkinBack = VideoFolderBrowserHeader.CreateBackSkin(this.Width);
		}


		/// <summary>
		/// Disposes the old browsers before storing the new root; layout is suspended while all
		/// children are added, so positions are computed once on resume.
		/// </summary>
		private void setRootFolder(EventFolder value)
		{
			if (value == null) return;

			ClearFolders();
			_rootFolder = value;

			_initializingFolders = true;
			panelFolders.SuspendLayout();

			foreach (EventFolder folder in _rootFolder.Folders) AddFolder(folder);

			_initializingFolders = false;
			panelFolders.ResumeLayout();
		}


		/// <summary>
		/// For a non-root folder only its browser is refreshed, and nothing happens if it has none;
		/// for the root, scroll is reset to the top and every browser gets a search string.
		/// Example: SearchString "beach" gives a folder titled "Beach Day" an empty string and one
		/// titled "Party" the string "beach".
		/// </summary>
		public void RefreshBrowser(EventFolder eventFolder)
		{
			if (eventFolder != RootFolder)
			{
				VideoFolderBrowser vfb = FindFolderBrowser(eventFolder);
				if (vfb != null) vfb.RefreshBrowser(eventFolder);
			}
			else
			{
				panelFolders.SuspendLayout();
				panelFolders.VerticallyScrolledPosition = 0;

				foreach (VideoFolderBrowser vfb in FolderBrowsers)
				{
					if (SearchString == "" || vfb.EventFolder.Title.IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0) vfb.SearchString = "";
					else vfb.SearchString = SearchString;
					vfb.RefreshBrowser();
				}

				panelFolders.ResumeLayout();

				RepositionFolderBrowsers();
			}

			Invalidate();
		}


		public VideoFolderBrowser SelectedFolderBrowser
		{
			get
			{
				return _selectedFolderBrowser;
			}
		}

		/// <summary>
		/// Exactly one browser ends up with Selected true, or none when null is passed.
		/// </summary>
		private void selectFolderBrowser(VideoFolderBrowser vfb)
		{
			_selectedFolderBrowser = vfb;

			foreach (VideoFolderBrowser fb in FolderBrowsers) fb.Selected = (fb == vfb);
		}

		public void RepositionFolderBrowsers()
		{
			RepositionFolderBrowsers(false);
		}

		/// <summary>
		/// Lays out browsers from the scroll position: the first valid browser sits at minus the
		/// scrolled offset, each later valid one directly below the previous, and invalid ones are
		/// parked at the panel's height. With fixFirstValidVFBPosition, the first valid browser
		/// with Top at or below zero is used as an anchor and the scroll position is recomputed so
		/// it stays where it was on screen after heights change.
		/// </summary>
		private void RepositionFolderBrowsers(bool fixFirstValidVFBPosition)
		{
			if (this.panelFolders.VScrollMode == CarmelPanelVScrollMode.None) return;


			if (FolderBrowsers.Count == 0) return;


			int prevValidIndex = 0;
			int validIndex1 = -1;
			int validIndex2 = -1;


			int FolderBrowsers_MaxIndex = FolderBrowsers.Count - 1;
			int j;

			// Drawing is suspended only when the OS major version is above 5; layout is suspended
			// on the panel and each browser so the many Top changes do not each trigger layout.
			if (Environment.OSVersion.Version.Major > 5) CarmelTools.SuspendDrawing(panelFolders);
			panelFolders.SuspendLayout();
			foreach (VideoFolderBrowser vfb in FolderBrowsers) vfb.SuspendLayout();


			VideoFolderBrowser vfb0 = null;

			// Finds validIndex1, the first valid browser; in anchored mode validIndex2 is the
			// first valid one not above the panel top, otherwise it equals validIndex1 and the
			// loop stops at the first valid browser.
			for (j = 0; j <= FolderBrowsers_MaxIndex; j++)
			{
				vfb0 = FolderBrowsers[j];
				if (vfb0.Valid)
				{
					if (validIndex1 == -1) validIndex1 = j;
					if (!fixFirstValidVFBPosition) validIndex2 = validIndex1;
					else
					{
						if (vfb0.Top < 0) continue;
						validIndex2 = j;
					}
					if (validIndex1 > -1 && validIndex2 > -1) break;
				}
				else vfb0.Top = panelFolders.Height;
			}

			if (validIndex1 == -1)
			{
				foreach (VideoFolderBrowser vfb in FolderBrowsers) vfb.ResumeLayout(false);
				this.panelFolders.ResumeLayout(false);
				CarmelTools.ResumeDrawing(panelFolders);
				return;
			}


			// Sums the heights of valid browsers scrolled fully above the anchor; this is zero
			// when not anchoring.
			int totalHeight = 0;

			int j0;

			for (j0 = validIndex1; j0 < validIndex2; j0++)
			{
				vfb0 = FolderBrowsers[j0];
				if (vfb0.Valid) totalHeight += vfb0.CalculateNewHeight(panelFolders.ClientRectangle.Width);
			}

			int tempH, maxRange2;

			// New scroll position is height above the anchor minus the anchor's current Top.
			// Example: 300 + 200 above and anchor Top 40 gives 460; the later stacking puts the
			// anchor at -460 + 500 = 40 again. The second loop extends the sum to the full content
			// height.
			if (fixFirstValidVFBPosition)
			{
				tempH = 0;
				if (validIndex2 > 0 && FolderBrowsers[0].Top < 0) tempH = FolderBrowsers[validIndex2].Top;
				else validIndex2 = 0;

				maxRange2 = Math.Max(0, totalHeight - tempH);


				for (j0 = validIndex2; j0 <= FolderBrowsers_MaxIndex; j0++)
				{
					vfb0 = FolderBrowsers[j0];
					if (vfb0.Valid) totalHeight += vfb0.CalculateNewHeight(panelFolders.ClientRectangle.Width);
				}

				panelFolders.SetVerticallyScrolledPosition(maxRange2, totalHeight);
			}



			// UpdateSize runs on the first valid browser and on every later browser, valid or not.
			vfb0 = FolderBrowsers[validIndex1];
			vfb0.UpdateSize();
			vfb0.Top = -this.panelFolders.VerticallyScrolledPosition;

			prevValidIndex = validIndex1;
			validIndex1 += 1;

			for (j0 = validIndex1; j0 <= FolderBrowsers_MaxIndex; j0++)
			{
				vfb0 = FolderBrowsers[j0];
				vfb0.UpdateSize();
				if (vfb0.Valid)
				{
					VideoFolderBrowser prevVfb = FolderBrowsers[prevValidIndex];
					vfb0.Top = prevVfb.Top + prevVfb.CalculateNewHeight(panelFolders.ClientRectangle.Width);
					prevValidIndex = j0;
				}
				else vfb0.Top = panelFolders.Height;
			}


			// Positions have changed, so a full memory-bitmap pass is requested (or deferred if
			// one is running).
			ManageMemBmp();


			foreach (Control c in panelFolders.Controls) c.ResumeLayout();
			panelFolders.ResumeLayout();
			if (Environment.OSVersion.Version.Major > 5) CarmelTools.ResumeDrawing(panelFolders);
			panelFolders.Invalidate();

		}

		/// <summary>
		/// Assumes the sender is a VideoFolderBrowser, as wired in AddFolder.
		/// </summary>
		private void vfb_VideoRenamed(object sender, EventArgs e)
		{
			VideoFolderBrowser vfb = sender as VideoFolderBrowser;
			vfb.RefreshBrowser();
		}


		/// <summary>
		/// Unanchored relayout: the scroll position is kept and browsers below the changed one
		/// move.
		/// </summary>
		private void vfb_ExpandedChanged(object sender, EventArgs e)
		{
			RepositionFolderBrowsers();
		}

		/// <summary>
		/// Wheel input over any child browser scrolls the whole control through the scroll bar.
		/// </summary>
		private void vfb_MouseWheel(object sender, MouseEventArgs e)
		{
			carmelVScrollBar.DoMouseWheel(e);
		}



		/// <summary>
		/// Sorts the list, then copies that order into the panel's child order, counting only
		/// browsers actually parented in panelFolders so their indexes run 0, 1, 2 without gaps.
		/// Criteria other than Name and Date leave the list unsorted but still relayout.
		/// </summary>
		internal void SortFolders(CustomConstants.VFBSortCriteria criteria, CustomConstants.SortOrder order)
		{
			switch (criteria)
			{
				case CustomConstants.VFBSortCriteria.Name:

					if (order == CustomConstants.SortOrder.Descending)
						FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByNameDes);
					else
						FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByNameAsc);

					break;

				case CustomConstants.VFBSortCriteria.Date:

					if (order == CustomConstants.SortOrder.Descending)
						FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByDateDes);
					else
						FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByDateAsc);

					break;
			}

			panelFolders.SuspendLayout();

			int j = 0;
			for (int i = 0; i < FolderBrowsers.Count; i++)
			{
				VideoFolderBrowser vfb = FolderBrowsers[i];
				if (vfb.Parent == panelFolders)
				{
					panelFolders.Controls.SetChildIndex(vfb, j);
					j++;
				}
			}

			panelFolders.ResumeLayout();

			RepositionFolderBrowsers();
		}



		#region Add/Remove/Clear Folder Methods


		/// <summary>
		/// Returns the existing browser when one already shows an equal EventFolder, so a folder is
		/// never added twice. Dock Top is used only without virtual scrolling, where
		/// RepositionFolderBrowsers does nothing. Browsers added during setRootFolder start
		/// invisible.
		/// </summary>
		public VideoFolderBrowser AddFolder(EventFolder eventFolder)
		{
			int index = FindFolderIndex(eventFolder);
			if (index > -1) return FolderBrowsers[index];

			VideoFolderBrowser vfb = new VideoFolderBrowser(eventFolder);
			vfb.BackColor = Color.Transparent;
			vfb.Width = 1;
			vfb.ThumbSize = ThumbSize;

			vfb.VideoSelected += new VideoSelectedEventHandler(vfb_VideoSelected);
			vfb.AutoEnhanceClicked += new VideoFolderEventHandler(vfb_EnhanceClicked);
			vfb.SaveClicked += new VideoFolderEventHandler(vfb_SaveClicked);
			vfb.VideoDoubleClicked += new EventHandler(vfb_VideoDoubleClicked);
			vfb.MouseWheel += new MouseEventHandler(vfb_MouseWheel);
			vfb.ExpandedChanged += new EventHandler(vfb_ExpandedChanged);
			vfb.VideoRenamed += new EventHandler(vfb_VideoRenamed);
			vfb.ThumbsAreMissing += new EventHandler(vfb_ThumbsAreMissing);

			if (panelFolders.VScrollMode == CarmelPanelVScrollMode.None) vfb.Dock = DockStyle.Top;

			vfb.WireframeThumbs = WireframeThumbs;
			vfb.WireframeMode = WireframeThumbsMode.StretchedImage;
			vfb.AlwaysDrawFromFile = false;
			vfb.Expanded = true;
			vfb.Visible = !_initializingFolders;
			vfb.SearchString = SearchString;
			vfb.thumbsContextMenu = contextMenuStrip1;
			vfb.parentBrowser = this;
			vfb.videoFolderHeader.AnimImages = imagesAnim;
			vfb.videoFolderHeader.AnimFrame = Resources.arrow_04;

			// The save skin is shared by all headers, so it is rebuilt when this header's save
			// text differs from the skin's.
			if (FHSkinSave.itemText != vfb.videoFolderHeader.SaveText)
			{
				FHSkinSave.Dispose();
				FHSkinSave = VideoFolderBrowserHeader.CreateSaveSkin(vfb.videoFolderHeader.SaveText);
			}

			panelFolders.Controls.Add(vfb);
			vfb.UpdateSize();
			FolderBrowsers.Add(vfb);

			vfb.RefreshBrowser();

			return vfb;
		}

		/// <summary>
		/// Requests a pass for just this browser rather than all of them.
		/// </summary>
		private void vfb_ThumbsAreMissing(object sender, EventArgs e)
		{
			ManageMemBmp(sender);
		}


		/// <summary>
		/// Disposing the control also removes it from panelFolders.Controls; relayout is anchored
		/// and runs even when the folder had no browser.
		/// </summary>
		public void RemoveFolder(EventFolder eventFolder)
		{
			VideoFolderBrowser vfb = FindFolderBrowser(eventFolder);
			if (vfb != null)
			{
				FolderBrowsers.Remove(vfb);
				vfb.Dispose();
			}

			RepositionFolderBrowsers(true);
		}




		/// <summary>
		/// The list is emptied before any browser is disposed, so FolderBrowsers never holds a
		/// disposed browser, even partway through.
		/// </summary>
		public void ClearFolders()
		{
			VideoFolderBrowser[] browsers = FolderBrowsers.ToArray();
			FolderBrowsers.Clear();

			for (int i = 0; i < browsers.Length; i++)
			{
				VideoFolderBrowser vfb = browsers[i];
				if (vfb != null) vfb.Dispose();
			}
		}


		public void ClearAllSelectionsAndFocus()
		{
			foreach (VideoFolderBrowser vfb in FolderBrowsers) vfb.ClearAllSelectionsAndFocus();
		}


		/// <summary>
		/// Linear search by EventFolder.Equals; returns the first match, or -1.
		/// </summary>
		public int FindFolderIndex(EventFolder eventFolder)
		{
			int index = -1;
			for (int i = 0; i < FolderBrowsers.Count; i++)
			{
				if (FolderBrowsers[i].EventFolder.Equals(eventFolder))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		public VideoFolderBrowser FindFolderBrowser(EventFolder eventFolder)
		{
			int index = FindFolderIndex(eventFolder);
			if (index != -1) return FolderBrowsers[index];
			return null;
		}

		/// <summary>
		/// Returns the first browser whose list contains the entry, or null.
		/// </summary>
		public VideoFolderBrowser FindFolderBrowser(VideoEntry videoEntry)
		{
			foreach (VideoFolderBrowser vfb in FolderBrowsers)
			{
				ListViewItem item = vfb.FindVideoEntry(videoEntry);
				if (item != null) return vfb;
			}
			return null;
		}


		#endregion



		#region Size and Wireframe related

		/// <summary>
		/// Scroll steps follow the thumb height: 96 gives SmallChange 16 and LargeChange 48; until
		/// this setter runs, the designer values 10 and 100 apply. Relayout is anchored because
		/// every browser's height changes.
		/// </summary>
		public Size ThumbSize
		{
			get { return _thumbSize; }
			set
			{
				_thumbSize = value;
				carmelVScrollBar.SmallChange = ThumbSize.Height / 6;
				carmelVScrollBar.LargeChange = ThumbSize.Height / 2;

				panelFolders.SuspendLayout();
				foreach (VideoFolderBrowser vfb in FolderBrowsers)
				{
					if (vfb.ThumbSize != value) vfb.ThumbSize = value;
				}
				panelFolders.ResumeLayout();

				RepositionFolderBrowsers(true);
			}
		}

		/// <summary>
		/// Forwarded to browsers only on an actual change; the scroll bar turns it on while
		/// scrolling and off afterwards.
		/// </summary>
		public bool WireframeThumbs
		{
			get { return _wireframeThumbs; }
			set
			{
				if (_wireframeThumbs != value)
				{
					_wireframeThumbs = value;
					foreach (VideoFolderBrowser vfb in FolderBrowsers) vfb.WireframeThumbs = value;
				}
			}
		}

		/// <summary>
		/// Each browser's layout is resumed without performing it, and positions are computed once
		/// at the end by RepositionFolderBrowsers.
		/// </summary>
		internal void ExpandAll()
		{
			panelFolders.SuspendLayout();
			foreach (VideoFolderBrowser vfb in FolderBrowsers)
			{
				vfb.SuspendLayout();
				vfb.FastExpanded = true;
				vfb.ResumeLayout(false);
			}
			panelFolders.ResumeLayout(false);

			RepositionFolderBrowsers();
		}

		internal void CollapseAll()
		{
			panelFolders.SuspendLayout();
			foreach (VideoFolderBrowser vfb in FolderBrowsers)
			{
				vfb.SuspendLayout();
				vfb.FastExpanded = false;
				vfb.ResumeLayout(false);
			}
			panelFolders.ResumeLayout();

			RepositionFolderBrowsers();
		}


		#endregion






		#region Mouse and Keyboard handlers


		private void carmelVScrollBar_ScrollingBegin(object sender, EventArgs e)
		{
			WireframeThumbs = true;
		}

		private void carmelVScrollBar_ScrollingEnd(object sender, EventArgs e)
		{
			WireframeThumbs = false;
		}

		/// <summary>
		/// The back skin grows to the panel width but never shrinks. Anchored relayout runs only
		/// when the parent is visible and the layout concerns the panel itself, not a child.
		/// </summary>
		private void panelFolders_Layout(object sender, LayoutEventArgs e)
		{
			if (FHSkinBack != null && FHSkinBack.headerWidth < panelFolders.Width) FHSkinBack.Resize(panelFolders.Width);

			if (this.Parent != null && this.Parent.Visible &&
				e.AffectedControl == panelFolders)
			{
				RepositionFolderBrowsers(true);
			}
		}

		/// <summary>
		/// A zero offset is ignored; otherwise the stack is moved to follow the new scroll
		/// position.
		/// </summary>
		private void panelFolders_PanelScrolling(object sender, PanelScrollingEventArgs e)
		{
			if (e.offset != 0) RepositionFolderBrowsers();
		}


		#endregion






		#region Context Menu handling methods


		/// <summary>
		/// The menu opens only when a browser is selected, a thumbnail was right-clicked and
		/// exactly one item is selected. The focused item's Selected state enables the video
		/// actions; rename also requires the Organize tab.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			if (_selectedFolderBrowser == null) e.Cancel = true;
			else e.Cancel = (_selectedFolderBrowser.listView.RMouseUpThumbIndex == -1 ||
				_selectedFolderBrowser.listView.SelectedItems.Count != 1);

			if (!e.Cancel)
			{
				RemoveGalleryMenuItem.Visible = _selectedFolderBrowser.EventFolder.Entry.eventType == EventEntry.Type.Imported;
				MainForm mf = Application.OpenForms["MainForm"] as MainForm;
				ResetEnhMenuItem.Text = mf.GetResetSettingsLocalizedText();

				bool selected;
				int index = _selectedFolderBrowser.listView.FocusedItemIndex;
				if (index < 0 || index >= _selectedFolderBrowser.listView.Items.Count) selected = false;
				else selected = _selectedFolderBrowser.listView.Items[index].Selected;

				enhanceMenuItem.Enabled = selected;
				ResetEnhMenuItem.Enabled = selected;
				shareMenuItem.Enabled = selected;
				renameMenuItem.Enabled = selected && mf.ActiveTab == MainFormTabs.Organize;

				locateInGalleryToolStripMenuItem.Visible = contextMenuIsOpenedFromPlayer;
				locateInGalleryBeforeRenaming = contextMenuIsOpenedFromPlayer;
				contextMenuIsOpenedFromPlayer = false;
			}
		}

		/// <summary>
		/// The "properties" verb with SEE_MASK_INVOKEIDLIST opens the shell's properties dialog for
		/// the video's source file; cbSize must hold the struct's marshalled size.
		/// </summary>
		private void propertiesMenuItem_Click(object sender, EventArgs e)
		{
			if (_selectedFolderBrowser == null) return;

			VideoListView listView = _selectedFolderBrowser.listView;

			if (listView.SelectedItems.Count != 1) return;

			VideoEntry videoEntry = (VideoEntry)listView.SelectedItems[0].Tag;

			var info = new Win32API.SHELLEXECUTEINFO();
			info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(info);
			info.fMask = Win32API.SEE_MASK_INVOKEIDLIST;
			info.hwnd = (int)this.Handle;
			info.lpVerb = "properties";
			info.lpFile = videoEntry.sourceVideoName;
			info.lpParameters = "";
			info.hInstApp = 0;

			Win32API.ShellExecuteEx(info);
		}

		/// <summary>
		/// Only switches the main form's tab; nothing from this control is passed.
		/// </summary>
		private void enhanceMenuItem_Click(object sender, EventArgs e)
		{
			MainForm mf = Application.OpenForms["MainForm"] as MainForm;
			mf.ShowTab(MainFormTabs.Enhance);
		}

		private void shareMenuItem_Click(object sender, EventArgs e)
		{
			MainForm mf = Application.OpenForms["MainForm"] as MainForm;
			mf.ShowTab(MainFormTabs.Share);
		}

		/// <summary>
		/// When the menu came from the player, the video is first located in the gallery, which may
		/// switch tab and scroll, and the flag is cleared.
		/// </summary>
		private void renameMenuItem_Click(object sender, EventArgs e)
		{
			if (_selectedFolderBrowser == null) return;

			if (locateInGalleryBeforeRenaming)
			{
				locateInGalleryToolStripMenuItem_Click(sender, e); locateInGalleryBeforeRenaming = false;
			}
		
			_selectedFolderBrowser.RenameSelectedVideo();
		}


		/// <summary>
		/// Raises DeleteClicked with the selected browser; nothing happens when none is selected.
		/// </summary>
		public void DeleteSelectedVideo()
		{
			if (_selectedFolderBrowser == null) return;

			if (DeleteClicked != null) DeleteClicked(this, new VideoFolderEventArgs(_selectedFolderBrowser));
		}

		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			DeleteSelectedVideo();
		}

		/// <summary>
		/// explorer.exe with "/n, /select," opens a new window with the source file highlighted.
		/// </summary>
		private void locateMenuItem_Click(object sender, EventArgs e)
		{
			if (_selectedFolderBrowser == null) return;

			VideoListView listView = _selectedFolderBrowser.listView;

			if (listView.SelectedItems.Count != 1) return;

			VideoEntry videoEntry = (VideoEntry)listView.SelectedItems[0].Tag;
			Process.Start(
				new ProcessStartInfo { FileName = "explorer.exe", Arguments = "/n, /select, \"" + videoEntry.sourceVideoName + "\"" }
				);
		}


		#endregion






		#region Background operation methods


		/// <summary>
		/// Thumbnails are cached for every browser on a worker thread, with any exception
		/// swallowed; the visibility timer starts too, to reveal browsers hidden during setup.
		/// </summary>
		internal void StartCaching()
		{
			backgroundWorkerCache = new BackgroundWorker();
			backgroundWorkerCache.WorkerSupportsCancellation = true;
			backgroundWorkerCache.DoWork +=
				new DoWorkEventHandler(backgroundWorkerCache_DoWork);
			backgroundWorkerCache.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler(backgroundWorkerCache_RunWorkerCompleted);
			backgroundWorkerCache.RunWorkerAsync(null);

			timerVisibility.Enabled = true;
		}

		/// <summary>
		/// BackgroundWorker raises this on the thread that started it.
		/// </summary>
		void backgroundWorkerCache_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			backgroundWorkerCache.Dispose();
			backgroundWorkerCache = null;
		}

		void backgroundWorkerCache_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				for (int i = 0; i < FolderBrowsers.Count; i++) FolderBrowsers[i].CacheThumbs();
			}
			catch { }
		}

		
		/// <summary>
		/// Reveals one hidden browser per 200 ms tick and disables itself once all are visible.
		/// Example: five hidden browsers appear over five ticks, and the sixth tick stops the
		/// timer.
		/// </summary>
		private void timerVisibility_Tick(object sender, EventArgs e)
		{
			for (int i = 0; i < FolderBrowsers.Count; i++)
			{
				if (!FolderBrowsers[i].Visible)
				{
					FolderBrowsers[i].Visible = true;
					return;
				}
			}

			timerVisibility.Enabled = false;
		}



		internal void ManageMemBmp()
		{
			ManageMemBmp(null);
		}

		/// <summary>
		/// While a pass is running, a null request only sets ManageMemBmpForAllVFBsSkipped, and a
		/// valid browser is queued once. Otherwise a new worker starts, taking the browser, or null
		/// for all.
		/// </summary>
		internal void ManageMemBmp(object affected)
		{
			if (backgroundWorkerManageMemBmp != null && backgroundWorkerManageMemBmp.IsBusy)
			{
				if (affected == null)
				{
					ManageMemBmpForAllVFBsSkipped = true;
					return;
				}
				if (ManageMemBmpWaitingList.IndexOf(affected) == -1 && affected is VideoFolderBrowser && (affected as VideoFolderBrowser).Valid) ManageMemBmpWaitingList.Add(affected);
				return;
			}

			backgroundWorkerManageMemBmp = new BackgroundWorker();
			backgroundWorkerManageMemBmp.WorkerSupportsCancellation = true;
			backgroundWorkerManageMemBmp.DoWork +=
				new DoWorkEventHandler(backgroundWorkerManageMemBmp_DoWork);
			backgroundWorkerManageMemBmp.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler(backgroundWorkerManageMemBmp_RunWorkerCompleted);
			backgroundWorkerManageMemBmp.RunWorkerAsync(affected);
		}

		/// <summary>
		/// Setting the worker to null first lets the ManageMemBmp calls below start a new pass at
		/// once. A finished single-browser pass is repainted and dequeued; the next queued browser
		/// is the first VirtualVisible one, else index 0. A skipped full pass runs only once the
		/// queue is empty.
		/// </summary>
		private void backgroundWorkerManageMemBmp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			backgroundWorkerManageMemBmp.Dispose();
			backgroundWorkerManageMemBmp = null;

			if (e.Result != null)
			{
				VideoFolderBrowser vfb = e.Result as VideoFolderBrowser;
				vfb.listView.Invalidate();
				ManageMemBmpWaitingList.Remove(e.Result);
			}

			if (ManageMemBmpWaitingList.Count > 0)
			{
				int j = 0;
				for (int i = 0; i < ManageMemBmpWaitingList.Count; i++)
				{
					if ((ManageMemBmpWaitingList[i] as VideoFolderBrowser).VirtualVisible)
					{
						j = i;
						break;
					}
				}
				ManageMemBmp(ManageMemBmpWaitingList[j]);
			}

			if (ManageMemBmpForAllVFBsSkipped && ManageMemBmpWaitingList.Count == 0)
			{
				ManageMemBmpForAllVFBsSkipped = false;
				ManageMemBmp();
			}
		}

		/// <summary>
		/// With no argument, the pass follows the scroll direction: scrolling down it walks
		/// forward, skipping invalid browsers and ones above the view; scrolling up it walks
		/// backward, skipping ones below the control; each walk repeats while the direction holds.
		/// With no scrolling every valid browser is handled once.
		/// </summary>
		private void backgroundWorkerManageMemBmp_DoWork(object sender, DoWorkEventArgs e)
		{
			if (e.Argument == null)
			{
				int ind = 0;
				while (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.Down)
				{
					if (FolderBrowsers.Count == 0) break;

					for (int i = ind; i < FolderBrowsers.Count; i++)
					{
						if (i >= FolderBrowsers.Count) break;

						VideoFolderBrowser vfb = null;
						try { vfb = FolderBrowsers[i]; }
						catch { break; }
						if (vfb != null)
						{
							if (!vfb.Valid || vfb.Bottom < 0)
							{
								ind = i; continue;
							}
							vfb.ManageMemBitmap();
						}

						if (carmelVScrollBar.ScrollDirection != CarmelVScrollBar.ScrollingDirection.Down) break;
					}
				}

				// Backward walk starts below the last index; if the list shrank meanwhile, indexes
				// are reset to its new end.
				ind = FolderBrowsers.Count - 1;
				while (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.Up)
				{
					if (FolderBrowsers.Count == 0) break;

					for (int i = ind - 1; i >= 0; i--)
					{
						if (i >= FolderBrowsers.Count)
						{
							i = FolderBrowsers.Count - 1; ind = FolderBrowsers.Count - 1;
						}

						VideoFolderBrowser vfb = null;
						try { vfb = FolderBrowsers[i]; }
						catch { i = FolderBrowsers.Count - 1; ind = FolderBrowsers.Count - 1; }
						if (vfb != null)
						{
							if (!vfb.Valid || vfb.Top > this.Height)
							{
								ind = i; continue;
							}
							vfb.ManageMemBitmap();
						}

						if (carmelVScrollBar.ScrollDirection != CarmelVScrollBar.ScrollingDirection.Up) break;
					}
				}

				if (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.None)
				{
					int endindex = FolderBrowsers.Count;
					for (int i = 0; i < endindex; i++)
					{
						if (i >= FolderBrowsers.Count) break;

						VideoFolderBrowser vfb = null;
						try { vfb = FolderBrowsers[i]; }
						catch { break; }
						if (vfb != null && vfb.Valid) vfb.ManageMemBitmap();
					}
				}
			}
			else
			{
				(e.Argument as VideoFolderBrowser).ManageMemBitmap();
			}
			// The argument is returned so the completion handler knows which browser, if any, was
			// handled.
			e.Result = e.Argument;
		}

		#endregion



		#region Context Menu Handling (Continued)

		private void RemoveGalleryMenuItem_Click(object sender, EventArgs e)
		{
			if (_selectedFolderBrowser == null) return;

			if (RemoveGalleryClicked != null) RemoveGalleryClicked(sender, new VideoFolderEventArgs(_selectedFolderBrowser));
		}

		/// <summary>
		/// Resets through the main form; nothing from this control is passed.
		/// </summary>
		private void ResetEnhMenuItem_Click(object sender, EventArgs e)
		{
			MainForm mf = Application.OpenForms["MainForm"] as MainForm;
			mf.ResetSettings();
		}

		/// <summary>
		/// The "openas" verb shows the shell's Open With dialog for the source file.
		/// </summary>
		private void OpenWithMenuItem_Click(object sender, EventArgs e)
		{
			if (_selectedFolderBrowser == null) return;

			VideoListView listView = _selectedFolderBrowser.listView;

			if (listView.SelectedItems.Count != 1) return;

			VideoEntry videoEntry = (VideoEntry)listView.SelectedItems[0].Tag;

			var info = new Win32API.SHELLEXECUTEINFO();
			info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(info);
			info.fMask = Win32API.SEE_MASK_INVOKEIDLIST;
			info.hwnd = (int)this.Handle;
			info.lpVerb = "openas";
			info.lpFile = videoEntry.sourceVideoName;
			info.nShow = Win32API.SW_SHOWNORMAL;
			info.hInstApp = 0;

			Win32API.ShellExecuteEx(info);
		}



		#endregion






		#region Event handling methods

		private void carmelVScrollBar_MouseDown(object sender, MouseEventArgs e)
		{
			if (ScrollBarDragBegins != null) ScrollBarDragBegins(this, new EventArgs());
		}

		private void carmelVScrollBar_MouseUp(object sender, MouseEventArgs e)
		{
			if (ScrollBarDragEnds != null) ScrollBarDragEnds(this, new EventArgs());
		}

		/// <summary>
		/// Scrolls so the selected browser's top meets the panel top: its Top minus the first valid
		/// browser's Top. Example: -200 and 300 give 500. If the focused item lies below Height
		/// minus thumb height (600 - 96 = 504), its top is added, so 700 gives 1200. Switches to
		/// Organize unless Browse is active.
		/// </summary>
		private void locateInGalleryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			VideoFolderBrowser vfb = SelectedFolderBrowser;
			int selectedIndex = FolderBrowsers.IndexOf(vfb);
			if (selectedIndex < 0) return;

			VideoFolderBrowser firstValidVfb = vfb;

			int j;
			for (j = 0; j < selectedIndex; j++)
			{
				if (FolderBrowsers[j].Valid)
				{
					firstValidVfb = FolderBrowsers[j];
					break;
				}
			}

			int scrollPos = vfb.Top - firstValidVfb.Top;
			int focusedItemTop = vfb.listView.FocusedItemBounds.Top;

			if (focusedItemTop > (this.Height - ThumbSize.Height)) scrollPos += focusedItemTop;

			carmelVScrollBar.Value = scrollPos;
			vfb.Invalidate();


			MainForm mf = Application.OpenForms["MainForm"] as MainForm;

			if (mf.ActiveTab != MainFormTabs.Browse) mf.ShowTab(MainFormTabs.Organize);
		}
		#endregion


		/// <summary>
		/// Counts items in the first Imported folder only; 0 when there is none.
		/// </summary>
		public int NumberOfImportedVideos
		{
			get
			{
				foreach (VideoFolderBrowser vfb in FolderBrowsers)
				{
					if (vfb.EventFolder.Entry.eventType == EventEntry.Type.Imported)
						return vfb.listView.Items.Count;
				}
				return 0;
			}
		}


		/// <summary>
		/// Sums items over every folder that is not Imported.
		/// </summary>
		public int NumberOfMonitoredVideos
		{
			get
			{
				int i = 0;
				foreach (VideoFolderBrowser vfb in FolderBrowsers)
				{
					if (vfb.EventFolder.Entry.eventType != EventEntry.Type.Imported)
						i += vfb.listView.Items.Count;
				}
				return i;
			}
		}

	}
}
