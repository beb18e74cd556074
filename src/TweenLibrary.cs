using System;
using System.Drawing;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Moves a control to a new location over a number of timer ticks, easing out
    /// exponentially ("easeoutexpo", the only kind the program asks for). The timer is a
    /// Windows Forms timer, so every step runs on the UI thread. A new move stops the one
    /// still running.
    /// </summary>
    public class TweenLibrary
    {
        private System.Windows.Forms.Timer timer;
        private Control control;
        private int startX, startY, changeX, changeY, tick, duration;

        public void startTweenEvent(object target, int x, int y, string animType, int duration)
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
            control = (Control)target;
            startX = control.Left;
            startY = control.Top;
            changeX = x - startX;
            changeY = y - startY;
            tick = 0;
            this.duration = duration;
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 15;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            tick++;
            control.Location = new Point((int)easeOutExpo(tick, startX, changeX, duration), (int)easeOutExpo(tick, startY, changeY, duration));
            if (tick >= duration)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
        }

        // t: current tick, b: start value, c: change, d: total ticks.
        private static double easeOutExpo(double t, double b, double c, double d)
        {
            return (t == d) ? b + c : c * (1.0 - Math.Pow(2.0, -10.0 * t / d)) + b;
        }
    }
}
