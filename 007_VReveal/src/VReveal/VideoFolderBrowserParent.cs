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
            PaintChildren(this, e.Graphics);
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
