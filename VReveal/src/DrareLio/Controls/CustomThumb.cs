/*
 * The thumb paints itself by copying, into its own background bitmap, the slice of a sibling named
 * "panelTrack" that lies under it, plus any overlapping marker picture boxes, so it looks
 * see-through over the track. Mouse down, up and move are passed on to the Traverse events only
 * while the inherited over flag is false; while it is true, a move resets the cursor instead.
 * Painting needs Parent to be set, and for markers needs Parent to be a CarmelTimeline. Base
 * painting runs only after the background bitmap has been filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;

namespace DrareLio.Controls
{
    public class CustomThumb : WelvifenButton
    {
        /// <summary>
        /// Backing delegates for the three Traverse events; the custom add and remove accessors
        /// combine handlers into these, and null means there is no subscriber.
        /// </summary>
        private MouseEventHandler TraverseMouseDownEvent;
        private MouseEventHandler TraverseMouseUpEvent;
        private MouseEventHandler TraverseMouseMoveEvent;

        public CustomThumb() : base()
        {
            // ImageLayout.None draws the background bitmap at its own size from the top-left,
            // matching the one-to-one pixel copies made in OnPaint.
            BackgroundImageLayout = ImageLayout.None;
        }

        public event MouseEventHandler TraverseMouseDown
        {
            add
            {
                TraverseMouseDownEvent += value;
            }
            remove
            {
                TraverseMouseDownEvent -= value;
            }
        }

        public event MouseEventHandler TraverseMouseUp
        {
            add
            {
                TraverseMouseUpEvent += value;
            }
            remove
            {
                TraverseMouseUpEvent -= value;
            }
        }

        public event MouseEventHandler TraverseMouseMove
        {
            add
            {
                TraverseMouseMoveEvent += value;
            }
            remove
            {
                TraverseMouseMoveEvent -= value;
            }
        }

        protected override void OnMouseDown( MouseEventArgs me )
        {
            // Call the base event first to preserve the default behavior.
            base.OnMouseDown( me );
            // Handlers fire only when over is false and at least one handler is attached; the null
            // check avoids invoking an empty delegate.
            if ( !over && ( TraverseMouseDownEvent != null ) )
            {
                TraverseMouseDownEvent( this, me );
            }
        }

        protected override void OnMouseUp( MouseEventArgs me )
        {
            // Call the base event first to preserve the default behavior.
            base.OnMouseUp( me );
            if ( !over && ( TraverseMouseUpEvent != null ) )
            {
                TraverseMouseUpEvent( this, me );
            }
        }

        protected override void OnMouseMove( MouseEventArgs me )
        {
            // Call the base event first to preserve the default behavior.
            base.OnMouseMove( me );
            // While over is true, the move is not passed on and the cursor goes back to the
            // default arrow.
            if ( over )
            {
                Cursor = Cursors.Default;
            }
            else if ( TraverseMouseMoveEvent != null )
            {
                TraverseMouseMoveEvent( this, me );
            }
        }

        protected override void OnPaint( PaintEventArgs pe )
        {
            if ( BackgroundImage == null )
            {
                // The bitmap is created at the control's current size on the first paint and is
                // reused on every later paint.
                BackgroundImage = new Bitmap( Width, Height );
            }

            Graphics gr = Graphics.FromImage( BackgroundImage );

            // Wherever neither the track nor a marker covers the thumb, the back colour is left
            // showing.
            gr.Clear( BackColor );

            // Siblings are matched by Name only, and every match is processed.
            foreach ( Control control in Parent.Controls )
            {
                if ( control.Name == "panelTrack" )
                {
                    Panel pnlTrack = (Panel) control;

                    Bitmap bmp = new Bitmap( pnlTrack.Width, pnlTrack.Height );
                    Rectangle rect = new Rectangle ( 0, 0, 
                                                        pnlTrack.Width,
                                                        pnlTrack.Height );

                    // The whole track is rendered off-screen so that the slice under the thumb can
                    // be copied out of it.
                    pnlTrack.DrawToBitmap( bmp, rect );

                    int drawX = 0;
                    int drawY = 0;

                    int drawWidth  = Width;
                    int drawHeight = Height;

                    // This is the thumb's top-left in track coordinates; for example, thumb Left
                    // 50 over track Left 20 copies from track x 30.
                    int areaX = Left - pnlTrack.Left;
                    int areaY = Top - pnlTrack.Top;

                    // A thumb that starts left of the track copies from the track's edge into the
                    // thumb at an offset; for example, areaX -5 gives drawX 5, areaX 0 and
                    // drawWidth Width-5.
                    if ( areaX < 0 )
                    {
                        drawX = Math.Abs ( areaX );

                        areaX = 0;
                        
                        drawWidth = drawWidth - drawX;
                    }

                    if ( areaY < 0 )
                    {
                        drawY = Math.Abs ( areaY );

                        areaY = 0;

                        drawHeight = drawHeight - areaY;
                    }
                    
                    gr.DrawImage ( bmp, drawX, drawY, 
                                        new Rectangle ( areaX, areaY, 
                                                        drawWidth, drawHeight ), 
                                                            GraphicsUnit.Pixel );

                    bmp.Dispose ( );

                    // This skips the marker checks for the track control.
                    continue;
                }
                
                if ( control.Name == "pictMarkerLeft" || 
                        control.Name == "pictMarkerRight" )
                {
                    // Horizontal overlap test: markers whose edges only touch the thumb's edges
                    // are not drawn.
                    if ( control.Left + control.Width > Left &&
                            control.Left < Left + Width )
                    {
                        PictureBox pict = (PictureBox) control;

                        // Parent must be a CarmelTimeline here.
                        if ( ( Parent as CarmelTimeline ).MarkersVisible &&
                                    pict.Image != null )
                        {
                            // areaWidth is the source x inside the marker image and drawX is where
                            // the marker starts inside the thumb; for example, marker Left 40,
                            // thumb Left 50 and Width 20 give areaWidth 10, drawX 0 and drawWidth
                            // 10.
                            int areaWidth  = Left - pict.Left;
                            int areaHeight = 0;

                            int drawX = pict.Left - Left;
                            int drawY = pict.Top - Top;

                            int drawWidth  = Width - areaWidth;
                            int drawHeight = Height - drawY;

                            if ( drawX < 0 )
                            {
                                drawX = 0;
                            }

                            if ( areaWidth < 0 )
                            {
                                areaWidth = 0;
                            }

                            // For example, marker Left 60 gives areaWidth 0 and drawX 10, and
                            // drawWidth is cut from 30 to 10 so that the copy stops at the thumb's
                            // right edge.
                            if ( drawWidth > Width - drawX )
                            {
                                drawWidth = Width - drawX;
                            }
                        
                            gr.DrawImage ( pict.Image, new Rectangle ( drawX, drawY, 
                                                                        drawWidth, drawHeight ), 
                                            new Rectangle ( areaWidth, areaHeight, 
                                                            drawWidth, drawHeight ), 
                                                                GraphicsUnit.Pixel );
                        }
                    }
                }
            }

            // The Graphics on the background bitmap is released before base painting uses that
            // bitmap.
            gr.Dispose ( );

            base.OnPaint( pe );
        }
    }
}
