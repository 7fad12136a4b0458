/*
 * Provides a vertical scroll bar that can be skinned with bitmaps, built on ScrollBarCommon. The
 * constructor sets the inherited orientation, and each property reads and writes the inherited
 * image fields directly under their top/bottom names. Each _Down and _Over getter returns its
 * variant if set and otherwise the plain image, so a skin only has to supply the states it draws
 * differently. Assigning the track background also sets the bar's Width from that bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
	public class ScrollBarVertical : ScrollBarCommon
	{
		#region constructor
		public ScrollBarVertical(Control control) : base(control)
		{ 
			// Sets the shared orientation field; the enum name is spelled as declared.
			orientation = SrollBarOrientation.Vertical; 
		}
		#endregion
		#region images
		public Bitmap Image_ScrollBack
		{
			get { return _image_ScrollBack; }
			// A null image leaves Width unchanged; a bitmap 17 pixels wide makes Width 17.
			set { _image_ScrollBack = value; if (value!=null) Width = value.Width; }
		}
		public Bitmap Image_ScrollTop
		{
			get { return _image_ScrollTop; }
			set { _image_ScrollTop = value; }
		}
		public Bitmap Image_ScrollTop_Down
		{
			// With no pressed image set, returns the plain top arrow, which may itself be null.
			get { if (_image_ScrollTop_Down!=null) return _image_ScrollTop_Down; return _image_ScrollTop; }
			set { _image_ScrollTop_Down = value; }
		}
		public Bitmap Image_ScrollTop_Over
		{
			get { if (_image_ScrollTop_Over!=null) return _image_ScrollTop_Over; return _image_ScrollTop; }
			set { _image_ScrollTop_Over = value; }
		}
		public Bitmap Image_ScrollBottom
		{
			// The down arrow's image; its two getters below fall back to it.
			get { return _image_ScrollBottom; }
			set { _image_ScrollBottom = value; }
		}
		public Bitmap Image_ScrollBottom_Down
		{
			get { if (_image_ScrollBottom_Down!=null) return _image_ScrollBottom_Down; return _image_ScrollBottom; }
			set { _image_ScrollBottom_Down = value; }
		}
		public Bitmap Image_ScrollBottom_Over
		{
			get { if (_image_ScrollBottom_Over!=null) return _image_ScrollBottom_Over; return _image_ScrollBottom; }
			set { _image_ScrollBottom_Over = value; }
		}

		public Bitmap Image_ScrollerTop
		{
			// The top end cap of the thumb; the same field holds the left cap on a horizontal bar.
			get { return _image_ScrollerTop; }
			set { _image_ScrollerTop = value; }
		}
		public Bitmap Image_ScrollerTop_Down
		{
			get { if (_image_ScrollerTop_Down!=null) return _image_ScrollerTop_Down; return _image_ScrollerTop; }
			set { _image_ScrollerTop_Down = value; }
		}
		public Bitmap Image_ScrollerTop_Over
		{
			get { if (_image_ScrollerTop_Over!=null) return _image_ScrollerTop_Over; return _image_ScrollerTop; }
			set { _image_ScrollerTop_Over = value; }
		}
		public Bitmap Image_ScrollerBottom
		{
			get { return _image_ScrollerBottom; }
			set { _image_ScrollerBottom = value; }
		}
		public Bitmap Image_ScrollerBottom_Down
		{
			get { if (_image_ScrollerBottom_Down!=null) return _image_ScrollerBottom_Down; return _image_ScrollerBottom; }
			set { _image_ScrollerBottom_Down = value; }
		}
		public Bitmap Image_ScrollerBottom_Over
		{
			get { if (_image_ScrollerBottom_Over!=null) return _image_ScrollerBottom_Over; return _image_ScrollerBottom; }
			set { _image_ScrollerBottom_Over = value; }
		}
		public Bitmap Image_ScrollerMid
		{
			// The middle piece of the thumb, with the same fallback rule for its pressed and hover
			// states.
			get { return _image_ScrollerMid; }
			set { _image_ScrollerMid = value; }
		}
		public Bitmap Image_ScrollerMid_Down
		{
			get { if (_image_ScrollerMid_Down!=null) return _image_ScrollerMid_Down; return _image_ScrollerMid; }
			set { _image_ScrollerMid_Down = value; }
		}
		public Bitmap Image_ScrollerMid_Over
		{
			get { if (_image_ScrollerMid_Over!=null) return _image_ScrollerMid_Over; return _image_ScrollerMid; }
			set { _image_ScrollerMid_Over = value; }
		}
		public Bitmap Image_ScrollerBack
		{
			// Background image of the thumb.
			get { return _image_ScrollerBack; }
			set { _image_ScrollerBack = value; }
		}
		public Bitmap Image_ScrollerBack_Down
		{
			get { if (_image_ScrollerBack_Down!=null) return _image_ScrollerBack_Down; return _image_ScrollerBack; }
			set { _image_ScrollerBack_Down = value; }
		}
		public Bitmap Image_ScrollerBack_Over
		{
			get { if (_image_ScrollerBack_Over!=null) return _image_ScrollerBack_Over; return _image_ScrollerBack; }
			set { _image_ScrollerBack_Over = value; }
		}
		#endregion
	}
}
