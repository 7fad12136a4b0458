/*
 * Collects the title, description, tags, category, language, privacy, output height and upscale
 * choice for a YouTube upload, in a dialog that can also be hosted inside another form. Typing and
 * combo commits call enableUploadButton. It runs validateFields, which copies each field that
 * passes into the backing fields behind Title, Description, Tags and CategoryProperty, and turns
 * the upload button on or off. buttonSave_Click validates again before raising
 * ButtonUploadClicked, and the owner then reads the properties and brackets the upload with
 * setUploadNotifications and removeUploadNotifications. The output size is the quality combo index
 * looked up in outputSizes, which FillCombo rebuilds whenever InputFrameSize is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DraneNia.Protection.DrmUtil;
using System.Drawing;
using TalvaTia;
using DrareLio.Tools;
using DrareLio.UsageTracking;

namespace DrareLio.Share
{
    /// <summary>
    /// Derives from ISharePopup and overrides its InputFrameSize, SelectedFrameSize, ResetForm and
    /// GetPremiumIdentificatorStrings; Form members such as Modal, DialogResult, TopLevel and Owner
    /// are used through that base.
    /// </summary>
    public class ShareYouTubePopup : ISharePopup
    {
        private Size _inputFrameSize;
        /// <summary>
        /// Runs parallel to the four quality combo items, so combo index i selects entry i; each
        /// entry carries only a height and has width 0.
        /// </summary>
        private List<Size> outputSizes = new List<Size>();

        /// <summary>
        /// Each event is raised with this popup as sender and the original event args, after a null
        /// check, so a handler is optional.
        /// </summary>
        public event EventHandler ButtonCancelClicked;
        public event EventHandler ButtonUploadClicked;
        public event EventHandler LinkChangeUserClicked;
        public event EventHandler LinkUsernameClicked;

        public FixPlayer fixPlayer;
        
        private string _username;
        private string _password;
        private string _videoFile;
        /// <summary>
        /// Set only by validateFields, one field at a time as each passes its check, so a field
        /// that fails keeps its earlier value; ResetForm clears title, description and tags but
        /// leaves _category.
        /// </summary>
        private string _title;
        private string _description;
        private string _category;
        private string _tags;

        private System.ComponentModel.IContainer components;
        private TalvaTia.CarmelScrollablePanel panel1;
        private TalvaTia.CarmelRenderedButton buttonCancel;
        private TalvaTia.CarmelRenderedButton buttonSave;
        private System.Windows.Forms.Label labelCarmelDesc;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel linkLabelChangeUser;
        private System.Windows.Forms.Label labelDelimiter;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBoxPublicYes;
        private System.Windows.Forms.Label label8;
        private TalvaTia.CarmelComboBox comboBoxLanguage;
        private System.Windows.Forms.Label label7;
        private TalvaTia.CarmelComboBox comboBoxCategory;
        private TalvaTia.CarmelRenderedTextBox textBoxTags;
        private TalvaTia.CarmelRenderedTextBox textBoxDescription;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private TalvaTia.CarmelComboBox comboBoxQuality;
        private TalvaTia.CarmelRenderedTextBox textBoxTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelUploadingProgress;
        private TalvaTia.CarmelRenderedButton buttonCancelUpload;
        private DrareLio.Controls.Animation processAnim;
        private System.Windows.Forms.Label labelPercent;
        private TalvaTia.CarmelProgressBar progressUpload;
        private System.Windows.Forms.LinkLabel linkUsername;
        private System.Windows.Forms.ToolTip toolTip1;
        private TalvaTia.CarmelVScrollBar vScrollBar1;
        private System.Windows.Forms.Panel panelUpscale;
        private System.Windows.Forms.Panel panelQmark;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox checkBoxUpscaleToSR;
        private System.Windows.Forms.Panel panel2;
        private DrareLio.Controls.LabelIgnoreMouse labelInputResolution;
        private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse1;


        public string VideoFile
        {
            get { return _videoFile; }
            set { _videoFile = value; }
        }

        /// <summary>
        /// Returns the last validated text, not the live text box, so it is current only after
        /// validateFields has run, as it does in buttonSave_Click before the upload event.
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string CategoryProperty
        {
            get { return _category; }
        }

        public string Tags
        {
            get { return _tags; }
        }

        /// <summary>
        /// Unlike the text properties, this reads the checkbox live.
        /// </summary>
        public bool CheckedPublic
        {
            get { return checkBoxPublicYes.Checked; }
        }

        public string User
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Copies User into the link once; later changes to User are not shown until this is called
        /// again.
        /// </summary>
        public void SetUserLabel()
        {
            linkUsername.Text = User;
        }

        
        /// <summary>
        /// Shows only the height in the resolution label, then rebuilds the quality list. FillCombo
        /// runs before AllowUpscale because it resets the selected quality to index 2, and the
        /// upscale checkbox is then judged against that selection.
        /// </summary>
        public override Size InputFrameSize { get => _inputFrameSize; set
            {
                _inputFrameSize = value;
                labelInputResolution.Text = value.Height + "";
                FillCombo(value);
                checkBoxUpscaleToSR.Enabled = this.AllowUpscale();
            } }

        /// <summary>
        /// Keeps the input aspect ratio at the requested height and rounds the width up to a
        /// multiple of 8 by adding 7 and clearing the low three bits. Example: 1280x720 at height
        /// 480 gives ratio 1.777…, width 853, then (853 + 7) &amp; ~7 = 856, so 856x480; a width
        /// already divisible by 8 stays the same.
        /// </summary>
        private Size getOutputSize(Size inputSize, int outputHeight)
        {
            var ratio = (double)inputSize.Width / (double)inputSize.Height;
            Size outputSize = new Size(
                (int)(outputHeight * ratio),
                outputHeight);

            // to be multiply of 8, like 1920, 1080
            outputSize.Width = (outputSize.Width + 7) & ~7;

            return outputSize;
        }

        /// <summary>
        /// Fills outputSizes with the heights 240, 480, 720 and 1080 in combo order, then selects
        /// index 2 (720). The size argument is not read.
        /// </summary>
        private void FillCombo(Size size)
        {
            outputSizes.Clear();
            outputSizes.Add(new Size(0, 240));
            outputSizes.Add(new Size(0, 480));
            outputSizes.Add(new Size(0, 720));
            outputSizes.Add(new Size(0, 1080));
            comboBoxQuality.SelectedIndex = 2;
        }
        
        /// <summary>
        /// An index of -1 or past the list throws inside the indexer and is caught, giving the
        /// first entry (0x240); for example, nothing selected gives height 240.
        /// </summary>
        public override Size SelectedFrameSize
        {
            get
            {
                try
                {
                    return outputSizes[comboBoxQuality.SelectedIndex];
                }
                catch (Exception)
                {
                    return outputSizes[0];
                }
                
            }
        }

        /// <summary>
        /// Maps the category combo index to a fixed English keyword, independent of the localized
        /// item text shown. Index 0 is the "Choose one" placeholder, which validateFields rejects,
        /// and -1 or any index past 15 falls back to "Nonprofit". Reordering the combo items means
        /// reordering these cases too.
        /// </summary>
        public string Category
        {
            get
            {
                string temporal;
                switch (comboBoxCategory.SelectedIndex)
                {
                    case 0:
                        {
                            temporal = "Choose one";
                            break;
                        }
                    case 1:
                        {
                            temporal = "Autos";
                            break;
                        }
                    case 2:
                        {
                            temporal = "Comedy";
                            break;
                        }
                    case 3:
                        {
                            temporal = "Education";
                            break;
                        }
                    case 4:
                        {
                            temporal = "Entertainment";
                            break;
                        }
                    case 5:
                        {
                            temporal = "Film";
                            break;
                        }
                    case 6:
                        {
                            temporal = "Games";
                            break;
                        }
                    case 7:
                        {
                            temporal = "Howto";
                            break;
                        }
                    case 8:
                        {
                            temporal = "Music";
                            break;
                        }
                    case 9:
                        {
                            temporal = "News";
                            break;
                        }
                    case 10:
                        {
                            temporal = "Nonprofit";
                            break;
                        }
                    case 11:
                        {
                            temporal = "People";
                            break;
                        }
                    case 12:
                        {
                            temporal = "Animals";
                            break;
                        }
                    case 13:
                        {
                            temporal = "Tech";
                            break;
                        }
                    case 14:
                        {
                            temporal = "Sports";
                            break;
                        }
                    case 15:
                        {
                            temporal = "Travel";
                            break;
                        }
                    default:
                        {
                            temporal = "Nonprofit";
                            break;
                        }
                }
                return (temporal);
            }
        }

        /// <summary>
        /// Maps the language combo index to a culture tag the same way; -1 or an index past 15
        /// gives "en-US".
        /// </summary>
        public string Language
        {
            get
            {
                string temporal;
                switch (comboBoxLanguage.SelectedIndex)
                {
                    case 0:
                        {
                            temporal = "en-US";
                            break;
                        }
                    case 1:
                        {
                            temporal = "en-GB";
                            break;
                        }
                    case 2:
                        {
                            temporal = "zh-TW";
                            break;
                        }
                    case 3:
                        {
                            temporal = "cs-CZ";
                            break;
                        }
                    case 4:
                        {
                            temporal = "nl-NL";
                            break;
                        }
                    case 5:
                        {
                            temporal = "fr-FR";
                            break;
                        }
                    case 6:
                        {
                            temporal = "de-DE";
                            break;
                        }
                    case 7:
                        {
                            temporal = "it-IT";
                            break;
                        }
                    case 8:
                        {
                            temporal = "ja-JP";
                            break;
                        }
                    case 9:
                        {
                            temporal = "ko-KR";
                            break;
                        }
                    case 10:
                        {
                            temporal = "pl-PL";
                            break;
                        }
                    case 11:
                        {
                            temporal = "pt-BR";
                            break;
                        }
                    case 12:
                        {
                            temporal = "ru-RU";
                            break;
                        }
                    case 13:
                        {
                            temporal = "es-ES";
                            break;
                        }
                    case 14:
                        {
                            temporal = "es-MX";
                            break;
                        }
                    case 15:
                        {
                            temporal = "sv-SE";
                            break;
                        }
                    default:
                        {
                            temporal = "en-US";
                            break;
                        }
                }
                return (temporal);
            }
        }

        /// <summary>
        /// Returns a one-element array holding "(HD)".
        /// </summary>
        public override string[] GetPremiumIdentificatorStrings()
        {
            return new string[] { "(HD)" };
        }

        /// <summary>
        /// InitializeComponent has to run first because every later step touches the controls it
        /// creates.
        /// </summary>
        public ShareYouTubePopup()
        {
            this.InitializeComponent();
            FontPatcher.SetSystemFont(this);
            textBoxTags.Text = "vReveal, ";
            vScrollBar1.Minimum = 0;
            // Replaces the designer scroll values (maximum 973, large change 578) with the panel
            // height and the form height, so a scaled layout keeps a matching range.
            vScrollBar1.Maximum = panel1.Height;
            vScrollBar1.LargeChange = this.Height;
            vScrollBar1.SmallChange = 5;
            vScrollBar1.Value = 0;

            comboBoxLanguage.SelectedIndex = 0;
            comboBoxCategory.SelectedIndex = 0;

            // Appends the four upload frames to the Images list that InitializeComponent loaded
            // from resources.
            processAnim.Images.Add(DrareLio.Properties.Resources.upload01);
            processAnim.Images.Add(DrareLio.Properties.Resources.upload02);
            processAnim.Images.Add(DrareLio.Properties.Resources.upload03);
            processAnim.Images.Add(DrareLio.Properties.Resources.upload04);

            // The quality combo is OwnerDrawFixed, so its items are painted only through this
            // handler.
            comboBoxQuality.DrawItem += ComboBox_DrawItem;

            // Fills outputSizes even if InputFrameSize is never set, so SelectedFrameSize always
            // has entries to index.
            FillCombo(Size.Empty);

            // Non-trial builds drop the premium background image from the upscale panel.
            if (!Protection.IsTrialVersion())
            {
                panelUpscale.BackgroundImage = null;
            }

            // Rescales the upscale panel background when the screen DPI differs from the design
            // DPI.
            if (CarmelTools.dpiIsChanged)
            {                
                panelUpscale.BackgroundImage = CarmelTools.FixDPI(panelUpscale.BackgroundImage);                
            }
        }

        /// <summary>
        /// Clears the inputs and their backing fields so the next upload starts empty. Trial builds
        /// get the default tag text back, and the upload button stays off until a later
        /// enableUploadButton call validates.
        /// </summary>
        public override void ResetForm()
        {
            textBoxTitle.Text = "";
            _title = textBoxTitle.Text;
            textBoxDescription.Text = "";
            _description = textBoxDescription.Text;
            if (Protection.IsTrialVersion())
            {
                textBoxTags.Text = "vReveal, ";
            }
            else
            {
                textBoxTags.Text = "";
            }
            _tags = textBoxTags.Text;
            // Quality goes back to index 0 (240), while FillCombo selects index 2.
            comboBoxQuality.SelectedIndex = 0;
            comboBoxCategory.SelectedIndex = 0;            
            comboBoxLanguage.SelectedIndex = 0;
            checkBoxPublicYes.Checked = true;
            checkBoxUpscaleToSR.Checked = false;
            buttonSave.Enabled = false;
            
            // Focus() together with ActiveControl puts the caret in the title box both when the
            // form is visible and before it is shown.
            textBoxTitle.Focus();
            this.ActiveControl = textBoxTitle;
           
        }

        /// <summary>
        /// Repeats only the focus steps at the end of ResetForm, without clearing anything.
        /// </summary>
        public void setFocusToTextBoxes()
        {
            textBoxTitle.Focus();
            this.ActiveControl = textBoxTitle;
        }

        private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (LinkUsernameClicked != null)
            {
                LinkUsernameClicked(this, e);
            }
        }

        private void linkLabelChangeUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (LinkChangeUserClicked != null)
            {
                LinkChangeUserClicked(this, e);
            }
        }

        /// <summary>
        /// True only when the upscale box is both enabled and checked. A box left checked but
        /// disabled by AllowUpscale or by setUploadNotifications reads false, so read this before
        /// the upload starts.
        /// </summary>
        public bool Clean2xSuperRes
        {
            get
            {
                return checkBoxUpscaleToSR.Enabled && checkBoxUpscaleToSR.Checked;
            }
            private set
            {

            }
        }

        /// <summary>
        /// The output location is tracked before validation, so a click that fails validation is
        /// still counted; the failure shows a localized error and raises no event.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            BBPing.TrackOutputLocation(BBPing.OutputLocation.yt);
            if (validateFields())
            {
                if (ButtonUploadClicked != null)
                {
                    ButtonUploadClicked(this, e);
                }
            }
            else
            {
                string message = Localization.useString("strLocUploadCompleteFields");
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs every check rather than stopping at the first failure, so each valid field is
        /// copied even when the result is false.
        /// </summary>
        private bool validateFields()
        {
            bool result = true;

            if (textBoxTitle.Text.Length > 0)
            {
                _title = textBoxTitle.Text;
            }
            else
            {
                result = false;
            }

            if (textBoxDescription.Text.Length > 0)
            {
                _description = textBoxDescription.Text;
            }
            else
            {
                result = false;
            }

            // Tags need at least two characters, so one stray character fails; the default tag
            // text passes.
            if (textBoxTags.Text.Length > 1)
            {
                _tags = textBoxTags.Text;
            }
            else
            {
                result = false;
            }
            
            // Reads the Category getter, so the placeholder at index 0 blocks the upload.
            if (Category != "Choose one")
            {
                _category = Category;
            }
            else
            {
                result = false;
            }
            
            return result;
        }

        /// <summary>
        /// Calls validateFields, so it also refreshes the backing fields as a side effect.
        /// </summary>
        public void enableUploadButton()
        {
            if (validateFields())
            {
                buttonSave.Enabled = true;
            }
            else
            {
                buttonSave.Enabled = false;
            }
        }

        /// <summary>
        /// All three text boxes share this route on KeyPress: each key press re-runs validation and
        /// updates the upload button.
        /// </summary>
        private void textBoxDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            enableUploadButton();
        }

        private void textBoxTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            enableUploadButton();
        }

        private void textBoxTags_KeyPress(object sender, KeyPressEventArgs e)
        {
            enableUploadButton();
        }

        /// <summary>
        /// When the category combo gains focus with nothing selected, the placeholder is selected.
        /// This does not re-run enableUploadButton, but buttonSave_Click validates again before
        /// raising the upload event.
        /// </summary>
        private void comboBoxCategory_Enter(object sender, EventArgs e)
        {
            if (comboBoxCategory.SelectedIndex < 0)
            {
                comboBoxCategory.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Moves focus to the next control in tab order after a committed choice, then revalidates,
        /// because choosing a real category can be the last step that enables the upload button.
        /// </summary>
        private void comboBoxCategory_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Control next = GetNextControl(sender as Control, true);
            if (next != null)
            {
                next.Focus();
            }
            enableUploadButton();
        }

        /// <summary>
        /// Same focus-advance-and-revalidate steps as the category handler.
        /// </summary>
        private void comboBox3_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Control next = GetNextControl(sender as Control, true);
            if (next != null)
            {
                next.Focus();
            }
            enableUploadButton();
        }

        private void comboBox2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Control next = GetNextControl(sender as Control, true);
            if (next != null)
            {
                next.Focus();
            }
            enableUploadButton();
        }

        /// <summary>
        /// Wired to the quality combo's Enter event and does nothing.
        /// </summary>
        private void comboBoxQuality_Enter(object sender, EventArgs e)
        {
        }

        private void comboBoxLanguage_Enter(object sender, EventArgs e)
        {
        }

        public void disableUploadButton()
        {
            buttonSave.Enabled = false;
        }

        /// <summary>
        /// TopLevel = false is what lets a Form sit inside another container; with no border and
        /// docked to Fill, it takes up the host's client area.
        /// </summary>
        internal void SetEmbedded(ShareWorkspace shareWorkspace)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Owner = shareWorkspace;
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
            this.Visible = true;
        }

        /// <summary>
        /// The form is reset before either exit path, so a cancelled form never keeps old input. A
        /// modal dialog closes by setting DialogResult; an embedded one tells its owner through
        /// ButtonCancelClicked.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ResetForm();
            if (this.Modal)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (ButtonCancelClicked != null)
                {
                    ButtonCancelClicked(this, e);
                }
            }
        }

        /// <summary>
        /// Locks every input and the upload button while an upload runs; undo with
        /// removeUploadNotifications.
        /// </summary>
        public void setUploadNotifications()
        {
            buttonSave.Enabled = false;
            textBoxTitle.Enabled = false;
            textBoxDescription.Enabled = false;
            textBoxTags.Enabled = false;
            comboBoxCategory.Enabled = false;
            comboBoxLanguage.Enabled = false;
            comboBoxQuality.Enabled = false;
            checkBoxPublicYes.Enabled = false;
            linkLabelChangeUser.Enabled = false;
            checkBoxUpscaleToSR.Enabled = false;            
        }

        /// <summary>
        /// Turns the upload button back on without revalidating, and re-evaluates the upscale
        /// checkbox through AllowUpscale rather than simply enabling it.
        /// </summary>
        public void removeUploadNotifications()
        {
            textBoxTitle.Enabled = true;
            textBoxDescription.Enabled = true;
            textBoxTags.Enabled = true;
            comboBoxCategory.Enabled = true;
            comboBoxLanguage.Enabled = true;
            comboBoxQuality.Enabled = true;
            checkBoxPublicYes.Enabled = true;
            linkLabelChangeUser.Enabled = true;
            buttonSave.Enabled = true;
            checkBoxUpscaleToSR.Enabled = this.AllowUpscale();
        }

        /// <summary>
        /// A different output height can change whether upscaling is allowed.
        /// </summary>
        private void comboBoxQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkBoxUpscaleToSR.Enabled = this.AllowUpscale();
        }

        /// <summary>
        /// Keeps the custom scroll bar range in line with the panel after a resize.
        /// </summary>
        private void ShareYouTubePopup_Resize(object sender, EventArgs e)
        {
            panel1.SetScrollBarValues();
        }

        /// <summary>
        /// Uses the single shared info form and shows it on top only if it is not already visible.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!SuperResInfoForm.GetInstance().Visible)
            {
                SuperResInfoForm.GetInstance().TopMost = true;
                SuperResInfoForm.GetInstance().Show();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control, loads texts, images and item lists from the form
        /// resources, and wires the event handlers used above. The combos start with SelectedIndex
        /// -1, the public checkbox starts checked, and the scroll bar and panel are linked in both
        /// directions. The constructor overrides some of these values afterwards, so changes to the
        /// scroll settings or to the initial selections belong there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareYouTubePopup));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.vScrollBar1 = new TalvaTia.CarmelVScrollBar();
            this.panel1 = new TalvaTia.CarmelScrollablePanel();
            this.label10 = new System.Windows.Forms.Label();
            this.labelInputResolution = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelIgnoreMouse1 = new DrareLio.Controls.LabelIgnoreMouse();
            this.panelUpscale = new System.Windows.Forms.Panel();
            this.panelQmark = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBoxUpscaleToSR = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkUsername = new System.Windows.Forms.LinkLabel();
            this.progressUpload = new TalvaTia.CarmelProgressBar();
            this.labelPercent = new System.Windows.Forms.Label();
            this.processAnim = new DrareLio.Controls.Animation();
            this.buttonCancelUpload = new TalvaTia.CarmelRenderedButton();
            this.labelUploadingProgress = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxPublicYes = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new TalvaTia.CarmelComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxCategory = new TalvaTia.CarmelComboBox();
            this.textBoxTags = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxDescription = new TalvaTia.CarmelRenderedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxQuality = new TalvaTia.CarmelComboBox();
            this.textBoxTitle = new TalvaTia.CarmelRenderedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.linkLabelChangeUser = new System.Windows.Forms.LinkLabel();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.buttonSave = new TalvaTia.CarmelRenderedButton();
            this.labelCarmelDesc = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelUpscale.SuspendLayout();
            this.panelQmark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBack")));
            this.vScrollBar1.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom")));
            this.vScrollBar1.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Down")));
            this.vScrollBar1.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Over")));
            this.vScrollBar1.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack")));
            this.vScrollBar1.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Down")));
            this.vScrollBar1.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Over")));
            this.vScrollBar1.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom")));
            this.vScrollBar1.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Down")));
            this.vScrollBar1.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Over")));
            this.vScrollBar1.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid")));
            this.vScrollBar1.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Down")));
            this.vScrollBar1.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Over")));
            this.vScrollBar1.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop")));
            this.vScrollBar1.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Down")));
            this.vScrollBar1.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Over")));
            this.vScrollBar1.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop")));
            this.vScrollBar1.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Down")));
            this.vScrollBar1.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Over")));
            this.vScrollBar1.LargeChange = 578;
            this.vScrollBar1.Maximum = 973;
            this.vScrollBar1.Minimum = 0;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.PanelScroller = this.panel1;
            this.vScrollBar1.ScrollingIdle = 250;
            this.vScrollBar1.SmallChange = 5;
            this.vScrollBar1.Value = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.panel1.BackgroundImageClient = null;
            this.panel1.BackgroundImageTop = DrareLio.Properties.Resources.expanded_view_gradient;
            this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.TopAndClient;
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.labelInputResolution);
            this.panel1.Controls.Add(this.labelIgnoreMouse1);
            this.panel1.Controls.Add(this.panelUpscale);
            this.panel1.Controls.Add(this.linkUsername);
            this.panel1.Controls.Add(this.progressUpload);
            this.panel1.Controls.Add(this.labelPercent);
            this.panel1.Controls.Add(this.processAnim);
            this.panel1.Controls.Add(this.buttonCancelUpload);
            this.panel1.Controls.Add(this.labelUploadingProgress);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.checkBoxPublicYes);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.comboBoxLanguage);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.comboBoxCategory);
            this.panel1.Controls.Add(this.textBoxTags);
            this.panel1.Controls.Add(this.textBoxDescription);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBoxQuality);
            this.panel1.Controls.Add(this.textBoxTitle);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.linkLabelChangeUser);
            this.panel1.Controls.Add(this.labelDelimiter);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.labelCarmelDesc);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.ReceiveMouseEvents = true;
            this.panel1.VerticallyScrolledPosition = 0;
            this.panel1.VScrollBar = this.vScrollBar1;
            this.panel1.VScrollMode = TalvaTia.CarmelPanelVScrollMode.Normal;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // labelInputResolution
            // 
            resources.ApplyResources(this.labelInputResolution, "labelInputResolution");
            this.labelInputResolution.Name = "labelInputResolution";
            this.labelInputResolution.ReceiveMouseEvents = true;
            // 
            // labelIgnoreMouse1
            // 
            resources.ApplyResources(this.labelIgnoreMouse1, "labelIgnoreMouse1");
            this.labelIgnoreMouse1.Name = "labelIgnoreMouse1";
            this.labelIgnoreMouse1.ReceiveMouseEvents = true;
            // 
            // panelUpscale
            // 
            this.panelUpscale.BackgroundImage = DrareLio.Properties.Resources.premium_save2;
            resources.ApplyResources(this.panelUpscale, "panelUpscale");
            this.panelUpscale.Controls.Add(this.panelQmark);
            this.panelUpscale.Controls.Add(this.checkBoxUpscaleToSR);
            this.panelUpscale.Controls.Add(this.panel2);
            this.panelUpscale.Name = "panelUpscale";
            // 
            // panelQmark
            // 
            this.panelQmark.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.panelQmark, "panelQmark");
            this.panelQmark.Name = "panelQmark";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkBoxUpscaleToSR
            // 
            resources.ApplyResources(this.checkBoxUpscaleToSR, "checkBoxUpscaleToSR");
            this.checkBoxUpscaleToSR.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpscaleToSR.Name = "checkBoxUpscaleToSR";
            this.checkBoxUpscaleToSR.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // linkUsername
            // 
            resources.ApplyResources(this.linkUsername, "linkUsername");
            this.linkUsername.BackColor = System.Drawing.Color.Transparent;
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.TabStop = true;
            this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
            // 
            // progressUpload
            // 
            this.progressUpload.ImageEmpty = DrareLio.Properties.Resources.render_progress_blank_middle;
            this.progressUpload.ImageEmptyLeft = DrareLio.Properties.Resources.render_progress_blank_left;
            this.progressUpload.ImageEmptyRight = DrareLio.Properties.Resources.render_progress_blank_right;
            this.progressUpload.ImageFull = DrareLio.Properties.Resources.render_progress_fill_middle;
            this.progressUpload.ImageFullLeft = DrareLio.Properties.Resources.render_progress_fill_left;
            this.progressUpload.ImageFullRight = DrareLio.Properties.Resources.render_progress_fill_right;
            resources.ApplyResources(this.progressUpload, "progressUpload");
            this.progressUpload.Maximum = 100;
            this.progressUpload.Minimum = 0;
            this.progressUpload.Name = "progressUpload";
            this.progressUpload.ReceiveMouseEvents = true;
            this.progressUpload.Value = 0;
            // 
            // labelPercent
            // 
            resources.ApplyResources(this.labelPercent, "labelPercent");
            this.labelPercent.Name = "labelPercent";
            // 
            // processAnim
            // 
            this.processAnim.BackColor = System.Drawing.Color.Transparent;
            this.processAnim.Images = ((System.Collections.ArrayList)(resources.GetObject("processAnim.Images")));
            this.processAnim.Interval = 100;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            // 
            // buttonCancelUpload
            // 
            this.buttonCancelUpload.ButtonSkinHeight = -1;
            this.buttonCancelUpload.ButtonSkinWidth = 70;
            this.buttonCancelUpload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancelUpload.DisabledIconOpacity = 255;
            this.buttonCancelUpload.DisabledOpacity = 255;
            this.buttonCancelUpload.DoDPIResize = true;
            this.buttonCancelUpload.DrawBorder = false;
            resources.ApplyResources(this.buttonCancelUpload, "buttonCancelUpload");
            this.buttonCancelUpload.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancelUpload.Image")));
            this.buttonCancelUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancelUpload.ImageDisabled = null;
            this.buttonCancelUpload.ImageDown = null;
            this.buttonCancelUpload.ImageIcon = null;
            this.buttonCancelUpload.ImageIconDisabled = null;
            this.buttonCancelUpload.ImageIconDown = null;
            this.buttonCancelUpload.ImageIconDownOver = null;
            this.buttonCancelUpload.ImageIconOver = null;
            this.buttonCancelUpload.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonCancelUpload.ImageOver = null;
            this.buttonCancelUpload.Name = "buttonCancelUpload";
            this.buttonCancelUpload.NeighborButton = null;
            this.buttonCancelUpload.PreRendered = false;
            this.buttonCancelUpload.RenderButtonOnTextChange = true;
            this.buttonCancelUpload.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonCancelUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancelUpload.TextLeftOffset = 0;
            this.buttonCancelUpload.TextTopOffset = 0;
            // 
            // labelUploadingProgress
            // 
            resources.ApplyResources(this.labelUploadingProgress, "labelUploadingProgress");
            this.labelUploadingProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUploadingProgress.Name = "labelUploadingProgress";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = DrareLio.Properties.Resources.youtube_logo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // checkBoxPublicYes
            // 
            resources.ApplyResources(this.checkBoxPublicYes, "checkBoxPublicYes");
            this.checkBoxPublicYes.Checked = true;
            this.checkBoxPublicYes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPublicYes.Name = "checkBoxPublicYes";
            this.checkBoxPublicYes.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            this.comboBoxLanguage.ButtonImage = DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxLanguage.ButtonImageDown = DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxLanguage.ButtonImageOver = DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxLanguage.ButtonWidth = 28;
            this.comboBoxLanguage.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxLanguage.DropDownHeight = 106;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.DropDownWidth = 153;
            this.comboBoxLanguage.DroppedDown = false;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            resources.GetString("comboBoxLanguage.Items"),
            resources.GetString("comboBoxLanguage.Items1"),
            resources.GetString("comboBoxLanguage.Items2"),
            resources.GetString("comboBoxLanguage.Items3"),
            resources.GetString("comboBoxLanguage.Items4"),
            resources.GetString("comboBoxLanguage.Items5"),
            resources.GetString("comboBoxLanguage.Items6"),
            resources.GetString("comboBoxLanguage.Items7"),
            resources.GetString("comboBoxLanguage.Items8"),
            resources.GetString("comboBoxLanguage.Items9"),
            resources.GetString("comboBoxLanguage.Items10"),
            resources.GetString("comboBoxLanguage.Items11"),
            resources.GetString("comboBoxLanguage.Items12"),
            resources.GetString("comboBoxLanguage.Items13"),
            resources.GetString("comboBoxLanguage.Items14"),
            resources.GetString("comboBoxLanguage.Items15")});
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndex = -1;
            this.comboBoxLanguage.Enter += new System.EventHandler(this.comboBoxLanguage_Enter);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            this.comboBoxCategory.ButtonImage = DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxCategory.ButtonImageDown = DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxCategory.ButtonImageOver = DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxCategory.ButtonWidth = 28;
            this.comboBoxCategory.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxCategory.DropDownHeight = 106;
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.DropDownWidth = 153;
            this.comboBoxCategory.DroppedDown = false;
            resources.ApplyResources(this.comboBoxCategory, "comboBoxCategory");
            this.comboBoxCategory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Items.AddRange(new object[] {
            resources.GetString("comboBoxCategory.Items"),
            resources.GetString("comboBoxCategory.Items1"),
            resources.GetString("comboBoxCategory.Items2"),
            resources.GetString("comboBoxCategory.Items3"),
            resources.GetString("comboBoxCategory.Items4"),
            resources.GetString("comboBoxCategory.Items5"),
            resources.GetString("comboBoxCategory.Items6"),
            resources.GetString("comboBoxCategory.Items7"),
            resources.GetString("comboBoxCategory.Items8"),
            resources.GetString("comboBoxCategory.Items9"),
            resources.GetString("comboBoxCategory.Items10"),
            resources.GetString("comboBoxCategory.Items11"),
            resources.GetString("comboBoxCategory.Items12"),
            resources.GetString("comboBoxCategory.Items13"),
            resources.GetString("comboBoxCategory.Items14"),
            resources.GetString("comboBoxCategory.Items15")});
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.SelectedIndex = -1;
            this.comboBoxCategory.SelectionChangeCommited += new System.EventHandler(this.comboBoxCategory_SelectionChangeCommitted);
            this.comboBoxCategory.Enter += new System.EventHandler(this.comboBoxCategory_Enter);
            // 
            // textBoxTags
            // 
            this.textBoxTags.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            resources.ApplyResources(this.textBoxTags, "textBoxTags");
            this.textBoxTags.CutLeftEdge = false;
            this.textBoxTags.CutRightEdge = false;
            this.textBoxTags.MaxLength = 32767;
            this.textBoxTags.Multiline = false;
            this.textBoxTags.MultilineHeight = 21;
            this.textBoxTags.Name = "textBoxTags";
            this.textBoxTags.PasswordChar = '\0';
            this.textBoxTags.ReadOnly = false;
            this.textBoxTags.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTags.UseSystemPasswordChar = false;
            this.textBoxTags.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTags_KeyPress);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.CutLeftEdge = false;
            this.textBoxDescription.CutRightEdge = false;
            this.textBoxDescription.MaxLength = 32767;
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.MultilineHeight = 46;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.PasswordChar = '\0';
            this.textBoxDescription.ReadOnly = false;
            this.textBoxDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxDescription.UseSystemPasswordChar = false;
            this.textBoxDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDescription_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxQuality
            // 
            this.comboBoxQuality.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            this.comboBoxQuality.ButtonImage = DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxQuality.ButtonImageDown = DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxQuality.ButtonImageOver = DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxQuality.ButtonWidth = 28;
            this.comboBoxQuality.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxQuality.DropDownHeight = 106;
            this.comboBoxQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuality.DropDownWidth = 190;
            this.comboBoxQuality.DroppedDown = false;
            resources.ApplyResources(this.comboBoxQuality, "comboBoxQuality");
            this.comboBoxQuality.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxQuality.FormattingEnabled = true;
            this.comboBoxQuality.Items.AddRange(new object[] {
            resources.GetString("comboBoxQuality.Items"),
            resources.GetString("comboBoxQuality.Items1"),
            resources.GetString("comboBoxQuality.Items2"),
            resources.GetString("comboBoxQuality.Items3")});
            this.comboBoxQuality.Name = "comboBoxQuality";
            this.comboBoxQuality.SelectedIndex = -1;
            this.comboBoxQuality.Enter += new System.EventHandler(this.comboBoxQuality_Enter);
            this.comboBoxQuality.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuality_SelectedIndexChanged);
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
            this.textBoxTitle.CutLeftEdge = false;
            this.textBoxTitle.CutRightEdge = false;
            this.textBoxTitle.MaxLength = 32767;
            this.textBoxTitle.Multiline = false;
            this.textBoxTitle.MultilineHeight = 21;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.PasswordChar = '\0';
            this.textBoxTitle.ReadOnly = false;
            this.textBoxTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxTitle.UseSystemPasswordChar = false;
            this.textBoxTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTitle_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // linkLabelChangeUser
            // 
            resources.ApplyResources(this.linkLabelChangeUser, "linkLabelChangeUser");
            this.linkLabelChangeUser.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelChangeUser.Name = "linkLabelChangeUser";
            this.linkLabelChangeUser.TabStop = true;
            this.linkLabelChangeUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChangeUser_LinkClicked);
            // 
            // labelDelimiter
            // 
            resources.ApplyResources(this.labelDelimiter, "labelDelimiter");
            this.labelDelimiter.BackColor = System.Drawing.Color.Transparent;
            this.labelDelimiter.Name = "labelDelimiter";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinHeight = -1;
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.DisabledIconOpacity = 255;
            this.buttonCancel.DisabledOpacity = 255;
            this.buttonCancel.DoDPIResize = true;
            this.buttonCancel.DrawBorder = false;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.ImageDisabled = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageIcon = null;
            this.buttonCancel.ImageIconDisabled = null;
            this.buttonCancel.ImageIconDown = null;
            this.buttonCancel.ImageIconDownOver = null;
            this.buttonCancel.ImageIconOver = null;
            this.buttonCancel.ImageIconPosition = new System.Drawing.Point(0, 0);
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
            // buttonSave
            // 
            this.buttonSave.ButtonSkinHeight = -1;
            this.buttonSave.ButtonSkinWidth = 110;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSave.DisabledIconOpacity = 255;
            this.buttonSave.DisabledOpacity = 255;
            this.buttonSave.DoDPIResize = true;
            this.buttonSave.DrawBorder = false;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSave.ImageDisabled = null;
            this.buttonSave.ImageDown = null;
            this.buttonSave.ImageIcon = DrareLio.Properties.Resources.btn_small_save_left_up;
            this.buttonSave.ImageIconDisabled = DrareLio.Properties.Resources.btn_small_save_left_disabled;
            this.buttonSave.ImageIconDown = DrareLio.Properties.Resources.btn_small_save_left_down;
            this.buttonSave.ImageIconDownOver = DrareLio.Properties.Resources.btn_small_save_left_down;
            this.buttonSave.ImageIconOver = DrareLio.Properties.Resources.btn_small_save_left_over;
            this.buttonSave.ImageIconPosition = new System.Drawing.Point(-10, 0);
            this.buttonSave.ImageOver = null;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.NeighborButton = null;
            this.buttonSave.PreRendered = false;
            this.buttonSave.RenderButtonOnTextChange = true;
            this.buttonSave.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSave.TextLeftOffset = 8;
            this.buttonSave.TextTopOffset = 0;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelCarmelDesc
            // 
            this.labelCarmelDesc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCarmelDesc, "labelCarmelDesc");
            this.labelCarmelDesc.Name = "labelCarmelDesc";
            this.labelCarmelDesc.UseCompatibleTextRendering = true;
            // 
            // ShareYouTubePopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareYouTubePopup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.ShareYouTubePopup_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelUpscale.ResumeLayout(false);
            this.panelUpscale.PerformLayout();
            this.panelQmark.ResumeLayout(false);
            this.panelQmark.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
