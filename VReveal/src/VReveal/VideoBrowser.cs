/*
 * Lays out a vertically scrolling gallery of folder browsers, one per event folder, stacked in a
 * single panel with a skinned scrollbar. Assigning RootFolder rebuilds the browser list under the
 * event manager's video-list lock, and the current selection is saved and restored by the video
 * entry it held. RepositionFolderBrowsers is the layout core: it sizes thumbnails from the panel
 * width, stacks valid browsers by their predicted heights, and can rebuild the scrollbar range so
 * the topmost visible browser keeps its screen position. Child browser events are forwarded
 * through this control's own events. A shared context menu acts on the last focused entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DraneNia.Skin;
using VReveal.Properties;
using VReveal.Browse;

namespace VReveal
{
    /// <summary>
    /// VideoBrowser is the lowest level browser where it has something much similar to
    /// listview and scrollbar. It contains items in its client's region and also runs a scrollbar.
    /// </summary>

    public partial class VideoBrowser : DraneNia.Skin.UserControl
    {
        /// <summary>
        /// Set by the scrollbar's Scroll handler: None after an EndScroll, Up when the new value is
        /// smaller, and Down otherwise, including when the value does not change.
        /// </summary>
        public enum ScrollingDirection { None, Up, Down}

        /// <summary>
        /// Lower bound for the computed thumbnail margin; below it, RepositionFolderBrowsers drops
        /// columns, but never below two.
        /// </summary>
        private const int MIN_THUMB_WIDTH = 50;
        private const int MIN_ITEMS_IN_ROW = 2;

        /// <summary>
        /// Copied into every folder browser on a full refresh, together with SearchString.
        /// </summary>
        public VideoEntry.FlagsEx SearchFlags = VideoEntry.FlagsEx.None;

        /// <summary>
        /// Given to each new browser in AddFolder and to every browser on a full refresh.
        /// </summary>
        public string SearchString = "";

        public Bitmap bmpMarkNotSaved = Properties.Resources.thumb_notsaved_icon;
        public Bitmap bmpMarkSaved = Properties.Resources.thumb_saved_icon;

        /// <summary>
        /// FolderBrowsers contains all the shapes that are drawn on the content area
        /// </summary>
        public List<VideoFolderBrowser> FolderBrowsers = new List<VideoFolderBrowser>();

        /// <summary>
        /// tooltipTr is a single tooltip that represents all the constituents of the browser.
        /// </summary>
        VReveal.Controls.TransparentTooltip tooltipTr;


        /// <summary>
        /// Requested column count. Layout works on a local copy that it may lower for narrow
        /// panels, so this field keeps the requested value.
        /// </summary>
        private int _itemsInRow = 3;
        /// <summary>
        /// While true, AddFolder creates browsers hidden; setRootFolder sets it only for the
        /// duration of its rebuild loop.
        /// </summary>
        private bool _initializingFolders = false;
        private bool _updating = false;
        EventFolder _rootFolder;
        EventManager _eventManager;
        VideoFolderBrowser _selectedFolderBrowser;
        /// <summary>
        /// Last scroll direction, exposed through ScrollDirection.
        /// </summary>
        ScrollingDirection _scrollDirection = ScrollingDirection.None;

        public event VideoSelectedEventHandler VideoSelected;
        public event VideoSelectedEventHandler DeleteClicked;
        public event VideoSelectedEventHandler RemoveGalleryClicked;
        public event EventHandler VideoDoubleClicked;
        public event VideoFolderEventHandler SaveClicked;
        public event VideoFolderEventHandler AutoEnhanceClicked;
        public event EventHandler ScrollBarDragBegins;
        public event EventHandler ScrollBarDragEnds;

        /// <summary>
        /// Initializes a new instance of the VideoBrowser control.
        /// </summary>
        public VideoBrowser()
        {
            InitializeComponent();

            this.FolderBrowsers = new List<VideoFolderBrowser>();
            // One tooltip instance, passed by reference to every folder browser created in
            // AddFolder and disposed in Dispose.
            this.tooltipTr = new Controls.TransparentTooltip();

            this.tooltipTr.Location = Point.Empty;
        }

        /// <summary>
        /// Joins the matches from each folder browser in list order; the result is empty when no
        /// browser has a matching entry.
        /// </summary>
        public List<VideoEntry> FindAllEntries(VideoEntry.FlagsEx flagEx)
        {
            List<VideoEntry> entryList = new List<VideoEntry>();
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                List<VideoEntry> addList = vfb.FindAllEntries(flagEx);
                if (addList.Count > 0)
                    entryList.AddRange(addList);
            }
            return entryList;
        }
        #region Properties

        /// <summary>
        /// Assigning a folder rebuilds the whole browser tree and keeps the selected video, so
        /// assigning the same folder again still rebuilds.
        /// </summary>
        public EventFolder RootFolder
        {
            get { return _rootFolder; }
            set
            {
                RecreateFolderTree(value);
            }
        }

        public EventManager EventManager
        {
            get { return _eventManager; }
            set { _eventManager = value; }
        }

        public ScrollingDirection ScrollDirection
        {
            get { return _scrollDirection; }
            set { _scrollDirection = value; }
        }

        /// <summary>
        /// Does nothing when the folder or the event manager is null, so EventManager must be set
        /// before RootFolder is assigned.
        /// </summary>
        private void setRootFolder(EventFolder value)
        {
            if (value == null)
                return;

            if (_eventManager == null)
                return;

            // Holds the video-list lock while the old browsers are disposed and the new ones are
            // built, so the entry lists cannot change in between.
            lock (_eventManager.LockVideoEntryList)
            {
                //first dispose all the settings
                ClearFolders();

                //then set the root folder
                _rootFolder = value;

                // The flag and the suspended panel layout keep the browsers added in this loop
                // hidden and stop the panel from laying out after each addition.
                _initializingFolders = true;
                panelFolders.SuspendLayout();

                // Only two levels are added: each top-level folder, then its direct children.
                // Folders nested more deeply get no browser, and a duplicate folder is skipped by
                // AddFolder.
                foreach (EventFolder eventFolder in _rootFolder.Folders)
                {
                    //Add Nested event folders
                    AddFolder(eventFolder);
                    foreach (EventFolder nestedEventFolder in eventFolder.Folders)
                    {
                        AddFolder(nestedEventFolder);
                    }
                }
                _initializingFolders = false;
                panelFolders.ResumeLayout();
            }
            // A full refresh runs after the lock is released; it takes the lock again itself and
            // repositions with the anchor fixed.
            RefreshBrowser(_rootFolder);
        }

        /// <summary>
        /// Captures the selected entry before the rebuild and restores it afterwards by finding the
        /// new browser that holds the same entry.
        /// </summary>
        void RecreateFolderTree(EventFolder newRootFolder)
        {
            VideoFolderSelectionStorage vfbStorage = new VideoFolderSelectionStorage();
            // Returns null when no browser has a selection, and the restore step then finds
            // nothing to select.
            VideoEntry selectedVideoEntry = SaveSelectedVideo(ref vfbStorage);

            setRootFolder(newRootFolder);

            RestoreSelectedVideo(selectedVideoEntry, vfbStorage);
        }


        /// <summary>
        /// Rebuilds from the current root while keeping both the selection and the scroll position.
        /// The first visible browser and its screen Top are saved first, so the rebuilt gallery is
        /// scrolled back to the same place.
        /// </summary>
        internal void UpdateBrowser()
        {
            if (_rootFolder == null)
                return;
            EventFolder previousEventFolder = null;
            // Saves the first visible folder and its on-screen Top; both are needed because the
            // rebuild replaces every browser object.
            int offset = SaveGalleryPosition(ref previousEventFolder);
            _updating = true;
            RecreateFolderTree(_rootFolder);
            _updating = false;

            RestoreGalleryPosition(previousEventFolder, offset);
        }

        /// <summary>
        /// Counts only the browsers that hold at least one item, so empty folders are left out.
        /// </summary>
        public int FolderCount()
        {
            int count = 0;
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                int itemCount = FolderBrowsers[i].NumOfItems();
                if (itemCount > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Full refresh from the root that keeps the topmost visible folder at its current screen
        /// offset.
        /// </summary>
        internal void RefreshBrowser()
        {
            EventFolder previousEventFolder = null;
            int offset = SaveGalleryPosition(ref previousEventFolder);

            RefreshBrowser(_rootFolder);

            RestoreGalleryPosition(previousEventFolder, offset);
        }
        /// <summary>
        /// A non-root folder refreshes only its own browser, if one exists, and the layout is not
        /// recomputed. A null folder or the root refreshes every browser with the current search
        /// settings and then repositions with the anchor fixed.
        /// </summary>
        public void RefreshBrowser(EventFolder eventFolder)
        {
            lock (_eventManager.LockVideoEntryList)
            {
                if (eventFolder != null && eventFolder != RootFolder)
                {
                    VideoFolderBrowser vfb = FindFolderBrowser(eventFolder);
                    if (vfb != null)
                        vfb.RefreshBrowser(eventFolder);
                }
                else
                {
                    // Layout is suspended so that each browser's refresh does not trigger its own
                    // panel layout pass.
                    panelFolders.SuspendLayout();
                    foreach (VideoFolderBrowser vfb in FolderBrowsers)
                    {
                        vfb.SearchString = SearchString;
                        vfb.SearchFlags = SearchFlags;
                        vfb.RefreshBrowser();
                    }
                    panelFolders.ResumeLayout();

                    // Passing true rebuilds the scrollbar range, because refreshed browsers may
                    // have changed their predicted heights.
                    RepositionFolderBrowsers(true);
                }
            }
            this.Invalidate();
        }

        public void RepositionFolderBrowsers()
        {
            RepositionFolderBrowsers(false);
        }

        /// <summary>
        /// Returns false when no browser holds the entry or its list has no item tagged with it. On
        /// success the item becomes the focused and only selected item of that browser, and the
        /// gallery scrolls to center it.
        /// </summary>
        public bool SelectVideo(VideoEntry videoEntry)
        {
            VideoFolderBrowser vfb = FindFolderBrowser(videoEntry);
            if (vfb != null)
            {
                VideoListViewItem vlvi = vfb.listView.Items.FindTag(videoEntry);
                if (vlvi != null)
                {
                    vfb.listView.Focused = vlvi;
                    vfb.Selected = true;
                    vfb.SelectedItems.Clear();
                    vfb.SelectedItems.Add(vlvi);
                    EnsureFolderVisible(vfb, true);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Stacks browsers from the scrollbar position. When the argument is true, the first valid
        /// browser whose bottom is below 10 px becomes an anchor, and the scrollbar's Maximum,
        /// PageSize and Value are rebuilt so the anchor stays where it is on screen. When it is
        /// false, the current scrollbar value is used as it is.
        /// </summary>
        public void RepositionFolderBrowsers(bool fixFirstValidVFBPosition)
        {
            {
                // With no browsers the scrollbar is reset to a one-unit range and nothing else is
                // laid out.
                if (FolderBrowsers == null || FolderBrowsers.Count == 0)
                {
                    this.VScrollBar.Value = 0;
                    this.VScrollBar.PageSize = 1;
                    this.VScrollBar.Maximum = 1;

                    return;
                }

                int nextValidVFB = 0;
                int firstValidVFB = -1;
                int lastValidVFB = -1;

                int i, k;
                int height = 0;
                int itemsInRow = _itemsInRow;
                int maxIdx = FolderBrowsers.Count - 1;
                int clientWidth;
                int minWidth, marginSize;
                Size thumbSize;
                VideoFolderBrowser vfb = null;

                // Panel drawing is suspended only when the OS major version is above 5, and the
                // same check decides whether drawing is resumed later.
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    SkinTools.SuspendDrawing(this.panelFolders);
                }

                this.panelFolders.SuspendLayout();
                foreach (VideoFolderBrowser vfbt in this.FolderBrowsers)
                {
                    vfbt.SuspendLayout();
                }

                // The do-while(false) block runs exactly once and only groups the sizing and the
                // search for the anchor.
                do
                {
                    clientWidth = panelFolders.Width - panelFolders.Padding.Horizontal;
                    // Widths come from the requested column count. For example, a client width of
                    // 600 and 3 columns give minWidth 20 and marginSize 180.
                    minWidth = clientWidth / _itemsInRow / 10;
                    marginSize = clientWidth / _itemsInRow * 9 / 10;
                    // Drops columns while the margin is too narrow. For example, a width of 150
                    // and 3 columns give margin 45, below 50, so 2 columns give minWidth 7 and
                    // margin 67.
                    while (marginSize < MIN_THUMB_WIDTH && itemsInRow > 2)
                    {
                        itemsInRow--;
                        minWidth = clientWidth / itemsInRow / 10;
                        marginSize = clientWidth / itemsInRow * 9 / 10;
                    }

                    // The thumbnail is a full column wide and two thirds of the margin plus
                    // minWidth tall: 600 px and 3 columns give 200 by 140. ItemSize is assigned
                    // only when it differs.
                    thumbSize = new Size(clientWidth / itemsInRow, (marginSize * 2 / 3) + minWidth);
                    foreach (VideoFolderBrowser vfbt in FolderBrowsers)
                    {
                        vfbt.UpdateSize();
                        if (vfbt.ItemSize != thumbSize)
                        {
                            vfbt.ItemSize = thumbSize;
                        }
                    }

                    // firstValidVFB is the first valid browser. Without fixing it is also the
                    // anchor; with fixing the anchor is the first valid browser whose bottom edge
                    // lies below 10 px. Invalid browsers passed on the way are parked below the
                    // panel.
                    for (i = 0; i <= maxIdx; i++)
                    {
                        vfb = FolderBrowsers[i];
                        if (vfb.Valid)
                        {
                            if (firstValidVFB == -1)
                                firstValidVFB = i;
                            if (!fixFirstValidVFBPosition)
                                lastValidVFB = firstValidVFB;
                            else
                            {
                                // A browser scrolled almost fully above the view, with its bottom
                                // at or above 10 px, cannot be the anchor, so the search moves on.
                                if (vfb.Top + vfb.Height <= 10)
                                    continue;

                                lastValidVFB = i;
                            }
                            if (firstValidVFB > -1 && lastValidVFB > -1)
                                break;
                        }
                        else
                        {
                            // Invalid browsers are moved to the panel's bottom edge, outside the
                            // visible area.
                            vfb.Top = panelFolders.Height;
                        }
                    }

                    // With no valid browser the scrollbar covers one full page. Layout and drawing
                    // are resumed here because the method returns early.
                    if (firstValidVFB == -1)
                    {
                        this.VScrollBar.Value = 0;
                        this.VScrollBar.PageSize = this.VScrollBar.Maximum;
                        foreach (VideoFolderBrowser vfbt in this.FolderBrowsers)
                        {
                            vfbt.ResumeLayout(false);
                        }
                        panelFolders.ResumeLayout(false);
                        if (System.Environment.OSVersion.Version.Major > 5)
                        {
                            SkinTools.ResumeDrawing(this.panelFolders);
                        }
                        this.panelFolders.Invalidate();
                        return;
                    }

                    // Sums the predicted heights of the valid browsers above the anchor, which is
                    // the anchor's offset within the whole content. Without fixing, first and last
                    // are equal and the sum stays 0.
                    height = 0;
                    for (k = firstValidVFB; k < lastValidVFB; k++)
                    {
                        vfb = FolderBrowsers[k];
                        if (vfb.Valid)
                            height += vfb.PredictedHeight;
                    }

                } while (false);

                // The scrollbar is rebuilt so the anchor keeps its Top. For example, 500 px above
                // it and a Top of 40 give Value 460. The range becomes the total content height
                // with one panel height as the page.
                if (fixFirstValidVFBPosition)
                {
                    int currentPosition = 0;
                    if (lastValidVFB >= 0)
                        currentPosition = FolderBrowsers[lastValidVFB].Top;
                    // Clamped at zero, so the content never starts below the top of the panel.
                    int topDistance = Math.Max(0, height - currentPosition);

                    // Adds the heights from the anchor to the end for the total content height.
                    // When no anchor was found, lastValidVFB is -1, the k >= 0 guard skips it, and
                    // all valid browsers are counted.
                    for (k = lastValidVFB; k <= maxIdx; k++)
                    {
                        if (k >= 0)
                        {
                            vfb = FolderBrowsers[k];
                            if (vfb.Valid)
                                height += vfb.PredictedHeight;
                        }
                    }

                    // Maximum is set before Value, so the new value falls inside the new range.
                    this.VScrollBar.Maximum = height;
                    this.VScrollBar.PageSize = this.panelFolders.Height;
                    this.VScrollBar.Value = topDistance;
                }
                // The first valid browser is placed at minus the scrollbar's inertial value, and
                // each later valid browser goes directly below the previous valid one by its
                // predicted height rather than its current height.
                vfb = FolderBrowsers[firstValidVFB];
                vfb.Top = -this.VScrollBar.InertialValue;
                nextValidVFB = firstValidVFB;
                firstValidVFB++;
                for (k = firstValidVFB; k <= maxIdx; k++)
                {
                    vfb = FolderBrowsers[k];
                    if (vfb.Valid)
                    {
                        VideoFolderBrowser previousValidVFB = FolderBrowsers[nextValidVFB];
                        vfb.Top = previousValidVFB.Top + previousValidVFB.PredictedHeight;
                        nextValidVFB = k;
                    }
                    else
                    {
                        // Invalid browsers are parked at the panel bottom again, since this pass
                        // covers the browsers after the first valid one.
                        vfb.Top = panelFolders.Height;
                    }
                }


                foreach (VideoFolderBrowser vfbt in this.FolderBrowsers)
                {
                    vfbt.ResumeLayout();
                }

                panelFolders.ResumeLayout();
                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    SkinTools.ResumeDrawing(this.panelFolders);
                }
                this.panelFolders.Invalidate();
            }
        }

        public VideoFolderBrowser SelectedFolderBrowser
        {
            get
            {
                return _selectedFolderBrowser;
            }
        }
        #endregion

        /// <summary>
        /// Selected fx handler for the underlying folder browsers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vfb_VideoSelected(object sender, VideoSelectedEventArgs e)
        {
            // Records the browser that raised the selection and marks only that browser as
            // selected, so at most one folder shows a selection, then forwards the event.
            _selectedFolderBrowser = e.videoFolderBrowser;

            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                vfb.Selected = vfb == e.videoFolderBrowser;
            }

            if (VideoSelected != null)
                VideoSelected(sender, e);
        }

        private void vfb_VideoDoubleClicked(object sender, EventArgs e)
        {
            if (VideoDoubleClicked != null)
                VideoDoubleClicked(sender, e);
        }

        // Add a folder, don't overwrite if already present
        public VideoFolderBrowser AddFolder(EventFolder eventFolder)
        {
            // Add only if not already present.
            int index = FindFolderIndex(eventFolder);

            if (index > -1)
                return FolderBrowsers[index];

                // Create and add the new browser
                VideoFolderBrowser vfb = new VideoFolderBrowser(eventFolder, ref tooltipTr);
                // Starts with a width of 1; the real size is applied by UpdateSize after the
                // browser is added to the panel, and thumbnail size by the next reposition.
                vfb.Width = 1;

                vfb.listView.Theme = this.theme1;

                // Add event handlers to childs

                vfb.VideoSelected += new VideoSelectedEventHandler(vfb_VideoSelected);
                vfb.VideoDoubleClicked += new EventHandler(vfb_VideoDoubleClicked);
                vfb.VideoFocused += new VideoSelectedEventHandler(vfb_VideoFocused);
                vfb.MouseWheel += new MouseEventHandler(vfb_MouseWheel);
                vfb.ExpandedChanged += new EventHandler(vfb_ExpandedChanged);
                vfb.VideoRenamed += new EventHandler(vfb_VideoRenamed);
                vfb.AssetsChanged += new EventHandler(vfb_AssetsChanged);
                // A folder header's Save and Auto-enhance go to the gallery's handlers.
                vfb.SaveClicked += (s, e) => SaveClicked?.Invoke(s, e);
                vfb.AutoEnhanceClicked += (s, e) => AutoEnhanceClicked?.Invoke(s, e);

                vfb.Expanded = true;
                // Browsers added during a root rebuild start hidden.
                vfb.Visible = !_initializingFolders;

                vfb.SearchString = this.SearchString;


                panelFolders.Controls.Add(vfb);
                vfb.UpdateSize();
                // The browser is added to the list after it joins the panel, so the list index,
                // not the child order, decides the stacking until SortFolders syncs them.
                FolderBrowsers.Add(vfb);

                vfb.RefreshBrowser();
            return vfb;
        }
        VideoSelectedEventArgs _lastFocusedVideoArgs = null;
        public bool contextMenuIsOpenedFromPlayer = false;
        /// <summary>
        /// Keeps the event arguments for the context-menu handlers, which all act on this last
        /// focused entry. Only a right click opens the menu.
        /// </summary>
        private void vfb_VideoFocused(object sender, VideoSelectedEventArgs e)
        {
            _lastFocusedVideoArgs = e;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Removing from the gallery is offered only for non-asset entries flagged as
                // Imported.
                RemoveGalleryMenuItem.Visible = !e.IsAsset && (e.videoEntry.flags & VideoEntry.Flags.Imported) != 0;

                VideoListView vlv = e.IsAsset? e.videoFolderBrowser.listView.ListViewAssets : e.videoFolderBrowser.listView;

                // Reset is enabled only when the first selected item in the relevant list, the
                // asset list for assets, is also the focused item.
                bool enabled = (vlv.SelectedItems.Count > 0 && vlv.SelectedItems[0] == vlv.Focused);
                this.ResetEnhMenuItem.Enabled = enabled;
                // The player flag is consumed here: its value is copied for this menu opening and
                // then cleared, so it affects only one opening.
                locateInGalleryBeforeRenaming = contextMenuIsOpenedFromPlayer;
                contextMenuIsOpenedFromPlayer = false;
                contextMenuStrip1.Show(e.Location);
            }
        }

        /// <summary>
        /// A change in assets can change browser heights, so the scrollbar is rebuilt with the
        /// anchor fixed.
        /// </summary>
        private void vfb_AssetsChanged(object sender, EventArgs e)
        {
            this.RepositionFolderBrowsers(true);
        }

        /// <summary>
        /// The renamed browser refreshes under the video-list lock. The sender must be a
        /// VideoFolderBrowser, since it is cast with as and then used.
        /// </summary>
        private void vfb_VideoRenamed(object sender, EventArgs e)
        {
            lock (_eventManager.LockVideoEntryList)
            {
                VideoFolderBrowser vfb = sender as VideoFolderBrowser;
                vfb.RefreshBrowser();
            }
        }
        private void vfb_ExpandedChanged(object sender, EventArgs e)
        {
            RepositionFolderBrowsers();
        }

        /// <summary>
        /// Wheel input over any folder browser scrolls the shared scrollbar.
        /// </summary>
        void vfb_MouseWheel(object sender, MouseEventArgs e)
        {
            VScrollBar.DoMouseWheel(e);
        }
        #region Context Menu functions

        /// <summary>
        /// Acts only when the selected browser has exactly one selected item, and opens the menu
        /// through the same path as a right click.
        /// </summary>
        public void ShowContextMenu(Point location)
        {
            if (SelectedFolderBrowser != null && SelectedFolderBrowser.SelectedItems.Count == 1)
            {
                VideoEntry videoEntry = SelectedFolderBrowser.SelectedItems[0].Tag as VideoEntry;
                // The last argument is whether the entry carries the Saved flag.
                vfb_VideoFocused(this, new VideoSelectedEventArgs(videoEntry, SelectedFolderBrowser, location, MouseButtons.Right, ((videoEntry.flags & VideoEntry.Flags.Saved) != 0)));
            }
        }

        /// <summary>
        /// Sorts the list, then reorders the panel's children to match. An unknown criterion leaves
        /// the list as it is but still syncs child order and relayouts.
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
                default:
                    break;
            }
            this.panelFolders.SuspendLayout();
            int position = 0;
            // Browsers no longer parented to the panel are skipped, so position counts only panel
            // children.
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                VideoFolderBrowser vfb = FolderBrowsers[i];
                if (vfb.Parent == panelFolders)
                {
                    this.panelFolders.Controls.SetChildIndex(vfb, position);
                    position++;
                }
            }
            this.panelFolders.ResumeLayout();
            this.RepositionFolderBrowsers();
        }



        /// <summary>
        /// The browser is disposed as well as removed. The scrollbar is rebuilt with the anchor
        /// fixed even when the folder had no browser.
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

        public void ClearFolders()
        {
            // The list is copied and cleared before any browser is disposed, so disposal never
            // runs while the live list is being iterated.
            VideoFolderBrowser[] items = FolderBrowsers.ToArray();
            FolderBrowsers.Clear();
            for (int i = 0; i < items.Length; i++)
            {
                VideoFolderBrowser vfb = items[i];
                if (vfb != null)
                    vfb.Dispose();
            }
        }

        public void ClearAllSelectionsAndFocus()
        {
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                vfb.ClearAllSelectionsAndFocus();
            }
        }

        /// <summary>
        /// Setting the count relayouts at once with the anchor fixed; a narrow panel may still show
        /// fewer columns.
        /// </summary>
        public int ItemsInRow
        {
            get { return _itemsInRow; }
            set
            {
                _itemsInRow = value;
                this.RepositionFolderBrowsers(true);
            }
        }

        /// <summary>
        /// Linear search using the stored folder's Equals; returns the first match, or -1 when
        /// nothing matches.
        /// </summary>
        public int FindFolderIndex(EventFolder eventFolder)
        {
            int index = -1;
            // Find the position of passed row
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
            if (index != -1)
            {
                return FolderBrowsers[index];
            }
            return null;
        }


        /// <summary>
        /// Returns the first browser whose list contains the entry, or null for a null entry or
        /// when no browser holds it.
        /// </summary>
        public VideoFolderBrowser FindFolderBrowser(VideoEntry videoEntry)
        {
            if (videoEntry == null)
                return null;

            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                ListViewItem item = vfb.FindVideoEntry(videoEntry);
                if (item != null)
                {
                    return vfb;
                }
            }
            return null;
        }

        /// <summary>
        /// All browsers expand while layout is suspended, followed by one reposition without
        /// rebuilding the scrollbar range.
        /// </summary>
        internal void ExpandAll()
        {
            panelFolders.SuspendLayout();
            foreach (VideoFolderBrowser vfbt in this.FolderBrowsers)
            {
                vfbt.SuspendLayout();
                vfbt.FastExpanded = true;
                vfbt.ResumeLayout(false);
            }
            panelFolders.ResumeLayout(false);

            RepositionFolderBrowsers();
        }

        /// <summary>
        /// The mirror of ExpandAll, with the browsers collapsed.
        /// </summary>
        internal void CollapseAll()
        {
            panelFolders.SuspendLayout();
            foreach (VideoFolderBrowser vfbt in this.FolderBrowsers)
            {
                vfbt.SuspendLayout();
                vfbt.FastExpanded = false;
                vfbt.ResumeLayout(false);
            }
            panelFolders.ResumeLayout();

            RepositionFolderBrowsers();
        }

        /// <summary>
        /// Records the direction, then restacks the browsers from the new scrollbar value; the
        /// range is not rebuilt.
        /// </summary>
        private void scrollPanel_VScroll_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.Type == ScrollEventType.EndScroll)
                _scrollDirection = ScrollingDirection.None;
            
            else if (e.NewValue < e.OldValue)
                _scrollDirection = ScrollingDirection.Up;
            
            else
                _scrollDirection = ScrollingDirection.Down;

            RepositionFolderBrowsers();
        }

        /// <summary>
        /// Opens the shell properties dialog for the last focused entry's source file through
        /// ShellExecuteEx with the "properties" verb, owned by this control's window.
        /// </summary>
        private void propertiesMenuItem_Click(object sender, EventArgs e)
        {
            if (_lastFocusedVideoArgs == null)
                return;

            VideoEntry videoEntry = _lastFocusedVideoArgs.videoEntry;
            Win32API.SHELLEXECUTEINFO sei = new Win32API.SHELLEXECUTEINFO();
            sei.cbSize = Marshal.SizeOf(sei);
            sei.fMask = 12;
            sei.hwnd = (int)this.Handle;
            sei.lpVerb = "properties";
            sei.lpFile = videoEntry.sourceVideoName; // Full path of the file
            sei.lpParameters = "";
            sei.hInstApp = 0;
            Win32API.ShellExecuteEx(sei);
        }

        private void renameMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A null entry deletes the entry from the last context-menu focus. A non-null entry needs
        /// a selected browser with a selection; it then names the browser holding the entry, or the
        /// selected browser if none holds it.
        /// </summary>
        public void DeleteSelectedVideo(VideoEntry entry)
        {
            if(entry == null)
            {
                if (_lastFocusedVideoArgs == null)
                    return;
                if (DeleteClicked != null)
                    DeleteClicked(this, _lastFocusedVideoArgs);
            }
            else
            {
                if (SelectedFolderBrowser == null)
                    return;
                if (SelectedFolderBrowser.SelectedItems == null)
                    return;
                if (SelectedFolderBrowser.SelectedItems.Count > 0)
                {
                    // Falls back to the selected browser when the entry is not found in any
                    // browser.
                    VideoFolderBrowser folderBrowser = FindFolderBrowser(entry);
                    if (folderBrowser == null)
                        folderBrowser = SelectedFolderBrowser;
                    VideoSelectedEventArgs args = new VideoSelectedEventArgs(entry, folderBrowser);
                    if (DeleteClicked != null)
                        DeleteClicked(this, args);
                }
            }
        }
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedVideo(null);
        }

        /// <summary>
        /// Starts a new Explorer window with the last focused file selected; the path is quoted so
        /// spaces in it are kept.
        /// </summary>
        private void locateMenuItem_Click(object sender, EventArgs e)
        {
            if (_lastFocusedVideoArgs == null)
                return;

            VideoEntry videoEntry = _lastFocusedVideoArgs.videoEntry;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = "explorer.exe",
                                                                                        Arguments = "/n, /select, \"" + videoEntry.sourceVideoName + "\"" });
        }
        bool locateInGalleryBeforeRenaming = false;
        private void RemoveGalleryMenuItem_Click(object sender, EventArgs e)
        {
            if (_lastFocusedVideoArgs == null)
                return;
            if (RemoveGalleryClicked != null)
            {
                RemoveGalleryClicked(this, _lastFocusedVideoArgs);
            }
        }

        /// <summary>
        /// Calls ResetSettings on the open form named "MainForm" and uses no entry state from here.
        /// </summary>
        private void ResetEnhMenuItem_Click(object sender, EventArgs e)
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            mainForm.ResetSettings();
        }

        /// <summary>
        /// Shows the shell "openas" dialog for the last focused file, with nShow 1.
        /// </summary>
        private void OpenWithMenuItem_Click(object sender, EventArgs e)
        {
            if (_lastFocusedVideoArgs == null)
                return;

            VideoEntry videoEntry = _lastFocusedVideoArgs.videoEntry;
            Win32API.SHELLEXECUTEINFO sei = new Win32API.SHELLEXECUTEINFO();
            sei.cbSize = Marshal.SizeOf(sei);
            sei.fMask = 12;
            sei.hwnd = (int)this.Handle;
            sei.lpVerb = "openas";
            sei.lpFile = videoEntry.sourceVideoName; // Full path of the file
            sei.nShow = 1;
            sei.hInstApp = 0;
            Win32API.ShellExecuteEx(sei);
        }

        #endregion

        /// <summary>
        /// Scrollbar mouse down and up are reported as the start and end of a drag.
        /// </summary>
        private void carmelVScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (ScrollBarDragBegins != null)
                ScrollBarDragBegins(this, new EventArgs());
        }

        private void carmelVScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (ScrollBarDragEnds != null)
                ScrollBarDragEnds(this, new EventArgs());
        }

        /// <summary>
        /// Scrolls the gallery to center the last focused entry inside its folder.
        /// </summary>
        private void locateInGalleryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._lastFocusedVideoArgs == null)
                return;
            EnsureFolderVisible(this._lastFocusedVideoArgs.videoFolderBrowser, true);
        }
        /// <summary>
        /// Computes the folder's offset in the content, adds the item's offset when asked, writes
        /// it to the scrollbar and restacks. It does nothing for a browser that is not in the list
        /// or is invalid.
        /// </summary>
        public void EnsureFolderVisible(VideoFolderBrowser folderBrowser, bool scrollToItem)
        {
            int vfbIndex = FolderBrowsers.IndexOf(folderBrowser);
            if (vfbIndex < 0)
                return;

            if(!folderBrowser.Valid)
                return;

            // The loop stops at the earliest valid browser before this one, which sits at content
            // offset zero. When none exists, the folder itself is used and the offset is 0.
            VideoFolderBrowser previousValidVFB = folderBrowser;
            for (int i = 0; i < vfbIndex; i++)
            {
                if (FolderBrowsers[i].Valid)
                {
                    previousValidVFB = FolderBrowsers[i];
                    break;
                }
            }
            // Because browsers are stacked from the first valid one, the difference in Tops is the
            // folder's position within the content.
            int relLocation = (folderBrowser.Top - previousValidVFB.Top);//(From VideoEntry position to browsers placement)
            if (scrollToItem)
            {
                Rectangle boundingRect = folderBrowser.ScrollToItemBounds();
                if (boundingRect != Rectangle.Empty)
                {
                    // Centers the item vertically. For example, an item at 300 with height 140 in
                    // a 500 px control adds 300 - 180 = 120.
                    relLocation += boundingRect.Top - ((this.Height - boundingRect.Height) / 2);
                }
            }
            VScrollBar.Value = relLocation;

            RepositionFolderBrowsers();
        }


        /// <summary>
        /// Scrolls so the given folder lands at the screen Top passed in; RestoreGalleryPosition
        /// uses it after a rebuild.
        /// </summary>
        void EnsureFolderPosition(VideoFolderBrowser folderBrowser, int topPosition)
        {
            int vfbIndex = FolderBrowsers.IndexOf(folderBrowser);
            if (vfbIndex < 0)
                return;

            if (!folderBrowser.Valid)
                return;

            VideoFolderBrowser previousValidVFB = folderBrowser;
            for (int i = 0; i < vfbIndex; i++)
            {
                if (FolderBrowsers[i].Valid)
                {
                    previousValidVFB = FolderBrowsers[i];
                    break;
                }
            }
            // Content offset minus the wanted Top. For example, an offset of 800 and a saved Top
            // of 50 give Value 750, and the folder is redrawn at -750 + 800 = 50.
            int relLocation = (folderBrowser.Top - (previousValidVFB.Top+topPosition));

            VScrollBar.Value = relLocation;

            RepositionFolderBrowsers();
        }
        
        /// <summary>
        /// Stores the selection data of the first browser that is marked selected and has selected
        /// items; the entry it returns is the key used to find the browser again.
        /// </summary>
        VideoEntry SaveSelectedVideo(ref VideoFolderSelectionStorage vfbStorage)
        {
            VideoEntry videoEntry = null;
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                if (vfb.Selected == true && vfb.SelectedItems.Count > 0)
                {
                    vfbStorage.StoreSelectionData(vfb);
                    videoEntry = vfbStorage.SelectedVideoEntry;
                    break;
                }
            }
            return videoEntry;
        }

        void RestoreSelectedVideo(VideoEntry videoEntry, VideoFolderSelectionStorage vfbStorage)
        {
            // Becomes null when the entry is null or no longer present, which leaves no folder
            // selected.
            _selectedFolderBrowser = FindFolderBrowser(videoEntry);
            if (_selectedFolderBrowser != null)
            {
                _selectedFolderBrowser.Selected = true;
                for (int k = 0; k < _selectedFolderBrowser.listView.Items.Count; k++)
                {
                    VideoListViewItem newItem = _selectedFolderBrowser.listView.Items[k];
                    // Each item in the new browser is passed through the stored data and written
                    // back, and then the stored selection is applied to the browser.
                    vfbStorage.UpdateSoredSelectionData(ref newItem);
                    _selectedFolderBrowser.listView.Items[k] = newItem;
                }
                vfbStorage.FetchSelectionData(_selectedFolderBrowser);
            }
        }

        /// <summary>
        /// Finds the first virtually visible browser whose bottom is below 10 px, the same rule the
        /// anchor search uses, and returns its Top. Returns 0 and a null folder when none
        /// qualifies.
        /// </summary>
        int SaveGalleryPosition(ref EventFolder currentEventFolder)
        {
            VideoFolderBrowser vfb = null;
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                if (FolderBrowsers[i].VirtualVisible && FolderBrowsers[i].Top + FolderBrowsers[i].Height > 10)
                {
                    vfb = FolderBrowsers[i];
                    break;
                }
            }
            currentEventFolder = vfb != null ? vfb.EventFolder : null;
            if (vfb == null)
                return 0;
            return vfb.Top;
        }

        /// <summary>
        /// Does nothing when the saved folder is null or has no browser after the rebuild.
        /// </summary>
        void RestoreGalleryPosition(EventFolder currentEventFolder, int topPosition)
        {
            VideoFolderBrowser folderBrowser = FindFolderBrowser(currentEventFolder);
            if(folderBrowser != null)
            {
                EnsureFolderPosition(folderBrowser, topPosition);
            }
        }

        /// <summary>
        /// Resizing the control rebuilds the scrollbar with the anchor fixed, so the topmost
        /// visible folder stays in place when the width changes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Only layouts of this control itself recompute positions (under Mono these name no control).
            if(e.AffectedControl == this || e.AffectedControl == null)
                RepositionFolderBrowsers(true);
        }

        /// <summary>
        /// Layout of the inner panel does nothing here; positions are set by OnLayout and the other
        /// callers of RepositionFolderBrowsers.
        /// </summary>
        private void panelFolders_Layout(object sender, LayoutEventArgs e)
        {
        }
    }
}
