/*
 * Asks for confirmation before a scan is stopped, with OK and Cancel wired as the form's accept
 * and cancel buttons (Enter and Escape). DontShowAgain exposes the state of its check box.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace VReveal
{
    public class StopScanningConfirmationDialog : System.Windows.Forms.Form
    {
        private Container components;
        private DraneNia.Skin.Button buttonCancel;
        private CheckBox checkBoxDontShowAgain;
        private DraneNia.Skin.Button buttonOk;
        private Label labelMessage;
        private DraneNia.Skin.vRevealTheme.Theme theme;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VReveal.StopScanningConfirmationDialog));
            this.buttonCancel = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.checkBoxDontShowAgain = new System.Windows.Forms.CheckBox();
            this.buttonOk = new DraneNia.Skin.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Checked = false;
            this.buttonCancel.CheckOnClick = false;
            this.buttonCancel.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.CustomCornerSize = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.ImageSet = "button";
            this.buttonCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OverlayImage = null;
            this.buttonCancel.RadioButton = false;
            this.buttonCancel.ReceiveMouseEvents = true;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme;
            // 
            // checkBoxDontShowAgain
            // 
            this.checkBoxDontShowAgain.AccessibleDescription = null;
            this.checkBoxDontShowAgain.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDontShowAgain, "checkBoxDontShowAgain");
            this.checkBoxDontShowAgain.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDontShowAgain.BackgroundImage = null;
            this.checkBoxDontShowAgain.Font = null;
            this.checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
            this.checkBoxDontShowAgain.UseVisualStyleBackColor = false;
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.Checked = false;
            this.buttonOk.CheckOnClick = false;
            this.buttonOk.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonOk.CustomCornerSize = false;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Image = null;
            this.buttonOk.ImageDown = null;
            this.buttonOk.ImageOver = null;
            this.buttonOk.ImageSet = "button";
            this.buttonOk.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.OverlayImage = null;
            this.buttonOk.RadioButton = false;
            this.buttonOk.ReceiveMouseEvents = true;
            this.buttonOk.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonOk.Theme = this.theme;
            // 
            // labelMessage
            // 
            this.labelMessage.AccessibleDescription = null;
            this.labelMessage.AccessibleName = null;
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Font = null;
            this.labelMessage.Name = "labelMessage";
            // 
            // StopScanningConfirmationDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(45)))));
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxDontShowAgain);
            this.Controls.Add(this.buttonCancel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StopScanningConfirmationDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public StopScanningConfirmationDialog()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides any title applied from the form's
            // resources.
            this.Text = Application.ProductName;
        }

        /// <summary>
        /// Reflects the check box at the moment it is read, so read it after ShowDialog returns to
        /// get the user's choice.
        /// </summary>
        public bool DontShowAgain
        {
            get
            {
                return checkBoxDontShowAgain.Checked;
            }
        }
    }
}
