/*
 * A skinned list that draws each item from one of three theme images (normal, hot, selected) and
 * tracks hover and selection from the mouse. OnLayout works out the item size and stretches the
 * three state images into item-sized bitmaps through Renderer.PreRender. OnPaint draws the visible
 * items into a cached back bitmap and copies that bitmap to the screen. The mouse handlers map
 * points to item indices with HitTest and ItemBounds, update the hot or selected item, and
 * invalidate only the affected item rectangles; a new selection also raises ItemSelectionChanged.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DraneNia.Skin
{
	public class ListBox:Control
	{
        /// <summary>
        /// The Synchronized accessors lock on the control instance for add and remove, but
        /// OnMouseDown reads and invokes the delegate field without that lock.
        /// </summary>
        public event ListBoxItemSelectionChangedEventHandler ItemSelectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._itemSelectionChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._itemSelectionChanged -= value; }
        }

        private ListBoxItemSelectionChangedEventHandler _itemSelectionChanged;
        /// <summary>
        /// List order is row order: the item at index i is drawn at ItemBounds(i). Editing the list
        /// does not repaint, so call Invalidate() afterwards.
        /// </summary>
        public List<ListBoxItem> Items = new List<ListBoxItem>();

        private ListBoxItem _selectedItem = null;
        public ListBoxItem SelectedItem
        {
            get { return _selectedItem; }
            // Repaints the whole control through the hiding Invalidate(), which drops the back
            // buffer. Unlike a click, this setter does not raise ItemSelectionChanged.
            set { _selectedItem = value; Invalidate(); }
        }

        private ListBoxItem _hotItem = null;
        public ListBoxItem HotItem
        {
            get { return _hotItem; }
            // No invalidation here, so a changed hot item only shows on the next repaint.
            set { _hotItem = value; }
        }

        /// <summary>
        /// OnLayout uses only the Height of this size; the item width is derived from the control
        /// width. Setting it takes effect at the next layout.
        /// </summary>
        private Size _itemPreferredSize = new Size(100, 20);
        public Size ItemSize
        {
            get { return _itemPreferredSize; }
            set { _itemPreferredSize = value; }
        }

        /// <summary>
        /// Left shifts items right, and Horizontal (Left + Right) is both subtracted from the item
        /// width and used as the vertical gap between rows in ItemBounds.
        /// </summary>
        private Padding _itemPadding = new Padding(2);
        public Padding ItemPadding
        {
            get { return _itemPadding; }
            set { _itemPadding = value; }
        }

        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; }
        }

        private Color _groupForeColor = Color.White;
        public Color GroupForeColor
        {
            get { return _groupForeColor; }
            set { _groupForeColor = value; }
        }
        private Color _groupLineColor = Color.White;
        public Color GroupLineColor
        {
            get { return _groupLineColor; }
            set { _groupLineColor = value; }
        }

        /// <summary>
        /// Computed in OnLayout; it stays Empty until the first layout, so ItemBounds returns empty
        /// rectangles before then.
        /// </summary>
        private Size _itemSize = Size.Empty;
        private Bitmap _backBitmap = null;
        /// <summary>
        /// Set by Invalidate(Rectangle) to ask OnPaint for a partial redraw of the existing buffer,
        /// and reset after every paint.
        /// </summary>
        private bool _repaintBuffer = false;
        private Bitmap _bitmapNone;
        private Bitmap _bitmapHot;
        private Bitmap _bitmapSelected;

        public ListBox()
        {
            ImageSet = "listbox";
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Theme == null)
            {
                return;
            }

            // AllocRenderBitmap returns true only when it creates a new bitmap: on first paint,
            // after a resize, or after ClearBuffer. A new bitmap is painted in full.
            bool bufferAllocated = Renderer.AllocRenderBitmap(ref _backBitmap, this.Size);
            if (bufferAllocated || _repaintBuffer)
            {
                Graphics gr2 = Graphics.FromImage(_backBitmap);
                // On a partial redraw, only the dirty region is cleared to transparent, so items
                // drawn there don't blend over their old pixels.
                if (_repaintBuffer && !bufferAllocated)
                {
                    gr2.Clip = e.Graphics.Clip;
                    gr2.Clear(Color.Transparent);
                }
                this.PaintItems(gr2);
            }
            // Later paints with no invalidation, such as window exposure, just copy the cached
            // buffer.
            _repaintBuffer = false;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            e.Graphics.DrawImageUnscaled(_backBitmap, new Point(0, 0));
        }
        private void PaintItems(Graphics graphics)
        {
            int indx = 0;
            foreach (ListBoxItem item in Items)
            {
                // IsVisible tests against the clip, so a partial redraw only paints items that
                // touch the dirty region.
                if (graphics.IsVisible(ItemBounds(indx)))
                {
                    DrawItem(graphics, item, indx);
                }

                indx++;
            }
        }


        /// <summary>
        /// This method hides rather than overrides. A call made through a base-type reference
        /// reaches the base method and keeps the stale buffer.
        /// </summary>
        public new void Invalidate()
        {
            ClearBuffer();
            base.Invalidate();
        }

        /// <summary>
        /// Keeps the buffer and only flags it. OnPaint then clears and redraws the part inside the
        /// paint clip.
        /// </summary>
        public new void Invalidate(Rectangle bounds)
        {
            _repaintBuffer = true;
            base.Invalidate(bounds);
        }

        internal void ClearBuffer()
        {
            if (_backBitmap != null)
            {
                _backBitmap.Dispose();
                _backBitmap = null;
            }
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Example: Width 200, Padding 0, ItemPadding 2 on all sides gives a width of 200 - 0 -
            // 4 = 196 and a height of 20.
            _itemSize.Width = Width - Padding.Horizontal - ItemPadding.Horizontal;
            _itemSize.Height = _itemPreferredSize.Height;

            if (Theme != null)
            {
                // The state images are stretched once per layout into item-sized bitmaps using the
                // theme corner sizes. When the size is unchanged, PreRender reuses the existing
                // bitmap and draws it again.
                Renderer.PreRender(ref _bitmapNone, _itemSize, Theme.Settings.ListBoxItemCorners, Theme.GetImage(ImageSet + "_up"), null);
                Renderer.PreRender(ref _bitmapHot, _itemSize, Theme.Settings.ListBoxItemCorners, Theme.GetImage(ImageSet + "_over"), null);
                Renderer.PreRender(ref _bitmapSelected, _itemSize, Theme.Settings.ListBoxItemCorners, Theme.GetImage(ImageSet + "_down"), null);
            }
        }

        private void DrawItem(Graphics graphics, ListBoxItem item, int index)
        {
            // Calculate the bounds
            Rectangle itemRect = ItemBounds(index);
           
            Rectangle contentRect = itemRect;
            // Selectable items inset their text by the theme corner widths so it stays off the
            // image borders. Group headers use the full rectangle.
            if (item.Selectable)
            {
                contentRect = new Rectangle(
                itemRect.Left + Theme.Settings.ListBoxItemCorners.Left,
                itemRect.Top,
                itemRect.Width - Theme.Settings.ListBoxItemCorners.Horizontal,
                itemRect.Height);
            }
            Renderer.TextFormatFlagsFromAlignment(_textAlign);
            StringFormat strFmt = Renderer.StringFormatFromAlignment(_textAlign);
            strFmt.FormatFlags = StringFormatFlags.NoWrap;
            Brush brush = new SolidBrush(item.Selectable ? ForeColor : GroupForeColor);
            // Selection wins over hover. The source rectangle is the whole pre-rendered bitmap,
            // which already matches the item size, so no scaling happens.
            if (item == _selectedItem)
            {
                // Selected
                Renderer.DrawImage(graphics, _bitmapSelected, itemRect,
                    new Rectangle(0, 0, _itemSize.Width, _itemSize.Height), null);

                graphics.DrawString(item.Text, this.Font, brush, contentRect, strFmt);
            }
            else if (item == _hotItem)
            {
                // Hot
                Renderer.DrawImage(graphics, _bitmapHot, itemRect,
                    new Rectangle(0, 0, _itemSize.Width, _itemSize.Height), null);
                graphics.DrawString(item.Text, this.Font, brush, contentRect, strFmt);
            }
            else
            {
                Renderer.DrawImage(graphics, _bitmapNone, itemRect,
                    new Rectangle(0, 0, _itemSize.Width, _itemSize.Height), null);
                graphics.DrawString(item.Text, this.Font, brush, contentRect, strFmt);
            }

            // Non-selectable items get a line along their bottom pixel row, inset 2 pixels at each
            // end.
            if (!item.Selectable)
            {
                Pen pen = new Pen(GroupLineColor);
                graphics.DrawLine(pen, new Point(itemRect.Left + 2, itemRect.Bottom - 1), new Point(itemRect.Right - 2, itemRect.Bottom - 1));
            }
        }

        /// <summary>
        /// Top = Padding.Top + index * (item height + ItemPadding.Horizontal). Example: height 20
        /// and padding 2 on all sides place index 3 at y = 3 * 24 = 72.
        /// </summary>
        private Rectangle ItemBounds(int index)
        {
            Padding margin = this.Padding;


            return new Rectangle(
                margin.Left + _itemPadding.Left,
                margin.Top + index * (_itemSize.Height + _itemPadding.Horizontal),
                _itemSize.Width, _itemSize.Height);

        }

        /// <summary>
        /// Scans in order and returns the first selectable item containing the point. Group headers
        /// and the gaps between rows return -1.
        /// </summary>
        private int HitTest(Point location)
        {
            int indx = 0;
            foreach (ListBoxItem item in Items)
            {
                if (item.Selectable && ItemBounds(indx).Contains(location))
                {
                    return indx;
                }
                indx++;
            }
            return -1; // No hit
        }
        /// <summary>
        /// Acts only when the clicked item differs from the current one, so clicking the selected
        /// item again does nothing. It repaints just the old and new rows, and the event always
        /// reports the Selected state.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int hitItem = HitTest(e.Location);
            if (hitItem != -1)
            {
                int oldSelectedItem = -1;
                if (_selectedItem != null)
                {
                    // IndexOf gives -1 if the selected item has been removed from Items, and then
                    // no old row is invalidated.
                    oldSelectedItem = Items.IndexOf(_selectedItem);
                }
                if (_selectedItem != Items[hitItem])
                {
                    _selectedItem = Items[hitItem];
                    if (oldSelectedItem != -1)
                    {
                        Invalidate(ItemBounds(oldSelectedItem));
                    }
                    Invalidate(ItemBounds(hitItem));
                    if (_itemSelectionChanged != null)
                    {
                        _itemSelectionChanged(this, new ListBoxItemSelectionChangedEventArgs(_selectedItem, ListBoxItemState.Selected));
                    }
                }
            }
        }
        /// <summary>
        /// Moving over a header or a gap leaves the previous hot item highlighted; only
        /// OnMouseLeave clears it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int hitItem = HitTest(e.Location);
            if (hitItem != -1)
            {
                int oldHotItem = -1;
                if (_hotItem != null)
                    oldHotItem = Items.IndexOf(_hotItem);
                if (_hotItem != Items[hitItem])
                {
                    _hotItem = Items[hitItem];
                    if (oldHotItem != -1)
                        Invalidate(ItemBounds(oldHotItem));
                    Invalidate(ItemBounds(hitItem));
                }
            }
        }


        /// <summary>
        /// Clears the hot item and repaints only its row.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            int oldHotItem = -1;
            if (_hotItem != null)
                oldHotItem = Items.IndexOf(_hotItem);
            _hotItem = null;
            if (oldHotItem != -1)
                Invalidate(ItemBounds(oldHotItem));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Focus();
        }
    }


    /// <summary>
    /// Setting Selectable to false makes the item a group header: HitTest skips it, and it is drawn
    /// in GroupForeColor with an underline.
    /// </summary>
    public class ListBoxItem
    {
        public object Tag;
        public string Text = "";
        public bool Selectable = true;

        public ListBoxItem(string text)
        {
            Text = text;
        }
    }


    public class ListBoxItemSelectionChangedEventArgs : EventArgs
    {
        public ListBoxItem Item;
        public ListBoxItemState State;

        public ListBoxItemSelectionChangedEventArgs(ListBoxItem item, ListBoxItemState state)
        {
            Item = item;
            State = state;
        }
    }
}
