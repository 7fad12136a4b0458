/*
 * Tracks a vertical scroll offset for a panel whose content can be taller than its parent, and
 * keeps a linked WelvifenVScrollBar in step with it. Setting VerticallyScrolledPosition clamps the
 * value to the scrollable range and raises PanelScrolling with the distance moved.
 * SetVerticallyScrolledPosition instead clamps against a caller-given content height and moves the
 * bar rather than raising the event. Each layout pass recomputes the bar's Maximum, LargeChange
 * and Value from VirtualHeight and the parent's height, then posts any change in the bar's
 * visibility through BeginInvoke. Panel and bar hold references to each other, which the
 * VScrollBar setter keeps paired.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalvaTia
{
    public class WelvifenScrollablePanel : WelvifenPanel
    {
        public WelvifenScrollablePanel()
        {

            // These private events are raised only through BeginInvoke in SetScrollBarValues; the
            // handlers toggle the bar's visibility.
            this.ShowScroller += new EventHandler(this.WelvifenScrollablePanel_ShowScroller);
            this.HideScroller += new EventHandler(this.WelvifenScrollablePanel_HideScroller);
        }

        /// <summary>
        /// Raised with the previous position minus the new one, so scrolling down gives a negative
        /// offset.
        /// </summary>
        public event PanelScrollingEventHandler PanelScrolling;

        [Browsable(false)]
        public int VerticallyScrolledPosition
        {
            get { return _verticallyScrolledPosition; }
            set
            {
                // The event fires even when the offset is 0, and any exception from a handler is
                // swallowed.
                int offset = this.doSetVerticallyScrolledPosition(value);
                try
                {
                    if (PanelScrolling != null)
                    { PanelScrolling(this, new PanelScrollingEventArgs(offset)); }
                }
                catch (Exception ex)
                {
                }
            }
        }

        public void SetVerticallyScrolledPosition(int value, int contentHeight)
        {
            // A repeated value does nothing, so the bar is not touched.
            if (_verticallyScrolledPosition == value) { return; }

            int lastPosition = _verticallyScrolledPosition;

            int virtualHeight = contentHeight;
            // The full parent height is used as the window here, without subtracting padding.
            int displayWindow = this.Parent.Height;

            // The position is clamped to the range 0 to max(0, content minus window). With content
            // 500 and window 200, a request of 400 becomes 300; with content 150, any request
            // becomes 0.
            if (value < 0)
            {
                _verticallyScrolledPosition = 0;
            }
            else
            { _verticallyScrolledPosition = (value > (virtualHeight - displayWindow)) ? Math.Max(0, virtualHeight - displayWindow) : value; }
            // The bar is updated only when clamping actually moved the position.
            if (lastPosition == _verticallyScrolledPosition) { return; }

            if (lastPosition != _verticallyScrolledPosition)
            {
                this.VScrollBar.SetValueWithoutScrollingEvent(_verticallyScrolledPosition, contentHeight);
            }
        }

        private int doSetVerticallyScrolledPosition(int value)
        {
            // In design mode or HideScroller mode the position is pinned at 0 and a zero offset is
            // reported.
            if (this.DesignMode || VScrollMode == WelvifenPanelVScrollMode.HideScroller)
            {
                _verticallyScrolledPosition = 0;
                return 0;
            }

            if (_verticallyScrolledPosition == value) { return 0; }

            int lastPosition = _verticallyScrolledPosition;

            int virtualHeight = this.VirtualHeight();
            int displayWindow = this.Parent.Height;

            if (value < 0)
            {
                _verticallyScrolledPosition = 0;
            }
            else
            { _verticallyScrolledPosition = (value > (virtualHeight - displayWindow)) ? (virtualHeight - displayWindow) : value; }
            if (lastPosition == _verticallyScrolledPosition) { return 0; }
            return lastPosition - _verticallyScrolledPosition;
        }

        public WelvifenVScrollBar VScrollBar
        {
            get { return _vScrollBar; }
            set
            {
                this.SetVScrollBar(value);
            }
        }


        //******************** Public Attributes **********************
        public bool ScrollValueRelativeToMaximum = false;


        //******************** Functions to be overriden
        public virtual int VirtualHeight()
        {
            int height = 0;
            if (this.VScrollMode == WelvifenPanelVScrollMode.HideScroller)
            {
                // minTop starts at 0, so it never rises above 0. Visible children spanning 10..60
                // and 80..200 give 200 - 0 = 200.
                int maxBottom = 0;
                int minTop = 0;
                foreach (Control c in this.Controls)
                {
                    if (c.Visible)
                    {
                        minTop = Math.Min(minTop, c.Top);
                        maxBottom = Math.Max(maxBottom, c.Bottom);
                    }
                }
                height = maxBottom - minTop;
            }
            else
            {
                foreach (Control c in this.Controls)
                {
                    // The height of every child is added, visible or not, regardless of where it
                    // sits.
                    height += c.Bottom - c.Top;
                }
            }
            return height;
        }

        //******** VScrollMode is a property that indicates how 
        //the panel should be laid out vertically
        public WelvifenPanelVScrollMode VScrollMode
        {
            get
            { return _vScrollMode; }
            set
            {
                // The reset runs under the old mode, before the new mode is stored.
                this.VerticallyScrolledPosition = 0;
                _vScrollMode = value;
            }
        }

        //******************** Attributes **********************
        private WelvifenPanelVScrollMode _vScrollMode;
        private event EventHandler ShowScroller;
        private event EventHandler HideScroller;
        /// <summary>
        /// The current offset in pixels. It is 0 at the top.
        /// </summary>
        private int _verticallyScrolledPosition;
        private WelvifenVScrollBar _vScrollBar;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public void SetScrollBarValues()
        {
            // There is nothing to update without a bar, or while the panel is hidden.
            if (this.DesignMode) { return; }
            if (this.VScrollBar == null) { return; }
            if (this.Visible == false) { return; }

            int virtualHeight = this.VirtualHeight();
            // Unlike the position setters, the window here excludes the parent's top and bottom
            // padding.
            int displayWindow = this.Parent.Height - this.Parent.Padding.Top - this.Parent.Padding.Bottom;

            // When AutoScroll is on, the custom bar is never shown.
            bool wantToShowScrollBar = (!AutoScroll && (displayWindow < virtualHeight));
            bool willScrollbarVisibilityChange = this.VScrollBar.Visible != wantToShowScrollBar;

            if (wantToShowScrollBar)
            {
                // This must be read before Maximum and LargeChange are overwritten below.
                int oldRange = this.VScrollBar.Maximum - this.VScrollBar.LargeChange;
                int range = virtualHeight - displayWindow;
                int newValue = this.VScrollBar.Value;

                this.VScrollBar.Maximum = virtualHeight;
                this.VScrollBar.LargeChange = displayWindow;

                if (this.ScrollValueRelativeToMaximum && oldRange != range && oldRange > 0)
                {
                    // Keeps the same proportion of the range. With an old range of 800, a new
                    // range of 400 and Value 400, the new value is 400*400/800 = 200.
                    newValue = (int)((double)(range * this.VScrollBar.Value) / oldRange);
                }
                // Shrinking content can leave the value past the new range, so it is pulled back
                // to the range.
                if (newValue > virtualHeight - displayWindow) { newValue = virtualHeight - displayWindow; }
                if (this.VScrollBar.Value != newValue) { this.VScrollBar.Value = newValue; }
            }
            else
            {
                // When the content fits, the bar spans exactly one page, with its value at 0.
                this.VScrollBar.Maximum = displayWindow;
                this.VScrollBar.LargeChange = displayWindow;
                this.VScrollBar.Value = 0;
            }
            this.VScrollBar.DoVScroll();

            try
            {
                if (willScrollbarVisibilityChange == true)
                {
                    // BeginInvoke posts the visibility change to run after this layout pass
                    // returns. Any exception, such as no window handle existing yet, is ignored.
                    this.BeginInvoke(wantToShowScrollBar ? ShowScroller : HideScroller);
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Assumes VScrollBar is still set when the posted call runs.
        /// </summary>
        private void WelvifenScrollablePanel_ShowScroller(object sender, EventArgs e)
        {
            this.VScrollBar.Visible = true;
        }
        private void WelvifenScrollablePanel_HideScroller(object sender, EventArgs e)
        {
            this.VScrollBar.Visible = false;
        }

        private void SetVScrollBar(WelvifenVScrollBar value)
        {
            // The old bar's back-link is cleared only if it still points at this panel, so a bar
            // already moved to another panel keeps its new link.
            if (_vScrollBar != null && _vScrollBar != value && _vScrollBar.PanelScroller == this)
            {
                _vScrollBar.PanelScroller = null;
            }
            _vScrollBar = value;
            if (value == null) { return; }
            // The back-link is assigned only if it differs, so it is not set again needlessly.
            if (_vScrollBar.PanelScroller != this)
            {
                _vScrollBar.PanelScroller = this;
            }
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs le)
        {
            base.OnLayout(le);
            if (this.DesignMode) { return; }
            // Scroll bar values are recomputed after every layout, because child sizes and the
            // parent size can change there.
            this.SetScrollBarValues();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }

    public class PanelScrollingEventArgs : EventArgs
    {
        /// <summary>
        /// Previous position minus new position. Moving from 100 to 300 gives -200.
        /// </summary>
        public int offset;

        public PanelScrollingEventArgs(int value)
        {
            offset = value;
        }
    }
}
