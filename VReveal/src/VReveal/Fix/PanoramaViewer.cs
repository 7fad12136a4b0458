/*
 * Shows a still image or panorama in a modal viewer and lets the user crop and rotate a new or
 * existing panorama before saving it. The constructor picks a view mode, and every mode change
 * goes through SetViewMode, which resets rotation and shows or hides toolbar controls.
 * UpdateViewer loads the current file into the cropping tool. SaveImage is shared by the Save
 * button, the share upload and the close prompt. EditStart and EditEnd swap a working copy in and
 * out. Previous/next navigation is delegated to the SelectPrevNextImage subscriber, which returns
 * the path to open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Drawing;
using DraneNia.Skin;
using DraneNia.Player;
using DraneNia.Tools;

namespace VReveal.Fix
{
	public class PanoramaViewer : Form
	{
		#region delegates/events

		/// <summary>
		/// The handler's bool result says whether a previous or next image exists; the chosen path
		/// comes back through the ref argument.
		/// </summary>
		public event SelectPrevNextImageEventHandler SelectPrevNextImage;
		public event EventHandler PanoramaModified;

		/// <summary>
		/// Static, so a "don't show again" answer and the last save choice carry over to every
		/// later viewer in the process.
		/// </summary>
		static bool showWarningOnClose = true;
		static bool saveOnClosing = false;

		#endregion

		#region local definitions

		private enum ViewMode
		{
			CreatePanorama,
			ViewPanorama,
			ViewSnapshoot,
			EditPanorama,
		}

		private enum ZoomFitMode
		{
			Width,
			Height,
		}

		#endregion

		#region members

		/// <summary>
		/// Owns display, cropping and writing of the image; FormClosing disposes it only when the
		/// close goes ahead.
		/// </summary>
		ImageCroppingTool _croppingTool;
		PanoramaDecorator _decorator;

		Player _player;

		float _totalRotationAngle = 0f;

		ViewMode _mode;
		ZoomFitMode _fitMode;

		/// <summary>
		/// True while an edit mode holds unsaved work; UpdateViewer sets it on entering edit mode,
		/// and a successful save clears it.
		/// </summary>
		bool _modified;

		public string SavedPanoramaImage = "";
		string _title = "";

		/// <summary>
		/// Source image for CreatePanorama mode; a non-empty value is what selects that mode.
		/// </summary>
		string _panoramaImage = "";
		/// <summary>
		/// Path of the image currently shown in the view modes; OpenNewFile overwrites it with each
		/// newly opened file, including the editing copy.
		/// </summary>
		string _parentVideoFile = "";

		/// <summary>
		/// Working copy created by EditStart and deleted by EditEnd; empty outside EditPanorama.
		/// </summary>
		string _editingFileName = "";

		#endregion

		#region ctor, dtor

		public PanoramaViewer(string parentVideoFile, string panoramaImage, bool isPanorama)
		{
			InitializeComponent();

			Renderer.SetComposited(panoramaControls, true);

			_title = this.Text;
			_panoramaImage = panoramaImage;
			_parentVideoFile = parentVideoFile;
			// A non-empty panoramaImage wins; otherwise isPanorama chooses between viewing a
			// panorama and a snapshot.
			viewMode = _panoramaImage != "" ? ViewMode.CreatePanorama : isPanorama ? ViewMode.ViewPanorama : ViewMode.ViewSnapshoot;

			_player = new Player(playerHost);
			// Panoramas may scroll and overflow the window; other modes are kept within it.
			_player.LimitZoomToWindow = !viewingPanorama;
			_player.RendererType = RendererType.StillImage;
			_player.Create();
			_player.ZoomOnMouseWheel = false;
			_player.MouseScroll = viewingPanorama;
			_player.AllowImageScrolling = viewingPanorama;
			_player.ProcessMouseWheel = false;

			_croppingTool = new ImageCroppingTool(_player);
			_croppingTool.CropRectangleChanged += new EventHandler(_croppingTool_CropRectangleChanged);

			_decorator = new PanoramaDecorator(_player, this);

			try
			{
				// Sizes the form to 80% of the screen's working area with a 10% margin, e.g.
				// 1920x1040 gives 1536x832 at (192,104); any failure keeps the designer size.
				Rectangle r = Screen.FromControl(this).WorkingArea;
				int vwidth = r.Width;
				int vheight = r.Height;

				this.Width = (int)(.8 * vwidth);
				this.Height = (int)(.8 * vheight);

				int left = (int)(.1 * vwidth);
				int top = (int)(.1 * vheight);
				Location = new Point(left, top);
			}
			catch (Exception) { }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region properties

		float rotationAngle
		{
			get { return _totalRotationAngle; }
			set { SetRotationAngle(value); }
		}

		ViewMode viewMode
		{
			get { return _mode; }
			set { SetViewMode(value); }
		}

		bool isPanorama
		{
			get { return (_mode != ViewMode.ViewSnapshoot); }
		}

		bool viewingPanorama
		{
			get { return (_mode == ViewMode.ViewPanorama); }
		}

		bool creatingPanorama
		{
			get { return (_mode == ViewMode.CreatePanorama); }
		}

		bool editingPanorama
		{
			get { return (_mode == ViewMode.EditPanorama); }
		}

		bool editMode
		{
			get { return (creatingPanorama || editingPanorama); }
		}

		#endregion

		#region setting and determining rotation angle

		/// <summary>
		/// Normalizes into [-180, 180], e.g. 270 becomes -90 and -190 becomes 170; exactly 180 and
		/// -180 are kept.
		/// </summary>
		private void SetRotationAngle(float value)
		{
			_totalRotationAngle = value;
			while (_totalRotationAngle > 180)
			{
				_totalRotationAngle -= 360;
			}
			while (_totalRotationAngle < -180)
			{
				_totalRotationAngle += 360;
			}
		}

		#endregion

		#region setting view mode

		/// <summary>
		/// Runs on every assignment, even of the same mode as OpenNewFile does, so rotation always
		/// restarts at 0 and toolbar visibility follows the mode.
		/// </summary>
		private void SetViewMode(ViewMode value)
		{
			_mode = value;

			// Reset
			_totalRotationAngle = 0;

			Text = editMode ? _title + " - " + _parentVideoFile : _parentVideoFile;

			panelPrevNext.Visible = !editMode;

			buttonPanoramaSave.Visible = editMode;

			panelRotate.Visible = editMode;
			buttonSeeMorePan.Visible = isPanorama;
			buttonEdit.Visible = viewingPanorama;

			buttonFitWidth.Visible = viewingPanorama;
			buttonFitHeight.Visible = viewingPanorama;
		}

		private ZoomFitMode FitMode
		{
			get { return _fitMode; }
			set { SetFitMode(value); }
		}

		#endregion

		#region saving the image

		/// <summary>
		/// Returns false outside edit modes. Creation saves through the overload that takes the
		/// parent file; editing saves over the tool's own editing target. PanoramaModified fires
		/// only after an edit, with the saved path as sender.
		/// </summary>
		private bool SaveImage()
		{
			if (editMode)
			{
				string savedPanoramaImage = "";
				bool b = creatingPanorama ? _croppingTool.SaveImage(_parentVideoFile, rotationAngle, out savedPanoramaImage) : _croppingTool.SaveImage(rotationAngle, out savedPanoramaImage);

				if (b)
				{
					_modified = false;
					SavedPanoramaImage = savedPanoramaImage;

					if (editingPanorama && (PanoramaModified != null))
					{
						PanoramaModified(this.SavedPanoramaImage, new EventArgs());
					}

					return true;
				}
			}

			return false;
		}

		#endregion

		#region show

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_decorator.Show();
			_decorator.PositionDecoratorControls();

			UpdateViewer();
		}

		/// <summary>
		/// The bitmap is opened only to read its size and is disposed at once. If the file is
		/// missing, nothing is shown and _modified keeps its previous value.
		/// </summary>
		private void UpdateViewer()
		{
			_player.LimitZoomToWindow = !viewingPanorama;
			_player.MouseScroll = viewingPanorama;
			_player.AllowImageScrolling = viewingPanorama;

			string filePath = creatingPanorama ? _panoramaImage : this._parentVideoFile;

			if (File.Exists(filePath))
			{
				Bitmap bm = Image.FromFile(filePath.Replace('\\', Path.DirectorySeparatorChar)) as Bitmap;
				Size s = bm.Size;
				bm.Dispose();

				_croppingTool.ShowImage(filePath, s, editMode);

				_decorator.SetInstructionsVisible(editMode);

				_modified = editMode;
			}

			EnablePrevNext();
		}

		/// <summary>
		/// Only the TestNext query is made, and its answer enables both buttons together.
		/// </summary>
		private void EnablePrevNext()
		{
			if (editMode)
			{
				return;
			}

			bool b = false;

			if (SelectPrevNextImage != null)
			{
				string selectedFilePath = "";
				b = SelectPrevNextImage(PrevNextImageSelection.TestNext, isPanorama, _parentVideoFile, ref selectedFilePath);
			}

			buttonPrevImage.Enabled = b;
			buttonNextImage.Enabled = b;
		}

		#endregion

		#region croppingTool events

		void _croppingTool_CropRectangleChanged(object sender, EventArgs e)
		{
			buttonPanoramaSave.Enabled = true;
		}

		#endregion

		#region saving panorama

		private void buttonPanoramaSave_Click(object sender, EventArgs e)
		{
			if (SaveImage())
			{
				if (creatingPanorama)
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					EditEnd();
				}
			}
		}

		#endregion

		#region closing (and potential saving)

		/// <summary>
		/// With the warning on, Yes saves and closes with OK (a failed save cancels the close), No
		/// closes without saving, and Cancel keeps the form open. With the warning off, the
		/// remembered choice is replayed, and the close proceeds even if that save fails.
		/// </summary>
		private void PanoramaViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_modified)
			{
				if (showWarningOnClose)
				{
					string msg = Localization.useString("strLocSaveSelArea");
					string title = Localization.useString("strLocCloseNoSave");

					MessageFormWithCheckbox f = new MessageFormWithCheckbox(Buttons.yesNoCancel);
					f.TextMessage = msg;
					f.Text = title;
					DialogResult result = f.ShowDialog(this);

					if (result == DialogResult.No)
					{
						// The checkbox is honored only for Yes or No; Cancel leaves the warning
						// on.
						showWarningOnClose = !f.DontShowAgain;
						saveOnClosing = false;
					}
					else if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
					else if (result == DialogResult.Yes)
					{
						showWarningOnClose = !f.DontShowAgain;

						saveOnClosing = true;
						if (SaveImage())
						{
							DialogResult = DialogResult.OK;
						}
						else
						{
							e.Cancel = true;
						}
					}
				}
				else if (saveOnClosing)
				{
					if (SaveImage())
					{
						DialogResult = DialogResult.OK;
					}
				}
			}

			// The cropping tool is disposed and the overlay closed only when the close goes ahead,
			// because a cancelled close leaves the form in use (under Mono an owned window stays).
			if (!e.Cancel)
			{
				_croppingTool.Dispose();
				_decorator.Close();
			}
		}

		#endregion

		#region Social events

		/// <summary>
		/// In edit mode the image is saved first and the upload is abandoned if saving fails; a
		/// successful upload closes the dialog with OK.
		/// </summary>
		private void buttonUploadFacebook_Click(object sender, EventArgs e)
		{
			string videoToUpload = "";

			if (editMode)
			{
				if (SaveImage())
				{
					videoToUpload = this.SavedPanoramaImage;
				}
				else
				{
					return;
				}
			}
			else
			{
				videoToUpload = _parentVideoFile;
			}

			if (VReveal.Share.ShareController.Instance.UploadFacebookImage(videoToUpload, isPanorama))
			{
				DialogResult = DialogResult.OK;
			}
		}

		#endregion

		#region exit sequence
		
		/// <summary>
		/// Editing only ends the edit. A click without mouse arguments, such as one raised by the
		/// keyboard, also clears _modified so FormClosing skips the save prompt.
		/// </summary>
		private void buttonPanoramaExit_Click(object sender, EventArgs e)
		{
			if (editingPanorama)
			{
				EditEnd();
			}
			else if (e is MouseEventArgs)
			{
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				_modified = false;
				DialogResult = DialogResult.Cancel;
			}
		}

		private void buttonSeeMorePan_Click(object sender, EventArgs e)
		{
			if (e is MouseEventArgs)
			{
				if (((MouseEventArgs)e).Button == MouseButtons.Left)
				{
					HttpHelper.OpenInBrowser("http://links.example/app/v3/wa");
				}
			}
		}
		
		#endregion

		#region calculating zoom level

		private void PanoramaViewer_SizeChanged(object sender, EventArgs e)
		{
			CalcZoom();
		}

		private void SetFitMode(ZoomFitMode value)
		{
			_fitMode = value;
			CalcZoom();
		}

		/// <summary>
		/// In panorama view the size passed to CalcZoom keeps only the fitted dimension, e.g. a
		/// 4000x1000 image becomes 4000x1 for Width and 1x1000 for Height. The scroll position is
		/// then aligned to the negated render rectangle origin. Other modes just fit the window.
		/// </summary>
		private void CalcZoom()
		{
			if (_player == null)
			{
				return;
			}

			if (viewingPanorama)
			{
				Size size = _player.VideoSize;

				if (_fitMode == ZoomFitMode.Height)
				{
					size.Width = 1;
				}
				else
				{
					size.Height = 1;
				}

				_player.Zoom = _player.CalcZoom(size, _player.HostControl.ClientSize);

				Point p = _player.ScrollPosition;
				if ((p.X != -_player.RenderRect.X) || (_player.ScrollPosition.Y != -_player.RenderRect.Y))
				{
					_player.ScrollPosition = new Point(-_player.RenderRect.X, -_player.RenderRect.Y);
				}
			}
			else
			{
				_player.FitWindow();
			}
		}

		#endregion

		#region calculating zoom level

		private void buttonFitWidth_Click(object sender, EventArgs e)
		{
			FitMode = ZoomFitMode.Width;
		}

		private void buttonFitHeight_Click(object sender, EventArgs e)
		{
			FitMode = ZoomFitMode.Height;
		}

		#endregion

		#region rotation

		private void buttonRotateFineCCW_Click(object sender, EventArgs e)
		{
			Rotate(-1);
		}

		private void buttonRotateFineCW_Click(object sender, EventArgs e)
		{
			Rotate(1);
		}

		private void buttonRotate90CW_Click(object sender, EventArgs e)
		{
			Rotate(90);
		}

		/// <summary>
		/// Ignored outside edit modes; the new total is normalized before redrawing, e.g. 135 plus
		/// 90 becomes -135.
		/// </summary>
		private void Rotate(float angle)
		{
			if (!editMode)
			{
				return;
			}

			rotationAngle += angle;
			_croppingTool.UpdateImageDisplay(rotationAngle);
		}

		#endregion

		#region other handlers

		/// <summary>
		/// Centers the prev/next panel but keeps it left of separatorMid, e.g. width 800 and panel
		/// 100 give 350; with separatorMid at 400 that would end at 450, so it moves to 300.
		/// </summary>
		private void panoramaControls_ClientSizeChanged(object sender, EventArgs e)
		{
			if (!editMode)
			{
				int centerPrevNext = (panoramaControls.Width - panelPrevNext.Width) / 2;
				if (centerPrevNext + panelPrevNext.Width > separatorMid.Left)
				{
					centerPrevNext = separatorMid.Left - panelPrevNext.Width;
				}

				panelPrevNext.Left = centerPrevNext;
			}
		}

		#endregion

		#region next/previous

		private void buttonPrevImage_Click(object sender, EventArgs e)
		{
			SelectPrevNext(PrevNextImageSelection.SelectPrev);
		}

		private void buttonNextImage_Click(object sender, EventArgs e)
		{
			SelectPrevNext(PrevNextImageSelection.SelectNext);
		}

		private void SelectPrevNext(PrevNextImageSelection selection)
		{
			if (editMode)
			{
				return;
			}

			if (SelectPrevNextImage != null)
			{
				string selectedFilePath = "";
				// A path is opened only when the subscriber reports success and the file exists on
				// disk.
				bool b = SelectPrevNextImage(selection, isPanorama, _parentVideoFile, ref selectedFilePath);
				if (b)
				{
					b = File.Exists(selectedFilePath);
				}

				if (b)
				{
					OpenNewFile(selectedFilePath);
				}
			}
		}

		private void OpenNewFile(string newFile)
		{
			_parentVideoFile = newFile;

			Bitmap bm = Image.FromFile(newFile.Replace('\\', Path.DirectorySeparatorChar)) as Bitmap;
			Size s = bm.Size;
			bm.Dispose();

			_croppingTool.ShowImage(newFile, s, editMode);

			viewMode = _mode;
		}

		/// <summary>
		/// Arrow keys navigate but are still passed to the base class, so normal key handling
		/// continues.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Keys keyCode = keyData;
			switch (keyCode)
			{
				case Keys.Left:
					SelectPrevNext(PrevNextImageSelection.SelectPrev);
					break;
				case Keys.Right:
					SelectPrevNext(PrevNextImageSelection.SelectNext);
					break;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region editing panorama

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			EditStart();
		}

		/// <summary>
		/// Only valid while viewing a panorama. The cropping tool keeps the original path while a
		/// copy, saved in application data, is opened and edited. Switching the mode before
		/// UpdateViewer makes the copy count as modified.
		/// </summary>
		private void EditStart()
		{
			if (!viewingPanorama)
			{
				return;
			}

			_editingFileName = CustomConstants.ApplicationData + @"\editing" + Path.GetExtension(_parentVideoFile);

			_croppingTool.EditingImageFileName = _parentVideoFile;

			System.Drawing.Bitmap bm = new System.Drawing.Bitmap(_parentVideoFile);
			bm.Save(_editingFileName);
			bm.Dispose();

			OpenNewFile(_editingFileName);

			viewMode = ViewMode.EditPanorama;

			UpdateViewer();
			UpdateButtonExitDialogResult();
		}

		/// <summary>
		/// Reopens the original recorded by EditStart, removes the working copy and returns to
		/// panorama view.
		/// </summary>
		private void EditEnd()
		{
			if (!editingPanorama)
			{
				return;
			}

			OpenNewFile(_croppingTool.EditingImageFileName);
			_croppingTool.EditingImageFileName = "";

			if (File.Exists(_editingFileName))
			{
				File.Delete(_editingFileName);
			}
			_editingFileName = "";

			viewMode = ViewMode.ViewPanorama;

			UpdateViewer();
		}

		/// <summary>
		/// Refreshes the Exit button's DialogResult before its Click runs, so a click during
		/// editing does not close the form.
		/// </summary>
		private void buttonPanoramaExit_MouseDown(object sender, MouseEventArgs e)
		{
			UpdateButtonExitDialogResult();
		}

		private void buttonPanoramaExit_MouseUp(object sender, MouseEventArgs e)
		{
			UpdateButtonExitDialogResult();
		}

		/// <summary>
		/// While editing, Exit neither closes the form nor answers Escape; otherwise it is the
		/// form's cancel button returning Cancel.
		/// </summary>
		private void UpdateButtonExitDialogResult()
		{
			if (editingPanorama)
			{
				CancelButton = null;
				buttonPanoramaExit.DialogResult = DialogResult.None;
			}
			else
			{
				buttonPanoramaExit.DialogResult = DialogResult.Cancel;
				CancelButton = buttonPanoramaExit;
			}
		}
		#endregion

		#region designer

		private System.ComponentModel.IContainer components;
		private DraneNia.Skin.Panel panoramaControls;
		private DraneNia.Skin.Button buttonPanoramaExit;
		private DraneNia.Skin.vRevealTheme.Theme theme1;
		private DraneNia.Skin.Button buttonPanoramaSave;
		public DraneNia.Player.ScrollableControl playerHost;
		private DraneNia.Skin.Button buttonUploadFacebook;
		private DraneNia.Skin.Separator separatorMid;
		private DraneNia.Skin.Separator separatorRight;
		private System.Windows.Forms.ToolTip toolTip1;
		private DraneNia.Skin.Button buttonSeeMorePan;
		private DraneNia.Skin.Button buttonFitWidth;
		private DraneNia.Skin.Button buttonFitHeight;
		private DraneNia.Skin.Button buttonRotateFineCCW;
		private System.Windows.Forms.Panel panelRotate;
		private DraneNia.Skin.Separator separatorLeft;
		private System.Windows.Forms.Panel panelPrevNext;
		private DraneNia.Skin.Button buttonPrevImage;
		private DraneNia.Skin.Button buttonNextImage;
		private DraneNia.Skin.Button buttonRotate90CW;
		private DraneNia.Skin.Button buttonRotateFineCW;
		private DraneNia.Skin.Button buttonEdit;

		/// <summary>
		/// Save is the accept button and Exit the cancel button until UpdateButtonExitDialogResult
		/// changes them during editing.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanoramaViewer));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonUploadFacebook = new DraneNia.Skin.Button();
			this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.buttonRotateFineCCW = new DraneNia.Skin.Button();
			this.buttonNextImage = new DraneNia.Skin.Button();
			this.buttonPrevImage = new DraneNia.Skin.Button();
			this.buttonRotate90CW = new DraneNia.Skin.Button();
			this.buttonRotateFineCW = new DraneNia.Skin.Button();
			this.buttonFitHeight = new DraneNia.Skin.Button();
			this.buttonFitWidth = new DraneNia.Skin.Button();
			this.buttonEdit = new DraneNia.Skin.Button();
			this.buttonPanoramaSave = new DraneNia.Skin.Button();
			this.buttonPanoramaExit = new DraneNia.Skin.Button();
			this.playerHost = new DraneNia.Player.ScrollableControl();
			this.panoramaControls = new DraneNia.Skin.Panel();
			this.panelPrevNext = new System.Windows.Forms.Panel();
			this.separatorLeft = new DraneNia.Skin.Separator();
			this.panelRotate = new System.Windows.Forms.Panel();
			this.separatorMid = new DraneNia.Skin.Separator();
			this.buttonSeeMorePan = new DraneNia.Skin.Button();
			this.separatorRight = new DraneNia.Skin.Separator();
			this.panoramaControls.SuspendLayout();
			this.panelPrevNext.SuspendLayout();
			this.panelRotate.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonUploadFacebook
			// 
			this.buttonUploadFacebook.BackColor = System.Drawing.Color.Transparent;
			this.buttonUploadFacebook.Checked = false;
			this.buttonUploadFacebook.CheckOnClick = false;
			this.buttonUploadFacebook.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonUploadFacebook.CustomCornerSize = false;
			this.buttonUploadFacebook.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonUploadFacebook, "buttonUploadFacebook");
			this.buttonUploadFacebook.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonUploadFacebook.Image = global::VReveal.Properties.Resources.facebook_icon;
			this.buttonUploadFacebook.ImageDown = null;
			this.buttonUploadFacebook.ImageOver = null;
			this.buttonUploadFacebook.ImageSet = "filter_small";
			this.buttonUploadFacebook.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonUploadFacebook.Name = "buttonUploadFacebook";
			this.buttonUploadFacebook.OverlayImage = null;
			this.buttonUploadFacebook.RadioButton = false;
			this.buttonUploadFacebook.ReceiveMouseEvents = true;
			this.buttonUploadFacebook.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUploadFacebook.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.buttonUploadFacebook.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonUploadFacebook, resources.GetString("buttonUploadFacebook.ToolTip"));
			this.buttonUploadFacebook.Click += new System.EventHandler(this.buttonUploadFacebook_Click);
			// 
			// buttonRotateFineCCW
			// 
			this.buttonRotateFineCCW.BackColor = System.Drawing.Color.Transparent;
			this.buttonRotateFineCCW.Checked = false;
			this.buttonRotateFineCCW.CheckOnClick = false;
			this.buttonRotateFineCCW.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonRotateFineCCW.CustomCornerSize = false;
			this.buttonRotateFineCCW.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonRotateFineCCW.ForeColor = System.Drawing.Color.White;
			this.buttonRotateFineCCW.Image = global::VReveal.Properties.Resources.rotate_minus_1;
			this.buttonRotateFineCCW.ImageDown = null;
			this.buttonRotateFineCCW.ImageOver = null;
			this.buttonRotateFineCCW.ImageSet = "filter_small";
			this.buttonRotateFineCCW.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.buttonRotateFineCCW, "buttonRotateFineCCW");
			this.buttonRotateFineCCW.Name = "buttonRotateFineCCW";
			this.buttonRotateFineCCW.OverlayImage = null;
			this.buttonRotateFineCCW.RadioButton = false;
			this.buttonRotateFineCCW.ReceiveMouseEvents = true;
			this.buttonRotateFineCCW.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRotateFineCCW.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonRotateFineCCW.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonRotateFineCCW, resources.GetString("buttonRotateFineCCW.ToolTip"));
			this.buttonRotateFineCCW.Click += new System.EventHandler(this.buttonRotateFineCCW_Click);
			// 
			// buttonNextImage
			// 
			this.buttonNextImage.Checked = false;
			this.buttonNextImage.CheckOnClick = false;
			this.buttonNextImage.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonNextImage.CustomCornerSize = false;
			this.buttonNextImage.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonNextImage.ForeColor = System.Drawing.Color.White;
			this.buttonNextImage.Image = global::VReveal.Properties.Resources.arrow_next;
			this.buttonNextImage.ImageDown = global::VReveal.Properties.Resources.arrow_next;
			this.buttonNextImage.ImageOver = global::VReveal.Properties.Resources.arrow_next_over;
			this.buttonNextImage.ImageSet = "button";
			this.buttonNextImage.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.buttonNextImage, "buttonNextImage");
			this.buttonNextImage.Name = "buttonNextImage";
			this.buttonNextImage.OverlayImage = null;
			this.buttonNextImage.RadioButton = false;
			this.buttonNextImage.ReceiveMouseEvents = true;
			this.buttonNextImage.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonNextImage.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonNextImage.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonNextImage, resources.GetString("buttonNextImage.ToolTip"));
			this.buttonNextImage.Click += new System.EventHandler(this.buttonNextImage_Click);
			// 
			// buttonPrevImage
			// 
			this.buttonPrevImage.Checked = false;
			this.buttonPrevImage.CheckOnClick = false;
			this.buttonPrevImage.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonPrevImage.CustomCornerSize = false;
			this.buttonPrevImage.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonPrevImage.ForeColor = System.Drawing.Color.White;
			this.buttonPrevImage.Image = global::VReveal.Properties.Resources.arrow_previous;
			this.buttonPrevImage.ImageDown = global::VReveal.Properties.Resources.arrow_previous;
			this.buttonPrevImage.ImageOver = global::VReveal.Properties.Resources.arrow_previous_over;
			this.buttonPrevImage.ImageSet = "button";
			this.buttonPrevImage.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.buttonPrevImage, "buttonPrevImage");
			this.buttonPrevImage.Name = "buttonPrevImage";
			this.buttonPrevImage.OverlayImage = null;
			this.buttonPrevImage.RadioButton = false;
			this.buttonPrevImage.ReceiveMouseEvents = true;
			this.buttonPrevImage.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPrevImage.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonPrevImage.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonPrevImage, resources.GetString("buttonPrevImage.ToolTip"));
			this.buttonPrevImage.Click += new System.EventHandler(this.buttonPrevImage_Click);
			// 
			// buttonRotate90CW
			// 
			this.buttonRotate90CW.BackColor = System.Drawing.Color.Transparent;
			this.buttonRotate90CW.Checked = false;
			this.buttonRotate90CW.CheckOnClick = false;
			this.buttonRotate90CW.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonRotate90CW.CustomCornerSize = false;
			this.buttonRotate90CW.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonRotate90CW.ForeColor = System.Drawing.Color.White;
			this.buttonRotate90CW.Image = global::VReveal.Properties.Resources.rotate_icon;
			this.buttonRotate90CW.ImageDown = null;
			this.buttonRotate90CW.ImageOver = null;
			this.buttonRotate90CW.ImageSet = "filter_small";
			this.buttonRotate90CW.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.buttonRotate90CW, "buttonRotate90CW");
			this.buttonRotate90CW.Name = "buttonRotate90CW";
			this.buttonRotate90CW.OverlayImage = null;
			this.buttonRotate90CW.RadioButton = false;
			this.buttonRotate90CW.ReceiveMouseEvents = true;
			this.buttonRotate90CW.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRotate90CW.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonRotate90CW.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonRotate90CW, resources.GetString("buttonRotate90CW.ToolTip"));
			this.buttonRotate90CW.Click += new System.EventHandler(this.buttonRotate90CW_Click);
			// 
			// buttonRotateFineCW
			// 
			this.buttonRotateFineCW.BackColor = System.Drawing.Color.Transparent;
			this.buttonRotateFineCW.Checked = false;
			this.buttonRotateFineCW.CheckOnClick = false;
			this.buttonRotateFineCW.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonRotateFineCW.CustomCornerSize = false;
			this.buttonRotateFineCW.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonRotateFineCW.ForeColor = System.Drawing.Color.White;
			this.buttonRotateFineCW.Image = global::VReveal.Properties.Resources.rotate_plus_1;
			this.buttonRotateFineCW.ImageDown = null;
			this.buttonRotateFineCW.ImageOver = null;
			this.buttonRotateFineCW.ImageSet = "filter_small";
			this.buttonRotateFineCW.ImageSize = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.buttonRotateFineCW, "buttonRotateFineCW");
			this.buttonRotateFineCW.Name = "buttonRotateFineCW";
			this.buttonRotateFineCW.OverlayImage = null;
			this.buttonRotateFineCW.RadioButton = false;
			this.buttonRotateFineCW.ReceiveMouseEvents = true;
			this.buttonRotateFineCW.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonRotateFineCW.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonRotateFineCW.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonRotateFineCW, resources.GetString("buttonRotateFineCW.ToolTip"));
			this.buttonRotateFineCW.Click += new System.EventHandler(this.buttonRotateFineCW_Click);
			// 
			// buttonFitHeight
			// 
			this.buttonFitHeight.BackColor = System.Drawing.Color.Transparent;
			this.buttonFitHeight.Checked = false;
			this.buttonFitHeight.CheckOnClick = false;
			this.buttonFitHeight.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonFitHeight.CustomCornerSize = false;
			this.buttonFitHeight.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonFitHeight, "buttonFitHeight");
			this.buttonFitHeight.Image = global::VReveal.Properties.Resources.fit_height;
			this.buttonFitHeight.ImageDown = null;
			this.buttonFitHeight.ImageOver = null;
			this.buttonFitHeight.ImageSet = "filter_small";
			this.buttonFitHeight.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonFitHeight.Name = "buttonFitHeight";
			this.buttonFitHeight.OverlayImage = null;
			this.buttonFitHeight.RadioButton = false;
			this.buttonFitHeight.ReceiveMouseEvents = true;
			this.buttonFitHeight.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonFitHeight.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonFitHeight.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonFitHeight, resources.GetString("buttonFitHeight.ToolTip"));
			this.buttonFitHeight.Click += new System.EventHandler(this.buttonFitHeight_Click);
			// 
			// buttonFitWidth
			// 
			this.buttonFitWidth.BackColor = System.Drawing.Color.Transparent;
			this.buttonFitWidth.Checked = false;
			this.buttonFitWidth.CheckOnClick = false;
			this.buttonFitWidth.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonFitWidth.CustomCornerSize = false;
			this.buttonFitWidth.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonFitWidth, "buttonFitWidth");
			this.buttonFitWidth.Image = global::VReveal.Properties.Resources.fit_width;
			this.buttonFitWidth.ImageDown = null;
			this.buttonFitWidth.ImageOver = null;
			this.buttonFitWidth.ImageSet = "filter_small";
			this.buttonFitWidth.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonFitWidth.Name = "buttonFitWidth";
			this.buttonFitWidth.OverlayImage = null;
			this.buttonFitWidth.RadioButton = false;
			this.buttonFitWidth.ReceiveMouseEvents = true;
			this.buttonFitWidth.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonFitWidth.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonFitWidth.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonFitWidth, resources.GetString("buttonFitWidth.ToolTip"));
			this.buttonFitWidth.Click += new System.EventHandler(this.buttonFitWidth_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = System.Drawing.Color.Transparent;
			this.buttonEdit.Checked = false;
			this.buttonEdit.CheckOnClick = false;
			this.buttonEdit.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonEdit.CustomCornerSize = false;
			this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonEdit, "buttonEdit");
			this.buttonEdit.Image = global::VReveal.Properties.Resources.panorama_icon;
			this.buttonEdit.ImageDown = null;
			this.buttonEdit.ImageOver = null;
			this.buttonEdit.ImageSet = "filter_small";
			this.buttonEdit.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.OverlayImage = null;
			this.buttonEdit.RadioButton = false;
			this.buttonEdit.ReceiveMouseEvents = true;
			this.buttonEdit.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonEdit.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonEdit, resources.GetString("buttonEdit.ToolTip"));
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonPanoramaSave
			// 
			this.buttonPanoramaSave.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanoramaSave.Checked = false;
			this.buttonPanoramaSave.CheckOnClick = false;
			this.buttonPanoramaSave.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaSave.CustomCornerSize = false;
			this.buttonPanoramaSave.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonPanoramaSave, "buttonPanoramaSave");
			this.buttonPanoramaSave.Image = null;
			this.buttonPanoramaSave.ImageDown = null;
			this.buttonPanoramaSave.ImageOver = null;
			this.buttonPanoramaSave.ImageSet = "filter_small";
			this.buttonPanoramaSave.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaSave.Name = "buttonPanoramaSave";
			this.buttonPanoramaSave.OverlayImage = null;
			this.buttonPanoramaSave.RadioButton = false;
			this.buttonPanoramaSave.ReceiveMouseEvents = true;
			this.buttonPanoramaSave.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPanoramaSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonPanoramaSave.Theme = this.theme1;
			this.buttonPanoramaSave.Click += new System.EventHandler(this.buttonPanoramaSave_Click);
			// 
			// buttonPanoramaExit
			// 
			this.buttonPanoramaExit.BackColor = System.Drawing.Color.Transparent;
			this.buttonPanoramaExit.Checked = false;
			this.buttonPanoramaExit.CheckOnClick = false;
			this.buttonPanoramaExit.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaExit.CustomCornerSize = false;
			this.buttonPanoramaExit.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonPanoramaExit, "buttonPanoramaExit");
			this.buttonPanoramaExit.Image = null;
			this.buttonPanoramaExit.ImageDown = null;
			this.buttonPanoramaExit.ImageOver = null;
			this.buttonPanoramaExit.ImageSet = "filter_small";
			this.buttonPanoramaExit.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonPanoramaExit.Name = "buttonPanoramaExit";
			this.buttonPanoramaExit.OverlayImage = null;
			this.buttonPanoramaExit.RadioButton = false;
			this.buttonPanoramaExit.ReceiveMouseEvents = true;
			this.buttonPanoramaExit.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPanoramaExit.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonPanoramaExit.Theme = this.theme1;
			this.buttonPanoramaExit.Click += new System.EventHandler(this.buttonPanoramaExit_Click);
			this.buttonPanoramaExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPanoramaExit_MouseDown);
			this.buttonPanoramaExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPanoramaExit_MouseUp);
			// 
			// playerHost
			// 
			this.playerHost.BackColor = System.Drawing.Color.FromArgb(42, 42, 45);
			resources.ApplyResources(this.playerHost, "playerHost");
			this.playerHost.ForeColor = System.Drawing.Color.White;
			this.playerHost.Name = "playerHost";
			this.playerHost.ScrollPosition = new System.Drawing.Point(0, 0);
			// 
			// panoramaControls
			// 
			this.panoramaControls.BackgroundImage = global::VReveal.Properties.Resources.gallery_back_flip;
			resources.ApplyResources(this.panoramaControls, "panoramaControls");
			this.panoramaControls.Controls.Add(this.panelPrevNext);
			this.panoramaControls.Controls.Add(this.separatorLeft);
			this.panoramaControls.Controls.Add(this.panelRotate);
			this.panoramaControls.Controls.Add(this.buttonFitHeight);
			this.panoramaControls.Controls.Add(this.buttonFitWidth);
			this.panoramaControls.Controls.Add(this.buttonEdit);
			this.panoramaControls.Controls.Add(this.separatorMid);
			this.panoramaControls.Controls.Add(this.buttonUploadFacebook);
			this.panoramaControls.Controls.Add(this.buttonSeeMorePan);
			this.panoramaControls.Controls.Add(this.buttonPanoramaSave);
			this.panoramaControls.Controls.Add(this.separatorRight);
			this.panoramaControls.Controls.Add(this.buttonPanoramaExit);
			this.panoramaControls.ForeColor = System.Drawing.Color.White;
			this.panoramaControls.Name = "panoramaControls";
			this.panoramaControls.ReceiveMouseEvents = true;
			this.panoramaControls.Theme = this.theme1;
			this.panoramaControls.ClientSizeChanged += new System.EventHandler(this.panoramaControls_ClientSizeChanged);
			// 
			// panelPrevNext
			// 
			this.panelPrevNext.BackColor = System.Drawing.Color.Transparent;
			this.panelPrevNext.Controls.Add(this.buttonNextImage);
			this.panelPrevNext.Controls.Add(this.buttonPrevImage);
			resources.ApplyResources(this.panelPrevNext, "panelPrevNext");
			this.panelPrevNext.Name = "panelPrevNext";
			// 
			// separatorLeft
			// 
			this.separatorLeft.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.separatorLeft, "separatorLeft");
			this.separatorLeft.CornerSize = new System.Drawing.Size(0, 0);
			this.separatorLeft.CustomCornerSize = false;
			this.separatorLeft.ForeColor = System.Drawing.Color.Transparent;
			this.separatorLeft.ImageSet = "button";
			this.separatorLeft.Name = "separatorLeft";
			this.separatorLeft.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separatorLeft.ReceiveMouseEvents = true;
			this.separatorLeft.Theme = null;
			// 
			// panelRotate
			// 
			this.panelRotate.BackColor = System.Drawing.Color.Transparent;
			this.panelRotate.Controls.Add(this.buttonRotate90CW);
			this.panelRotate.Controls.Add(this.buttonRotateFineCW);
			this.panelRotate.Controls.Add(this.buttonRotateFineCCW);
			resources.ApplyResources(this.panelRotate, "panelRotate");
			this.panelRotate.ForeColor = System.Drawing.Color.White;
			this.panelRotate.Name = "panelRotate";
			// 
			// separatorMid
			// 
			this.separatorMid.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.separatorMid, "separatorMid");
			this.separatorMid.CornerSize = new System.Drawing.Size(0, 0);
			this.separatorMid.CustomCornerSize = false;
			this.separatorMid.ForeColor = System.Drawing.Color.Transparent;
			this.separatorMid.ImageSet = "button";
			this.separatorMid.Name = "separatorMid";
			this.separatorMid.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separatorMid.ReceiveMouseEvents = true;
			this.separatorMid.Theme = null;
			// 
			// buttonSeeMorePan
			// 
			this.buttonSeeMorePan.BackColor = System.Drawing.Color.Transparent;
			this.buttonSeeMorePan.Checked = false;
			this.buttonSeeMorePan.CheckOnClick = false;
			this.buttonSeeMorePan.CornerSize = new System.Drawing.Size(0, 0);
			this.buttonSeeMorePan.CustomCornerSize = false;
			this.buttonSeeMorePan.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonSeeMorePan, "buttonSeeMorePan");
			this.buttonSeeMorePan.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSeeMorePan.Image = global::VReveal.Properties.Resources.wa_logo;
			this.buttonSeeMorePan.ImageDown = null;
			this.buttonSeeMorePan.ImageOver = null;
			this.buttonSeeMorePan.ImageSet = "filter_small";
			this.buttonSeeMorePan.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonSeeMorePan.Name = "buttonSeeMorePan";
			this.buttonSeeMorePan.OverlayImage = null;
			this.buttonSeeMorePan.RadioButton = false;
			this.buttonSeeMorePan.ReceiveMouseEvents = true;
			this.buttonSeeMorePan.TextImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonSeeMorePan.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.buttonSeeMorePan.Theme = this.theme1;
			this.buttonSeeMorePan.Click += new System.EventHandler(this.buttonSeeMorePan_Click);
			// 
			// separatorRight
			// 
			this.separatorRight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.separatorRight, "separatorRight");
			this.separatorRight.CornerSize = new System.Drawing.Size(0, 0);
			this.separatorRight.CustomCornerSize = false;
			this.separatorRight.ForeColor = System.Drawing.Color.Transparent;
			this.separatorRight.ImageSet = "button";
			this.separatorRight.Name = "separatorRight";
			this.separatorRight.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Vertical;
			this.separatorRight.ReceiveMouseEvents = true;
			this.separatorRight.Theme = null;
			// 
			// PanoramaViewer
			// 
			this.AcceptButton = this.buttonPanoramaSave;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.CancelButton = this.buttonPanoramaExit;
			this.Controls.Add(this.playerHost);
			this.Controls.Add(this.panoramaControls);
			this.MinimizeBox = false;
			this.Name = "PanoramaViewer";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeChanged += new System.EventHandler(this.PanoramaViewer_SizeChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PanoramaViewer_FormClosing);
			this.panoramaControls.ResumeLayout(false);
			this.panelPrevNext.ResumeLayout(false);
			this.panelRotate.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
