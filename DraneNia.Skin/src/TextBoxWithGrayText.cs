/*
 * Keeps the real value in the text field and shows TextGray in dark gray in the inner textBox
 * while that value is blank and the box lacks focus. On focus, the real value is put back in
 * black. TextChanged and Leave copy the inner text into the field but map text equal to TextGray
 * to an empty value, so the placeholder never becomes the value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace DraneNia.Skin
{	
	/// <summary>
	/// TextBoxWithGrayText Control
	/// </summary>
	public class TextBoxWithGrayText : TextBoxEx
	{
		#region Text
		/// <summary>
		/// This holds the value exposed by Text, which can differ from the inner textBox while the
		/// placeholder is shown.
		/// </summary>
		string text = "";
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Bindable(true)]
		public override string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.textBox.Text = value;
				this.text = value;				
			}
		}
		#endregion

		#region TextBoxWithGrayText
		public TextBoxWithGrayText()
		{
			this.textBox.TextChanged += new EventHandler(textBox_TextChanged);
			this.textBox.GotFocus += new EventHandler(textBox_GotFocus);						
			this.textBox.Leave += new EventHandler(textBox_Leave);
			
			this.GotFocus += new EventHandler(textBox_GotFocus);						
			// The wrapper's own focus and leave events are routed to the same handlers as those of
			// the inner box.
			this.Leave += new EventHandler(textBox_Leave);
			
			this.UpdateGrayText();
		}

		void textBox_Leave(object sender, EventArgs e)
		{	
			// Typing exactly the TextGray string is therefore treated the same as an empty value.
			this.text = this.textBox.Text.Equals(this.TextGray) ? "" : this.textBox.Text;
			this.Enabled = false;
			this.Enabled = true;
			this.UpdateGrayText();

		}

		void textBox_GotFocus(object sender, EventArgs e)
		{			
			this.UpdateGrayText();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.UpdateGrayText();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			this.textBox.Enabled = false;
			this.textBox.Enabled = true;
		}
		
		void UpdateGrayText()
		{
			// When the box is unfocused and holds real text, nothing is changed, so the typed text
			// stays visible.
			if(this.textBox.Focused)
			{
				this.textBox.ForeColor = Color.Black;
				this.textBox.Text = text;
			}
			else if(text.Trim().Length == 0)
			{
				this.textBox.Text = this.TextGray;
				this.textBox.ForeColor = Color.DarkGray;
			}
			this.Invalidate();
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			this.text = this.textBox.Text.Equals(this.TextGray) ? "" : this.textBox.Text;
		}
		#endregion

		#region TextGray
		string _textGray = "";
		public string TextGray
		{
			get{ return _textGray; }
			set
			{
				_textGray = value;
				this.Invalidate();
			}
		}
		#endregion
		
		private void InitializeComponent() 
		{
			this.SuspendLayout();
			// 
			// TextBoxWithGrayText
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "TextBoxWithGrayText";
			this.ResumeLayout(false);
			this.PerformLayout();
		
		}

	}
}
