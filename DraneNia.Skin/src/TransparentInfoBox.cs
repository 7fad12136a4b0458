/*
 * Paints an info box on a transparent control: the "infobox" skin is drawn first, then Text is
 * centered over it, and the base client painting runs last.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DraneNia.Skin
{
	public class TransparentInfoBox : TransparentControl
	{
		public TransparentInfoBox()
		{
			
		}
		
		public override void OnPaintClient(PaintEventArgs pe)
		{
			PreRender(pe.Graphics, "infobox", null);
			PaintText(pe.Graphics);
			
			base.OnPaintClient(pe);
		}
		
		private void PaintText(Graphics gr)
		{			
			gr.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			// Centered in both directions within the client rectangle.
			StringFormat format = new StringFormat();
			
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			
			gr.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), this.ClientRectangle, format);
		}		
	}
}
