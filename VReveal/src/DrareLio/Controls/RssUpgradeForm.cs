/*
 * A fixed-border dialog whose texts, layout and button images all come from the form's resource
 * file. Upgrade shows an UpgradeForm modally, then sets this dialog's result to OK. Cancel sets
 * Cancel. Under ShowDialog, assigning DialogResult is what closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Controls {
    public class RssUpgradeForm : Form {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TalvaTia.CarmelRenderedButton buttonUpgrade;
        private TalvaTia.CarmelRenderedButton buttonCancel;
        private Label labelFeatures;

        public RssUpgradeForm() {
            this.InitializeComponent();
            FontPatcher.SetSystemFont(this);
        }

        private void buttonUpgrade_Click(object sender, EventArgs e) {
            UpgradeForm uf = new UpgradeForm();
            uf.ShowDialog();
            // OK is returned whatever the UpgradeForm's own outcome was, because the value
            // returned by uf.ShowDialog is ignored.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RssUpgradeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonUpgrade = new TalvaTia.CarmelRenderedButton();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.labelFeatures = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // buttonUpgrade
            // 
            this.buttonUpgrade.AccessibleDescription = null;
            this.buttonUpgrade.AccessibleName = null;
            resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
            this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.buttonUpgrade.BackgroundImage = null;
            this.buttonUpgrade.ButtonSkinHeight = -1;
            this.buttonUpgrade.ButtonSkinWidth = 75;
            this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpgrade.DisabledIconOpacity = ((byte)(255));
            this.buttonUpgrade.DisabledOpacity = ((byte)(255));
            this.buttonUpgrade.DoDPIResize = true;
            this.buttonUpgrade.DrawBorder = true;
            this.buttonUpgrade.Font = null;
            this.buttonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpgrade.Image")));
            this.buttonUpgrade.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgrade.ImageDisabled = null;
            this.buttonUpgrade.ImageDown = null;
            this.buttonUpgrade.ImageIcon = null;
            this.buttonUpgrade.ImageIconDisabled = null;
            this.buttonUpgrade.ImageIconDown = null;
            this.buttonUpgrade.ImageIconDownOver = null;
            this.buttonUpgrade.ImageIconOver = null;
            this.buttonUpgrade.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonUpgrade.ImageOver = null;
            this.buttonUpgrade.Name = "buttonUpgrade";
            this.buttonUpgrade.NeighborButton = null;
            this.buttonUpgrade.PreRendered = false;
            this.buttonUpgrade.RenderButtonOnTextChange = true;
            this.buttonUpgrade.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonUpgrade.TextLeftOffset = 0;
            this.buttonUpgrade.TextTopOffset = 0;
            this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.ButtonSkinHeight = -1;
            this.buttonCancel.ButtonSkinWidth = 75;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.DisabledIconOpacity = ((byte)(255));
            this.buttonCancel.DisabledOpacity = ((byte)(255));
            this.buttonCancel.DoDPIResize = true;
            this.buttonCancel.DrawBorder = true;
            this.buttonCancel.Font = null;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.ImageDisabled = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageIcon = null;
            this.buttonCancel.ImageIconDisabled = null;
            this.buttonCancel.ImageIconDown = null;
            this.buttonCancel.ImageIconDownOver = null;
            this.buttonCancel.ImageIconOver = null;
            this.buttonCancel.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NeighborButton = null;
            this.buttonCancel.PreRendered = false;
            this.buttonCancel.RenderButtonOnTextChange = true;
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextLeftOffset = 0;
            this.buttonCancel.TextTopOffset = 0;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelFeatures
            // 
            this.labelFeatures.AccessibleDescription = null;
            this.labelFeatures.AccessibleName = null;
            resources.ApplyResources(this.labelFeatures, "labelFeatures");
            this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
            this.labelFeatures.Name = "labelFeatures";
            // 
            // RssUpgradeForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = DrareLio.Properties.Resources.window_bck;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonUpgrade);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelFeatures);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "RssUpgradeForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
