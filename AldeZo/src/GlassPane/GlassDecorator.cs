/*
 * Covers a parent control with an overlay that shows a snapshot of the parent, fades a dark gray
 * tint in over it, and spins a ring of white spokes on top. The constructor adds the overlay to
 * the parent, hooks the parent's layout, move and dispose events, and starts a 50 ms timer that
 * raises the tint and repaints on each tick. Undecorate swaps in a second timer that lowers the
 * tint, and when the tint reaches zero it removes the overlay from the parent. Each paint draws
 * the cached snapshot first, then the tint, then the spinner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;


namespace GlassPane
{
    public class GlassDecorator : UserControl  
    {
        /// <summary>
        /// Tag markers that Undecorate compares by reference to tell which timer is running.
        /// </summary>
        private static Object DECORATE = "1", UNDECORATE = "2";
        private Control parentControll;
        private Timer t;
        private Brush backBrush;
        private int alpha;
        Color decorationColor = Color.Black;
        int rotationAngle;
        Bitmap bitmap;
        private System.ComponentModel.IContainer components;
        
        public GlassDecorator(Control control)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            parentControll = control;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            parentControll.Layout += new LayoutEventHandler(OwnerLayoutChanged);
            parentControll.Move += new EventHandler(OwnerMoved);
            parentControll.Disposed += new EventHandler(OwnerClosed);
            // The background is fully transparent, and alpha starts at 0, so the first decorate
            // tick gives a tint alpha of 30.
            this.BackColor = Color.FromArgb(0, Color.White);          
            decorationColor = this.BackColor;
            backBrush = new SolidBrush(decorationColor);
            t = new Timer();
            t.Interval = 50;
            t.Tag = DECORATE;
            t.Tick += new EventHandler(this.t_TickDecorate);
            // Adding the overlay to the parent and then calling BringToFront places it above the
            // parent's other children.
            parentControll.Controls.Add(this);
            this.BringToFront();
            t.Start();
        }        

        /// <summary>
        /// The snapshot is captured on first read and then reused, so later resizes do not refresh
        /// it; setting the property to null makes the next read capture it again.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                if (this.bitmap == null)
                {
                    CreateBitmap();
                }
                return bitmap;
            }
            set
            {
                this.bitmap = value;
            }
        }

        private void CreateBitmap()
        {
            this.bitmap = new Bitmap(this.Width, this.Height);
            // Renders the parent's current appearance into a bitmap the size of the overlay,
            // starting at the top-left corner.
            parentControll.DrawToBitmap(this.bitmap, new Rectangle(0, 0, Width, Height));     
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint the bitmap on the corresponding graphic object   
            Graphics g = e.Graphics;
            g.DrawImage(Bitmap,0,0); 
 
            // Paint the translucent overlay
            backBrush = new SolidBrush(decorationColor);
            g.FillRectangle(backBrush, 0, 0, Width, Height);
            DrawDecoration(g);
            g.Flush();           


        }

        private void DrawDecoration(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Moves the origin to the centre of the control so that the spokes rotate around it.
            g.TranslateTransform((float)(Width / 2), (float)(Height / 2));
            g.RotateTransform(rotationAngle);
           
            // The loop runs 13 times at 30 degrees each, so the thirteenth spoke redraws over the
            // first one after a full turn.
            for (int i = 0; i <= 12; i++)
            {
                g.DrawLine(Pens.White, 5, 0, 25, 0);
                g.RotateTransform(30);
            }
            // Clears the translation and rotation so that later drawing on this Graphics is not
            // shifted.
            g.ResetTransform();
        }

        private void UpdateSpinAngle()
        {
            // Each 50 ms tick turns the spinner 5 degrees. For example, 360 is kept as is, while
            // 365 wraps to 5.
            rotationAngle += 5;
            if (rotationAngle > 360)
                rotationAngle -= 360;
        }

        private void t_TickDecorate(object sender, EventArgs e)
        {
            UpdateSpinAngle();
            // Alpha goes 30, 60, 90, 120, 150 over five ticks and then stays capped at 150, while
            // the timer keeps spinning the spokes.
            alpha += 30;
            if (alpha>= 150)
            {
                alpha = 150;
            }
            decorationColor = Color.FromArgb(alpha, Color.DarkGray);
            Refresh();
        }

        private void t_TickUndecorate(object sender, EventArgs e)
        {
            UpdateSpinAngle();
            alpha -= 30;
            if (alpha <= 0)
            {
                alpha = 0;
                // From an alpha of 150, five ticks bring it to 0. The timer is stopped and
                // disposed, and the overlay is removed from the parent.
                t.Stop();
                t.Dispose();
                parentControll.Controls.Remove(this);
            }
            decorationColor = Color.FromArgb(alpha, Color.DarkGray);
            Refresh();
        }

        void OwnerLayoutChanged(object sender, LayoutEventArgs e)
        {
            MoveGlassPane();
        }

         void OwnerMoved(object sender, EventArgs e)
        {
            MoveGlassPane();
          
        }

         /// <summary>
         /// Disposes the overlay when the parent is disposed.
         /// </summary>
         void OwnerClosed(object sender, EventArgs e)
         {
             this.Dispose();
         }

        private void MoveGlassPane()
        {
            // Keeps the overlay at the parent's client origin and sized to the parent's full Width
            // and Height.
            this.Location = new Point(0, 0);
            this.Width = parentControll.Width;
            this.Height = parentControll.Height;
           
        }

        public Control Undecorate()
        {
           // Stops the fade-in timer so that the two timers do not both change alpha.
           if(t.Tag == DECORATE)
           {
                t.Stop();
                t.Dispose();
           }
           t = new Timer();
           t.Interval = 50;
           t.Tag = UNDECORATE;
           t.Tick += new EventHandler(this.t_TickUndecorate);
           t.Start();
           // Returns the parent so the caller can keep working with the control that was covered.
           return parentControll;
        }

       

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Sets WS_EX_COMPOSITED, so the window and its children are painted with double
                // buffering.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
