/*
 * Shows video items as a grid of fixed-size thumbnails, with the column count taken from
 * PredictedWidth and the drawing handed to DrawItem subscribers while the parent
 * VideoFolderBrowser's drawItemLock is held. Mouse and arrow-key input drive a two-stage
 * selection: a rubber-band drag builds tempSelectedItems, and mouse-up merges them into
 * SelectedItems together with the clicked item. The index fields _lastFocused, _lastSelected and
 * _lastRMouseUp are shared by the mouse handlers, the key handling and the public accessors. The
 * nested VideoListViewItems lists invalidate the control on change unless BeginUpdate is in
 * effect, and EndUpdate then repaints once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using TalvaTia;
using System.Threading;

namespace DrareLio.Browse
{
  public class VideoListView : UserControl
  {

    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// All grid items in display order; an item's index here is its grid position, as used by
    /// ItemBounds and HitTest.
    /// </summary>
    public VideoListViewItems Items;
    public uint checksumVideoNames=0;
    /// <summary>
    /// Committed selection; items in it also have Selected set to true.
    /// </summary>
    public VideoListViewItems SelectedItems;
    /// <summary>
    /// Items swept by the current drag, kept apart so RemoveTempSelection can give each item back
    /// its committed Selected state when the rectangle moves off it.
    /// </summary>
    private VideoListViewItems tempSelectedItems;
    private ToolTip tooltip;
    private System.Windows.Forms.Timer tooltipTimer;
    /// <summary>
    /// Last mouse position seen by MouseMove, used both to detect a mouse that has not moved and as
    /// the tooltip anchor.
    /// </summary>
    private Point currentLocation = Point.Empty;

    #region SelectionDrawer Events and function Buildup
    /// <summary>
    /// This override allows the calling class to handle the drawing of the list items.
    /// </summary>
    public event DrawListViewItemEventHandler DrawItem;
    /// <summary>
    /// Raised by AddSelection when it moves focus and by RemoveSelection; merging dragged items
    /// into the selection does not raise it.
    /// </summary>
    public event ListViewItemSelectionChangedEventHandler ItemSelectionChanged;
    #endregion

    Size _itemSize = new Size(150, 150);
    #region Public Props

    public Size ItemSize
    {
      get { return _itemSize; }
      set { _itemSize = value; }
    }
    public int PredictedWidth = 100;
    /// <summary>
    /// Integer division of PredictedWidth by the item width, with a minimum of 1: with
    /// PredictedWidth 460 and width 150 there are 3 columns, while the default 100 gives 0 and
    /// falls back to 1.
    /// </summary>
    public int Cols
    {
      get
      {
        if (PredictedWidth / _itemSize.Width != 0)
        {
          return this.PredictedWidth / _itemSize.Width;
        }
        return 1;
      }
    }
    /// <summary>
    /// Rounds item count over columns upward: 7 items in 3 columns gives (7 + 2) / 3 = 3 rows, and
    /// an empty list gives 0.
    /// </summary>
    public int Rows
    {
      get
      {
        return (this.Items.Count + Cols - 1) / Cols;
      }
    }

    /// <summary>
    /// Total pixel height the grid needs to show every row.
    /// </summary>
    public int PredictedHeight
    {
      get
      {
        return this.Rows * _itemSize.Height;
      }
    }

    public int FocusedItemIndex
    {
      get { return _lastFocused; }
    }

    public void SetFocused(int index)
    {
      _lastFocused = index;
    }

    /// <summary>
    /// Returns the item under the last right-button mouse-up, but only while _lastSelected is not
    /// -1; the setter ignores indexes outside Items.
    /// </summary>
    public int RMouseUpThumbIndex
    {
      get
      {
        if (_lastSelected != -1)
        {
          return _lastRMouseUp;
        }

        return -1;
      }
      set
      {
        this.SetRMouseUpThumbIndex(value);
      }
    }


    /// <summary>
    /// Sets both the selection anchor and the right-click index, so the getter then returns the new
    /// value.
    /// </summary>
    private void SetRMouseUpThumbIndex(int index)
    {
      if( index >= 0 && index < Items.Count)
      {
        _lastSelected = index;
        _lastRMouseUp = index;
      }
    }
    #endregion

    #region OnPaint and Draw - Drawing at(to) this para (params) are a pain >.-
    /// <summary>
    /// Drawing happens only under drawItemLock, taken with TryEnter so painting never waits on
    /// another holder. If the lock is busy, the thumbnail bitmap handle is zero, no DrawItem
    /// handler exists or a handler throws, the control is filled gray and CacheThumbsAsync is
    /// called instead.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      if (DesignMode)
      {
        base.OnPaint(e);
        return;
      }

      bool isCleared = false;
      VideoFolderBrowser browser = this.Parent as VideoFolderBrowser;
      MemoryBitmapForThumbnails MBIFT = browser.ThumbImages;
      if (Monitor.TryEnter(browser.drawItemLock))
      {
        try
        {
          // A thumbnail cache holding fewer entries than there are items is discarded so it can be
          // rebuilt for the current list.
          if (MBIFT.Count < this.Items.Count)
          {
            browser.ClearThumbImages();
          }

          // Here isCleared means drawing can go ahead; any failure below sets it back to false,
          // which selects the gray fallback.
          isCleared = (MBIFT.hBitmap != IntPtr.Zero) && (DrawItem != null);

          if (isCleared)
          {
            int itemIndex = 0;

            int cols = this.Cols;
            int rows = this.Rows;
            Rectangle bounds;
            ListViewItemStates state;
            DrawListViewItemEventArgs e_;

            foreach (ListViewItem item in this.Items)
            {
              bounds = ItemBounds(itemIndex);
              // Items outside the invalidated region are skipped, but itemIndex still advances so
              // later items keep their grid positions.
              if (e.ClipRectangle.IntersectsWith(bounds))
              {
                // The flags come only from the item's Focused and Selected properties; the handler
                // decides how each state looks.
                state = ListViewItemStates.Default;

                if (item.Focused)
                {
                  state |= ListViewItemStates.Focused;
                }
                else
                {
                  state &= ~(ListViewItemStates.Focused);
                }

                if (item.Selected)
                {
                  state |= ListViewItemStates.Selected;
                }
                else
                {
                  state &= ~(ListViewItemStates.Selected);
                }
                try
                {
                  e_ = new DrawListViewItemEventArgs(e.Graphics, item, bounds, itemIndex, state);
                  DrawItem(this, e_);
                }
                catch
                {
                  // A throwing handler ends the loop at once; the partly drawn surface is then
                  // covered by the gray fallback.
                  isCleared = false;
                  break;
                }
              }
              itemIndex++;
            }
          }
        }
        finally
        {
          Monitor.Exit(browser.drawItemLock);
        }
      }

      if (!isCleared)
      {
        Color temp = Color.FromArgb(207, 207, 207);
        e.Graphics.Clear(temp);  // Just paint the background gray
        browser.CacheThumbsAsync();
        return;
      }

      // The rubber-band rectangle is drawn last so it lies over the thumbnails, as an outline plus
      // a fill of the highlight color at alpha 128.
      if (_dragging)
      {
        Rectangle rct = SelectionRect;
        e.Graphics.DrawRectangle(new Pen(SystemColors.Highlight), rct);
        Color CSub;
        CSub = Color.FromArgb(128, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B);
        e.Graphics.FillRectangle(new SolidBrush(CSub), rct);
      }
    }
    public Rectangle FocusedItemBounds
    {
      get
      {
        return ItemBounds(FocusedItemIndex);
      }
    }

    /// <summary>
    /// Row-major layout: with 3 columns and 150x150 items, index 4 is row 1, column 1, giving the
    /// rectangle (150, 150, 150, 150).
    /// </summary>
    private Rectangle ItemBounds(int index)
    {
      int rowIndex = index / Cols;
      int colIndex = index % Cols;
      Rectangle r = new Rectangle(colIndex * _itemSize.Width, rowIndex * _itemSize.Height, _itemSize.Width, _itemSize.Height);
      return r;
    }
    #endregion
    #region UnImportant Code
    private bool _inUpdate = false;

    public bool InUpdate
    {
      get { return _inUpdate; }
    }

    /// <summary>
    /// _inUpdate is reset here, so after EndUpdate, Add, Remove and Clear invalidate on their own
    /// again.
    /// </summary>
    internal void EndUpdate()
    {
      // Repaints only if an update was in progress, so an EndUpdate without a matching BeginUpdate
      // causes no redraw.
      if (_inUpdate)
      {
        _inUpdate = false;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Suppresses the per-change Invalidate in Add, Remove and Clear until EndUpdate; this is a
    /// single flag, so calls do not nest and one EndUpdate ends any number of BeginUpdate calls.
    /// </summary>
    internal void BeginUpdate()
    {
      _inUpdate = true;
    }

    #endregion

    /// <summary>
    /// Empties the list and resets the focus and anchor indexes so neither points past the new end;
    /// SelectedItems is not touched here.
    /// </summary>
    public void Clear()
    {
      checksumVideoNames = 0;
      _lastFocused = -1;
      _lastSelected = -1;
      Items.Clear();
      if (!InUpdate)
      {
        this.Invalidate();
      }
    }

    #region Selection Drawing + Mouse Event Handeling

    #region Construction
    public VideoListView()
    {
      this.InitializeComponent();
      
      DrareLio.Tools.FontPatcher.SetSystemFont(this);  
      Items = new VideoListViewItems(this, false);
      SelectedItems = new VideoListViewItems(this, false);
      // Only the temporary list is flagged true, which keeps its Remove from changing
      // _lastSelected.
      tempSelectedItems = new VideoListViewItems(this, true);

      // ResizeRedraw invalidates the whole control on every resize, and double buffering composes
      // each full repaint off screen.
      this.DoubleBuffered = true;
      this.ResizeRedraw = true;

      tooltip = new ToolTip();

      tooltipTimer = new System.Windows.Forms.Timer();
      // The tooltip appears once the mouse has rested for 200 ms; MouseMove restarts this wait on
      // every real move.
      tooltipTimer.Interval = 200;
      tooltipTimer.Tick += new EventHandler(tooltipTimer_Tick);

      //after the user goes ahead ad leaves, alwaysthe tooltip should go away
      this.MouseLeave += new System.EventHandler(VideoListView_MouseLeave);
    }

    /// <summary>
    /// Hides the tooltip and cancels any pending one when the pointer leaves the control.
    /// </summary>
    private void VideoListView_MouseLeave(object sender, EventArgs e)
    {
      tooltip.Hide(this);
      tooltipTimer.Stop();
      tooltipTimer.Enabled = false;
    }

    /// <summary>
    /// One-shot: the timer stops itself, then shows the text of the item under the last mouse
    /// position, offset 10 pixels right and down, for 2000 ms; nothing is shown over empty space.
    /// </summary>
    private void tooltipTimer_Tick(object sender, EventArgs e)
    {
      tooltipTimer.Stop();
      int index = this.HitTest(currentLocation);
      if (index >= 0 && index < this.Items.Count)
      {
        ListViewItem item = this.Items[index];
        tooltip.Show(item.Text, this, currentLocation.X + 10, currentLocation.Y + 10, 2000);
      }
    }

    #endregion

    /// <summary>
    /// Item list that invalidates its owner on Add and Remove unless the owner is in an update;
    /// only these two members are wrapped, so other List methods change the list without a repaint.
    /// </summary>
    public class VideoListViewItems : List<ListViewItem>
    {
      private VideoListView _owner;
      private bool _tempSelectionList;
      public VideoListViewItems(VideoListView owner, bool tmpList)
      {
        _owner = owner;
        _tempSelectionList = tmpList;
      }

      /// <summary>
      /// Wraps the text in a new ListViewItem set to the system font and returns it, so the caller
      /// can then set Tag or other properties.
      /// </summary>
      public ListViewItem Add(string str)
      {
        ListViewItem item = new ListViewItem(str);
        DrareLio.Tools.FontPatcher.SetSystemFont(item);
        base.Add(item);
        if (!_owner.InUpdate)
        {
          _owner.Invalidate();
        }
        return item;
      }

      /// <summary>
      /// Declared with new, so this logic runs only through a VideoListViewItems reference; it
      /// compares the item's position in this list with _lastSelected and clears the anchor when
      /// they match.
      /// </summary>
      public new void Remove(ListViewItem item)
      {
        if (!_tempSelectionList && (this.IndexOf(item) == _owner._lastSelected))
        {
          _owner._lastSelected = -1;
        }

        base.Remove(item);

        if (!_owner.InUpdate)
        {
          _owner.Invalidate();
        }
      }
    }

    #region ClearSelection
    /// <summary>
    /// Clears both the committed and the drag selections, raising ItemSelectionChanged for each
    /// committed item removed, then forgets focus and anchor.
    /// </summary>
    public void ClearSelection()
    {
      ClearSelectedItems();
      ClearTempSelectedItems();
      _lastFocused = -1;
      _lastSelected = -1;
    }

    private void ClearTempSelectedItems()
    {
      // Works through the list by its head item, turning each into its Items index because
      // RemoveTempSelection takes an index.
      while (tempSelectedItems.Count > 0)
      {
        int index = Items.IndexOf(tempSelectedItems[0]);
        RemoveTempSelection(index);
      }
    }

    private void ClearSelectedItems()
    {
      while (SelectedItems.Count > 0)
      {
        int index = Items.IndexOf(SelectedItems[0]);
        RemoveSelection(index);
      }
    }
    #endregion

    #region Selection functions
    private void RemoveTempSelection(int index)
    {
      if ((index < Items.Count) && (index >= 0) && (tempSelectedItems.IndexOf(Items[index]) != -1))
      {
        // An item leaving the sweep goes back to its committed state: it stays highlighted if it
        // is still in SelectedItems and is unhighlighted otherwise.
        Items[index].Selected = !(SelectedItems.IndexOf(Items[index]) == -1);
        tempSelectedItems.Remove(Items[index]);
      }
    }

    public void RemoveSelection(int index)
    {
      if ((index < Items.Count) && (index >= 0) && (SelectedItems.IndexOf(Items[index]) != -1))
      {
        Items[index].Selected = false;
        SelectedItems.Remove(Items[index]);
        if (ItemSelectionChanged != null)
        {
          ItemSelectionChanged(this, new ListViewItemSelectionChangedEventArgs(Items[index], index, false));
        }
      }
    }

    /// <summary>
    /// Merges the drag into the selection: each swept item is added to SelectedItems without focus
    /// or event, and head items no longer in Items are just dropped so the loop can advance.
    /// </summary>
    private void MoveTempSelectionToSelection()
    {
      while (tempSelectedItems.Count > 0)
      {
        int index = Items.IndexOf(tempSelectedItems[0]);
        if (index == -1)
        {
          tempSelectedItems.RemoveAt(0);
        }
        else
        {
          AddSelection(index, false);
          if ((index < Items.Count) && (index >= 0))
          {
            tempSelectedItems.Remove(Items[index]);
          }
        }
      }
    }


    public void AddSelection(int index)
    {
      this.AddSelection(index, true);
    }
    
    /// <summary>
    /// Adds one item to SelectedItems. On the first add after a plain click or plain arrow key
    /// (_newSelection set, Control up), the previous selection is cleared first. An item already
    /// selected is not added again, but the event still fires when shiftFocus is true.
    /// </summary>
    public void AddSelection(int index, Boolean shiftFocus)
    {
      if ((index < Items.Count) && (index >= 0))
      {
        if (_newSelection && !_keyControl)
        {
          ClearSelectedItems();
          _newSelection = false;
        }
        if (SelectedItems.IndexOf(this.Items[index]) == -1)
        {
          Items[index].Selected = true;
          // Focus follows shiftFocus only for a newly added item, so items merged in from a drag
          // get Focused set to false.
          Items[index].Focused = shiftFocus;
          SelectedItems.Add(Items[index]);
        }
        if(shiftFocus && ItemSelectionChanged != null)
        {
          ItemSelectionChanged(this, new ListViewItemSelectionChangedEventArgs(Items[index], index, true));
        }
      }
    }

    /// <summary>
    /// Highlights an item as part of the drag sweep; duplicates and out-of-range indexes, including
    /// the -1 that HitTest returns for empty space, are ignored.
    /// </summary>
    public void AddTempSelection(int index)
    {
      if ((index < Items.Count) && (index >= 0) && (tempSelectedItems.IndexOf(this.Items[index]) == -1))
      {
        Items[index].Selected = true;
        tempSelectedItems.Add(Items[index]);
      }
    }
    #endregion

    #region Mouse Event Handeling
    
    /// <summary>
    /// Starts a drag at the press point; without Shift or Control, the next AddSelection replaces
    /// the old selection. The item under the pointer seeds the temporary selection, so a plain
    /// click is handled like a drag of zero size.
    /// </summary>
    private void VideoListView_MouseDown(object sender, MouseEventArgs e)
    {
      _pointDown = e.Location;
      if (!_keyShift && !_keyControl)
      {
        _newSelection = true;
      }
      _dragging = true;
      _lastRMouseUp = -1;
      this.ClearTempSelectedItems();
      this.AddTempSelection(HitTest(e.Location));
    }

    /// <summary>
    /// Left clicks move focus; other buttons move it only when nothing is focused yet.
    /// </summary>
    private Boolean changeFocus(MouseButtons btn)
    {
      return (btn == MouseButtons.Left || this._lastFocused == -1);
    }

    /// <summary>
    /// Completes the click or drag: the item under the pointer is selected unless it already has
    /// focus, and a plain click on empty space clears the selection. The index fields are then
    /// updated and the swept items merged in before the header is refreshed.
    /// </summary>
    private void VideoListView_MouseUp(object sender, MouseEventArgs e)
    {
      int index = HitTest(e.Location);
      
      // A double-click is passed on only if this release was a left click on an item; see
      // OnDoubleClick.
      this._alowDblClick = (index > -1) && (e.Button == MouseButtons.Left);

      if (index > -1 && _lastFocused != index)
      {
        AddSelection(index, this.changeFocus(e.Button));
      }
      else
      {
        if (_newSelection && !_keyControl)
        {
          ClearSelectedItems();
        }
      }
      _dragging = false;
      _newSelection = false;
      _lastSelected = index;
      // Records the right-clicked item for RMouseUpThumbIndex, or -1 after any other button.
      _lastRMouseUp = (e.Button == MouseButtons.Right)? index : -1;
      _lastFocused = this.changeFocus(e.Button) ? index : _lastFocused;
      MoveTempSelectionToSelection();
      VideoFolderBrowser browser = this.Parent as VideoFolderBrowser;
      browser.UpdateHeader();
      this.Invalidate();

      // The thumbnail context menu opens at the release point whenever the parent browser reports
      // Selected.
      if (browser.Selected)
      {
        browser.thumbsContextMenu.Show(this.PointToScreen(e.Location));
      }
    }
    
    private void VideoListView_MouseMove(object sender, MouseEventArgs e)
    {
      _pointMove = e.Location;

      // While dragging, every item is tested again against the current rectangle, so an item
      // leaves the temporary selection as soon as the rectangle shrinks off it.
      if (_dragging)
      {
        Rectangle selectionRect = this.SelectionRect;
        for (int i = 0; i < Items.Count; i++)
        {
          if (selectionRect.IntersectsWith(ItemBounds(i)))
          {
            AddTempSelection(i);
          }
          else
          {
            RemoveTempSelection(i);
          }
        }
        this.Invalidate();
      }
      else
      {
        // A move event at an unchanged position stops the timer rather than restarting it; a real
        // move hides any tooltip on screen and restarts the 200 ms wait.
        if (currentLocation == e.Location)
        {
          tooltipTimer.Stop();
          tooltipTimer.Enabled = false;
        }
        else
        {
          tooltipTimer.Stop();
          if (!tooltipTimer.Enabled)
          {
            tooltipTimer.Enabled = true;
          }
          tooltipTimer.Start();
          tooltip.Hide(this);
        }
      }
      currentLocation = e.Location;
    }


    #endregion

    #region Helper Functions - SelectionRect + HitTest + Leave + members
    /// <summary>
    /// Orders the press and current points so a drag up or to the left still gives a positive size:
    /// press (300, 200) and move (100, 250) give (100, 200, 200, 50).
    /// </summary>
    private Rectangle SelectionRect
    {
      get
      {
        int x = Math.Min(_pointDown.X, _pointMove.X);
        int y = Math.Min(_pointDown.Y, _pointMove.Y);
        int width = Math.Abs(_pointDown.X - _pointMove.X);
        int height = Math.Abs(_pointDown.Y - _pointMove.Y);
        return new Rectangle(x, y, width, height);
      }
    }

    /// <summary>
    /// Inverse of ItemBounds: with 3 columns and 150-pixel items, (320, 170) is column 2, row 1,
    /// index 5; points beyond the grid or on an empty cell of the last row give -1.
    /// </summary>
    private int HitTest(Point location)
    {
      int col = location.X / _itemSize.Width;
      int row = location.Y / _itemSize.Height;
      if ((location.X > (_itemSize.Width * Cols)) || (location.Y > (ItemSize.Height * Rows)))
      {
        return -1;
      }
      int index = row * Cols + col;
      if ((index < 0) || (index >= Items.Count))
      {
        return -1;
      }
      return index;
    }
    
    /// <summary>
    /// Leaving the control forgets the right-clicked item, so RMouseUpThumbIndex then returns -1.
    /// </summary>
    protected override void OnLeave(EventArgs e)
    {
      _lastRMouseUp =-1;
      base.OnLeave(e);
    }
    /// <summary>
    /// Reads ModifierKeys on every access, so these report the keyboard at the moment of use rather
    /// than at the time of the mouse event.
    /// </summary>
    private bool _keyControl
    {
      get 
      {
        return (ModifierKeys & Keys.Control) == Keys.Control;
      }
    }
    private bool _keyShift
    {
      get
      {
        return (ModifierKeys & Keys.Shift) == Keys.Shift;
      }
    }

    private Boolean _dragging = false;
    private Boolean _newSelection = false;
    private Point _pointMove = new Point();
    private Point _pointDown = new Point();
    /// <summary>
    /// Indexes into Items, with -1 meaning none: _lastFocused is the keyboard cursor, _lastSelected
    /// the anchor for Shift ranges, and _lastRMouseUp the last right-clicked item.
    /// </summary>
    private int _lastFocused = -1;
    private int _lastSelected = -1;
    private int _lastRMouseUp = -1;

    public void ClearAllSelectionsAndFocus()
    {
      this._lastFocused = -1;
      this.ClearSelection();
    }
    #endregion

    #region ControlSelection events and functions (for keyproccessing)
    /// <summary>
    /// Arrow keys move focus through the grid. With nothing focused, any arrow goes to item 0; Left
    /// and Right step by one and Up and Down by Cols, and a move that would leave the grid keeps
    /// focus in place. With 3 columns and 6 items, Down from 4 would reach 7, so focus stays at 4.
    /// The key is always passed on to the base class.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      int focused = _lastFocused;
      Keys keyCode = (keyData & Keys.KeyCode);

      switch (keyCode)
      {
        case Keys.Left:
          if (_lastFocused == -1)
          {
            focused = 0;
            break;
          }
          if (_lastFocused > 0)
          {
            focused = _lastFocused - 1;
          }
          break;
        case Keys.Right:
          if (_lastFocused == -1)
          {
            focused = 0;
            break;
          }
          if (_lastFocused < (Items.Count - 1))
          {
            focused = _lastFocused + 1;
          }
          break;
        case Keys.Up:
          if (_lastFocused == -1)
          {
            focused = 0;
            break;
          }
          if ((_lastFocused - Cols) >= 0)
          {
            focused = _lastFocused - Cols;
          }
          break;
        case Keys.Down:
          if (_lastFocused == -1)
          {
            focused = 0;
            break;
          }
          if ((_lastFocused + Cols) < Items.Count)
          {
            focused = _lastFocused + Cols;
          }
          break;
      }
      if (focused != _lastFocused)
      {
        // A plain arrow key replaces the selection, Shift extends it and Control adds to it.
        if (!_keyShift && !_keyControl)
        {
          _newSelection = true;
        }
        AddMultiSelectionTo(focused);
        _lastFocused = focused;
        _lastSelected = focused;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void AddMultiSelectionTo(int focused)
    {
      AddMultiSelectionTo(focused, true);
    }

    /// <summary>
    /// With Shift held, every item from the new focus to the anchor is selected, both ends
    /// included; an anchor of -1 makes the range start at -1, which AddSelection skips.
    /// </summary>
    private void AddMultiSelectionTo(int focused, Boolean shiftFocus)
    {
      if (_keyShift)
      {
        int first = Math.Min(focused, _lastSelected);
        int last = Math.Max(focused, _lastSelected);
        for (int itemIndex = first; itemIndex <= last; itemIndex++)
        {
          AddSelection(itemIndex, shiftFocus);
        }
        return;
      }
      if (focused >= 0)
      {
        AddSelection(focused, shiftFocus);
      }
    }
    #endregion
    /// <summary>
    /// Predicate for FindIndex; the item to match comes through the static _matchItem because the
    /// predicate receives only the candidate. Tag is compared by reference.
    /// </summary>
    private static Boolean matchTag(ListViewItem item)
    {
      return (_matchItem.Tag == item.Tag);
    }

    /// <summary>
    /// Rebuilds SelectedItems after Items has been refilled, matching old selections to new items
    /// by Tag; old items without a matching Tag are dropped, and each match is marked selected and
    /// focused.
    /// </summary>
    internal void Reselect()
    {
      VideoListViewItems oldSelected = this.SelectedItems;
      SelectedItems = new VideoListViewItems(this, false);
      foreach (ListViewItem item in oldSelected)
      {
        _matchItem = item;
        int i = -1;
        if ((i = Items.FindIndex(matchTag)) >= 0)
        {
          Items[i].Selected = true;
          Items[i].Focused = true;
          SelectedItems.Add(Items[i]);
        }
      }
      oldSelected.Clear();
    }

    /// <summary>
    /// Static, so it is shared by every VideoListView and keeps the last item Reselect tried to
    /// match.
    /// </summary>
    private static ListViewItem _matchItem;

    private void VideoListView_Leave(object sender, EventArgs e)
    {
    }

    private Boolean _alowDblClick;

    /// <summary>
    /// Double-clicks on empty space or made with another button are dropped here.
    /// </summary>
    protected override void OnDoubleClick(EventArgs e)
    {
      if (_alowDblClick)
      {
        base.OnDoubleClick(e);
      }
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// The tooltip and its timer are created in the constructor outside components, so they are
    /// disposed here directly.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        
        tooltip.Dispose();
        tooltipTimer.Stop();
        tooltipTimer.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.SuspendLayout();
      //
      // VideoListView
      //
      this.Name = "VideoListView";
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.VideoListView_MouseMove);
      this.Leave += new System.EventHandler(this.VideoListView_Leave);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.VideoListView_MouseDown);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VideoListView_MouseUp);
      this.ResumeLayout(false);

    }
    #endregion
    
  }
}
