/*
 * Displays a message with an OK button, a second button and a link, and resizes itself to fit the
 * message. Setting Message resizes the form around the label and re-spaces the buttons; each
 * button's Layout event centres the pair on the client width. OK sets DialogResult.OK, while the
 * second button and the link both set Abort.
 */
using TalvaTia;
using DrareLio.Tools;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio {
  public class ExceptionForm : Form {
    private IContainer components;
    private CarmelRenderedButton buttonOK;
    private CarmelRenderedButton buttonHelp;
    private Label labelMessage;
    private LinkLabel linkLabel1;

    public ExceptionForm() {
      InitializeComponent();

      FontPatcher.SetSystemFont(this);
    }

    public string Message {
      get => labelMessage.Text;
      set {
        SetMessageText(value);
      }
    }

    public string LinkText {
      get => linkLabel1.Text;
      set => linkLabel1.Text = value;
    }

    private void SetMessageText(string msg) {
      labelMessage.Text = msg;
      // dw and dh are the border and caption sizes, so the outer Width and Height can be derived
      // from the client sizes wanted.
      var dw = Width - ClientRectangle.Width;
      var dh = Height - ClientRectangle.Height;

      // Half the current gap between the buttons, e.g. OK.Right 100 and Help.Left 120 gives 10.
      var window_space = (buttonHelp.Left - buttonOK.Right) / 2;

      Width = labelMessage.Width + 2 * labelMessage.Left + dw;
      buttonHelp.Left = ClientRectangle.Width / 2 + window_space;
      // Leaves equal margins above and below the label, plus room for two button heights and the
      // link.
      Height = labelMessage.Height + 2 * labelMessage.Top
        + (buttonOK.Height * 2) + dh + linkLabel1.Height;
    }

    private void buttonHelp_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.Abort;
    }

    private void buttonOK_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.OK;
    }

    private void buttonLayout(object sender, LayoutEventArgs e) {
      var window_space = (buttonHelp.Left - buttonOK.Right) / 2;
      // OK ends window_space left of centre and Help starts window_space right of it, keeping the
      // gap unchanged.
      buttonOK.Left = (ClientRectangle.Width / 2) - window_space - buttonOK.Width;
      buttonHelp.Left = ClientRectangle.Width / 2 + window_space;
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      DialogResult = DialogResult.Abort;
    }

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
      this.labelMessage = new System.Windows.Forms.Label();
      this.buttonOK = new TalvaTia.CarmelRenderedButton();
      this.buttonHelp = new TalvaTia.CarmelRenderedButton();
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      resources.ApplyResources(this.labelMessage, "labelMessage");
      this.labelMessage.BackColor = System.Drawing.Color.Transparent;
      this.labelMessage.Name = "labelMessage";
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.BackColor = System.Drawing.Color.Transparent;
      this.buttonOK.ButtonSkinHeight = -1;
      this.buttonOK.ButtonSkinWidth = 75;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
      this.buttonOK.DisabledIconOpacity = ((byte)(255));
      this.buttonOK.DisabledOpacity = ((byte)(255));
      this.buttonOK.DoDPIResize = true;
      this.buttonOK.DrawBorder = true;
      this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
      this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonOK.ImageDisabled = null;
      this.buttonOK.ImageDown = null;
      this.buttonOK.ImageIcon = null;
      this.buttonOK.ImageIconDisabled = null;
      this.buttonOK.ImageIconDown = null;
      this.buttonOK.ImageIconDownOver = null;
      this.buttonOK.ImageIconOver = null;
      this.buttonOK.ImageIconPosition = new System.Drawing.Point(-1, -1);
      this.buttonOK.ImageOver = null;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.NeighborButton = null;
      this.buttonOK.PreRendered = false;
      this.buttonOK.RenderButtonOnTextChange = true;
      this.buttonOK.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Generic;
      this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonOK.TextLeftOffset = 0;
      this.buttonOK.TextTopOffset = 0;
      this.buttonOK.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonLayout);
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonHelp
      // 
      resources.ApplyResources(this.buttonHelp, "buttonHelp");
      this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
      this.buttonHelp.ButtonSkinHeight = -1;
      this.buttonHelp.ButtonSkinWidth = 75;
      this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.None;
      this.buttonHelp.DisabledIconOpacity = ((byte)(255));
      this.buttonHelp.DisabledOpacity = ((byte)(255));
      this.buttonHelp.DoDPIResize = true;
      this.buttonHelp.DrawBorder = true;
      this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
      this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonHelp.ImageDisabled = null;
      this.buttonHelp.ImageDown = null;
      this.buttonHelp.ImageIcon = null;
      this.buttonHelp.ImageIconDisabled = null;
      this.buttonHelp.ImageIconDown = null;
      this.buttonHelp.ImageIconDownOver = null;
      this.buttonHelp.ImageIconOver = null;
      this.buttonHelp.ImageIconPosition = new System.Drawing.Point(-1, -1);
      this.buttonHelp.ImageOver = null;
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.NeighborButton = null;
      this.buttonHelp.PreRendered = false;
      this.buttonHelp.RenderButtonOnTextChange = true;
      this.buttonHelp.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Generic;
      this.buttonHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonHelp.TextLeftOffset = 0;
      this.buttonHelp.TextTopOffset = 0;
      this.buttonHelp.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonLayout);
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // linkLabel1
      // 
      resources.ApplyResources(this.linkLabel1, "linkLabel1");
      this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.TabStop = true;
      this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
      this.Controls.Add(this.linkLabel1);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.labelMessage);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExceptionForm";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  } // class ExceptionForm
} // namespace DrareLio
