/*
 * Draws a fixed-height 32-pixel header bar containing an animation frame, a folder name, an
 * enhance button, a save button, a file count, a date and a folder icon button, and turns mouse
 * input on the three buttons into click events. OnLayout computes every hit rectangle in a chain
 * where each rectangle is placed from the previous one, and OnPaint draws into those rectangles.
 * Mouse handlers move each button through Up, Over, DownOver and Disabled states via private state
 * properties, whose setters raise clicks, start hover tooltips and set mouse capture. Three timers
 * work alongside: one resets hover looks after the cursor leaves, one delays tooltips, and one
 * steps the animation frames.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DrareLio.Tools;

namespace DrareLio
{
	public class VideoFolderBrowserHeader : System.Windows.Forms.Control
	{
		#region Events
		/// <summary>
		/// The three button click events fire only when the left button is released over a button
		/// that was pressed while over it.
		/// </summary>
		public event EventHandler ButtonEnhanceClick;
		public event EventHandler ButtonSaveClick;
		public event EventHandler ButtonFolderClick;
		/// <summary>
		/// The animation enter and leave events fire only while the animation timer is stopped; the
		/// click event fires for a press and release on either the animation frame or the folder
		/// name.
		/// </summary>
		public event EventHandler AnimationClick;
		public event EventHandler AnimationMouseEnter;
		public event EventHandler AnimationMouseLeave;
		#endregion

		#region Vars
		/// <summary>
		/// Delays tooltips by the system hover time after the cursor enters a button.
		/// </summary>
		private System.Windows.Forms.Timer timerHover;
		/// <summary>
		/// True between entering a button and leaving it; the hover timer only raises OnMouseHover
		/// while this is set.
		/// </summary>
		bool checkHover = false;
		private System.Drawing.Point previousMovePosition = new Point(0,0);
		/// <summary>
		/// Polls every 100 ms after any mouse move, so buttons return to Up even when the cursor
		/// leaves the control without another move inside it.
		/// </summary>
		private System.Windows.Forms.Timer timerStates;

        /// <summary>
        /// The tooltip's Tag holds the ID ("save", "enhance" or "folder") of the button whose
        /// tooltip is showing, or null.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        public string toolTipSaveText = "";
        public string toolTipFolderText = "";
        public string toolTipEnhanceText = "";

		/// <summary>
		/// Current visual state of each button; the enhance and save buttons start Disabled to
		/// match their enabled flags below.
		/// </summary>
		private SkinStateIndex stateFolder = SkinStateIndex.Up;
        private SkinStateIndex stateSave = SkinStateIndex.Disabled;
        private SkinStateIndex stateEnhance = SkinStateIndex.Disabled;
        private SkinStateIndex stateAnim = SkinStateIndex.Up;
		/// <summary>
		/// When a flag is false its button's state property ignores all changes, so mouse input
		/// cannot move it out of Disabled.
		/// </summary>
		private bool _buttonSaveEnabled = false;
        private bool _buttonEnhanceEnabled = false;
        private bool _buttonFolderEnabled = true;
        /// <summary>
        /// The fonts are built here and may be replaced by SetSystemFont; layout measures the
        /// folder name and file count with them, so a layout is needed after replacing them.
        /// </summary>
        private Font fontFolderName = new System.Drawing.Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(1)));
        private Font fontSave = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(1)));
        private Font fontNumFiles = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(1)));
        private Font fontDate = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(1)));

        private string strFolderName = "<folder_name>";
        private string strSave = "Save To Disk";
        private string strNumFiles = "    ";
        private string strDate = "<date>";

        /// <summary>
        /// The animation frame is drawn at the left edge in a fixed 32 by 32 square that fills the
        /// header height.
        /// </summary>
        private Rectangle rectProcessAnim = new Rectangle(0, 0, 32, 32);
        private Rectangle rectFolderName = new Rectangle(0, 0, 0, 0);
        private Rectangle rectEnhance = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Default save button size, replaced at layout by the item size of the shared save skin
        /// when one is available.
        /// </summary>
        private Size sizeSave = new Size(115, 24);
        private Rectangle rectSave = new Rectangle(0, 0, 0, 0);
        private Rectangle rectNumFiles = new Rectangle(0, 0, 0, 0);
        private Rectangle rectDate = new Rectangle(0, 0, 0, 0);
        private Rectangle rectFolder = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Steps the animation; created disabled and only enabled by AnimStart.
        /// </summary>
        private System.Windows.Forms.Timer timer;

		private int interval = 100;

		/// <summary>
		/// Counts forward through the image list even when playback runs in reverse; timer_Tick
		/// maps it to the real position.
		/// </summary>
		private int imageIndex = 0;

        private Image _animFrame = new Bitmap(32, 32);
		private ArrayList _images;
		/// <summary>
		/// AnimForward chooses the playback direction and AnimOneShot stops the timer after the
		/// last frame instead of looping.
		/// </summary>
		public bool AnimForward = true;
		public bool AnimOneShot = false;
		
		#endregion
		
		/// <summary>
		/// Creates the three timers with only their intervals and handlers set, so none of them
		/// runs until mouse input or AnimStart starts it.
		/// </summary>
		public VideoFolderBrowserHeader()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            FontPatcher.SetSystemFont(this);

            Height = 32;

            timerStates = new Timer();
            timerStates.Interval = 100;
            timerStates.Tick += new EventHandler(timerStates_Tick);
            timerStates.Enabled = false;

            timer = new Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);

            timerHover = new Timer();
            timerHover.Interval = SystemInformation.MouseHoverTime;
            timerHover.Tick += new EventHandler(timerHover_Tick);
            timerHover.Enabled = false;
            timerHover.Tag = null;
        }

        /// <summary>
        /// Fires once per start: it raises OnMouseHover only if the cursor is still inside a
        /// button, then stops itself until the next enter or restart.
        /// </summary>
        private void timerHover_Tick(object sender, EventArgs e)
        {
            if (checkHover)
            {
                OnMouseHover(new EventArgs());
            }
            timerHover.Stop();
        }

        /// <summary>
        /// Does nothing while the cursor is over the control or captured; once it is outside,
        /// resets every hovered or pressed button to Up and stops polling. The fields are set
        /// directly, not through the state properties, so no click or leave handler runs and
        /// tooltips stay as they are; only the animation leave event is raised, and only when the
        /// animation is stopped.
        /// </summary>
        private void timerStates_Tick(object sender, EventArgs e)
        {
            if (!TalvaTia.CarmelTools.MouseOverControl(this) && !Capture)
            {
                if (stateAnim == SkinStateIndex.Over)
                {
                    stateAnim = SkinStateIndex.Up;
                    if (timer.Enabled == false)
                    {
                        if (AnimationMouseLeave != null) { AnimationMouseLeave(this, new EventArgs()); }
                    }
                }
                if (stateEnhance != SkinStateIndex.Up && stateEnhance != SkinStateIndex.Disabled)
                {
                    stateEnhance = SkinStateIndex.Up;
                    Invalidate(rectEnhance);
                }
                if (stateSave != SkinStateIndex.Up && stateSave != SkinStateIndex.Disabled)
                {
                    stateSave = SkinStateIndex.Up;
                    Invalidate(rectSave);
                }
                if (stateFolder != SkinStateIndex.Up && stateFolder != SkinStateIndex.Disabled)
                {
                    stateFolder = SkinStateIndex.Up;
                    Invalidate(rectFolder);
                }
                timerStates.Stop();
            }
        }

		#region PRIVATE PROPERTIES

		/// <summary>
		/// Finds the open form named "BrowseWorkspace" and returns its videoBrowser, which holds
		/// the shared skins used for drawing; any exception during the lookup yields null.
		/// </summary>
		private VideoBrowser _browser
		{
			get
			{
				VideoBrowser res = null;
				try
				{
					BrowseWorkspace frm = Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
					if(frm != null)
					{
						res = frm.videoBrowser as VideoBrowser;
					}
				}
                catch { }
                return res;
			}
		}

		#endregion

		#region PUBLIC PROPERTIES

		/// <summary>
		/// The state is written directly because the SaveState setter refuses changes while the
		/// button is disabled; enabling puts the button in Up, disabling puts it in Disabled, and
		/// setting the same value again does nothing.
		/// </summary>
		public bool ButtonSaveEnabled
		{
			get { return _buttonSaveEnabled; }
			set
			{
				// if the button status changed
				if(_buttonSaveEnabled != value)
				{
					stateSave = value ? SkinStateIndex.Up : SkinStateIndex.Disabled;
					_buttonSaveEnabled = value;
					Invalidate(rectSave);
				}
			}
        }

        public bool ButtonEnhanceEnabled
        {
            get { return _buttonEnhanceEnabled; }
            set
            {
                // if the button status changed
                if (_buttonEnhanceEnabled != value)
                {
                    stateEnhance = value ? SkinStateIndex.Up : SkinStateIndex.Disabled;
                    _buttonEnhanceEnabled = value;
                    Invalidate(rectEnhance);
                }
            }
        }

        public bool ButtonFolderEnabled
        {
            get { return _buttonFolderEnabled; }
            set
            {
                // if the button status changed
                if (_buttonFolderEnabled != value)
                {
                    stateFolder = value ? SkinStateIndex.Up : SkinStateIndex.Disabled;
                    _buttonFolderEnabled = value;
                    Invalidate(rectFolder);
                }
            }
        }

        /// <summary>
        /// Exposes the font the date is drawn with, so callers can measure date strings the same
        /// way.
        /// </summary>
        public Font DateFont
        {
            get { return fontDate; }
        }

        /// <summary>
        /// Replaces the four drawing fonts; the rectangles are not recomputed here, so a layout
        /// pass is needed before they match the new fonts.
        /// </summary>
        public void SetSystemFont()
        {
            fontFolderName = FontPatcher.CreateSystemFont(fontFolderName);
            fontSave = FontPatcher.CreateSystemFont(fontSave);
            fontNumFiles = FontPatcher.CreateSystemFont(fontNumFiles);
            fontDate = FontPatcher.CreateSystemFont(fontDate);
        }

		public string SaveText
		{
			get { return strSave; }
			set
			{
				strSave = value;
				Invalidate(rectSave);
			}
		}

        /// <summary>
        /// Recomputes only the folder name rectangle, since its width is measured from the text;
        /// the other rectangles do not depend on it.
        /// </summary>
        public string FolderName
        {
            get { return strFolderName; }
            set
            {
                strFolderName = value;
                SetRectFolderName();
                Invalidate(rectFolderName);
            }
        }

        public string Date
        {
            get { return strDate; }
            set
            {
                strDate = value;
                Invalidate(rectDate);
            }
        }

        /// <summary>
        /// Runs the full layout because the file count width sets where the date starts, then
        /// repaints everything since both rectangles can move.
        /// </summary>
        public string NumFiles
        {
            get { return strNumFiles; }
            set
            {
                strNumFiles = value;
                OnLayout(new LayoutEventArgs(this, "Width"));
                Invalidate();
            }
        }

        public int LabelDateWidth
        {
            get { return rectDate.Width; }
        }

        /// <summary>
        /// Drives the button's click logic from its state changes. Capture turns on only for Over
        /// to DownOver (a press that began on the hovered button) and every other change releases
        /// it. DownOver to Over is a completed click, Up to Over starts the hover tooltip delay,
        /// and Over to Up hides the tooltip. For example, move over save, press and release there:
        /// Up→Over, Over→DownOver with capture, DownOver→Over raising ButtonSaveClick; releasing
        /// elsewhere gives DownOver→Up with no click.
        /// </summary>
        private SkinStateIndex SaveState
		{
			get { return stateSave; }
			set
			{
				// if the new state has really changed and the button is enable
                if (_buttonSaveEnabled && stateSave != value)
				{
					SkinStateIndex oldState = stateSave;
					stateSave = value;
					Capture = (value == SkinStateIndex.DownOver && oldState == SkinStateIndex.Over);
					// raise events.
					if (value == SkinStateIndex.Over && oldState == SkinStateIndex.DownOver)
						SaveMouseClick(); //send Mouse Click
					if (value == SkinStateIndex.Over && oldState == SkinStateIndex.Up)
						ButtonMouseEnter();
					if (value == SkinStateIndex.Up && oldState == SkinStateIndex.Over)
						SaveMouseLeave();

					// Redraw the Zone
					Invalidate(rectSave);
				}
			}
        }

        /// <summary>
        /// Follows the same transitions as SaveState, raising ButtonEnhanceClick on a completed
        /// press and release.
        /// </summary>
        private SkinStateIndex EnhanceState
        {
            get { return stateEnhance; }
            set
            {
                // if the new state has really changed and the button is enable
                if (_buttonEnhanceEnabled && stateEnhance != value)
                {
                    SkinStateIndex oldState = stateEnhance;
                    stateEnhance = value;
                    Capture = (value == SkinStateIndex.DownOver && oldState == SkinStateIndex.Over);
                    // raise events.
                    if (value == SkinStateIndex.Over && oldState == SkinStateIndex.DownOver)
                        EnhanceMouseClick(); //send Mouse Click
                    if (value == SkinStateIndex.Over && oldState == SkinStateIndex.Up)
                        ButtonMouseEnter();
                    if (value == SkinStateIndex.Up && oldState == SkinStateIndex.Over)
                        EnhanceMouseLeave();

                    // Redraw the Zone
                    Invalidate(rectEnhance);
                }
            }
        }

        /// <summary>
        /// Follows the same transitions as SaveState, but entering and leaving go through the
        /// folder handlers so the cursor also switches between hand and default.
        /// </summary>
        private SkinStateIndex FolderState
        {
            get { return stateFolder; }
            set
            {
                // if the new state has really changed and the button is enable
                if (_buttonFolderEnabled && stateFolder != value)
                {
                    SkinStateIndex oldState = stateFolder;
                    stateFolder = value;
                    Capture = (value == SkinStateIndex.DownOver && oldState == SkinStateIndex.Over);
                    // raise events.
                    if (value == SkinStateIndex.Over && oldState == SkinStateIndex.DownOver)
                        FolderMouseClick(); //send Mouse Click
                    if (value == SkinStateIndex.Over && oldState == SkinStateIndex.Up)
                        FolderMouseEnter();
                    if (value == SkinStateIndex.Up && oldState == SkinStateIndex.Over)
                        FolderMouseLeave();

                    // Redraw the Zone
                    Invalidate(rectFolder);
                }
            }
        }
        #endregion

        #region Mouse Enter/Leave/Click
        /// <summary>
        /// Records where the cursor entered and starts the hover delay; OnMouseMove restarts the
        /// delay from a new point if the cursor moves far enough.
        /// </summary>
        private void ButtonMouseEnter()
        {
            previousMovePosition = PointToClient(MousePosition);
            timerHover.Start();
            checkHover = true;
        }

        // SAVE
		private void SaveMouseClick()
		{
            if (ButtonSaveClick != null) { ButtonSaveClick(this, new EventArgs()); }
		}

		private void SaveMouseLeave()
		{
            HideToolTip("save");
        }

        // ENHANCE
        private void EnhanceMouseClick()
        {
            if (ButtonEnhanceClick != null) { ButtonEnhanceClick(this, new EventArgs()); }
        }

        private void EnhanceMouseLeave()
        {
            HideToolTip("enhance");
        }


        // FOLDER
        private void FolderMouseClick()
        {
            if (ButtonFolderClick != null) { ButtonFolderClick(this, new EventArgs()); }
        }

        private void FolderMouseEnter()
        {
            Cursor = Cursors.Hand;
            ButtonMouseEnter();
        }

        private void FolderMouseLeave()
        {
            HideToolTip("folder");
            Cursor = Cursors.Default;
        }



        /// <summary>
        /// Hides the tooltip only if it belongs to this button, but always cancels a pending hover,
        /// so leaving one button never hides another button's tooltip.
        /// </summary>
        private void HideToolTip(string strID)
        {
            if ((string)toolTip.Tag == strID)
            {
                toolTip.Tag = null;
                toolTip.Hide(this);
            }
            checkHover = false;
            timerHover.Stop();
        }

	    /// <summary>
	    /// Returns early when this button's tooltip is already marked as shown, so repeated hovers
	    /// do not reshow it. The ID is recorded even when its text is empty, in which case nothing
	    /// is shown; a non-empty text appears 20 pixels below the cursor for 5000 ms.
	    /// </summary>
	    private void ShowTooltip(string strID)
        {
            if ((string)toolTip.Tag == strID)
            {
                return;
            }
            
            toolTip.Tag = strID;
            
            Point ptMousePosition = PointToClient(MousePosition);

            string strMessage = "";
            if (strID == "save")
            {
                strMessage = toolTipSaveText;
            }
            else if (strID == "enhance")
            {
                strMessage = toolTipEnhanceText;
            }
            else if (strID == "folder")
            {
                strMessage = toolTipFolderText;
            }

            
            if (strMessage != "")
            {
                timerHover.Tag = 1;

                toolTip.Show(strMessage, this, ptMousePosition.X, ptMousePosition.Y + 20, 5000);
            }
        }
		#endregion

        #region Rectangle Definition
        /// <summary>
        /// Measures the folder name with its font and places it after the 32-pixel animation
        /// square; painting later clips the text by ellipsis before the enhance button.
        /// </summary>
        private void SetRectFolderName()
        {
            Graphics gr = TalvaTia.CarmelTools.getMeasureGraphics(this);
            SizeF size = gr.MeasureString(strFolderName, fontFolderName);
            rectFolderName = new Rectangle(32, 6, (int)size.Width, (int)size.Height);
        }
        /// <summary>
        /// In the designer, or when no browser is found, the previous save size is kept.
        /// </summary>
        private void SetSizeSave()
        {
            if (DesignMode)
                return;
            if (_browser != null)
                sizeSave = _browser.FHSkinSave.itemSize;
        }
        /// <summary>
        /// Centres the enhance button, its 6-pixel gap and the save button as one group: the
        /// 26-pixel button plus the gap is the 32 added to the save width. With Width 600 and a
        /// 115-pixel save button, totalWidth is 147 and posLeft is (600 - 147) / 2 = 226.
        /// </summary>
        private void SetRectEnhance()
        {
            int totalWidth = 32 + sizeSave.Width;
            int posLeft = (Width - totalWidth) / 2;
            rectEnhance = new Rectangle(posLeft, 4, 26, 24);
        }
        /// <summary>
        /// Depends on SetRectEnhance having run first; in the example above the save button spans
        /// 258 to 373.
        /// </summary>
        private void SetRectSave()
        {
            int posLeft = rectEnhance.Right + 6;
            rectSave = new Rectangle(new Point(posLeft, 4), sizeSave);
        }
        /// <summary>
        /// Placed 8 pixels after the save button, with its width measured from the current file
        /// count text.
        /// </summary>
        private void SetRectNumFiles()
        {
            Graphics gr = TalvaTia.CarmelTools.getMeasureGraphics(this);
            SizeF size = gr.MeasureString(strNumFiles, fontNumFiles);

            int posLeft = rectSave.Right + 8;
            rectNumFiles = new Rectangle(posLeft, 9, (int)size.Width, (int)size.Height);
        }
        /// <summary>
        /// Stretches from 12 pixels after the file count to 32 pixels short of the right edge,
        /// leaving room for the folder icon; the date is right-aligned inside this span when
        /// painted.
        /// </summary>
        private void SetRectDate()
        {
            int posLeft = rectNumFiles.Right + 12;
            int width = (Width - 32) - posLeft;
            rectDate = new Rectangle(posLeft, 9, width, 13);
        }
        /// <summary>
        /// Anchored 20 pixels from the right edge, so it only moves when the width changes.
        /// </summary>
        private void SetRectFolder()
        {
            rectFolder = new Rectangle(this.Width - 20, 8, 17, 15);
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Any other height is reset to 32, which raises another resize; the whole control is
        /// repainted because the centred buttons move with the width.
        /// </summary>
        protected override void OnResize(EventArgs e)
		{
            base.OnResize(e);
			// Force only one height
			if(Height != 32)
				Height = 32;
			Invalidate();
        }

        /// <summary>
        /// The order matters: each rectangle is built from the size or right edge of the one set
        /// just before it, and the save size has to be read before the enhance position is centred.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            SetRectFolderName();
            SetSizeSave();
            SetRectEnhance();
            SetRectSave();
            SetRectNumFiles();
            SetRectDate();
            SetRectFolder();

            base.OnLayout(levent);
        }

        /// <summary>
        /// Render
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Drawing runs back to front: background, animation frame, folder name, enhance and
            // save buttons, then the texts and the folder icon, so later items paint over the
            // background.
            Graphics gr = pe.Graphics;
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // draw back
            DrawBackSkin(gr);

            // draw anim frame
            gr.DrawImage(_animFrame, rectProcessAnim);

            // draw folder name
            string strTempFolderName = TalvaTia.CarmelTools.TrimStringEllipsis(strFolderName, gr, fontFolderName, rectEnhance.X - rectFolderName.X - 4);
            // The folder name has been trimmed to the space from its left edge to 4 pixels before
            // the enhance button, so it never paints under that button.
            gr.DrawString(strTempFolderName, fontFolderName, new SolidBrush(ForeColor), rectFolderName.X, rectFolderName.Y);

            // draw enhance item
            DrawEnhanceSkin(gr, stateEnhance);

            // draw save item
            DrawSaveSkin(gr, stateSave, strSave);
            
            // draw num files
            gr.DrawString(strNumFiles, fontNumFiles, new SolidBrush(ForeColor), rectNumFiles.X, rectNumFiles.Y);

            // draw Date
            SizeF txtSize = TalvaTia.CarmelTools.getMeasureGraphics(this).MeasureString(strDate, fontDate);
            // Subtracting the measured text width from the rectangle's right edge right-aligns the
            // date against the folder icon area.
            gr.DrawString(strDate, fontDate, new SolidBrush(ForeColor), rectDate.Right - (int)txtSize.Width, rectDate.Y);

            // draw the folder item
            DrawFolderSkin(gr, stateFolder);
            
            base.OnPaint(pe);
        }

        /// <summary>
        /// Hover states are only tracked while the left button is up; during a drag the state stays
        /// as the press left it. Over a button that is Up or Over the state becomes Over, over a
        /// button still in DownOver it stays DownOver, and anywhere else it becomes Up.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                SaveState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectSave) ?
                    (stateSave == SkinStateIndex.Up || stateSave == SkinStateIndex.Over) ? SkinStateIndex.Over : SkinStateIndex.DownOver
                    : SkinStateIndex.Up;

                EnhanceState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectEnhance) ?
                    (stateEnhance == SkinStateIndex.Up || stateEnhance == SkinStateIndex.Over) ? SkinStateIndex.Over : SkinStateIndex.DownOver
                    : SkinStateIndex.Up;

                FolderState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectFolder) ?
                    (stateFolder == SkinStateIndex.Up || stateFolder == SkinStateIndex.Over) ? SkinStateIndex.Over : SkinStateIndex.DownOver
                    : SkinStateIndex.Up;

                // The animation area has no pressed look here; it only switches between Over and
                // Up to decide the enter and leave events.
                SkinStateIndex newAnimState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectProcessAnim) ? SkinStateIndex.Over : SkinStateIndex.Up;
                if (stateAnim != newAnimState)
                {
                    stateAnim = newAnimState;

                    if (timer.Enabled == false)
                    {
                        if(stateAnim == SkinStateIndex.Over && AnimationMouseEnter != null) { AnimationMouseEnter(this, new EventArgs()); }
                        if (stateAnim == SkinStateIndex.Up && AnimationMouseLeave != null) { AnimationMouseLeave(this, new EventArgs()); }
                    }
                }

                // Restarting the poll on every move makes sure the states are reset once the
                // cursor has left the control.
                timerStates.Start();


                if (checkHover)
                {
                    // The hover delay is restarted from the current point only when the cursor has
                    // moved beyond the system hover size on both axes since the last recorded
                    // point.
                    if (Math.Abs(previousMovePosition.X - e.X) > SystemInformation.MouseHoverSize.Width && Math.Abs(previousMovePosition.Y - e.Y) > SystemInformation.MouseHoverSize.Height)
                    {
                        timerHover.Stop();
                        previousMovePosition = e.Location;
                        timerHover.Start();
                    }
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Capture is cleared first so it shows whether one of the button setters just captured the
        /// mouse; once a button has taken the press, the later buttons and the animation area are
        /// not tested. A button only captures if it was already Over, so a press that did not
        /// follow a hover leaves it DownOver without capture.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Capture = false;

                // if mouse is over the save button
                SaveState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectSave) ? SkinStateIndex.DownOver : SkinStateIndex.Up;

                // if mouse is over the Enhance button
                if(Capture == false)
                    EnhanceState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectEnhance) ? SkinStateIndex.DownOver : SkinStateIndex.Up;

                // if mouse is over the Folder button
                if (Capture == false)
                    FolderState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectFolder) ? SkinStateIndex.DownOver : SkinStateIndex.Up;

                // A press on the animation frame or the folder name marks the animation Down and
                // captures the mouse so the matching release is received here.
                if (Capture == false)
                {
                    if (TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectProcessAnim) || TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectFolderName))
                    {
                        stateAnim = SkinStateIndex.Down;
                        Capture = true;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Releasing sets each button to Over or Up by where the cursor is, so a button goes from
        /// DownOver to Over, and raises its click, only when the release lands on it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Capture = false;

                // if mouse is over the save button
                SaveState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectSave) ? SkinStateIndex.Over : SkinStateIndex.Up;
                EnhanceState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectEnhance) ? SkinStateIndex.Over : SkinStateIndex.Up;
                FolderState = TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectFolder) ? SkinStateIndex.Over : SkinStateIndex.Up;
                
                // The animation click needs both a press marked Down and a release over the frame
                // or the folder name; the press and release may fall on different ones of the two.
                if (TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectProcessAnim) || TalvaTia.CarmelTools.OverRectangle(e.X, e.Y, rectFolderName))
                {
                    if (stateAnim == SkinStateIndex.Down)
                    {
                        stateAnim = SkinStateIndex.Over;
                        if(AnimationClick != null){AnimationClick(this, new EventArgs());}
                    }
                }
                
            }
            base.OnMouseUp(e);
        }
        /// <summary>
        /// Checked in the order save, enhance, folder, and only for enabled buttons; a hover over
        /// any other part of the control shows nothing.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            Point ptMousePosition = PointToClient(MousePosition);

            if (TalvaTia.CarmelTools.OverRectangle(ptMousePosition.X, ptMousePosition.Y, rectSave) && _buttonSaveEnabled)
            {
                ShowTooltip("save");
            }
            else if (TalvaTia.CarmelTools.OverRectangle(ptMousePosition.X, ptMousePosition.Y, rectEnhance) && _buttonEnhanceEnabled)
            {
                ShowTooltip("enhance");
            }
            else if (TalvaTia.CarmelTools.OverRectangle(ptMousePosition.X, ptMousePosition.Y, rectFolder) && _buttonFolderEnabled)
            {
                ShowTooltip("folder");
            }

            base.OnMouseHover(e);
        }
        #endregion
		
		#region PUBLIC METHODS

		#region Skin Creation
		/// <summary>
		/// Create a FolderHeaderBackSkin object with the corresponding graphic routines.
		/// </summary>
		/// <param name="width">Width of the header</param>
		/// <returns></returns>
		public static FolderHeaderBackSkin CreateBackSkin(int width)
		{
			// The header width is passed to the background skin, as used in design mode with the
			// current Width.
			return new FolderHeaderBackSkin(width);
		}

		/// <summary>
		/// Create a FolderHeaderItemSkin object with the corresponding graphic routines.
		/// </summary>
		/// <returns></returns>
        public static FolderHeaderItemSkin CreateEnhanceSkin()
        {
            // The skin takes images for up, down, over, an unused slot left null, and disabled,
            // matching the state values the header draws with.
            return new FolderHeaderItemSkin(DrareLio.Properties.Resources.auto_enh_btn_up,
                DrareLio.Properties.Resources.auto_enh_btn_down,
                DrareLio.Properties.Resources.auto_enh_btn_over,
                null,
                DrareLio.Properties.Resources.auto_enh_btn_disabled);

        }

		/// <summary>
		/// Create a FolderHeaderItemSkin object with the corresponding graphic routines.
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static FolderHeaderItemSkin CreateSaveSkin(string text)
		{
			// Built empty and then filled by the resizeable skin call, which also receives the
			// button text.
			FolderHeaderItemSkin res = new FolderHeaderItemSkin(null,null,null,null,null);
            
            res.GetResizeableItemSkin(DrareLio.Properties.Resources.btn_small_save_left_up,
                DrareLio.Properties.Resources.btn_small_save_left_down, 
                DrareLio.Properties.Resources.btn_small_save_left_over,
                null,
                DrareLio.Properties.Resources.btn_small_save_left_disabled,
                text);
            return res;

        }

        /// <summary>
        /// Create a FolderHeaderItemSkin object with the corresponding graphic routines.
        /// </summary>
        /// <returns></returns>
		public static FolderHeaderItemSkin CreateFolderSkin()
		{
            // Only the normal and disabled images are given, so the folder icon has no pressed or
            // hover image of its own.
            return new FolderHeaderItemSkin(DrareLio.Properties.Resources.folder_icon, null, null, null, DrareLio.Properties.Resources.folder_icon_disabled);
		}
		#endregion

		#region Rendering

		/// <summary>
		/// Draw the back of the Header
		/// </summary>
		/// <param name="gr"></param>
		public void DrawBackSkin(Graphics gr)
		{
			// At run time the background comes from the shared skin on the browser; in the
			// designer a temporary skin is made for the current width and disposed after drawing.
			if(!DesignMode)
			{
				_browser.FHSkinBack.DrawSkin(gr);
			}
			else
			{
				FolderHeaderBackSkin back = CreateBackSkin(Width);
				back.DrawSkin(gr);
				back.Dispose();
			}
		}

        /// <summary>
        /// Draw the enhance button of the Header
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="state"></param>
        public void DrawEnhanceSkin(Graphics gr, SkinStateIndex state)
        {
            // Uses the shared enhance skin at run time and a temporary one in the designer, as for
            // the background.
            if (!DesignMode)
            {
                _browser.FHSkinEnhance.DrawSkin(gr, rectEnhance, state);
            }
            else
            {
                FolderHeaderItemSkin button = CreateEnhanceSkin();
                button.DrawSkin(gr, rectEnhance, state);
                button.Dispose();
            }
        }

		/// <summary>
		/// Draw the save button of the header
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="state"></param>
		public void DrawSaveSkin(Graphics gr, SkinStateIndex state, string text)
		{
			// The button image is drawn first and the label on top of it, gray when the state is
			// Disabled.
			Rectangle rc = rectSave;
            
            if(!DesignMode)
            {
                _browser.FHSkinSave.DrawSkin(gr, rc, state);
            }
            else
			{
				FolderHeaderItemSkin button = CreateSaveSkin(text);
				button.DrawSkin(gr, rc, state);
				button.Dispose();
			}

            SolidBrush brush = (state != SkinStateIndex.Disabled) ? new SolidBrush(ForeColor) : new SolidBrush(Color.Gray);
			
			SizeF txtSize = gr.MeasureString(text, fontSave);
			int x = 0; int y = 0;
			StringFormat strFormat = new StringFormat();
			// The text position is centred within the save size and then shifted 10 pixels right
			// of the button's left edge, leaving room for the image on the left part of the
			// button.
			TalvaTia.CarmelTools.AlignmentToPosition(ref x, ref y, ref strFormat, ContentAlignment.MiddleCenter, sizeSave.Width, sizeSave.Height, (int)txtSize.Width, (int)txtSize.Height);
			
			x += rc.Left + 10;
			y += rc.Top;
			
			gr.DrawString(text, fontSave, brush, x, y, strFormat);
		}

		/// <summary>
		/// Draw the folder button of the header
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="state"></param>
        public void DrawFolderSkin(Graphics gr, SkinStateIndex state)
        {
			// Uses the shared folder skin at run time and a temporary one in the designer.
			if(!DesignMode)
			{
                _browser.FHSkinFolder.DrawSkin(gr, rectFolder, state);
			}
            else
			{
				FolderHeaderItemSkin button = CreateFolderSkin();
				button.DrawSkin(gr, rectFolder, state);
				button.Dispose();
			}
		}
		#endregion

		#endregion

		#region Anim Image List

		/// <summary>
		/// Setting a frame repaints only the animation square.
		/// </summary>
		public Image AnimFrame
		{
			get { return _animFrame; }
			set
			{
				_animFrame = value;
                Invalidate(rectProcessAnim);
			}
		}

		/// <summary>
		/// Read by AnimStart, so a change made while the animation runs takes effect on the next
		/// start.
		/// </summary>
		public int AnimInterval
		{
			get { return interval; }
			set { interval = value; }
		}

		/// <summary>
		/// The first image becomes the current frame at once, but nothing is repainted until the
		/// next paint.
		/// </summary>
		public ArrayList AnimImages
		{
			get { return _images; }
			set 
			{ 
				_images = value;
				if(_images != null && _images.Count > 0)
				{
					_animFrame = _images[0] as Image;
				}
			}
		}

		/// <summary>
		/// Event handler for the timer.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			// Reverse playback reads from the end of the list with the same counter: with 4
			// images, counter values 0 to 3 show images 3, 2, 1, 0.
			Image img = null;
			if(AnimForward)
			{
				img = _images[imageIndex] as Image;
			}
			else
			{
				img = _images[_images.Count - 1 - imageIndex] as Image;
			}
	
			AnimFrame = img;
			
			// In one-shot mode the timer stops after the frame at counter Count - 1, which is the
			// last image forward or the first image in reverse.
			if(AnimOneShot)
			{
				if(imageIndex == _images.Count - 1)
				{
					timer.Enabled = false;
				}

			}

			// The counter wraps to 0 after the last frame, so the next start of a one-shot
			// animation begins from the start again.
			imageIndex = (imageIndex + 1) % _images.Count;
		}

		/// <summary>
		/// Only a null list is rejected; the tick indexes the list, so it needs at least one image.
		/// The frame counter is not reset here, so a looping animation resumes where it stopped.
		/// </summary>
		public void AnimStart()
		{
			if(_images == null)
			{
				throw new Exception("Image list not set");
			}
			timer.Interval = interval;
			timer.Enabled = true;
		}

		public void AnimStop()
		{
			timer.Enabled = false;
		}
		
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Each timer is stopped and unhooked before being disposed so no tick reaches the control
		/// during or after disposal; the tooltip is hidden before it is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                timerStates.Stop();
                timerStates.Tick -= new EventHandler(timerStates_Tick);
                timerStates.Dispose();

				timer.Stop();
				timer.Tick -= new EventHandler(timer_Tick);
				timer.Dispose();

                timerHover.Stop();
                timerHover.Tick -= new EventHandler(timerHover_Tick);
                timerHover.Dispose();

                toolTip.Hide(this);
                toolTip.Dispose();
            }
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // VideoFolderBrowserHeader
            // 
            this.ResumeLayout(false);

        }
		#endregion

	}
}
