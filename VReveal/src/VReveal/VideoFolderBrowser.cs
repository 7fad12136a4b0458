/*
 * Shows one event folder as a skinned panel: a header on top and an owner-drawn VideoListView of
 * thumbnails below it. The panel keeps a virtual Top: when that position falls outside the parent,
 * the real control is parked at the parent's bottom edge and the list view's buffer is cleared.
 * RefreshBrowser rebuilds the items from the folder's entries that match SearchString and
 * SearchFlags, and it keeps the selection across the rebuild. listView_DrawItem paints each thumb
 * in layers: a hover scrub through a stripe image or the stored thumbnail, a flash fade driven by
 * timerFlashThumb, a shared shade overlay, and then badges, duration and file name. Selection,
 * right-click, double-click and asset changes in the list are passed on to owners as this
 * control's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DraneNia.Skin;
using System.Drawing;
using System.IO;
using VReveal;
using VReveal.Browse;
using VReveal.Controls;
using VReveal.Properties;
using Control=DraneNia.Skin.Control;

namespace VReveal
{
    /// <summary>
    /// Layout sizes come from the parent's client width, and painting is handed to
    /// VideoFolderBrowserParent.PaintChild.
    /// </summary>
    public class VideoFolderBrowser : DraneNia.Skin.UserControl
    {
        /// <summary>
        /// Writing this field directly changes state without showing or hiding the list and without
        /// raising ExpandedChanged; the Expanded and FastExpanded setters do both of those.
        /// </summary>
        public bool _expanded = true;

        /// <summary>
        /// Cached copy of the item size, so the ItemSize setter only pushes a real change to
        /// listView.
        /// </summary>
        private Size _itemSize = new Size(0, 0);

        /// <summary>
        /// The search filter is passed to every EventFolder count and list query. A change shows up
        /// only on the next RefreshBrowser call or EventFolder assignment.
        /// </summary>
        public VideoEntry.FlagsEx SearchFlags;
        public string SearchString = "";

        private EventFolder _eventFolder;

        /// <summary>
        /// Tick interval in milliseconds for the flash fade; doFlash may delay the first tick
        /// longer.
        /// </summary>
        private const int _flashingTimerInterval = 10;
        /// <summary>
        /// Item picked by FlashAsset for flashing. Null means the flash targets the focused item or
        /// the selected asset. The timer resets it to null when the countdown ends.
        /// </summary>
        private VideoListViewItem _flashingAssetItem;
        private Font savedIconFont = new Font("Arial", 8, FontStyle.Regular);
        /// <summary>
        /// One-entry cache for the hover stripe, keyed by path; the bitmap is replaced when a
        /// different item is hovered and disposed in Dispose.
        /// </summary>
        private string _loadedThumbStripeFile = "";
        private Bitmap _loadedThumbStripeBitmap = null;

        /// <summary>
        /// Logical top position the owner assigns through Top; the real base.Top may differ while
        /// the panel is hidden.
        /// </summary>
        private int _virtualTopPosition = 0;
        /// <summary>
        /// True only while the virtual position overlaps the parent and the folder has matching
        /// content; layout work is skipped while it is false.
        /// </summary>
        private bool _virtualVisible = false;
        private bool _selected = false;
        private bool _displayFileName = false;
        private Bitmap _bmpSelected;
        private Bitmap _bmpOver;

        /// <summary>
        /// Shared by all instances and drawn only when AllocRenderBitmap reports a fresh
        /// allocation, so every item of the current size reuses the same overlay.
        /// </summary>
        private static Bitmap _bmpShadeOverlay;

        /// <summary>
        /// Drop-shadow bitmaps are loaded lazily by DrawShade and shared across instances.
        /// </summary>
        private static Bitmap _stockVertBitmap;

        private static Bitmap _stockHorzBitmap;

        private static Bitmap _stockCornerBitmap;
        private TransparentTooltip tooltipTr;
        private IContainer components;
        public VideoListView listView;
        private ToolTip toolTip1;
        public VideoFolderBrowserHeader videoFolderHeader;
        private Timer timerFlashThumb;
        public bool VirtualVisible
        {
            get { return _virtualVisible; }
        }

        /// <summary>
        /// Example with PredictedHeight 200 and Parent.Height 600: val -200 or 600 hides the panel,
        /// and val -199 shows it. A folder that is not Valid is hidden at any position. Parent must
        /// be set.
        /// </summary>
        private void SetVirtualTopPosition(int val)
        {
            _virtualTopPosition = val;
            // Show only if becomes visible
            if (val <= -PredictedHeight || val >= Parent.Height || !Valid)
            {
                // While hidden, the panel is parked at the parent's bottom edge and the list
                // view's buffered rendering is dropped.
                _virtualVisible = false;
                listView.ClearBuffer();
                if (base.Top != Parent.Height)
                {
                    base.Top = Parent.Height;
                }
                return;
            }
            // base.Top is used because this class hides Control.Top with its own property;
            // assigning Top here would call back into this method.
            if (base.Top != val)
            {
                base.Top = val;
            }
            if (!_virtualVisible)
            {
                // The flag must be set before UpdateSize, because UpdateSize returns early while
                // _virtualVisible is false.
                _virtualVisible = true;
                UpdateSize();
            }
            if (!Visible)
            {
                Visible = true;
            }
        }

        public event VideoSelectedEventHandler VideoSelected;

        /// <summary>
        /// Raised with no subscribers is a no-op; the same null-check pattern is used by the other
        /// trigger methods.
        /// </summary>
        private void triggerVideoSelected(VideoSelectedEventArgs vse)
        {
            if (VideoSelected != null)
                VideoSelected(this, vse);
        }

        public event VideoSelectedEventHandler VideoFocused;

        public event VideoFolderEventHandler AutoEnhanceClicked;

        private void triggerEnhanceClicked(VideoFolderEventArgs vfe)
        {
            if (AutoEnhanceClicked != null)
                AutoEnhanceClicked(this, vfe);
        }

        public event VideoFolderEventHandler SaveClicked;

        private void triggerSaveClicked(VideoFolderEventArgs vfe)
        {
            if (SaveClicked != null)
                SaveClicked(this, vfe);
        }

        public event EventHandler VideoDoubleClicked;

        public event EventHandler ExpandedChanged;

        public event EventHandler VideoRenamed;

        public event EventHandler ThumbsAreMissing;

        /// <summary>
        /// Centres a rectangle of the given size inside bounds. When file names are shown, it is
        /// centred on the thumb height plus 4 px instead. Example: bounds at y=0, height 120, size
        /// height 60, ThumbSize height 90: y = 19 with names and 30 without.
        /// </summary>
        private Rectangle GetCellRectangle(Rectangle bounds, Size size)
        {
            if (_displayFileName)
            {
                return new Rectangle(bounds.Left + (bounds.Width - size.Width) / 2,
                                     bounds.Top + (listView.ThumbSize.Height - size.Height) / 2 + 4,
                                     size.Width, size.Height);
            }
            return new Rectangle(bounds.Left + (bounds.Width - size.Width) / 2,
                                 bounds.Top + (bounds.Height - size.Height) / 2,
                                 size.Width, size.Height);
        }

        public bool Selected
        {
            get { return _selected; }
            // Deselecting the panel also clears the list selection; listView_DrawItem draws
            // selection borders only while this is true.
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    if (!_selected)
                        listView.SelectedItems.Clear();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Painting stops early if neither a stripe frame nor a thumbnail can be drawn, so items
        /// with no image get no overlay, badges or label.
        /// </summary>
        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Color penSelToColor;
            VideoListViewItem item = e.Item as VideoListViewItem;
            VideoListView lv = sender as VideoListView;
            VideoEntry entry = item.Tag as VideoEntry;
            Graphics gr = e.Graphics;
            Rectangle rectImage = lv.ImageBounds(e.ItemIndex);
            // Draw image depending on mouse movement
            bool bDone = false;
            // While the mouse hovers an item, a frame of its stripe image is drawn, chosen by the
            // pointer's horizontal position.
            if ((e.State & ListViewItemStates.Hot) != 0)
            {
                Bitmap timelinebmp = null;

                // The stripe path comes from the thumbnail name, e.g. thumbName "abc.jpg" gives
                // ThumbPath\abc.stripe.jpg.
                string stripBitmapFile = VideoDatabase.ThumbPath + "\\" + Path.GetFileNameWithoutExtension(entry.thumbName) + ".stripe.jpg";
                // The stripe is reloaded only when the hovered item changes; the previous bitmap
                // is disposed first.
                if (stripBitmapFile != _loadedThumbStripeFile)
                {
                    _loadedThumbStripeFile = stripBitmapFile;
                    if (_loadedThumbStripeBitmap != null)
                    {
                        _loadedThumbStripeBitmap.Dispose();
                        _loadedThumbStripeBitmap = null;
                    }
                    if (File.Exists(stripBitmapFile))
                        _loadedThumbStripeBitmap = (Bitmap)Image.FromFile(stripBitmapFile.Replace('\\', Path.DirectorySeparatorChar));
                    else
                        _loadedThumbStripeBitmap = null;
                }
                
                timelinebmp = _loadedThumbStripeBitmap;
                
                if (timelinebmp != null)
                {
                    // Stripe frames are taken as 3:2 at the stripe's height. Example: a 1200x80
                    // stripe gives 120x80 frames and maxImageNo 10. With the pointer at x=45 over
                    // a 150 px thumb, imageNo = 10*45/150 = 3, so the source starts at x=360.
                    Size baseSize = new Size(timelinebmp.Height *3/2, timelinebmp.Height);
                    int maxImageNo = timelinebmp.Width / baseSize.Width;

                    // If the pointer lies outside the thumb width, bDone stays false and the still
                    // thumbnail is drawn instead.
                    if (lv.CurrentPositionInItem.X >= 0 && lv.CurrentPositionInItem.X < listView.ThumbSize.Width)
                    {
                        int imageNo = maxImageNo * lv.CurrentPositionInItem.X / listView.ThumbSize.Width ;
                        gr.DrawImage(timelinebmp, rectImage, new Rectangle(imageNo* baseSize.Width, 0, baseSize.Width, baseSize.Height), GraphicsUnit.Pixel);
                        bDone = true;
                    }
                    
                }
            }
            if (!bDone)
            {
                // Memory cache first; the file fallback covers thumbs not yet loaded or evicted,
                // as the note below says.
                Bitmap thumb = ThumbDatabase.GetThumb(entry.sourceVideoName);
                if (thumb == null && entry.thumbName != "")
                {
                    //thumb could be still waiting to be loaded  or it was removed explicitly from memory
                    thumb = ThumbDatabase.GetThumbFromFile(VideoDatabase.ThumbPath + "\\" + entry.thumbName);
                }
                if (thumb != null)
                {
                    gr.DrawImage(thumb, rectImage, new Rectangle(0, 0, thumb.Width, thumb.Height), GraphicsUnit.Pixel);
                    bDone = true;
                }
            }
            if (!bDone)
            {
                return;
            }
            // The flash is drawn before the shade overlay, so the shading and badges stay on top
            // of the white fade.
            DrawFlash(item, gr, rectImage);

            PreRenderShadeBitmaps(rectImage);
            gr.DrawImage(_bmpShadeOverlay, rectImage, new Rectangle(0, 0, rectImage.Width, rectImage.Height), GraphicsUnit.Pixel);

            // Selection frame: a 3 px coloured border with a 1 px black inner line. The darker
            // colour marks a main-list item while an asset is selected.
            if (Selected)
            {
                if (item.Selected)
                {
                    penSelToColor = Color.FromArgb(0, 204, 255);
                    //Assume assets
                    if (lv == listView && listView.SelectedAsset != null)
                    {
                        penSelToColor = Color.FromArgb(0, 127, 159);
                    }

                    Pen penSelTo = new Pen(penSelToColor);
                    penSelTo.Width = 3;
                    gr.DrawRectangle(penSelTo, rectImage);
                    gr.DrawRectangle(Pens.Black, new Rectangle(rectImage.Left+1, rectImage.Top+1, rectImage.Width-2, rectImage.Height-2));
                }
            }

            Bitmap favIcon = null;
            // Favourites always show the filled icon; other items show the hollow icon only while
            // hovered.
            if ((entry.flagsEx & VideoEntry.FlagsEx.Favorite) != 0)
            {
                favIcon = Resources.favorite_icon_up;
            }
            else if ((e.State & ListViewItemStates.Hot)!=0)
            {
                favIcon = Resources.nonfavorite_icon_up;
            }
            if (favIcon != null)
            {
                Point favPoint = new Point(rectImage.Left + 2, rectImage.Top + 2);
                gr.DrawImage(favIcon, new Rectangle(favPoint, favIcon.Size),
                                          new Rectangle(new Point(0, 0), favIcon.Size), GraphicsUnit.Pixel);
            }

            // Get Count of Enhanced videos
            int numOfEnhancedVideos = SavedVideosCount(entry);
            // The enhanced badge sits bottom-right, with the saved-video count centred on it.
            if (numOfEnhancedVideos > 0)
            {
                Bitmap enhancedIcon = Resources.gallery_enhanced_up;
                Point enhancedPoint = new Point(rectImage.Right - enhancedIcon.Width - 2, rectImage.Bottom - enhancedIcon.Height -2);
                gr.DrawImage(enhancedIcon, new Rectangle(enhancedPoint, enhancedIcon.Size),
                                          new Rectangle(new Point(0, 0), enhancedIcon.Size), GraphicsUnit.Pixel);

                StringFormat sf= new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                Point textPoint = new Point(enhancedPoint.X + enhancedIcon.Width/2, enhancedPoint.Y + enhancedIcon.Height /2);

                //save # of enhanced items into the bitmap
                Color savedItemsColor = Color.White;
                // The count turns navy only for the first selected entry when the asset list is
                // empty.
                if (SelectedItems.Count > 0 && SelectedItems[0].Tag as VideoEntry == entry)
                {
                    if (listView.ListViewAssets.Items.Count == 0)
                    {
                        savedItemsColor = Color.Navy;
                    }
                }

                gr.DrawString(numOfEnhancedVideos.ToString(), savedIconFont,
                              new SolidBrush(savedItemsColor), textPoint.X, textPoint.Y, sf);
            }


            // modified sign
            if ((entry.flags & VideoEntry.Flags.Modified) != 0)
            {
                Bitmap modifIcon = Resources.modified_icon_up;
                // Modified marker, top-right corner.
                Point modifPoint = new Point(rectImage.Right - modifIcon.Width - 2, rectImage.Top + 2);
                gr.DrawImage(modifIcon, new Rectangle(modifPoint, modifIcon.Size),
                                          new Rectangle(new Point(0, 0), modifIcon.Size), GraphicsUnit.Pixel);
            }
            // saved sign
            if ((entry.flags & VideoEntry.Flags.Saved) != 0)
            {

                // This badge uses the same bottom-right spot as the enhanced badge and is drawn
                // later, so it covers that badge. Only the exact lower-case extension ".jpg"
                // counts as a photo here.
                Bitmap saveIcon = null; 
                if (Path.GetExtension(entry.sourceVideoName) == ".jpg")
                {
                    if ((entry.flagsEx & VideoEntry.FlagsEx.Panorama) != 0)
                    {
                        saveIcon = Resources.panorama_icon;
                    }
                    else
                    {
                        saveIcon = Resources.photo_icon_up;
                    }
                }
                else
                {
                    saveIcon = Resources.savetodisk_icon;
                }
                Point savePoint = new Point(rectImage.Right - saveIcon.Width - 2, rectImage.Bottom - saveIcon.Height - 2);
                gr.DrawImage(saveIcon, new Rectangle(savePoint, saveIcon.Size),
                                          new Rectangle(new Point(0, 0), saveIcon.Size), GraphicsUnit.Pixel);
            }

            // Duration text goes bottom-left and only for non-image entries.
            if (!entry.IsImage)
            {

                Point durationPoint = new Point(rectImage.Left, rectImage.Bottom - 14);
                gr.DrawString(DurationToString(entry.duration), savedIconFont,
                              new SolidBrush(Color.White), durationPoint.X, durationPoint.Y);
            }

            // filename
            if (_displayFileName)
            {
				Font f = item.Font;
                // The label is trimmed with an ellipsis to the item width, centred, and placed 8
                // px below the thumb area.
                string text = SkinTools.TrimStringEllipsis(item.Text, gr, f, e.Bounds.Width);
				int x = e.Bounds.X + (e.Bounds.Width - (int)gr.MeasureString(text, f).Width) / 2;
				int y = e.Bounds.Y + listView.ThumbSize.Height+8;
				gr.DrawString(text, f, new SolidBrush(ForeColor), x, y);
			}
		}

        /// <summary>
        /// The value is truncated to whole seconds. Example: 3725.9 gives 3725, so seconds 5,
        /// minutes 62%60=2, hours 1, giving "1:02:05". 125 gives "2:05"; hours appear only when
        /// non-zero.
        /// </summary>
        private string DurationToString(double timestamp)
        {

            int seconds = (int)timestamp % 60;
            int minutes = (int)timestamp / 60 % 60;
            int hours =  (int)timestamp / 3600;
            if (hours > 0)
            {
                return hours + ":" + String.Format("{0:00}", minutes) + ":" + String.Format("{0:00}", seconds);
            }
            else
            {
                return minutes + ":" + String.Format("{0:00}", seconds);
            }
        }

        /// <summary>
        /// The overlay has gallery_overlay on the top half, gallery_overlay_bottom on the bottom
        /// half, both inset 1 px, and a grey 1 px border. Example for 150x100: top (1,1,148,49),
        /// bottom (1,50,148,49), border (0,0,149,99).
        /// </summary>
        private void PreRenderShadeBitmaps(Rectangle rectImage)
        {
            bool bNewAlloc = DraneNia.Skin.Renderer.AllocRenderBitmap(ref _bmpShadeOverlay, rectImage.Size);

            Graphics gr = null;
            if (bNewAlloc)
            {
                gr = Graphics.FromImage(_bmpShadeOverlay);
            }

            if (bNewAlloc)
            {
                Rectangle rectImageInside;
                Bitmap bmpT = Resources.gallery_overlay;
                rectImageInside = new Rectangle(1, 1, rectImage.Width - 2, rectImage.Height / 2 - 1);
                gr.DrawImage(bmpT, rectImageInside, new Rectangle(0, 0, bmpT.Width, bmpT.Height), GraphicsUnit.Pixel);

                bmpT = Resources.gallery_overlay_bottom;
                rectImageInside = new Rectangle(1, rectImage.Height / 2, rectImage.Width - 2, rectImage.Height / 2 - 1);
                gr.DrawImage(bmpT, rectImageInside, new Rectangle(0, 0, bmpT.Width, bmpT.Height), GraphicsUnit.Pixel);

                Pen borderPen = new Pen(Color.FromArgb(255, 153, 153, 153));
                gr.DrawRectangle(borderPen, new Rectangle(0, 0, rectImage.Width-1, rectImage.Height-1));
            }

        }

        /// <summary>
        /// Uses the entry's own count of valid saved videos; this count drives the enhanced badge.
        /// </summary>
        private int SavedVideosCount(VideoEntry videoEntry)
        {
            return videoEntry.SavedVideosValidCount;
        }


        /// <summary>
        /// Draws a drop shadow just outside rctDst: a strip to the right, a strip below, and a
        /// corner piece at the bottom-right.
        /// </summary>
        private void DrawShade(Graphics gr, Rectangle rctDst)
        {
            if (_stockHorzBitmap == null)
                _stockHorzBitmap = Resources.shade_down;
            if (_stockVertBitmap == null)
                _stockVertBitmap = Resources.shade_right;
            if (_stockCornerBitmap == null)
                _stockCornerBitmap = Resources.shade_corner;

            gr.DrawImage(_stockVertBitmap, new Rectangle(rctDst.Right, rctDst.Top,
                                                         _stockVertBitmap.Width, rctDst.Height));
            gr.DrawImage(_stockHorzBitmap, new Rectangle(rctDst.Left, rctDst.Bottom,
                                                         rctDst.Width, _stockHorzBitmap.Height));
            gr.DrawImage(_stockCornerBitmap, new Rectangle(rctDst.Right, rctDst.Bottom,
                                                         _stockCornerBitmap.Width, _stockCornerBitmap.Height));
        }

        /// <summary>
        /// Scales to fit ThumbSize while keeping the aspect ratio, rounding to the nearest pixel.
        /// Example: 320x180 into 160x120 gives scale max(2, 1.5)=2, so 160x90. Smaller sizes are
        /// scaled up: 80x60 gives 160x120.
        /// </summary>
        private Size ScaleThumbSize(Size thumbSize)
        {
            float fScale = Math.Max((float)thumbSize.Width / listView.ThumbSize.Width, (float)thumbSize.Height / listView.ThumbSize.Height);
            return new Size((int)(thumbSize.Width / fScale + 0.5), (int)(thumbSize.Height / fScale + 0.5));
        }

        /// <summary>
        /// Only selections raise VideoSelected; deselections just refresh the header. A sender
        /// other than listView is reported as an asset selection.
        /// </summary>
        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            UpdateHeader();
            if (e.IsSelected)
            {
                VideoListViewItem item = e.Item as VideoListViewItem;
                item.Focused = true;
                VideoListView lv = sender as VideoListView;
                // The left button is reported only when the list saw it held down, so keyboard or
                // programmatic selection passes None.
                MouseButtons mouseButton = (lv != null&&lv.IsLeftMouseDown) ? MouseButtons.Left : MouseButtons.None;
                bool bAsset = (sender != listView);
                triggerVideoSelected(new VideoSelectedEventArgs(item.Tag as VideoEntry, this, Point.Empty, mouseButton, bAsset));
            }
        }

        public void UpdateHeader()
        {
            int ItemsCount = listView.SelectedItems.Count;
            if (ItemsCount < 0)
            {
                ItemsCount = 0;
            }
        }

        private void buttonEnhance_Click(object sender, EventArgs e)
        {
            triggerEnhanceClicked(new VideoFolderEventArgs(this));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            triggerSaveClicked(new VideoFolderEventArgs(this));
        }

        /// <summary>
        /// Top-level videos are checked in folder order. When the flags include any asset flag,
        /// each video is followed by its matching saved entries. Entries without a thumbnail name
        /// are never returned.
        /// </summary>
        public List<VideoEntry> FindAllEntries(VideoEntry.FlagsEx flagEx)
        {
            bool bSearchForAssets = ((flagEx & VideoEntry.AnyAssetFlag) != 0);
            List<VideoEntry> videoEntries = new List<VideoEntry>();
            for (int i = 0; i < _eventFolder.Videos.Count; i++)
            {
                VideoEntry videoEntry = _eventFolder.Videos[i];
                if (videoEntry.thumbName != "" && EventFolder.ShouldDisplay(videoEntry, flagEx))
                    videoEntries.Add(videoEntry);
                if (bSearchForAssets)
                {
                    foreach (VideoEntry savedEntry in videoEntry.SavedVideos)
                    {
                        if (savedEntry.thumbName != "" && EventFolder.ShouldDisplay(savedEntry, flagEx))
                            videoEntries.Add(savedEntry);
                    }
                }
                
            }
            return videoEntries;
        }

        /// <summary>
        /// Example: width 500 and item width 120 give 4 columns; 10 items give 3 rows; item height
        /// 100 gives 300, plus the header and 8 px. A width narrower than one item counts as one
        /// column.
        /// </summary>
        public int CalculateNewHeight(int width)
        {
            int Height = ColapsedHeight;
            if (Expanded)
            {
                //Calculate
                int step = width / listView.ItemSize.Width == 0 ? 1 : width / listView.ItemSize.Width;
                int NumOfRows = (listView.Items.Count + step - 1) / step;
                int mainListViewHeight = NumOfRows * listView.ItemSize.Height;
                Height += mainListViewHeight + 2 * 4;
            }
            return Height;
        }
 
        /// <summary>
        /// PredictedWidth is set even while hidden, so height predictions stay current. Actual
        /// resizing happens only while virtually visible, and each size is set only on change to
        /// avoid needless resize passes.
        /// </summary>
        private void VideoFolderBrowser_Layout(object sender, LayoutEventArgs e)
        {
            if (Parent == null) return;
            int width = Parent.ClientRectangle.Width - Parent.Padding.Horizontal;
            listView.PredictedWidth = width;
            if (!_virtualVisible) return;
            
            if (width != Width)
            {
                Width = width;
            }
            
            //Header
            if (videoFolderHeader.Width != Width)
            {
                videoFolderHeader.Width = Width;
            }
            if (listView.Width != Width)
            {
                listView.Width = Width;
            }

            AdjustHeight();

        }

        /// <summary>
        /// Same sizing as the Layout handler, but it forces a header layout when the width is
        /// unchanged. SetVirtualTopPosition calls it when the panel becomes visible.
        /// </summary>
        public void UpdateSize()
        {
            if (Parent == null) return; //not visible yet
            int width = Parent.ClientRectangle.Width - Parent.Padding.Horizontal;
            listView.PredictedWidth = width;
            if (!_virtualVisible) return;

            if (width != Width)
            {
                Width = width;
            }
            
            //Header
            if (videoFolderHeader.Width != Width)
            {
                videoFolderHeader.Width = Width;
            }
            else
            {
                PerformLayout(videoFolderHeader, "Width");
            }
            if (listView.Width != Width)
            {
				listView.Width = Width;
			}
			AdjustHeight();
		}

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            if (VideoDoubleClicked != null)
            {
                VideoDoubleClicked(this, e);
            }
        }

        /// <summary>
        /// The folder path is wrapped in quotes so paths with spaces reach explorer.exe as a single
        /// argument.
        /// </summary>
        private void pictureFolder_Click(object sender, EventArgs e)
        {
            var proc = new System.Diagnostics.Process
            {
                StartInfo = new System.Diagnostics.ProcessStartInfo
                                {
                                    FileName = "explorer.exe",
                                    Arguments = "\"" + EventFolder.Entry.eventPath + "\""
                                }
            };
            proc.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting is not called; the parent draws this control through PaintChild.
            VideoFolderBrowserParent.PaintChild(this, e);
        }

        /// <summary>
        /// The header is pinned to the top-left corner, and both children route mouse-wheel input
        /// to child_MouseWheel.
        /// </summary>
        private void InitVFB()
        {

            //Mouse Events
            listView.MouseWheel += child_MouseWheel;

            videoFolderHeader.MouseWheel += child_MouseWheel;

            videoFolderHeader.Top = 0;
            videoFolderHeader.Left = 0;
        }

        void child_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void ShowListViewAndHeader()
        {
            // The list is shown only when expanded and is refreshed as it appears; the header is
            // always laid out again.
            listView.Visible = Expanded;
            if (Expanded)
            {
                listView.Refresh();
            }
            PerformLayout(videoFolderHeader, "Width");
        }
    
        public int ColapsedHeight
        {
            get { return videoFolderHeader.Height; }
        }

        /// <summary>
        /// Example: list predicted height 300 and header 30 give 338, which adds two 4 px margins.
        /// </summary>
        public int ExpandedHeight
        {
            get { return listView.PredictedHeight + videoFolderHeader.Height + 4*2; }
        }

        public int PredictedHeight
        {
            get
            {
                return Expanded ? ExpandedHeight : ColapsedHeight;
            }
        }

        /// <summary>
        /// Hides Control.Bottom and uses the virtual Top and predicted height, so it holds even
        /// while the control is parked off-screen.
        /// </summary>
        public int Bottom
        {
            get { return Top + PredictedHeight; }
        }

        public EventFolder EventFolder
        {
            get { return _eventFolder; }
            set
            {
                // A folder without subfolders shows its title with the count of matching videos,
                // e.g. "Trip (12)"; a parent folder shows its title only. Items are not rebuilt
                // here; RefreshBrowser does that.
                _eventFolder = value;
                if (_eventFolder.Folders.Count == 0)
                {
                    videoFolderHeader.IsParentFolder = false;
                    videoFolderHeader.FolderName = _eventFolder.Title + " (" + (_eventFolder.ValidVideosCount(SearchString, SearchFlags) + ")");

                }
                else 
                {
                    videoFolderHeader.IsParentFolder = true;
                    videoFolderHeader.FolderName = _eventFolder.Title;
                }
                videoFolderHeader.Date = _eventFolder.Date.ToShortDateString();
            }
        }
        #region Vertical animation support

        public bool FastExpanded
        {
            get
            {
                return _expanded;
            }
            // Same as Expanded but without raising ExpandedChanged. Both setters ignore changes
            // while there is no Parent.
            set
            {
                if (_expanded == value) return;
                if (Parent != null)
                {
                    _expanded = value;
                    ShowListViewAndHeader();
                }
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value) return;
                if (Parent != null)
                {
                    _expanded = value;
                    ShowListViewAndHeader();
                    if (ExpandedChanged != null)
                    {
                        ExpandedChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Hides Control.Top. Reads return the virtual position; writes go through
        /// SetVirtualTopPosition.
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

        public Size ItemSize
        {
            get 
            {
                return _itemSize;
            }
            set
            {
                if (_itemSize != value)
                {
                    _itemSize = value;
                    listView.ItemSize = value;
                }
            }
        }

        #endregion

        public VideoListView.VideoListViewItems SelectedItems
        {
            get
            {
                return listView.SelectedItems;
            }
        }

        public VideoListViewItem FocusedItem
        {
            get
            {
                return listView.Focused;
            }
        }

        public int ValidVideosCount
        {
            get
            {
                // Recomputed from the folder on every read with the current search filter.
                return _eventFolder.ValidVideosCount(SearchString, SearchFlags);
            }
        }
        public int ValidFoldersCount
        {
            get
            {
                return _eventFolder.ValidFoldersCount(SearchString, SearchFlags);
            }
        }
        
        public bool Valid
        {
            // SetVirtualTopPosition keeps a folder hidden when this is false.
            get { return ValidVideosCount > 0 || ValidFoldersCount > 0; }
        }

        public VideoFolderBrowser()
        {
            // Opaque with double buffering off, since OnPaint hands the whole surface to the
            // parent. EventFolder is not set here and must be assigned before folder-dependent
            // members are used.
            InitializeComponent();
            
            //Make sure to apply restyle func
			SetStyle (ControlStyles.Opaque, true);
			DoubleBuffered = false;
			
            InitVFB();
            
        }

        public VideoFolderBrowser(EventFolder eventFolder, ref TransparentTooltip tooltipTr)
        {
            // The tooltip is shared with the list view. EventFolder is assigned before InitVFB, so
            // the header text is set at construction.
            InitializeComponent();
            this.tooltipTr = tooltipTr;
            listView.SetTransparentTooltip(ref tooltipTr);
            EventFolder = eventFolder;
            
            InitVFB();
        }

        /// <summary>
        /// Uses the expanded height only when the list is visible and has items; otherwise the
        /// header height. The list takes the rest, e.g. 338 - 30 = 308. Returns true only when the
        /// list height changed.
        /// </summary>
        private bool AdjustHeight()
        {
            bool result = false;
            if (listView.Items.Count > 0 && listView.Visible)
            {
                if (Height != ExpandedHeight)
                {
                    Height = ExpandedHeight;
                }
            }
            else
            {
                if (Height != ColapsedHeight)
                {
                    Height = ColapsedHeight;
                }
            }

            if (listView.Height != Height-videoFolderHeader.Height)
            {
				listView.Height = Height-videoFolderHeader.Height;
                result = true;
            }
            return result;
        }


        public int RefreshBrowser()
        {
            return RefreshBrowser(EventFolder);
        }
        /// <summary>
        /// Culture-sensitive ordering by item text, in the shape of a
        /// Comparison&lt;ListViewItem&gt;.
        /// </summary>
        private static int CompareItems(ListViewItem x, ListViewItem y)
        {
            return x.Text.CompareTo(y.Text);
        }

        public int NumOfItems()
        {
            return listView.Items.Count;
        }
        public int RefreshBrowser(EventFolder eventFolder)
        {
            // Null leaves the current items untouched and reports 0.
            if (eventFolder == null) return 0;

            EventFolder = eventFolder;

            // The selection is captured before the lists are cleared and restored after all items
            // exist; doing this in another order would lose it.
            VideoFolderSelectionStorage vfss = new VideoFolderSelectionStorage();
            vfss.StoreSelectionData(this);

            // Both the main list and the asset list are emptied inside BeginUpdate/EndUpdate, so
            // the rebuild repaints once.
            listView.BeginUpdate();
            listView.Items.Clear();
            listView.SelectedItems.Clear();
            listView.ListViewAssets.Items.Clear();
            listView.ListViewAssets.SelectedItems.Clear();

            int imageIndex = 0;
            Dictionary<VideoEntry, int> validVideos = _eventFolder.ValidVideosList(SearchString, SearchFlags);


            foreach (VideoEntry videoEntryInner in validVideos.Keys)
            {
                // The key comes from the same dictionary, so the lookup succeeds; its value
                // becomes the item's image index.
                if (validVideos.TryGetValue(videoEntryInner,out imageIndex))
                {

                    // Items are labelled with the file name only, while Tag keeps the full entry
                    // for drawing and lookups.
                    String relPath = Path.GetFileName(videoEntryInner.sourceVideoName);

                    VideoListViewItem item = new VideoListViewItem(relPath);
                    listView.Items.Add(item);
                    item.ImageIndex = imageIndex;
                    item.Tag = videoEntryInner;

                    // Each new item is passed to the storage, which may reapply the stored
                    // selection state to it.
                    vfss.UpdateSoredSelectionData(ref item);

                }
            }

            vfss.FetchSelectionData(this);

            listView.EndUpdate();
            return listView.Items.Count;
        }

        public void ClearAllSelectionsAndFocus()
        {
            listView.SelectedItems.Clear();
            listView.Focused = null;
        }
        /// <summary>
        /// Linear search by reference equality on Tag; returns null when no item holds the entry.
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

        public void RenameSelectedVideo()
        {
        }

        private void processAnim_Click(object sender, EventArgs e)
        {
            ToggleExpanded();
        }

        private void ToggleExpanded()
        {
            Expanded = !_expanded;
        }


        internal void ShowAssets(VideoEntry parentVideoEntry)
        {
            // Assets are shown only when exactly one item is selected and it is the given parent.
            if(SelectedItems.Count==1 && SelectedItems[0].Tag as VideoEntry == parentVideoEntry)
            {
                listView.FillAssets(parentVideoEntry);
                listView.ShowAssets(true);
            }
        }

        public event EventHandler AssetsChanged;

        private void listView_AssetsChanged(object sender, EventArgs e)
        {
            if (AssetsChanged != null)
            {
                // Forwarded with null event args.
                AssetsChanged(this, null);
            }
        }

        private void listView_MouseUp(object sender, MouseEventArgs e)
        {
            VideoListView lv = sender as VideoListView;
            bool bAsset = (sender != listView);

            // Right-click with a focused item raises VideoFocused with screen coordinates, so a
            // handler can place a menu at the pointer.
            if (e.Button == MouseButtons.Right && lv.Focused != null)
            {
                Point ptLoc = lv.PointToScreen(e.Location);
                if(VideoFocused!=null)
                    
                    VideoFocused(this, new VideoSelectedEventArgs(lv.Focused.Tag as VideoEntry, this, ptLoc, e.Button, bAsset));
            }
        }

        /// <summary>
        /// Returns the bounds of the flashing, focused or selected thumb, relative to the list view
        /// </summary>
        public Rectangle ScrollToItemBounds()
        {
            // Priority: flashing item in the asset list, flashing item in the main list, focused
            // item, then the selected asset. With nothing matched, Rectangle.Empty is returned.
            Rectangle sourceRect = Rectangle.Empty;
            bool bAsset = false;
            if (listView.IsAssetListVisible && _flashingAssetItem!=null && listView.ListViewAssets.Items.Contains(_flashingAssetItem))
            {
                //asset focused
                sourceRect = listView.ListViewAssets.ItemBounds(_flashingAssetItem.Index);
                bAsset = true;
            }
            else if(_flashingAssetItem != null && listView.Items.Contains(_flashingAssetItem))
            {
                sourceRect = listView.ItemBounds(_flashingAssetItem.Index);
            }
            else if (listView.Focused != null)
            {
                //video item focused
                sourceRect = listView.ItemBounds(listView.Focused.Index);
            }
            else if (listView.IsAssetListVisible && listView.SelectedAsset != null)
            {
                //selected asset
                sourceRect = listView.ListViewAssets.ItemBounds(listView.SelectedAsset.Index);
                bAsset = true;
            }

            if (bAsset)
            {
                //move by asset item top
                sourceRect.Y += +listView.AssetBounds().Top;
            }
            return sourceRect;
        }

        private void DrawFlash(VideoListViewItem item, Graphics gr, Rectangle rectImage)
        {
            if (rectImage.Height <= 0 || rectImage.Width <= 0)
            {
                return;
            }

            // Tag holds the countdown; Convert accepts both the designer's string "0" and the int
            // set by doFlash.
            int workingState = (timerFlashThumb.Tag == null) ? 0 : Convert.ToInt32(timerFlashThumb.Tag);
            if (workingState<=0)
            {
                return;
            }

            //check if the current iViewItem is the one that has focus
            string itemName;
            itemName = (item.Tag as VideoEntry).sourceVideoName.ToLower();

            string focusedForFlash = "";
            string selectedAsset = "";
            if (_flashingAssetItem == null)
            {
                //no asset is focused, but maybe videoItem is focused
                focusedForFlash = (listView.Focused == null) ? "" : ((VideoEntry)FocusedItem.Tag).sourceVideoName.ToLower();
                selectedAsset = (listView.SelectedAsset == null) ? "" : ((VideoEntry)listView.SelectedAsset.Tag).sourceVideoName.ToLower();
            }
            else
            {
                selectedAsset = (_flashingAssetItem.Tag as VideoEntry).sourceVideoName.ToLower();
            }

            //check if you are checking the correct(focused) item
            if (itemName != focusedForFlash && itemName != selectedAsset)
            {
                return;
            }

            byte alphaColor = 255;
            // The countdown runs 30 to 1. Example: 30 gives position -5 and alpha 42 (fading in);
            // 25 gives 0 and alpha 255; 1 gives 24 and alpha 19 (fading out).
            int position = 25 - workingState;

            if (position < 0)
            {
                alphaColor = (byte) (255.0 * ((6.0 + position) / 6.0));
            }
            else
            {
                alphaColor = (byte)(255.0 * ((26.0 + 0 - position) / 26.0));

            }

            // A temporary premultiplied bitmap filled with translucent white is blended over the
            // thumb and disposed at the end.
            Bitmap fadingBitmap = new Bitmap(rectImage.Width, rectImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            Graphics tempGr = Graphics.FromImage(fadingBitmap);
            tempGr.Clear(Color.FromArgb(alphaColor, Color.White));
            gr.DrawImage(fadingBitmap, rectImage, new Rectangle(0, 0, fadingBitmap.Width, fadingBitmap.Height), GraphicsUnit.Pixel);

            // The black frame is skipped for selected items so the selection border stays visible.
            if (!item.Selected)
            {
                //Draw the black rectangle if not selected (asset should not be selected, but item might be)
                Pen blackRectPen = new Pen(Color.FromArgb(alphaColor, Color.Black));
                blackRectPen.Width = 2;
                gr.DrawRectangle(blackRectPen, new Rectangle(rectImage.Left + 1, rectImage.Top + 1, rectImage.Width - 2, rectImage.Height - 2));
            }


            tempGr.Dispose();
            fadingBitmap.Dispose();

        }

        /// <summary>
        /// True when the main list has a focused item or a selected asset is visible; FlashThumb
        /// uses this as its guard.
        /// </summary>
        private bool HasFocusedThumb
        {
            get
            {
                //checking if anything is focused
                //focused item, selected asset or focused asset in flashing
                return (FocusedItem != null || 
                        (listView.IsAssetListVisible && listView.SelectedAsset!=null)) ? true : false;
            }
        }


        /// <summary>
        /// Only the area being flashed is repainted each tick, not the whole list.
        /// </summary>
        private void InvalidateFlashingThumb()
        {
            //should check if the main video item or the asset item should be invalidated
            if (_flashingAssetItem == null)
            {
                //no asset, but the video item might be focused
                InvalidateFocusedThumb();
            }
            else
            {
                InvalidateAssetThumb();
            }
        }

        private void InvalidateAssetThumb()
        {
            // The asset list is tried first; a flashing item living in the main list is repainted
            // there.
            if (listView.IsAssetListVisible && listView.ListViewAssets.Items.Contains(_flashingAssetItem))
            {
                //redraw the thumb attached to the asset
                listView.ListViewAssets.Invalidate(listView.ListViewAssets.ItemBounds(_flashingAssetItem.Index));
            }
            else if (listView.Items.Contains(_flashingAssetItem))
            {
                //this is probably the highest asset or a video with no assets, just invalidate the main item
                listView.Invalidate(listView.ItemBounds(_flashingAssetItem.Index));
            }
        }

        private void InvalidateFocusedThumb()
        {
            // Repaints the focused item's image bounds, or else the visible selected asset.
            if (FocusedItem != null)
            {
                //redraw the thumb if the item is focused
                listView.Invalidate(listView.ImageBounds(FocusedItem.Index));
            }
            else if (listView.IsAssetListVisible && listView.SelectedAsset!=null)
            {
                //redraw the thumb if the asset is selected
                listView.ListViewAssets.Invalidate(listView.ListViewAssets.ItemBounds(listView.SelectedAsset.Index));
            }
        }

        public void FlashAsset(VideoEntry assetEntry)
        {

             // The asset list is searched first, then the main list; nothing flashes if the entry
             // is in neither.
             VideoListViewItem itemAsset = listView.ListViewAssets.Items.FindTag(assetEntry);
             if (itemAsset == null)
             {
                 itemAsset = listView.Items.FindTag(assetEntry);
             }

             if (itemAsset != null)
             {
                 doFlash(itemAsset);
             }
        }

        public void FlashThumb()
        {

            // Does nothing unless something is focused or selected to flash.
            if (HasFocusedThumb)
            {
                doFlash(null);
            }
        }

        /// <summary>
        /// do flashing action, if listview item == null then it will get if from the selected/focused item
        /// </summary>
        /// <param name="item"></param>
        private void doFlash(VideoListViewItem item)
        {

            // A flash started from FlashAsset waits 500 ms before the first tick; a plain
            // FlashThumb starts after 10 ms. Calling again mid-flash restarts the 30-tick
            // countdown.
            _flashingAssetItem = item;
            timerFlashThumb.Interval = item==null?_flashingTimerInterval:500;
            timerFlashThumb.Tag = 30;
            timerFlashThumb.Start();
            InvalidateFlashingThumb();
        }

        private void timerFlashThumb_Tick(object sender, EventArgs e)
        {
            // After the first tick, every later tick runs at the short fade interval.
            timerFlashThumb.Interval = _flashingTimerInterval;
            timerFlashThumb.Tag = ((int)timerFlashThumb.Tag - 1);
            // At zero the flashing target is cleared and the timer stops; the next paint sees
            // state 0 and draws no fade.
            if ((int)timerFlashThumb.Tag == 0)
            {
                //reset flashing asset, since nothing is selected and will draw a black square on the video item
                _flashingAssetItem = null;

                timerFlashThumb.Stop();
                return;
            }

            InvalidateFlashingThumb();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cached hover stripe is owned by this control and released with it.
            if (disposing && _loadedThumbStripeBitmap != null)
            {
                _loadedThumbStripeBitmap.Dispose();
                _loadedThumbStripeBitmap = null;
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (VideoFolderBrowser));
            toolTip1 = new ToolTip(components);
            listView = new VideoListView();
            videoFolderHeader = new VideoFolderBrowserHeader();
            timerFlashThumb = new Timer(components);
            SuspendLayout();
            // 
            // listView
            // 
            listView.CausesValidation = false;
            listView.CornerSize = new Size(0, 0);
            listView.CustomCornerSize = false;
            resources.ApplyResources(listView, "listView");
            listView.Focused = null;
            listView.HasAssets = true;
            listView.ImageSet = "button";
            listView.IsAssetListVisible = true;
            listView.ItemSize =
                new Size(0, 0);
            listView.MultiSelect = false;
            listView.Name = "listView";
            listView.PredictedWidth = 100;
			listView.ReceiveMouseEvents = true;
            listView.SelectedAsset = null;
            listView.Theme = null;
            listView.AssetsChanged +=
                new EventHandler(listView_AssetsChanged);
            listView.DoubleClick +=
                new EventHandler(listView_DoubleClick);
            listView.ItemSelectionChanged +=
                new ListViewItemSelectionChangedEventHandler(listView_ItemSelectionChanged);
            listView.DrawItem +=
                new DrawListViewItemEventHandler(listView_DrawItem);
            listView.AssetsMouseUp +=
                new MouseEventHandler(listView_MouseUp);
            listView.MouseUp +=
                new MouseEventHandler(listView_MouseUp);
            // 
            // videoFolderHeader
            // 
            videoFolderHeader.CornerSize =
                new Size(0, 0);
            videoFolderHeader.CustomCornerSize = false;
            videoFolderHeader.Date = "<date>";
            resources.ApplyResources(videoFolderHeader, "videoFolderHeader");
            videoFolderHeader.FolderName = "<folder_name>g";
            videoFolderHeader.ForeColor = Color.FromArgb(204, 204, 204);
            videoFolderHeader.ForeColorParent = Color.White;
            videoFolderHeader.ImageSet = "button";
            videoFolderHeader.LineColor = Color.FromArgb(153, 153, 153);
            videoFolderHeader.LineColorParent = Color.Gainsboro;
            videoFolderHeader.Name = "videoFolderHeader";
			videoFolderHeader.ReceiveMouseEvents = true;
            videoFolderHeader.Theme = null;
            // 
            // timerFlashThumb
            // 
            timerFlashThumb.Interval = _flashingTimerInterval;
            timerFlashThumb.Tag = "0";
            timerFlashThumb.Tick += new EventHandler(timerFlashThumb_Tick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(153, 153, 153);
            Controls.Add(listView);
            Controls.Add(videoFolderHeader);
            Name = "VideoFolderBrowser";
            Layout += new LayoutEventHandler(VideoFolderBrowser_Layout);
            ResumeLayout(false);
        }

        #endregion
    }
}
