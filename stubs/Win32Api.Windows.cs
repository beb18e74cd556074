// Stand-in for the window half of the Windows API (user32): finding, activating, closing and
// messaging windows, hot keys, synthetic mouse input and system metrics. The only windows here
// are this program's own forms; no other program runs beside it, so a window of another program
// is never found and a message to one reaches nobody. The file and HID half is in
// Win32Api.Hid.cs.
namespace HIDSP15
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public static partial class Win32Api
    {
        public const int WM_CLOSE = 0x0010;
        public const int WM_COPYDATA = 0x004A;
        public const int WM_HOTKEY = 0x0312;

        public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;
        public const int SM_DIGITIZER = 94;
        public const int SM_MAXIMUMTOUCHES = 95;

        /// <summary>
        /// The handle of this program's open form whose title is lpWindowName, else IntPtr.Zero.
        /// The class name is not compared: every form here has the same window class.
        /// </summary>
        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            Form form = StandInWindows.FormByTitle(lpWindowName);
            return form == null ? IntPtr.Zero : StandInWindows.HandleOf(form);
        }

        /// <summary>
        /// Queues the message for the window and returns at once; false when there is no such window.
        /// WM_CLOSE closes the form.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            Form form = StandInWindows.FormFromHandle(hWnd);
            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return false;
            }
            if (Msg == WM_CLOSE)
            {
                form.BeginInvoke(new MethodInvoker(form.Close));
            }
            else
            {
                StandInWindows.Post(form, Msg, wParam, lParam);
            }
            return true;
        }

        /// <summary>
        /// The messages sent this way go to windows of other programs, which do not exist here, so
        /// nobody handles them and the result is zero.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_COPYDATA to a window of another program: nobody receives the data, the result is zero.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Makes the form with this handle the foreground window with the keyboard focus (see
        /// StandInWindows.SetForeground); false when there is no such window.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = StandInWindows.FormFromHandle(hWnd);
            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return false;
            }
            StandInWindows.SetForeground(hWnd);
            return true;
        }

        /// <summary>
        /// Registers a system-wide hot key for hWnd (see StandInWindows.RegisterHotKey).
        /// </summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk)
        {
            return StandInWindows.RegisterHotKey(hWnd, id, fsModifiers, vk);
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            return StandInWindows.UnregisterHotKey(hWnd, id);
        }

        /// <summary>
        /// Plays the mouse entries in order and returns how many were played. A move carries the
        /// pointer: with MOUSEEVENTF_ABSOLUTE to the point dx,dy given in 0..65535 across the
        /// primary screen, otherwise by dx,dy pixels. A left button press or release goes into the
        /// display's input stream (StandInWindows.LeftButton), so the window under the pointer gets
        /// it, and its click, as from the mouse.
        /// </summary>
        public static uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize)
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            for (int i = 0; i < nInputs; i++)
            {
                MOUSEINPUT mi = pInputs[i].mi;
                if (pInputs[i].type != InputType.INPUT_MOUSE)
                {
                    continue;
                }
                if ((mi.dwFlags & MouseFlag.MOUSEEVENTF_MOVE) != 0)
                {
                    if ((mi.dwFlags & MouseFlag.MOUSEEVENTF_ABSOLUTE) != 0)
                    {
                        int x = screen.X + (int)Math.Round(mi.dx * (double)screen.Width / 65535);
                        int y = screen.Y + (int)Math.Round(mi.dy * (double)screen.Height / 65535);
                        Cursor.Position = new Point(x, y);
                    }
                    else
                    {
                        Point position = Cursor.Position;
                        Cursor.Position = new Point(position.X + mi.dx, position.Y + mi.dy);
                    }
                }
                if ((mi.dwFlags & MouseFlag.MOUSEEVENTF_LEFTDOWN) != 0)
                {
                    StandInWindows.LeftButton(true);
                }
                if ((mi.dwFlags & MouseFlag.MOUSEEVENTF_LEFTUP) != 0)
                {
                    StandInWindows.LeftButton(false);
                }
            }
            return nInputs;
        }

        /// <summary>
        /// System metrics of a machine without a touch digitizer.
        /// </summary>
        public static int GetSystemMetrics(int nIndex)
        {
            switch (nIndex)
            {
                case SM_CXSCREEN:
                    return Screen.PrimaryScreen.Bounds.Width;
                case SM_CYSCREEN:
                    return Screen.PrimaryScreen.Bounds.Height;
                case SM_DIGITIZER:
                case SM_MAXIMUMTOUCHES:
                    // No touch input is built into this machine.
                    return 0;
                default:
                    return 0;
            }
        }
    }
}
