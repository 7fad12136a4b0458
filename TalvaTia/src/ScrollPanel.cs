/*
 * Hosts content inside an inner ScrollPanelCommon and drives its horizontal and vertical scroll
 * bars and corner grip from the outer control. The constructor builds the inner panel and places
 * it, the two scroll bars and the grip on this control. Outside design mode it re-raises the inner
 * panel's mouse, click and drag events as this control's own. Later child controls are moved into
 * the inner panel, and Controls, AutoScroll, AutoScrollPosition and Cursor go to it while
 * passToInnerPanel holds. Size, layout and child-size changes run ResizeRenderRect, which sizes
 * the bars and calls PositionScrollBars; bar movement returns through OnScrollChanged and is
 * re-raised as ScrollChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TalvaTia
{
    public class ScrollPanel : Panel
    {
        /// <summary>
        /// Raised from OnScrollChanged after the inner panel's scroll position has been updated and
        /// the control invalidated.
        /// </summary>
        public event EventHandler ScrollChanged;
        /// <summary>
        /// Inner panel that holds the content and owns the scroll bars and grip; until it is
        /// assigned in the constructor, passToInnerPanel is false and HScroll, VScroll and
        /// ScrollGrip return null.
        /// </summary>
        public ScrollPanelCommon panel;
        /// <summary>
        /// Local copy of MouseScroll, so the getter still answers when passToInnerPanel is false
        /// and the value cannot be forwarded.
        /// </summary>
        private bool _mouseScroll;
        private System.ComponentModel.IContainer components;
        
        public ScrollPanel()
        {
            InitializeComponent();

            // The panel is assigned before any Add call, so OnControlAdded already sees
            // passToInnerPanel as true outside design mode. The type checks there keep the inner
            // panel and grip on this control instead of moving them into the inner panel.
            panel = new ScrollPanelCommon();
            // base.Controls is used because the Controls property declared below returns the inner
            // panel's collection once the panel exists.
            base.Controls.Add(panel);
            // VScroll, HScroll and ScrollGrip come from the inner panel, so they can only be read
            // after the panel has been created.
            base.Controls.Add(VScroll);
            base.Controls.Add(HScroll);
            base.Controls.Add(ScrollGrip);

            // The inner panel's scroll notifications drive OnScrollChanged, and its child size
            // changes recompute the scroll bar ranges.
            panel.ScrollChanged += new EventHandler(panel_ScrollChanged);
            panel.ChildSizeChanged += new EventHandler(panel_ChildSizeChanged);
            panel.MouseWheel += new MouseEventHandler(panel_MouseWheel);
            panel.MouseMove += new MouseEventHandler(panel_MouseMove);
            panel.MouseDown += new MouseEventHandler(panel_MouseDown);
            panel.MouseUp += new MouseEventHandler(panel_MouseUp);
            panel.DragEnter += new DragEventHandler(panel_DragEnter);
            panel.DragDrop += new DragEventHandler(panel_DragDrop);
            panel.Click += new EventHandler(panel_Click);
            panel.DoubleClick += new EventHandler(panel_DoubleClick);
            // One handler serves the inner panel, both scroll bars and the grip; it only acts in
            // design mode.
            panel.Layout += new LayoutEventHandler(scrollControls_Layout);
            VScroll.Layout += new LayoutEventHandler(scrollControls_Layout);
            HScroll.Layout += new LayoutEventHandler(scrollControls_Layout);
            ScrollGrip.Layout += new LayoutEventHandler(scrollControls_Layout);

            // The inner panel starts at the origin with the full client size; ResizeRenderRect
            // then sets the bar ranges and positions for the first time.
            panel.Location = new Point(0, 0);
            // Panel region coincides with region of this scrolling panel
            panel.Size = ClientSize;

            // Set default HScroll and VScroll values
            ResizeRenderRect();
        }

        /// <summary>
        /// Delegates to the inner panel, which is always set once the constructor has run.
        /// </summary>
        public void InitScrollBarsSkin()
        {
            panel.InitScrollBarsSkin();
        }

        /// <summary>
        /// Each forwarding handler re-raises the inner panel's event through this control's On
        /// method, so subscribers of this control receive it; in design mode nothing is forwarded.
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                OnClick(e);
            }
        }

        private void panel_DoubleClick(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                OnDoubleClick(e);
            }
        }

        private void panel_DragEnter(object sender, DragEventArgs e)
        {
            if (!DesignMode)
            {
                OnDragEnter(e);
            }
        }

        private void panel_DragDrop(object sender, DragEventArgs e)
        {
            if (!DesignMode)
            {
                OnDragDrop(e);
            }
        }

        private void panel_MouseUp(object sender, MouseEventArgs e)
        {
            if (!DesignMode)
            {
                OnMouseUp(e);
            }
        }

        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (!DesignMode)
            {
                OnMouseDown(e);
            }
        }

        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!DesignMode)
            {
                OnMouseMove(e);
            }
        }

        private void panel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!DesignMode)
            {
                OnMouseWheel(e);
            }
        }

        /// <summary>
        /// Any change in a child's size can change the scrollable extent, so the bar ranges are
        /// recomputed.
        /// </summary>
        private void panel_ChildSizeChanged(object sender, EventArgs e)
        {
            ResizeRenderRect();
        }

        private void scrollControls_Layout(object sender, LayoutEventArgs e)
        {
            // Ignore the layout events in design mode to show proper design-time description for the
            // scroll bars
            if (DesignMode)
            {
                (sender as Control).Size = new Size(0, 0);
            }
        }

        /// <summary>
        /// Calculates the scroll bar range for the given scroll position
        /// </summary>
        private Size MaxChildOffsetForCurrentScrollPosition
        {
            // Children are read through the Controls property, which in ResizeRenderRect, the only
            // caller, is the inner panel's collection. Their Right and Bottom are in that panel's
            // coordinates, so the result follows the current scroll position.
            get
            {
                int width = 0;
                int height = 0;
                int x, y;
                foreach (Control child in Controls)
                {
                    // Fill-docked children never add to the extent. A Left-docked child counts
                    // only for width, a Top-docked child only for height, and an undocked child
                    // for both.
                    if (child.Visible && child.Dock != DockStyle.Fill)
                    {
                        x = child.Right;
                        y = child.Bottom;
                        if (child.Dock != DockStyle.Top && child.Dock != DockStyle.Bottom 
                            && child.Dock != DockStyle.Right) // these docks must not be taken into account when calculating width
                        {
                            width = Math.Max(width, x);
                        }
                        if (child.Dock != DockStyle.Left && child.Dock != DockStyle.Right
                            && child.Dock != DockStyle.Bottom) // these docks must not be taken into account when calculating height
                        {
                            height = Math.Max(height, y);
                        }
                    }
                }

                return new Size(width, height);
            }
        }

        /// <summary>
        /// 1) Calculate scrollbars values. Logic is the following: first, determine whether horizontal and vertical scroll bars are needed.
        /// If one of them is needed, set its range appropriately. If range of the other scroll bar is greater than 0 and the scroll bar is not already necessary, 
        /// check if it is needed.
        /// 2) Position scrollbars
        /// </summary>
        public virtual void ResizeRenderRect()
        {
            // In design mode, or before the inner panel exists, the bars are left as they are.
            if (!passToInnerPanel) return;

            Size maxChild = MaxChildOffsetForCurrentScrollPosition;
            int maxChildWidth = maxChild.Width;
            int maxChildHeight = maxChild.Height;

            // Don't resize rendering rectangle if computations give negative numbers - going to cause
            // memory access violations
            if (maxChildWidth < 0 || maxChildHeight < 0)
            {
                return;
            }

            int innerPanelW, innerPanelH; // inner panel dimensions
            bool hScrollNeeded, vScrollNeeded;
            int hScrollValue, vScrollValue;
            int hScrollMax, vScrollMax;

            innerPanelW = ClientSize.Width;
            innerPanelH = ClientSize.Height;

            // Example with a 200x100 client, children reaching 300x90, a horizontal bar 15 high
            // and a vertical bar 15 wide: only the horizontal bar is needed here, since 300 > 200
            // but 90 <= 100.
            hScrollNeeded = maxChildWidth > innerPanelW;
            vScrollNeeded = maxChildHeight > innerPanelH;

            // At this point we know that we will definitely need horizontal scroll bar
            if (hScrollNeeded && HScroll != null)
            {
                // Decrease height because horizontal scroll bar has been added
                innerPanelH -= HScroll.Height;

                // If it had been determined earlier that vertical scroll bar is not needed, but after
                // decreasing height it was determined that it is, we have to recompute horizontal stuff, too
                if (!vScrollNeeded)
                {
                    // Continuing the example, the height drops to 85, so 90 > 85 and the vertical
                    // bar becomes needed as well.
                    vScrollNeeded = maxChildHeight > innerPanelH;
                }
            }

            // Same as above, but for vertical scroll bar
            if (vScrollNeeded && VScroll != null)
            {
                // Decrease width because vertical scroll bar was added
                innerPanelW -= VScroll.Width;

                // In the example the width becomes 185 and the horizontal bar is already needed,
                // so this check is skipped. Here the horizontal height is subtracted only when the
                // bar became needed in this step, so it is never subtracted twice.
                if (!hScrollNeeded)
                {
                    hScrollNeeded = maxChildWidth > innerPanelW;
                    if (hScrollNeeded && HScroll != null)
                    {
                        innerPanelH -= HScroll.Height;
                    }
                }
            }

            // We have to update even if hScrollNeeded == false because a situation might arise when we shrink
            // the scrolling panel maximally, then maximize it to normal size - we have to reset hScrollValue
            hScrollValue = hScrollNeeded ? Math.Min(-AutoScrollPosition.X, maxChildWidth - innerPanelW) : 0;
            // Same for vScrollValue
            vScrollValue = vScrollNeeded ? Math.Min(-AutoScrollPosition.Y, maxChildHeight - innerPanelH) : 0;

            // A bar's maximum is the full child extent, and the visible size (innerPanelW or
            // innerPanelH) is passed beside it to SetInfo; a bar that is not needed gets 0.
            hScrollMax = hScrollNeeded ? maxChildWidth : 0;
            vScrollMax = vScrollNeeded ? maxChildHeight : 0;

            // Set horizontal and vertical scroll bars' ranges
            if (HScroll != null)
            {
                // The range is set before Value, so the value is assigned against the new range.
                HScroll.SetInfo(hScrollMax, innerPanelW);
                HScroll.Visible = hScrollNeeded;
                HScroll.Value = hScrollValue;
            }
            if (VScroll != null)
            {
                VScroll.SetInfo(vScrollMax, innerPanelH);
                VScroll.Visible = vScrollNeeded;
                VScroll.Value = vScrollValue;
            }

            // Set panel auto scroll position unconditionally
            AutoScrollPosition = new Point(hScrollValue, vScrollValue);

            PositionScrollBars();
        }

        /// <summary>
        /// Raises ScrollChanged with this control as sender when it has subscribers.
        /// </summary>
        protected void TriggerScrollChanged(System.EventArgs e)
        {
            if (ScrollChanged != null)
            {
                ScrollChanged(this, e);
            }
        }

        /// <summary>   
        /// Handler for Horizontal and Vertical ScrollChanged event. It changes
        /// the scroll location of the related panel and repaints the scroll bar
        /// </summary>
        protected virtual void OnScrollChanged(EventArgs e)
        {
            // Move the rendering panel up/down/left/right depending 
            // on the new scroll locations
            Point ScrollPos;

            // Starts from the current position so that a direction whose bar is hidden keeps its
            // coordinate.
            ScrollPos = AutoScrollPosition;
            if (HScrollIsVisible)
            {
                ScrollPos.X = HScroll.Value;
            }
            if (VScrollIsVisible)
            {
                ScrollPos.Y = VScroll.Value;
            }
            AutoScrollPosition = ScrollPos;

            // Repaints after the move, then notifies ScrollChanged subscribers.
            Invalidate();

            TriggerScrollChanged(e);
        }

        private void panel_ScrollChanged(object sender, EventArgs e)
        {
            OnScrollChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Only layouts that affect this control itself recompute the bars; layouts of children
            // just run the base logic.
            if (levent.AffectedControl == this)
            {
                ResizeRenderRect();
            }
            base.OnLayout(levent);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The base runs first so that ClientSize already has the new size when the bars are
            // recomputed.
            base.OnSizeChanged(e);
            ResizeRenderRect();
        }

        private bool HScrollIsVisible
        {
            get
            {
                return (HScroll != null && HScroll.Visible);
            }
        }

        private bool VScrollIsVisible
        {
            get
            {
                return (VScroll != null && VScroll.Visible);
            }
        }

        /// <summary>
        /// Uses the outer Width and Height, not the client size. Each bar runs along its edge and
        /// is shortened by the other bar's thickness when both are visible, which leaves a square
        /// corner.
        /// </summary>
        protected void PositionScrollBars()
        {
            if (HScrollIsVisible)
            {
                HScroll.Location = new Point(0, Height - HScroll.Height);
                HScroll.Width = VScrollIsVisible ? Width - VScroll.Width : Width;
                HScroll.Invalidate();
            }
            if (VScrollIsVisible)
            {
                VScroll.Location = new Point(Width - VScroll.Width, 0);
                VScroll.Height = HScrollIsVisible ? Height - HScroll.Height : Height;
                VScroll.Invalidate();
            }
            if (ScrollGrip != null)
            {
                // The grip covers that corner only when both bars are visible, taking the vertical
                // bar's width, the horizontal bar's height and this control's background color.
                if (VScrollIsVisible && HScrollIsVisible)
                {
                    ((Control)ScrollGrip).Size = new Size(VScroll.Width, HScroll.Height);
                    ScrollGrip.Location = new Point(VScroll.Left, HScroll.Top);
                    ScrollGrip.BackColor = BackColor;
                    ScrollGrip.Visible = true;
                }
                else
                {
                    ScrollGrip.Visible = false;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Outside design mode every other control added here, including one added by a
            // designer or by code through base.Controls, is moved into the inner panel. Instances
            // of the scroll bar, grip and inner panel types stay on this control.
            if (passToInnerPanel && !(e.Control is ScrollBarCommon) && !(e.Control is ScrollBarsGrip) && !(e.Control is ScrollPanelCommon))
            {
                panel.Controls.Add(e.Control); // put the child controls into inner panel
            }
            base.OnControlAdded(e);
        }

        /// <summary>
        /// True only at run time once the inner panel exists; most properties below use it to
        /// choose between the inner panel and the base Panel.
        /// </summary>
        protected bool passToInnerPanel
        {
            get
            {
                return !DesignMode && (panel != null);
            }
        }

        public bool MouseScroll
        {
            get
            {
                return _mouseScroll;
            }
            set
            {
                // The value is always stored locally but reaches the inner panel only when
                // passToInnerPanel holds.
                _mouseScroll = value;
                if (passToInnerPanel)
                {
                    panel.MouseScroll = value;
                }
            }
        }

        /// <summary>
        /// Declared with new, so it hides Panel.AutoScroll only for code that uses a ScrollPanel
        /// reference; a Panel or Control reference still reaches the base property.
        /// </summary>
        public new bool AutoScroll
        {
            get
            {
                if (passToInnerPanel)
                {
                    return panel.AutoScroll;
                }
                else
                {
                    return base.AutoScroll;
                }
            }
            set
            {
                if (passToInnerPanel)
                {
                    panel.AutoScroll = value;
                }
                else
                {
                    base.AutoScroll = value;
                }
            }
        }

        /// <summary>
        /// ResizeRenderRect and OnScrollChanged read and write the scroll position through this
        /// property, so at run time they act on the inner panel.
        /// </summary>
        public new Point AutoScrollPosition
        {
            get
            {
                if (passToInnerPanel)
                {
                    return panel.AutoScrollPosition;
                }
                else
                {
                    return base.AutoScrollPosition;
                }
            }
            set
            {
                if (passToInnerPanel)
                {
                    panel.AutoScrollPosition = value;
                }
                else
                {
                    base.AutoScrollPosition = value;
                }
            }
        }

        /// <summary>
        /// Returns position of the panel that contains controls, relative to
        /// its own top-left corner where scrolling extent is zero.
        /// </summary>
        public Point ScrollPosition
        {
            get
            {
                if (passToInnerPanel)
                {
                    return panel.ScrollPosition;
                }
                else
                {
                    // With no inner panel, or in design mode, the position is reported as the
                    // origin and writes are ignored.
                    return new Point(0, 0);
                }
            }
            set
            {
                if (passToInnerPanel)
                {
                    panel.ScrollPosition = value;
                }
            }
        }

        public new Cursor Cursor
        {
            get
            {
                if (passToInnerPanel)
                {
                    return panel.Cursor;
                }
                else
                {
                    return base.Cursor;
                }
            }
            set
            {
                if (passToInnerPanel)
                {
                    panel.Cursor = value;
                }
                else
                {
                    base.Cursor = value;
                }
            }
        }

        public new Rectangle ClientRectangle
        {
            get
            {
                Rectangle res;
                if (!passToInnerPanel)
                {
                    res = base.ClientRectangle;
                }
                else
                {
                    // At run time the result is the part of this control's client area that the
                    // inner panel's client area also covers.
                    res = Rectangle.Intersect(base.ClientRectangle, panel.ClientRectangle);
                }
                return res;
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new ScrollBarHorizontal HScroll
        {
            // HScroll, VScroll and ScrollGrip are all owned by the inner panel and are null until
            // the constructor assigns it, which is why ResizeRenderRect and PositionScrollBars
            // check them for null.
            get
            {
                if (panel != null)
                {
                    return panel.HScroll;
                }
                else
                {
                    return null;
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new ScrollBarVertical VScroll
        {
            get
            {
                if (panel != null)
                {
                    return panel.VScroll;
                }
                else
                {
                    return null;
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ScrollBarsGrip ScrollGrip
        {
            get
            {
                if (panel != null)
                {
                    return panel.ScrollGrip;
                }
                else
                {
                    return null;
                }
            }
        }

        public new ControlCollection Controls
        {
            get
            {
                // At run time this returns the inner panel's collection, so Controls.Add through a
                // ScrollPanel reference puts a child straight into the inner panel without going
                // through OnControlAdded's move.
                if (!passToInnerPanel)
                {
                    return base.Controls;
                }
                else
                {
                    return panel.Controls;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container when it was set and disposing is true, then lets
            // the base Panel dispose its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScrollPanel
            // 
            this.ResumeLayout(false);
        }
    }
}
