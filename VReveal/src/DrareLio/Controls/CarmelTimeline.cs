/*
 * A slider control with a draggable thumb over a track, an optional highlighted selection range
 * bounded by two draggable markers, and orange lines at stored frame positions. Integer values are
 * mapped linearly onto the pixel width of panelTrack: UpdateThumbPos, UpdateSelection and
 * SetMarker*Position turn values into pixel offsets, while the mouse handlers and
 * GetLeft/RightMarkerPos turn pixels back into values. The selection and the markers feed each
 * other: setting SelectionStart/End moves a marker with updateSelection false, and moving a marker
 * sets SelectionStart/End. Thumb drags, arrow keys and marker drags only raise flags, which
 * timerPosition_Elapsed turns into events on the UI thread, while clicks on the track raise
 * PositionChanged at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

namespace DrareLio.Controls
{
  public partial class CarmelTimeline : UserControl
  {
    private int _maximum = 1000;
    /// <summary>
    /// Smallest gap allowed between selectionStart and selectionEnd; it is read through
    /// MinimumSelection, which caps it at _maximum.
    /// </summary>
    private int minimumSelection = 1000;
    private int selectionStart;
    private int selectionEnd = 1000;
    private bool selection;
    private bool markersVisible;

    /// <summary>
    /// Step used by the Left and Right arrow keys in ProcessDialogKey.
    /// </summary>
    public int PageSize = 1000;

    public bool ProcessKeyboard = true;

    // Added for Navigation Timeline
    List<double> framesPositions = new List<double>();
    /// <summary>
    /// Gates panelTrack_Paint; while false, framesPositions is stored but not drawn.
    /// </summary>
    public bool DrawFramesPositions;


    Point ptDown = new Point(0, 0);
    /// <summary>
    /// True from a thumb mouse down until the mouse is released; while set, the Value setter
    /// ignores writes and panelTrack_MouseMove moves the thumb.
    /// </summary>
    bool bDragging = false;
    int thumbPos;
		/// <summary>
		/// Pending PositionChanged raised by timerPosition_Elapsed, which then clears the flag.
		/// </summary>
		bool positionChanged=false;
    /// <summary>
    /// Stops panelTrack_MouseMove from running again while a previous call is still raising events.
    /// </summary>
    bool mouseMoveBusy;
    /// <summary>
    /// Screen X of the mouse and the marker's Left when a marker was pressed; each timer tick adds
    /// the mouse movement since then to MarkerImageX.
    /// </summary>
    private int MarkerMouseX;
    private int MarkerImageX;
    /// <summary>
    /// Polls the mouse every 25 ms while a marker holds mouse capture, and stops itself once
    /// neither marker does.
    /// </summary>
    System.Windows.Forms.Timer timerMoveMarkers = new System.Windows.Forms.Timer();

    public event EventHandler SelectionStartChanged;
    public event EventHandler SelectionEndChanged;
    public event EventHandler MarkerLeftChanged;
    public event EventHandler MarkerRightChanged;
    public event EventHandler StartThumbDrag;
    public event EventHandler EndThumbDrag;
    public event EventHandler PositionChanged;
    /// <summary>
    /// Set by the MarkerLeftPosition setter and turned into MarkerLeftChanged by
    /// timerPosition_Elapsed; the right-marker pair works the same way.
    /// </summary>
    private bool sendMarkerLeftChanged;
    private int _markerLeftPosition;
    private bool sendMarkerRightChanged;
    private int _markerRightPosition;

    /// <summary>
    /// Changing the height re-centres the thumb vertically on the track through UpdateThumbPos.
    /// </summary>
    public int ThumbHeight
    {
      get { return buttonThumb.Height; }
      set 
      {
        buttonThumb.Height = value;
        UpdateThumbPos();
      }
    }
    public int Maximum
    {
      get { return _maximum; }
      set
      {
        _maximum = value;
        UpdateThumbPos();
      }
    }
    /// <summary>
    /// Moves the thumb without raising PositionChanged; writes made during a drag are dropped, so
    /// the user's drag is not overridden.
    /// </summary>
    public int Value
    {
      get { return _value; }
      set
      {
        if (!bDragging)
        {
          _value = value;
          UpdateThumbPos();
        }
      }
    }

    private int _value;

    public bool Selection
    {
      get { return selection; }
      set 
      {
        selection = value;
        UpdateSelection();
      }
    }

    /// <summary>
    /// With the defaults (minimumSelection 1000) and Maximum set to 100 in the constructor, this
    /// returns 100.
    /// </summary>
    public int MinimumSelection
    {
      get { return Math.Min(minimumSelection, _maximum); }
      set { minimumSelection = value; }
    }
      
    /// <summary>
    /// Clamps only from above, to selectionEnd - MinimumSelection: with end 80 and minimum 10,
    /// setting 75 stores 70. The marker is moved with updateSelection false, so it does not set
    /// SelectionStart again, and the event fires only on a real change.
    /// </summary>
    public int SelectionStart
    {
      get { return selectionStart; }
      set 
      {
        if (value > selectionEnd - MinimumSelection)
        {
          value = selectionEnd - MinimumSelection;
        }
        if (selectionStart != value)
        {
          selectionStart = value;
          UpdateSelection(false);
          SetMarkerLeftPosition(value, false);
          if (SelectionStartChanged != null)
          {
            SelectionStartChanged(this, new EventArgs());
          }
        }
      }
    }

		/// <summary>
		/// Mirror of SelectionStart: with start 20 and minimum 10, setting 25 stores 30.
		/// </summary>
		public int SelectionEnd
    {
      get { return selectionEnd; }
      set
      {
        if (value < selectionStart + MinimumSelection)
        {
          value = selectionStart + MinimumSelection;
        }
        if (selectionEnd != value)
        {
          selectionEnd = value;
					UpdateSelection(false);
          SetMarkerRightPosition(value, false);
          if (SelectionEndChanged != null)
          {
            SelectionEndChanged(this, new EventArgs());
          }
        }
      }
    }

    /// <summary>
    /// Places both markers straight from the selection values, without the clamping in
    /// SetMarker*Position; the left marker's right edge and the right marker's left edge sit at the
    /// value.
    /// </summary>
    public void ForceSelection()
    {
      int left = panelTrack.Left - pictMarkerLeft.Width;
      int imgX = left + (int)Math.Round(((double)selectionStart * (double)panelTrack.Width / this.Maximum));
      pictMarkerLeft.Left = imgX;

      left = panelTrack.Left;
      imgX = left + (int)Math.Round(((double)selectionEnd * (double)panelTrack.Width / this.Maximum));
      pictMarkerRight.Left = imgX;


    }

    public bool ButtonFocused { get { return buttonThumb.Focused; } }

    /// <summary>
    /// markersVisible is stored before UpdateMarkersPos runs, because SetMarker*Position returns at
    /// once while it is false; setting Selection to true also calls UpdateSelection, which places
    /// the markers again.
    /// </summary>
    public bool MarkersVisible
    {
      get {return markersVisible;}
      set
      {
        markersVisible = value;
        if (value)
        {
          UpdateMarkersPos();
    		  this.Selection = true; // * There is no Markers without selection
        }
				pictMarkerLeft.Visible = value;
        pictMarkerRight.Visible = value;
      }
    }

    /// <summary>
    /// MarkersVisible is still false here, so the two SetMarker*Position calls return without
    /// moving anything.
    /// </summary>
    public CarmelTimeline()
    {
      InitializeComponent();
      this.SetStyle(ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			DoubleBuffered=true;
      Maximum = 100;
      Value = 0;

      pictMarkerLeft.Visible = true;
      pictMarkerRight.Visible = true;
      SetMarkerLeftPosition(0);
      SetMarkerRightPosition(this.Maximum);

      timerMoveMarkers.Interval = 25;
      timerMoveMarkers.Tick += new EventHandler(timerMoveMarkers_Tick);
    }
    
    #region SliderCode

    /// <summary>
    /// Uses long arithmetic so the product cannot overflow int. Example: value 50, track width 229,
    /// Maximum 100 gives thumbPos 114, and with track Left 17 and a 24-px thumb, Left = 114 + 17 -
    /// 12 = 119, which centres the thumb on the value.
    /// </summary>
    void UpdateThumbPos()
    {
      if (_maximum == 0)
      {
        _value = 0;
        thumbPos = 0;
      }
      else
      {
        thumbPos = (int)(((long)_value * (long)panelTrack.Width) / _maximum);
      }

      if (thumbPos > panelTrack.Width)
      {
        thumbPos = panelTrack.Width; 
      }

      int imgX = thumbPos + panelTrack.Left - buttonThumb.Width / 2;
      buttonThumb.Left = imgX;
      // Centres the thumb vertically on the track: top 9, track height 7 and thumb height 24 give
      // 9 - 8 = 1.
      buttonThumb.Top = panelTrack.Top - (buttonThumb.Height - panelTrack.Height) / 2;
      buttonThumb.Invalidate();
    }

    void UpdateSelection()
    {
      UpdateSelection(true);
    }

   /// <summary>
   /// Left is scaled to width - 2 and kept at 1 or more, while the width is scaled to the full
   /// width, rounded and capped at width - 2. Example: start 20, end 60, Maximum 100, width 229
   /// gives Left 45 (20*227/100) and Width 92 (40*229/100 + 0.5).
   /// </summary>
   void UpdateSelection(bool updateMarkers)
    {
      panelSelection.Visible = selection;
      if (selection)
      {
        panelSelection.Left = (int)((double)selectionStart * (double)(panelTrack.Width-2) / _maximum);
        if (panelSelection.Left < 1)
        {
          panelSelection.Left = 1;
        }
        
        if (selectionEnd <= selectionStart)
        {
          panelSelection.Width = 1;
        }
        else
        {
          panelSelection.Width = (int)((double)(selectionEnd - selectionStart) * (double)panelTrack.Width / _maximum + 0.5);
          if (panelSelection.Width > panelTrack.Width - 2)
          {
            panelSelection.Width = panelTrack.Width - 2;
          }
        }

      }
      if(updateMarkers)
      {
        UpdateMarkersPos();
      }
    }

   /// <summary>
   /// immediate raises PositionChanged synchronously; otherwise only the flag is set, so rapid
   /// changes are merged into one event per timer tick.
   /// </summary>
   void OnPositionChanged(bool immediate)
   {
     UpdateThumbPos();
     if (immediate)
     {
       if (PositionChanged != null)
       {
         PositionChanged(this, new EventArgs());
       }
     }
     else
     {
       positionChanged = true;
     }
   }

    #endregion

    #region Mouse events

    private void buttonThumb_MouseDown(object sender, MouseEventArgs e)
    {
      // panelTrack takes mouse capture, so later moves during the drag reach panelTrack_MouseMove
      // even over the thumb or outside the control.
      ptDown = new Point(e.Location.X + buttonThumb.Left - panelTrack.Left, e.Location.Y);
      panelTrack.Capture = true;
      bDragging = true;
      if (StartThumbDrag != null)
      {
        StartThumbDrag(this, new EventArgs());
      }
    }
    
    private void panelTrack_MouseMove(object sender, MouseEventArgs e)
    {
      if (mouseMoveBusy)
      {
        return;
      }
      mouseMoveBusy = true;
      if (bDragging)
      {
        Point pt = e.Location;
        if (pt.X < panelTrack.Width)
        {
          // Rounds to the nearest value: x 114 with Maximum 100 and width 229 gives 50. Points at
          // or beyond the right edge are skipped, so the value stays at its last one, and negative
          // x clamps to 0.
          int value = (int)((double)pt.X * (double)_maximum / panelTrack.Width + 0.5);
          if (value < 0)
          {
            value = 0;
          }
          if (value != _value)
          {
            thumbPos = pt.X;
            _value = value;
            OnPositionChanged(false);
          }
        }
      }
      mouseMoveBusy = false;
    }

    /// <summary>
    /// Ends a drag that panelTrack captured in buttonThumb_MouseDown.
    /// </summary>
    private void panelTrack_MouseUp(object sender, MouseEventArgs e)
    {
      panelTrack.Capture = false;
      bDragging = false;
      if (EndThumbDrag != null)
      {
        EndThumbDrag(this, new EventArgs());
      }
    }

    /// <summary>
    /// Jumps the thumb to the clicked pixel and raises PositionChanged at once, even if the value
    /// is unchanged.
    /// </summary>
    private void panelTrack_MouseClick(object sender, MouseEventArgs e)
    {
      thumbPos = e.Location.X;
      _value = (int)((double)thumbPos * (double)_maximum / panelTrack.Width + 0.5);
      OnPositionChanged(true);
    }

    private void panelSelection_MouseClick(object sender, MouseEventArgs e)
    {
      // panelSelection lies inside panelTrack, so its Left is added to turn the click into a track
      // coordinate.
      thumbPos = e.Location.X + panelSelection.Left;
      int value = (int)((double)thumbPos * (double)_maximum / panelTrack.Width + 0.5);
      if (value != _value)
      {
        _value = value;
        OnPositionChanged(true);
      }
    }


    private void panelTrack_Resize(object sender, EventArgs e)
    {
      UpdateThumbPos();
      UpdateSelection();
    }

    /// <summary>
    /// A step happens only when a full PageSize fits: with PageSize 1000, Value 1500 becomes 500
    /// but Value 800 stays put. The key is consumed either way.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      if(ProcessKeyboard)
      {
        if (keyData == Keys.Left)
        {
          if (Value > PageSize)
          {
            Value -= PageSize;
            OnPositionChanged(false);
          }
          return true;
        }
        else if (keyData == Keys.Right)
        {
          if (Value < Maximum - PageSize)
          {
            Value += PageSize;
            OnPositionChanged(false);
          }
          return true;
        }
      }
      return base.ProcessDialogKey(keyData);
    }

    private void buttonThumb_MouseUp(object sender, MouseEventArgs e)
    {
      bDragging = false;
      if (EndThumbDrag != null)
      {
        EndThumbDrag(this, new EventArgs());
      }
    }

    #endregion

    private void CustomTrackBar_Resize(object sender, EventArgs e)
    {
      // Leaves 17 px on each side for the markers: a width of 263 gives a track of 229, as in the
      // designer layout.
      panelTrack.Width = this.Width - 34;
      panelTrack.Top = this.Padding.Top;
      pictMarkerLeft.Top = panelTrack.Bottom;
      pictMarkerRight.Top = pictMarkerLeft.Top;
      // Shrinks or grows the control so it ends at the bottom of the markers.
      this.Height = pictMarkerLeft.Bottom;
    }
		
    #region Navigation Timeline methods

    private void panelTrack_Paint(object sender, PaintEventArgs e)
    {
      if (!this.DrawFramesPositions)
        return;

      if (framesPositions.Count == 0)
        return;

      Graphics g = e.Graphics;
      Pen p = new Pen(Color.Orange, 2);

      double percent;
      double trackWidth;
      int x;

      // Each value is a percent of the control's width minus the thumb width: a width of 263 and a
      // 24-px thumb give 239, and 50 maps to Convert.ToInt32(119.5) = 120. Values above 100 are
      // skipped.
      foreach (double val in this.framesPositions)
      {
        percent = val;

        if (percent <= 100)
        {
          trackWidth = (double)(this.Width - buttonThumb.Width);
          x = Convert.ToInt32(trackWidth * percent / 100);

          g.DrawLine(p, x, 0, x, this.Height);
        }

      }
    }

    /// <summary>
    /// Duplicates are found by exact double equality, so values that differ only slightly are both
    /// kept.
    /// </summary>
    public void AddFramePos(double value)
    {      // Added for marks
      // Check for duplicates
      if (this.framesPositions.IndexOf(value) == -1)
        this.framesPositions.Add(value);

      // redraw
      this.panelTrack.Invalidate();
    }

    /// <summary>
    /// Removes the first equal value; a value not in the list changes nothing.
    /// </summary>
    public void DelFramePos(double value)
    {      // Added for marks, del from list
      this.framesPositions.Remove(value);

      // redraw
      this.panelTrack.Invalidate();
    }

    public void ClearFramesPos()
    {      // Added for marks, del from list
      this.framesPositions.Clear();
      // redraw
      this.panelTrack.Invalidate();
    }
    #endregion Navigation Timeline methods
    
    /// <summary>
    /// The marker's new pixel Left is its Left at press plus the mouse movement since then. It is
    /// converted to a value and assigned through the MarkerLeft/RightPosition property, which also
    /// flags the change event.
    /// </summary>
    private void timerMoveMarkers_Tick(object sender, EventArgs e)
		{
      int mouseX = Control.MousePosition.X;

      int delta = mouseX - this.MarkerMouseX;
      int imagePos = this.MarkerImageX + delta;
      if (pictMarkerLeft.Capture)
      {
        this.MarkerLeftPosition = GetLeftMarkerPos(imagePos);
      }
      else if (pictMarkerRight.Capture)
      {
        this.MarkerRightPosition = GetRightMarkerPos(imagePos);
      }
      else
      {
        timerMoveMarkers.Stop();
      }
		}

    /// <summary>
    /// Inverse of SetMarkerLeftPosition, whose right edge marks the value: with track Left 17 and
    /// marker width 17, pixel 114 on a 229-px track with Maximum 100 gives 50.
    /// </summary>
    private int GetLeftMarkerPos(int imagePos)
    {
      int left = panelTrack.Left - pictMarkerLeft.Width;
      double x = Maximum * (double)(imagePos - left) / panelTrack.Width;
      int pos = (int)Math.Round(x);
      return pos;
    }

    public int MarkerLeftPosition
    {
      get { return _markerLeftPosition; }
      set 
      {
        if (value != _markerLeftPosition)
        {
          _markerLeftPosition = value;
          this.SetMarkerLeftPosition(value);
          sendMarkerLeftChanged = true;
        }
      }
    }

    private void SetMarkerLeftPosition(int value)
    {
      SetMarkerLeftPosition(value, true);
    }

    /// <summary>
    /// Keeps the marker between the track's left end and MinimumSelection pixels (10 of 100 on 229
    /// px is 23 px) left of the right marker. If that bound falls left of the track, the marker is
    /// pinned there and the right marker is pushed to this value + MinimumSelection. SelectionStart
    /// is then read back from the final pixel; its setter calls here again with updateSelection
    /// false, which ends the recursion.
    /// </summary>
    private void SetMarkerLeftPosition(int value, bool updateSelection)
    {
      if (!this.MarkersVisible)
          return;

      int left = panelTrack.Left - pictMarkerLeft.Width;
      int min = (int)Math.Round(MinimumSelection  * (double)panelTrack.Width / this.Maximum);
      int imgX = left + (int)Math.Round(value * (double)panelTrack.Width / this.Maximum);
      if (imgX < left)
      {
        imgX = left;
      }
      if (imgX > pictMarkerRight.Left - pictMarkerLeft.Width - min)
      {
        imgX = pictMarkerRight.Left - pictMarkerLeft.Width - min;
      }

      if (imgX < left)
      {
        imgX = left;
        pictMarkerLeft.Left = imgX;
        SetMarkerRightPosition(GetLeftMarkerPos(imgX) + MinimumSelection, false);
      }
      pictMarkerLeft.Left = imgX;
      buttonThumb.Invalidate();

      if (updateSelection)
      {
        SelectionStart = GetLeftMarkerPos(imgX);
      }
    }

    private void pictMarkerLeft_MouseDown(object sender, MouseEventArgs e)
    {
      // Drops anchoring so that layout changes cannot move the marker during the drag.
      pictMarkerLeft.Anchor = AnchorStyles.None;
      pictMarkerLeft.Capture = true;
      MarkerMouseX = Control.MousePosition.X;
      MarkerImageX = pictMarkerLeft.Left;
      timerMoveMarkers.Start();
    }

    /// <summary>
    /// Inverse of SetMarkerRightPosition, whose left edge marks the value.
    /// </summary>
    int GetRightMarkerPos(int imagePos)
    {
      int left = panelTrack.Left;
      double x = Maximum * (double)(imagePos - left) / panelTrack.Width;
      int pos = (int)Math.Round(x);
      return pos;
    }

    public int MarkerRightPosition
    {
      get { return _markerRightPosition; }
      set
      {
        if (value != _markerRightPosition)
        {
          _markerRightPosition = value;
          SetMarkerRightPosition(value);
          sendMarkerRightChanged = true;
        }
      }
    }

    private void SetMarkerRightPosition(int value)
    {
      SetMarkerRightPosition(value, true);
    }
    /// <summary>
    /// Mirror of SetMarkerLeftPosition: the marker is kept between the track's right end and
    /// MinimumSelection pixels right of the left marker. When pinned at the right end, the left
    /// marker is moved back by MinimumSelection.
    /// </summary>
    private void SetMarkerRightPosition(int value, bool updateSelection)
    {
      if (!this.MarkersVisible)
        return;

      int left = panelTrack.Left;
      int min = (int)Math.Round(MinimumSelection * (double)panelTrack.Width / this.Maximum);
      int imgX = left + (int)Math.Round(value * (double)panelTrack.Width / this.Maximum);
      if (imgX > panelTrack.Right)
      {
        imgX = panelTrack.Right;
      }
      if (imgX < pictMarkerLeft.Left + pictMarkerLeft.Width + min)
      {
        imgX = pictMarkerLeft.Left + pictMarkerLeft.Width + min;
      }

      if (imgX > panelTrack.Right)
      {
        imgX = panelTrack.Right;
        pictMarkerRight.Left = imgX;
        SetMarkerLeftPosition(GetLeftMarkerPos(imgX) - MinimumSelection, false);
      }
      pictMarkerRight.Left = imgX;
      buttonThumb.Invalidate();

      if (updateSelection)
      {
        SelectionEnd = GetRightMarkerPos(imgX);
      }
    }

    private void pictMarkerRight_MouseDown(object sender, MouseEventArgs e)
    {
      pictMarkerRight.Anchor = AnchorStyles.None;
      pictMarkerRight.Capture = true;
      MarkerMouseX = Control.MousePosition.X;
      MarkerImageX = pictMarkerRight.Left;
      timerMoveMarkers.Start();
    }

    /// <summary>
    /// Uses updateSelection false, so placing the markers from the selection does not write the
    /// selection back.
    /// </summary>
    private void UpdateMarkersPos()
    {
      SetMarkerLeftPosition(selectionStart, false);
      SetMarkerRightPosition(selectionEnd, false);
    }

    private void pictMarkerLeft_MouseUp(object sender, MouseEventArgs e)
    {
      pictMarkerLeft.Capture = false;
      timerMoveMarkers.Stop();
    }

    private void pictMarkerRight_MouseUp(object sender, MouseEventArgs e)
    {
      pictMarkerRight.Capture = false;
      timerMoveMarkers.Stop();
    }

    /// <summary>
    /// Inclusive bounds test in this control's coordinates.
    /// </summary>
    bool isMouseOverControl(Control ctrl, int X, int Y)
    {
      return (ctrl.Left <= X && ctrl.Right >= X && ctrl.Top <= Y && ctrl.Bottom >= Y);
    }

    /// <summary>
    /// The thumb can cover a marker, so a press on the thumb is turned into control coordinates and
    /// forwarded to whichever marker lies under it.
    /// </summary>
    private void buttonThumb_TraverseMouseDown(object sender, MouseEventArgs e)
    {
      if (isMouseOverControl(pictMarkerLeft, buttonThumb.Left + e.X, buttonThumb.Top + e.Y))
      {
        pictMarkerLeft_MouseDown(sender, e);
      }
      else if (isMouseOverControl(pictMarkerRight, buttonThumb.Left + e.X, buttonThumb.Top + e.Y))
      {
        pictMarkerRight_MouseDown(sender, e);
      }
    }

    private void buttonThumb_TraverseMouseUp(object sender, MouseEventArgs e)
    {
      if (isMouseOverControl(pictMarkerLeft, buttonThumb.Left + e.X, buttonThumb.Top + e.Y))
      {
        pictMarkerLeft_MouseUp(sender, e);
      }
      else if (isMouseOverControl(pictMarkerRight, buttonThumb.Left + e.X, buttonThumb.Top + e.Y))
      {
        pictMarkerRight_MouseUp(sender, e);
      }
    }

    /// <summary>
    /// Shows the hand cursor only while the pointer over the thumb is also over a marker.
    /// </summary>
    private void buttonThumb_TraverseMouseMove(object sender, MouseEventArgs e)
    {
      bool overMarkers = isMouseOverControl(pictMarkerLeft, buttonThumb.Left + e.X, buttonThumb.Top + e.Y) || isMouseOverControl(pictMarkerRight, buttonThumb.Left + e.X, buttonThumb.Top + e.Y);
      CustomThumb btn = (CustomThumb)sender;
      btn.Cursor = overMarkers ? Cursors.Hand : Cursors.Default;
    }

    private void MarkerMouseEnter(object sender, EventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      pic.Cursor = Cursors.Hand;
    }

    private void MarkerMouseLeave(object sender, EventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      pic.Cursor = Cursors.Default;
    }

    private void buttonThumb_MouseLeave(object sender, EventArgs e)
    {
      buttonThumb.Cursor = Cursors.Default;
    }
     
		/// <summary>
		/// SynchronizingObject is this control, so the handler runs on the UI thread at the default
		/// 100 ms interval. PositionChanged is posted through BeginInvoke while the marker events
		/// are raised directly, and each flag is cleared even when no handler is attached.
		/// </summary>
		private void timerPosition_Elapsed(object sender, ElapsedEventArgs e)
		{
			if(positionChanged && PositionChanged!=null)
			{
				BeginInvoke(PositionChanged,this,new EventArgs());
			}
			positionChanged=false;
			if(sendMarkerLeftChanged && MarkerLeftChanged!=null)
			{
			  MarkerLeftChanged(this, new EventArgs());
      }
      sendMarkerLeftChanged = false;
			if(sendMarkerRightChanged && MarkerRightChanged!=null)
			{
        MarkerRightChanged(this, new EventArgs());
      }
      sendMarkerRightChanged = false;
		}
  }
}
