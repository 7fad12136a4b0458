/*
 * Shows video entries as a grid of thumbnail tiles that it lays out, hit-tests and selects itself,
 * while the actual tile drawing is left to DrawItem handlers. Two VideoListViewItems collections,
 * Items and SelectedItems, raise events that keep each item's Index and Selected flags, the
 * repaint and the ItemSelectionChanged event in step with the lists. When HasAssets is set, a
 * nested VideoListView shows the saved videos of the single selected entry in a band of rows
 * inserted under that entry's row, and every grid position accounts for that band. Painting goes
 * through a private back-buffer bitmap, and invalidation is forwarded to the parent of the
 * enclosing VideoFolderBrowser. Mouse and arrow-key handlers turn input into changes of Focused
 * and SelectedItems, and BeginUpdate/EndUpdate fold many changes into one repaint.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DraneNia.Skin;
using VReveal.Properties;
using VReveal.Controls;

namespace VReveal.Browse
{
    /// <summary>
    /// Thumbnail grid control built on the skin library's Control; it owns the layout, hit-testing,
    /// selection and back-buffered painting, and gets each item drawn by raising DrawItem.
    /// </summary>
    public class VideoListView : DraneNia.Skin.Control
    {
        #region Subclass VideoListViewItems...

        /// <summary>
        /// List of items whose hiding Add, Remove and Clear raise events. Because they hide rather
        /// than override, calls made through a List&lt;VideoListViewItem&gt; reference, and also
        /// AddRange, RemoveAt, Insert or the indexer, change the list without raising any event,
        /// and the owning view's Index and Selected bookkeeping is then not updated.
        /// </summary>
        public class VideoListViewItems : List<VideoListViewItem>
        {
            #region Event handlers

            /// <summary>
            /// Raised after Add with the item and index 0; the owning view sets the real index in
            /// its handler.
            /// </summary>
            public event ListViewItemSelectionChangedEventHandler ItemAdded;
            /// <summary>
            /// Raised after Remove with the item and index 0, whether or not the item was in the
            /// list.
            /// </summary>
            public event ListViewItemSelectionChangedEventHandler ItemRemoved;

            /// <summary>
            /// Occurs when contents are cleared.
            /// </summary>
            public event EventHandler Cleared;

            #endregion

            public VideoListViewItems()
            {
            }

            /// <summary>
            /// Entries whose Tag is a VideoEntry with IsImage set are not stored, but ItemAdded is
            /// raised for every call, so handlers also run for items that were skipped. Items whose
            /// Tag is not a VideoEntry, including a null Tag, are always stored.
            /// </summary>
            public new void Add(VideoListViewItem item)
            {
                VideoEntry video = item.Tag as VideoEntry;
                if (video == null || !video.IsImage)
                {
                    base.Add(item);
                }
                if (ItemAdded != null)
                {
                    ItemAdded(this, new ListViewItemSelectionChangedEventArgs(item, 0, false));
                }
            }

            public new void Remove(VideoListViewItem item)
            {
                // base.Remove only returns false for an item that is absent, so the event below is
                // raised either way.
                base.Remove(item);

                if (ItemRemoved != null)
                {
                    ItemRemoved(this, new ListViewItemSelectionChangedEventArgs(item, 0, false));
                }
            }

            public new void Clear()
            {
                // The list is already empty when Cleared fires, so handlers cannot read the
                // removed items from it and must walk some other list.
                base.Clear();
                if (Cleared != null)
                    Cleared(this, null);
            }

            /// <summary>
            /// Linear search by reference equality of Tag; returns the first match, or null when
            /// nothing matches or the list is empty.
            /// </summary>
            public VideoListViewItem FindTag(object tag)
            {
                foreach (VideoListViewItem item in this)
                {
                    if (item.Tag == tag)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised by ShowAssets whenever the assets view changes between shown and hidden.
        /// </summary>
        public event EventHandler AssetsChanged;
        /// <summary>
        /// Forwards MouseUp from the nested assets view, with that view as sender.
        /// </summary>
        public event MouseEventHandler AssetsMouseUp;

        /// <summary>
        /// Raised once for each item to be painted; this control draws no tile content itself, so
        /// with no handler only the assets background, the arrow and the drag rectangle appear.
        /// </summary>
        public event DrawListViewItemEventHandler DrawItem;
        /// <summary>
        /// Raised for selection changes in this list and, with the assets view as sender, for
        /// changes forwarded from the assets view.
        /// </summary>
        public event ListViewItemSelectionChangedEventHandler ItemSelectionChanged;
        
        #endregion

        #region Members

        /// <summary>
        /// Nested view holding the saved videos of the single selected entry; null until HasAssets
        /// is set to true, which is also what HasAssets reports.
        /// </summary>
        private VideoListView _listViewAssets = null;
        private bool _multiSelect = false;

        /// <summary>
        /// All items in display order; each item's Index is kept equal to its position by the
        /// ItemAdded and ItemRemoved handlers.
        /// </summary>
        public VideoListViewItems Items;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        // own tooltip
        private VReveal.Controls.TransparentTooltip tooltipTr = null;

        /// <summary>
        /// Current selection; its event handlers keep each item's Selected flag in step and refill
        /// the assets view.
        /// </summary>
        public VideoListViewItems SelectedItems;
        /// <summary>
        /// One-shot hover delay for the transparent tooltip, restarted whenever the mouse moves
        /// onto another item.
        /// </summary>
        private Timer tooltipTimer;
        /// <summary>
        /// Back buffer holding the painted tiles; it is copied to the screen on each OnPaintClient
        /// and disposed by ClearBuffer.
        /// </summary>
        private Bitmap _backBitmap;
        /// <summary>
        /// Set by Invalidate(Rectangle) to ask for a redraw of only the clipped area into the
        /// existing buffer; reset after each OnPaintClient.
        /// </summary>
        private bool _repaintClipRegion;
        private Bitmap _assetBackground;
        /// <summary>
        /// While true, the selection and item handlers skip their Invalidate and most
        /// ItemSelectionChanged events; EndUpdate then repaints once.
        /// </summary>
        private bool _inUpdate;
        /// <summary>
        /// True while a rubber-band selection is in progress; only set when MultiSelect is on.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Saved copy of the asset selection, kept while the asset list is hidden or not yet
        /// filled, so FillAssets can select the same asset again.
        /// </summary>
        private VideoListViewItems _selectedAssetItems;
        /// <summary>
        /// Current and press positions of the mouse, in client coordinates; SelectionRect is built
        /// from these two points.
        /// </summary>
        private Point pointMove = Point.Empty;
        private Point pointDown = Point.Empty;

        #endregion

        #region Constructor

        public VideoListView()
        {
            // Opaque tells WinForms not to erase the background, because OnPaintClient covers the
            // whole client area with the back buffer.
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.Opaque, true);


            InitializeComponent();
            Items = new VideoListViewItems();
            Items.ItemAdded += new ListViewItemSelectionChangedEventHandler(Items_ItemAdded);
            Items.ItemRemoved += new ListViewItemSelectionChangedEventHandler(Items_ItemRemoved);
            Items.Cleared += new EventHandler(Items_Cleared);

            SelectedItems = new VideoListView.VideoListViewItems();
            SelectedItems.ItemAdded += new ListViewItemSelectionChangedEventHandler(SelectedItems_ItemAdded);
            SelectedItems.ItemRemoved += new ListViewItemSelectionChangedEventHandler(SelectedItems_ItemRemoved);
            SelectedItems.Cleared += new EventHandler(SelectedItems_Cleared);


            // Double buffering is turned off because painting already goes through _backBitmap.
            this.DoubleBuffered = false;

            tooltipTimer = new Timer();
            // The hover tooltip appears after 800 ms without moving to another item.
            tooltipTimer.Interval = 800;
            tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

        }

        /// <summary>
        /// Clears the item's Selected flag, then rebuilds the assets view: with exactly one entry
        /// still selected it is filled from that entry with the asset selection kept, otherwise it
        /// is emptied. ShowAssets(true) then hides or shows it to match its item count.
        /// </summary>
        private void SelectedItems_ItemRemoved(object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            VideoListViewItem item = e.Item as VideoListViewItem;
            item.Selected = false;
            if (HasAssets)
            {
                if (SelectedItems.Count == 1)
                {
                    FillAssets(SelectedItems[0].Tag as VideoEntry, true);
                }
                else
                {
                    _listViewAssets.Items.Clear();
                }
                ShowAssets(true);
            }

            if (!_inUpdate)
            {
                if (ItemSelectionChanged != null)
                {
                    ItemSelectionChanged(this, new ListViewItemSelectionChangedEventArgs(item, item.Index, false));
                }
                Invalidate();
            }
        }

        private void SelectedItems_ItemAdded(object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            VideoListViewItem item = e.Item as VideoListViewItem;
            // Image entries get no Selected flag but still count in SelectedItems and still drive
            // the assets view and the event below.
            VideoEntry ve = item.Tag as VideoEntry;
            if (ve == null || !ve.IsImage)
            {
                item.Selected = true;
            }
            if (HasAssets)
            {
                if (SelectedItems.Count == 1)
                {
                    FillAssets(SelectedItems[0].Tag as VideoEntry, true);
                }
                else
                {
                    _listViewAssets.Items.Clear();
                }
                ShowAssets(true);
            }
            if (!_inUpdate)
            {
                if (ItemSelectionChanged != null)
                {
                    ItemSelectionChanged(this, new ListViewItemSelectionChangedEventArgs(item, e.ItemIndex, true));
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Because the list is already empty, this walks Items to reset the Selected flags, and
        /// raises ItemSelectionChanged for each formerly selected item even during an update; only
        /// the repaint is held back by _inUpdate.
        /// </summary>
        private void SelectedItems_Cleared(object sender, EventArgs e)
        {
            if (HasAssets)
            {
                _listViewAssets.Items.Clear();
                ShowAssets(true);

            }
            foreach (VideoListViewItem item in Items)
            {
                if (item.Selected)
                {
                    item.Selected = false;
                    if (ItemSelectionChanged != null)
                    {
                        ItemSelectionChanged(this, new ListViewItemSelectionChangedEventArgs(item, item.Index, false));
                    }
                }
            }
            if (!_inUpdate)
                Invalidate();
        }

        /// <summary>
        /// After the removal, every item from the removed item's old position onward has moved down
        /// one place, so its Index is decremented; for example, removing index 2 of 5 turns indices
        /// 3 and 4 into 2 and 3.
        /// </summary>
        private void Items_ItemRemoved(object sender, 
            ListViewItemSelectionChangedEventArgs e)
        {
            VideoListViewItem item = e.Item as VideoListViewItem;
            for (int i = item.Index; i < Items.Count; i++)
            {
                Items[i].Index--;
            }
            if (item.Selected)
            {
                // A removed item that was selected is dropped from the selection too, which also
                // refreshes the assets view.
                SelectedItems.Remove(item);
            }
            if (!_inUpdate)
                Invalidate();
        }

        private void Items_ItemAdded(object sender, 
            ListViewItemSelectionChangedEventArgs e)
        {
            VideoListViewItem item = e.Item as VideoListViewItem;
            // Items are only ever appended through Add, so the new item's index is the last
            // position.
            item.Index = Items.Count - 1;
            if (!_inUpdate)
                Invalidate();
        }

        private void Items_Cleared(object sender, EventArgs e)
        {
            // Clearing the selection runs SelectedItems_Cleared, which resets the flags and
            // empties the assets view.
            if (SelectedItems.Count > 0)
            {
                SelectedItems.Clear();
            }
            if (!_inUpdate)
                Invalidate();
        }
        #endregion

        #region Assets...

        public VideoListView ListViewAssets
        {
            get { return _listViewAssets; }
        }

        /// <summary>
        /// Reading reports whether the assets view exists; setting true creates it once; setting
        /// false has no effect and leaves an existing view in place.
        /// </summary>
        public bool HasAssets
        {
            get { return _listViewAssets != null; }
            set
            {
                if (value)
                    InitAssets();
            }
        }

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }

        /// <summary>
        /// The same tooltip object is handed down to the assets view, so both lists fade and show
        /// one shared tooltip.
        /// </summary>
        public void SetTransparentTooltip(ref TransparentTooltip tooltip)
        {
            tooltipTr = tooltip;

            if (_listViewAssets != null)
            {
                _listViewAssets.SetTransparentTooltip(ref tooltipTr);
            }
        }

        /// <summary>
        /// The assets view is created hidden as a child control, and its drawing, selection and
        /// mouse-up events are routed through this view's own events, so handlers attached here
        /// serve both lists.
        /// </summary>
        private void InitAssets()
        {
            if (_listViewAssets == null)
            {
                _listViewAssets = new VideoListView();
                _listViewAssets.Visible = false;
                _listViewAssets.DrawItem += new DrawListViewItemEventHandler(_listViewAssets_DrawItem);
                _listViewAssets.ItemSelectionChanged +=
                    new ListViewItemSelectionChangedEventHandler(_listViewAssets_ItemSelectionChanged);
                _listViewAssets.MouseUp += new MouseEventHandler(_listViewAssets_MouseUp);
                Controls.Add(_listViewAssets);
            }
        }

        void _listViewAssets_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.AssetsMouseUp != null)
            {
                AssetsMouseUp(sender, e);
            }
        }


        void _listViewAssets_ItemSelectionChanged(
            object sender, ListViewItemSelectionChangedEventArgs e)
        {
            VideoListViewItem item = e.Item as VideoListViewItem;
            if (item.Selected)
            {
                // Selecting an asset clears focus in the parent grid, so only the asset tile shows
                // focus.
                Focused = null;
            }
            if (this.ItemSelectionChanged != null)
            {
                ItemSelectionChanged(sender, e);
            }
        }

        void _listViewAssets_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (DrawItem != null)
            {
                DrawItem(sender, e);
            }
        }
        #endregion
        
        #region Mouse Events

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Taking focus on hover lets arrow keys reach ProcessCmdKey without a click.
            Focus();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Stopping the timer keeps a pending tooltip from appearing after the mouse has left.
            tooltipTimer.Stop();

            if (this.tooltipTr == null)
            {
                // Without a tooltip, leaving also skips the hover reset below, so the hot tile
                // stays as it was.
                return;
            }

            this.tooltipTr.FadeOut(true);
            SetParentFocus();

            if (_currentMouseOverIndex != -1)
            {
                // The bounds are taken before the index is reset, so the old hot tile is repainted
                // without its hover state.
                Rectangle itemBounds = ItemBounds(_currentMouseOverIndex);
                _currentMouseOverIndex = -1;
                Invalidate(itemBounds);
            }
        }

        private void tooltipTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each hover shows the tooltip at most once.
            tooltipTimer.Stop();

            if (tooltipTr == null)
            {
                return;
            }

            if (_currentMouseOverIndex >= 0 && _currentMouseOverIndex < Items.Count)
            {
                ListViewItem item = Items[_currentMouseOverIndex];

                // The tooltip is placed 17 px left of the tile's right edge and 34 px above its
                // top, then turned into screen coordinates because the tooltip is a separate
                // window.
                int x = ItemBounds(_currentMouseOverIndex).Right - 17;
                int y = ItemBounds(_currentMouseOverIndex).Top - 34;
                string text = item.Text;

                VideoEntry video = item.Tag as VideoEntry;
                if (video != null)
                {
                    // Adds the video's dimensions on a second line, for example
                    // "clip.mp4\n1920x1080".
                    text = text + "\n" + video.videoSize.Width + "x" + video.videoSize.Height;
                }

                Point screenPoint = PointToScreen(new Point(x, y));

                this.tooltipTr.ShowTooltip(text, this, screenPoint.X, screenPoint.Y, 3000);
                Focus();
            }
        }

        private Size _itemSize = Size.Empty;
        /// <summary>
        /// Tile size in pixels; it is passed on to the assets view so both grids use the same tiles
        /// and columns.
        /// </summary>
        public Size ItemSize
        {
            get { return _itemSize; }
            set
            {
                _itemSize = value;
                if (_listViewAssets != null)
                {
                    _listViewAssets.ItemSize = value;
                }
            }
        }


        /// <summary>
        /// Thumbnail is 90% of the tile width with a 3:2 aspect ratio; for a 150 px tile, 150*9/10
        /// = 135 wide and 135*2/3 = 90 high. The tile height is not used.
        /// </summary>
        public Size ThumbSize
        {
            get
            {
                int border = _itemSize.Width * 9 / 10;
                return new Size(_itemSize.Width * 9 / 10, border * 2 / 3);
            }
        }

        private int _predictedWidth = 100;
        /// <summary>
        /// Width the layout is computed for, rather than the control's current Width; it is passed
        /// on to the assets view so both grids have the same columns.
        /// </summary>
        public int PredictedWidth
        {
            get { return _predictedWidth; }
            set
            {
                _predictedWidth = value;
                if (HasAssets)
                {
                    _listViewAssets.PredictedWidth = value;
                }
            }
        }

        /// <summary>
        /// Whole tiles that fit across the padded width, never less than 1; for example (640 - 20)
        /// / 150 = 4. An empty ItemSize also gives 1 and avoids dividing by zero.
        /// </summary>
        public int Cols
        {
            get
            {
                Size itemSize = ItemSize;
                if (itemSize.IsEmpty)
                {
                    return 1;
                }

                int horizontalTotal = PredictedWidth - Padding.Horizontal;
                if (horizontalTotal / ItemSize.Width == 0)
                {
                    return 1;
                }

                return horizontalTotal / ItemSize.Width;
            }
        }

        public int Rows
        {
            get
            {
                // Rounds up so a partly filled last row counts; 9 items in 4 columns give (9 + 3)
                // / 4 = 3 rows, and 0 items give 0 rows.
                return (Items.Count + Cols - 1) / Cols;
            }
        }

        public int PredictedHeight
        {
            get
            {
                // The assets rows are added even when the assets view is hidden or nothing is
                // selected, as long as it exists.
                int rows = Rows;
                if (HasAssets)
                {
                    rows += _listViewAssets.Rows;
                }
                return rows * ItemSize.Height;
            }
        }

        public override void OnPaintClient(PaintEventArgs e)
        {
            // Painting is skipped in the designer, where the parent chain this control relies on
            // may not exist.
            if (DesignMode)
            {
                return;
            }

            // create a more accurate backbuffer
            Graphics g = null;
            // The return value of AllocRenderBitmap decides whether all tiles are redrawn into the
            // buffer. When only _repaintClipRegion is set, drawing is limited to the incoming
            // clip, so only the invalidated tiles are redrawn over the kept buffer.
            bool repaintBack = Renderer.AllocRenderBitmap(ref _backBitmap, Size);
            if (repaintBack || _repaintClipRegion)
            {
                g = Graphics.FromImage(_backBitmap);
                if (_repaintClipRegion && !repaintBack)
                {  
                    g.Clip = e.Graphics.Clip;
                }
                PaintItems(g, repaintBack);
            }
            _repaintClipRegion = false;
            
            // push at high speed
            e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            // The whole buffer is copied at its natural size, whether or not the tiles were
            // redrawn on this pass.
            e.Graphics.DrawImageUnscaled(_backBitmap, new Point(0, 0));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is handed to VideoFolderBrowserParent.PaintChild instead of the base
            // OnPaint.
            VideoFolderBrowserParent.PaintChild(this, e);
        }

        /// <summary>
        /// to be called when repaint is completely on previously determined
        /// bounds. the inner controls will then only redraw on complete alpha value
        /// </summary>
        public void SetRepaintClip()
        {
            _repaintClipRegion = true;
        }

        /// <summary>
        /// Hides the base method, so only calls on a VideoListView reference reach it. A nested
        /// assets view also flags its parent list for a clipped repaint. The rectangle is shifted
        /// by the Left/Top offsets of this control and of each parent up to and including the
        /// VideoFolderBrowser, which puts it in the coordinates of that browser's parent, and that
        /// parent is invalidated.
        /// </summary>
        public void Invalidate(Rectangle bounds)
        {
            if (Parent is VideoListView)
            {                    (Parent as VideoListView).SetRepaintClip();
            }
            _repaintClipRegion = true;

            Rectangle bnds = bounds;
            VideoFolderBrowser vlv = GetParentVFB(ref bnds);
            if (vlv != null)
            {
                vlv.Parent.Invalidate(bnds);
            }
        }

        /// <summary>
        /// Discards the back buffer so the next paint starts with no bitmap, then invalidates the
        /// whole VideoFolderBrowser area on its parent. Like the overload above, it hides rather
        /// than overrides the base method.
        /// </summary>
        public new void Invalidate()
        {
            ClearBuffer();
            VideoFolderBrowser vlv = GetParentVFB();
            if (vlv != null && vlv.Parent != null)
            {
                vlv.Parent.Invalidate(vlv.Bounds);
            }
        }

        internal void ClearBuffer()
        {
            if (_backBitmap != null)
            {
                _backBitmap.Dispose();
                _backBitmap = null;
            }
        }

        private void PaintItems(Graphics graphics, bool repaintBack)
        {
            int i = 0;

            // draw background and pic for assets view
            if (HasAssets)
            {
                // The grouped background and arrow are drawn only on a full repaint, with exactly
                // one selection and a non-empty assets view; clipped repaints keep what is already
                // in the buffer.
                if (repaintBack && SelectedItems.Count == 1 && _listViewAssets.Items.Count > 0)
                {
                    Rectangle assetsBounds = AssetBounds();
                    Renderer.PreRender(ref _assetBackground,
                        assetsBounds.Size, base.Theme.Settings.GroupBoxCorners,
                            Resources.enhance_groupbox, null);
                    if (_assetBackground != null)
                    {
                        graphics.DrawImage(_assetBackground,
                            assetsBounds,
                            new Rectangle(0, 0, assetsBounds.Width, assetsBounds.Height),
                            GraphicsUnit.Pixel);
                    }

                    // Both rectangles come from the assets view's own layout at the selected
                    // item's index.
                    Rectangle selectedImageBounds = _listViewAssets.ImageBounds(
                        SelectedItems[0].Index);
                    Rectangle selectedItemBounds = _listViewAssets.ItemBounds(
                        SelectedItems[0].Index);

                    Bitmap arrow = Resources.enhance_group_arrow;
                    // The arrow is as wide as the space left under the thumbnail and half that
                    // high; for a 120 px tile with a 90 px image that is 30x15. It is centered
                    // under the image, 2 px below it.
                    Size arrowSize = new Size(selectedItemBounds.Height - selectedImageBounds.Height,
                        (selectedItemBounds.Height - selectedImageBounds.Height) / 2);
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(arrow,
                        new Rectangle(
                            selectedImageBounds.Left + (selectedImageBounds.Width - arrowSize.Width) / 2,
                            selectedImageBounds.Bottom + 2,
                            arrowSize.Width,
                            arrowSize.Height),
                        new Rectangle(0, 0, arrow.Width, arrow.Height),
                        GraphicsUnit.Pixel);

                }
            }

            // draw items (with assets views)
            Rectangle clip = Rectangle.Truncate(graphics.ClipBounds);
            foreach (VideoListViewItem item in Items)
            {
                Rectangle bounds = ItemBounds(i);
                // Tiles outside the clip are skipped, so a clipped repaint raises DrawItem only
                // for the tiles that were invalidated.
                if (clip.IntersectsWith(bounds) && !graphics.IsVisibleClipEmpty)
                {
                    // The state starts as Default and gets Focused, Selected and Hot added from
                    // the item flags and the hover index.
                    ListViewItemStates state = ListViewItemStates.Default;
                    if (item.Focused)
                    {
                        state |= ListViewItemStates.Focused;
                    }
                    else
                    {
                        state &= ~ListViewItemStates.Focused;
                    }

                    if (item.Selected)
                    {
                        state |= ListViewItemStates.Selected;
                    }
                    else
                    {
                        state &= ~ListViewItemStates.Selected;
                    }

                    if (i == _currentMouseOverIndex)
                    {
                        state |= ListViewItemStates.Hot;
                    }

                    DrawListViewItemEventArgs e =
                        new DrawListViewItemEventArgs(graphics,
                        item, bounds, i, state);
                    if (DrawItem != null)
                    {
                        DrawItem(this, e);
                    }
                }
                i++;
            }

            // draw selection rectangle (when dragging)
            if (_dragging)
            {
                // The drag rectangle gets a Highlight outline and a fill in the same color at
                // alpha 128 of 255, so the tiles below stay visible.
                Rectangle selBounds = SelectionRect;

                graphics.DrawRectangle(new Pen(SystemColors.Highlight),
                    selBounds);
                int alpha = 128;
                Color selColor = Color.FromArgb(alpha,
                    SystemColors.Highlight.R,
                    SystemColors.Highlight.G,
                    SystemColors.Highlight.B);
                graphics.FillRectangle(new SolidBrush(selColor),
                    selBounds);
            }
        }

        /// <summary>
        /// Row and column come from the index and Cols. Spare width is shared evenly between
        /// columns with half a share before each tile: with 620 px, 4 columns and 150 px tiles the
        /// share is 5, so column 1 starts at Padding.Left + 155 + 2. Rows below the single selected
        /// item's row are pushed down by the assets view's row count to leave room for it.
        /// </summary>
        public Rectangle ItemBounds(int index)
        {
            int row = index / Cols;
            int col = index % Cols;
            int horizontalTotal = PredictedWidth - Padding.Horizontal;
            int spareShare = (horizontalTotal - Cols * ItemSize.Width) / Cols;
            int left = Padding.Left + col * (ItemSize.Width + spareShare) + spareShare / 2;

            if (SelectedItems.Count == 1 && HasAssets)
            {
                // Uses the selected item's position in Items, which is -1 when that item is not in
                // Items.
                int selectedIndex = Items.FindIndex(matchSelected);
                int selectedRow = selectedIndex / Cols;
                if (row > selectedRow)
                {
                   row += _listViewAssets.Rows;
                }
            }

            Rectangle bounds = new Rectangle(left, row * ItemSize.Height,
                ItemSize.Width, ItemSize.Height);
            return bounds;
        }

        /// <summary>
        /// The assets band starts on the row after the selected item and spans all columns and the
        /// assets view's rows; it is empty unless exactly one item is selected and the assets view
        /// exists.
        /// </summary>
        public Rectangle AssetBounds()
        {
            int horizontalTotal = PredictedWidth - Padding.Horizontal;
            int spareShare = (horizontalTotal - Cols * ItemSize.Width) / Cols;

            if (SelectedItems.Count == 1 && HasAssets)
            {
                int selectedIndex = SelectedItems[0].Index;
                int selectedRow = selectedIndex / Cols;
                Rectangle assetBounds = new Rectangle(Padding.Left, (selectedRow + 1) * ItemSize.Height,
                    ItemSize.Width * Cols, ItemSize.Height * _listViewAssets.Rows);

                return assetBounds;

            }
            return Rectangle.Empty;
        }

        public bool InUpdate
        {
            get { return _inUpdate; }
        }

        /// <summary>
        /// Repaints once only if an update was open; Invalidate itself does not check _inUpdate, so
        /// it runs before the flag is cleared.
        /// </summary>
        internal void EndUpdate()
        {
            if (_inUpdate)
            {
                Invalidate();
            }
            _inUpdate = false;
        }

        /// <summary>
        /// Calls do not nest: one EndUpdate ends any number of BeginUpdate calls.
        /// </summary>
        internal void BeginUpdate()
        {
            _inUpdate = true;
        }

        private Rectangle SelectionRect
        {
            get
            {
                // Normalizes the press and current points so dragging up or left still gives a
                // positive width and height.
                int x = Math.Min(pointDown.X, pointMove.X);
                int y = Math.Min(pointDown.Y, pointMove.Y);
                int width = Math.Abs(pointDown.X - pointMove.X);
                int height = Math.Abs(pointDown.Y - pointMove.Y);
                return new Rectangle(x, y, width, height);
            }
        }

        /// <summary>
        /// Linear scan that returns the first tile containing the point, or -1; it goes through
        /// ItemBounds, so a click inside the assets band hits no tile.
        /// </summary>
        private int HitTest(Point location)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (ItemBounds(i).Contains(location))
                {
                    return i;
                }
            }
            return -1;
        }

        private int HitTestFavIcon(Point location)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle img = ImageBounds(i);
                // The favorite hotspot is the 22x22 square at the thumbnail's top-left corner.
                img.Size = new Size(22, 22);
                if (img.Contains(location))
                {
                    return i;
                }
            }
            return -1;
        }

        private int HitTestAssetsIcon(Point location)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle img = ImageBounds(i);
                if (img.Contains(location))
                {
                    VideoListViewItem item = Items[i];
                    VideoEntry ve = item.Tag as VideoEntry;
                    // The scan stops at the first thumbnail under the point; if its entry has no
                    // valid saved videos the result is -1 even when another thumbnail would match.
                    if (ve.SavedVideosValidCount == 0)
                    {
                        return -1;
                    }

                    // The hotspot is the 22x22 square whose bottom-right pixel is the thumbnail's
                    // last pixel, because Right - 1 - 21 = Right - 22.
                    Point selectedPoint = new Point(img.Right - 1 - 21, img.Bottom - 1 - 21);
                    Rectangle iconSel = new Rectangle(selectedPoint, new Size(22, 22));

                    if (iconSel.Contains(location))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public void FillAssets(VideoEntry videoEntry)
        {
            FillAssets(videoEntry, false);
        }

        /// <summary>
        /// Rebuilds the assets view inside an update so it repaints only once. Only saved videos
        /// with a non-empty thumbName are listed, each labelled with the file name part of
        /// sourceVideoName. When asked to keep the selection, the asset matching the stashed
        /// selection's sourceVideoName is selected again. The stash is then dropped and the list is
        /// marked visible.
        /// </summary>
        public void FillAssets(VideoEntry videoEntry, bool preserveAssetSelection)
        {
            ListViewAssets.BeginUpdate();

            ListViewAssets.Items.Clear();
            ListViewAssets.SelectedItems.Clear();

            foreach (VideoEntry subVideoEntry in videoEntry.SavedVideos)
            {
                if (subVideoEntry.thumbName != "")
                {
                    string sourceVideoName = System.IO.Path.GetFileName(subVideoEntry.sourceVideoName);
                    VideoListViewItem item = new VideoListViewItem(sourceVideoName);
                    // The item is added before its Tag is set, so VideoListViewItems.Add sees a
                    // null Tag and keeps it whatever its IsImage value.
                    _listViewAssets.Items.Add(item);
                    item.ImageIndex = -1;
                    item.Tag = subVideoEntry;
                    if (_selectedAssetItems != null)
                    {
                        if (preserveAssetSelection &&
                            (_selectedAssetItems[0].Tag as VideoEntry).sourceVideoName
                                == subVideoEntry.sourceVideoName)
                        {
                            _listViewAssets.SelectedItems.Add(item);
                        }
                    }
                }
            }

            ListViewAssets.EndUpdate();

            if (_selectedAssetItems != null)
            {
                _selectedAssetItems.Clear();
                _selectedAssetItems = null;
            }
            _isAssetListVisible = true;
        }

        /// <summary>
        /// FindIndex predicate for the first selected item; callers only use it when SelectedItems
        /// holds exactly one item.
        /// </summary>
        private bool matchSelected(ListViewItem item)
        {
            return item == SelectedItems[0];
        }

        public void ShowAssets(bool setVisible)
        {
            // Places the assets view at x = 0 directly under the selected tile, as wide as this
            // control and tall enough for all its rows.
            if (SelectedItems.Count == 1 && _listViewAssets.Items.Count > 0)
            {
                int selectedIndex = Items.FindIndex(matchSelected);
                Rectangle selectedBounds = ItemBounds(selectedIndex);
                _listViewAssets.Location = new Point(
                    0, selectedBounds.Bottom);
                _listViewAssets.Size = new Size(Width, _listViewAssets.Rows * ItemSize.Height);
            }
            // Visibility only changes when asked and when it differs from whether the view has
            // items; only then are the repaint and AssetsChanged raised, so repeated calls with no
            // change do nothing more.
            if (setVisible && _listViewAssets.Visible != (_listViewAssets.Items.Count > 0))
            {
                _listViewAssets.Visible = _listViewAssets.Items.Count > 0;
                Invalidate();
                if (AssetsChanged != null)
                {
                    AssetsChanged(this, null);
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Only layouts of this control itself move a visible assets view; ShowAssets(false)
            // repositions it without raising AssetsChanged.
            if (levent.AffectedControl == this)
            {
                if (HasAssets)
                {
                    if (_listViewAssets.Visible)
                    {
                        int rows = _listViewAssets.Rows;
                        ShowAssets(false);
                    }
                }
            }
        }

        private VideoListViewItem _focusedItem = null;
        /// <summary>
        /// Moves the item Focused flag from the old item to the new one; null clears focus. Every
        /// assignment repaints, even one that sets the same item again.
        /// </summary>
        public VideoListViewItem Focused
        {
            get { return _focusedItem; }
            set
            {
                if (_focusedItem != null)
                {
                    _focusedItem.Focused = false;
                }
                _focusedItem = value;
                if (_focusedItem != null)
                {
                    _focusedItem.Focused = true;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// True between a left press that starts a normal selection and the next left release that
        /// finishes one.
        /// </summary>
        private bool _leftMouseDown = false;
        public bool IsLeftMouseDown
        {
            get { return _leftMouseDown; }
        }

        /// <summary>
        /// Selection saved at a left press, so OnMouseUp can clear the selection and either select
        /// the pressed tile or go back to this item.
        /// </summary>
        private VideoListViewItem _selectedBeforeMouseDown = null;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            _selectedBeforeMouseDown = null;
            // Clicks are ignored while the parent VideoBrowser is scrolling.
            if (GetParentVideoBrowser().ScrollDirection != VideoBrowser.ScrollingDirection.None)
            {
                return;
            }


            VideoListViewItem item = null;
            int index = HitTest(e.Location);
            if (index != -1 && index < Items.Count)
            {
                item = Items[index];
            }

            // Pressing always moves focus to the tile under the mouse, or clears it when the press
            // misses every tile.
            Focused = item;

            if (e.Button == MouseButtons.Left)
            {
                int favIconIndex = HitTestFavIcon(e.Location);
                if (favIconIndex != -1)
                {
                    // A press on the favorite hotspot stops here; the star is toggled on release.
                    return;
                }

                // True when the pressed tile has the same sourceVideoName as the first selected
                // tile, so the press stays on the same entry.
                bool refocus =  item != null &&
                    SelectedItems.Count > 0 &&
                    (SelectedItems[0].Tag as VideoEntry).sourceVideoName
                     ==
                    (item.Tag as VideoEntry).sourceVideoName;

                if (refocus)
                {
                    // The indexer is not hidden by VideoListViewItems, so this swaps the item
                    // without raising any selection event or changing Selected flags.
                    SelectedItems[0] = item;
                    bool reinstatedSelection = HitTestAssetsIcon(e.Location) != -1;
                    // Pressing the entry outside its assets icon while it has assets and an asset
                    // is selected clears the asset selection, which brings the entry itself back
                    // as the current choice.
                    if (!reinstatedSelection
                        && (item.Tag as VideoEntry).SavedVideosValidCount > 0
                        && _listViewAssets.SelectedItems.Count > 0)
                    {
                        _listViewAssets.SelectedItems.Clear();
                    }
                    return;
                }

                _leftMouseDown = true;
                pointDown = e.Location;

                if (_multiSelect)
                {
                    // Without Shift or Ctrl a rubber-band press starts a new selection,
                    // remembering the old first item for OnMouseUp; with modifiers it adds to the
                    // existing selection.
                    if (!_keyShift && !_keyControl)
                    {
                        _selectedBeforeMouseDown = SelectedItems.Count == 0 ? null : SelectedItems[0];
                        SelectedItems.Clear();
                    }
                    _dragging = true;
                }
                else
                {
                    // In single-select mode the selection is only remembered here, for non-image
                    // tiles; OnMouseUp does the clearing and reselecting.
                    if (item != null && !(item.Tag as VideoEntry).IsImage)
                    {
                        _selectedBeforeMouseDown = SelectedItems.Count == 0 ? null : SelectedItems[0];
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (GetParentVideoBrowser().ScrollDirection != VideoBrowser.ScrollingDirection.None)
            {
                return;
            }

            VideoListViewItem item = null;
            int index = HitTest(e.Location);
            if (index != -1 && index < Items.Count)
            {
                item = Items[index];
            }

            if (e.Button == MouseButtons.Left)
            {
                // When a selection was remembered at the press, it is cleared first; one of the
                // steps below then selects the released tile or the remembered item.
                if (_selectedBeforeMouseDown != null)
                {
                    SelectedItems.Clear();
                }

                int favIconIndex = HitTestFavIcon(e.Location);
                bool gotFavIcon = favIconIndex != -1;
                // focusedItem means the mouse was released on the tile that was pressed;
                // reselectItem means it was released elsewhere and the remembered item is not
                // selected.
                bool focusedItem = item != null && item == Focused;
                bool reselectItem = !focusedItem && _selectedBeforeMouseDown != null &&
                    !SelectedItems.Contains(_selectedBeforeMouseDown);


                if (gotFavIcon)
                {
                    VideoEntry ve = Items[favIconIndex].Tag as VideoEntry;
                    // The third argument is true when Favorite is not yet set, so each click flips
                    // the flag.
                    ve.SetFlags(VideoEntry.Flags.None, VideoEntry.FlagsEx.Favorite, 0 == (ve.flagsEx & VideoEntry.FlagsEx.Favorite));
                    Invalidate();
                }
                else
                {
                    // Releasing on the tile that is first in the selection either toggles its
                    // asset list, when on the assets icon, or moves the item to the end of the
                    // selection. RemoveAt raises no event, while Add refreshes the assets view and
                    // raises ItemSelectionChanged. These returns leave _dragging and
                    // _leftMouseDown as set at the press.
                    bool promote = SelectedItems.Count > 0 && SelectedItems[0] == item;
                    if (promote)
                    {
                        bool assetsIcon = HitTestAssetsIcon(e.Location) != -1;

                        if (assetsIcon && ToggleAssetListVisible())
                        {
                            return;
                        }
                        SelectedItems.RemoveAt(0);
                        SelectedItems.Add(item);
                        return;
                    }
                }

                // For example, pressing tile A and releasing on tile B leaves A focused and B
                // under the mouse, so the earlier selection is restored instead of selecting
                // either tile.
                if (reselectItem)
                {
                    SelectedItems.Add(_selectedBeforeMouseDown);
                }
                else if (!gotFavIcon)
                {
                    if (focusedItem)
                    {
                        SelectedItems.Add(item);
                    }
                }
                _selectedBeforeMouseDown = null;
                _dragging = false;
                _leftMouseDown = false;
            }
        }

        /// <summary>
        /// Cleared when the user hides the asset list and set again by FillAssets.
        /// </summary>
        private bool _isAssetListVisible = true;
        public bool IsAssetListVisible
        {
            get { return _isAssetListVisible; }
            set { _isAssetListVisible = value; }
        }

        /// <summary>
        /// Hides a filled asset list, stashing its selection first, or refills an empty one from
        /// the first selected entry with that stash reselected. Returns true only when the assets
        /// view exists, so callers know the click was used.
        /// </summary>
        private bool ToggleAssetListVisible()
        {
            bool handled = false;
            if (HasAssets)
            {
                if (_listViewAssets.Items.Count == 0)
                {
                    FillAssets(SelectedItems[0].Tag as VideoEntry, true);
                }
                else
                {
                    if (_listViewAssets.SelectedItems.Count > 0)
                    {
                        _selectedAssetItems = new VideoListViewItems();
                        _selectedAssetItems.AddRange(_listViewAssets.SelectedItems);
                    }
                    _listViewAssets.Items.Clear();
                    _isAssetListVisible = false;
                }
                ShowAssets(true);
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// The getter returns the live asset selection while the list is filled, otherwise the
        /// stashed one, or null. The setter selects the asset whose sourceVideoName matches the
        /// given item's, doing nothing when there is none or it is already selected; while the list
        /// is empty it stashes the given item for the next FillAssets that keeps the selection.
        /// </summary>
        public VideoListViewItem SelectedAsset
        {
            get
            {
                VideoListViewItem selectedAssetItem = null;
                if (HasAssets)
                { 
                    if (_listViewAssets.Items.Count > 0 && _listViewAssets.SelectedItems.Count > 0)
                    {
                        selectedAssetItem = _listViewAssets.SelectedItems[0];
                    }
                    else if (_selectedAssetItems != null && _selectedAssetItems.Count > 0)
                    {
                        selectedAssetItem = _selectedAssetItems[0];
                    }
                }
                return selectedAssetItem;
            }
            set
            {
                if (value != null && value.Tag != null && HasAssets)
                {
                    VideoEntry sourceVideoEntry = value.Tag as VideoEntry;
                    if (_listViewAssets.Items.Count > 0)
                    {
                        VideoListViewItem itemToSelect = null;
                        foreach (VideoListViewItem item in _listViewAssets.Items)
                        {
                            if ((item.Tag as VideoEntry).sourceVideoName
                                == (value.Tag as VideoEntry).sourceVideoName)
                            {
                                itemToSelect = item;
                                break;
                            }
                        }
                        if (itemToSelect == null)
                        {
                            return;
                        }
                        if (_listViewAssets.SelectedItems.Count > 0
                            && _listViewAssets.SelectedItems[0] == itemToSelect)
                        {
                            return;
                        }
                        _listViewAssets.SelectedItems.Clear();
                        _listViewAssets.SelectedItems.Add(itemToSelect);
                    }
                    else
                    {
                        if (_selectedAssetItems == null)
                        {
                            _selectedAssetItems = new VideoListViewItems();
                        }
                        _selectedAssetItems.Clear();
                        _selectedAssetItems.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Adds this control's offset and the offset of each parent up to and including the first
        /// VideoFolderBrowser to controlBounds; returns null when there is no such parent, and the
        /// rectangle is still changed in that case.
        /// </summary>
        private VideoFolderBrowser GetParentVFB(ref Rectangle controlBounds)
        {
            System.Windows.Forms.Control parent = Parent;

            controlBounds.X += this.Left;
            controlBounds.Y += this.Top;

            while (parent != null)
            {
                controlBounds.X += parent.Left;
                controlBounds.Y += parent.Top;

                if (parent is VideoFolderBrowser)
                {
                    return parent as VideoFolderBrowser;
                }
                parent = parent.Parent;
            }

            return null;
        }

        private VideoFolderBrowser GetParentVFB()
        {
            System.Windows.Forms.Control parent = Parent;

            while (parent != null)
            {
                if (parent is VideoFolderBrowser)
                {
                    return parent as VideoFolderBrowser;
                }
                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// The mouse handlers use the result without a null check, so this control expects to sit
        /// inside a VideoBrowser.
        /// </summary>
        private VideoBrowser GetParentVideoBrowser()
        {
            System.Windows.Forms.Control parent = Parent;

            while (parent != null)
            {
                if (parent is VideoBrowser)
                {
                    return parent as VideoBrowser;
                }
                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Index of the tile under the mouse, or -1; PaintItems draws it as Hot and the tooltip
        /// timer reads it.
        /// </summary>
        private int _currentMouseOverIndex = -1;
        /// <summary>
        /// Mouse position relative to the top-left of the hovered thumbnail, updated only while the
        /// pointer is over the image and not over a hotspot.
        /// </summary>
        private Point _currentPositionInItem = Point.Empty;

        public Point CurrentPositionInItem
        {
            get
            {
                return _currentPositionInItem;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (GetParentVideoBrowser().ScrollDirection != VideoBrowser.ScrollingDirection.None)
            {
                return;
            }

            pointMove = e.Location;

            // While rubber-banding, tiles that touch the rectangle are added and all others are
            // removed. Remove is called for unselected tiles too, and the wrapper raises
            // ItemRemoved for them, which clears their flag and may raise ItemSelectionChanged.
            if (_dragging)
            {
                Rectangle selRect = SelectionRect;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (selRect.IntersectsWith(ItemBounds(i)))
                    {
                        if (!SelectedItems.Contains(Items[i]))
                        {
                            SelectedItems.Add(Items[i]);
                        }
                    }
                    else 
                    {
                        SelectedItems.Remove(Items[i]);
                    }
                }
            }
            else
            {
                bool repaint = false;
                int itemIndex = HitTest(e.Location);
                // On entering another tile the tooltip fades, the delay timer restarts when a tile
                // is under the mouse, and the old hot tile is repainted without its hover state.
                if (itemIndex != _currentMouseOverIndex)
                {
                    tooltipTr.FadeOut(true);

                    if (itemIndex >= 0 && itemIndex < Items.Count)
                    {
                        tooltipTimer.Stop();
                        tooltipTimer.Start();
                    }

                    Rectangle bounds = Rectangle.Empty;
                    if (_currentMouseOverIndex != -1)
                    {
                        bounds = ItemBounds(_currentMouseOverIndex);
                    }
                    _currentMouseOverIndex = itemIndex;
                    if (!bounds.IsEmpty)
                    {
                        Invalidate(bounds);
                    }
                    repaint = true;
                }

                int favIconIndex = HitTestFavIcon(e.Location);
                int assetsIconIndex = HitTestAssetsIcon(e.Location);
                // Over either hotspot the control tooltip shows the matching localized hint and
                // the cursor becomes a hand; the text is only set when it changed, so the hint is
                // not restarted on every move.
                if (favIconIndex != -1 || assetsIconIndex != -1)
                {
                    if (favIconIndex != -1)
                    {
                        string tttext = Localization.useString("strLocAddRemoveStar");
                        if (!tttext.Equals(toolTip1.GetToolTip(this)))
                        {
                            toolTip1.SetToolTip(this, tttext);
                        }
                    }
                    else
                    {
                        string tttext = Localization.useString("strLocShowHideAssets");
                        if (!tttext.Equals(toolTip1.GetToolTip(this)))
                        {
                            toolTip1.SetToolTip(this, tttext);
                        }
                    }
                    Cursor = Cursors.Hand;
                }
                else
                {
                    toolTip1.SetToolTip(this, "");
                    Cursor = Cursors.Default;
                    if (itemIndex != -1)
                    {
                        Rectangle imageBounds = ImageBounds(itemIndex);
                        if (imageBounds.Contains(e.Location))
                        {
                            _currentPositionInItem
                                = new Point(e.Location.X - imageBounds.X,
                                    e.Location.Y - imageBounds.Y);
                            repaint = true;
                        }
                    }
                }

                // Repaints the current hot tile when the hover index changed or the position
                // inside the thumbnail moved.
                if (repaint)
                {
                    Invalidate(ItemBounds(_currentMouseOverIndex));
                }
            }
        }

        /// <summary>
        /// Centers the thumbnail inside the tile; a 150x120 tile with a 135x90 thumbnail gives an
        /// image offset of (7, 15).
        /// </summary>
        public Rectangle ImageBounds(int index)
        {
            Rectangle bounds = ItemBounds(index);
            Size thumb = ThumbSize;
            bounds.X = bounds.X + (ItemSize.Width - thumb.Width) / 2;
            bounds.Y = bounds.Y + (ItemSize.Height - thumb.Height) / 2;
            bounds.Width = thumb.Width;
            bounds.Height = thumb.Height;
            return bounds;
        }

        /// <summary>
        /// Reads the live keyboard modifier state when called, not the state stored with the
        /// current mouse or key event.
        /// </summary>
        private bool _keyControl
        {
            get { return (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control; }
        }

        private bool _keyShift
        {
            get { return (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
        }

        /// <summary>
        /// Arrow keys move focus from the focused tile: Left/Right by one, Up/Down by Cols, and any
        /// key starts at index 0 when nothing is focused. A move that would leave the grid keeps
        /// the index, so nothing changes. For example, with 4 columns Down from 5 goes to 9 only if
        /// there are more than 9 items. Keys are always passed on to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int selectedIndex = Focused == null ? -1 : Focused.Index;
            int index = selectedIndex;
            Keys ourKeyCode = keyData & Keys.KeyCode;
            switch (ourKeyCode)
            {
                case Keys.Left:
                    if (selectedIndex == -1)
                    {
                        index = 0;
                    }
                    else if (selectedIndex > 0)
                    {
                        index = selectedIndex - 1;
                    }
                    break;

                case Keys.Right:
                    if (selectedIndex == -1)
                    {
                        index = 0;
                    }
                    else if (selectedIndex < Items.Count - 1)
                    {
                        index = selectedIndex + 1;
                    }
                    break;

                case Keys.Up:
                    if (selectedIndex == -1)
                    {
                        index = 0;
                    }
                    else if (selectedIndex - Cols >= 0)
                    {
                        index = selectedIndex - Cols;
                    }
                    break;

                case Keys.Down:
                    if (selectedIndex == -1)
                    {
                        index = 0;
                    }
                    else if (selectedIndex + Cols < Items.Count)
                    {
                        index = selectedIndex + Cols;
                    }
                    break;

            }

            if (index != selectedIndex && index < Items.Count)
            {
                if (_multiSelect)
                {
                    // In multi-select mode a plain arrow clears the selection and only moves
                    // focus, Ctrl adds the target, and Shift adds every index from the old one to
                    // the new one inclusive; a start of -1 is skipped by the range check.
                    if (!_keyShift && !_keyControl)
                    {
                        SelectedItems.Clear();
                    }
                    if (_keyControl)
                    {
                        SelectedItems.Add(Items[index]);
                    }
                    else if (_keyShift)
                    {
                        for (int ixx = Math.Min(selectedIndex, index); ixx <= Math.Max(selectedIndex, index); ixx++)
                        {
                            if (ixx >= 0 && ixx < Items.Count)
                            {
                                 SelectedItems.Add(Items[ixx]);
                            }
                        }
                    }
                }
                else
                {
                    // In single-select mode the target tile becomes the whole selection.
                    SelectedItems.Clear();
                    SelectedItems.Add(Items[index]);
                }
                Focused = Items[index];
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The hover timer was created outside the components container, so it is stopped
                // and disposed here.
                tooltipTimer.Stop();
                tooltipTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer setup; its only part is the WinForms tooltip used for the hotspot hints, owned
        /// by the components container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // VideoListView
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
}
