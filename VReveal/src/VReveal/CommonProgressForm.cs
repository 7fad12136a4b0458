/*
 * A progress popup for an owner form that can shrink to a small box at the owner's bottom-right
 * corner and grow back to its saved bounds. The Minimized setter calls Minimize or Restore, which
 * save or reapply sizes and then call PerformLayout. OnLayout then sets Bounds from _minimized and
 * those saved values. Subclasses hook in through Restoring, Minimizing and CancelClicked, mouse
 * handlers let the user drag the popup, and HideDelayed hides it on the timer's first tick.
 */
using System;
using System.Windows.Forms;
using DraneNia.Skin;
using System.Drawing;

namespace VReveal
{
    public partial class CommonProgressForm : TransparentControl
    {
        public CommonProgressForm()
        {
            InitializeComponent();
        }

        public CommonProgressForm(Form owner)
        {
            InitializeComponent();
            VReveal.Tools.FontPatcher.SetSystemFont(this);
            _owner = owner;
            // OnLayout reads _owner's location and size to place the minimized box.
            Owner = owner;

            InitializeVisualControls();
        }

        protected virtual void InitializeVisualControls()
        {
            progressBarRender.Value = 0;
            labelRenderTime.Text = "";

            processAnim.ImageList = new System.Collections.ArrayList();

            // Loads frames render_01 to render_24 as animation frames, for example i = 7 gives
            // "render_07".
            for (int i = 1; i <= 24; i++ )
                processAnim.ImageList.Add((System.Drawing.Bitmap)VReveal.Properties.Resources.ResourceManager.GetObject("render_" + String.Format("{0:00}", i)));
        }

        public bool Minimized
        {
            get
            {
                return _minimized;
            }
            set
            {
                // Assigning the current value does nothing, so Minimize or Restore runs only on a
                // real change.
                if (_minimized != value)
                {
                    _minimized = value;
                    if (value)
                        Minimize();
                    else
                        Restore();
                }
            }
        }

        protected virtual void Restoring()
        {
        }

        protected void Restore()
        {
            Restoring();
            panelRendering.Size = panelRendering_Size;
            panelRendering.Location = panelRendering_Location;
            buttonMaximize.Image = VReveal.Properties.Resources.minimize_icon;

            PerformLayout();
        }

        protected virtual void Minimizing()
        {
            // With the 260-wide minimized size, the panel becomes 232 wide.
            panelRendering.Width = minimizedSize.Width - 28;
        }

        protected void Minimize()
        {
            // The expanded bounds are captured only while this_Size is still empty, so only the
            // first minimize records them and Restore and OnLayout reuse those values.
            if (this_Size.IsEmpty)
            {
                this_Location = Location;
                this_Size = Size;
                panelRendering_Size = panelRendering.Size;
                panelRendering_Location = panelRendering.Location;
            }

            Minimizing();

            buttonMaximize.Image = VReveal.Properties.Resources.maximize_icon;

            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (Visible)
            {
                if (_minimized)
                {
                    Point p = _owner.Location;
                    // Bottom-right anchor with an 8-pixel margin: an owner at (100,50) sized
                    // 800x600 gives X = 100+800-260-8 = 632 and Y = 50+600-70-8 = 572, size
                    // 260x70.
                    Rectangle r = new Rectangle(p.X + _owner.Width - minimizedSize.Width - 8,
                        _owner.Location.Y + _owner.Height - minimizedSize.Height - 8,
                        minimizedSize.Width, minimizedSize.Height);
                    // Bounds is reassigned, and the panel laid out again, only when it differs.
                    if (Bounds != r)
                    {
                        Bounds = r;
                        panelRendering.PerformLayout();
                    }
                }
                // Before any minimize this_Size is empty, so the popup keeps whatever bounds it
                // already has.
                if ((!_minimized) && (!this_Size.IsEmpty))
                {
                    Rectangle r = new Rectangle(this_Location, this_Size);
                    if (Bounds != r)
                    {
                        Bounds = r;
                        panelRendering.PerformLayout();
                    }
                }
            }
            base.OnLayout(levent);
        }


        protected virtual void CancelClicked()
        {
        }

        private void buttonCancelRendering_Click(object sender, EventArgs e)
        {
            CancelClicked();
        }

        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            isMoving = true;
            // Both points are in screen coordinates, so the offset stays right while the form
            // moves under the pointer.
            ptLeftTop = PointToScreen(Point.Empty);
            ptDown = PointToScreen(e.Location);
        }
	
	
        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                Point ptDragTo = PointToScreen(e.Location);
                // New position is the start corner plus pointer travel: corner (200,100), press
                // (250,120), pointer (300,150) gives Left 250, Top 130.
                Left = ptLeftTop.X + ptDragTo.X - ptDown.X;
                Top  = ptLeftTop.Y + ptDragTo.Y - ptDown.Y;
            }
        }
	
	
        private void panel_MouseUp(object sender, MouseEventArgs e)
        {
	        isMoving = false;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            Minimized = !Minimized;
        }

        internal void HideDelayed()
        {
            timerDelayHide.Enabled = true;
        }


        private void timerDelayHide_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so Hide runs once per HideDelayed call.
            timerDelayHide.Enabled = false;
            Hide();
        }

        private System.Drawing.Size panelRendering_Size;
        private System.Drawing.Point panelRendering_Location;
        private System.Drawing.Point this_Location;
        private System.Drawing.Size  this_Size;
        protected bool _minimized;
        protected System.Windows.Forms.Form _owner;
        private bool isMoving;
        private Point ptDown;
        private Point ptLeftTop;
    }
}
