/*
 * Asks the user to confirm stopping the scan for videos. The OK and Cancel buttons carry those
 * dialog results, and the caller reads the checkbox state through DontShowAgain.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;

namespace DrareLio
{
    public class StopScanningConfirmationDialog : Form
    {
        private IContainer components;
        private CarmelRenderedButton buttonCancel;
        private CheckBox checkBoxDontShowAgain;
        private CarmelRenderedButton buttonOk;
        private Label labelMessage;

        public StopScanningConfirmationDialog()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which sets Text to the class name and would
            // otherwise overwrite this title.
            Text = Application.ProductName;
        }

        public bool DontShowAgain
        {
            // Reads the checkbox live, so callers should check it once the dialog has closed.
            get { return checkBoxDontShowAgain.Checked; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StopScanningConfirmationDialog));
            buttonCancel = new CarmelRenderedButton();
            checkBoxDontShowAgain = new CheckBox();
            buttonOk = new CarmelRenderedButton();
            labelMessage = new Label();
            SuspendLayout();
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.ButtonSkinHeight = -1;
            buttonCancel.ButtonSkinWidth = 70;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.DisabledIconOpacity = 255;
            buttonCancel.DisabledOpacity = 255;
            buttonCancel.DoDPIResize = true;
            buttonCancel.DrawBorder = false;
            buttonCancel.Font = new Font("Tahoma", 8f);
            buttonCancel.Image = (Image)resources.GetObject("buttonCancel.Image");
            buttonCancel.ImageAlign = ContentAlignment.MiddleCenter;
            buttonCancel.ImageDisabled = null;
            buttonCancel.ImageDown = null;
            buttonCancel.ImageIcon = null;
            buttonCancel.ImageIconDisabled = null;
            buttonCancel.ImageIconDown = null;
            buttonCancel.ImageIconDownOver = null;
            buttonCancel.ImageIconOver = null;
            buttonCancel.ImageIconPosition = new Point(0, 0);
            buttonCancel.ImageOver = null;
            buttonCancel.ImeMode = ImeMode.NoControl;
            buttonCancel.Location = new Point(269, 67);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.NeighborButton = null;
            buttonCancel.PreRendered = false;
            buttonCancel.RenderButtonOnTextChange = true;
            buttonCancel.RenderingSize = default(CarmelSkinRenderer.CarmelRenderingButtonSize);
            buttonCancel.Size = new Size(70, 24);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Cancel";
            buttonCancel.TextAlign = ContentAlignment.MiddleCenter;
            buttonCancel.TextLeftOffset = 0;
            buttonCancel.TextTopOffset = 0;
            //
            // checkBoxDontShowAgain
            //
            checkBoxDontShowAgain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxDontShowAgain.AutoSize = true;
            checkBoxDontShowAgain.BackColor = Color.Transparent;
            checkBoxDontShowAgain.ImeMode = ImeMode.NoControl;
            checkBoxDontShowAgain.Location = new Point(12, 98);
            checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
            checkBoxDontShowAgain.Padding = new Padding(0, 0, 0, 6);
            checkBoxDontShowAgain.Size = new Size(173, 23);
            checkBoxDontShowAgain.TabIndex = 223;
            checkBoxDontShowAgain.Text = "Don’t show this message again";
            checkBoxDontShowAgain.UseVisualStyleBackColor = false;
            //
            // buttonOk
            //
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOk.ButtonSkinHeight = -1;
            buttonOk.ButtonSkinWidth = 70;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.DisabledIconOpacity = 255;
            buttonOk.DisabledOpacity = 255;
            buttonOk.DoDPIResize = true;
            buttonOk.DrawBorder = false;
            buttonOk.Font = new Font("Tahoma", 8f);
            buttonOk.Image = (Image)resources.GetObject("buttonOk.Image");
            buttonOk.ImageAlign = ContentAlignment.MiddleCenter;
            buttonOk.ImageDisabled = null;
            buttonOk.ImageDown = null;
            buttonOk.ImageIcon = null;
            buttonOk.ImageIconDisabled = null;
            buttonOk.ImageIconDown = null;
            buttonOk.ImageIconDownOver = null;
            buttonOk.ImageIconOver = null;
            buttonOk.ImageIconPosition = new Point(0, 0);
            buttonOk.ImageOver = null;
            buttonOk.ImeMode = ImeMode.NoControl;
            buttonOk.Location = new Point(193, 67);
            buttonOk.Name = "buttonOk";
            buttonOk.NeighborButton = null;
            buttonOk.PreRendered = false;
            buttonOk.RenderButtonOnTextChange = true;
            buttonOk.RenderingSize = default(CarmelSkinRenderer.CarmelRenderingButtonSize);
            buttonOk.Size = new Size(70, 24);
            buttonOk.TabIndex = 224;
            buttonOk.Text = "Ok";
            buttonOk.TextAlign = ContentAlignment.MiddleCenter;
            buttonOk.TextLeftOffset = 0;
            buttonOk.TextTopOffset = 0;
            //
            // labelMessage
            //
            labelMessage.AutoSize = true;
            labelMessage.Location = new Point(12, 27);
            labelMessage.Name = "labelMessage";
            labelMessage.Size = new Size(200, 13);
            labelMessage.TabIndex = 225;
            labelMessage.Text = "Stop scanning your computer for videos?";
            //
            // StopScanningConfirmationDialog
            //
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(354, 133);
            Controls.Add(labelMessage);
            Controls.Add(buttonOk);
            Controls.Add(checkBoxDontShowAgain);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StopScanningConfirmationDialog";
            Text = "StopScanningConfirmationDialog";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
