/*
 * A themed, top-most dialog that reports a fatal error. It shows a message set through TextMessage
 * in a wrapping label, and the Details button pops up the text of the exception held in the public
 * exception field. Close sets a Cancel result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DraneNia.Skin.vRevealTheme;

namespace DrareLio
{
    public class FatalErrorForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DraneNia.Skin.Button buttonClose;
        private DraneNia.Skin.Button buttonDetails;
        private System.Windows.Forms.Label label1;
        private DraneNia.Skin.vRevealTheme.Theme theme;

        /// <summary>
        /// Must be assigned before the Details button is clicked, because the click handler reads
        /// it without a null check.
        /// </summary>
        public ThreadExceptionEventArgs exception;

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FatalErrorForm ) );
            this.buttonClose = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme( this.components );
            this.buttonDetails = new DraneNia.Skin.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleDescription = null;
            this.buttonClose.AccessibleName = null;
            resources.ApplyResources( this.buttonClose, "buttonClose" );
            this.buttonClose.BackgroundImage = null;
            this.buttonClose.Checked = false;
            this.buttonClose.CheckOnClick = false;
            this.buttonClose.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonClose.CustomCornerSize = false;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = null;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Image = null;
            this.buttonClose.ImageDown = null;
            this.buttonClose.ImageOver = null;
            this.buttonClose.ImageSet = "button";
            this.buttonClose.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.OverlayImage = null;
            this.buttonClose.RadioButton = false;
            this.buttonClose.ReceiveMouseEvents = true;
            this.buttonClose.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonClose.Theme = this.theme;
            this.buttonClose.Click += new System.EventHandler( this.buttonClose_Click );
            // 
            // buttonDetails
            // 
            this.buttonDetails.AccessibleDescription = null;
            this.buttonDetails.AccessibleName = null;
            resources.ApplyResources( this.buttonDetails, "buttonDetails" );
            this.buttonDetails.BackgroundImage = null;
            this.buttonDetails.Checked = false;
            this.buttonDetails.CheckOnClick = false;
            this.buttonDetails.CornerSize = new System.Drawing.Size( 0, 0 );
            this.buttonDetails.CustomCornerSize = false;
            this.buttonDetails.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDetails.Font = null;
            this.buttonDetails.ForeColor = System.Drawing.Color.White;
            this.buttonDetails.Image = null;
            this.buttonDetails.ImageDown = null;
            this.buttonDetails.ImageOver = null;
            this.buttonDetails.ImageSet = "button";
            this.buttonDetails.ImageSize = new System.Drawing.Size( 0, 0 );
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.OverlayImage = null;
            this.buttonDetails.RadioButton = false;
            this.buttonDetails.ReceiveMouseEvents = true;
            this.buttonDetails.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonDetails.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDetails.Theme = this.theme;
            this.buttonDetails.Click += new System.EventHandler( this.buttonDetails_Click );
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources( this.label1, "label1" );
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.MaximumSize = new System.Drawing.Size( 400, 0 );
            this.label1.Name = "label1";
            // 
            // FatalErrorForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb( 42, 42, 45 );
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.buttonDetails );
            this.Controls.Add( this.buttonClose );
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "FatalErrorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        public FatalErrorForm()
        {
            InitializeComponent();
        }

        private void buttonDetails_Click( object sender, System.EventArgs e )
        {
            // Prefers the wrapped exception's full ToString, which includes type, message and
            // stack trace. It falls back to the event args' own ToString when no exception is
            // attached.
            if ( exception.Exception != null )
            {
                MessageBox.Show( exception.Exception.ToString() );
            }
            else
            {
                MessageBox.Show( exception.ToString() );
            }
        }

        private void buttonClose_Click( object sender, System.EventArgs e )
        {
            // Same value the Close button already carries through its DialogResult property.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads and writes the label directly. Long text wraps because the label's MaximumSize
        /// caps its width at 400.
        /// </summary>
        public string TextMessage
        {
            get { return this.label1.Text; }
            set { this.label1.Text = value; }
        }
    }
}
