/*
 * Shows the child folders of ParentFolder that pass the current search as a horizontally scrolling
 * row of radio-style buttons, and raises FolderChanged when one of them becomes checked.
 * RefreshFolders rebuilds the row only when CheckModified finds that the filtered folders no
 * longer match the buttons' Tag values in order and count. A 50 ms timer drives scrolling: holding
 * the prev or next button feeds ScrollStep, and each tick moves the row by _inertialEnergy and
 * then decays it. SetValue clamps the offset and places the buttons at a 120 pixel pitch, which
 * equals _buttonWidth plus _separatorWidth.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VReveal.Browse;
using System;
using DraneNia.Skin;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Forms.UserControl;

namespace VReveal.Browse
{
	public class VideoFolderSelector : UserControl
	{
		const int _buttonWidth = 110;
		const int _separatorWidth = 10;
		
		#region Designer
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DraneNia.Skin.vRevealTheme.Theme theme1;
		private DraneNia.Skin.Button buttonPrev;
		private DraneNia.Skin.Button buttonNext;
		private VReveal.Browse.PanelDates panelDates;
		private DraneNia.Skin.Separator separator1;
		private DraneNia.Skin.Separator separator2;
		private DraneNia.Skin.Button buttonShowEventList;
		private DraneNia.Skin.Separator separator3;
		private System.Windows.Forms.ToolTip toolTip1;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// The timer is not part of components, so it has to be stopped and disposed here.
				timerInertialScrolling.Stop();
				timerInertialScrolling.Dispose();
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoFolderSelector));
			this.buttonNext = new DraneNia.Skin.Button();
			this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
			this.buttonPrev = new DraneNia.Skin.Button();
			this.separator1 = new DraneNia.Skin.Separator();
			this.separator2 = new DraneNia.Skin.Separator();
			this.buttonShowEventList = new DraneNia.Skin.Button();
			this.separator3 = new DraneNia.Skin.Separator();
			this.panelDates = new VReveal.Browse.PanelDates();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// buttonNext
			// 
			this.buttonNext.Checked = false;
			this.buttonNext.CheckOnClick = false;
			this.buttonNext.CornerSize = new System.Drawing.Size(8, 8);
			this.buttonNext.CustomCornerSize = true;
			this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.buttonNext.ForeColor = System.Drawing.Color.White;
			this.buttonNext.Image = global::VReveal.Properties.Resources.arrow_next;
			this.buttonNext.ImageDown = null;
			this.buttonNext.ImageOver = null;
			this.buttonNext.ImageSet = "filter";
			this.buttonNext.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.OverlayImage = null;
			this.buttonNext.RadioButton = false;
			this.buttonNext.ReceiveMouseEvents = true;
			this.buttonNext.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonNext.Theme = this.theme1;
			this.buttonNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonNext_MouseDown);
			this.buttonNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonNext_MouseUp);
			// 
			// buttonPrev
			// 
			this.buttonPrev.Checked = false;
			this.buttonPrev.CheckOnClick = false;
			this.buttonPrev.CornerSize = new System.Drawing.Size(8, 8);
			this.buttonPrev.CustomCornerSize = true;
			this.buttonPrev.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonPrev, "buttonPrev");
			this.buttonPrev.ForeColor = System.Drawing.Color.White;
			this.buttonPrev.Image = global::VReveal.Properties.Resources.arrow_previous;
			this.buttonPrev.ImageDown = null;
			this.buttonPrev.ImageOver = null;
			this.buttonPrev.ImageSet = "filter";
			this.buttonPrev.ImageSize = new System.Drawing.Size(0, 0);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.OverlayImage = null;
			this.buttonPrev.RadioButton = false;
			this.buttonPrev.ReceiveMouseEvents = true;
			this.buttonPrev.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonPrev.Theme = this.theme1;
			this.buttonPrev.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonPrev_MouseDown);
			this.buttonPrev.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonPrev_MouseUp);
			// 
			// separator1
			// 
			this.separator1.CornerSize = new System.Drawing.Size(0, 0);
			this.separator1.CustomCornerSize = false;
			resources.ApplyResources(this.separator1, "separator1");
			this.separator1.ForeColor = System.Drawing.Color.Transparent;
			this.separator1.ImageSet = "button";
			this.separator1.Name = "separator1";
			this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
			this.separator1.ReceiveMouseEvents = true;
			this.separator1.Theme = null;
			// 
			// separator2
			// 
			this.separator2.CornerSize = new System.Drawing.Size(0, 0);
			this.separator2.CustomCornerSize = false;
			resources.ApplyResources(this.separator2, "separator2");
			this.separator2.ForeColor = System.Drawing.Color.Transparent;
			this.separator2.ImageSet = "button";
			this.separator2.Name = "separator2";
			this.separator2.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
			this.separator2.ReceiveMouseEvents = true;
			this.separator2.Theme = null;
			// 
			// buttonShowEventList
			// 
			this.buttonShowEventList.Checked = false;
			this.buttonShowEventList.CheckOnClick = false;
			this.buttonShowEventList.CornerSize = new System.Drawing.Size(8, 8);
			this.buttonShowEventList.CustomCornerSize = true;
			this.buttonShowEventList.DialogResult = System.Windows.Forms.DialogResult.None;
			resources.ApplyResources(this.buttonShowEventList, "buttonShowEventList");
			this.buttonShowEventList.ForeColor = System.Drawing.Color.White;
			this.buttonShowEventList.Image = global::VReveal.Properties.Resources.browse_icon;
			this.buttonShowEventList.ImageDown = null;
			this.buttonShowEventList.ImageOver = null;
			this.buttonShowEventList.ImageSet = "filter";
			this.buttonShowEventList.ImageSize = new System.Drawing.Size(15, 15);
			this.buttonShowEventList.Name = "buttonShowEventList";
			this.buttonShowEventList.OverlayImage = null;
			this.buttonShowEventList.RadioButton = false;
			this.buttonShowEventList.ReceiveMouseEvents = true;
			this.buttonShowEventList.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonShowEventList.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.buttonShowEventList.Theme = this.theme1;
			this.toolTip1.SetToolTip(this.buttonShowEventList, resources.GetString("buttonShowEventList.ToolTip"));
			this.buttonShowEventList.Click += new System.EventHandler(this.buttonShowEventList_Click);
			// 
			// separator3
			// 
			this.separator3.CornerSize = new System.Drawing.Size(0, 0);
			this.separator3.CustomCornerSize = false;
			resources.ApplyResources(this.separator3, "separator3");
			this.separator3.ForeColor = System.Drawing.Color.Transparent;
			this.separator3.ImageSet = "button";
			this.separator3.Name = "separator3";
			this.separator3.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
			this.separator3.ReceiveMouseEvents = true;
			this.separator3.Theme = null;
			// 
			// panelDates
			// 
			resources.ApplyResources(this.panelDates, "panelDates");
			this.panelDates.Name = "panelDates";
			// 
			// VideoFolderSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDates);
			this.Controls.Add(this.separator1);
			this.Controls.Add(this.separator2);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.separator3);
			this.Controls.Add(this.buttonShowEventList);
			this.Name = "VideoFolderSelector";
			this.ResumeLayout(false);
		}

		#endregion Designer
		
		public event FolderChangedEventHandler FolderChanged;
		
		// event for "ShowEventList" button
		public event EventHandler ShowEventList;
		
		public delegate void FolderChangedEventHandler(object sender, EventManager.FolderChangedEventArgs e);
		
		#region Variables

		public EventFolder ParentFolder;
		
		/// <summary>
		/// SearchString and SearchFlags together decide which folders get a button.
		/// </summary>
		public string SearchString = "";
		
		public VideoEntry.FlagsEx SearchFlags;
		
		// Current active event folder
		EventFolder _selectedFolder;

		/// <summary>
		/// The timer is enabled in the constructor and keeps ticking while the control is idle.
		/// </summary>
		Timer timerInertialScrolling = new Timer();
		int _inertialCoef = 4;
		int _inertialEnergy = 0;
		/// <summary>
		/// This is the Left of the first button, which is the negated scroll offset, so it is zero
		/// or below.
		/// </summary>
		int _leftPos = 0;

		bool _buttonPrevDown = false;
		bool _buttonNextDown = false;
		
		#endregion Variables
		
		#region Constructor

		public VideoFolderSelector() {
			InitializeComponent();
			
			timerInertialScrolling.Interval = 50;
			timerInertialScrolling.Tick +=
				new EventHandler(timerInertialScrolling_Tick);
			timerInertialScrolling.Enabled = true;
		}

		#endregion Constructor
		
		public void RefreshFolders() {
			// If the row already matches the filter, the selection and scroll position are left
			// untouched.
			if (!CheckModified())
				return;
			
			int idx = 0;

			SuspendLayout();
			panelDates.SuspendLayout();
			
			panelDates.Controls.Clear();
			
			DraneNia.Skin.Button selectedButton = null;
			Control newControl = null;
			for (int i = 0; i < ParentFolder.Folders.Count; i++) {
				EventFolder eventFolder = ParentFolder.Folders[i];
				newControl = null;
				
				if (eventFolder.ValidFoldersCount(SearchString, SearchFlags) > 0
				    && EventFolder.MatchString(SearchString, eventFolder.Title))
				{
					// Add a button
					newControl = AddFolder(eventFolder);
				}
				
				// idx is the position within ParentFolder.Folders, so hidden folders before the
				// selection still count toward it.
				if (_selectedFolder == eventFolder) {
					idx = i;
					selectedButton = newControl as DraneNia.Skin.Button;
				}
			}

			panelDates.ResumeLayout();
			ResumeLayout();

			// Put the view "near" the current selection
			Value = idx * 120 - _separatorWidth;
			if (selectedButton != null)
				selectedButton.Checked = true;
		}
		
		bool CheckModified() {
			int validFolderIndex = 0;
			for (int i = 0; i < ParentFolder.Folders.Count; i++) {
				EventFolder eventFolder = ParentFolder.Folders[i];
				
				if (eventFolder.ValidFoldersCount(SearchString, SearchFlags) > 0
				    && EventFolder.MatchString(SearchString, eventFolder.Title))
				{
					if (validFolderIndex < panelDates.Controls.Count) {
						// The Tag set in AddFolder ties each button to its folder, so any
						// difference in order or identity triggers a rebuild.
						if (panelDates.Controls[validFolderIndex].Tag as EventFolder != eventFolder)
							return true;
					}
					else {
						return true;
					}
					
					validFolderIndex++;
				}
			}
			
			// Extra leftover buttons also count as a change.
			if (validFolderIndex != panelDates.Controls.Count)
				return true;
			
			return false;
		}
		
		Control AddFolder(EventFolder eventFolder) {
			var button = new DraneNia.Skin.Button();
			
			button.Font = panelDates.Font;
			button.Top = panelDates.Padding.Top;
			button.ForeColor = Color.White;
			button.BackColor = this.BackColor;
			button.ImageSet = "filter";
			button.Name = "button";
			button.CustomCornerSize = true;
			button.CornerSize = new Size(8, 8);
			button.CheckOnClick = true;
			button.RadioButton = true;
			// The button fills the panel's height minus its vertical padding, and its Left is
			// assigned later by SetValue.
			button.Size = new Size(_buttonWidth, panelDates.Height - panelDates.Padding.Vertical);
			button.Text = eventFolder.Title;
			button.Theme = this.theme1;
			
			button.Tag = eventFolder;
			
			button.CheckedChanged += delegate(object sender, EventArgs e)
			{
				// Unchecking is ignored, so FolderChanged is raised only for the button that
				// becomes checked.
				if (!(sender as DraneNia.Skin.Button).Checked)
					return;
				
				_selectedFolder = (sender as DraneNia.Skin.Button).Tag as EventFolder;
				
				if (FolderChanged != null)
					FolderChanged(this, new EventManager.FolderChangedEventArgs(_selectedFolder));
			};
			
			panelDates.Controls.Add(button);
			
			return button;
		}
		
		#region Event overrides
		
		protected override void OnLayout(LayoutEventArgs levent) {
			base.OnLayout(levent);
			// Applying the current value again after a resize or a change in the controls keeps
			// the clamp and the positions correct.
			SetValue(Value);
		}
		
		#endregion Event overrides

		private int Value {
			get { return -_leftPos; }
			set { SetValue(value); }
		}

		/// <summary>
		/// Holding prev gives a delta of +1, so Value falls and the row scrolls toward the start.
		/// Holding next gives -1 and scrolls toward the end.
		/// </summary>
		private void timerInertialScrolling_Tick(object sender, EventArgs e) {
			if (_buttonPrevDown)
				ScrollStep(1);
			if (_buttonNextDown)
				ScrollStep(-1);
			
			if (_inertialEnergy == 0)
				return;

			int prevValue = Value - _inertialEnergy;
			SetValue(prevValue);
			// Integer decay: when prev is held from rest, the energy goes 4, then 2 after the
			// move, then 8 on the next tick, then 5. Released energy shrinks until 1*2/3 reaches
			// 0.
			_inertialEnergy = _inertialEnergy * 2 / 3;
			if (_inertialCoef > 0)
				_inertialCoef -= 2;
		}
		
		private void SetValue(int newValue) {
			int width = panelDates.Controls.Count * 120 - _separatorWidth;
			
			// Example: 5 buttons give a width of 590, and a 400-wide panel caps the value at 190.
			// A panel wider than the content gives a negative cap, which is then raised to 0.
			if (newValue > width - panelDates.Width)
				newValue = width - panelDates.Width;
			if (newValue < 0)
				newValue = 0;
			
			_leftPos = -newValue;
			int pos = _leftPos;
			
			panelDates.SuspendLayout();
			foreach (Control control in panelDates.Controls) {
				control.Left = pos;
				pos += 120;
			}
			panelDates.ResumeLayout();
		}
		
		public void ScrollStep(int delta) {
			// Starting from rest, or reversing direction, resets the energy to 4 in the new
			// direction. Repeated steps in the same direction accelerate because _inertialCoef
			// grows by 4 each time.
			if (_inertialEnergy == 0
			   || delta * _inertialEnergy < 0)
			{
				_inertialCoef = 4;
				_inertialEnergy = _inertialCoef * delta;
			}
			else {
				_inertialCoef += 4;
				_inertialEnergy += _inertialCoef * delta;
			}
		}

		#region Event handlers

		void buttonPrev_MouseDown(object sender, MouseEventArgs e) {
			_buttonPrevDown = true;
		}
		
		void buttonPrev_MouseUp(object sender, MouseEventArgs e) {
			_buttonPrevDown = false;
		}
		
		void buttonNext_MouseDown(object sender, MouseEventArgs e) {
			_buttonNextDown = true;
		}
		
		void buttonNext_MouseUp(object sender, MouseEventArgs e) {
			_buttonNextDown = false;
		}
		
		void buttonShowEventList_Click(object sender, EventArgs e) {
			if (ShowEventList != null)
				ShowEventList(this, null);
		}
		
		#endregion Event handlers
	}
	
}
