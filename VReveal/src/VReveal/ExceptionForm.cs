#region Using directives

using System;
using System.Windows.Forms;
#endregion

namespace VReveal
{
    /// <summary>
    /// The form that shows the exceptions, that are caught by the top-level
    /// exception handler. The handler must catch since this thread needs to be handling the system
    /// message pump.  The form shows a message on what the cause of the exceptions are, and offers
    /// the user a help button and a link.
    /// </summary>
    public class ExceptionForm : System.Windows.Forms.Form
    {
        #region Member variables
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

    /// <summary>
    /// the OK button
    /// </summary>
    private DraneNia.Skin.Button buttonOK;

    /// <summary>
    /// the help button
    /// </summary>
    private DraneNia.Skin.Button buttonHelp;

    /// <summary>
    /// the message
    /// </summary>
    private System.Windows.Forms.Label labelMessage;

    /// <summary>
    /// the link below the message
    /// </summary>
    private System.Windows.Forms.LinkLabel linkLabel1;

    /// <summary>
    /// the skin theme of the buttons
    /// </summary>
    private DraneNia.Skin.vRevealTheme.Theme theme;
   #endregion Member variables

   #region Constructors and Destructors
   /// <summary>
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose( bool disposing )
   {
     if( disposing )
     {
       if(components != null)
       {
         // This also disposes the theme, which was created inside this container.
         components.Dispose();
       }
     }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
      this.labelMessage = new System.Windows.Forms.Label();
      this.buttonOK = new DraneNia.Skin.Button();
      this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
      this.buttonHelp = new DraneNia.Skin.Button();
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.SuspendLayout();
      // 
      // labelMessage
      // 
      resources.ApplyResources(this.labelMessage, "labelMessage");
      this.labelMessage.Name = "labelMessage";
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.BackColor = System.Drawing.Color.Transparent;
      this.buttonOK.Checked = false;
      this.buttonOK.CheckOnClick = false;
      this.buttonOK.CornerSize = new System.Drawing.Size(0, 0);
      this.buttonOK.CustomCornerSize = false;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
      this.buttonOK.Image = null;
      this.buttonOK.ImageDown = null;
      this.buttonOK.ImageOver = null;
      this.buttonOK.ImageSet = "button";
      this.buttonOK.ImageSize = new System.Drawing.Size(0, 0);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.OverlayImage = null;
      this.buttonOK.RadioButton = false;
      this.buttonOK.ReceiveMouseEvents = true;
      this.buttonOK.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      this.buttonOK.Theme = this.theme;
      this.buttonOK.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonLayout);
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonHelp
      // 
      resources.ApplyResources(this.buttonHelp, "buttonHelp");
      this.buttonHelp.BackColor = System.Drawing.Color.Transparent;
      this.buttonHelp.Checked = false;
      this.buttonHelp.CheckOnClick = false;
      this.buttonHelp.CornerSize = new System.Drawing.Size(0, 0);
      this.buttonHelp.CustomCornerSize = false;
      this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.None;
      this.buttonHelp.Image = null;
      this.buttonHelp.ImageDown = null;
      this.buttonHelp.ImageOver = null;
      this.buttonHelp.ImageSet = "button";
      this.buttonHelp.ImageSize = new System.Drawing.Size(0, 0);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.OverlayImage = null;
      this.buttonHelp.RadioButton = false;
      this.buttonHelp.ReceiveMouseEvents = true;
      this.buttonHelp.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      this.buttonHelp.Theme = this.theme;
      this.buttonHelp.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonLayout);
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // linkLabel1
      // 
      resources.ApplyResources(this.linkLabel1, "linkLabel1");
      this.linkLabel1.ForeColor = System.Drawing.Color.Transparent;
      this.linkLabel1.LinkColor = System.Drawing.Color.Yellow;
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.TabStop = true;
      this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // ExceptionForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
      this.Controls.Add(this.linkLabel1);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.labelMessage);
      this.ForeColor = System.Drawing.Color.White;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExceptionForm";
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public ExceptionForm()
    {
      this.InitializeComponent();

      Tools.FontPatcher.SetSystemFont(this);

    } // public ExceptionForm()
#endregion Constructors and Destructors

#region ExceptionForm Properties

    /// <summary>
    /// The message to display
    /// </summary>
    public string Message
    {
      get
      {
        return labelMessage.Text;
      }
      set
      {
        this.SetMessageText(value);
      } // set

    } // Message

    /// <summary>
    /// The text for the Link Label Control
    /// </summary>
    public string LinkText
    {
      get
      {
        return this.linkLabel1.Text;
      } // get
      set
      {
        this.linkLabel1.Text = value;
      } // set
    } // LinkText

#endregion ExceptionForm Properties

#region Private Methods

    /// <summary>
    /// Handles proper layout of the control.  Trying to do this with
    /// relative left-top-width-height and anchor properties was failing
    /// </summary>
    /// <param name="msg"></param>
    private void SetMessageText(string msg)
    {
      this.labelMessage.Text = msg;

      // Outer size minus client size gives the border and caption, needed because Width and Height
      // set the whole form.
      int borderWidth = this.Width - this.ClientRectangle.Width;
      int borderHeight = this.Height - this.ClientRectangle.Height;

      // Half the gap between the two buttons, read before the form is resized so the spacing
      // survives it. With OK ending at 100 and Help starting at 120, each button ends up 10 pixels
      // from the centre.
      int buttonMargin = (this.buttonHelp.Left - this.buttonOK.Right) / 2;

      // need to add borders, since width is full form width
      this.Width = this.labelMessage.Width + 2 * this.labelMessage.Left + borderWidth;
      // Must follow the Width change, since it centres on the new client width.
      this.buttonHelp.Left = this.ClientRectangle.Width / 2 + buttonMargin;
      // The label's top margin is added again below it, and two button heights leave room for the
      // buttons and the space beneath them.
      this.Height = this.labelMessage.Height + 2 * this.labelMessage.Top + this.buttonOK.Height * 2 + borderHeight + this.linkLabel1.Height;
      
    } // private void SetMessageText( string msg )

#endregion Private Methods

#region Handler Methods

    /// <summary>
    /// Help button handler
    /// </summary>
    private void buttonHelp_Click(object sender, EventArgs e)
    {
      // Abort is the result that asks for further help, and setting it closes a modal dialog.
      this.DialogResult = DialogResult.Abort;
    } // private void buttonHelp_Click( object sender, EventArgs e )
    
    /// <summary>
    /// OK button handler
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    } // private void buttonOK_Click( object sender, EventArgs e )

    private void buttonLayout(object sender, LayoutEventArgs e)
    {
      // An odd gap rounds down, so the buttons move one pixel closer once and then stay put.
      int buttonMargin = (this.buttonHelp.Left - this.buttonOK.Right) / 2;

      this.buttonOK.Left = this.ClientRectangle.Width / 2 - buttonMargin - this.buttonOK.Width;
      this.buttonHelp.Left = this.ClientRectangle.Width / 2 + buttonMargin;

    } // private void buttonLayout(object sender, LayoutEventArgs e)

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The link gives the same result as the help button.
      this.DialogResult= DialogResult.Abort;

    } // private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e)

#endregion Handler Methods

  } // public class ExceptionForm : System.Windows.Forms.Form

} // namespace VReveal
