/*
 * A Windows Forms control that edits one title slide (the fade-in or the fade-out, chosen by the
 * control's Name) with its duration, text lines, font, text and background colors, template and
 * images. Update copies one half of a FixConfig into the controls while _updating is set, so those
 * writes do not count as user edits. User edits set the modified flag, and the refresh timer then
 * raises SettingModified and re-renders the preview. Text edits are delayed through a countdown on
 * a second timer. Apply builds a fresh SlideConfig from the controls and writes it back. Each
 * render sets the preview overlay and saves the image to the slide-in or slide-out location.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Skin;
using DraneNia.Core;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using VReveal.Fix;
using VReveal.Tools;

#endregion


namespace VReveal
{
public class FixSettingsFade : DraneNia.Skin.UserControl
{
	#region Events

	/// <summary>
	/// Raised through Invoke by UpdateSettings when a pending user change is flushed, so listeners
	/// see at most one notification per flush.
	/// </summary>
	public event EventHandler SettingModified;
	#endregion

	#region Member Variables

	/// <summary>
	/// Template used for rendering; Update falls back to the first template in
	/// SlideTemplateCollection when the config names none and the collection is not empty.
	/// </summary>
	private string		_selectedTemplateName = "";
	private string 		_selectedBackImage = "";
	private List<string> _selectedImages = new List<string>();
	/// <summary>
	/// True only inside Update; while set, the modified setter ignores writes and text changes do
	/// not start the countdown.
	/// </summary>
	private bool		_updating = false;
	private bool		_modified = false;
    private Size _targetSize = Size.Empty;
    private MediaInfo _streamInfo = null;
    private Font _selectedFont = null;
	/// <summary>
	/// When false, textBoxLines_TextChanged will not raise a zero duration to 3 seconds; Update
	/// clears it while it fills the text box, so a loaded config keeps its zero duration.
	/// </summary>
	private bool turnOnTrackBar = true;
    /// <summary>
    /// Countdown in ticks of timerTextChanged (1000 ms interval); each user text edit resets it to
    /// 3, so the render and modified flag follow two to three seconds after the last keystroke.
    /// </summary>
    private int _textModifiedCnt = 0;
	
	#endregion

    #region Windows.Forms Items

    private System.ComponentModel.IContainer components;
	public System.Windows.Forms.ToolTip			toolTip;
    private System.Windows.Forms.Panel panelText;
    private System.Windows.Forms.Timer timerRefresh;
    private DraneNia.Skin.vRevealTheme.Theme theme;
    private DraneNia.Skin.Label labelSlideDuration;
    private DraneNia.Skin.Label textBoxSlideDuration;
    private DraneNia.Skin.TrackBar trackBarSlideDuration;
    private DraneNia.Skin.Separator separator1;
    private DraneNia.Skin.Button buttonFont;
    private ColorPickerEx colorChooseBack;
    private DraneNia.Skin.Button pictureBoxTemplate;
    private System.Windows.Forms.TextBox textBoxLines;
    private DraneNia.Skin.Label label4;
    private System.Windows.Forms.Timer timerTextChanged;
    private System.Windows.Forms.Panel panelDuration;
    private System.Windows.Forms.Panel panelTextProps;
    private System.Windows.Forms.Panel panel1;
    private DraneNia.Skin.GroupBox groupBox1;
    private ColorPickerEx colorChooseText;
    private System.Windows.Forms.Panel panelFontColorPicker;
    private DraneNia.Skin.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panelBgPicker;
    private DraneNia.Skin.PictureBox pictureBoxBgArrow;
    private DraneNia.Skin.PictureBox pictureBox4;
    private DraneNia.Skin.PictureBox pictureBoxFontArrow;

    #endregion

    #region Construction / Destruction

    public FixSettingsFade()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
	}

    #endregion

    #region Public Methods

    /// <summary>
    /// Needs Name to be assigned first, because it tags the duration controls with Name and picks
    /// the group title from it.
    /// </summary>
    public void InitializeTextBoxValidation()
    {
        trackBarSlideDuration.Tag = this.Name;
        textBoxSlideDuration.Tag = this.Name;
        TextBoxValidatingTool.ValuesModified += new EventHandler(TextBoxValidatingTool_ValuesModified);
        TextBoxValidatingTool.AddTextBoxValidation(new TextBoxValidatingTool.TextBoxValidationParameters(
                                                       ref textBoxSlideDuration, ref trackBarSlideDuration,
                                                       0, 5, 0, 1, 0, 1, "{0:0} s"));

        if (this.Name == "fixSettingsFadeOut")
        {
            string titleStr = Localization.useString("strLocEndTitle");
            groupBox1.Text = titleStr;
        }
    }

    /// <summary>
    /// ValuesModified is a static event shared by every registered trackbar, so only changes from
    /// this control's own trackbar mark it modified.
    /// </summary>
    private void TextBoxValidatingTool_ValuesModified(object sender, EventArgs e)
    {
        if (trackBarSlideDuration.Equals(sender))
        {
            modified = true;
        }
    }

    private bool modified
    {
        get { return _modified; }

        set
        {
            // Only keep track of changes to the configuration in response to
            // user input and not when the function is invoked programmatically.
            if (!_updating)
            {
                _modified = value;
            }
        }
    }

    /// <summary>
    /// Name selects which half of the config is loaded; any other name returns at once and changes
    /// nothing. _updating is set first so that the control changes below, and the events they
    /// raise, do not mark the settings as user-modified.
    /// </summary>
    public void Update(FixConfig config, MediaInfo streamInfo, Size targetSize)
	{
		_streamInfo = streamInfo;
		_updating = true;
        _targetSize = targetSize;
        
        // set up the UI
		SlideConfig slideConfig = null;
        bool isEnabled = false;

        if (this.Name == "fixSettingsFadeIn")
        {
            slideConfig = config.slideBlendInConfig;
            isEnabled = config.slideBlendIn;
        }
        else if (this.Name == "fixSettingsFadeOut")
        {
            slideConfig = config.slideBlendOutConfig;
            isEnabled = config.slideBlendOut;
        }
        else
        {
            _updating = false;
            return;
        }
		
        trackBarSlideDuration.Value = (int)slideConfig.SlideDuration;
        // Refreshes the duration label from the trackbar value that was just set.
        TextBoxValidatingTool.UpdateTextBox(trackBarSlideDuration, false);

        colorChooseBack.SelectedColor = slideConfig.BackColor;
        colorChooseText.SelectedColor = slideConfig.TextColor;
        _selectedFont = slideConfig.TextFont;

        buttonFont.Text = FontToString(_selectedFont);
        // Each += below raises TextChanged, so the duration guard is switched off until the text
        // is rebuilt.
        turnOnTrackBar = false;
        
        textBoxLines.Text = "";

        // Lines are joined with CRLF and no trailing break, e.g. ["A","B"] gives "A\r\nB".
        for (int i = 0; i < slideConfig.TextLines.Count; ++i)
        {
            textBoxLines.Text += slideConfig.TextLines[i];
            
            if (i != slideConfig.TextLines.Count - 1)
            {
                textBoxLines.Text += "\r\n";
            }
        }
        turnOnTrackBar = true;
		
        if( (slideConfig.TemplateName == null || slideConfig.TemplateName == "") && SlideTemplateCollection.Items.Count > 0 )
			{
			_selectedTemplateName = SlideTemplateCollection.Items[0].Name;
			}
		else
			{
            _selectedTemplateName = slideConfig.TemplateName;
			}

		_selectedBackImage = slideConfig.BackImage;
		_selectedImages.Clear();
		// Copied item by item so later edits to _selectedImages do not change the config's own
		// list.
		foreach( string img in slideConfig.Images )
			{
			_selectedImages.Add( img );
            }


		SlideTemplate template = SlideTemplateCollection.GetItemFromName( _selectedTemplateName );
		// The background picker follows the template's BackColorEditable; an unknown template
		// leaves the picker as it was.
		if( template != null )
			{
			panelBgPicker.Enabled = template.BackColorEditable;
			}
        // draw the template thumbnail
        if (isEnabled)
        {
            RefreshTemplateImage(slideConfig);
        }
		
		_updating = false;
            }


	/// <summary>
	/// A null config is ignored, and any Name other than the two fade names writes nothing. The
	/// enabled flag is derived: it is false only when SlideDuration plus FadeDuration is 0, so a
	/// zero duration turns the fade off.
	/// </summary>
	public void Apply(FixConfig config)
		{
		if( config == null )
			return;

        if (this.Name == "fixSettingsFadeIn")
        {
            config.slideBlendInConfig = SlideConfigFromSettings();
            config.slideBlendIn = (config.slideBlendInConfig.SlideDuration + config.slideBlendInConfig.FadeDuration) != 0;
        }
        else if (this.Name == "fixSettingsFadeOut")
        {
            config.slideBlendOutConfig = SlideConfigFromSettings();
            config.slideBlendOut = (config.slideBlendOutConfig.SlideDuration + config.slideBlendOutConfig.FadeDuration) != 0;
        }
		}

    #endregion

    #region Member Methods

    /// <summary>
    /// Passes false so that a tick renders only when a change is pending; the public overload
    /// always renders.
    /// </summary>
    private void timerRefresh_Tick(object sender, EventArgs e)
		{
		UpdateSettings(false);
		}
	
		public void UpdateSettings()
		{
		UpdateSettings( true );
		}
		/// <summary>
		/// The flag is cleared before listeners run, so a change made during the handler is picked
		/// up on the next tick. Either branch ends in one render of the current settings.
		/// </summary>
		private void UpdateSettings(bool refreshTemplateImage)
		{
			if(modified)
			{
				modified = false;

				if(SettingModified != null)
				{
					// Use Invoke instead of directly calling.  Because 'Control' is not a EventHandler we can't use EventHandler.Invoke.
                    this.Invoke(SettingModified, new object[] { this, new EventArgs() });
				}
			
                RefreshTemplateImage();
            }
            else if (refreshTemplateImage)
            {
                RefreshTemplateImage();
            }
        }

		/// <summary>
		/// A cancelled dialog leaves the font, the button text and the modified flag unchanged.
		/// </summary>
		private void buttonFont_Click(object sender, EventArgs e)
		{
			FontDialog dlg = new FontDialog();

			dlg.Font = _selectedFont;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				buttonFont.Text = FontToString(dlg.Font);
				_selectedFont = dlg.Font;
				RefreshTemplateImage();
				
				modified = true;
			}
}

		/// <summary>
		/// Produces text such as "Arial, 10.5pt " with a trailing space; the size uses the current
		/// culture's number format.
		/// </summary>
		private string FontToString(Font font)
		{
			string fontStr = font.Name + ", " + font.Size.ToString() + "pt ";
			return fontStr;
		}

		/// <summary>
		/// Does nothing until Update has supplied stream info. On OK, the chosen template's first
		/// line font, if it has one, and its text color replace the current ones before the preview
		/// is rebuilt from the controls.
		/// </summary>
		private void pictureBoxTemplate_Click(object sender, EventArgs e)
		{
			if( _streamInfo == null )
				{
				return;
				}
			SlideConfig slideConfig = SlideConfigFromSettings();
			TemplateForm templateDlg = new TemplateForm( slideConfig, _targetSize, (Bitmap)pictureBoxTemplate.Image );

			if( templateDlg.ShowDialog() == DialogResult.OK )
				{
				_selectedTemplateName = templateDlg.SelectedTemplate;

				SlideTemplate template = SlideTemplateCollection.GetItemFromName( _selectedTemplateName );
				if (template.TextTemplate.TextLineFonts.Count > 0)
				    {
					slideConfig.TextFont = template.TextTemplate.TextLineFonts[0].CreateFont();
					_selectedFont = slideConfig.TextFont;
				    }

				panelBgPicker.Enabled = template.BackColorEditable;

				slideConfig.TextColor = template.TextTemplate.TextColor;
				colorChooseText.SelectedColor = template.TextTemplate.TextColor;

				RefreshTemplateImage();
				
				modified = true;
				}
			}

		/// <summary>
		/// Rebuilds the config from the current controls, so the preview always matches what Apply
		/// would store.
		/// </summary>
		private void RefreshTemplateImage()
		{
			RefreshTemplateImage( SlideConfigFromSettings() );
			}
		/// <summary>
		/// A null render shows the spacer placeholder. Otherwise the overlay gets a clone so the
		/// rendered bitmap can be disposed after it is saved. The save goes to the slide-in
		/// location for the fade-in control and to the slide-out location for any other name, with
		/// backslashes turned into the platform separator.
		/// </summary>
		private void RefreshTemplateImage( SlideConfig slideConfig )
		{
		Bitmap image = SlideTemplateCollection.Render( slideConfig, _targetSize, _selectedTemplateName );

			if( image != null )
				{
				pictureBoxTemplate.OverlayImage = Renderer.CloneBitmap(image);

				// since we are thoroughly abusing our image encoder, let's not throw up on 
				// cross threaded exceptions. Let's just be all sneaky and try again.
				int retries = 0;
				// The sleep runs only after a failed attempt, because break skips it. For example,
				// success on the third try means two 10 ms sleeps; ten failures leave retries at
				// 10 and show the message.
				while( retries < 10 )
					{
					try
						{
						if( this.Name == "fixSettingsFadeIn" )
							image.Save( SlideRenderer.SlideInLocation.Replace('\\', System.IO.Path.DirectorySeparatorChar) );
						else
							image.Save( SlideRenderer.SlideOutLocation.Replace('\\', System.IO.Path.DirectorySeparatorChar) );
						break;
						}
					catch( System.Exception )
						{
						++retries;
						}
					Thread.Sleep( 10 );
					}
                if (retries == 10)
                {
                    MessageBox.Show("FAIL");
                }
				image.Dispose();
				}
			else
				{
				pictureBoxTemplate.OverlayImage = global::VReveal.Properties.Resources.spacer;
				}
			}

		/// <summary>
		/// Returns a new SlideConfig on each call and relies on its constructor to supply the
		/// Images and TextLines lists that are filled below.
		/// </summary>
		private SlideConfig SlideConfigFromSettings()
		{
		SlideConfig slideConfig = new SlideConfig();

		slideConfig.SlideDuration = trackBarSlideDuration.Value;
		slideConfig.BackColor = colorChooseBack.SelectedColor;
		slideConfig.TextColor = colorChooseText.SelectedColor;
		slideConfig.TextFont = _selectedFont;
		slideConfig.TemplateName = _selectedTemplateName;
		slideConfig.BackImage = _selectedBackImage;

		foreach( string img in _selectedImages )
			{
			slideConfig.Images.Add( img );
			}

        turnOnTrackBar = false;
		foreach (string line in textBoxLines.Lines)
		    {
			slideConfig.TextLines.Add( line );
		    }
        turnOnTrackBar = true;

		return slideConfig;
		}

		/// <summary>
		/// Marks the settings modified without rendering; the next refresh tick raises
		/// SettingModified and renders.
		/// </summary>
		private void settingModified(object sender, EventArgs e)
		{
			modified = true;
		}

        private void textBoxLines_TextChanged(object sender, EventArgs e)
        {
            // Typing text while the duration is 0 raises it to 3 seconds, unless Update is filling
            // the box; the label is refreshed either way.
            if (textBoxLines.Text.Length > 0 && trackBarSlideDuration.Value == 0)
            {
                if (turnOnTrackBar)
                {
                    trackBarSlideDuration.Value = 3;
                    
                }
                TextBoxValidatingTool.UpdateTextBox(trackBarSlideDuration, false);
            }
            if (!_updating)
            {
                _textModifiedCnt = 3;
            }
        }

        /// <summary>
        /// Renders at once so the preview follows the color; the event itself waits for the next
        /// refresh tick.
        /// </summary>
        private void colorSettingModified(object sender, EventArgs e)
        {
            RefreshTemplateImage();
            modified = true;
        }

        private void pictureBoxBackground_Click(object sender, EventArgs e)
        {
            // The dialog gets a copy of the list, so Cancel leaves _selectedImages untouched.
            ImagesForm imagesDlg = new ImagesForm( _selectedBackImage, new List<string>( _selectedImages ) );

            if( imagesDlg.ShowDialog() == DialogResult.OK )
            {
                _selectedBackImage = imagesDlg.BackgroundImagePath;
                _selectedImages = new List<string>( imagesDlg.Images );
                RefreshTemplateImage();

                modified = true;
            }
        }

        #region Color Picker

        /// <summary>
        /// Hue comes from Color.GetHue in degrees, saturation is 1 - min/max, and value is max/255.
        /// For example, (255,128,0) gives max 255 and min 0, so S=1, V=1 and hue about 30.1.
        /// </summary>
        public static void ColorToHSV(Color color, out double hue, out double saturation, out double value)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));

            hue = color.GetHue();
            saturation = (max == 0) ? 0 : 1d - (1d * min / max);
            value = max / 255d;
        }

        /// <summary>
        /// hi is the 60-degree sector and f is the position within it, so a hue of 360 wraps to
        /// sector 0. For example, h=30, s=1, v=1 gives hi=0 and f=0.5, so v=255, p=0 and
        /// t=Convert.ToInt32(127.5)=128 (rounded to even), which returns (255,128,0). Alpha is
        /// always 255.
        /// </summary>
        public static Color ColorFromHSV(double hue, double saturation, double value)
        {
            int hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
            double f = hue / 60 - Math.Floor(hue / 60);

            value = value * 255;
            int v = Convert.ToInt32(value);
            int p = Convert.ToInt32(value * (1 - saturation));
            int q = Convert.ToInt32(value * (1 - f * saturation));
            int t = Convert.ToInt32(value * (1 - (1 - f) * saturation));

            if (hi == 0)
                return Color.FromArgb(255, v, t, p);
            else if (hi == 1)
                return Color.FromArgb(255, q, v, p);
            else if (hi == 2)
                return Color.FromArgb(255, p, v, t);
            else if (hi == 3)
                return Color.FromArgb(255, p, q, v);
            else if (hi == 4)
                return Color.FromArgb(255, t, p, v);
            else
                return Color.FromArgb(255, v, p, q);
        }
        #endregion

        /// <summary>
        /// The layout mode is read from where the template preview is docked.
        /// </summary>
        private bool IsLayoutHorizontal
        {
            get
            {
                return pictureBoxTemplate.Dock == DockStyle.Left;
            }
        }

        private bool IsLayoutVertical
        {
            get
            {
                return pictureBoxTemplate.Dock == DockStyle.Top;
            }
        }

        /// <summary>
        /// Sum of the stacked parts; meaningful only after SetVerticalLayout.
        /// </summary>
        public int VerticalLayoutHeight
        {
            get
            {
                return Padding.Vertical
                	   + groupBox1.Padding.Vertical
                       + panelDuration.Height
                       + pictureBoxTemplate.Height
                       + panelText.Height;
            }
        }

        /// <summary>
        /// Puts the preview above a text panel of fixed 120 height. The font button is undocked and
        /// pinned to the right edge below the separator, and OnLayout repeats that placement on
        /// every resize.
        /// </summary>
        public void SetVerticalLayout()
        {
            pictureBoxTemplate.Dock = DockStyle.Top;
            panelText.Dock = DockStyle.Top;
            panelText.Height = 120;
            panelTextProps.Height = panelFontColorPicker.Bottom + 8;
            buttonFont.Dock = DockStyle.None;
            buttonFont.Location = new Point(panelTextProps.Width - buttonFont.Width, separator1.Bottom + 8);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Centers the two picker panels around the middle with a 10 px gap; for a width of
            // 300, the font picker ends at 145 and the background picker starts at 155.
            if (IsLayoutHorizontal)
            {
                panelFontColorPicker.Location = new Point(panelTextProps.Width / 2 - panelFontColorPicker.Width - 5, panelFontColorPicker.Location.Y);
                panelBgPicker.Location = new Point(panelTextProps.Width / 2 + 5, panelBgPicker.Location.Y);
            }
            else
            {
                // Left-aligned at 8, with 8 px between the font picker and the background picker.
                panelFontColorPicker.Location = new Point(8, panelFontColorPicker.Location.Y);
                panelBgPicker.Location = new Point(panelFontColorPicker.Width + 16, panelBgPicker.Location.Y);
                buttonFont.Location = new Point(panelTextProps.Width - buttonFont.Width, separator1.Bottom + 8);
            }
        }

        /// <summary>
        /// Scaled by ScaleControl so it keeps pace with DPI scaling.
        /// </summary>
        public int HorizontalLayoutWidth = 360;
        public void SetHorizontalLayout()
        {
            pictureBoxTemplate.Dock = DockStyle.Left;
            panelText.Dock = DockStyle.Fill;
            // Leaves room for the font button, which is docked to the bottom in this layout.
            panelTextProps.Height = panelFontColorPicker.Bottom + 8 + buttonFont.Height;
            buttonFont.Dock = DockStyle.Bottom;
        }

        #region Template Thumbnail Images

        /// <summary>
        /// Replaces the preview's base image, not its overlay; the result is null when there is no
        /// strip or the position is out of range.
        /// </summary>
        internal void UpdateTemplateThumb(Bitmap stripeImage, double position, double duration)
        {
            pictureBoxTemplate.Image = ExtractStripeImage(stripeImage, position, duration);
        }

        /// <summary>
        /// Extract a single tile from the image strip
        /// </summary>
        private Bitmap ExtractStripeImage(Bitmap stripeImage, double position, double duration)
        {
            Bitmap targetBmp = null;
            if (stripeImage != null)
            {
                // Tiles are assumed to be 3:2 in shape at the strip's height; a 900x60 strip gives
                // 90x60 tiles, 10 of them.
                Size tileSize = new Size(stripeImage.Height * 3 / 2, stripeImage.Height);
                int tiles = stripeImage.Width / tileSize.Width;
                if (position >= 0 && position < duration)
                {
                    targetBmp = new Bitmap(tileSize.Width, tileSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    // Maps the position to a tile index; position 4.5 of duration 9 gives tile 5,
                    // copied from x=450. The range check above keeps the index below the tile
                    // count.
                    int x = (int)(tiles * position / duration);
                    
                    Graphics gfx = Graphics.FromImage(targetBmp);
                    gfx.DrawImage(stripeImage, new Rectangle(0, 0, tileSize.Width, tileSize.Height), new Rectangle(x * tileSize.Width, 0, tileSize.Width, tileSize.Height), GraphicsUnit.Pixel);
                }
            }

            return targetBmp;
        }

        #endregion


        #endregion

        private void pictureBoxBgArrow_Click(object sender, EventArgs e)
        {
            // The arrow opens the same picker dialog as the color button beside it.
            colorChooseBack.ShowPickerDialog();
        }

        private void pictureBoxFontArrow_Click(object sender, EventArgs e)
        {
            colorChooseText.ShowPickerDialog();
        }

        private void panelDuration_Layout(object sender, LayoutEventArgs e)
        {
            // Centers the three duration controls with left padding; a 300 px panel holding
            // 80+150+30 px of controls gets a padding of 20.
            int horizPad = (panelDuration.Width - (labelSlideDuration.Width + trackBarSlideDuration.Width + textBoxSlideDuration.Width)) / 2;

            panelDuration.Padding = new System.Windows.Forms.Padding(horizPad, 0, 0, 0);
        }

        private void timerTextChanged_Tick(object sender, EventArgs e)
        {
            // Counts down only after a user text edit; the render and modified flag happen once,
            // on the tick that reaches 0.
            if (_textModifiedCnt > 0)
             {
                 --_textModifiedCnt;

                if (_textModifiedCnt == 0)
                {
                    RefreshTemplateImage();

                    modified = true;
                }
             }
        }

     protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);

            // Keeps the horizontal width in step with scaling; 360 at a factor of 1.25 becomes
            // 450, and any fraction is truncated.
            HorizontalLayoutWidth = (int)(HorizontalLayoutWidth * factor.Width);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components owned by the container, such as the two timers and the tooltip, are
			// disposed only on an explicit Dispose.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixSettingsFade));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxTemplate = new DraneNia.Skin.Button();
            this.theme = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.colorChooseBack = new VReveal.ColorPickerEx();
            this.colorChooseText = new VReveal.ColorPickerEx();
            this.panelText = new System.Windows.Forms.Panel();
            this.textBoxLines = new System.Windows.Forms.TextBox();
            this.panelTextProps = new System.Windows.Forms.Panel();
            this.panelBgPicker = new System.Windows.Forms.Panel();
            this.pictureBoxBgArrow = new DraneNia.Skin.PictureBox();
            this.pictureBox4 = new DraneNia.Skin.PictureBox();
            this.panelFontColorPicker = new System.Windows.Forms.Panel();
            this.pictureBoxFontArrow = new DraneNia.Skin.PictureBox();
            this.pictureBox1 = new DraneNia.Skin.PictureBox();
            this.buttonFont = new DraneNia.Skin.Button();
            this.separator1 = new DraneNia.Skin.Separator();
            this.label4 = new DraneNia.Skin.Label();
            this.panelDuration = new System.Windows.Forms.Panel();
            this.textBoxSlideDuration = new DraneNia.Skin.Label();
            this.trackBarSlideDuration = new DraneNia.Skin.TrackBar();
            this.labelSlideDuration = new DraneNia.Skin.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new DraneNia.Skin.GroupBox();
            this.timerTextChanged = new System.Windows.Forms.Timer(this.components);
            this.panelText.SuspendLayout();
            this.panelTextProps.SuspendLayout();
            this.panelBgPicker.SuspendLayout();
            this.panelFontColorPicker.SuspendLayout();
            this.panelDuration.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // pictureBoxTemplate
            // 
            this.pictureBoxTemplate.AccessibleDescription = null;
            this.pictureBoxTemplate.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxTemplate, "pictureBoxTemplate");
            this.pictureBoxTemplate.BackgroundImage = null;
            this.pictureBoxTemplate.Checked = false;
            this.pictureBoxTemplate.CheckOnClick = false;
            this.pictureBoxTemplate.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBoxTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxTemplate.CustomCornerSize = false;
            this.pictureBoxTemplate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pictureBoxTemplate.Image = global::VReveal.Properties.Resources.filter_base;
            this.pictureBoxTemplate.ImageDown = null;
            this.pictureBoxTemplate.ImageOver = null;
            this.pictureBoxTemplate.ImageSet = "filter";
            this.pictureBoxTemplate.ImageSize = new System.Drawing.Size(180, 120);
            this.pictureBoxTemplate.Name = "pictureBoxTemplate";
            this.pictureBoxTemplate.OverlayImage = null;
            this.pictureBoxTemplate.RadioButton = false;
            this.pictureBoxTemplate.ReceiveMouseEvents = true;
            this.pictureBoxTemplate.TextImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.pictureBoxTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.pictureBoxTemplate.Theme = this.theme;
            this.toolTip.SetToolTip(this.pictureBoxTemplate, resources.GetString("pictureBoxTemplate.ToolTip"));
            this.pictureBoxTemplate.Click += new System.EventHandler(this.pictureBoxTemplate_Click);
            // 
            // colorChooseBack
            // 
            this.colorChooseBack.AccessibleDescription = null;
            this.colorChooseBack.AccessibleName = null;
            resources.ApplyResources(this.colorChooseBack, "colorChooseBack");
            this.colorChooseBack.BackColor = System.Drawing.Color.Red;
            this.colorChooseBack.BackgroundImage = null;
            this.colorChooseBack.CornerSize = new System.Drawing.Size(0, 0);
            this.colorChooseBack.CustomCornerSize = false;
            this.colorChooseBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
            this.colorChooseBack.ImageSet = "button";
            this.colorChooseBack.Name = "colorChooseBack";
            this.colorChooseBack.ReceiveMouseEvents = true;
            this.colorChooseBack.SelectedColor = System.Drawing.Color.Red;
            this.colorChooseBack.Theme = null;
            this.toolTip.SetToolTip(this.colorChooseBack, resources.GetString("colorChooseBack.ToolTip"));
            this.colorChooseBack.ColorChanged += new System.EventHandler(this.colorSettingModified);
            // 
            // colorChooseText
            // 
            this.colorChooseText.AccessibleDescription = null;
            this.colorChooseText.AccessibleName = null;
            resources.ApplyResources(this.colorChooseText, "colorChooseText");
            this.colorChooseText.BackColor = System.Drawing.Color.White;
            this.colorChooseText.BackgroundImage = null;
            this.colorChooseText.CornerSize = new System.Drawing.Size(0, 0);
            this.colorChooseText.CustomCornerSize = false;
            this.colorChooseText.ImageSet = "button";
            this.colorChooseText.Name = "colorChooseText";
            this.colorChooseText.ReceiveMouseEvents = true;
            this.colorChooseText.SelectedColor = System.Drawing.Color.White;
            this.colorChooseText.Theme = null;
            this.toolTip.SetToolTip(this.colorChooseText, resources.GetString("colorChooseText.ToolTip"));
            this.colorChooseText.ColorChanged += new System.EventHandler(this.colorSettingModified);
            // 
            // panelText
            // 
            this.panelText.AccessibleDescription = null;
            this.panelText.AccessibleName = null;
            resources.ApplyResources(this.panelText, "panelText");
            this.panelText.BackgroundImage = null;
            this.panelText.Controls.Add(this.textBoxLines);
            this.panelText.Controls.Add(this.panelTextProps);
            this.panelText.Controls.Add(this.label4);
            this.panelText.Name = "panelText";
            this.panelText.Tag = "noAdvanced";
            this.toolTip.SetToolTip(this.panelText, resources.GetString("panelText.ToolTip"));
            // 
            // textBoxLines
            // 
            this.textBoxLines.AccessibleDescription = null;
            this.textBoxLines.AccessibleName = null;
            resources.ApplyResources(this.textBoxLines, "textBoxLines");
            this.textBoxLines.BackgroundImage = null;
            this.textBoxLines.Font = null;
            this.textBoxLines.Name = "textBoxLines";
            this.toolTip.SetToolTip(this.textBoxLines, resources.GetString("textBoxLines.ToolTip"));
            this.textBoxLines.TextChanged += new System.EventHandler(this.textBoxLines_TextChanged);
            // 
            // panelTextProps
            // 
            this.panelTextProps.AccessibleDescription = null;
            this.panelTextProps.AccessibleName = null;
            resources.ApplyResources(this.panelTextProps, "panelTextProps");
            this.panelTextProps.BackgroundImage = null;
            this.panelTextProps.Controls.Add(this.panelBgPicker);
            this.panelTextProps.Controls.Add(this.panelFontColorPicker);
            this.panelTextProps.Controls.Add(this.buttonFont);
            this.panelTextProps.Controls.Add(this.separator1);
            this.panelTextProps.Font = null;
            this.panelTextProps.Name = "panelTextProps";
            this.toolTip.SetToolTip(this.panelTextProps, resources.GetString("panelTextProps.ToolTip"));
            // 
            // panelBgPicker
            // 
            this.panelBgPicker.AccessibleDescription = null;
            this.panelBgPicker.AccessibleName = null;
            resources.ApplyResources(this.panelBgPicker, "panelBgPicker");
            this.panelBgPicker.BackgroundImage = null;
            this.panelBgPicker.Controls.Add(this.pictureBoxBgArrow);
            this.panelBgPicker.Controls.Add(this.pictureBox4);
            this.panelBgPicker.Controls.Add(this.colorChooseBack);
            this.panelBgPicker.Font = null;
            this.panelBgPicker.Name = "panelBgPicker";
            this.toolTip.SetToolTip(this.panelBgPicker, resources.GetString("panelBgPicker.ToolTip"));
            // 
            // pictureBoxBgArrow
            // 
            this.pictureBoxBgArrow.AccessibleDescription = null;
            this.pictureBoxBgArrow.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxBgArrow, "pictureBoxBgArrow");
            this.pictureBoxBgArrow.Animate = false;
            this.pictureBoxBgArrow.BackgroundImage = null;
            this.pictureBoxBgArrow.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBoxBgArrow.CustomCornerSize = false;
            this.pictureBoxBgArrow.Font = null;
            this.pictureBoxBgArrow.Image = global::VReveal.Properties.Resources.font_arrow;
            this.pictureBoxBgArrow.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBoxBgArrow.ImageList = null;
            this.pictureBoxBgArrow.ImageSet = "button";
            this.pictureBoxBgArrow.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBoxBgArrow.Interval = 100;
            this.pictureBoxBgArrow.Name = "pictureBoxBgArrow";
            this.pictureBoxBgArrow.OneShot = false;
            this.pictureBoxBgArrow.ReceiveMouseEvents = true;
            this.pictureBoxBgArrow.Theme = null;
            this.toolTip.SetToolTip(this.pictureBoxBgArrow, resources.GetString("pictureBoxBgArrow.ToolTip"));
            this.pictureBoxBgArrow.Click += new System.EventHandler(this.pictureBoxBgArrow_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.AccessibleDescription = null;
            this.pictureBox4.AccessibleName = null;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Animate = false;
            this.pictureBox4.BackgroundImage = null;
            this.pictureBox4.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox4.CustomCornerSize = false;
            this.pictureBox4.Font = null;
            this.pictureBox4.Image = global::VReveal.Properties.Resources.paint_icon;
            this.pictureBox4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBox4.ImageList = null;
            this.pictureBox4.ImageSet = "button";
            this.pictureBox4.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox4.Interval = 100;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.OneShot = false;
            this.pictureBox4.ReceiveMouseEvents = true;
            this.pictureBox4.Theme = null;
            this.toolTip.SetToolTip(this.pictureBox4, resources.GetString("pictureBox4.ToolTip"));
            // 
            // panelFontColorPicker
            // 
            this.panelFontColorPicker.AccessibleDescription = null;
            this.panelFontColorPicker.AccessibleName = null;
            resources.ApplyResources(this.panelFontColorPicker, "panelFontColorPicker");
            this.panelFontColorPicker.BackgroundImage = null;
            this.panelFontColorPicker.Controls.Add(this.pictureBoxFontArrow);
            this.panelFontColorPicker.Controls.Add(this.pictureBox1);
            this.panelFontColorPicker.Controls.Add(this.colorChooseText);
            this.panelFontColorPicker.Font = null;
            this.panelFontColorPicker.Name = "panelFontColorPicker";
            this.toolTip.SetToolTip(this.panelFontColorPicker, resources.GetString("panelFontColorPicker.ToolTip"));
            // 
            // pictureBoxFontArrow
            // 
            this.pictureBoxFontArrow.AccessibleDescription = null;
            this.pictureBoxFontArrow.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxFontArrow, "pictureBoxFontArrow");
            this.pictureBoxFontArrow.Animate = false;
            this.pictureBoxFontArrow.BackgroundImage = null;
            this.pictureBoxFontArrow.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBoxFontArrow.CustomCornerSize = false;
            this.pictureBoxFontArrow.Font = null;
            this.pictureBoxFontArrow.Image = global::VReveal.Properties.Resources.font_arrow;
            this.pictureBoxFontArrow.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBoxFontArrow.ImageList = null;
            this.pictureBoxFontArrow.ImageSet = "button";
            this.pictureBoxFontArrow.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBoxFontArrow.Interval = 100;
            this.pictureBoxFontArrow.Name = "pictureBoxFontArrow";
            this.pictureBoxFontArrow.OneShot = false;
            this.pictureBoxFontArrow.ReceiveMouseEvents = true;
            this.pictureBoxFontArrow.Theme = null;
            this.toolTip.SetToolTip(this.pictureBoxFontArrow, resources.GetString("pictureBoxFontArrow.ToolTip"));
            this.pictureBoxFontArrow.Click += new System.EventHandler(this.pictureBoxFontArrow_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Animate = false;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.CornerSize = new System.Drawing.Size(0, 0);
            this.pictureBox1.CustomCornerSize = false;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::VReveal.Properties.Resources.font_icon;
            this.pictureBox1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBox1.ImageList = null;
            this.pictureBox1.ImageSet = "button";
            this.pictureBox1.ImageSize = new System.Drawing.Size(0, 0);
            this.pictureBox1.Interval = 100;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.OneShot = false;
            this.pictureBox1.ReceiveMouseEvents = true;
            this.pictureBox1.Theme = null;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // buttonFont
            // 
            this.buttonFont.AccessibleDescription = null;
            this.buttonFont.AccessibleName = null;
            resources.ApplyResources(this.buttonFont, "buttonFont");
            this.buttonFont.BackgroundImage = null;
            this.buttonFont.Checked = false;
            this.buttonFont.CheckOnClick = false;
            this.buttonFont.CornerSize = new System.Drawing.Size(9, 9);
            this.buttonFont.CustomCornerSize = true;
            this.buttonFont.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFont.Font = null;
            this.buttonFont.Image = null;
            this.buttonFont.ImageDown = null;
            this.buttonFont.ImageOver = null;
            this.buttonFont.ImageSet = "button_small";
            this.buttonFont.ImageSize = new System.Drawing.Size(0, 0);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.OverlayImage = null;
            this.buttonFont.RadioButton = false;
            this.buttonFont.ReceiveMouseEvents = true;
            this.buttonFont.TextImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFont.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonFont.Theme = this.theme;
            this.toolTip.SetToolTip(this.buttonFont, resources.GetString("buttonFont.ToolTip"));
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // separator1
            // 
            this.separator1.AccessibleDescription = null;
            this.separator1.AccessibleName = null;
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.BackColor = System.Drawing.Color.Transparent;
            this.separator1.BackgroundImage = null;
            this.separator1.CornerSize = new System.Drawing.Size(0, 0);
            this.separator1.CustomCornerSize = false;
            this.separator1.Font = null;
            this.separator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.separator1.ImageSet = "button";
            this.separator1.Name = "separator1";
            this.separator1.Orientation = DraneNia.Skin.Separator.SeparatorOrientation.Horizontal;
            this.separator1.ReceiveMouseEvents = true;
            this.separator1.Theme = null;
            this.toolTip.SetToolTip(this.separator1, resources.GetString("separator1.ToolTip"));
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
            this.label4.ImageSet = "button";
            this.label4.Name = "label4";
            this.label4.ReceiveMouseEvents = true;
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label4.Theme = null;
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // panelDuration
            // 
            this.panelDuration.AccessibleDescription = null;
            this.panelDuration.AccessibleName = null;
            resources.ApplyResources(this.panelDuration, "panelDuration");
            this.panelDuration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
            this.panelDuration.BackgroundImage = null;
            this.panelDuration.Controls.Add(this.textBoxSlideDuration);
            this.panelDuration.Controls.Add(this.trackBarSlideDuration);
            this.panelDuration.Controls.Add(this.labelSlideDuration);
            this.panelDuration.Font = null;
            this.panelDuration.Name = "panelDuration";
            this.toolTip.SetToolTip(this.panelDuration, resources.GetString("panelDuration.ToolTip"));
            this.panelDuration.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelDuration_Layout);
            // 
            // textBoxSlideDuration
            // 
            this.textBoxSlideDuration.AccessibleDescription = null;
            this.textBoxSlideDuration.AccessibleName = null;
            resources.ApplyResources(this.textBoxSlideDuration, "textBoxSlideDuration");
            this.textBoxSlideDuration.BackgroundImage = null;
            this.textBoxSlideDuration.BulletChar = "";
            this.textBoxSlideDuration.BulletFont = null;
            this.textBoxSlideDuration.CornerSize = new System.Drawing.Size(0, 0);
            this.textBoxSlideDuration.CustomCornerSize = false;
            this.textBoxSlideDuration.ForeColor = System.Drawing.Color.White;
            this.textBoxSlideDuration.ImageSet = "button";
            this.textBoxSlideDuration.Name = "textBoxSlideDuration";
            this.textBoxSlideDuration.ReceiveMouseEvents = true;
            this.textBoxSlideDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.textBoxSlideDuration.Theme = null;
            this.toolTip.SetToolTip(this.textBoxSlideDuration, resources.GetString("textBoxSlideDuration.ToolTip"));
            // 
            // trackBarSlideDuration
            // 
            this.trackBarSlideDuration.AccessibleDescription = null;
            this.trackBarSlideDuration.AccessibleName = null;
            resources.ApplyResources(this.trackBarSlideDuration, "trackBarSlideDuration");
            this.trackBarSlideDuration.BackgroundImage = null;
            this.trackBarSlideDuration.CornerSize = new System.Drawing.Size(0, 0);
            this.trackBarSlideDuration.CustomCornerSize = false;
            this.trackBarSlideDuration.CustomHotPoint = false;
            this.trackBarSlideDuration.DefaultValue = -1;
            this.trackBarSlideDuration.DrawFocusedRect = false;
            this.trackBarSlideDuration.Font = null;
            this.trackBarSlideDuration.HasSelection = false;
            this.trackBarSlideDuration.HotPoint = new System.Drawing.Point(0, 0);
            this.trackBarSlideDuration.ImageSet = "trackbar";
            this.trackBarSlideDuration.LargeChange = 1;
            this.trackBarSlideDuration.LockingValue = -1;
            this.trackBarSlideDuration.Maximum = 10;
            this.trackBarSlideDuration.Minimum = 0;
            this.trackBarSlideDuration.MinimumSelection = 0;
            this.trackBarSlideDuration.Name = "trackBarSlideDuration";
            this.trackBarSlideDuration.ProcessMouseWheel = true;
            this.trackBarSlideDuration.ReceiveMouseEvents = true;
            this.trackBarSlideDuration.SelectionEnd = 0;
            this.trackBarSlideDuration.SelectionStart = 0;
            this.trackBarSlideDuration.ShowTickMarks = DraneNia.Skin.TrackBar.TickMarks.None;
            this.trackBarSlideDuration.SmallChange = 1;
            this.trackBarSlideDuration.Theme = this.theme;
            this.trackBarSlideDuration.TickFrequency = 1;
            this.toolTip.SetToolTip(this.trackBarSlideDuration, resources.GetString("trackBarSlideDuration.ToolTip"));
            this.trackBarSlideDuration.Value = 5;
            // 
            // labelSlideDuration
            // 
            this.labelSlideDuration.AccessibleDescription = null;
            this.labelSlideDuration.AccessibleName = null;
            resources.ApplyResources(this.labelSlideDuration, "labelSlideDuration");
            this.labelSlideDuration.BackgroundImage = null;
            this.labelSlideDuration.BulletChar = "";
            this.labelSlideDuration.BulletFont = null;
            this.labelSlideDuration.CornerSize = new System.Drawing.Size(0, 0);
            this.labelSlideDuration.CustomCornerSize = false;
            this.labelSlideDuration.ImageSet = "button";
            this.labelSlideDuration.Name = "labelSlideDuration";
            this.labelSlideDuration.ReceiveMouseEvents = true;
            this.labelSlideDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelSlideDuration.Theme = null;
            this.toolTip.SetToolTip(this.labelSlideDuration, resources.GetString("labelSlideDuration.ToolTip"));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(44)))));
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.panelText);
            this.panel1.Controls.Add(this.pictureBoxTemplate);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.BackOpacity = 255;
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panelDuration);
            this.groupBox1.Corners = new System.Windows.Forms.Padding(0);
            this.groupBox1.CustomCornerSize = false;
            this.groupBox1.ImageSet = "groupbox_filters";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Opacity = 100;
            this.groupBox1.ReceiveMouseEvents = true;
            this.groupBox1.Theme = this.theme;
            this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // timerTextChanged
            // 
            this.timerTextChanged.Enabled = true;
            this.timerTextChanged.Interval = 1000;
            this.timerTextChanged.Tick += new System.EventHandler(this.timerTextChanged_Tick);
            // 
            // FixSettingsFade
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(2000, 2000);
            this.MinimumSize = new System.Drawing.Size(245, 0);
            this.Name = "FixSettingsFade";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.panelTextProps.ResumeLayout(false);
            this.panelBgPicker.ResumeLayout(false);
            this.panelFontColorPicker.ResumeLayout(false);
            this.panelDuration.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
