using System.Windows.Forms;
using DraneNia.Skin;
using Control = System.Windows.Forms.Control;
using System.Drawing;

namespace VReveal
{
	/// <summary>
	/// Since napa_window needs a fixed size and will not hold two controls, we have to
	/// add a parent control that will hold the two. The two controls will swap in and out
	/// without flashing.
	/// </summary>
	public class VideoFolderBrowserParent : DraneNia.Skin.UserControl
	{
		public VideoFolderBrowserParent()
		{
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				// WS_CLIPCHILDREN causes us to not draw over other child controls
				createParams.Style &= ~0x2000000;     // (the opposite of transparent)
				return createParams;
			}
		}

        protected override void OnPaint(PaintEventArgs e)
        {
            bool painting = _paintingChild;
            _paintingChild = true;
            PaintChildren(this, e.Graphics);
            _paintingChild = painting;
        }

        private bool _paintingChild;

        /// <summary>
        /// Under X11 (Mono) a child window hides what its parent draws there, so an opaque child
        /// paints its own area through this: the parent's background and children, shifted and
        /// clipped to the child.
        /// </summary>
        internal static void PaintChild(Control child, PaintEventArgs e)
        {
            Control ancestor = child.Parent;
            while (ancestor != null && !(ancestor is VideoFolderBrowserParent))
                ancestor = ancestor.Parent;
            VideoFolderBrowserParent parent = ancestor as VideoFolderBrowserParent;
            if (parent == null || parent._paintingChild)
                return;
            Point offset = parent.PointToClient(child.PointToScreen(Point.Empty));
            Rectangle clip = e.ClipRectangle;
            clip.Offset(offset);
            e.Graphics.TranslateTransform(-offset.X, -offset.Y);
            PaintEventArgs pe = new PaintEventArgs(e.Graphics, clip);
            parent.OnPaintBackground(pe);
            parent.OnPaint(pe);
            e.Graphics.TranslateTransform(offset.X, offset.Y);
        }

        /// <summary>
        /// The children's windows get the parent's invalid areas too, since they paint them.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            foreach (Control child in Controls)
            {
                Rectangle r = Rectangle.Intersect(e.InvalidRect, child.Bounds);
                if (!r.IsEmpty)
                {
                    r.Offset(-child.Left, -child.Top);
                    child.Invalidate(r, true);
                }
            }
        }

        private void PaintChildren(Control parentControl, Graphics gr)
		{
			// Walk from the last child to the first so the bottom of the z-order is drawn first
			// and index 0, the topmost, is drawn last over it.
			for (int i = parentControl.Controls.Count - 1; i >= 0; --i)
			{
				Control child = parentControl.Controls[i];
				// Save the clip so one child's bounds do not narrow the clip for its siblings.
				Region oldClip = gr.Clip;
				gr.IntersectClip(child.Bounds);

				if (child.Visible && !gr.IsVisibleClipEmpty)
				{
					// Shift the origin so each child paints in its own coordinates, starting at
					// 0,0.
					gr.TranslateTransform(child.Left, child.Top);

					if (child is ISkinnedControl)
					{
						(child as ISkinnedControl).OnPaintClient(new PaintEventArgs(gr, new Rectangle(0, 0, child.Width, child.Height)));
					}

					PaintChildren(child, gr);

					// Undo the shift only after the grandchildren have been painted.
					gr.TranslateTransform(-1f * child.Left, -1f * child.Top);
				}

				gr.Clip = oldClip;
            }
        }
	}
}
