/*
 * Shows a borderless, topmost progress window for video saving, driven entirely by events that the
 * constructor subscribes to on the shared ProcessVideo instance. Batch events attach the form to
 * its owner, start the animation and, at the end, reset the display and show the completion popup.
 * Each item's start event sets the progress bar scale in milliseconds. The frequent Processing
 * event then refreshes the bar, file label, percent, remaining time and owner title at most once
 * per elapsed second. Minimize and Restore switch between the full layout and a small strip, and
 * the Layout handler forces the form's bounds to match whichever mode is active.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Controls;
using DrareLio.Tools;
using DraneNia.Processing;
using DraneNia.Tools;

#endregion

namespace DrareLio
{
    public class RenderProgressForm : Form
    {
        /// <summary>
        /// Client-area position the cancel button returns to in Restore after being reparented onto
        /// the handle panel while minimized.
        /// </summary>
        private Point buttonCancelRendering_Location = new Point(359, 32);
        /// <summary>
        /// Size of the minimized strip; Minimize derives the panel width from it (240 - 44 = 196)
        /// and the Layout handler uses it to place the strip.
        /// </summary>
        private Size minimizedSize = new Size(240, 50);
        private ProcessVideo _processVideo;
        private bool _minimized;
        private Form _owner;
        public Share.SaveCompleteForm saveCompletePopup;
        /// <summary>
        /// These four saved values are captured only on the first Minimize; an empty this_Size
        /// means "not captured yet" and also stops the Layout handler from forcing full-size
        /// bounds.
        /// </summary>
        private Size panelRendering_Size;
        private Point panelRendering_Location;
        private Point this_Location;
        private Size this_Size;
        private DateTime timeBatchStart;
        private DateTime timeStartRender;
        /// <summary>
        /// Elapsed seconds at the last Processing update that was handled; comparing whole seconds
        /// against it throttles the UI work.
        /// </summary>
        private double oldSecsRendered;
        private bool isMoving = false;
        /// <summary>
        /// Mouse-down point in form client coordinates, kept so dragging preserves where the strip
        /// was grabbed.
        /// </summary>
        private Point ptOffset;
        private String filenameText = "";

        private IContainer components;
        private CarmelPanel panelRendering;
        private LabelIgnoreMouse labelRenderTime;
        private LabelIgnoreMouse labelRenderPercent;
        private LabelIgnoreMouse labelExporting;
        private CarmelProgressBar progressBarRender;
        private ImageList imageListAnim;
        private CarmelButton buttonCancelRendering;
        private AnimationIgnoreMouse processAnim;
        private Panel panelHandle;
        private CarmelRenderedButton buttonMinimize;
        private LabelIgnoreMouse labelBenefit;
        private CarmelPanel panelNoGPU;
        private CarmelButton buttonMaximize;
        private Timer timerDelayHide;
        private Timer timerCheckMainWindow;
        private LinkLabel linkLabel1;

        public RenderProgressForm(Form owner)
        {
            InitializeComponent();
            _owner = owner;

            FontPatcher.SetSystemFont(this);

            // One popup is created per form and reused for every batch; BatchStarted hides it and
            // BatchFinished shows it again.
            saveCompletePopup = new Share.SaveCompleteForm();
            saveCompletePopup.VirtualOwner = owner;

            ProcessVideo processVideo = ProcessVideo.Instance;
            SetProcessor(processVideo);

            progressBarRender.Value = 0;
            labelRenderTime.Text = "";

            // The frames are appended to whatever images the designer already loaded into the
            // animation.
            processAnim.Images.Add(Properties.Resources.render_anim01);
            processAnim.Images.Add(Properties.Resources.render_anim02);
            processAnim.Images.Add(Properties.Resources.render_anim03);
            processAnim.Images.Add(Properties.Resources.render_anim04);
            // Centers the minimize button horizontally in the form and the link inside the no-GPU
            // panel.
            buttonMinimize.Left = (this.Width - buttonMinimize.Width) / 2;
            linkLabel1.Left = (panelNoGPU.Width - linkLabel1.Width) / 2;
        }

        private void SetProcessor(ProcessVideo processVideo)
        {
            processVideo.Processing += new ProcessVideoEventHandler(processVideo_Processing);
            processVideo.ProcessingError += new ProcessVideoErrorEventHandler(processVideo_ProcessingError);
            processVideo.ProcessingStarted += new ProcessVideoEventHandler(processVideo_ProcessingStarted);
            processVideo.ProcessingOpened += new ProcessVideoEventHandler(processVideo_ProcessingOpened);
            processVideo.ProcessingFinished += new ProcessVideoEventHandler(processVideo_ProcessingFinished);
            processVideo.ProcessingTerminated += new ProcessVideoEventHandler(processVideo_ProcessingTerminated);
            processVideo.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
            processVideo.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
            processVideo.ProcessingTestStarted += new ProcessVideoEventHandler(processVideo_ProcessingTestStarted);
            processVideo.ProcessingTestRunning += new ProcessVideoEventHandler(processVideo_ProcessingTestRunning);

            _processVideo = processVideo;
        }

        public bool Minimized
        {
            get
            {
                return _minimized;
            }
            set
            {
                // Only a real change runs Minimize or Restore, so assigning the current value
                // again does nothing.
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

        /// <summary>
        /// Restore does not resize the form itself; the PerformLayout at the end fires
        /// RenderProgressForm_Layout, which applies the saved full-size bounds.
        /// </summary>
        private void Restore()
        {
            BackgroundImage = Properties.Resources.background;

            panelHandle.Visible = false;
            panelRendering.Size = this.panelRendering_Size;
            panelRendering.Location = panelRendering_Location;

            buttonCancelRendering.Parent = this;
            // Anchor is cleared while the button is moved and set again afterwards, so the
            // anchoring takes effect from the new position in its new parent.
            buttonCancelRendering.Anchor = AnchorStyles.None;
            buttonCancelRendering.Location = buttonCancelRendering_Location;
            buttonCancelRendering.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            buttonMaximize.Visible = false;

            PerformLayout();
        }

        private void Minimize()
        {
            // Because capture happens once, later moves of the full-size window are not saved;
            // every restore and layout pass snaps it back to the first captured location.
            if (this_Size.IsEmpty)
            {
                this_Location = Location;
                this_Size = Size;
                panelRendering_Size = panelRendering.Size;
                panelRendering_Location = panelRendering.Location;
            }

            BackgroundImage = Properties.Resources.background_minimized;

            // Places the progress panel at (20, 4) and narrows it to 196 pixels to fit the strip.
            panelRendering.Left = 20;
            panelRendering.Top = 4;
            panelRendering.Width = minimizedSize.Width - 44;

            // The cancel button moves into the handle panel so it stays reachable in the small
            // layout.
            buttonCancelRendering.Parent = panelHandle;
            buttonCancelRendering.Anchor = AnchorStyles.None;
            buttonCancelRendering.Location = new Point(2, 2);
            buttonCancelRendering.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            panelHandle.Visible = true;
            buttonMaximize.Visible = true;
            buttonMaximize.Location = new Point(2, 2);

            PerformLayout();
        }
        // allow dragging of window by its client area
        protected override void WndProc(ref  Message m)
        {

            if (!DesignMode && m.Msg == 0x0084)
            {
                //tell wndProc nc_hitTest to return htCaption  rather than htClient
                m.Result = (IntPtr)0x0002;

            }
            else if (!DesignMode && m.Msg == 0xa3)
            {
                // ignore double-clicks on the caption
                return;
            }
            else
                base.WndProc(ref m);
        }
        /// <summary>
        /// Runs on every layout pass while visible. When minimized, the strip is pinned near the
        /// owner's bottom-right corner. For an owner at (100, 100) sized 1000x700 it lands at x =
        /// 100 + 1000 - 240 - 4 = 856 and y = 100 + 700 - 50 - 135 = 615. This means the strip
        /// follows the owner whenever layout runs.
        /// </summary>
        private void RenderProgressForm_Layout(object sender, LayoutEventArgs e)
        {
            if (Visible)
            {
                if (_minimized)
                {
                    Point ownerLoc = _owner.Location;

                    Rectangle rect = new Rectangle(
                        ownerLoc.X + _owner.Width - minimizedSize.Width - 4,
                        ownerLoc.Y + _owner.Height - minimizedSize.Height - 0 - 135,
                        minimizedSize.Width,
                        minimizedSize.Height
                        );
                    // Bounds is assigned only when it differs, so the layout handler does not keep
                    // moving the form to where it already is.
                    if (this.Bounds != rect)
                        this.Bounds = rect;
                }
                if (!_minimized && !this_Size.IsEmpty)
                {
                    Rectangle rect = new Rectangle(this_Location, this_Size);
                    if (this.Bounds != rect)
                        this.Bounds = rect;
                }
            }
        }

        /// <summary>
        /// Resets the display for the next batch and restores the owner's title, which Processing
        /// had been overwriting with progress text.
        /// </summary>
        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            _owner.Text = Application.ProductName;
            processAnim.Stop();
            progressBarRender.Value = 0;
            labelRenderPercent.Text = "0%";
            labelRenderTime.Text = "";
            String saving = Localization.useString("strLocSaving");
            labelExporting.Text = saving;

            // The total-time popup is skipped when the batch was ended through Terminate. The time
            // uses the Hours component, so a batch of 25 hours would show as 01.
            if (!ProcessVideo.Instance.Terminated)
            {
                TimeSpan elapsedTime = DateTime.Now - timeBatchStart;

                String totalTimeText = Localization.useString("strLocTotalTime");
                saveCompletePopup.labelTotalTime.Text = totalTimeText + String.Format(" {0:00}:{1:00}:{2:00}", elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds);
                saveCompletePopup.Show();
            }
            // Detaching from the owner before hiding undoes the ownership set in BatchStarted.
            Owner = null;
            Hide();
        }

        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            timeBatchStart = DateTime.Now;
            progressBarRender.Value = 0;
            processAnim.Start();
            // The GPU hint stays hidden until Processing has passed its three-second threshold and
            // decided which message to show.
            labelBenefit.Visible = false;
            panelNoGPU.Visible = false;
            if (saveCompletePopup.Visible)
                saveCompletePopup.Hide();
            // Owning the form to the main window keeps it with that window while rendering.
            Owner = _owner;
        }

        void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
        {
            UsageTracking.BBPing.CancelProcessing(UsageTracking.BBPing.ProcessingType.standard);
        }

        void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
        {
            UsageTracking.BBPing.StartProcessing(UsageTracking.BBPing.ProcessingType.standard);
        }

        private void processVideo_ProcessingStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            // Resetting these makes the first Processing event of the new item pass the
            // once-per-second check and start the time estimate from zero.
            timeStartRender = DateTime.Now;
            oldSecsRendered = 0;

            progressBarRender.Value = 0;
            // Re-enables cancel, which ProcessingTestStarted disables.
            buttonCancelRendering.Enabled = true;

            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;
            // An end timestamp of 0 means "to the end", so the clip duration is used. Example:
            // start 2.0, end 0, duration 12.5 gives Maximum = (12.5 - 2.0) * 1000 + 1 = 10501.
            double endTimestamp = item.toolConfig.endTimestamp == 0.0 ? item.toolConfig.duration : item.toolConfig.endTimestamp;

            progressBarRender.Value = 0;
            progressBarRender.Maximum = (int)((endTimestamp - item.toolConfig.startTimestamp) * 1000 + 1);
        }

        private void processVideo_ProcessingOpened(object sender, ProcessVideoEventArgs e)
        {
            UsageTracking.BBPing.StartProcessing(UsageTracking.BBPing.ProcessingType.standard);
        }

        private void processVideo_ProcessingError(object sender, ProcessVideoErrorEventArgs eventArgs)
        {
            UsageTracking.BBPing.CancelProcessing(UsageTracking.BBPing.ProcessingType.standard);
            _owner.Text = Application.ProductName;

            processAnim.Stop();
            // Hides before the modal message box so the topmost progress window does not sit over
            // it.
            this.Hide();

            string message = Localization.useString("strLocNotValidVideoFile"); 
            MessageBox.Show(message);
        }
        /// <summary>
        /// Builds "&lt;saving&gt; name (n &lt;of&gt; count)" with a 1-based position. If the text
        /// is too wide, it removes one character at a time from the file name until the text plus
        /// the width of "..." fits, then appends the dots.
        /// </summary>
        private void SetFileNametext(String text, int index, int count)
        {
            String saving = Localization.useString("strLocSaving");
            String of = Localization.useString("strLocOf");
            String newText = String.Format(saving + " {2} ({0} " + of + " {1})", index + 1, count, text);
            // If measuring or trimming throws, the catch leaves text as it was at that moment.
            // Trimming an already empty name throws at Substring, which leaves an empty name.
            try
            {
                Font labelFont = labelExporting.Font;
                Graphics graphics = labelExporting.CreateGraphics();
                float textWidth = graphics.MeasureString(newText, labelFont).Width;
                float dotsWidth = graphics.MeasureString("...", labelFont).Width;
                if (textWidth > labelExporting.Width)
                {
                    bool finished = false;
                    while (!finished)
                    {
                        text = text.Substring(0, text.Length - 1);
                        Console.WriteLine(text);
                        newText = String.Format(saving + " {2} ({0} " + of + " {1})", index + 1, count, text);

                        textWidth = graphics.MeasureString(newText, labelFont).Width;
                        if (textWidth + dotsWidth < labelExporting.Width)
                        {
                            finished = true;
                            text += "...";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // The label is rebuilt after the try so the exception path still sets it.
            newText = String.Format(saving + " {2} ({0} " + of + " {1})", index + 1, count, text);
            labelExporting.Text = newText;
        }

        /// <summary>
        /// The event value is treated as seconds, while the bar holds milliseconds. With Maximum
        /// 10501 and Value 5.25, percent = 525 / 10.501, which gives about 49.99 and displays as
        /// 49%.
        /// </summary>
        private void processVideo_Processing(object sender, ProcessVideoEventArgs eventArgs)
        {
            if (progressBarRender.Maximum == 0)
                return;

            double percent = (eventArgs.Value * 100) / (progressBarRender.Maximum / 1000.0d);

            double elapsedTicks = (DateTime.Now.Ticks - timeStartRender.Ticks) / 10000000.0d;
            // Returns unless the whole number of elapsed seconds has changed, so the bar, labels
            // and title update at most about once per second.
            if ((int)elapsedTicks == (int)oldSecsRendered)
                return;
            oldSecsRendered = elapsedTicks;

            ProcessVideoItem item = eventArgs.item as ProcessVideoItem;
            String text = item.toolConfig.outputFile;
            text = System.IO.Path.GetFileName(text);
            SetFileNametext(text, ProcessVideo.Instance.Items.IndexOf(ProcessVideo.Instance.CurrentItem), ProcessVideo.Instance.Items.Count);

            int val = (int)(eventArgs.Value * 1000);
            // Values outside the bar's range are dropped instead of being assigned.
            if (val >= progressBarRender.Minimum && val < progressBarRender.Maximum)
                progressBarRender.Value = val;

            // No estimate is shown for the first three seconds or outside 0 to 100 percent.
            // Because of this return, the owner title is not updated in those cases either.
            if (percent <= 0 || percent >= 100 || elapsedTicks < 3)
                return;

            // Remaining time assumes a constant rate: elapsed * (100 - p) / p. For 20 s at 40%
            // that is 30 s, shown as 00:00:30.
            int remainingSecs = (int)(elapsedTicks * (100.0d - percent) / percent);
            {
                labelRenderPercent.Text = String.Format("{0}%", (int)percent);
                String timeRemaining = Localization.useString("strLocTimeRemaining");
                labelRenderTime.Text = String.Format(timeRemaining + " {0:00}:{1:00}:{2:00}", remainingSecs / 3600, (remainingSecs / 60) % 60, remainingSecs % 60);
            }

            // No GPU memory on the configured device shows the no-GPU panel; otherwise the hint
            // text depends on whether the GPU is enabled for this item.
            if (DraneNia.Core.GPU.TotalGPUMemory(item.toolConfig.GPUDeviceId) == 0)
            {
                panelNoGPU.Visible = true;
            }
            else if (item.toolConfig.useGPU)
            {
                String gpuIsOn = Localization.useString("strLocGPUOn");
                labelBenefit.Text = gpuIsOn;
                labelBenefit.Visible = true;
            }
            else
            {
                String activateGPU = Localization.useString("strLocActivateGPU");
                labelBenefit.Text = activateGPU;
                labelBenefit.Visible = true;
            }
            _owner.Text = labelExporting.Text + " - " + labelRenderPercent.Text;
        }

        private void processVideo_ProcessingTestRunning(object sender, ProcessVideoEventArgs eventArgs)
        {
            // Unlike Processing, the raw value is used without the millisecond scaling, and the
            // upper bound is inclusive.
            if ((int)eventArgs.Value >= progressBarRender.Minimum && (int)eventArgs.Value <= progressBarRender.Maximum)
                progressBarRender.Value = (int)eventArgs.Value;
        }

        private void processVideo_ProcessingTestStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            String computingText = Localization.useString("strLocCalculating");
            labelExporting.Text = computingText;
            progressBarRender.Value = 0;
            // During the test phase the bar is scaled to the value carried by the start event, and
            // cancel stays disabled until ProcessingStarted.
            progressBarRender.Maximum = (int)eventArgs.Value;

            buttonCancelRendering.Enabled = false;
        }

        private void buttonCancelRendering_Click(object sender, EventArgs e)
        {
            String message = Localization.useString("strLocCancelSave");
            // Terminate runs only after the user confirms with Yes.
            if (MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _processVideo.Terminate();
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            Minimized = true;
        }

        private void panelHandle_MouseDown(object sender, MouseEventArgs e)
        {
            isMoving = true;
            // Adds the panel's offset so the grab point is expressed relative to the form; the
            // form has no border, so this equals the offset from the form's top-left corner.
            ptOffset = new Point(e.X + panelHandle.Left, e.Y + panelHandle.Top);
        }

        private void panelHandle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                // Converts the cursor to screen coordinates and subtracts the grab offset to get
                // the new form position.
                Point p = panelHandle.PointToScreen(e.Location);
                Left = p.X - ptOffset.X;
                Top = p.Y - ptOffset.Y;
            }
        }

        private void panelHandle_MouseUp(object sender, MouseEventArgs e)
        {
            isMoving = false;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                HttpHelper.OpenInBrowser("http://www.videotool.example/gpu");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Click handler of buttonMaximize, wired in InitializeComponent; it returns the form to
        /// the full layout.
        /// </summary>
        private void carmelButton1_Click(object sender, EventArgs e)
        {
            this.Minimized = false;
        }

        private void timerDelayHide_Tick(object sender, EventArgs e)
        {
            // The timer disables itself first, so each time it is enabled it hides the form once.
            timerDelayHide.Enabled = false;
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The progress value of 20 set here is reset to 0 by the constructor. The
        /// borderless, topmost style set at the end is why WndProc supplies dragging and the handle
        /// panel supplies moving while minimized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenderProgressForm));
            this.imageListAnim = new ImageList(this.components);
            this.panelHandle = new Panel();
            this.timerDelayHide = new Timer(this.components);
            this.buttonMaximize = new CarmelButton();
            this.panelNoGPU = new CarmelPanel();
            this.linkLabel1 = new LinkLabel();
            this.buttonMinimize = new CarmelRenderedButton();
            this.panelRendering = new CarmelPanel();
            this.labelRenderTime = new LabelIgnoreMouse();
            this.labelRenderPercent = new LabelIgnoreMouse();
            this.labelExporting = new LabelIgnoreMouse();
            this.progressBarRender = new CarmelProgressBar();
            this.processAnim = new AnimationIgnoreMouse();
            this.buttonCancelRendering = new CarmelButton();
            this.timerCheckMainWindow = new Timer(this.components);
            this.labelBenefit = new LabelIgnoreMouse();
            this.panelNoGPU.SuspendLayout();
            this.panelRendering.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListAnim
            // 
            this.imageListAnim.ImageStream = (ImageListStreamer)resources.GetObject("imageListAnim.ImageStream");
            this.imageListAnim.TransparentColor = Color.Transparent;
            this.imageListAnim.Images.SetKeyName(0, "render_anim01.png");
            this.imageListAnim.Images.SetKeyName(1, "render_anim02.png");
            this.imageListAnim.Images.SetKeyName(2, "render_anim03.png");
            this.imageListAnim.Images.SetKeyName(3, "render_anim04.png");
            // 
            // panelHandle
            // 
            this.panelHandle.BackgroundImage = Properties.Resources.render_minimized_handle;
            resources.ApplyResources(this.panelHandle, "panelHandle");
            this.panelHandle.Name = "panelHandle";
            this.panelHandle.MouseMove += new MouseEventHandler(this.panelHandle_MouseMove);
            this.panelHandle.MouseDown += new MouseEventHandler(this.panelHandle_MouseDown);
            this.panelHandle.MouseUp += new MouseEventHandler(this.panelHandle_MouseUp);
            // 
            // timerDelayHide
            // 
            this.timerDelayHide.Interval = 200;
            this.timerDelayHide.Tick += new EventHandler(this.timerDelayHide_Tick);
            // 
            // buttonMaximize
            // 
            resources.ApplyResources(this.buttonMaximize, "buttonMaximize");
            this.buttonMaximize.BackColor = Color.Transparent;
            this.buttonMaximize.DialogResult = DialogResult.None;
            this.buttonMaximize.DoDPIResize = true;
            this.buttonMaximize.DrawBorder = false;
            this.buttonMaximize.Image = Properties.Resources.save_maximize_up;
            this.buttonMaximize.ImageAlign = ContentAlignment.MiddleCenter;
            this.buttonMaximize.ImageDisabled = Properties.Resources.save_maximize_up;
            this.buttonMaximize.ImageDown = Properties.Resources.save_maximize_down;
            this.buttonMaximize.ImageOver = Properties.Resources.save_maximize_over;
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.NeighborButton = null;
            this.buttonMaximize.TabStop = false;
            this.buttonMaximize.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonMaximize.TextLeftOffset = 0;
            this.buttonMaximize.TextTopOffset = 0;
            this.buttonMaximize.Click += new EventHandler(this.carmelButton1_Click);
            // 
            // panelNoGPU
            // 
            this.panelNoGPU.BackColor = Color.Transparent;
            this.panelNoGPU.BackgroundImageClient = null;
            this.panelNoGPU.BackgroundImageTop = null;
            this.panelNoGPU.BackImageStyle = CarmelPanel.ImageStyle.Stretch;
            this.panelNoGPU.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.panelNoGPU, "panelNoGPU");
            this.panelNoGPU.Name = "panelNoGPU";
            this.panelNoGPU.ReceiveMouseEvents = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = Color.Transparent;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = Color.FromArgb(0, 0, 192);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.BackColor = Color.FromArgb(208, 208, 208);
            this.buttonMinimize.ButtonSkinHeight = -1;
            this.buttonMinimize.ButtonSkinWidth = 76;
            this.buttonMinimize.DialogResult = DialogResult.None;
            this.buttonMinimize.DisabledIconOpacity = 255;
            this.buttonMinimize.DisabledOpacity = 255;
            this.buttonMinimize.DoDPIResize = true;
            this.buttonMinimize.DrawBorder = false;
            resources.ApplyResources(this.buttonMinimize, "buttonMinimize");
            this.buttonMinimize.Image = (Image)resources.GetObject("buttonMinimize.Image");
            this.buttonMinimize.ImageAlign = ContentAlignment.MiddleCenter;
            this.buttonMinimize.ImageDisabled = null;
            this.buttonMinimize.ImageDown = null;
            this.buttonMinimize.ImageIcon = null;
            this.buttonMinimize.ImageIconDisabled = null;
            this.buttonMinimize.ImageIconDown = null;
            this.buttonMinimize.ImageIconDownOver = null;
            this.buttonMinimize.ImageIconOver = null;
            this.buttonMinimize.ImageIconPosition = new Point(0, 0);
            this.buttonMinimize.ImageOver = null;
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.NeighborButton = null;
            this.buttonMinimize.PreRendered = false;
            this.buttonMinimize.RenderButtonOnTextChange = true;
            this.buttonMinimize.RenderingSize = CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonMinimize.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonMinimize.TextLeftOffset = 0;
            this.buttonMinimize.TextTopOffset = 0;
            this.buttonMinimize.Click += new EventHandler(this.buttonMinimize_Click);
            // 
            // panelRendering
            // 
            this.panelRendering.BackColor = Color.Transparent;
            this.panelRendering.BackgroundImageClient = null;
            resources.ApplyResources(this.panelRendering, "panelRendering");
            this.panelRendering.BackgroundImageTop = null;
            this.panelRendering.BackImageStyle = CarmelPanel.ImageStyle.Stretch;
            this.panelRendering.Controls.Add(this.labelRenderTime);
            this.panelRendering.Controls.Add(this.labelRenderPercent);
            this.panelRendering.Controls.Add(this.labelExporting);
            this.panelRendering.Controls.Add(this.progressBarRender);
            this.panelRendering.Controls.Add(this.processAnim);
            this.panelRendering.Name = "panelRendering";
            this.panelRendering.ReceiveMouseEvents = false;
            // 
            // labelRenderTime
            // 
            resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
            this.labelRenderTime.BackColor = Color.Transparent;
            this.labelRenderTime.Name = "labelRenderTime";
            this.labelRenderTime.ReceiveMouseEvents = false;
            // 
            // labelRenderPercent
            // 
            resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
            this.labelRenderPercent.BackColor = Color.Transparent;
            this.labelRenderPercent.Name = "labelRenderPercent";
            this.labelRenderPercent.ReceiveMouseEvents = false;
            // 
            // labelExporting
            // 
            this.labelExporting.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelExporting, "labelExporting");
            this.labelExporting.Name = "labelExporting";
            this.labelExporting.ReceiveMouseEvents = false;
            // 
            // progressBarRender
            // 
            resources.ApplyResources(this.progressBarRender, "progressBarRender");
            this.progressBarRender.ImageEmpty = Properties.Resources.render_progress_blank_middle;
            this.progressBarRender.ImageEmptyLeft = Properties.Resources.render_progress_blank_left;
            this.progressBarRender.ImageEmptyRight = Properties.Resources.render_progress_blank_right;
            this.progressBarRender.ImageFull = Properties.Resources.render_progress_fill_middle;
            this.progressBarRender.ImageFullLeft = Properties.Resources.render_progress_fill_left;
            this.progressBarRender.ImageFullRight = Properties.Resources.render_progress_fill_right;
            this.progressBarRender.Maximum = 100;
            this.progressBarRender.Minimum = 0;
            this.progressBarRender.Name = "progressBarRender";
            this.progressBarRender.ReceiveMouseEvents = false;
            this.progressBarRender.Value = 20;
            // 
            // processAnim
            // 
            this.processAnim.BackColor = Color.Transparent;
            this.processAnim.Images = (ArrayList)resources.GetObject("processAnim.Images");
            this.processAnim.Interval = 100;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            this.processAnim.ReceiveMouseEvents = false;
            // 
            // buttonCancelRendering
            // 
            resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
            this.buttonCancelRendering.BackColor = Color.Transparent;
            this.buttonCancelRendering.DialogResult = DialogResult.None;
            this.buttonCancelRendering.DoDPIResize = true;
            this.buttonCancelRendering.DrawBorder = false;
            this.buttonCancelRendering.Image = Properties.Resources.close_btn;
            this.buttonCancelRendering.ImageAlign = ContentAlignment.MiddleCenter;
            this.buttonCancelRendering.ImageDisabled = Properties.Resources.close_btn_disabled;
            this.buttonCancelRendering.ImageDown = Properties.Resources.close_btn_down;
            this.buttonCancelRendering.ImageOver = Properties.Resources.close_btn_over;
            this.buttonCancelRendering.Name = "buttonCancelRendering";
            this.buttonCancelRendering.NeighborButton = null;
            this.buttonCancelRendering.TabStop = false;
            this.buttonCancelRendering.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonCancelRendering.TextLeftOffset = 0;
            this.buttonCancelRendering.TextTopOffset = 0;
            this.buttonCancelRendering.Click += new EventHandler(this.buttonCancelRendering_Click);
            // 
            // labelBenefit
            // 
            resources.ApplyResources(this.labelBenefit, "labelBenefit");
            this.labelBenefit.BackColor = Color.Transparent;
            this.labelBenefit.Name = "labelBenefit";
            this.labelBenefit.ReceiveMouseEvents = false;
            // 
            // RenderProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(235, 235, 235);
            this.BackgroundImage = Properties.Resources.background;
            this.Controls.Add(this.buttonCancelRendering);
            this.Controls.Add(this.panelHandle);
            this.Controls.Add(this.buttonMaximize);
            this.Controls.Add(this.panelNoGPU);
            this.Controls.Add(this.labelBenefit);
            this.Controls.Add(this.buttonMinimize);
            this.Controls.Add(this.panelRendering);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "RenderProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.TopMost = true;
            this.Layout += new LayoutEventHandler(this.RenderProgressForm_Layout);
            this.panelNoGPU.ResumeLayout(false);
            this.panelRendering.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
