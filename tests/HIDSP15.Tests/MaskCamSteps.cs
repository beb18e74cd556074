using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>
    /// Steps the mask and camera tests share: waiting for what the user would see, and the mouse acting on a control.
    /// </summary>
    internal static class MaskCamSteps
    {
        /// <summary>The left button pressed at one point of the control, dragged to another and let go there.</summary>
        public static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Raise(control, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs && method != "OnClick" ? typeof(MouseEventArgs) : typeof(EventArgs) }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
