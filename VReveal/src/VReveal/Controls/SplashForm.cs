/*
 * Shows a splash window on its own STA background thread with its own message loop, so the
 * application thread can go on loading. ShowSplash starts that thread and blocks until the form's
 * Shown event. ShowForm builds the form, whose background art and animation frames depend on
 * Program.LlanoGPUVisionDetected. HideSplash later has the splash thread set opacity to zero and
 * stop the animation, and the FadeOutComplete handler closes the form and ends the loop. The
 * static fields are shared by both threads. While the splash is up, a timer polls the core init
 * status and paints a localized outlined message into the background image once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace VReveal.Controls
{
    public class SplashForm : DraneNia.Skin.TransparentControl
    {
        /// <summary>
        /// The one splash form, set on the splash thread and cleared when it closes or its loop
        /// ends; ShowSplash treats a non-null value as a splash already running.
        /// </summary>
        private static SplashForm _instance;
        /// <summary>
        /// Carries the argument of ShowSplash to the splash thread, whose ThreadStart entry point
        /// takes no parameters.
        /// </summary>
        private static bool _premium;
        private DraneNia.Skin.vRevealTheme.Theme theme1;
        private Container components;
        private AdvancedPictureBox animation;
        private System.Windows.Forms.Timer timer1;
        private static Thread splashThread;
        /// <summary>
        /// Signalled from the form's Shown event; ShowSplash waits on it.
        /// </summary>
        private static ManualResetEvent _splashShown = new ManualResetEvent(false);

        /// <summary>
        /// Kept after construction because DrawOptimizingText paints the message straight onto this
        /// image.
        /// </summary>
        private Image _backImage;
        /// <summary>
        /// Limits the timer to drawing the message once.
        /// </summary>
        private bool _messageShown;

        protected SplashForm(bool premium)
        {
            this.InitializeComponent();
            this.TopLevel = true;
            Boolean Visionsplash = Program.LlanoGPUVisionDetected;

            if (Visionsplash)
            {
                _backImage = VReveal.Properties.Resources.splash;
            }
            else
            {
                _backImage = VReveal.Properties.Resources.splash02;
            }

            // Replaces the background set in InitializeComponent, which always uses splash02.
            this.BackgroundImage = _backImage;
            // Runs after InitializeComponent, so its frame list, position, interval and wait time
            // replace the designer values (interval 80, wait time 3000).
            InitAnimPreloader(Visionsplash);
        }

        public static void ShowSplash(bool premium)
        {
            if (_instance != null)
                return;

            _premium = premium;
            // Mono binds the Windows Forms synchronization context to the thread that first creates
            // it: create it here, on the app thread, before the splash thread does.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            splashThread = new Thread(new ThreadStart(ShowForm));
            splashThread.IsBackground = true;
            // Windows Forms needs an STA thread for the form. Being a background thread, it does
            // not keep the process alive on its own.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
            // Mono's Windows Forms and GDI+ text measuring are not safe on two UI threads at
            // once: the app thread builds its forms only once the splash is up.
            _splashShown.WaitOne();
        }

        private static void ShowForm()
        {
            // Set before the form is built so that resource lookups in InitializeComponent and the
            // localized message both use this culture.
            CultureInfo culture = new CultureInfo(Program.myCultureInfo);
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            _instance = new SplashForm(_premium);
            _instance.FadeOutComplete += new EventHandler(_instance_FadeOutComplete);
            // Releases ShowSplash once the form is first displayed.
            _instance.Shown += delegate { _splashShown.Set(); };
            // Blocks this thread in the splash's message loop until the loop ends.
            Application.Run(_instance);
            // The loop also ends when Mono has ignored the Close, so the splash is cleared here too.
            _instance = null;
        }

        /// <summary>
        /// FadeOutComplete may be raised from a thread other than the one that owns the form. The
        /// cross-thread check is turned off around Close so that call does not throw. The flag is
        /// static and process-wide, so it is set back to what it was straight after.
        /// </summary>
        private static void _instance_FadeOutComplete(object sender, EventArgs e)
        {
            bool check = Control.CheckForIllegalCrossThreadCalls;
            Control.CheckForIllegalCrossThreadCalls = false;
            // Mono ignores Close on a form disabled by a modal dialog (the welcome dialog may be
            // up), so the form is hidden first and the splash thread's message loop is ended.
            _instance.Hide();
            _instance.Close();
            Application.ExitThread();
            Control.CheckForIllegalCrossThreadCalls = check;
        }

        /// <summary>
        /// Called from the app thread. It only hides the form and stops the animation, on the
        /// splash thread that owns the form and its fade timer (under Mono a timer ticks on the
        /// thread that enables it); the form is closed in the FadeOutComplete handler.
        /// </summary>
        public static void HideSplash()
        {
            // With no splash up this does nothing; BeginInvoke queues the work on the splash
            // thread and returns without waiting.
            if (_instance != null)
            {
                _instance.BeginInvoke((MethodInvoker)delegate
                {
                    _instance.Opacity = 0;
                    _instance.animation.Stop();
                });
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Lets a later ShowSplash start a new splash and makes HideSplash do nothing.
            _instance = null;
            base.OnFormClosed(e);
        }
        #region Animation

        private void InitAnimPreloader(Boolean vision)
        {
            // Each frame set goes with the background picked in the constructor. The non-Vision
            // set has ten frames offset to (-5, 10) with interval 80; the Vision set has
            // twenty-four frames at (0, 0) with interval 20. Both use WaitTime 2000.
            if (!vision)
            {
                animation.ImageList = new ArrayList();
                animation.ImageList.Add(VReveal.Properties.Resources.s01);
                animation.ImageList.Add(VReveal.Properties.Resources.s02);
                animation.ImageList.Add(VReveal.Properties.Resources.s03);
                animation.ImageList.Add(VReveal.Properties.Resources.s04);
                animation.ImageList.Add(VReveal.Properties.Resources.s05);
                animation.ImageList.Add(VReveal.Properties.Resources.s06);
                animation.ImageList.Add(VReveal.Properties.Resources.s07);
                animation.ImageList.Add(VReveal.Properties.Resources.s08);
                animation.ImageList.Add(VReveal.Properties.Resources.s09);
                animation.ImageList.Add(VReveal.Properties.Resources.s10);
                animation.Location = new System.Drawing.Point(-5, 10);
                animation.Interval = 80;
                animation.WaitTime = 2000;
                animation.Start();
            }
            else
            {
                animation.ImageList = new ArrayList();
                animation.ImageList.Add(VReveal.Properties.Resources.sp01);
                animation.ImageList.Add(VReveal.Properties.Resources.sp02);
                animation.ImageList.Add(VReveal.Properties.Resources.sp03);
                animation.ImageList.Add(VReveal.Properties.Resources.sp04);
                animation.ImageList.Add(VReveal.Properties.Resources.sp05);
                animation.ImageList.Add(VReveal.Properties.Resources.sp06);
                animation.ImageList.Add(VReveal.Properties.Resources.sp07);
                animation.ImageList.Add(VReveal.Properties.Resources.sp08);
                animation.ImageList.Add(VReveal.Properties.Resources.sp09);
                animation.ImageList.Add(VReveal.Properties.Resources.sp10);
                animation.ImageList.Add(VReveal.Properties.Resources.sp11);
                animation.ImageList.Add(VReveal.Properties.Resources.sp12);
                animation.ImageList.Add(VReveal.Properties.Resources.sp13);
                animation.ImageList.Add(VReveal.Properties.Resources.sp14);
                animation.ImageList.Add(VReveal.Properties.Resources.sp15);
                animation.ImageList.Add(VReveal.Properties.Resources.sp16);
                animation.ImageList.Add(VReveal.Properties.Resources.sp17);
                animation.ImageList.Add(VReveal.Properties.Resources.sp18);
                animation.ImageList.Add(VReveal.Properties.Resources.sp19);
                animation.ImageList.Add(VReveal.Properties.Resources.sp20);
                animation.ImageList.Add(VReveal.Properties.Resources.sp21);
                animation.ImageList.Add(VReveal.Properties.Resources.sp22);
                animation.ImageList.Add(VReveal.Properties.Resources.sp23);
                animation.ImageList.Add(VReveal.Properties.Resources.sp24);
                animation.Location = new System.Drawing.Point(0, 0);
                animation.Interval = 20;
                animation.WaitTime = 2000;
                animation.Start();
            }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VReveal.Controls.SplashForm));
            this.theme1 = new DraneNia.Skin.vRevealTheme.Theme(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.animation = new VReveal.Controls.AdvancedPictureBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // animation
            // 
            this.animation.Animate = true;
            this.animation.CornerSize = new System.Drawing.Size(0, 0);
            this.animation.CustomCornerSize = false;
            this.animation.Image = null;
            this.animation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.animation.ImageList = null;
            this.animation.ImageSet = "button";
            this.animation.ImageSize = new System.Drawing.Size(0, 0);
            this.animation.Interval = 80;
            resources.ApplyResources(this.animation, "animation");
            this.animation.Name = "animation";
            this.animation.OneShot = false;
            this.animation.ReceiveMouseEvents = true;
            this.animation.Theme = null;
            this.animation.WaitTime = 3000;
            // 
            // BackgroundImage
            // 
            this.BackgroundImage = VReveal.Properties.Resources.splash02;
            // 
            // SplashForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.animation);
            this.DoubleBuffered = true;
            this.FadeOutOpacity = true;
            this.Name = "SplashForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
        #region Timers

        /// <summary>
        /// Ticks on the splash thread, which created the timer, at the default interval since none
        /// is set. The timer keeps ticking after the message is drawn, but _messageShown blocks any
        /// second draw.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!_messageShown && DraneNia.Core.Common.InitStatus == DraneNia.Core.Common.InitializeStatus.CoreDone)
            {
                _messageShown = true;
                DrawOptimizingText();
            }
        }

        #endregion

        #region FormatText

        private void DrawOptimizingText()
        {
            Boolean Visionsplash = Program.LlanoGPUVisionDetected;
            String text = Localization.useString("strLocOptimizingGPU");
            // The Vision layout puts the message on one line, aligned Near; otherwise it keeps its
            // line breaks and is centred.
            if (Visionsplash)
            {
                text = text.Replace("\r\n", " ");
            }
            StringAlignment align = Visionsplash ? StringAlignment.Near : StringAlignment.Center;

            // Vision uses 14-point Tahoma with a pale red fill and a dark red glow; otherwise
            // 15-point bold italic with a light gray fill and a black glow.
            Font fnt = Visionsplash ? new System.Drawing.Font("Tahoma", 14, FontStyle.Regular) : new Font("Tahoma", 15, FontStyle.Bold | FontStyle.Italic);
            Color clrFill = Visionsplash ? Color.FromArgb(255, 191, 191) : Color.LightGray;
            Color clrBorder = Visionsplash ? Color.DarkRed : Color.Black;


            // Border width 3 with glow and gradient on; DrawOutlineText shows what these values
            // produce.
            Bitmap img = DrawOutlineText(text, align, fnt, clrFill, clrBorder, 3, true, true);
            if (img == null) return;



            // Centred across the form at a fixed height per layout; e.g. a 500-pixel form and a
            // 300-pixel text image give x = 100, at y 375 for Vision or 260 otherwise.
            Point location = Visionsplash ? new Point((this.Width - img.Width) / 2, 375) : new Point((this.Width - img.Width) / 2, 260);

            // Draws onto the kept background image itself, so the text stays part of the
            // background from then on.
            Graphics g = Graphics.FromImage(_backImage);
            g.DrawImage(img, new Rectangle(location, img.Size), new Rectangle(new Point(0, 0), img.Size), GraphicsUnit.Pixel);
            this.BackgroundImage = _backImage;
            g.Dispose();
            // The text bitmap is no longer needed once it has been copied into the background.
            img.Dispose();
        }

        /// <summary>
        /// Renders text as a path into a tightly sized 32-bit premultiplied-alpha bitmap. It first
        /// strokes a glow or outline in clrBorder, then fills in clrFill or a white-to-clrFill
        /// gradient. The caller owns and disposes the returned bitmap.
        /// </summary>
        private Bitmap DrawOutlineText(string text, StringAlignment align, Font fnt,
           Color clrFill, Color clrBorder, int borderWidth,
            bool glow, bool gradient)
        {
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = align;
            // LineAlignment takes the same value, so Center centres the text both ways around the
            // origin and leaves it partly at negative coordinates; the next step moves the path
            // back to the origin.
            strFormat.LineAlignment = align;

            GraphicsPath gp = new GraphicsPath();
            gp.AddString(text, fnt.FontFamily, (int)fnt.Style, fnt.Size, Point.Empty, strFormat);

            RectangleF recBounds = gp.GetBounds();

            // Moves the path so its bounds start at (0, 0). The matrix maps the bounds onto their
            // own corners, which is the identity, so only the translation by -X, -Y takes effect.
            // For example, bounds at (-120.5, -9.2) are moved right by 120.5 and down by 9.2.
            if ((recBounds.X != 0) || (recBounds.Y != 0))
            {
                Matrix trans = new Matrix(recBounds, new PointF[]{
           new PointF(recBounds.X, recBounds.Y),
          new PointF(recBounds.Right, recBounds.Y),
          new PointF(recBounds.X, recBounds.Bottom)});

                trans.Translate(-recBounds.X, -recBounds.Y);
                gp.Transform(trans);
                recBounds = gp.GetBounds();
            }
            // Margin for the stroke: with borderWidth 3 it is 7.5, so bounds of 210.4 by 40.2 give
            // a 217 by 47 bitmap after truncation.
            float fSpace = borderWidth + 4.5f;
            Size size = new System.Drawing.Size((int)(recBounds.Width + fSpace), (int)(recBounds.Height + fSpace));
            Bitmap bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppPArgb);
            Graphics gfx = Graphics.FromImage(bmp);

            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;

            SolidBrush sbr = new SolidBrush(Color.FromArgb(0, Color.White));
            gfx.FillRectangle(sbr, 0, 0, size.Width, size.Height);

            if (glow)
            {  // Glow effect
                // Glow draws borderWidth - 1 overlapping strokes, widths 1 up to borderWidth - 1,
                // all at the same alpha, so the centre line of the outline gathers more opacity
                // than its edges. With borderWidth 3, alpha = 306 / 3 = 102, and two strokes of
                // widths 1 and 2 are drawn.
                int alpha = (int)(306f / borderWidth);
                for (int i = 1; i < borderWidth; ++i)
                {
                    Pen gpPen = new Pen(Color.FromArgb(alpha, clrBorder), i);
                    gpPen.LineJoin = LineJoin.Round;
                    gfx.DrawPath(gpPen, gp);
                    gpPen.Dispose();
                }
            }
            else
            {
                // Without glow, a single opaque stroke of the full border width.
                Pen gpPen = new Pen(clrBorder, borderWidth);
                gpPen.LineJoin = LineJoin.Round;
                gfx.DrawPath(gpPen, gp);
                gpPen.Dispose();
            }

            if (gradient)
            {
                // Vertical gradient over the text bounds, from white at the top to clrFill at the
                // bottom.
                LinearGradientBrush br = new LinearGradientBrush(recBounds, Color.White, clrFill, LinearGradientMode.Vertical);
                // For two-line text the blend repeats the ramp once per line. The colour is
                // halfway at 0% and 60% of the height, white at 20% and 80%, and full clrFill at
                // 40% and 100%. Vision text, with its line break replaced, keeps a single ramp.
                if (text.Contains("\r\n"))
                {
                    float[] factors = { 0.5f, 0.0f, 1.0f, 0.5f, 0.0f, 1.0f };
                    float[] positions = { 0.0f, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };

                    Blend bl = new Blend();
                    bl.Factors = factors;
                    bl.Positions = positions;
                    br.Blend = bl;
                }
                // Filled after the stroke, so the fill covers the inner half of the outline and
                // only its outer part shows around the letters.
                gfx.FillPath(br, gp);
                br.Dispose();
            }
            else
            {
                SolidBrush sbrFill = new SolidBrush(clrFill);
                gfx.FillPath(sbrFill, gp);
                sbrFill.Dispose();
            }

            strFormat.Dispose();
            sbr.Dispose();
            gp.Dispose();
            gfx.Dispose();
            System.GC.Collect();

            return bmp;
        }
        #endregion
    }
}
