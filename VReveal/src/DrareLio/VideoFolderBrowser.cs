/*
 * A WinForms control that shows one event folder's videos as a collapsible block: a header with
 * the folder name, date, selection count and buttons, above an owner-drawn thumbnail list.
 * RefreshBrowser fills the list from the folder's videos, filtered by SearchString and sorted by
 * name, and sums a checksum of the thumbnail names. When that checksum differs from the cached
 * thumbnail strip's, the strip is rebuilt here or by the parent browser. Top is a virtual scroll
 * position: the control is only placed on screen while it overlaps its parent, and ManageMemBitmap
 * loads or frees the strip depending on how near the view the folder is. Strip rebuilds and loads
 * take drawItemLock with Monitor.TryEnter, so a busy lock skips the work instead of waiting.
 * Renaming overlays a text box on the focused item and moves the file on disk.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Runtime.CompilerServices;
using TalvaTia;
using DrareLio.Tools;
using DrareLio.Browse;

namespace DrareLio
{
    /// <summary>
    /// Signature for AutoEnhanceClicked and SaveClicked; the event args carry the folder control
    /// that raised them.
    /// </summary>
    public delegate void VideoFolderEventHandler(object sender, VideoFolderEventArgs vfe);

	public class VideoFolderBrowser : UserControl
	{
        /// <summary>
        /// Box that every thumbnail is scaled to fit, keeping its aspect, both when drawn from file
        /// and when cached into the strip; static, so shared by all folders.
        /// </summary>
        public static Size MaxThumbSize = new Size(160, 120);
        /// <summary>
        /// Shadow bitmaps loaded from resources on the first DrawShade call and then shared by
        /// every instance.
        /// </summary>
        private static Bitmap _stockVertBitmap = null;
        private static Bitmap _stockHorzBitmap = null;
        private static Bitmap _stockCornerBitmap = null;

        /// <summary>
        /// Backing field for Expanded and FastExpanded; writing it directly skips the list
        /// visibility, arrow image and ExpandedChanged work those setters do.
        /// </summary>
        public bool _expanded = true;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        // folder report attrs
        private EventFolder _eventFolder;

        /// <summary>
        /// Guards rebuilding, loading and freeing of the thumbnail strip; every user takes it with
        /// Monitor.TryEnter, so a caller that finds it busy skips its work rather than blocking.
        /// </summary>
        public object drawItemLock = new object();

        /// <summary>
        /// When true, DrawItem decodes each thumbnail file at paint time instead of copying from
        /// the memory strip.
        /// </summary>
        private bool _alwaysDrawFromFile = false;

        /// <summary>
        /// Passed to StretchBltBitmap when copying thumbnails out of the strip; changing it
        /// repaints the list.
        /// </summary>
        private bool _wireframeThumbs;

        private WireframeThumbsMode _wireframeMode;


        /// <summary>
        /// Size of the thumbnail area inside each cell; starts at 0x0 until ThumbSize is assigned.
        /// </summary>
        private Size _thumbSize = new Size(0, 0);

        /// <summary>
        /// Case-insensitive substring filter on file names applied by RefreshBrowser; an empty
        /// string lists every video that has a thumbnail.
        /// </summary>
        public string SearchString = "";

        /// <summary>
        /// Scroll-space top returned by Top; it can lie far above or below the parent, unlike
        /// base.Top.
        /// </summary>
        private int _virtualTopPosition;

        /// <summary>
        /// True while the last SetVirtualTopPosition placed the control inside the parent's height;
        /// layout, resizing and header date updates only run while it is set.
        /// </summary>
        private bool _virtualVisible = false;

        /// <summary>
        /// One bitmap holding all the folder's thumbnails, addressed by item ImageIndex; hBitmap
        /// equal to IntPtr.Zero means the strip is not loaded.
        /// </summary>
        private MemoryBitmapForThumbnails _thumbImages = null;

		private bool _selected;

        private VideoSelectedEventHandler _videoSelected;
        private VideoFolderEventHandler _autoEnhanceClicked;
        private VideoFolderEventHandler _saveClicked;
        private EventHandler _videoDoubleClicked;
        private EventHandler _expandedChanged;
        private EventHandler _videoRenamed;
        private EventHandler _thumbsAreMissing;

        public DrareLio.Browse.VideoListView listView;
        private TextBox renameTextBox;
        public ContextMenuStrip thumbsContextMenu;
        /// <summary>
        /// Hosting browser; when set, strip management and mark icons go through it, and when null
        /// RefreshBrowser rebuilds the strip itself.
        /// </summary>
        public VideoBrowser parentBrowser;
        public VideoFolderBrowserHeader videoFolderHeader;

        /// <summary>
        /// Item being renamed, set by StartRenaming and read by FinishRenaming.
        /// </summary>
        private ListViewItem _renamingItem;

        /// <summary>
        /// Without a folder, RefreshBrowser() returns 0 until EventFolder is assigned.
        /// </summary>
        public VideoFolderBrowser()
        {
            InitializeComponent();

            FontPatcher.SetSystemFont(this);

            InitVFB();
		}

        public VideoFolderBrowser(EventFolder eventFolder)
        {
            InitializeComponent();

            FontPatcher.SetSystemFont(this);

            // Assigned before InitVFB so the header's name and date are filled during
            // construction.
            this.EventFolder = eventFolder;

            InitVFB();
        }

        public int ColapsedHeight
        {
            get
            {
                return videoFolderHeader.Height;
            }
        }

        /// <summary>
        /// Header plus the list's predicted height plus an 8 pixel bottom margin.
        /// </summary>
        public int ExpandedHeight
        {
            get
            {
                return listView.PredictedHeight + videoFolderHeader.Height + 8;
            }
        }

        /// <summary>
        /// Chooses by the Expanded flag, whereas AdjustHeight chooses by whether the list has items
        /// and is visible.
        /// </summary>
        public int PredictedHeight
        {
            get
            {
                if (!Expanded)
                    return ColapsedHeight;

                return ExpandedHeight;
            }
        }


        /// <summary>
        /// Hides Control.Bottom and is built from the virtual Top and predicted height, so it holds
        /// for folders parked off screen.
        /// </summary>
        public int Bottom
        {
            get
            {
                return Top + PredictedHeight;
            }
        }

        /// <summary>
        /// Sets the control height to the expanded size only when the list is visible and has
        /// items, otherwise to the header height, then makes the list fill the remainder. Returns
        /// true only when the list height changed, not when only the control height did.
        /// </summary>
        private bool AdjustHeight()
        {
            bool adjusted = false;

            if (listView.Items.Count > 0 && listView.Visible == true)
            {
                if (this.Height != ExpandedHeight)
                    this.Height = ExpandedHeight;
            }
            else
            {
                if (this.Height != ColapsedHeight)
                    this.Height = ColapsedHeight;
            }

            // Example: header 30 and control 250 give a list height of 220.
            if (listView.Height != (this.Height - videoFolderHeader.Height))
            {
                listView.Height = this.Height - videoFolderHeader.Height;
                adjusted = true;
            }

            return adjusted;
        }

        public bool AlwaysDrawFromFile
        {
            get
            {
                return this._alwaysDrawFromFile;
            }
            set
            {
                this._alwaysDrawFromFile = value;
            }
        }

        public WireframeThumbsMode WireframeMode
{
        get
{
                return this._wireframeMode;
            }
        set
            {
                this._wireframeMode = value;
            }
        }
        public bool WireframeThumbs
        {
            get
            {
                return this._wireframeThumbs;
            }
            set
            {
                if (this._wireframeThumbs != value)
                {
                    this._wireframeThumbs = value;
                    // Hidden or collapsed folders are not repainted now; they pick the flag up on
                    // their next paint.
                    if (this.Expanded && this._virtualVisible)
                        listView.Invalidate();
                }
            }
        }

        public int RefreshBrowser()
        {
            return RefreshBrowser(this.EventFolder);
        }

        /// <summary>
        /// Orders items by display text with String.CompareTo, the current culture's comparison.
        /// </summary>
        private static int CompareItems(ListViewItem x, ListViewItem y)
        {
            return x.Text.CompareTo(y.Text);
        }

        /// <summary>
        /// Rebuilds the list from eventFolder and returns how many items passed the search filter.
        /// </summary>
        public int RefreshBrowser(EventFolder eventFolder)
        {
            if (eventFolder == null)
                return 0;

            this.EventFolder = eventFolder;

            // BeginUpdate and EndUpdate bracket the whole rebuild so the list repaints once.
            listView.BeginUpdate();

            listView.Clear();

			// thumbIndex counts every video with a thumbnail, filtered out or not, so ImageIndex
			// stays the video's slot in the strip, which CacheThumbsAndSave fills in the same
			// order. Example: A (thumb), B (no thumb), C (thumb) give A slot 0 and C slot 1; if
			// the search hides A, C still uses slot 1.
			int thumbIndex = 0;
			for (int i = 0; i < _eventFolder.Videos.Count; i++)
			{
                VideoEntry videoEntry = (VideoEntry)_eventFolder.Videos[i];

                if (videoEntry.thumbName != "")
                {
                    string videoName = System.IO.Path.GetFileName(videoEntry.sourceVideoName);

                    if (this.SearchString == "" || videoName.IndexOf(this.SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        ListViewItem item = listView.Items.Add(videoName);

                        item.ImageIndex = thumbIndex;
                        item.Tag = videoEntry;
                    }

					thumbIndex++;

                    // Adds each thumbnail name's checksum, including filtered-out videos, so the
                    // total compared with the strip depends on all thumbnails and not on the
                    // search result.
                    listView.checksumVideoNames += MemoryBitmapForThumbnails.CheckSum(videoEntry.thumbName);
                }
			}

            // Sorting after ImageIndex is assigned reorders items while each keeps pointing at its
            // own strip slot.
            listView.Items.Sort(CompareItems);
            listView.Reselect();

			listView.EndUpdate();

            // The height needed for the current width no longer matches, so the control is resized
            // and ExpandedChanged is raised so listeners can re-stack folders, even though the
            // expanded state itself did not change.
            if (CalculateNewHeight(this.Width) != this.Height)
            {
                // changes the folder height
                AdjustHeight();

                if (_expandedChanged != null)
                    _expandedChanged(this, new EventArgs());
            }

            // The strip was built for a different set of thumbnails: a standalone control rebuilds
            // it now, while a hosted one lets the parent browser decide.
            if (this._thumbImages.checksumVideoNames != listView.checksumVideoNames)
            {
                if (parentBrowser == null)
                {
                    // If the lock is busy the rebuild is skipped this time; failures inside it are
                    // swallowed and the lock is always released.
                    if (Monitor.TryEnter(drawItemLock))
                    {
                        try
                        {
                            this.CacheThumbsAndSave();
                        }
                        catch
                        {
                        }
                        finally
                        {
                            Monitor.Exit(drawItemLock);
                        }
                    }
                }
                else
                {
                    parentBrowser.ManageMemBmp(this);
                }
            }

            return listView.Items.Count;
        }

        public bool VirtualVisible
        {
            get
            {
                return _virtualVisible;
            }
        }

        /// <summary>
        /// Stores the scroll-space top and shows the control only when part of it overlaps 0 to
        /// Parent.Height and it has items. Example: parent 600 high, predicted height 300: val -250
        /// is placed at -250 and shown, while -300 or 600 are parked at Parent.Height.
        /// </summary>
        private void SetVirtualTopPosition(int val)
        {
            _virtualTopPosition = val;

			if ((val > -PredictedHeight) && (val < this.Parent.Height) && Valid)
			{
				if (base.Top != val)
					base.Top = val;

                // Layout is skipped while a folder is not virtually visible, so sizes are brought
                // up to date the first time it appears.
                if (_virtualVisible == false)
                {
                    _virtualVisible = true;

                    UpdateSize();
                }

                if (this.Visible == false)
                    this.Visible = true;

                // An expanded folder coming into view without a loaded strip asks the parent
                // browser to load it; this path reads parentBrowser and Parent, so it needs a
                // hosted control.
                if (this.Expanded == true && _thumbImages.hBitmap == IntPtr.Zero)
                {
                    parentBrowser.ManageMemBmp(this);
                }
			}
			else  
			{
                // Parked folders are moved just below the parent's bottom edge rather than hidden,
                // so Visible stays unchanged.
                _virtualVisible = false;

				if (base.Top != this.Parent.Height)
					base.Top = this.Parent.Height;
			}
        }

        public MemoryBitmapForThumbnails ThumbImages
        {
            get
            {
                return this._thumbImages;
            }
        }

        private void triggerVideoSelected(VideoSelectedEventArgs vse)
        {
            if (_videoSelected != null)
                _videoSelected(this, vse);
        }

        private void triggerEnhanceClicked(VideoFolderEventArgs vfe)
        {
            if (_autoEnhanceClicked != null)
                _autoEnhanceClicked(this, vfe);
        }

        private void triggerSaveClicked(VideoFolderEventArgs vfe)
        {
            if (_saveClicked != null)
                _saveClicked(this, vfe);
        }

        /// <summary>
        /// Centres a W by H image horizontally in the item bounds and vertically within the
        /// ThumbSize.Height band, 4 pixels below the item top. Example: bounds left 0, width 202,
        /// thumb height 120, image 160x90 give x 21 and y top + 19.
        /// </summary>
        private Rectangle GetCellRectangle(Rectangle bounds, int W, int H)
        {
            return new Rectangle((bounds.Left + (bounds.Width - W) / 2), (bounds.Top + (ThumbSize.Height - H) / 2) + 4, W, H);
        }

        /// <summary>
        /// Loads the thumbnail file on every paint, substituting a blank ThumbSize bitmap if
        /// loading fails, and scales it to fit MaxThumbSize. Example: 320x240 has scale max(2, 2) =
        /// 2, drawn 160x120; 640x360 has scale 4, drawn 160x90; 80x60 has scale 0.5, enlarged to
        /// 160x120. rctDst returns the drawn rectangle for the mark icon and focus frame.
        /// </summary>
        private void DrawItemFromFile(Graphics gr, DrawListViewItemEventArgs e, ref Rectangle rctDst, bool drawingCell)
        {
            VideoEntry videoEntry = e.Item.Tag as VideoEntry;

            Bitmap thumbBitmap = null;

            try
            {
                thumbBitmap = (Bitmap)Bitmap.FromFile(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
            }
            catch (Exception)
            {
                thumbBitmap = new Bitmap(ThumbSize.Width, ThumbSize.Height);
            }

            int maxWidth = MaxThumbSize.Width;
            int maxHeight = MaxThumbSize.Height;

            float scale = Math.Max((float)thumbBitmap.Width / (float)maxWidth, (float)thumbBitmap.Height / (float)maxHeight);

            int W = (int)(thumbBitmap.Width / scale);
            int H = (int)(thumbBitmap.Height / scale);
            Rectangle rctSrc = new Rectangle(0, 0, thumbBitmap.Width, thumbBitmap.Height);

            if (drawingCell)
                rctDst = GetCellRectangle(e.Bounds, W, H);
            else
                rctDst = new Rectangle(0, 0, W, H);

            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

            gr.DrawImage(thumbBitmap, rctDst, rctSrc, GraphicsUnit.Pixel);
            // An image from Image.FromFile keeps its file locked until disposed, so it is released
            // right after drawing.
            thumbBitmap.Dispose();
        }

        /// <summary>
        /// Resizes the strip to one slot per video counted by ValidVideosCount with an empty
        /// filter, the same first step CacheThumbsAndSave takes.
        /// </summary>
        public void ClearThumbImages()
        {
            this._thumbImages.Count = this._eventFolder.ValidVideosCount("");
        }

        /// <summary>
        /// Marks this as the active folder; only the selected folder draws the orange frame on its
        /// focused item.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                if (this._selected != value)
                {
                    this._selected = value;
                    this.Invalidate();
                }
                    
            }
        }
		/// <summary>
		/// Owner-draw handler for one list item: the thumbnail from file or from the strip, then
		/// the mark icon, focus frame and trimmed label. If the strip is not loaded or the copy
		/// fails, the item is left as plain background until the strip arrives and
		/// BitmapValidChanged repaints the list.
		/// </summary>
		private void listView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
            VideoEntry videoEntry = e.Item.Tag as VideoEntry;

			Graphics gr = e.Graphics;
            Rectangle rctDst = new Rectangle(0, 0, 0, 0);

            bool drawOK = true;

            if (this.AlwaysDrawFromFile)
            {
                DrawItemFromFile(gr, e, ref rctDst, true);
            }
            else
            {
                if (_thumbImages.hBitmap == IntPtr.Zero)
                    drawOK = false;

                if (drawOK)
                {
                    if (e.Item.Selected)
                    {
                        // The selection highlight is only painted on the strip path; drawing from
                        // file shows no highlight.
                        gr.FillRectangle(new SolidBrush(Color.DarkGray), e.Bounds);
                    }
                    // ImageIndex picks the strip slot, and ThumbImageSize gives the size stored
                    // for it, which is then fitted into ThumbSize.
                    drawOK = DrawThumbFromMemBmp(ref rctDst, e, this._thumbImages.ThumbImageSize(e.Item.ImageIndex));
                }
            }

            if (drawOK == false)
            {
                // Gray matches the control's BackColor; icon, frame and label are all skipped for
                // this item.
                gr.Clear(Color.FromArgb(207, 207, 207));

                return;
            }

            Bitmap markIcon = GetMarkIcon(videoEntry);

            if (markIcon != null)
            {
                // The mark icon sits in the top-right corner of the drawn thumbnail.
                Point pt = new Point(rctDst.Right - markIcon.Width, rctDst.Top);
                gr.DrawImage(markIcon, new Rectangle(pt, markIcon.Size), new Rectangle(new Point(0, 0), markIcon.Size), GraphicsUnit.Pixel);
            }


            // Only the focused item of the selected folder gets the frame, so at most one frame
            // shows across folders.
            if (this.Selected == true && e.ItemIndex == listView.FocusedItemIndex)
            {
                Pen pen = new Pen(Color.Orange);
                pen.Width=2;
                gr.DrawRectangle(pen, rctDst);
            }

            Font drawFont = e.Item.Font;
            // The label is trimmed with an ellipsis to the item width, centred, and placed 8
            // pixels below the thumbnail area.
            string drawText = CarmelTools.TrimStringEllipsis(e.Item.Text, gr, drawFont, e.Bounds.Width);

            int x = e.Bounds.X + (e.Bounds.Width - (int)gr.MeasureString(drawText, drawFont).Width) / 2;
            int y = e.Bounds.Y + (this.ThumbSize.Height) + 8;

			gr.DrawString(drawText, drawFont, new SolidBrush(this.ForeColor), x, y);
		}

        /// <summary>
        /// Modified takes priority over Saved when both flags are set; the parent's bitmaps are
        /// preferred and resources are used when there is no parent. Returns null, so no icon is
        /// drawn, when neither flag is set.
        /// </summary>
        private Bitmap GetMarkIcon(VideoEntry videoEntry)
        {
            if ((videoEntry.flags & VideoEntry.Flags.Modified) != 0)
            {
                if (this.parentBrowser != null)
                {
                    return this.parentBrowser.bmpMarkNotSaved;
                }
                else
                {
                    return DrareLio.Properties.Resources.thumb_notsaved_icon;
                }

            }
            else if ((videoEntry.flags & VideoEntry.Flags.Saved) != 0)
            {
                if (this.parentBrowser != null)
                {
                    return this.parentBrowser.bmpMarkSaved;
                }
                else
                {
                    return DrareLio.Properties.Resources.thumb_saved_icon;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads one thumbnail file, scales it with the same rule as DrawItemFromFile and stores it
        /// in strip slot itemIndex. When loading fails, a blank ThumbSize bitmap is stored with an
        /// empty name.
        /// </summary>
        private void CacheThumb(int itemIndex, VideoEntry videoEntry)
        {
            Bitmap thumbBitmap = null;

            string thumbName = videoEntry.thumbName;

            try
            {
                thumbBitmap = (Bitmap)Bitmap.FromFile(VideoDatabase.ThumbPath + "\\" + thumbName);
            }
            catch (Exception)
            {
                thumbBitmap = new Bitmap(ThumbSize.Width, ThumbSize.Height);
                thumbName = "";
            }

            int maxWidth = MaxThumbSize.Width;
            int maxHeight = MaxThumbSize.Height;

            float scale = Math.Max((float)thumbBitmap.Width / (float)maxWidth, (float)thumbBitmap.Height / (float)maxHeight);

            int W = (int)(thumbBitmap.Width / scale);
            int H = (int)(thumbBitmap.Height / scale);

            this._thumbImages.Add(itemIndex, thumbBitmap, W, H, thumbName);

            thumbBitmap.Dispose();
        }

		/// <summary>
		/// Draws a drop shadow just outside the right edge, the bottom edge and the bottom-right
		/// corner of rctDst.
		/// </summary>
		private void DrawShade(Graphics gr, Rectangle rctDst)
		{
            if (_stockHorzBitmap == null)
                _stockHorzBitmap = DrareLio.Properties.Resources.shade_down;

            if (_stockVertBitmap == null)
                _stockVertBitmap = DrareLio.Properties.Resources.shade_right;

            if (_stockCornerBitmap == null)
                _stockCornerBitmap = DrareLio.Properties.Resources.shade_corner;

			gr.DrawImage(_stockVertBitmap, new System.Drawing.Rectangle(rctDst.Right, rctDst.Top, _stockVertBitmap.Width, rctDst.Height));
			gr.DrawImage(_stockHorzBitmap, new System.Drawing.Rectangle(rctDst.Left, rctDst.Bottom, rctDst.Width, _stockHorzBitmap.Height));
			gr.DrawImage(_stockCornerBitmap, new System.Drawing.Rectangle(rctDst.Right, rctDst.Bottom, _stockCornerBitmap.Width, _stockCornerBitmap.Height));
		}

		/// <summary>
		/// Fits a stored thumbnail size into ThumbSize keeping its aspect, shrinking or enlarging.
		/// Example: 160x90 into 120x90 gives scale max(1.33, 1) = 1.33 and 120x67.
		/// </summary>
		private Size ScaleThumbSize(Size thumbSize)
		{
			float scale = Math.Max((float)thumbSize.Width / (float)this.ThumbSize.Width, (float)thumbSize.Height / (float)this.ThumbSize.Height);

			return new Size((int)((float)thumbSize.Width / scale), (int)((float)thumbSize.Height / scale));
		}

        /// <summary>
        /// Copies the item's slot rectangle from the strip into its centred cell with
        /// StretchBltBitmap; the shadow is only drawn after a successful copy, and false makes
        /// DrawItem fall back to plain background.
        /// </summary>
        private bool DrawThumbFromMemBmp(ref Rectangle rctImage, DrawListViewItemEventArgs e, Size thumbImageSize)
        {
            Size drawnSize = ScaleThumbSize(thumbImageSize);

            rctImage = this.GetCellRectangle(e.Bounds, drawnSize.Width, drawnSize.Height);

            Rectangle rctSrc = this._thumbImages.ThumbRect(e.Item.ImageIndex);

            bool ok = TalvaTia.CarmelTools.StretchBltBitmap(e.Graphics, rctImage, this._thumbImages.hBitmap, rctSrc, WireframeThumbs);

            if (ok == true)
                this.DrawShade(e.Graphics, rctImage);

            return ok;
        }

        /// <summary>
        /// The header count is refreshed on every change, including deselection. Focusing a newly
        /// selected item keeps FocusedItemIndex in step, which drives the focus frame and
        /// StartRenaming.
        /// </summary>
        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateHeader();

            if (e.IsSelected)
            {
                e.Item.Focused = true;
                triggerVideoSelected(new VideoSelectedEventArgs(e.Item.Tag as VideoEntry, this));
            }    



            // Repaints just this item so its highlight and frame follow the new state.
            listView.Invalidate(e.Item.Bounds);
            
        }

        /// <summary>
        /// Shows a blank placeholder for no selection, the localized single-file text for one, and
        /// the count before the plural text otherwise, for example "3 files" style text for three.
        /// Enhance and Save are enabled only while something is selected.
        /// </summary>
        public void UpdateHeader()
        {
            int numSelected = listView.SelectedItems.Count;
            
            switch (numSelected)
            {
                case 0:
                    videoFolderHeader.NumFiles = "    ";
                    break;

                case 1:
                    string oneFileText = Localization.useString("strLocFile1");
                    videoFolderHeader.NumFiles = oneFileText;
                    break;

                default:
                    string manyFilesText = Localization.useString("strLocFiles");
                    videoFolderHeader.NumFiles = String.Format("{0} "+manyFilesText, numSelected);
                    break;

            }

            videoFolderHeader.ButtonEnhanceEnabled = listView.SelectedItems.Count > 0;
            videoFolderHeader.ButtonSaveEnabled = listView.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Both header buttons only raise events carrying this control; the work is done by the
        /// handlers.
        /// </summary>
        private void buttonEnhance_Click(object sender, EventArgs e)
        {
            triggerEnhanceClicked(new VideoFolderEventArgs(this));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            triggerSaveClicked(new VideoFolderEventArgs(this));
        }

        /// <summary>
        /// Picks the long date if it fits the label, else the short date, else the short date
        /// trimmed with an ellipsis. The comparisons are strict, so text exactly as wide as the
        /// label falls to the next shorter form; a width of zero or less leaves the previous text.
        /// </summary>
        private void SetLabelDateText()
        {
            int width = videoFolderHeader.LabelDateWidth;

            System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
            dtFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

            DateTime eventDate = _eventFolder.Date;

            String strDate = eventDate.ToString("d", dtFormat);
            String strLongDate = eventDate.ToString("D", dtFormat);

            Graphics gr = CarmelTools.getMeasureGraphics(this);

            int longDateWidth = (int)gr.MeasureString(strLongDate, videoFolderHeader.DateFont).Width;
            int shortDateWidth = (int)gr.MeasureString(strDate, videoFolderHeader.DateFont).Width;

            if (width > longDateWidth)
                videoFolderHeader.Date = strLongDate;
            else if (width > shortDateWidth)
                videoFolderHeader.Date = strDate;
            else if (width > 0)
                videoFolderHeader.Date = CarmelTools.TrimStringEllipsis(strDate, gr, videoFolderHeader.DateFont, width);
        }

        /// <summary>
        /// Header height when collapsed; when expanded adds rows times item height plus 8, with at
        /// least one column. Example: width 650, item 202x148 give 3 columns; 7 items need (7 + 2)
        /// / 3 = 3 rows, 444 pixels.
        /// </summary>
        public int CalculateNewHeight(int width)
        {
            int newHeight = ColapsedHeight;

            if (Expanded)
            {
                int listColumnCount = ((Int32)(width / listView.ItemSize.Width)) == 0 ? 1 : ((Int32)(width / listView.ItemSize.Width));
                int listRowCount = ((Int32)((listView.Items.Count + listColumnCount - 1) / listColumnCount));
                int listHeight = (Int32)(listRowCount * listView.ItemSize.Height);
            
                newHeight += listHeight + 8;
            }

            return newHeight;
        }

        /// <summary>
        /// Always records the parent width as the list's PredictedWidth, but only resizes the
        /// children and height while virtually visible; parked folders are brought up to date by
        /// UpdateSize when they reappear.
        /// </summary>
        private void VideoFolderBrowser_Layout(object sender, LayoutEventArgs e)
        {
            if (this.Parent != null)
            {
                listView.PredictedWidth = this.Parent.ClientRectangle.Width;
            
                if (_virtualVisible == true)
                {
                    if (this.Parent.ClientRectangle.Width != this.Width)
                        this.Width = this.Parent.ClientRectangle.Width;

                    if (videoFolderHeader.Width != this.Width)
                        videoFolderHeader.Width = this.Width;

                    if (listView.Width != this.Width)
                        listView.Width = this.Width;

                    AdjustHeight();
                }
            }
        }

        /// <summary>
        /// Same steps as the Layout handler, except that when the header width is already right it
        /// forces a header layout and date update that a width change would otherwise trigger
        /// through panelHeader_Layout.
        /// </summary>
        public void UpdateSize()
        {
            if (this.Parent != null)
            {
                listView.PredictedWidth = this.Parent.ClientRectangle.Width;

                if (_virtualVisible == true)
                {
                    if (this.Parent.ClientRectangle.Width != this.Width)
                        this.Width = this.Parent.ClientRectangle.Width;

                    if (videoFolderHeader.Width != this.Width)
                    {
                        videoFolderHeader.Width = this.Width;
                    }
                    else
                    {
                        this.PerformLayout(videoFolderHeader, "Width");
                        SetLabelDateText();
                    }

                    if (listView.Width != this.Width)
                        listView.Width = this.Width;

                    AdjustHeight();
                }
            }
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            if (_videoDoubleClicked != null)
                _videoDoubleClicked(this, e);
        }

        /// <summary>
        /// Opens the folder's event path in Explorer, quoted so paths with spaces arrive as one
        /// argument; the button is disabled for imported events by the EventFolder setter.
        /// </summary>
        private void pictureFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process browseProcess = new System.Diagnostics.Process();

            System.Diagnostics.ProcessStartInfo browseInfo = new System.Diagnostics.ProcessStartInfo();

            browseInfo.FileName = "explorer.exe";
            browseInfo.Arguments = "\"" + this.EventFolder.Entry.eventPath + "\"";

            browseProcess.StartInfo = browseInfo;
            
            browseProcess.Start();
        }

        /// <summary>
        /// Decides whether this folder's strip should be kept in memory, with limits in multiples
        /// of the parent height. Not scrolling: expanded folders count within 10 heights above or
        /// below, collapsed ones within half a height. Backward: from 10000 heights above to the
        /// bottom of the view; forward: from the top of the view to 10001 below. Collapsed folders
        /// are out of scope while scrolling. Example: parent 500, not scrolling, expanded gives
        /// limits -5000 and 5500.
        /// </summary>
        internal bool InScrollingScope
        {
            get
            {
                if (this.Parent == null)
                    return false;

                CarmelVScrollBar.ScrollingDirection scrollDirection = parentBrowser.carmelVScrollBar.ScrollDirection;

                if (Expanded == false && scrollDirection != CarmelVScrollBar.ScrollingDirection.NoScrolling)
                    return false;

                double topMargin = 0;
                double bottomMargin = 0;

                double extraMargin = 0;

                if (scrollDirection == CarmelVScrollBar.ScrollingDirection.NoScrolling)
                    extraMargin = this.Expanded ? 10 : 0.5;
                else if (scrollDirection == CarmelVScrollBar.ScrollingDirection.Backward)
                    topMargin = -10000;
                else
                    bottomMargin = 10000;

                int topLimit = (int)((topMargin - extraMargin) * this.Parent.Height);
                int bottomLimit = (int)((bottomMargin + extraMargin + 1) * this.Parent.Height);

                return (this.Bottom > topLimit && this.Top < bottomLimit);
            }
        }

        internal void ManageMemBitmap()
        {
            // Uses the current scroll scope to decide whether to keep or free the strip.
            ManageMemBitmap(InScrollingScope);
        }


        /// <summary>
        /// Skips everything if drawItemLock is busy. First reconciles the strip with the list's
        /// checksum: a missing saved checksum or one that still differs after loading leads to a
        /// rebuild. Then an in-scope folder loads its saved strip or rebuilds it, and an
        /// out-of-scope one frees it. Exceptions are swallowed and the lock is always released.
        /// </summary>
        internal void ManageMemBitmap(bool inScope)
        {
            if (Monitor.TryEnter(drawItemLock))
            {
                try
                {
                    if (ThumbImages.checksumVideoNames != listView.checksumVideoNames)
                    {
                        if (ThumbImages.LoadChecksum() == false)
                        {
                            this.CacheThumbsAndSave();
                        }
                        else
                        {
                            if (ThumbImages.checksumVideoNames != listView.checksumVideoNames)
                            {
                                this.CacheThumbsAndSave();

                                // recalcula o checksum existente
                                if (ThumbImages.checksumVideoNames != listView.checksumVideoNames)
                                {
                                    for (int i = 0; i < this.EventFolder.Videos.Count; i++)
                                    {
                                        if (this.EventFolder.Videos[i].thumbName != "")
                                            listView.checksumVideoNames += MemoryBitmapForThumbnails.CheckSum(this.EventFolder.Videos[i].thumbName);
                                    }

                                }
                            }
                        }
                    }

                    if (inScope)
                    {
                        if (this.ThumbImages.hBitmap == IntPtr.Zero)
                        {
                            if (ThumbImages.Load() == false)
                                this.CacheThumbsAndSave();
                        }
                    }
                    else
                    {
                        if (this.ThumbImages.hBitmap != IntPtr.Zero)
                            this.ThumbImages.ClearBitmaps();
                    }
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(drawItemLock);
                }
            }
        }

        /// <summary>
        /// A strip that became valid repaints the list; one that was lost raises ThumbsAreMissing
        /// so a listener can rebuild it.
        /// </summary>
        void _thumbImages_BitmapValidChanged(object sender, EventArgs e)
        {
            if (_thumbImages.hBitmap != IntPtr.Zero)
                listView.Invalidate();
            else
                CacheThumbsAsync();


        }

        /// <summary>
        /// Does nothing while the strip is loaded and current, except reassigning names when slot
        /// 0's name does not match the first video's. Otherwise it tries the saved strip whose
        /// stored checksum matches and restores its names, falling back to a full rebuild. Unlike
        /// ManageMemBitmap, exceptions are not caught here; the finally only releases the lock.
        /// </summary>
        internal void CacheThumbs()
        {
            if (this._thumbImages.hBitmap == IntPtr.Zero || this._thumbImages.checksumVideoNames != listView.checksumVideoNames)
            {
                if (Monitor.TryEnter(drawItemLock))
                {
                    try
                    {
                        bool bitmapCreated = false;

                        if (this._thumbImages.LoadChecksum() && this._thumbImages.checksumVideoNames == listView.checksumVideoNames)
                        {
                            if (this._thumbImages.Load())
                            {
                                this.SetThumbNames();
                                bitmapCreated = true;
                            }
                        }

                        if (!bitmapCreated)
                            this.CacheThumbsAndSave();

                    }
                    finally
                    {
                        Monitor.Exit(drawItemLock);
                    }
                }
            }
            else if (!this._thumbImages.ThumbImageExists(0, this._eventFolder.Videos[0].thumbName))
                this.SetThumbNames();
       }

        /// <summary>
        /// Resizes the strip, loads every video with a thumbnail into consecutive slots in folder
        /// order, the numbering RefreshBrowser uses for ImageIndex, then creates the GDI bitmap.
        /// Callers hold drawItemLock.
        /// </summary>
        internal void CacheThumbsAndSave()
        {
            int thumbIndex = 0;
            int videoCount = this._eventFolder.Videos.Count;

            this._thumbImages.Count = this._eventFolder.ValidVideosCount("");

            for (int i = 0; i < videoCount; i++)
            {
                VideoEntry videoEntry = (VideoEntry)this._eventFolder.Videos[i];

                if (videoEntry.thumbName != "")
                    CacheThumb(thumbIndex++, videoEntry);
            }

            this._thumbImages.GetHBitmap();

            // salvo o thumbImage caso exista
            if (this._thumbImages.hBitmap != IntPtr.Zero)
                ThumbImages.SaveAsync();
        }

        /// <summary>
        /// Only raises ThumbsAreMissing; any caching is done by its handlers.
        /// </summary>
        public void CacheThumbsAsync()
        {
            if (_thumbsAreMissing != null)
                _thumbsAreMissing(this, new EventArgs());
        }

        /// <summary>
        /// Reassigns thumbnail names to slots in the same order as CacheThumbsAndSave without
        /// reloading pixels, as needed after loading a saved strip.
        /// </summary>
        private void SetThumbNames()
        {
            int thumbIndex = 0;

            for (int i = 0; i < this._eventFolder.Videos.Count; i++)
            {
                VideoEntry videoEntry = (VideoEntry)this._eventFolder.Videos[i];

                if (videoEntry.thumbName != "")
                    this._thumbImages.SetThumbName(thumbIndex++, videoEntry.thumbName);
            }
        }

        /// <summary>
        /// Re-raises wheel events from the list and header as this control's own MouseWheel, so
        /// scroll handling attached here also sees them.
        /// </summary>
        private void child_MouseWheel(object sender, MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Shows the list only when expanded and refreshes the header layout and date; the height
        /// is left to callers through AdjustHeight or ExpandedChanged.
        /// </summary>
        private void ShowListViewAndHeader()
        {
            listView.Visible = Expanded;

            if (Expanded)
                listView.Refresh();

            this.PerformLayout(videoFolderHeader, "Width");

            SetLabelDateText();
        }

        /// <summary>
        /// False when no item passed the search filter, which makes SetVirtualTopPosition park the
        /// folder off screen.
        /// </summary>
        public bool Valid
        {
            get
            {
                return listView.Items.Count > 0;
            }
        }

        /// <summary>
        /// Creates the strip and subscribes to its validity changes, forwards child wheel events,
        /// and replaces header texts with localized resources only when a resource string is found.
        /// </summary>
        private void InitVFB()
        {
            if (!AlwaysDrawFromFile)
            {
                this._thumbImages = new MemoryBitmapForThumbnails(this, MaxThumbSize);
                this._thumbImages.BitmapValidChanged += new EventHandler(_thumbImages_BitmapValidChanged);
            }
            videoFolderHeader.AnimOneShot = true;

            this.DoubleBuffered = true;

            listView.MouseWheel += new MouseEventHandler(child_MouseWheel);
            videoFolderHeader.MouseWheel += new MouseEventHandler(child_MouseWheel);

            videoFolderHeader.Top = 0;
            videoFolderHeader.Left = 0;


            System.ComponentModel.ComponentResourceManager ccvResources = new System.ComponentModel.ComponentResourceManager(typeof(VideoFolderBrowser));
            string localizedText;

            localizedText = ccvResources.GetString("ButtonSaveText");
            if (null != localizedText)
            {
                videoFolderHeader.SaveText = localizedText;
            }
            localizedText = ccvResources.GetString("ButtonSaveToolTip");
            if (null != localizedText)
            {
                videoFolderHeader.toolTipSaveText = localizedText;
            }
            localizedText = ccvResources.GetString("ButtonEnhanceToolTip");
            if (null != localizedText)
            {
                videoFolderHeader.toolTipEnhanceText = localizedText;
            }
            localizedText = ccvResources.GetString("ButtonFolderToolTip");
            if (null != localizedText)
            {
                videoFolderHeader.toolTipFolderText = localizedText;
            }
        }

		/// <summary>
		/// Like Expanded but sets the arrow frame directly without animation and does not raise
		/// ExpandedChanged, so callers must re-stack folders themselves. Changes are ignored while
		/// the control has no Parent.
		/// </summary>
		public bool FastExpanded
		{
			get
			{
				return _expanded;
			}
			set
			{
				if (_expanded == value)
					return;

				if (this.Parent != null)
				{
					this._expanded = value;

                    ShowListViewAndHeader();

                    this.videoFolderHeader.AnimFrame = this.Expanded ? global::DrareLio.Properties.Resources.arrow_04 : global::DrareLio.Properties.Resources.arrow_01;
				}
			}
		}
		/// <summary>
		/// Changes are ignored while the control has no Parent, so the value stays as it was. A
		/// change animates the header arrow and raises ExpandedChanged.
		/// </summary>
		public bool Expanded
		{
			get
			{
				return _expanded;
			}
			set
			{
				if (_expanded == value)
					return;

				if (this.Parent != null)
				{
                    _expanded = value;

                    ShowListViewAndHeader();

                    this.videoFolderHeader.AnimForward = value;
                    this.videoFolderHeader.AnimStart();


                    if (_expandedChanged != null)
					    _expandedChanged(this, new EventArgs());

				}
			}
		}

        private void ToggleExpanded()
        {
            Expanded = !_expanded;
        }

        /// <summary>
        /// Clicking the header arrow flips the expanded state through Expanded, so the animation
        /// and event both run.
        /// </summary>
        private void processAnim_Click(object sender, EventArgs e)
        {
            ToggleExpanded();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(VideoFolderBrowser));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.renameTextBox = new System.Windows.Forms.TextBox();
            this.videoFolderHeader = new DrareLio.VideoFolderBrowserHeader();
            this.listView = new DrareLio.Browse.VideoListView();
            this.SuspendLayout();
            // 
            // renameTextBox
            // 
            this.renameTextBox.AccessibleDescription = null;
            this.renameTextBox.AccessibleName = null;
            resources.ApplyResources(this.renameTextBox, "renameTextBox");
            this.renameTextBox.BackgroundImage = null;
            this.renameTextBox.Font = null;
            this.renameTextBox.Name = "renameTextBox";
            this.toolTip1.SetToolTip(this.renameTextBox, resources.GetString("renameTextBox.ToolTip"));
            this.renameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.renameTextBox_KeyDown);
            this.renameTextBox.Leave += new System.EventHandler(this.renameTextBox_Leave);
            // 
            // videoFolderHeader
            // 
            this.videoFolderHeader.AccessibleDescription = null;
            this.videoFolderHeader.AccessibleName = null;
            resources.ApplyResources(this.videoFolderHeader, "videoFolderHeader");
            this.videoFolderHeader.AnimFrame = ((System.Drawing.Image)(resources.GetObject("videoFolderHeader.AnimFrame")));
            this.videoFolderHeader.AnimImages = null;
            this.videoFolderHeader.AnimInterval = 100;
            this.videoFolderHeader.BackgroundImage = null;
            this.videoFolderHeader.ButtonEnhanceEnabled = false;
            this.videoFolderHeader.ButtonFolderEnabled = true;
            this.videoFolderHeader.ButtonSaveEnabled = false;
            this.videoFolderHeader.Date = "<date>";
            this.videoFolderHeader.FolderName = "<folder_name>";
            this.videoFolderHeader.Name = "videoFolderHeader";
            this.videoFolderHeader.NumFiles = "    ";
            this.videoFolderHeader.SaveText = "Save To Disk";
            this.toolTip1.SetToolTip(this.videoFolderHeader, resources.GetString("videoFolderHeader.ToolTip"));
            this.videoFolderHeader.AnimationClick += new System.EventHandler(this.processAnim_Click);
            this.videoFolderHeader.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelHeader_Layout);
            this.videoFolderHeader.AnimationMouseEnter += new System.EventHandler(this.processAnim_MouseEnter);
            this.videoFolderHeader.ButtonSaveClick += new System.EventHandler(this.buttonSave_Click);
            this.videoFolderHeader.ButtonFolderClick += new System.EventHandler(this.pictureFolder_Click);
            this.videoFolderHeader.AnimationMouseLeave += new System.EventHandler(this.processAnim_MouseLeave);
            this.videoFolderHeader.ButtonEnhanceClick += new System.EventHandler(this.buttonEnhance_Click);
            // 
            // listView
            // 
            this.listView.AccessibleDescription = null;
            this.listView.AccessibleName = null;
            resources.ApplyResources(this.listView, "listView");
            this.listView.BackgroundImage = null;
            this.listView.CausesValidation = false;
            this.listView.ItemSize = new System.Drawing.Size(100, 100);
            this.listView.Name = "listView";
            this.listView.RMouseUpThumbIndex = -1;
            this.toolTip1.SetToolTip(this.listView, resources.GetString("listView.ToolTip"));
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
            // 
            // VideoFolderBrowser
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.videoFolderHeader);
            this.Controls.Add(this.renameTextBox);
            this.Controls.Add(this.listView);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "VideoFolderBrowser";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.VideoFolderBrowser_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
        /// <summary>
        /// Selection of the inner list, exposed for the parent browser.
        /// </summary>
        public DrareLio.Browse.VideoListView.VideoListViewItems SelectedItems
        {
            get
            {
                return listView.SelectedItems;
            }
        }

        /// <summary>
        /// Hides Control.Top: the getter returns the virtual scroll position, not the on-screen
        /// location, and the setter goes through SetVirtualTopPosition. base.Top holds
        /// Parent.Height for parked folders.
        /// </summary>
        public int Top
        {
            get
            {
                return _virtualTopPosition;
            }
            set
            {
                SetVirtualTopPosition(value);
            }
        }

        /// <summary>
        /// Cells are 42 pixels wider and 28 taller than the thumbnail, leaving room for margins and
        /// the label. Example: 160x120 gives items of 202x148. Assigning an equal size leaves the
        /// list untouched.
        /// </summary>
        public Size ThumbSize
        {
            get
            {
                return this._thumbSize;
            }
            set
            {
                if (this._thumbSize != value)
                {
                    this._thumbSize = value;

                    listView.ItemSize = new Size(value.Width + 42, value.Height + 28);
                }
            }
        }

        /// <summary>
        /// value must not be null because its Entry and Title are read. The setter updates the
        /// header only; the list is rebuilt by RefreshBrowser.
        /// </summary>
        public EventFolder EventFolder
        {
            get
            {
                return this._eventFolder;
            }
            set
            {
                this._eventFolder = value;

                this.videoFolderHeader.ButtonFolderEnabled = !(this._eventFolder.Entry.eventType == EventEntry.Type.Imported);

                this.videoFolderHeader.FolderName = _eventFolder.Title;

                this.PerformLayout(videoFolderHeader, "Width");
                SetLabelDateText();
            }
        }
		
        public void ClearAllSelectionsAndFocus()
        {
            listView.ClearAllSelectionsAndFocus();
        }

        /// <summary>
        /// Matches by reference on the item Tag; returns null when the video is absent or hidden by
        /// the search filter.
        /// </summary>
        internal ListViewItem FindVideoEntry(VideoEntry videoEntry)
        {
            foreach (ListViewItem item in listView.Items)
            {
                if ((VideoEntry)item.Tag == videoEntry)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Hover frames differ by state so the arrow shows which way a click will toggle;
        /// MouseLeave restores the resting frame.
        /// </summary>
        private void processAnim_MouseEnter(object sender, EventArgs e)
        {
            this.videoFolderHeader.AnimFrame = this.Expanded ? global::DrareLio.Properties.Resources.arrow_drop_over : global::DrareLio.Properties.Resources.arrow_over;
        }

        private void processAnim_MouseLeave(object sender, EventArgs e)
        {
            this.videoFolderHeader.AnimFrame = this.Expanded ? global::DrareLio.Properties.Resources.arrow_04 : global::DrareLio.Properties.Resources.arrow_01;
        }

        /// <summary>
        /// The date is only re-fitted while the folder is on screen and visible.
        /// </summary>
        private void panelHeader_Layout(object sender, LayoutEventArgs e)
        {
            
            if (_virtualVisible == true && this.Visible == true)
                SetLabelDateText();
            
        }

        public void RenameSelectedVideo()
        {
          StartRenaming();
        }

        /// <summary>
        /// Works only in the selected folder with a valid focused item. The box is placed over the
        /// item's label from its grid position: column index % Cols, row index / Cols. Example:
        /// Cols 3, index 4, item 202x148, header 30, thumb height 120 give left 202 and top 30 +
        /// 148 + 124 = 302.
        /// </summary>
        public void StartRenaming()
        {
            if (Selected == false)
                return;

            if (listView.FocusedItemIndex < 0 || listView.FocusedItemIndex >= listView.Items.Count)
                return;

            int focused = listView.FocusedItemIndex;

            _renamingItem = listView.Items[focused];

            if (_renamingItem == null)
                return;

            this.renameTextBox.Font = _renamingItem.Font;
            this.renameTextBox.Width = listView.ItemSize.Width;

            int textBoxLeft = ((focused % listView.Cols) * listView.ItemSize.Width);
            int textBoxTop = videoFolderHeader.Height + (focused / listView.Cols * listView.ItemSize.Height) + this.ThumbSize.Height + 4;

            this.renameTextBox.Location = new Point(textBoxLeft, textBoxTop);

            // The box starts with the full file name, but FinishRenaming keeps the original
            // extension whatever is typed.
            this.renameTextBox.Text = Path.GetFileName((_renamingItem.Tag as VideoEntry).sourceVideoName);

            renameTextBox.BringToFront();
            this.renameTextBox.Visible = true;
            renameTextBox.Focus();
            renameTextBox.SelectAll();
        }

        /// <summary>
        /// Tag is set to -1 before hiding the box, so the Leave event that hiding may raise returns
        /// early from FinishRenaming; Tag is then cleared.
        /// </summary>
        private void CancelRenaming()
        {
            this.renameTextBox.Tag = -1;
            renameTextBox.Visible = false;
            renameTextBox.Text = "";
            renameTextBox.Tag = null;
        }

        /// <summary>
        /// The -1 Tag guard stops a second run when Return is followed by Leave. The new path is
        /// the source directory, the typed name without its extension and the original extension.
        /// Example: C:\v\clip.avi with "holiday.mp4" typed becomes C:\v\holiday.avi.
        /// </summary>
        private void FinishRenaming()
        {
            if (renameTextBox.Tag != null && (int)renameTextBox.Tag == -1) // Finish_Rename already called before
                return;

            renameTextBox.Tag = -1;

            VideoEntry videoEntry = _renamingItem.Tag as VideoEntry;
            string sourceFileName = videoEntry.sourceVideoName;

            int indexPos = sourceFileName.LastIndexOf("\\");

            string destFileName = sourceFileName.Substring(0, indexPos + 1) +
                                        Path.GetFileNameWithoutExtension(renameTextBox.Text) +
                                        Path.GetExtension(sourceFileName);

            // A name that differs only in case counts as unchanged and cancels the rename.
            if (sourceFileName.ToLowerInvariant() == destFileName.ToLowerInvariant())
            {
                CancelRenaming();
                return;
            }

            bool renamed = false;

            // On failure, if the BrowseWorkspace player has this same file open, it is closed, the
            // move is retried, and the player reopens the new path, or the old one if the retry
            // fails. Other failures leave renamed false without a message.
            try
            {
                File.Move(sourceFileName, destFileName);
                renamed = true;
            }
            catch
            {
                // se estiver tocando o file, pare, faca o rename e inicie de novo
                BrowseWorkspace browser = System.Windows.Forms.Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
                if (browser.fixPlayer.player.Opened &&
                   sourceFileName.ToLowerInvariant() == browser.fixPlayer.player.MediaInfo.Format.name.ToLowerInvariant())
                {
                    browser.fixPlayer.Close();
                    try
                    {
                        File.Move(sourceFileName, destFileName);
                        renamed = true;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        destFileName = sourceFileName;
                    }
                    finally
                    {
                        // reabre o original player
                        browser.fixPlayer.Open(destFileName);
                        if (browser.fixPlayer.player.Opened)
                            browser.fixPlayer.player.ShowPlayer();
                    }
                }
            }

            // Only a successful move updates the entry, the item text and raises VideoRenamed; the
            // list is not resorted.
            if (renamed)
            {
                videoEntry.sourceVideoName = destFileName;
                _renamingItem.Text = Path.GetFileName(destFileName);

                if (_videoRenamed != null)
                    _videoRenamed(this, new EventArgs());
            }

            // Every path past the guard ends here with the box hidden and Tag cleared, ready for
            // the next rename.
            renameTextBox.Visible = false;
            renameTextBox.Text = "";

            renameTextBox.Tag = null;
        }

        private void renameTextBox_Leave(object sender, EventArgs e)
        {
            FinishRenaming();
        }

        /// <summary>
        /// Return commits, Escape cancels, and any other key is suppressed when
        /// CarmelTools.InvalidFileNameKeyValue reports it.
        /// </summary>
        private void renameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    FinishRenaming();
                    break;

                case Keys.Escape:
                    CancelRenaming();
                    break;
                default:
                    e.SuppressKeyPress = CarmelTools.InvalidFileNameKeyValue(e.KeyValue);
                    break;
            }
        }

        #region Eventos para Programadores

        /// <summary>
        /// Custom accessors keep handlers in the private fields the trigger methods invoke;
        /// MethodImplOptions.Synchronized makes add and remove lock on this instance.
        /// </summary>
        public event VideoSelectedEventHandler VideoSelected
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
            {
                this._videoSelected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
                remove
            {
                this._videoSelected -= value;
            }//End Remove
            }

        /// <summary>
        /// Raised by the header's Enhance button, with this control in the args.
        /// </summary>
        public event VideoFolderEventHandler AutoEnhanceClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._autoEnhanceClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._autoEnhanceClicked -= value;
            }//End Remove
        }

        /// <summary>
        /// Raised by the header's Save button, with this control in the args.
        /// </summary>
        public event VideoFolderEventHandler SaveClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._saveClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._saveClicked -= value;
            }//End Remove
        }

        /// <summary>
        /// Raised on list double-click, passing the list's original EventArgs.
        /// </summary>
        public event EventHandler VideoDoubleClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._videoDoubleClicked += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._videoDoubleClicked -= value;
            }//End Remove
        }
        /// <summary>
        /// Raised by Expanded and by RefreshBrowser when the needed height changes.
        /// </summary>
        public event EventHandler ExpandedChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._expandedChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._expandedChanged -= value;
            }//End Remove
        }

        /// <summary>
        /// Raised only after the file was moved and the entry and item text updated.
        /// </summary>
        public event EventHandler VideoRenamed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._videoRenamed += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._videoRenamed -= value;
            }//End Remove
        }

        /// <summary>
        /// Raised through CacheThumbsAsync when the strip bitmap becomes invalid; any rebuild
        /// happens in its handlers.
        /// </summary>
        public event EventHandler ThumbsAreMissing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._thumbsAreMissing += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._thumbsAreMissing -= value;
            }
        }

        #endregion
    }
}
