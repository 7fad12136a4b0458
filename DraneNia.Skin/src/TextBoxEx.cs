using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	/// <summary>
	/// Skinned text box: the theme image ImageSet ("textbox") framed by TextBoxCorners, with a
	/// borderless TextBox inside the corners. The inner box holds the text, and its text and key
	/// events are raised as this control's own, with the same event arguments.
	/// </summary>
	public class TextBoxEx : Control
	{
		protected TextBox textBox = new TextBox();
		private Bitmap _back;

		public TextBoxEx()
		{
			ImageSet = "textbox";
			textBox.BorderStyle = BorderStyle.None;
			// The box's own text colour, not the one a dialog's ForeColor hands down.
			textBox.ForeColor = SystemColors.WindowText;
			textBox.TextChanged += delegate(object sender, EventArgs e) { OnTextChanged(e); };
			textBox.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
			textBox.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
			textBox.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
			textBox.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e) { OnPreviewKeyDown(e); };
			Controls.Add(textBox);
		}

		#region Properties
		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public bool ReadOnly
		{
			get { return textBox.ReadOnly; }
			set { textBox.ReadOnly = value; }
		}

		public int MaxLength
		{
			get { return textBox.MaxLength; }
			set { textBox.MaxLength = value; }
		}

		public bool Multiline
		{
			get { return textBox.Multiline; }
			set { textBox.Multiline = value; PerformLayout(); }
		}

		public char PasswordChar
		{
			get { return textBox.PasswordChar; }
			set { textBox.PasswordChar = value; }
		}

		public bool UseSystemPasswordChar
		{
			get { return textBox.UseSystemPasswordChar; }
			set { textBox.UseSystemPasswordChar = value; }
		}

		public HorizontalAlignment TextAlign
		{
			get { return textBox.TextAlign; }
			set { textBox.TextAlign = value; }
		}

		public int TextLength
		{
			get { return textBox.TextLength; }
		}
		#endregion Properties

		/// <summary>
		/// Returns true if the key, with the current Shift state, types a character that a Windows
		/// file name cannot hold. Braces are refused too; keys typing no character are allowed.
		/// </summary>
		public static bool InvalidFileNameKeyValue(int keyValue)
		{
			char ch = KeyChar(keyValue, (ModifierKeys & Keys.Shift) == Keys.Shift);
			// Path.GetInvalidFileNameChars lists only '/' under Mono, so the Windows set is written out.
			return ch >= '!' && "\"<>|:*?\\/{}".IndexOf(ch) >= 0;
		}

		/// <summary>
		/// Character a key types on a US keyboard, or '\0' for a key that types none.
		/// </summary>
		private static char KeyChar(int key, bool shift)
		{
			if (key >= (int)Keys.D0 && key <= (int)Keys.D9)
				return shift ? ")!@#$%^&*("[key - (int)Keys.D0] : (char)key;
			if (key >= (int)Keys.A && key <= (int)Keys.Z)
				return (char)key;
			if (key >= (int)Keys.NumPad0 && key <= (int)Keys.NumPad9)
				return (char)('0' + key - (int)Keys.NumPad0);
			int index = Array.IndexOf(new int[] { 0x20, 0x6A, 0x6B, 0x6D, 0x6E, 0x6F, 0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE, 0xE2 }, key);
			if (index < 0)
				return '\0';
			return (shift ? " *+-./:+<_>?~{|}\"|" : " *+-./;=,-./`[\\]'\\")[index];
		}

		public override Color ForeColor
		{
			get { return textBox.ForeColor; }
			set { textBox.ForeColor = value; }
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			textBox.Focus();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			Padding corners = Theme == null ? Padding.Empty : GetCorners();
			textBox.Width = Width - corners.Horizontal;
			if (textBox.Multiline)
				textBox.Height = Height - corners.Vertical;
			textBox.Location = new Point(corners.Left, textBox.Multiline ? corners.Top : (Height - textBox.Height) / 2);
			base.OnLayout(levent);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (Theme == null)
				return;
			PreRender(ref _back, ImageSet, null);
			if (_back != null)
				Renderer.DrawImage(pe.Graphics, _back, ClientRectangle, ClientRectangle,
					Enabled ? null : Theme.Settings.DisabledImageAttr);
		}
	}
}
