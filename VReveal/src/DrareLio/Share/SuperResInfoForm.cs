/*
 * Shows a borderless popup with a sizing frame, shared through one static instance, that hides
 * itself when clicked or when it loses focus. GetInstance returns the cached form, or builds a new
 * one when the application culture has changed, so localized resources are loaded again. Showing
 * the form gives it focus, which is what later lets the LostFocus handler close it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VReveal.Tools;
using System.Globalization;

namespace DrareLio.Share
{
	/// <summary>
	/// Description résumée de SuperResInfoForm.
	/// </summary>
	public class SuperResInfoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Culture seen by the last GetInstance call. It is null until the first call, which adopts
		/// the current culture without rebuilding the form.
		/// </summary>
		private static System.Globalization.CultureInfo localisation = null;
		/// <summary>
		/// Built when the type is first used, so the first GetInstance call returns this object
		/// unless the culture check below replaces it.
		/// </summary>
		private static SuperResInfoForm instance = new SuperResInfoForm();


		private System.ComponentModel.IContainer components;
		private DrareLio.Controls.LabelIgnoreMouse labelFeatures;
		private DrareLio.Controls.LabelIgnoreMouse label2;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse1;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse2;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse3;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse4;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse5;
		private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse6;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;

		/// <summary>
		/// Renvoie l'instance du projet.
		/// </summary>
		public static SuperResInfoForm GetInstance()
		{
			// Met à jour la fenêtre en cas de changement de la langue de Windows.
			if (localisation == null)
			{
				localisation = Application.CurrentCulture;
			}
			// After a culture change the existing form still holds text in the previous language,
			// and a fresh instance reloads resources for the new one.
			if (localisation != Application.CurrentCulture)
			{
				localisation = Application.CurrentCulture;
				instance = new SuperResInfoForm();
			}

			return instance;
		}

		/// <summary>
		/// Constructeur de SuperResInfoForm
		/// </summary>
		private SuperResInfoForm()
		{

			// Requis pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
			this.Click += SuperResInfoForm_Click;
			this.LostFocus += SuperResInfoForm_LostFocus;
		}

		private void SuperResInfoForm_Click(object sender, EventArgs e)
		{
			Visible = false;
		}

		private void SuperResInfoForm_LostFocus(object sender, EventArgs e)
		{
			Visible = false;
		}

		// Get the focus when the InfoForm is shown
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (this.Visible == true)
			{	
				// Without focus the form would never raise LostFocus, so it would stay open until
				// clicked.
				this.Focus();
			}
		}


		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
		}
		protected override CreateParams CreateParams
		{
			get
			{
				const int WS_THICKFRAME = 0x00040000;
				CreateParams cp = base.CreateParams;
				// Adds a sizing frame style to the window even though FormBorderStyle is None.
				cp.Style |= WS_THICKFRAME;
				return cp;
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuperResInfoForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.labelIgnoreMouse6 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse5 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse4 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse3 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelFeatures = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelIgnoreMouse2 = new DrareLio.Controls.LabelIgnoreMouse();
			this.label2 = new DrareLio.Controls.LabelIgnoreMouse();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			this.pictureBox1.Font = null;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleDescription = null;
			this.pictureBox2.AccessibleName = null;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			this.pictureBox2.Font = null;
			this.pictureBox2.ImageLocation = null;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.AccessibleDescription = null;
			this.pictureBox3.AccessibleName = null;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = global::DrareLio.Properties.Resources.bullet;
			this.pictureBox3.Font = null;
			this.pictureBox3.ImageLocation = null;
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// labelIgnoreMouse6
			// 
			this.labelIgnoreMouse6.AccessibleDescription = null;
			this.labelIgnoreMouse6.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse6, "labelIgnoreMouse6");
			this.labelIgnoreMouse6.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse6.Name = "labelIgnoreMouse6";
			this.labelIgnoreMouse6.ReceiveMouseEvents = false;
			// 
			// labelIgnoreMouse5
			// 
			this.labelIgnoreMouse5.AccessibleDescription = null;
			this.labelIgnoreMouse5.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse5, "labelIgnoreMouse5");
			this.labelIgnoreMouse5.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse5.Name = "labelIgnoreMouse5";
			this.labelIgnoreMouse5.ReceiveMouseEvents = false;
			// 
			// labelIgnoreMouse4
			// 
			this.labelIgnoreMouse4.AccessibleDescription = null;
			this.labelIgnoreMouse4.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse4, "labelIgnoreMouse4");
			this.labelIgnoreMouse4.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse4.Name = "labelIgnoreMouse4";
			this.labelIgnoreMouse4.ReceiveMouseEvents = false;
			// 
			// labelIgnoreMouse1
			// 
			this.labelIgnoreMouse1.AccessibleDescription = null;
			this.labelIgnoreMouse1.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse1, "labelIgnoreMouse1");
			this.labelIgnoreMouse1.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse1.Name = "labelIgnoreMouse1";
			this.labelIgnoreMouse1.ReceiveMouseEvents = false;
			// 
			// labelIgnoreMouse3
			// 
			this.labelIgnoreMouse3.AccessibleDescription = null;
			this.labelIgnoreMouse3.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse3, "labelIgnoreMouse3");
			this.labelIgnoreMouse3.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse3.Name = "labelIgnoreMouse3";
			this.labelIgnoreMouse3.ReceiveMouseEvents = false;
			// 
			// labelFeatures
			// 
			this.labelFeatures.AccessibleDescription = null;
			this.labelFeatures.AccessibleName = null;
			resources.ApplyResources(this.labelFeatures, "labelFeatures");
			this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
			this.labelFeatures.Name = "labelFeatures";
			this.labelFeatures.ReceiveMouseEvents = false;
			// 
			// labelIgnoreMouse2
			// 
			this.labelIgnoreMouse2.AccessibleDescription = null;
			this.labelIgnoreMouse2.AccessibleName = null;
			resources.ApplyResources(this.labelIgnoreMouse2, "labelIgnoreMouse2");
			this.labelIgnoreMouse2.BackColor = System.Drawing.Color.Transparent;
			this.labelIgnoreMouse2.Name = "labelIgnoreMouse2";
			this.labelIgnoreMouse2.ReceiveMouseEvents = false;
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			this.label2.ReceiveMouseEvents = false;
			// 
			// SuperResInfoForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelIgnoreMouse6);
			this.Controls.Add(this.labelIgnoreMouse5);
			this.Controls.Add(this.labelIgnoreMouse4);
			this.Controls.Add(this.labelIgnoreMouse1);
			this.Controls.Add(this.labelIgnoreMouse3);
			this.Controls.Add(this.labelFeatures);
			this.Controls.Add(this.labelIgnoreMouse2);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SuperResInfoForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
