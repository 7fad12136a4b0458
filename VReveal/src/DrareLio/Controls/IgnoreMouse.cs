/*
 * Three controls (a label, an animation and a picture box) that can let the mouse pass through to
 * whatever lies beneath them. Each keeps a flag. While the flag is false and the control is not in
 * the designer, it answers the Win32 hit-test message 0x84 (WM_NCHITTEST) with -1 (HTTRANSPARENT).
 * Windows then treats the point as belonging to the window underneath. All other messages, and
 * every message while the flag is true, go to the base class.
 */
using System;
using System.Windows.Forms;

using VReveal.Controls;

namespace DrareLio.Controls
{
    public class LabelIgnoreMouse : System.Windows.Forms.Label
    {
        /// <summary>
        /// Read on every hit test, so a change takes effect at the next mouse movement without any
        /// refresh.
        /// </summary>
        public bool ReceiveMouseEvents
        {
            get
            {
                return _receiveMouseEvents;
            }
            set
            {
                _receiveMouseEvents = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (!this.DesignMode && !_receiveMouseEvents
                && m.Msg == 0x84)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// Starts true, so the control behaves like its base class until a caller turns the flag
        /// off.
        /// </summary>
        private bool _receiveMouseEvents = true;
    }

    public class AnimationIgnoreMouse : Animation
    {
        public bool ReceiveMouseEvents
        {
            get
            {
                return _receiveMouseEvents;
            }
            set
            {
                _receiveMouseEvents = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (!this.DesignMode && !_receiveMouseEvents
                && m.Msg == 0x84)
            {
                m.Result = new IntPtr(-1);
                return;
            }
            base.WndProc(ref m);
        }
        private bool _receiveMouseEvents = true;
    }

    public class PictureBoxIgnoreMouse : System.Windows.Forms.PictureBox
    {
        public bool ReceiveMouseEvents
        {
            get
            {
                return _receiveMouseEvents;
            }
            set
            {
                _receiveMouseEvents = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (!this.DesignMode && !_receiveMouseEvents && m.Msg == 0x84)
            {
                m.Result = new IntPtr(-1);
                return;
            }
            base.WndProc(ref m);
        }
        private bool _receiveMouseEvents = true;
    }
}
