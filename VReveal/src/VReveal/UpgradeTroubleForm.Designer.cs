namespace VReveal
{
    partial class UpgradeTroubleForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeTroubleForm));
            this.label1 = new DraneNia.Skin.Label();
            this.label3 = new DraneNia.Skin.Label();
            this.panelBack = new System.Windows.Forms.Panel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label13 = new DraneNia.Skin.Label();
            this.buttonCancel = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonActivate = new DraneNia.Skin.Button();
            this.label12 = new DraneNia.Skin.Label();
            this.textBoxActivationCode = new DraneNia.Skin.TextBoxEx();
            this.textBoxLicenseKey = new DraneNia.Skin.TextBoxEx();
            this.label8 = new DraneNia.Skin.Label();
            this.label7 = new DraneNia.Skin.Label();
            this.label6 = new DraneNia.Skin.Label();
            this.label5 = new DraneNia.Skin.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new DraneNia.Skin.Label();
            this.label9 = new DraneNia.Skin.Label();
            this.label10 = new DraneNia.Skin.Label();
            this.label11 = new DraneNia.Skin.Label();
            this.label14 = new DraneNia.Skin.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pictureBox6 = new DraneNia.Skin.PictureBox();
            this.separator1 = new DraneNia.Skin.Separator();
            this.panelBack.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackgroundImage = null;
            this.label1.BulletChar = "";
            this.label1.BulletFont = null;
            this.label1.CornerSize = new System.Drawing.Size(0, 0);
            this.label1.CustomCornerSize = false;
            this.label1.ForeColor = System.Drawing.Color.LightGray;
            this.label1.ImageSet = "button";
            this.label1.Name = "label1";
            this.label1.ReceiveMouseEvents = true;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Theme = null;
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackgroundImage = null;
            this.label3.BulletChar = "";
            this.label3.BulletFont = null;
            this.label3.CornerSize = new System.Drawing.Size(0, 0);
            this.label3.CustomCornerSize = false;
            this.label3.Font = null;
            this.label3.ImageSet = "button";
            this.label3.Name = "label3";
            this.label3.ReceiveMouseEvents = true;
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label3.Theme = null;
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // panelBack
            // 
            this.panelBack.AccessibleDescription = null;
            this.panelBack.AccessibleName = null;
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.BackColor = System.Drawing.Color.Transparent;
            this.panelBack.BackgroundImage = null;
            this.panelBack.Controls.Add(this.linkLabel2);
            this.panelBack.Controls.Add(this.label13);
            this.panelBack.Controls.Add(this.buttonCancel);
            this.panelBack.Controls.Add(this.buttonActivate);
            this.panelBack.Controls.Add(this.label12);
            this.panelBack.Controls.Add(this.textBoxActivationCode);
            this.panelBack.Controls.Add(this.textBoxLicenseKey);
            this.panelBack.Controls.Add(this.label8);
            this.panelBack.Controls.Add(this.label7);
            this.panelBack.Controls.Add(this.label6);
            this.panelBack.Controls.Add(this.label5);
            this.panelBack.Controls.Add(this.linkLabel1);
            this.panelBack.Controls.Add(this.label4);
            this.panelBack.Controls.Add(this.label3);
            this.panelBack.Controls.Add(this.label9);
            this.panelBack.Controls.Add(this.label10);
            this.panelBack.Controls.Add(this.label11);
            this.panelBack.Controls.Add(this.label14);
            this.panelBack.Name = "panelBack";
            this.toolTip1.SetToolTip(this.panelBack, resources.GetString("panelBack.ToolTip"));
            // 
            // linkLabel2
            // 
            this.linkLabel2.AccessibleDescription = null;
            this.linkLabel2.AccessibleName = null;
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Font = null;
            this.linkLabel2.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel2, resources.GetString("linkLabel2.ToolTip"));
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackgroundImage = null;
            this.label13.BulletChar = "";
            this.label13.BulletFont = null;
            this.label13.CornerSize = new System.Drawing.Size(0, 0);
            this.label13.CustomCornerSize = false;
            this.label13.Font = null;
            this.label13.ImageSet = "button";
            this.label13.Name = "label13";
            this.label13.ReceiveMouseEvents = true;
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Theme = null;
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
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
            this.buttonCancel.Font = null;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Image = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.ImageSet = "button";
            this.buttonCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.OverlayImage = null;
            this.buttonCancel.RadioButton = false;
            this.buttonCancel.ReceiveMouseEvents = true;
            this.buttonCancel.TabStop = false;
            this.buttonCancel.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonCancel.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonActivate
            // 
            this.buttonActivate.AccessibleDescription = null;
            this.buttonActivate.AccessibleName = null;
            resources.ApplyResources(this.buttonActivate, "buttonActivate");
            this.buttonActivate.BackgroundImage = null;
            this.buttonActivate.Checked = false;
            this.buttonActivate.CheckOnClick = false;
            this.buttonActivate.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonActivate.CustomCornerSize = false;
            this.buttonActivate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonActivate.Font = null;
            this.buttonActivate.ForeColor = System.Drawing.Color.White;
            this.buttonActivate.Image = null;
            this.buttonActivate.ImageDown = null;
            this.buttonActivate.ImageOver = null;
            this.buttonActivate.ImageSet = "button";
            this.buttonActivate.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.OverlayImage = null;
            this.buttonActivate.RadioButton = false;
            this.buttonActivate.ReceiveMouseEvents = true;
            this.buttonActivate.TabStop = false;
            this.buttonActivate.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonActivate.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonActivate.Theme = this.theme;
            this.toolTip1.SetToolTip(this.buttonActivate, resources.GetString("buttonActivate.ToolTip"));
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackgroundImage = null;
            this.label12.BulletChar = "";
            this.label12.BulletFont = null;
            this.label12.CornerSize = new System.Drawing.Size(0, 0);
            this.label12.CustomCornerSize = false;
            this.label12.ImageSet = "button";
            this.label12.Name = "label12";
            this.label12.ReceiveMouseEvents = true;
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Theme = null;
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // textBoxActivationCode
            // 
            this.textBoxActivationCode.AccessibleDescription = null;
            this.textBoxActivationCode.AccessibleName = null;
            resources.ApplyResources(this.textBoxActivationCode, "textBoxActivationCode");
            this.textBoxActivationCode.BackgroundImage = null;
            this.textBoxActivationCode.ForeColor = System.Drawing.Color.Black;
            this.textBoxActivationCode.MaxLength = 69;
            this.textBoxActivationCode.Multiline = false;
            this.textBoxActivationCode.Name = "textBoxActivationCode";
            this.textBoxActivationCode.PasswordChar = '\0';
            this.textBoxActivationCode.ReadOnly = false;
            this.textBoxActivationCode.ReceiveMouseEvents = true;
            this.textBoxActivationCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxActivationCode.Theme = this.theme;
            this.toolTip1.SetToolTip(this.textBoxActivationCode, resources.GetString("textBoxActivationCode.ToolTip"));
            this.textBoxActivationCode.UseSystemPasswordChar = false;
            this.textBoxActivationCode.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
            // 
            // textBoxLicenseKey
            // 
            this.textBoxLicenseKey.AccessibleDescription = null;
            this.textBoxLicenseKey.AccessibleName = null;
            resources.ApplyResources(this.textBoxLicenseKey, "textBoxLicenseKey");
            this.textBoxLicenseKey.BackgroundImage = null;
            this.textBoxLicenseKey.ForeColor = System.Drawing.Color.Black;
            this.textBoxLicenseKey.MaxLength = 27;
            this.textBoxLicenseKey.Multiline = false;
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.PasswordChar = '\0';
            this.textBoxLicenseKey.ReadOnly = false;
            this.textBoxLicenseKey.ReceiveMouseEvents = true;
            this.textBoxLicenseKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxLicenseKey.Theme = this.theme;
            this.toolTip1.SetToolTip(this.textBoxLicenseKey, resources.GetString("textBoxLicenseKey.ToolTip"));
            this.textBoxLicenseKey.UseSystemPasswordChar = false;
            this.textBoxLicenseKey.TextChanged += new System.EventHandler(this.textBoxKey_TextChanged);
            this.textBoxLicenseKey.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxKey_PreviewKeyDown);
            this.textBoxLicenseKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKey_KeyUp);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackgroundImage = null;
            this.label8.BulletChar = "";
            this.label8.BulletFont = null;
            this.label8.CornerSize = new System.Drawing.Size(0, 0);
            this.label8.CustomCornerSize = false;
            this.label8.ImageSet = "button";
            this.label8.Name = "label8";
            this.label8.ReceiveMouseEvents = true;
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Theme = null;
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackgroundImage = null;
            this.label7.BulletChar = "";
            this.label7.BulletFont = null;
            this.label7.CornerSize = new System.Drawing.Size(0, 0);
            this.label7.CustomCornerSize = false;
            this.label7.ImageSet = "button";
            this.label7.Name = "label7";
            this.label7.ReceiveMouseEvents = true;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Theme = null;
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackgroundImage = null;
            this.label6.BulletChar = "";
            this.label6.BulletFont = null;
            this.label6.CornerSize = new System.Drawing.Size(0, 0);
            this.label6.CustomCornerSize = false;
            this.label6.Font = null;
            this.label6.ImageSet = "button";
            this.label6.Name = "label6";
            this.label6.ReceiveMouseEvents = true;
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label6.Theme = null;
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackgroundImage = null;
            this.label5.BulletChar = "";
            this.label5.BulletFont = null;
            this.label5.CornerSize = new System.Drawing.Size(0, 0);
            this.label5.CustomCornerSize = false;
            this.label5.Font = null;
            this.label5.ImageSet = "button";
            this.label5.Name = "label5";
            this.label5.ReceiveMouseEvents = true;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Theme = null;
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // linkLabel1
            // 
            this.linkLabel1.AccessibleDescription = null;
            this.linkLabel1.AccessibleName = null;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Font = null;
            this.linkLabel1.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabel1, resources.GetString("linkLabel1.ToolTip"));
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackgroundImage = null;
            this.label4.BulletChar = "";
            this.label4.BulletFont = null;
            this.label4.CornerSize = new System.Drawing.Size(0, 0);
            this.label4.CustomCornerSize = false;
            this.label4.Font = null;
            this.label4.ImageSet = "button";
            this.label4.Name = "label4";
            this.label4.ReceiveMouseEvents = true;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Theme = null;
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackgroundImage = null;
            this.label9.BulletChar = "•";
            this.label9.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.CornerSize = new System.Drawing.Size(0, 0);
            this.label9.CustomCornerSize = false;
            this.label9.ImageSet = "button";
            this.label9.Name = "label9";
            this.label9.ReceiveMouseEvents = true;
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.Theme = null;
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackgroundImage = null;
            this.label10.BulletChar = "•";
            this.label10.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.CornerSize = new System.Drawing.Size(0, 0);
            this.label10.CustomCornerSize = false;
            this.label10.ImageSet = "button";
            this.label10.Name = "label10";
            this.label10.ReceiveMouseEvents = true;
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Theme = null;
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackgroundImage = null;
            this.label11.BulletChar = "•";
            this.label11.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.CornerSize = new System.Drawing.Size(0, 0);
            this.label11.CustomCornerSize = false;
            this.label11.Font = null;
            this.label11.ImageSet = "button";
            this.label11.Name = "label11";
            this.label11.ReceiveMouseEvents = true;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Theme = null;
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackgroundImage = null;
            this.label14.BulletChar = "•";
            this.label14.BulletFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.CornerSize = new System.Drawing.Size(0, 0);
            this.label14.CustomCornerSize = false;
            this.label14.Font = null;
            this.label14.ImageSet = "button";
            this.label14.Name = "label14";
            this.label14.ReceiveMouseEvents = true;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label14.Theme = null;
            this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            // 
            // panelHeader
            // 
            this.panelHeader.AccessibleDescription = null;
            this.panelHeader.AccessibleName = null;
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.BackgroundImage = null;
            this.panelHeader.Controls.Add(this.pictureBox6);
            this.panelHeader.Controls.Add(this.separator1);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Font = null;
            this.panelHeader.Name = "panelHeader";
            this.toolTip1.SetToolTip(this.panelHeader, resources.GetString("panelHeader.ToolTip"));
            // 
            // pictureBox6
            // 
            this.pictureBox6.AccessibleDescription = null;
            this.pictureBox6.AccessibleName = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Animate = false;
            this.pictureBox6.BackgroundImage = null;
            this.pictureBox6.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.CustomCornerSize = false;
            this.pictureBox6.Font = null;
            this.pictureBox6.Image = global::VReveal.Properties.Resources.vReveal02;
            this.pictureBox6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pictureBox6.ImageList = null;
            this.pictureBox6.ImageSet = "button";
            this.pictureBox6.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox6.Interval = 100;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.OneShot = false;
            this.pictureBox6.ReceiveMouseEvents = true;
            this.pictureBox6.Theme = null;
            this.toolTip1.SetToolTip(this.pictureBox6, resources.GetString("pictureBox6.ToolTip"));
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.Gray;
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            this.toolTip1.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
            // 
            // UpgradeTroubleForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelBack);
            this.Controls.Add(this.panelHeader);
            this.DoubleBuffered = true;
            this.Font = null;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeTroubleForm";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DraneNia.Skin.Label label1;
        private DraneNia.Skin.Label label3;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DraneNia.Skin.Label label4;
        private DraneNia.Skin.Label label5;
        private DraneNia.Skin.Label label6;
        private DraneNia.Skin.Label label8;
        private DraneNia.Skin.Label label7;
        private DraneNia.Skin.TextBoxEx textBoxLicenseKey;
        private DraneNia.Skin.TextBoxEx textBoxActivationCode;
        private DraneNia.Skin.Label label12;
        private DraneNia.Skin.Button buttonActivate;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private DraneNia.Skin.Label label13;
        private System.Windows.Forms.ToolTip toolTip1;
        private DraneNia.Skin.Label label9;
        private DraneNia.Skin.Label label10;
        private DraneNia.Skin.Label label11;
        private DraneNia.Skin.Label label14;
        private DraneNia.Skin.vRevealTheme.Theme theme;
        private System.Windows.Forms.Panel panelHeader;
        private DraneNia.Skin.PictureBox pictureBox6;
        private DraneNia.Skin.Separator separator1;
        private DraneNia.Skin.Button buttonCancel;
    }
}
