using System;

namespace VReveal.Controls
{
    /// <summary>
    /// Animated picture box that holds the last frame for WaitTime milliseconds before the
    /// animation starts over.
    /// </summary>
    public class AdvancedPictureBox : DraneNia.Skin.PictureBox
    {
        private int _waitTime;

        public int WaitTime
        {
            get { return _waitTime; }
            set { _waitTime = value; }
        }

        protected override void timer_Tick(object sender, EventArgs e)
        {
            timer.Interval = Interval;
            base.timer_Tick(sender, e);
            // The index wraps to 0 right after the last frame has been painted.
            if (_imageIndex == 0 && _waitTime > 0)
                timer.Interval = _waitTime;
        }
    }
}
