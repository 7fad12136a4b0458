/*
 * Drives a modal progress dialog for a video-processing job. When the form is shown, it subscribes
 * to the assigned processor's events and starts rendering. Batch, item, progress, error and
 * termination events then update a progress bar, percent and time-remaining labels, and a frame
 * animation. Subclasses implement a hook for each item event and decide in Cancel whether the
 * cancel button terminates processing. Item events only record the pending dialog result; it is
 * applied, and the handlers are unsubscribed, when the batch finishes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Skin;
using DraneNia.Processing;

namespace VReveal
{
  public abstract class AbstractModalProgressForm : TransparentControl
  {
    private DraneNia.Processing.AbstractProcessVideo _processVideo = null;
    /// <summary>
    /// Pending result: set to OK at batch start and by item finish, Cancel by termination, Abort by
    /// error, and copied to DialogResult only at batch end.
    /// </summary>
    private DialogResult _dialogResult;
		protected System.Windows.Forms.Panel panelRendering;
    /// <summary>
    /// Reset at each item start; elapsed time since then drives the remaining-time estimate.
    /// </summary>
    private DateTime timeStartRender;
    /// <summary>
    /// Elapsed seconds at the last accepted progress update, used to limit updates to one per whole
    /// second.
    /// </summary>
    private double oldSecsRendered;

    private System.ComponentModel.IContainer components;
		private DraneNia.Skin.Label labelRenderTime;
		private DraneNia.Skin.ProgressBar progressBarRender;
		private DraneNia.Skin.Button buttonCancelRendering;
    private DraneNia.Skin.PictureBox processAnim;
    private DraneNia.Skin.GroupBox groupBox1;
    protected DraneNia.Skin.vRevealTheme.Theme theme;
    protected DraneNia.Skin.Label labelRenderPercent;

    protected abstract void OnProcessingTerminated(ProcessVideoEventArgs e);
    protected abstract void OnProcessingFinished(ProcessVideoEventArgs e);
    protected abstract void OnProcessingError(ProcessVideoErrorEventArgs eventArgs);
    protected abstract void OnProcessingStarted(ProcessVideoEventArgs eventArgs);
    protected abstract bool Cancel();

    public DraneNia.Processing.AbstractProcessVideo ProcessVideo
    {
      get
      {
        return _processVideo;
      }

      set
      {
        _processVideo = value;
      }
    }

    public AbstractModalProgressForm()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
      // FontPatcher
      VReveal.Tools.FontPatcher.SetSystemFont(this);
    }

    public AbstractModalProgressForm(System.Windows.Forms.Form owner)
    {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // FontPatcher
      VReveal.Tools.FontPatcher.SetSystemFont(this);

      // Runtime-only setup is skipped when DesignMode reports true.
      if (DesignMode)
        return;

      progressBarRender.Value = 0;
      labelRenderTime.Text = "";

      this.processAnim.ImageList = new ArrayList();
      // Loads 24 animation frames by resource name with two-digit padding, e.g. i = 7 gives
      // "render_07".
      for(int i=1; i<=24; i+=1)
      {
        this.processAnim.ImageList.Add((Bitmap)VReveal.Properties.Resources.ResourceManager.GetObject("render_" + String.Format("{0:00}", i)));
      }
    }

    private void SetProcessor()
    {
      _processVideo.Processing += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_Processing);
      _processVideo.ProcessingError += new DraneNia.Processing.ProcessVideoErrorEventHandler(processVideo_ProcessingError);
      _processVideo.ProcessingStarted += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingStarted);
      _processVideo.ProcessingFinished += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingFinished);
      _processVideo.ProcessingTerminated += new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingTerminated);

      _processVideo.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
      _processVideo.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
    }

    /// <summary>
    /// Removes the handlers added in SetProcessor; a new delegate instance with the same target and
    /// method matches the subscribed one.
    /// </summary>
    private void ResetProcessor()
    {
      _processVideo.Processing -= new DraneNia.Processing.ProcessVideoEventHandler(processVideo_Processing);
      _processVideo.ProcessingError -= new DraneNia.Processing.ProcessVideoErrorEventHandler(processVideo_ProcessingError);
      _processVideo.ProcessingStarted -= new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingStarted);
      _processVideo.ProcessingFinished -= new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingFinished);
      _processVideo.ProcessingTerminated -= new DraneNia.Processing.ProcessVideoEventHandler(processVideo_ProcessingTerminated);

      _processVideo.ProcessingBatchStarted -= new EventHandler(processVideo_ProcessingBatchStarted);
      _processVideo.ProcessingBatchFinished -= new EventHandler(processVideo_ProcessingBatchFinished);
    }

    private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
    {
      _dialogResult = DialogResult.OK;
      this.progressBarRender.Value = 0;
      // A zero Maximum makes processVideo_Processing ignore progress until an item start sets a
      // real range.
      this.progressBarRender.Maximum = 0;
      this.labelRenderPercent.Text = "0%";
      this.labelRenderTime.Text = "";
      this.processAnim.Start();
    }

    private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
    {
      this.processAnim.Stop();
      this.progressBarRender.Value = 0;
      this.progressBarRender.Maximum = 0;
      this.labelRenderPercent.Text = "0%";
      this.labelRenderTime.Text = "";
      // Handlers are detached before DialogResult is set, and setting DialogResult on a modal form
      // closes it.
      ResetProcessor();
      this.DialogResult = _dialogResult;
    }

    private void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
    {
      // The subclass hook runs before the result is changed to Cancel.
      OnProcessingTerminated(e);
      _dialogResult = DialogResult.Cancel;
      this.processAnim.Stop();
    }

    private void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
    {
      _dialogResult = DialogResult.OK;
      this.processAnim.Stop();
      OnProcessingFinished(e);
    }

    private void processVideo_ProcessingError(object sender, ProcessVideoErrorEventArgs eventArgs)
    {
      OnProcessingError(eventArgs);
      _dialogResult = DialogResult.Abort;
      this.processAnim.Stop();
      // The error text is shown only after the animation has stopped.
      MessageBox.Show(eventArgs.Error.ToString());
    }

    private void processVideo_ProcessingStarted(object sender, DraneNia.Processing.ProcessVideoEventArgs eventArgs)
    {
      OnProcessingStarted(eventArgs);
      timeStartRender = DateTime.Now;
      oldSecsRendered = 0;

      this.progressBarRender.Value = 0;
      this.buttonCancelRendering.Enabled = true;

      var item = eventArgs.item as ProcessVideoItem;

      // An endTimestamp of 0 means the item runs to its full duration.
      var duration = (item.toolConfig.endTimestamp == 0) ? item.toolConfig.duration : item.toolConfig.endTimestamp;
      this.progressBarRender.Value = 0;
      // The bar range is in thousandths of a timestamp unit plus one, e.g. start 2 and end 12 give
      // 10 * 1000 + 1 = 10001.
      this.progressBarRender.Maximum = (int)((duration - item.toolConfig.startTimestamp) * 1000 + 1);

      this.processAnim.Start();
    }

    private void processVideo_Processing(object sender, DraneNia.Processing.ProcessVideoEventArgs eventArgs)
    {
      if (this.progressBarRender.Maximum == 0)
        return;
      // Percent from the raw value and the range, e.g. Value 5 with Maximum 10001 gives 5 * 100 /
      // 10.001 ≈ 49.99.
      var progress = eventArgs.Value * 100 / (this.progressBarRender.Maximum / 1000.0);

      var now = DateTime.Now.Ticks;
      var secsRendered = (now - timeStartRender.Ticks) / 10000000.0;
      // Ticks are 100 ns, so 10,000,000 per second; updates within the same whole second are
      // dropped.
      if ((int)secsRendered == (int)oldSecsRendered) 
        return;
      oldSecsRendered = secsRendered;        

      var item = eventArgs.item as ProcessVideoItem;
      this.groupBox1.Text = item.ToString();

      var newValue = (int)(eventArgs.Value * 1000);

      // Values outside [Minimum, Maximum) leave the bar unchanged rather than being clamped.
      if (newValue >= progressBarRender.Minimum && newValue < progressBarRender.Maximum)
        this.progressBarRender.Value = newValue;

      // At 0 or 100 percent no estimate is made, which also keeps the division below from dividing
      // by zero.
      if (progress <= 0 || progress >= 100)
        return;
      
      // No estimate is shown during the first three seconds of an item.
      if (secsRendered < 3) 
        return;

      // Remaining time scales elapsed time by what is left, e.g. 20 s at 25% gives 20 * 75 / 25 =
      // 60 s, shown as 00:01:00.
      var remainingSecs = (int)(secsRendered * (100 - progress) / progress);
      this.labelRenderPercent.Text = String.Format("{0}%", (int)progress);
      var tstr = Localization.useString("strLocTimeRemaining");

      this.labelRenderTime.Text = String.Format(tstr + " {0:00}:{1:00}:{2:00}", remainingSecs / 3600, (remainingSecs / 60) % 60, remainingSecs % 60);
    }

    
    private void buttonCancelRendering_Click(object sender, System.EventArgs e)
		{
      // The subclass decides whether to stop; if Cancel returns false, processing continues.
      if (Cancel())
      {
				_processVideo.Terminate();
      }
		}

    /// <summary>
    /// Lets subclasses stop processing without going through Cancel.
    /// </summary>
    protected void Terminate()
    {
      _processVideo.Terminate();
    }

    /// <summary>
    /// Without a processor set before the form is shown, nothing is subscribed and no rendering
    /// starts.
    /// </summary>
    private void PanoramaProgressForm_Shown(object sender, System.EventArgs e)
    {
      this.groupBox1.Text = "";

      if (_processVideo == null)
        return;
      
      // Handlers are attached before Render so that early events from the processor are not
      // missed.
      SetProcessor();
      _processVideo.Render();
    }

    /// <summary>
    /// Disposes only the designer container; the processor and its event subscriptions are not
    /// touched here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de Windows Forms
    /// <summary>
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido del método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractModalProgressForm));
      this.groupBox1 = new DraneNia.Skin.GroupBox();
      this.panelRendering = new System.Windows.Forms.Panel();
      this.labelRenderTime = new DraneNia.Skin.Label();
      this.labelRenderPercent = new DraneNia.Skin.Label();
      this.processAnim = new DraneNia.Skin.PictureBox();
      this.progressBarRender = new DraneNia.Skin.ProgressBar();
      this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
      this.buttonCancelRendering = new DraneNia.Skin.Button();
      this.groupBox1.SuspendLayout();
      this.panelRendering.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
      this.groupBox1.BackOpacity = 255;
      this.groupBox1.Controls.Add(this.panelRendering);
      this.groupBox1.Controls.Add(this.buttonCancelRendering);
      this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
      this.groupBox1.CustomCornerSize = false;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.ForeColor = System.Drawing.Color.White;
      this.groupBox1.ImageSet = "groupbox_popup";
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Opacity = 90;
      this.groupBox1.ReceiveMouseEvents = true;
      this.groupBox1.Theme = this.theme;
      // 
      // panelRendering
      // 
      this.panelRendering.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.panelRendering, "panelRendering");
      this.panelRendering.Controls.Add(this.labelRenderTime);
      this.panelRendering.Controls.Add(this.labelRenderPercent);
      this.panelRendering.Controls.Add(this.processAnim);
      this.panelRendering.Controls.Add(this.progressBarRender);
      this.panelRendering.Name = "panelRendering";
      // 
      // labelRenderTime
      // 
      resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
      this.labelRenderTime.BulletChar = "";
      this.labelRenderTime.BulletFont = null;
      this.labelRenderTime.CornerSize = new System.Drawing.Size(0, 0);
      this.labelRenderTime.CustomCornerSize = false;
      this.labelRenderTime.ImageSet = "button";
      this.labelRenderTime.Name = "labelRenderTime";
      this.labelRenderTime.ReceiveMouseEvents = false;
      this.labelRenderTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelRenderTime.Theme = null;
      // 
      // labelRenderPercent
      // 
      this.labelRenderPercent.BulletChar = "";
      this.labelRenderPercent.BulletFont = null;
      this.labelRenderPercent.CornerSize = new System.Drawing.Size(0, 0);
      this.labelRenderPercent.CustomCornerSize = false;
      this.labelRenderPercent.ImageSet = "button";
      resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
      this.labelRenderPercent.Name = "labelRenderPercent";
      this.labelRenderPercent.ReceiveMouseEvents = false;
      this.labelRenderPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.labelRenderPercent.Theme = null;
      // 
      // processAnim
      // 
      this.processAnim.Animate = true;
      this.processAnim.CornerSize = new System.Drawing.Size(0, 0);
      this.processAnim.CustomCornerSize = false;
      this.processAnim.Image = global::VReveal.Properties.Resources.render_01;
      this.processAnim.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.processAnim.ImageList = null;
      this.processAnim.ImageSet = "button";
      this.processAnim.ImageSize = new System.Drawing.Size(0, 0);
      this.processAnim.Interval = 40;
      resources.ApplyResources(this.processAnim, "processAnim");
      this.processAnim.Name = "processAnim";
      this.processAnim.OneShot = false;
      this.processAnim.ReceiveMouseEvents = false;
      this.processAnim.Theme = null;
      // 
      // progressBarRender
      // 
      resources.ApplyResources(this.progressBarRender, "progressBarRender");
      this.progressBarRender.CornerSize = new System.Drawing.Size(0, 0);
      this.progressBarRender.CustomCornerSize = false;
      this.progressBarRender.ImageFull = null;
      this.progressBarRender.ImageSet = "button";
      this.progressBarRender.Maximum = 100;
      this.progressBarRender.Minimum = 0;
      this.progressBarRender.Name = "progressBarRender";
      this.progressBarRender.ReceiveMouseEvents = true;
      this.progressBarRender.Theme = this.theme;
      this.progressBarRender.Value = 20;
      // 
      // buttonCancelRendering
      // 
      resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
      this.buttonCancelRendering.BackColor = System.Drawing.Color.Transparent;
      this.buttonCancelRendering.Checked = false;
      this.buttonCancelRendering.CheckOnClick = false;
      this.buttonCancelRendering.CornerSize = new System.Drawing.Size(9, 9);
      this.buttonCancelRendering.CustomCornerSize = true;
      this.buttonCancelRendering.DialogResult = System.Windows.Forms.DialogResult.None;
      this.buttonCancelRendering.Image = global::VReveal.Properties.Resources.close_icon;
      this.buttonCancelRendering.ImageDown = null;
      this.buttonCancelRendering.ImageOver = null;
      this.buttonCancelRendering.ImageSet = "filter0";
      this.buttonCancelRendering.ImageSize = new System.Drawing.Size(0, 0);
      this.buttonCancelRendering.Name = "buttonCancelRendering";
      this.buttonCancelRendering.OverlayImage = null;
      this.buttonCancelRendering.RadioButton = false;
      this.buttonCancelRendering.ReceiveMouseEvents = true;
      this.buttonCancelRendering.TabStop = false;
      this.buttonCancelRendering.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonCancelRendering.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      this.buttonCancelRendering.Theme = this.theme;
      this.buttonCancelRendering.Click += new System.EventHandler(this.buttonCancelRendering_Click);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
      this.Controls.Add(this.groupBox1);
      this.DoubleBuffered = true;
      this.Name = "AbstractModalProgressForm";
      this.Selectable = true;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.TopMost = true;
      this.Shown += new System.EventHandler(this.PanoramaProgressForm_Shown);
      this.groupBox1.ResumeLayout(false);
      this.panelRendering.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

  }
}
