/*
 * Lets the user pick a source for a video import: a removable or CD drive, or a folder chosen
 * through a browse dialog. The user also names a new event subfolder under the destination folder
 * and chooses what happens to the source files after copying. Each time the source changes, a
 * BackgroundWorker sizes the source through ImportManager while the panel is covered by a glass
 * overlay. When it finishes, the dialog compares that size with the free space on the destination
 * drive. OK is enabled only when the size is known and fits, and on click the subfolder name is
 * checked again and the target folder must hold no files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DraneNia.Tools;
using VReveal;
using GlassPane;
using VReveal.Tools;

namespace VReveal.Browse
{

	/// <summary>
	/// Summary description for ImportFromRemovableForm.
	/// </summary>
	public class ImportFromRemovableForm : System.Windows.Forms.Form
	{
		private VideoManager _videoManager;

		/// <summary>
		/// Fixed item appended after the drive entries; items before it are drives and items after
		/// it are folders added by Browse.
		/// </summary>
		private static string BROWSE = Localization.useString("strLocBrowse");
		private static string LEARN_MORE_LINK = @"http://redirect.example/app/v3/import-dialog";

		/// <summary>
		/// Holds either panelMain or a GlassDecorator wrapping it; Lock and Unlock swap between the
		/// two.
		/// </summary>
		private System.Windows.Forms.Control mainControl;
		private System.ComponentModel.BackgroundWorker worker;
		/// <summary>
		/// Copy of SourceFullPath taken on the UI thread before the worker starts, so worker_DoWork
		/// never reads controls.
		/// </summary>
		private string _importSourceFolder;
		#region Info - Designer-Generated Fields
/// <summary>
/// Required designer variable.
/// </summary>
private System.ComponentModel.IContainer components;
private DraneNia.Skin.Button buttonOK;
private DraneNia.Skin.Button buttonCancel;
private DraneNia.Skin.vRevealTheme.Theme theme;
private System.Windows.Forms.Label labelDevice;
private DraneNia.Skin.ComboBoxEx comboBoxDevice;
private DraneNia.Skin.GroupBox groupBoxSubfolder;
private System.Windows.Forms.TextBox textBoxSubfolder;
private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
private System.Windows.Forms.Label labelEvent;
private DraneNia.Skin.ComboBoxEx comboBoxAfterCopy;
private System.Windows.Forms.Label labelAfter;
private System.Windows.Forms.Label labelImport;
private System.Windows.Forms.Label labelAvailable;
private System.Windows.Forms.Label label2;
private System.Windows.Forms.Label labelVideosSize;
private System.Windows.Forms.Label labelFreeSpace;
private System.Windows.Forms.Label label1;
private System.Windows.Forms.LinkLabel linkFolderManager;
private System.Windows.Forms.LinkLabel linkLearnMore;
private System.Windows.Forms.Panel panelMain;
		#endregion

		/// <summary>
		/// Kept in the same order as the first items of comboBoxDevice; RemovableDrive indexes it
		/// by the combo's selected index.
		/// </summary>
		List<DriveInfo> removableDrives = new List<DriveInfo>();

		string initialDeviceRoot = "";
		private string _importFolder = "";
		/// <summary>
		/// Getter trims the subfolder text, strips invalid file-name characters and joins it with
		/// exactly one separator. Example: base "D:\Videos" and text " Trip:1 " give
		/// "D:\Videos\Trip1"; blank text returns the base unchanged.
		/// </summary>
		public string ImportFolder// full path of import folder
		{
			get
			{
				string importFolder = _importFolder;
				string subFolder = textBoxSubfolder.Text.Trim();

				// some name wiping
				if (subFolder.IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
				{
					char[] invalidCharsInFIleName = Path.GetInvalidFileNameChars();
					foreach (char invalidChar in invalidCharsInFIleName)
					{
						subFolder = subFolder.Replace(invalidChar.ToString(), "");
					}
				}

				if (subFolder != "")
				{
					if (!importFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
						importFolder += Path.DirectorySeparatorChar.ToString();

					importFolder += subFolder;
				}

				return importFolder;
			}
			set
			{
				_importFolder = value;
			}
		}
		string strLocClickToSelectSource = Localization.useString("strLocClickToSelectSource");
		ToolTip tooltipSubfolder = new ToolTip();
		/// <summary>
		/// Last folder chosen through Browse, or a browsed entry picked again from the combo.
		/// </summary>
		string sourceFullPath = "";

		/// <summary>
		/// Returns null, so every portable-device check in this class falls through to the drive
		/// and folder cases.
		/// </summary>
		public object PortableDevice
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Maps the selected combo index to a drive; with shiftIndex 0, drives start at item 0.
		/// Returns null for the BROWSE item, browsed folders and no selection (-1).
		/// </summary>
		public DriveInfo RemovableDrive
		{
			get
			{
				int shiftIndex = 0;
				if (comboBoxDevice.SelectedIndex >= shiftIndex &&
					comboBoxDevice.SelectedIndex < shiftIndex + removableDrives.Count)
				{
					return removableDrives[comboBoxDevice.SelectedIndex - shiftIndex];
				}
				return null;
			}
		}

		/// <summary>
		/// A selected drive wins over a browsed folder; with nothing chosen this returns the empty
		/// string.
		/// </summary>
		public string SourceFullPath()
		{
			if (RemovableDrive != null)
				return RemovableDrive.RootDirectory.FullName;

			if (PortableDevice != null)
				return "";

			return sourceFullPath;
		}

		/// <summary>
		/// The index order must match the three resource items loaded into comboBoxAfterCopy; no
		/// selection falls back to doNothing.
		/// </summary>
		public AfterCopyAction AfterCopyFinishedAction
		{
			get
			{
				switch (comboBoxAfterCopy.SelectedIndex)
				{
					case 0:
						return AfterCopyAction.doNothing;

					case 1:
						return AfterCopyAction.deleteCopied;

					case 2:
						return AfterCopyAction.deleteAll;

					default:
						return AfterCopyAction.doNothing;
				}
			}
		}

		/// <summary>
		/// OK and the after-copy choice stay disabled until a source is selected.
		/// </summary>
		public ImportFromRemovableForm(VideoManager videoManager, string deviceRoot, string destinationFolder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			#region Localize Interface
			VReveal.Tools.FontPatcher.SetSystemFont(this); // of Course, we have to set system font regardless of locale

			#endregion Localize Interface

			_videoManager = videoManager;

			// Matched in OnShown against root strings such as "E:\".
			initialDeviceRoot = deviceRoot.Trim();
			_importFolder = destinationFolder;

			// no destination initially selected
			buttonOK.Enabled = false;
			comboBoxAfterCopy.Enabled = false;

			mainControl = panelMain;

			string strLocClickToSelectSource = Localization.useString("strLocClickToSelectSource");
			comboBoxDevice.Text = strLocClickToSelectSource;// put hint in combo while no device selected
		}

		/// <summary>
		/// Every update gets a fresh worker wired to both handlers; the previous one is disposed
		/// first.
		/// </summary>
		private void InitWorker()
		{
			if (worker != null)
				worker.Dispose();

			worker = new System.ComponentModel.BackgroundWorker();
			worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted +=new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
		}

		/// <summary>
		/// The only place removableDrives is filled, so OnShown can preselect initialDeviceRoot
		/// only if this ran first.
		/// </summary>
		internal bool FillDevicesCombo()
		{
			removableDrives.Clear();
			comboBoxDevice.Items.Clear();

			System.GC.Collect();

			DriveInfo[] allDrives = DriveInfo.GetDrives();

			for (int i = 0; i < allDrives.Length; i++)
			{
				// Drives that are not ready are skipped; a DriveType read that throws IOException
				// counts as Unknown and is excluded.
				if (allDrives[i].IsReady)
				{
					DriveType type = DriveType.Unknown;
					try
					{
						type = allDrives[i].DriveType;
					}
					catch (IOException)
					{
						type = DriveType.Unknown;
					}
					if (type == DriveType.Removable ||
						type == DriveType.CDRom)
						removableDrives.Add(allDrives[i]);
				}
			}

			// Each entry shows the volume label, or the localized fallback when the label is
			// empty, plus the root, e.g. "Label (E:\)".
			foreach (DriveInfo di in removableDrives)
			{
				string strDrive = Localization.useString("strLocRemovableDisk");
				string volumeName = di.VolumeLabel;
				if (volumeName == "")
					volumeName = strDrive;
				volumeName += " (" + di.RootDirectory.ToString() + ")";
				comboBoxDevice.Items.Add(volumeName);
			}

			// BROWSE is added even with no drives; the return value reports only whether a drive
			// was found.
			comboBoxDevice.Items.Add(BROWSE);
            bool found = removableDrives.Count > 0;
			return found;
		}

		/// <summary>
		/// Selecting the matching drive fires comboBoxDevice_SelectedIndexChanged, which starts one
		/// sizing run; UpdateLabels below then starts another with a fresh worker.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			if (initialDeviceRoot != "")
			{
				for (int i = 0; i < removableDrives.Count; i++)
					if (removableDrives[i].RootDirectory.ToString() == initialDeviceRoot)
					{
						comboBoxDevice.SelectedIndex = i;
						break;
					}
			}

			// set initial import subfolder name. current date
			DateTime t = DateTime.Now;
			// Year-month-day with zero padding; the trailing space is removed by ImportFolder's
			// Trim.
			textBoxSubfolder.Text = "New Event " + t.Year.ToString() + "-" + t.Month.ToString().PadLeft(2, '0') + "-" + t.Day.ToString().PadLeft(2, '0') + " ";

			UpdateLabels();

			base.OnShown(e);
		}

		
		/// <summary>
		/// Integer division, always at least kB, strictly greater than 1024 to step up. Example:
		/// 5,368,709,120 bytes becomes 5,242,880 kB, then 5120 MB, then 5 GB; exactly 1024 kB stays
		/// "1024 kB".
		/// </summary>
		private void FormatBytesForLabelText(ref long size, ref string unit)
		{
			size = size / 1024;
			unit = "kB";
			if (size > 1024)
			{
				size = size / 1024;
				unit = "MB";
				if (size > 1024)
				{
					size = size / 1024;
					unit = "GB";
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread after sizing. It checks _importFolder, the base folder without the
		/// subfolder, and measures free space on that folder's root.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			Unlock();
			this.Cursor = Cursors.Default;

			if (!DesktopConfig.CheckValidImportVideoPath(_importFolder))
			{
				buttonOK.Enabled = false;
				return;
			}


			DriveInfo dest = new DriveInfo(Path.GetPathRoot(_importFolder));
			long freeSpace = dest.AvailableFreeSpace;
			long fs = freeSpace;
			string fsu = "kB";
			FormatBytesForLabelText(ref fs, ref fsu);
			string strLocAvailFreeSpace = Localization.useString("strLocAvailFreeSpace");
			labelAvailable.Text = String.Format(strLocAvailFreeSpace, dest.RootDirectory);
			labelFreeSpace.Text = fs.ToString() + " " + fsu;

			long videosSpace = -1;
			string videosSpaceStr = "-";
			long ws = -1;

			// DoWork stores -1 when the source folder is missing; that parses to -1, so the size
			// label shows the number but OK stays disabled.
			if (Int64.TryParse(e.Result.ToString(), out videosSpace))
			{
				ws = videosSpace;
				FormatBytesForLabelText(ref videosSpace, ref fsu);
				videosSpaceStr = videosSpace.ToString() + " " + fsu;
			}
			labelVideosSize.Text = videosSpaceStr;

			// Example: 3 GB of videos against 2 GB free disables OK; the comparison uses raw
			// bytes, not the rounded label values.
			buttonOK.Enabled = ws > -1 && ws < freeSpace;
		}

		/// <summary>
		/// Runs on a background thread and reads only _importSourceFolder. An empty path fails
		/// Directory.Exists and yields -1.
		/// </summary>
		private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			long ws = -1;

			if (Directory.Exists(_importSourceFolder))
			{
				ws = ImportManager.CalculateSize(_importSourceFolder, _videoManager);
				long wq = ws;
				string wqu = "kB";
				FormatBytesForLabelText(ref wq, ref wqu);
			}

			e.Result = ws;
		}

		/// <summary>
		/// Order matters: the path is copied before RunWorkerAsync so the worker sees the current
		/// selection.
		/// </summary>
		private void UpdateLabels()
		{
			InitWorker();

			Lock();

			this._importSourceFolder = SourceFullPath();
			this.Cursor = Cursors.WaitCursor;
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Cancelling keeps focus in the text box until the name has no invalid characters.
		/// </summary>
		private void textBoxSubfolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !this.ValidSubFolderName;
		}

		/// <summary>
		/// Checks the raw, untrimmed text. On failure it also selects all the text and shows a
		/// tooltip for 5 seconds, so reading it has visible side effects.
		/// </summary>
		private bool ValidSubFolderName
		{
			get
			{
				bool bCorrect = textBoxSubfolder.Text.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
				if (!bCorrect)
				{
					textBoxSubfolder.Select(0, textBoxSubfolder.Text.Length);
					string strLocInvaclidPathChar = Localization.useString("strLocInvaclidPathChar");
					string strTooltip = strLocInvaclidPathChar;
					tooltipSubfolder.Show(strTooltip, textBoxSubfolder, textBoxSubfolder.Width / 2, textBoxSubfolder.Height, 5000);
				}

				return bCorrect;
			}
		}

		/// <summary>
		/// True when the target folder is missing or has no files directly inside it; subfolders
		/// are not counted. Otherwise it shows a stop message.
		/// </summary>
		private bool EnsureImportFolderIsEmpty
		{
			get
			{
				string importFolder = ImportFolder;
				if (!Directory.Exists(importFolder))
					return true;
				DirectoryInfo eventFolderInfo = new DirectoryInfo(importFolder);
				bool noFiles = eventFolderInfo.GetFiles().Length == 0;
				if (!noFiles)
				{
					string strWarnDupeEvent = Localization.useString("strLocEvenExists");
					string strWarnDupeEvent2 = Localization.useString("strLocSelectDifferentName");
					string s = strWarnDupeEvent + "\r\n" + strWarnDupeEvent2;
					MessageBox.Show(s, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				return noFiles;
			}
		}

		/// <summary>
		/// Short-circuit order: the emptiness check and its message run only for a valid name.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (ValidSubFolderName && EnsureImportFolderIsEmpty)
				this.DialogResult = DialogResult.OK;
		}

		private void textBoxSubfolder_KeyDown(object sender, KeyEventArgs e)
		{
			tooltipSubfolder.Hide(textBoxSubfolder);
		}

		/// <summary>
		/// Deselection (-1, e.g. after a cancelled browse) disables OK and the after-copy choice.
		/// CD drives also disable the after-copy choice.
		/// </summary>
		private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxDevice.SelectedIndex == -1)
			{
				buttonOK.Enabled = false;
				comboBoxAfterCopy.Enabled = false;
				return;
			}
			buttonOK.Enabled = true;
			comboBoxAfterCopy.Enabled = RemovableDrive == null || RemovableDrive.DriveType != DriveType.CDRom;

			if (RemovableDrive == null &&
				PortableDevice == null)
			{
				// Items after BROWSE are browsed paths; choosing BROWSE itself opens the dialog,
				// whose new selection re-enters this handler.
				int browseIndex = comboBoxDevice.Items.IndexOf(BROWSE);
				if (comboBoxDevice.SelectedIndex > browseIndex)
				{
					sourceFullPath = comboBoxDevice.Items[comboBoxDevice.SelectedIndex].ToString();
				}
				else
				{
					Browse();
					return; // OnSelectionIndexChange will be called AGAIN
				}
			}

			CheckSourceFolder();

			UpdateLabels();
		}


		/// <summary>
		/// For a browsed folder, the after-copy choice stays enabled only when the folder's drive
		/// is one of the listed removable drives. Otherwise it is forced to doNothing and disabled;
		/// e.g. "C:\Clips" with only E: listed.
		/// </summary>
		void CheckSourceFolder()
		{
			comboBoxAfterCopy.Enabled = true; // enable by default

			if (PortableDevice != null)
			{
				comboBoxAfterCopy.SelectedIndex = 0;
				comboBoxAfterCopy.Enabled = false;
			}
			else
			{
				if (RemovableDrive != null)
					return;

				// call SourceFullPath() AFTER BROWSE, because of default CheckSourceFolder call
				if (Path.IsPathRooted(sourceFullPath))
				{
					string sourceRoot = Path.GetPathRoot(sourceFullPath);
					// The first character of the root, e.g. "C", gives a DriveInfo whose Name
					// "C:\" is compared with each listed drive.
					DriveInfo drive = new DriveInfo(sourceRoot[0].ToString());

					foreach (DriveInfo d in removableDrives)
						if (drive.Name.Equals(d.Name))
							return;

					comboBoxAfterCopy.SelectedIndex = 0;
					comboBoxAfterCopy.Enabled = false;
				}
			}
		}

		/// <summary>
		/// On cancel, the selection is cleared and the hint restored. On OK, the path is appended
		/// as a new item and selected, firing the selection handler again; picking the same folder
		/// twice adds a second entry.
		/// </summary>
		private void Browse()
		{
			FolderBrowserDialog dlgBrowse = new FolderBrowserDialog();
			dlgBrowse.ShowNewFolderButton = false;
			dlgBrowse.RootFolder = System.Environment.SpecialFolder.MyComputer;
			dlgBrowse.SelectedPath = "";

			if (dlgBrowse.ShowDialog() != DialogResult.OK )
			{
				dlgBrowse.Dispose();
				comboBoxDevice.SelectedIndex = -1;
				comboBoxDevice.Text = strLocClickToSelectSource;

				return;
			}

			sourceFullPath = dlgBrowse.SelectedPath;
			comboBoxDevice.Items.Add(sourceFullPath);
			comboBoxDevice.SelectedIndex = comboBoxDevice.Items.Count - 1;
		}

		private void linkFolderManager_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Closes the dialog with Ignore rather than OK or Cancel.
			this.DialogResult = DialogResult.Ignore;
		}

		private void linkLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			HttpHelper.OpenInBrowser(LEARN_MORE_LINK);
		}

		#region GlassPane Support

		/// <summary>
		/// Wraps the panel only once; repeated calls leave the existing decorator in place.
		/// </summary>
		public void Lock()
		{
			if (!(mainControl is GlassDecorator<Panel>))
				mainControl = new GlassDecorator<Panel>(mainControl as Panel);
		}

		public void Unlock()
		{
			if (mainControl is GlassDecorator<Panel>)
				mainControl = (mainControl as GlassDecorator<Panel>).Undecorate();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromRemovableForm));
			this.buttonOK = new DraneNia.Skin.Button();
			this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.buttonCancel = new DraneNia.Skin.Button();
			this.labelDevice = new System.Windows.Forms.Label();
			this.comboBoxDevice = new DraneNia.Skin.ComboBoxEx();
			this.groupBoxSubfolder = new DraneNia.Skin.GroupBox();
			this.textBoxSubfolder = new System.Windows.Forms.TextBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.labelEvent = new System.Windows.Forms.Label();
			this.comboBoxAfterCopy = new DraneNia.Skin.ComboBoxEx();
			this.labelAfter = new System.Windows.Forms.Label();
			this.labelImport = new System.Windows.Forms.Label();
			this.labelAvailable = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelVideosSize = new System.Windows.Forms.Label();
			this.labelFreeSpace = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.linkFolderManager = new System.Windows.Forms.LinkLabel();
			this.linkLearnMore = new System.Windows.Forms.LinkLabel();
			this.panelMain = new System.Windows.Forms.Panel();
			this.groupBoxSubfolder.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.Checked = false;
			this.buttonOK.CheckOnClick = false;
			this.buttonOK.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonOK.CustomCornerSize = false;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonOK.Font = null;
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
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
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
			// labelDevice
			// 
			this.labelDevice.AccessibleDescription = null;
			this.labelDevice.AccessibleName = null;
			resources.ApplyResources(this.labelDevice, "labelDevice");
			this.labelDevice.Font = null;
			this.labelDevice.Name = "labelDevice";
			// 
			// comboBoxDevice
			// 
			this.comboBoxDevice.AccessibleDescription = null;
			this.comboBoxDevice.AccessibleName = null;
			resources.ApplyResources(this.comboBoxDevice, "comboBoxDevice");
			this.comboBoxDevice.BackColor = System.Drawing.Color.Transparent;
			this.comboBoxDevice.BackgroundImage = null;
			this.comboBoxDevice.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.comboBoxDevice.DropDownHeight = 106;
			this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDevice.DropDownWidth = 348;
			this.comboBoxDevice.DroppedDown = false;
			this.comboBoxDevice.Font = null;
			this.comboBoxDevice.FormattingEnabled = true;
			this.comboBoxDevice.Name = "comboBoxDevice";
			this.comboBoxDevice.ReceiveMouseEvents = true;
			this.comboBoxDevice.SelectedIndex = -1;
			this.comboBoxDevice.Theme = this.theme;
			this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
			// 
			// groupBoxSubfolder
			// 
			this.groupBoxSubfolder.AccessibleDescription = null;
			this.groupBoxSubfolder.AccessibleName = null;
			resources.ApplyResources(this.groupBoxSubfolder, "groupBoxSubfolder");
			this.groupBoxSubfolder.BackgroundImage = null;
			this.groupBoxSubfolder.BackOpacity = 255;
			this.groupBoxSubfolder.Controls.Add(this.textBoxSubfolder);
			this.groupBoxSubfolder.Corners = new System.Windows.Forms.Padding(10);
			this.groupBoxSubfolder.CustomCornerSize = true;
			this.groupBoxSubfolder.Font = null;
			this.groupBoxSubfolder.ImageSet = "search_field";
			this.groupBoxSubfolder.Name = "groupBoxSubfolder";
			this.groupBoxSubfolder.Opacity = 100;
			this.groupBoxSubfolder.ReceiveMouseEvents = true;
			this.groupBoxSubfolder.Theme = this.theme;
			// 
			// textBoxSubfolder
			// 
			this.textBoxSubfolder.AccessibleDescription = null;
			this.textBoxSubfolder.AccessibleName = null;
			resources.ApplyResources(this.textBoxSubfolder, "textBoxSubfolder");
			this.textBoxSubfolder.BackColor = System.Drawing.Color.White;
			this.textBoxSubfolder.BackgroundImage = null;
			this.textBoxSubfolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxSubfolder.Font = null;
			this.textBoxSubfolder.Name = "textBoxSubfolder";
			this.textBoxSubfolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSubfolder_KeyDown);
			this.textBoxSubfolder.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSubfolder_Validating);
			// 
			// folderBrowserDialog1
			// 
			resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
			// 
			// labelEvent
			// 
			this.labelEvent.AccessibleDescription = null;
			this.labelEvent.AccessibleName = null;
			resources.ApplyResources(this.labelEvent, "labelEvent");
			this.labelEvent.Font = null;
			this.labelEvent.Name = "labelEvent";
			// 
			// comboBoxAfterCopy
			// 
			this.comboBoxAfterCopy.AccessibleDescription = null;
			this.comboBoxAfterCopy.AccessibleName = null;
			resources.ApplyResources(this.comboBoxAfterCopy, "comboBoxAfterCopy");
			this.comboBoxAfterCopy.BackColor = System.Drawing.Color.Transparent;
			this.comboBoxAfterCopy.BackgroundImage = null;
			this.comboBoxAfterCopy.DrawMode = System.Windows.Forms.DrawMode.Normal;
			this.comboBoxAfterCopy.DropDownHeight = 106;
			this.comboBoxAfterCopy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAfterCopy.DropDownWidth = 348;
			this.comboBoxAfterCopy.DroppedDown = false;
			this.comboBoxAfterCopy.Font = null;
			this.comboBoxAfterCopy.FormattingEnabled = true;
			this.comboBoxAfterCopy.Items.AddRange(new object[] {
			resources.GetString("comboBoxAfterCopy.Items"),
			resources.GetString("comboBoxAfterCopy.Items1"),
			resources.GetString("comboBoxAfterCopy.Items2")});
			this.comboBoxAfterCopy.Name = "comboBoxAfterCopy";
			this.comboBoxAfterCopy.ReceiveMouseEvents = true;
			this.comboBoxAfterCopy.SelectedIndex = 0;
			this.comboBoxAfterCopy.Theme = this.theme;
			// 
			// labelAfter
			// 
			this.labelAfter.AccessibleDescription = null;
			this.labelAfter.AccessibleName = null;
			resources.ApplyResources(this.labelAfter, "labelAfter");
			this.labelAfter.Font = null;
			this.labelAfter.Name = "labelAfter";
			// 
			// labelImport
			// 
			this.labelImport.AccessibleDescription = null;
			this.labelImport.AccessibleName = null;
			resources.ApplyResources(this.labelImport, "labelImport");
			this.labelImport.Font = null;
			this.labelImport.Name = "labelImport";
			// 
			// labelAvailable
			// 
			this.labelAvailable.AccessibleDescription = null;
			this.labelAvailable.AccessibleName = null;
			resources.ApplyResources(this.labelAvailable, "labelAvailable");
			this.labelAvailable.Font = null;
			this.labelAvailable.Name = "labelAvailable";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Silver;
			this.label2.Name = "label2";
			// 
			// labelVideosSize
			// 
			this.labelVideosSize.AccessibleDescription = null;
			this.labelVideosSize.AccessibleName = null;
			resources.ApplyResources(this.labelVideosSize, "labelVideosSize");
			this.labelVideosSize.Font = null;
			this.labelVideosSize.Name = "labelVideosSize";
			// 
			// labelFreeSpace
			// 
			this.labelFreeSpace.AccessibleDescription = null;
			this.labelFreeSpace.AccessibleName = null;
			resources.ApplyResources(this.labelFreeSpace, "labelFreeSpace");
			this.labelFreeSpace.Font = null;
			this.labelFreeSpace.Name = "labelFreeSpace";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// linkFolderManager
			// 
			this.linkFolderManager.AccessibleDescription = null;
			this.linkFolderManager.AccessibleName = null;
			this.linkFolderManager.ActiveLinkColor = System.Drawing.Color.Yellow;
			resources.ApplyResources(this.linkFolderManager, "linkFolderManager");
			this.linkFolderManager.BackColor = System.Drawing.Color.Transparent;
			this.linkFolderManager.Font = null;
			this.linkFolderManager.LinkColor = System.Drawing.Color.Yellow;
			this.linkFolderManager.MaximumSize = new System.Drawing.Size(470, 0);
			this.linkFolderManager.Name = "linkFolderManager";
			this.linkFolderManager.TabStop = true;
			this.linkFolderManager.UseCompatibleTextRendering = true;
			this.linkFolderManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFolderManager_LinkClicked);
			// 
			// linkLearnMore
			// 
			this.linkLearnMore.AccessibleDescription = null;
			this.linkLearnMore.AccessibleName = null;
			this.linkLearnMore.ActiveLinkColor = System.Drawing.Color.Yellow;
			resources.ApplyResources(this.linkLearnMore, "linkLearnMore");
			this.linkLearnMore.BackColor = System.Drawing.Color.Transparent;
			this.linkLearnMore.Font = null;
			this.linkLearnMore.ForeColor = System.Drawing.Color.Transparent;
			this.linkLearnMore.LinkColor = System.Drawing.Color.Yellow;
			this.linkLearnMore.MaximumSize = new System.Drawing.Size(470, 0);
			this.linkLearnMore.Name = "linkLearnMore";
			this.linkLearnMore.TabStop = true;
			this.linkLearnMore.UseCompatibleTextRendering = true;
			this.linkLearnMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLearnMore_LinkClicked);
			// 
			// panelMain
			// 
			this.panelMain.AccessibleDescription = null;
			this.panelMain.AccessibleName = null;
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.BackgroundImage = null;
			this.panelMain.Controls.Add(this.linkFolderManager);
			this.panelMain.Controls.Add(this.buttonCancel);
			this.panelMain.Controls.Add(this.buttonOK);
			this.panelMain.Controls.Add(this.comboBoxDevice);
			this.panelMain.Controls.Add(this.comboBoxAfterCopy);
			this.panelMain.Controls.Add(this.labelDevice);
			this.panelMain.Controls.Add(this.labelEvent);
			this.panelMain.Controls.Add(this.labelAfter);
			this.panelMain.Controls.Add(this.groupBoxSubfolder);
			this.panelMain.Controls.Add(this.labelImport);
			this.panelMain.Controls.Add(this.labelAvailable);
			this.panelMain.Controls.Add(this.label2);
			this.panelMain.Controls.Add(this.labelVideosSize);
			this.panelMain.Controls.Add(this.labelFreeSpace);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.linkLearnMore);
			this.panelMain.Font = null;
			this.panelMain.Name = "panelMain";
			// 
			// ImportFromRemovableForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
			this.BackgroundImage = null;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelMain);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportFromRemovableForm";
			this.Opacity = 0.97;
			this.ShowInTaskbar = false;
			this.groupBoxSubfolder.ResumeLayout(false);
			this.groupBoxSubfolder.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
