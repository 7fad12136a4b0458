/*
 * A button that opens a volume drop-down form just below itself when the mouse is released, and
 * hides that form once it loses activation. The drop-down form holds all volume state: range,
 * value, mute and images. This control forwards those properties to it and re-raises the form's
 * volume and mute events as its own. Mute changes and mute-image changes refresh the button's icon
 * through SetIcon, so the button shows the current mute state.
 */
namespace TalvaTia
{
using System;
using System.Windows.Forms;
		
public class WelvifenVolumeBarDropDown : WelvifenRenderedButton,IWelvifenVolumeBar
	{

		private WelvifenVolumeBarDropDownForm dropDownForm;
		private System.ComponentModel.IContainer components = null;


		public WelvifenVolumeBarDropDown()
		{			
			InitializeComponent();

			dropDownForm = new WelvifenVolumeBarDropDownForm();
			dropDownForm.Visible = false;
			dropDownForm.Owner = TopLevelControl as Form;
			dropDownForm.MuteChanged += new EventHandler(dropDownForm_MuteChanged);
			dropDownForm.VolumeChanged += new EventHandler(dropDownForm_VolumeChanged);
			dropDownForm.Activated += new EventHandler(dropDownForm_Activated);
			dropDownForm.Deactivate += new EventHandler(dropDownForm_Deactivate);

			PositionDropDownForm();
		}

		/// <summary>
		/// Hiding on deactivation closes the drop-down as soon as the user clicks anywhere outside
		/// it.
		/// </summary>
		private void dropDownForm_Deactivate(object sender, EventArgs e)
		{
			dropDownForm.Hide();
		}

		private void dropDownForm_Activated(object sender, EventArgs e)
		{
			PositionDropDownForm();
		}

		private void dropDownForm_VolumeChanged(object sender, EventArgs e)
		{			
			OnVolumeChanged();
		}

		/// <summary>
		/// The icon is refreshed here because the mute flag changed inside the form, not through
		/// this control's Mute setter.
		/// </summary>
		private void dropDownForm_MuteChanged(object sender, EventArgs e)
		{
			OnMuteChanged();

			SetIcon();
		}


		protected override void OnMouseUp(MouseEventArgs me)
		{
			// The form is positioned again on every open because the button may have moved since
			// it was last shown. Activate gives the form focus, so that a later Deactivate can
			// hide it.
			PositionDropDownForm();

			dropDownForm.Show();

			dropDownForm.Activate();

			base.OnMouseUp(me);
		}


		private void PositionDropDownForm()
		{
			// Example: the button's origin maps to screen point (100,200) and its height is 24, so
			// the form opens at (100,224) with a fixed size of 74x43.
			System.Drawing.Point p = PointToScreen(System.Drawing.Point.Empty);
			dropDownForm.Left = p.X;
			dropDownForm.Top = p.Y + this.Height;
			dropDownForm.Size = new System.Drawing.Size(74,43);
		}


		private void SetIcon()
		{			
			// All five icon states get the same image, chosen only by the mute flag.
			ImageIcon = Mute ? ImageMuteOn : ImageMuteOff;
			ImageIconDisabled = Mute ? ImageMuteOn : ImageMuteOff;
			ImageIconDown = Mute ? ImageMuteOn : ImageMuteOff;
			ImageIconDownOver = Mute ? ImageMuteOn : ImageMuteOff;
			ImageIconOver = Mute ? ImageMuteOn : ImageMuteOff;
			RenderButton();
			Invalidate();
		}		
		
		public event System.EventHandler MuteChanged;
		public event System.EventHandler VolumeChanged;



		public void OnMuteChanged()
		{
			// The event is raised with this button as the sender. Nothing happens when no handler
			// is attached.
			if (MuteChanged != null)
				MuteChanged(this,new System.EventArgs());
		}

		public void OnVolumeChanged()
		{
			if (VolumeChanged != null)
				VolumeChanged(this,new System.EventArgs());
		}



		//** Properties					

		public int Maximum
		{
			// This control stores no copy of these values, so reads always reflect the form's
			// current state.
			get {return dropDownForm.Maximum;}
			set {dropDownForm.Maximum = value;}
		}

		public int Minimum
		{
			get {return dropDownForm.Minimum;}
			set {dropDownForm.Minimum = value;}
		}

		public int Value
		{
			get {return dropDownForm.Value;}
			set {dropDownForm.Value = value;}
		}

		public System.Drawing.Image ImageEmpty
		{
			get {return dropDownForm.ImageEmpty;}
			set {dropDownForm.ImageEmpty = value;}
		}

		public System.Drawing.Image ImageFull
		{
			get {return dropDownForm.ImageFull;}
			set {dropDownForm.ImageFull = value;}
		}

		public System.Drawing.Image ImageKnob
		{
			get {return dropDownForm.ImageKnob;}
			set {dropDownForm.ImageKnob = value;}
		}
		
		public System.Drawing.Image ImageMuteOn
		{
			get {return dropDownForm.ImageMuteOn;}
			set 
			{
				dropDownForm.ImageMuteOn = value;				
				SetIcon();
			}
		}

		public System.Drawing.Image ImageMuteOff
		{
			get {return dropDownForm.ImageMuteOff;}
			set 
			{
				dropDownForm.ImageMuteOff = value;				
				SetIcon();
			}
		}

		public bool Mute
		{
			get {return dropDownForm.Mute;}
			set 
			{
				dropDownForm.Mute = value;
				SetIcon();
			}
		}


		/// <summary>
		/// The drop-down form is disposed here because this control created it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			if (disposing && (dropDownForm != null))
				dropDownForm.Dispose();
				
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}

}
