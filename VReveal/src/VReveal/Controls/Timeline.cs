using System;
using System.Windows.Forms;
using System.Drawing;

namespace VReveal.Controls
{
    /// <summary>
    /// Summary description for Timeline.
    /// </summary>
    public partial class Timeline : UserControl
    {
        /// <summary>
        /// Event raised by the <see cref="SelectionStart"/> property when the value is changed.
        /// </summary>
        public event EventHandler SelectionStartChanged;
        /// <summary>
        /// Event raised by the <see cref="SelectionEnd"/> property when the value is changed.
        /// </summary>
        public event EventHandler SelectionEndChanged;
        /// <summary>
        /// Event raised when the selection start thumb is dragged.
        /// </summary>
        public event EventHandler StartThumbDrag;
        /// <summary>
        /// Event raised when the selection end thumb is dragged.
        /// </summary>
        public event EventHandler EndThumbDrag;
        /// <summary>
        /// Event raised by the <see cref="Value"/> property when the value is changed.
        /// </summary>
        public event EventHandler PositionChanged;

        /// <summary>
        /// Gets or sets the maximum value of the movable slider.
        /// </summary>
        public int Maximum
        {
            get
            {
                // The track bar is hidden but holds the state the getters read, and the stripe is
                // the visible copy that setters keep in step.
                return trackBar.Maximum;
            }
            set
            {
                trackBar.Maximum = value;
                // Both controls share one range. Setting only one would let their values and
                // selections drift apart.
                stripeSelection.Maximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the movable slider.
        /// </summary>
        public int Value
        {
            get
            {
                return trackBar.Value;
            }
            set
            {
                // While the user drags the slider or holds a stripe marker, values set here are
                // dropped rather than queued, so the playhead is not moved under the pointer
                // mid-drag.
                if (!trackBar.Scrolling && stripeSelection.SelectedMarker == StripeSelection.Marker.None)
                {
                    trackBar.Value = value;
                    stripeSelection.Value = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether selection is enabled. 
        /// </summary>
        public bool Selection
        {
            get
            {
                return trackBar.HasSelection;
            }
            set
            {
                trackBar.HasSelection = value;
                stripeSelection.HasSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum allowed selection length.
        /// </summary>
        public int MinimumSelection
        {
            get
            {
                return trackBar.MinimumSelection;
            }
            set
            {
                trackBar.MinimumSelection = value;
                stripeSelection.MinimumSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets the selection start value.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                return trackBar.SelectionStart;
            }
            set
            {
                trackBar.SelectionStart = value;
                // The stripe gets the value the track bar kept rather than the raw input, so both
                // hold the same start even if the track bar alters what it is given.
                stripeSelection.SelectionStart = trackBar.SelectionStart;
            }
        }

        /// <summary>
        /// Gets or sets the selection end value.
        /// </summary>
        public int SelectionEnd
        {
            get
            {
                return trackBar.SelectionEnd;
            }
            set
            {
                trackBar.SelectionEnd = value;
                // Read back from the track bar for the same reason as the selection start.
                stripeSelection.SelectionEnd = trackBar.SelectionEnd;
            }
        }

        /// <summary>
        /// Gets or sets whether fadein is enabled.
        /// </summary>
        public bool HasFadeIn
        {
            get
            {
                return stripeSelection.HasFadeIn;
            }
            set
            {
                stripeSelection.HasFadeIn = value;
            }
        }

        /// <summary>
        /// Gets or sets whether fadeout is enabled.
        /// </summary>
        public bool HasFadeOut
        {
            get
            {
                return stripeSelection.HasFadeOut;
            }
            set
            {
                stripeSelection.HasFadeOut = value;
            }
        }

        /// <summary>
        /// Gets or sets the fadein length.
        /// </summary>
        public int FadeInLength
        {
            get
            {
                // Fade lengths and flags live only on the stripe. The track bar has no fade state,
                // so these bypass it.
                return stripeSelection.FadeInLength;
            }
            set
            {
                stripeSelection.FadeInLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the fadeout length.
        /// </summary>
        public int FadeOutLength
        {
            get
            {
                return stripeSelection.FadeOutLength;
            }
            set
            {
                stripeSelection.FadeOutLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected image.
        /// </summary>
        public Image StripeImage
        {
            get
            {
                return stripeSelection.Image;
            }
            set
            {
                stripeSelection.Image = value;
            }
        }

        /// <summary>
        /// Indicates whether the whole form processes keyboard input besides this user control.
        /// </summary>
        public bool ProcessKeyboard = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Timeline"/> class.
        /// </summary>
        public Timeline()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Double buffer
            this.SetStyle(ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            stripeSelection.Value = trackBar.Value;
            OnPositionChanged();
        }

        private void OnPositionChanged()
        {
            // Focus is taken on every position change, including ones caused by dragging a
            // selection edge.
            this.Focus();

            // All events here pass this Timeline as sender and null as the event args, so handlers
            // must not read e.
            if (PositionChanged != null)
                PositionChanged(this, null);
        }

        private void stripeSelection_SelectionStartChanged(object sender, EventArgs e)
        {
            // The track bar's selection is updated before anything else, so the SelectionStart
            // getter already returns the new start when the events below fire.
            trackBar.SelectionStart = stripeSelection.SelectionStart;
            // Moving a selection edge also moves the playhead to that edge, so PositionChanged
            // fires before SelectionStartChanged.
            stripeSelection.Value = stripeSelection.SelectionStart;
            trackBar.Value = stripeSelection.SelectionStart;
            OnPositionChanged();
            OnSelectionStartChanged();
        }

        private void stripeSelection_SelectionEndChanged(object sender, EventArgs e)
        {
            // Same order as for the start edge. The playhead jumps to the new end before
            // SelectionEndChanged is raised.
            trackBar.SelectionEnd = stripeSelection.SelectionEnd;
            stripeSelection.Value = stripeSelection.SelectionEnd;
            trackBar.Value = stripeSelection.SelectionEnd;
            OnPositionChanged();
            OnSelectionEndChanged();
        }

        private void stripeSelection_Scroll(object sender, EventArgs e)
        {
            // The stripe is repainted explicitly after its own scroll so the playhead is redrawn
            // at the new value.
            trackBar.Value = stripeSelection.Value;
            stripeSelection.Invalidate();
            OnPositionChanged();
        }

        private void OnSelectionStartChanged()
        {
            if (SelectionStartChanged != null)
            {
                SelectionStartChanged(this, null);
            }
        }

        private void OnSelectionEndChanged()
        {
            if (SelectionEndChanged != null)
            {
                SelectionEndChanged(this, null);
            }
        }

        private void stripeSelection_StartThumbDrag(object sender, EventArgs e)
        {
            if (StartThumbDrag != null)
            {
                StartThumbDrag(this, null);
            }
        }

        private void stripeSelection_EndThumbDrag(object sender, EventArgs e)
        {
            if (EndThumbDrag != null)
            {
                EndThumbDrag(this, null);
            }
        }

    }
}
