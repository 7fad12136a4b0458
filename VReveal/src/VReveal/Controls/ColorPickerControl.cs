/*
 * A clickable swatch that keeps its chosen color in BackColor. A click opens a full color dialog
 * seeded with that color; on OK the setter repaints and ColorChanged fires. Painting fills with
 * the color and adds a translucent white outline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DraneNia.Skin;

namespace VReveal.Controls
{
	public class ColorPickerControl : DraneNia.Skin.Control
	{
		Pen pen;
		public ColorPickerControl()
		{
			Color color = Color.FromArgb( 200, Color.White );
			// Alpha 200 of 255 lets the fill show slightly through the border.
			pen = new Pen( color, 1 );
		}

		public event EventHandler ColorChanged;

		protected override void OnClick( EventArgs e )
		{
			ColorDialog dialog = new ColorDialog();
			dialog.FullOpen = true;
			dialog.Color = this.BackColor;
			
			DialogResult result = dialog.ShowDialog();
			if( result == DialogResult.OK )
			{
				this.SelectedColor = dialog.Color;
				if( this.ColorChanged != null )
					this.ColorChanged( this, null );
			}
		}

		public Color SelectedColor
		{
			get { return this.BackColor; }
			set { this.BackColor = value; Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			e.Graphics.Clear( this.BackColor );
			// Width-1 and Height-1 keep the one-pixel outline inside the client area.
			e.Graphics.DrawRectangle( pen, 0, 0, this.Width-1, this.Height-1 );
		}
	}
}
