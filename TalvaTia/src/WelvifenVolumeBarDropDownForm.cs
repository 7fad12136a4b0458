/*
 * A borderless pop-up form that holds one WelvifenVolumeBar inside a panel, which fills the form
 * inside its 2-pixel padding. Property reads and writes pass straight through to that inner bar.
 * The bar's VolumeChanged and MuteChanged events reach this form's private handlers, which raise
 * them again with the form as sender. Listeners therefore see the form, not the inner control, as
 * the source of each change.
 */
using System;


using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;

namespace TalvaTia

{
 public class WelvifenVolumeBarDropDownForm : System.Windows.Forms.Form, IWelvifenVolumeBar
 {
  public event System.EventHandler MuteChanged;
  public event System.EventHandler VolumeChanged;

  /// <summary>
  /// Raises MuteChanged with this form as sender and empty event args; with no subscribers it
  /// returns without doing anything.
  /// </summary>
  public void OnMuteChanged()
  {
   if (MuteChanged!=null)
   {
    MuteChanged(this,new EventArgs());
   }
  }
  /// <summary>
  /// Same null-checked pattern as OnMuteChanged, for VolumeChanged.
  /// </summary>
  public void OnVolumeChanged()
  {
   if (VolumeChanged!=null)
   {
    VolumeChanged(this,new EventArgs());
   }
  }

  /// <summary>
  /// The form keeps no copy of these values; all range, level, image and mute state lives in
  /// welvifenVolumeBar1. The designer starts it at 0 to 255, level 200, unmuted.
  /// </summary>
  public int Maximum
  {
   get
   {
    return this.welvifenVolumeBar1.Maximum;
   }
   set
   {
    this.welvifenVolumeBar1.Maximum=value;
   }
  }
  public int Minimum
  {
   get
   {
    return this.welvifenVolumeBar1.Minimum;
   }
   set
   {
    this.welvifenVolumeBar1.Minimum=value;
   }
  }
  public int Value
  {
   get
   {
    return this.welvifenVolumeBar1.Value;
   }
   set
   {
    this.welvifenVolumeBar1.Value=value;
   }
  }
  public Image ImageEmpty
  {
   get
   {
    return this.welvifenVolumeBar1.ImageEmpty;
   }
   set
   {
    this.welvifenVolumeBar1.ImageEmpty=value;
   }
  }
  public Image ImageFull
  {
   get
   {
    return this.welvifenVolumeBar1.ImageFull;
   }
   set
   {
    this.welvifenVolumeBar1.ImageFull=value;
   }
  }
  public Image ImageKnob
  {
   get
   {
    return this.welvifenVolumeBar1.ImageKnob;
   }
   set
   {
    this.welvifenVolumeBar1.ImageKnob=value;
   }
  }
  public Image ImageMuteOn
  {
   get
   {
    return this.welvifenVolumeBar1.ImageMuteOn;
   }
   set
   {
    this.welvifenVolumeBar1.ImageMuteOn=value;
   }
  }
  public Image ImageMuteOff
  {
   get
   {
    return this.welvifenVolumeBar1.ImageMuteOff;
   }
   set
   {
    this.welvifenVolumeBar1.ImageMuteOff=value;
   }
  }
  public bool Mute
  {
   get
   {
    return this.welvifenVolumeBar1.Mute;
   }
   set
   {
    this.welvifenVolumeBar1.Mute=value;
   }
  }
  /// <summary>

  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  public WelvifenVolumeBarDropDownForm()

  {

   //

   // Required for Windows Form Designer support

   //

   InitializeComponent();

   // Must follow InitializeComponent, because until then panel1 and welvifenVolumeBar1 are still
   // null.
   ColorSheme.WelsanoSkinColors.ApplyScheme(this);

  }

  /// <summary>
  /// Created in InitializeComponent, which also subscribes its two events to the handlers below.
  /// </summary>
  private TalvaTia.WelvifenVolumeBar welvifenVolumeBar1;

  private System.Windows.Forms.Panel panel1;
  /// <summary>
  /// Routing through OnMuteChanged rather than passing sender on makes the form, not the inner bar,
  /// the reported sender.
  /// </summary>
  private void welvifenVolumeBar1_MuteChanged(object sender, System.EventArgs e)
  {
   this.OnMuteChanged();
  }

  private void welvifenVolumeBar1_VolumeChanged(object sender, System.EventArgs e)
  {
   this.OnVolumeChanged();
  }

  protected override CreateParams CreateParams
  {
   get
   {
    // Each listed style bit is cleared with an AND against its complement, and every unlisted bit
    // from the base style is kept. For example, a style holding WS_BORDER (0x800000) loses that
    // bit after the AND with ~0x800000.
    CreateParams cp = base.CreateParams;
    const int WS_DLGFRAME = 0x400000;
    const int WS_BORDER = 0x800000;
    const int WS_MINIMIZE = 0x20000000;
    const int WS_MAXIMIZE = 0x1000000;
    const int WS_SYSMENU = 0x80000;
    const int WS_THICKFRAME = 0x40000;
    const int WS_VISIBLE = 0x10000000;
    const int WS_VSCROLL = 0x200000;
    const int WS_HSCROLL = 0x100000;
    cp.Style &= ~(WS_MINIMIZE);
    cp.Style &= ~(WS_MAXIMIZE);
    cp.Style &= ~(WS_THICKFRAME);
    cp.Style &= ~(WS_DLGFRAME);
    cp.Style &= ~(WS_BORDER);
    cp.Style &= ~(WS_SYSMENU);
    // With WS_VISIBLE cleared, the native window is created hidden and appears only when the form
    // is shown.
    cp.Style &= ~(WS_VISIBLE);
    cp.Style &= ~(WS_VSCROLL);
    cp.Style &= ~(WS_HSCROLL);
    return cp;
   }
  }
  /// <summary>

  /// Clean up any resources being used.
  /// </summary>

  protected override void Dispose( bool disposing )

  {

   // Managed components are released only on explicit disposal; the finalizer path skips them and
   // goes straight to the base class.
   if( disposing )

   {

    if(components != null)

    {

     components.Dispose();

    }

   }

   base.Dispose( disposing );

  }

  #region Windows Form Designer generated code

  /// <summary>

  /// Required method for Designer support - do not modify

  /// the contents of this method with the code editor.
  /// </summary>

  private void InitializeComponent()

  {
   this.panel1 = new System.Windows.Forms.Panel();
   this.welvifenVolumeBar1 = new TalvaTia.WelvifenVolumeBar();
   this.panel1.SuspendLayout();
   this.SuspendLayout();
   //
   // panel1
   //
   this.panel1.BackColor = ColorSheme.WelsanoSkinColors.WelsanoFill;
   this.panel1.Controls.Add(this.welvifenVolumeBar1);
   this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
   this.panel1.Location = new System.Drawing.Point(2, 2);
   this.panel1.Name = "panel1";
   this.panel1.Size = new System.Drawing.Size(70, 39);
   this.panel1.TabIndex = 1;
   //
   // welvifenVolumeBar1
   //
   this.welvifenVolumeBar1.BackColor = ColorSheme.WelsanoSkinColors.WelsanoFill;
   this.welvifenVolumeBar1.ImageEmpty=null;
   this.welvifenVolumeBar1.ImageFull = null;
   this.welvifenVolumeBar1.ImageKnob = null;
   this.welvifenVolumeBar1.ImageMuteOff=null;
   this.welvifenVolumeBar1.ImageMuteOn = null;
   this.welvifenVolumeBar1.Location = new System.Drawing.Point(10, 10);
   this.welvifenVolumeBar1.Maximum = 255;
   this.welvifenVolumeBar1.Minimum = 0;
   this.welvifenVolumeBar1.Mute = false;
   this.welvifenVolumeBar1.Name = "welvifenVolumeBar1";
   this.welvifenVolumeBar1.Size = new System.Drawing.Size(49, 21);
   this.welvifenVolumeBar1.TabIndex = 0;
   this.welvifenVolumeBar1.Value = 200;
   this.welvifenVolumeBar1.VolumeChanged += new System.EventHandler(this.welvifenVolumeBar1_VolumeChanged);
   this.welvifenVolumeBar1.MuteChanged += new System.EventHandler(this.welvifenVolumeBar1_MuteChanged);
   //
   // WelvifenVolumeBarDropDownForm
   //
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
   this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
   this.BackColor = ColorSheme.WelsanoSkinColors.WelsanoLightLight;
   this.ClientSize = new System.Drawing.Size(74, 43);
   this.Controls.Add(this.panel1);
   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
   this.MaximizeBox = false;
   this.MinimizeBox = false;
   this.Name = "WelvifenVolumeBarDropDownForm";
   this.Padding = new System.Windows.Forms.Padding(2);
   this.ShowIcon = false;
   this.ShowInTaskbar = false;
   this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
   this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
   this.panel1.ResumeLayout(false);
   this.ResumeLayout(false);

  }
  #endregion
 }
}
