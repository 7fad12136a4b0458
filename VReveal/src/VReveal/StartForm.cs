/*
 * Welcome dialog shown before scanning starts. The constructor builds the controls with
 * SkinnedDialog. OnLoad stacks them and leaves out the folder choice unless the configuration is
 * new. Start's handler reads monitor.xml, optionally lets the user pick folders in the shared
 * FolderManagerDialog, saves the result and closes with OK. There is no close box, and Start has
 * no DialogResult of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Theme = DraneNia.Skin.vRevealTheme.Theme;

namespace VReveal
{
    /// <summary>
    /// Welcome dialog shown before the first scan. With a new configuration the user picks the
    /// default video folders or chooses them in the folder manager; Start then saves monitor.xml
    /// (with the "show at startup" choice) and, for a new configuration, raises PrepareCache.
    /// Cancelling the folder manager returns to the choice.
    /// </summary>
    public class StartForm : Form
    {
        private bool _newConfig;
        /// <summary>
        /// Supplied by the caller and shown modally from Start. Its folder lists and window bounds
        /// are copied back only when it returns OK.
        /// </summary>
        private FolderManagerDialog _folderManager;
        private Label labelWelcome;
        private RadioButton radioDefaultFolders;
        private RadioButton radioChooseFolders;
        private CheckBox checkBoxShowWelcome;
        private DraneNia.Skin.Button buttonStart;

        public event EventHandler PrepareCache;

        public StartForm(bool newConfig, bool showAlways, FolderManagerDialog folderManager)
        {
            _newConfig = newConfig;
            _folderManager = folderManager;
            Theme theme = new Theme();
            SkinnedDialog.Setup(this, Localization.useString("strLocWelcome"), 460, 200);
            StartPosition = FormStartPosition.CenterScreen;
            // Removes the title-bar box, so the form normally ends through Start.
            ControlBox = false;
            labelWelcome = SkinnedDialog.AddLabel(this, Localization.useString("strLocWelcomeText"), 16, 16, 428);
            radioDefaultFolders = AddRadioButton(Localization.useString("strLocScanDefaultFolders"));
            radioDefaultFolders.Checked = true;
            radioChooseFolders = AddRadioButton(Localization.useString("strLocChooseFolders"));
            checkBoxShowWelcome = new CheckBox();
            checkBoxShowWelcome.AutoSize = true;
            checkBoxShowWelcome.Text = Localization.useString("strLocShowWelcome");
            checkBoxShowWelcome.Checked = showAlways;
            Controls.Add(checkBoxShowWelcome);
            buttonStart = SkinnedDialog.AddButton(this, theme, Localization.useString("strLocStart"), DialogResult.None, 444, 0);
            buttonStart.Click += new EventHandler(buttonStart_Click);
            AcceptButton = buttonStart;
        }

        private RadioButton AddRadioButton(string text)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.AutoSize = true;
            radioButton.Text = text;
            // Hidden unless the configuration is new, and OnLoad then also leaves these buttons
            // out of the layout.
            radioButton.Visible = _newConfig;
            Controls.Add(radioButton);
            return radioButton;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Stacks the text, the folder choice (new configuration only), the check box and the
            // button.
            SkinnedDialog.FitHeight(labelWelcome);
            int top = labelWelcome.Bottom + 16;
            List<Control> rows = new List<Control>();
            if (_newConfig)
            {
                rows.Add(radioDefaultFolders);
                rows.Add(radioChooseFolders);
            }
            rows.Add(checkBoxShowWelcome);
            foreach (Control row in rows)
            {
                row.Location = new Point(16, top);
                // Rows sit 8 pixels apart, and the button ends up 16 pixels below the last row.
                top = row.Bottom + 8;
            }
            buttonStart.Top = top + 8;
            ClientSize = new Size(ClientSize.Width, buttonStart.Bottom + 12);
            base.OnLoad(e);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            MonitorConfig config = new MonitorConfig();
            try
            {
                // If loading throws, the freshly constructed MonitorConfig is used instead.
                config = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception) { }

            if (_newConfig)
            {
                // Runs before the folder manager opens, so the manager starts from the folders
                // Init produced.
                config.Init();
                if (radioChooseFolders.Checked)
                {
                    _folderManager.Init(config.folders, config.nmfolders);
                    DialogResult result = _folderManager.ShowDialog(this);
                    // Cancel returns without saving and leaves the welcome form open at the folder
                    // choice.
                    if (result == DialogResult.Cancel)
                        return;
                    // Any other result keeps the folders from Init.
                    if (result == DialogResult.OK)
                    {
                        config.folders = _folderManager.folders;
                        config.nmfolders = _folderManager.notMonitoredFolders;
                        config.fmSize = _folderManager.Size;
                        config.fmLocation = _folderManager.Location;
                    }
                }
            }
            config.showWelcomeMessage = checkBoxShowWelcome.Checked;
            config.Save(MonitorConfig.Location);

            // Raised only for a new configuration, and only after the save.
            if (_newConfig && PrepareCache != null)
                PrepareCache(this, EventArgs.Empty);
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }
    }
}
