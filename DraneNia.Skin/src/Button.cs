using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	/// <summary>
	/// Skinned button drawn from the theme images ImageSet + "_up", "_over", "_down" and
	/// "_down_over", with an image, an overlay image and text laid out by TextImageRelation.
	/// With CheckOnClick a click toggles Checked; a RadioButton is checked by a click and unchecks
	/// the other RadioButton buttons of its parent.
	/// </summary>
	public class Button : Control, IButtonControl
	{
		/// <summary>
		/// Mouse state. The values index arrays ordered "_up", "_down", "_over".
		/// </summary>
		public enum State
		{
			Normal = 0,
			Down = 1,
			Over = 2
		}

		#region Fields
		private State _state = State.Normal;
		private bool _checked;
		private bool _checkOnClick;
		private bool _radioButton;
		private Image _image;
		private Image _imageDown;
		private Image _imageOver;
		private Image _overlayImage;
		private Size _imageSize = Size.Empty;
		private DialogResult _dialogResult = DialogResult.None;
		private ContentAlignment _textImageAlign = ContentAlignment.MiddleCenter;
		private TextImageRelation _textImageRelation = TextImageRelation.Overlay;
		#endregion Fields

		public event EventHandler CheckedChanged;

		#region Properties
		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				if (value && _radioButton && Parent != null)
				{
					foreach (System.Windows.Forms.Control sibling in Parent.Controls)
					{
						Button button = sibling as Button;
						if (button != null && button != this && button._radioButton)
							button.Checked = false;
					}
				}
				Invalidate();
				if (CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		public bool CheckOnClick
		{
			get { return _checkOnClick; }
			set { _checkOnClick = value; }
		}

		public bool RadioButton
		{
			get { return _radioButton; }
			set { _radioButton = value; }
		}

		public Image Image
		{
			get { return _image; }
			set { _image = value; Invalidate(); }
		}

		public Image ImageDown
		{
			get { return _imageDown; }
			set { _imageDown = value; Invalidate(); }
		}

		public Image ImageOver
		{
			get { return _imageOver; }
			set { _imageOver = value; Invalidate(); }
		}

		/// <summary>
		/// Drawn over the image, in the same rectangle.
		/// </summary>
		public Image OverlayImage
		{
			get { return _overlayImage; }
			set { _overlayImage = value; Invalidate(); }
		}

		/// <summary>
		/// Size the image is drawn at; empty means the image's own size.
		/// </summary>
		public Size ImageSize
		{
			get { return _imageSize; }
			set { _imageSize = value; Invalidate(); }
		}

		public DialogResult DialogResult
		{
			get { return _dialogResult; }
			set { _dialogResult = value; }
		}

		public ContentAlignment TextImageAlign
		{
			get { return _textImageAlign; }
			set { _textImageAlign = value; Invalidate(); }
		}

		public TextImageRelation TextImageRelation
		{
			get { return _textImageRelation; }
			set { _textImageRelation = value; Invalidate(); }
		}
		#endregion Properties

		#region Input
		protected override void OnClick(EventArgs e)
		{
			// A radio button is unchecked only by another button of its group.
			if (_checkOnClick)
				Checked = _radioButton || !_checked;
			Form form = FindForm();
			if (form != null && _dialogResult != DialogResult.None)
				form.DialogResult = _dialogResult;
			base.OnClick(e);
		}

		public void PerformClick()
		{
			if (Enabled)
				OnClick(EventArgs.Empty);
		}

		void IButtonControl.NotifyDefault(bool value)
		{
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetState(State.Over);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetState(State.Normal);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				SetState(State.Down);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			SetState(ClientRectangle.Contains(e.Location) ? State.Over : State.Normal);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		private void SetState(State state)
		{
			if (_state == state)
				return;
			_state = state;
			Invalidate();
		}
		#endregion Input

		#region Drawing
		protected override void OnPaint(PaintEventArgs pe)
		{
			bool down = _checked || _state == State.Down;
			bool over = _state == State.Over;
			ImageAttributes attr = Enabled || Theme == null ? null : Theme.Settings.DisabledImageAttr;
			Bitmap skin = Theme == null ? null : Theme.GetImage(ImageSet + (down ? (over ? "_down_over" : "_down") : (over ? "_over" : "_up")));
			// Without a hover image of its own, the state below it is brightened by the theme.
			if (skin == null && over && Theme != null)
			{
				skin = Theme.GetImage(ImageSet + (down ? "_down" : "_up"));
				if (Enabled)
					attr = Theme.Settings.OverImageAttr;
			}
			if (skin != null)
				Renderer.PreRender(pe.Graphics, Size, GetCorners(), skin, attr);

			Image image = (down && _imageDown != null) ? _imageDown : (over && _imageOver != null) ? _imageOver : _image;
			Image sized = image ?? _overlayImage;
			Size imageSize = sized == null ? Size.Empty : (_imageSize.IsEmpty ? sized.Size : _imageSize);
			Size textSize = Text == "" ? Size.Empty : Size.Ceiling(pe.Graphics.MeasureString(Text, Font));
			Rectangle area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			Rectangle[] rects = LayoutTextImage(area, imageSize, textSize);

			foreach (Image layer in new Image[] { image, _overlayImage })
			{
				if (layer != null)
					pe.Graphics.DrawImage(layer, rects[0], 0, 0, layer.Width, layer.Height, GraphicsUnit.Pixel, attr);
			}
			if (Text != "")
			{
				StringFormat format = Renderer.StringFormatFromAlignment(ContentAlignment.MiddleCenter);
				pe.Graphics.DrawString(Text, Font, new SolidBrush(Enabled ? ForeColor : Color.Gray), rects[1], format);
			}
		}

		/// <summary>
		/// Returns the image and text rectangles. Overlay aligns each part on its own; the other
		/// relations align the pair as one block and centre each part in its slot of the block.
		/// </summary>
		private Rectangle[] LayoutTextImage(Rectangle area, Size image, Size text)
		{
			TextImageRelation relation = _textImageRelation;
			bool horizontal = relation == TextImageRelation.ImageBeforeText || relation == TextImageRelation.TextBeforeImage;
			bool vertical = relation == TextImageRelation.ImageAboveText || relation == TextImageRelation.TextAboveImage;
			if (!horizontal && !vertical)
			{
				return new Rectangle[] {
					new Rectangle(Renderer.Align(_textImageAlign, area, image), image),
					new Rectangle(Renderer.Align(_textImageAlign, area, text), text) };
			}

			bool textFirst = relation == TextImageRelation.TextBeforeImage || relation == TextImageRelation.TextAboveImage;
			Size first = textFirst ? text : image;
			Size blockSize = horizontal
				? new Size(image.Width + text.Width, Math.Max(image.Height, text.Height))
				: new Size(Math.Max(image.Width, text.Width), image.Height + text.Height);
			Rectangle block = new Rectangle(Renderer.Align(_textImageAlign, area, blockSize), blockSize);
			Rectangle slot1 = horizontal
				? new Rectangle(block.X, block.Y, first.Width, block.Height)
				: new Rectangle(block.X, block.Y, block.Width, first.Height);
			Rectangle slot2 = horizontal
				? new Rectangle(slot1.Right, block.Y, block.Width - first.Width, block.Height)
				: new Rectangle(block.X, slot1.Bottom, block.Width, block.Height - first.Height);
			Rectangle imageSlot = textFirst ? slot2 : slot1;
			Rectangle textSlot = textFirst ? slot1 : slot2;
			return new Rectangle[] {
				new Rectangle(Renderer.Align(ContentAlignment.MiddleCenter, imageSlot, image), image),
				new Rectangle(Renderer.Align(ContentAlignment.MiddleCenter, textSlot, text), text) };
		}
		#endregion Drawing
	}
}
