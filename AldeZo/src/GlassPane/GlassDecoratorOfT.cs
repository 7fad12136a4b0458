/*
 * A busy overlay for a control. The constructor adds the overlay as a child of the wrapped
 * control, brings it to the front, and starts a 50 ms timer. Each tick fades a gray tint in and
 * turns a ring of white spokes drawn over a snapshot of the control. Undecorate swaps in a
 * fade-out timer and returns the wrapped control at once; when the tint reaches zero, the overlay
 * removes itself. Layout and move events on the wrapped control keep the overlay covering it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GlassPane
{
    public class GlassDecorator<T> : Control where T : Control
    {
        /// <summary>
        /// These tags mark which phase the current timer drives; Undecorate compares them by
        /// reference.
        /// </summary>
        private static object DECORATE = "1";
        private static object UNDECORATE = "2";

        Color decorationColor = Color.Black;
        /// <summary>
        /// Spin angle in degrees, advanced 5 per tick.
        /// </summary>
        int  rotationAngle;
        /// <summary>
        /// Tint opacity, kept between 0 and 150.
        /// </summary>
        int alpha;
        

        Brush backBrush;

        Timer t;
        Bitmap bitmap;
        T parentControll;
        /// <summary>
        /// The snapshot is taken on first paint at the overlay's size at that moment and is not
        /// retaken afterwards.
        /// </summary>
        public Bitmap Bitmap {
            get
            {
                if (bitmap == null)
                {
                    CreateBitmap();
                }
                return bitmap;
            }
            set
            {
                bitmap = value;
            }
        }

        /// <summary>
        /// Renders the wrapped control into a bitmap the size of the overlay.
        /// </summary>
        private void CreateBitmap()
        {
            bitmap = new Bitmap(Width, Height);
            parentControll.DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));
        }


        /// <summary>
        /// Paint order is snapshot, then the translucent tint over the whole area, then the spokes
        /// on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(Bitmap, 0, 0);
            backBrush = new SolidBrush(decorationColor);
            g.FillRectangle(backBrush, 0, 0, Width, Height);
            DrawDecoration(g);
            g.Flush();
        }

        /// <summary>
        /// The origin moves to the centre and is rotated by the current angle. The loop runs 13
        /// times at 30 degrees apart, so the first and last spokes overlap; each spoke runs from
        /// radius 5 to 25. ResetTransform keeps later drawing unrotated.
        /// </summary>
        private void DrawDecoration(Graphics g) //Desenha os traços que giram.
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TranslateTransform(Width / 2, Height / 2);
            g.RotateTransform(rotationAngle);
            for (int i = 0; i <= 12; ++i)
            {
                g.DrawLine(Pens.White, 5, 0, 25, 0);
                g.RotateTransform(30);
            }
            g.ResetTransform();
        }

        /// <summary>
        /// At 5 degrees per 50 ms tick the ring turns 100 degrees per second. 360 stays as it is,
        /// while 365 wraps to 5.
        /// </summary>
        private void UpdateSpinAngle()
        {
            rotationAngle += 5;
            if (rotationAngle > 360)
            {
                rotationAngle -= 360;
            }
        }

        /// <summary>
        /// Alpha goes 30, 60, 90, 120, 150 and then holds, so the fade-in takes five ticks (about
        /// 250 ms) while the spin continues.
        /// </summary>
        private void t_TickDecorate(object sender, EventArgs e)
        {
            

            UpdateSpinAngle();
            alpha += 30;
            if (alpha >= 150)
            {
                alpha = 150;
            }
            decorationColor = Color.FromArgb(alpha, Color.DarkGray);
            Refresh();
        }

        /// <summary>
        /// From 150 the tint reaches 0 after five ticks; the timer is then stopped and disposed,
        /// and the overlay detaches from the wrapped control.
        /// </summary>
        private void t_TickUndecorate(object sender, EventArgs e) 
        {
           
            UpdateSpinAngle();
            alpha -= 30;

            if (alpha <= 0)
            {
                alpha = 0;

                t.Stop();
                t.Dispose();

                parentControll.Controls.Remove(this);
            }

            decorationColor = Color.FromArgb(alpha, Color.DarkGray);
            Refresh();
        }
        private void OwnerLayoutChanged(Object sender, LayoutEventArgs e)
        {
            MoveGlassPane();
        }
        private void OwnerMoved(object sender, EventArgs e)
        {
            MoveGlassPane();
        }
        /// <summary>
        /// Disposes the overlay together with the wrapped control.
        /// </summary>
        private void OwnerClosed(object sender, EventArgs e)
        {
            base.Dispose();
        }

        /// <summary>
        /// Covers the wrapped control from its origin at the control's full size.
        /// </summary>
        private void MoveGlassPane() //Ajusta os tamanhos do 'Decorator', perante sua contraparte
        {
            this.Location = new Point(0,0);
            this.Width = parentControll.Width;
            this.Height = parentControll.Height;
        }

       /// <summary>
       /// A running fade-in is stopped first. The fade-out starts from the current alpha, so it is
       /// shorter if the fade-in had not finished.
       /// </summary>
       public Control Undecorate()
        {
            if (t.Tag == DECORATE)
            {
                t.Stop();
                t.Dispose();
            }
            t = new Timer();
            t.Interval = 50;
            t.Tag = UNDECORATE;
            t.Tick += new EventHandler(t_TickUndecorate);
            t.Start();
            return parentControll;
        }


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Handlers are attached before the overlay joins the wrapped control; adding it raises the
        /// control's Layout, which sizes the overlay through MoveGlassPane. BringToFront puts it
        /// above the existing children.
        /// </summary>
        public GlassDecorator(T control) {

            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            parentControll = control;
            // This style must be set before BackColor below, because WinForms rejects a
            // translucent back color without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);// Transparency			
            parentControll.Layout += new LayoutEventHandler(OwnerLayoutChanged);
            parentControll.Move += new EventHandler(OwnerMoved);
            parentControll.Disposed += new EventHandler(OwnerClosed);
            this.BackColor = Color.FromArgb(0, Color.White);
            decorationColor = BackColor;
            backBrush = new SolidBrush(decorationColor);
            t = new Timer();
            t.Interval = 50;
            t.Tag = DECORATE;
            t.Tick += new EventHandler(t_TickDecorate);
            parentControll.Controls.Add(this);
            this.BringToFront();
            t.Start();
        }

        #region DO NOT TOUCH

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
                if(components != null)
                    components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;

                // WS_EX_COMPOSITED, For Windows XP and later, this style paints all descendants 
                // of a window in bottom-to-top painting order using double-buffering.

                if (System.Environment.OSVersion.Version.Major > 5)
                {
                    // Applied only when the OS major version is above 5; otherwise the style is
                    // left as the base class sets it.
                    baseParams.ExStyle |= 0x02000000;
                }

                return baseParams;
            }
        }
    }
}
