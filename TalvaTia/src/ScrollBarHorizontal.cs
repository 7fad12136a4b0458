/*
 * Provides a horizontal scroll bar that can be skinned with bitmaps, built on ScrollBarCommon. The
 * constructor sets the inherited orientation, and each property maps left/right names onto
 * inherited fields named top/bottom, so both orientations keep their images in the same shared
 * fields. Each _Down and _Over getter falls back to the plain image when no variant is set.
 * Assigning the track background also sets the bar's Height from that bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalvaTia
{
	public class ScrollBarHorizontal : ScrollBarCommon
	{
		#region constructor
		public ScrollBarHorizontal(Control control) : base(control)
		{ 
			// Sets the orientation field that this class shares with ScrollBarCommon; the enum
			// name is spelled as declared.
			orientation = SrollBarOrientation.Horizontal; 
		}
		#endregion
		#region images
		public Bitmap Image_ScrollBack
		{
			get { return _image_ScrollBack; }
			// A null image clears the background but leaves Height unchanged; a bitmap 17 pixels
			// high makes Height 17.
			set { _image_ScrollBack = value; if (value!=null) Height = value.Height; }
		}
		public Bitmap Image_ScrollLeft
		{
			// The left arrow is stored in the inherited top field, so it is the same image slot
			// that a vertical bar uses for its top arrow.
			get { return _image_ScrollTop; }
			set { _image_ScrollTop = value; }
		}
		public Bitmap Image_ScrollLeft_Down
		{
			// Returns the pressed image if one is set, otherwise the plain left arrow; it can
			// still be null when neither is set.
			get { if (_image_ScrollTop_Down!=null) return _image_ScrollTop_Down; return _image_ScrollTop; }
			set { _image_ScrollTop_Down = value; }
		}
		public Bitmap Image_ScrollLeft_Over
		{
			get { if (_image_ScrollTop_Over!=null) return _image_ScrollTop_Over; return _image_ScrollTop; }
			set { _image_ScrollTop_Over = value; }
		}
		public Bitmap Image_ScrollRight
		{
			// The right arrow shares the inherited bottom field.
			get { return _image_ScrollBottom; }
			set { _image_ScrollBottom = value; }
		}
		public Bitmap Image_ScrollRight_Down
		{
			get { if (_image_ScrollBottom_Down!=null) return _image_ScrollBottom_Down; return _image_ScrollBottom; }
			set { _image_ScrollBottom_Down = value; }
		}
		public Bitmap Image_ScrollRight_Over
		{
			get { if (_image_ScrollBottom_Over!=null) return _image_ScrollBottom_Over; return _image_ScrollBottom; }
			set { _image_ScrollBottom_Over = value; }
		}

		public Bitmap Image_ScrollerLeft
		{
			// The left end cap of the thumb uses the inherited scroller-top field.
			get { return _image_ScrollerTop; }
			set { _image_ScrollerTop = value; }
		}
		public Bitmap Image_ScrollerLeft_Down
		{
			get { if (_image_ScrollerTop_Down!=null) return _image_ScrollerTop_Down; return _image_ScrollerTop; }
			set { _image_ScrollerTop_Down = value; }
		}
		public Bitmap Image_ScrollerLeft_Over
		{
			get { if (_image_ScrollerTop_Over!=null) return _image_ScrollerTop_Over; return _image_ScrollerTop; }
			set { _image_ScrollerTop_Over = value; }
		}
		public Bitmap Image_ScrollerRight
		{
			get { return _image_ScrollerBottom; }
			set { _image_ScrollerBottom = value; }
		}
		public Bitmap Image_ScrollerRight_Down
		{
			get { if (_image_ScrollerBottom_Down!=null) return _image_ScrollerBottom_Down; return _image_ScrollerBottom; }
			set { _image_ScrollerBottom_Down = value; }
		}
		public Bitmap Image_ScrollerRight_Over
		{
			get { if (_image_ScrollerBottom_Over!=null) return _image_ScrollerBottom_Over; return _image_ScrollerBottom; }
			set { _image_ScrollerBottom_Over = value; }
		}
		public Bitmap Image_ScrollerMid
		{
			// The middle piece of the thumb has no left/right mapping and uses its field directly.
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
			// The thumb's background image; its _Down and _Over getters below fall back to this
			// image the same way.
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
