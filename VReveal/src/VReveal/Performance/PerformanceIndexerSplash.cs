/*
 * Offers to run CPU and GPU performance ratings, either as a startup splash with a
 * don't-show-again box or as a plain dialog with a link to earlier scores. Yes hides the form and
 * runs RatingRenderer; only when both ratings differ from -1 are they saved to the DesktopConfig,
 * reported through BBPing and shown in a PerformanceIndexScores dialog, after which this form
 * closes. DesktopConfig must be assigned before use, since its setter, the rating code and closing
 * in splash mode all read it.
 */
using System;
using System.Management;
using System.Windows.Forms;
using VReveal.Tools.Processing;
using VReveal.UsageTracking;

namespace VReveal.Performance
{
    internal class PerformanceIndexerSplash : Form
    {
        private DraneNia.Skin.Button buttonYes;
        private DraneNia.Skin.Button buttonNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.LinkLabel linkPreviousScores;
        private System.Windows.Forms.LinkLabel labelWithLink;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private System.ComponentModel.IContainer components;
        private DesktopConfig config;
        private string seeOurPrivacyString = Localization.useString("strLocPrivacyPolicy");

        /// <summary>
        /// When true, checkBox1 and label4 are shown and the previous-scores link is hidden, and
        /// closing writes the splash preference.
        /// </summary>
        private bool splashMode;

        public PerformanceIndexerSplash(bool splashMode)
        {
            this.InitializeComponent();
            this.splashMode = splashMode;
            checkBox1.Visible = splashMode;
            linkPreviousScores.Visible = !splashMode;
            label4.Visible = splashMode;

            // The link area starts at the old text length, so only the appended privacy text is
            // clickable; with 20 existing characters and a 14-character string, characters 20 to
            // 33 form the link.
            int x = labelWithLink.Text.Length;
            labelWithLink.Text += seeOurPrivacyString;
            labelWithLink.LinkArea = new LinkArea(x, seeOurPrivacyString.Length);
        }

        /// <summary>initialize the components we create</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceIndexerSplash));
            this.buttonYes = new DraneNia.Skin.Button();
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.buttonNo = new DraneNia.Skin.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWithLink = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.linkPreviousScores = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // buttonYes
            // 
            resources.ApplyResources(this.buttonYes, "buttonYes");
            this.buttonYes.BackColor = System.Drawing.Color.Transparent;
            this.buttonYes.Checked = false;
            this.buttonYes.CheckOnClick = false;
            this.buttonYes.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonYes.CustomCornerSize = false;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonYes.Image = null;
            this.buttonYes.ImageDown = null;
            this.buttonYes.ImageOver = null;
            this.buttonYes.ImageSet = "button";
            this.buttonYes.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.OverlayImage = null;
            this.buttonYes.RadioButton = false;
            this.buttonYes.ReceiveMouseEvents = true;
            this.buttonYes.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonYes.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonYes.Theme = this.theme1;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.Checked = false;
            this.buttonNo.CheckOnClick = false;
            this.buttonNo.CornerSize = new System.Drawing.Size(0, 0);
            this.buttonNo.CustomCornerSize = false;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNo.Image = null;
            this.buttonNo.ImageDown = null;
            this.buttonNo.ImageOver = null;
            this.buttonNo.ImageSet = "button";
            this.buttonNo.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.OverlayImage = null;
            this.buttonNo.RadioButton = false;
            this.buttonNo.ReceiveMouseEvents = true;
            this.buttonNo.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonNo.Theme = this.theme1;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelWithLink
            // 
            resources.ApplyResources(this.labelWithLink, "labelWithLink");
            this.labelWithLink.Name = "labelWithLink";
            this.labelWithLink.UseCompatibleTextRendering = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // linkPreviousScores
            // 
            resources.ApplyResources(this.linkPreviousScores, "linkPreviousScores");
            this.linkPreviousScores.ForeColor = System.Drawing.Color.Transparent;
            this.linkPreviousScores.LinkColor = System.Drawing.Color.Yellow;
            this.linkPreviousScores.Name = "linkPreviousScores";
            this.linkPreviousScores.TabStop = true;
            this.linkPreviousScores.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPreviousScores_LinkClicked);
            // 
            // PerformanceIndexerSplash
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.linkPreviousScores);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelWithLink);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PerformanceIndexerSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            // The hidden form stays open so ShowResults can own the scores dialog and then close
            // it.
            Visible = false;
            RunPerformanceTests();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form and gives the caller No.
            this.DialogResult = DialogResult.No;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (splashMode)
            {
                // A checked box stores false, so the splash is not offered again.
                this.DesktopConfig.showPerformanceIndexerSplash = !checkBox1.Checked;
            }
            base.OnClosing(e);
        }

        public bool DontShowAgainChecked
        {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        public DesktopConfig DesktopConfig
        {
            get { return config; }
            set
            {
                // Assigned first because CheckPreviousResults reads the ratings from it.
                config = value;
                CheckPreviousResults();
            }
        }

        private void CheckPreviousResults()
        {
            // A rating of -1 means none is stored, and one stored rating is enough; this only
            // turns the link on, never off.
            if (config.cpuRating != -1 || config.gpuRating != -1)
            {
                ShowPreviousScoreLink = true;
            }
        }

        public bool ShowPreviousScoreLink
        {
            get { return linkPreviousScores.Visible; }
            set { linkPreviousScores.Visible = value; }
        }

        /// <summary>Run performance tests.</summary>
        private void RunPerformanceTests()
        {
            // The cast gives null if no open form named MainForm is a MainForm.
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            RatingRenderer RatingRenderer = new RatingRenderer(mainForm, DesktopConfig);

            RatingRenderer.Render();
            double cpuRating = RatingRenderer.CpuRating;
            double gpuRating = RatingRenderer.GpuRating;
            if (cpuRating != -1 && gpuRating != -1)
            {
                config.cpuRating = cpuRating;
                config.gpuRating = gpuRating;
                config.Save();
                BBPing.TrackPerformanseIndex(BBPing.PerformanseType.CPU, cpuRating);
                BBPing.TrackPerformanseIndex(BBPing.PerformanseType.GPU, gpuRating);
                ShowResults(true);
            }
        }

        private void ShowResults(bool closeAll)
        {
            PerformanceIndexScores PerformanceIndexScores = new PerformanceIndexScores();
            PerformanceIndexScores.CpuScore = config.cpuRating;
            PerformanceIndexScores.GpuScore = config.gpuRating;
            string gpu = GetGpuName();
            PerformanceIndexScores.GpuModelText = gpu;
            string cpu =  GetCpuName();
            PerformanceIndexScores.CpuModelText = cpu;
            PerformanceIndexScores.StartPosition = FormStartPosition.CenterParent;
            PerformanceIndexScores.ShowDialog(this);
            // Rechecked so the link appears once ratings have been saved.
            CheckPreviousResults();

            if (closeAll)
            {
                Close();
            }
        }

        private static string GetHardwareName(string identifier)
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from " + identifier);
                System.Management.ManagementObjectCollection objectcollection = searcher.Get();
                string name = "";
                // With several matches, such as two video controllers, the last one enumerated
                // wins.
                foreach (ManagementObject managementObject in objectcollection)
                {
                    try
                    {
                        // A missing or null Name makes ToString throw, so the object's own string
                        // is used instead.
                        name = managementObject["Name"].ToString();
                    }
                    catch (Exception)
                    {
                        name = managementObject.ToString();
                    }
                }
                name = name ?? "-";
                return name;
            }
            catch (Exception)
            {
                return "Unknown";
            }
        }

        private string GetCpuName()
        {
            return GetHardwareName("Win32_Processor");
        }

        public static string GetGpuName()
        {
            string result = GetHardwareName("Win32_VideoController");
            // "-" is replaced by the localized no-device text.
            if (result == "-")
            {
                string localizedString = Localization.useString("strLocNoneInstalled");
                result = localizedString;
            }
            return result;
        }

        void linkPreviousScores_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // False keeps this form open after the scores dialog closes.
            ShowResults(false);
        }
    }
}
