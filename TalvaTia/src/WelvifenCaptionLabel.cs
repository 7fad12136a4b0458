/*
 * Text label built on WelvifenPictureBoxButton that lets mouse input fall through to the window
 * beneath it at run time and can size its width to its text. Assigning Text resizes the label when
 * AutoSize is on and then raises TextEntered. The ForeColor and Font overrides only pass through
 * to the base, adding designer attributes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TalvaTia
{
    public class WelvifenCaptionLabel : WelvifenPictureBoxButton
    {
        System.ComponentModel.IContainer components;
        public WelvifenCaptionLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
            // Runs after InitializeComponent; the AutoSize setter calls SetAutoSizeWidth, which
            // returns at once for false.
            AutoSize = false;
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 132;
            const int HTTRANSPARENT = (-1);
            // Outside the designer every hit test answers HTTRANSPARENT, so Windows routes mouse
            // messages to the window underneath in the same thread and this control receives none;
            // in the designer normal hit testing keeps it selectable.
            if ((!DesignMode) && (m.Msg == WM_NCHITTEST))
            {
                m.Result = (IntPtr)(HTTRANSPARENT);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        event EventHandler TextEnteredEventHandler;
        public event EventHandler TextEntered
        {
            add { TextEnteredEventHandler += value; }
            remove { TextEnteredEventHandler -= value; }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
                SetAutoSizeWidth();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                SetAutoSizeWidth();
                // Raised on every Text assignment, after the width update, even when the text is
                // unchanged.
                if (TextEnteredEventHandler != null)
                {
                    TextEnteredEventHandler.Invoke(this, new EventArgs());
                }
            }
        }

        void SetAutoSizeWidth()
        {
            if (!AutoSize)
                return;

            Graphics gr = Graphics.FromHwnd(Handle);
            // Width is the measured width truncated plus one pixel, never below 10: text measuring
            // 37.6 gives 38, empty text gives 10. Reading Handle creates the window handle if it
            // does not exist yet.
            int w = (int)gr.MeasureString(Text, Font).Width + 1;
            if (w < 10) w = 10;
            Width = w;
            gr.Dispose();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
