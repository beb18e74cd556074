// Stand-in for what the device's UVC camera sees: the projected screen. A frame is the primary
// screen captured and scaled to the frame size the code expects for the model, 24bpp.
// The screen is read with XGetImage on an own X display connection: Graphics.CopyFromScreen
// gives the same picture under Mono but takes about a quarter of a second for a 1920x1080
// screen, far below a camera's frame rate.

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HIDSP15
{
    internal static class CameraView
    {
        private const int ZPixmap = 2;

        private static readonly object displayLock = new object();
        private static IntPtr display = IntPtr.Zero;

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string displayName);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XGetImage(IntPtr display, IntPtr drawable, int x, int y, uint width, uint height, IntPtr planeMask, int format);

        [DllImport("libX11.so.6")]
        private static extern int XDestroyImage(IntPtr image);

        // SP15 frames are 640x480 (sample rect (315,195), band 0..640 x 60..420, pixel (0,479));
        // SP12 frames are 1280 wide (sample rect (635,245), band 0..1280 x 50..430) and, like its
        // full preview image, 480 high.
        public static Size FrameSize(string model)
        {
            if (model == "sp12")
            {
                return new Size(1280, 480);
            }
            return new Size(640, 480);
        }

        // The camera looks at the projected screen from beside it, so the screen fills the width of
        // the frame but only the rows 100..380 of 480 (the code's detection bands are 60..380 for a
        // desktop and 100..420 for a ceiling mounting); the rest of the view is dark.
        public static Rectangle ScreenArea(Size size)
        {
            return new Rectangle(0, size.Height * 5 / 24, size.Width, size.Height * 7 / 12);
        }

        public static Bitmap Capture(Size size)
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Bitmap frame = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            lock (displayLock)
            {
                if (display == IntPtr.Zero)
                {
                    display = XOpenDisplay(null);
                }
                IntPtr image = XGetImage(display, XDefaultRootWindow(display), screen.X, screen.Y, (uint)screen.Width, (uint)screen.Height, new IntPtr(-1), ZPixmap);
                // XImage: four ints, the data pointer, then byte_order, bitmap_unit, bitmap_bit_order,
                // bitmap_pad, depth and bytes_per_line; the pixels are 32-bit blue, green, red, unused.
                IntPtr data = Marshal.ReadIntPtr(image, 16);
                int stride = Marshal.ReadInt32(image, 16 + IntPtr.Size + 20);
                using (Bitmap shot = new Bitmap(screen.Width, screen.Height, stride, PixelFormat.Format32bppRgb, data))
                {
                    using (Graphics g = Graphics.FromImage(frame))
                    {
                        g.DrawImage(shot, ScreenArea(size));
                    }
                }
                XDestroyImage(image);
            }
            return frame;
        }
    }
}
