// Stand-in for the window manager side of Windows that Win32Api.Windows.cs needs: the program's
// own forms as the windows that can be found by title or handle, window messages posted to a
// form's WndProc, system-wide hot keys and left button presses. A hot key is a passive key grab on
// the root window of the X display, held by a connection of its own and watched by a thread of its
// own; each press reaches the registered window as WM_HOTKEY with the id in WParam. A button press
// goes to the X server through its XTEST extension (libXtst), as a press of the mouse would. The
// display may run without a window manager, so bringing a form to the foreground does that
// manager's part: the form's
// top-level X window is raised, given the input focus and named the active window on the root
// window (_NET_ACTIVE_WINDOW), which is where the forms' toolkit learns which of its forms is
// active.
namespace HIDSP15
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    internal static class StandInWindows
    {
        // Invoking the virtual Control.WndProc runs the most derived override of the form.
        private static readonly MethodInfo WndProcMethod = typeof(Control).GetMethod("WndProc",
            BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

        private static readonly List<HotKeyGrab> hotKeys = new List<HotKeyGrab>();

        /// <summary>
        /// Delivers a window message to one of this program's open forms, on its UI thread, as
        /// PostMessage does: the call returns at once.
        /// </summary>
        public static void Post(Form form, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return;
            }
            form.BeginInvoke(new MethodInvoker(delegate
            {
                if (form.IsDisposed)
                {
                    return;
                }
                object[] args = new object[] { Message.Create(form.Handle, msg, wParam, lParam) };
                try
                {
                    WndProcMethod.Invoke(form, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }));
        }

        /// <summary>
        /// The open form whose window handle is hWnd, else null.
        /// </summary>
        public static Form FormFromHandle(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
            {
                return null;
            }
            return Control.FromHandle(hWnd) as Form;
        }

        /// <summary>
        /// The newest open form whose title is title, else null: as on Windows, where the topmost
        /// window of a title is found.
        /// </summary>
        public static Form FormByTitle(string title)
        {
            FormCollection openForms = Application.OpenForms;
            List<Form> forms = new List<Form>();
            for (int i = openForms.Count - 1; i >= 0; i--)
            {
                forms.Add(openForms[i]);
            }
            foreach (Form form in forms)
            {
                if (form.IsDisposed || !form.IsHandleCreated)
                {
                    continue;
                }
                // The title is read as it stands: a form whose thread has ended (a box shown from a
                // worker thread that was aborted) can no longer be asked on its own thread.
                if (form.Text == title)
                {
                    return form;
                }
            }
            return null;
        }

        /// <summary>
        /// The window handle of form, read on its UI thread.
        /// </summary>
        public static IntPtr HandleOf(Form form)
        {
            Func<IntPtr> handle = delegate { return form.Handle; };
            return form.InvokeRequired ? (IntPtr)form.Invoke(handle) : handle();
        }

        /// <summary>
        /// Makes the form with the window handle hWnd the foreground window with the keyboard
        /// focus, as soon as its window is on the screen (a form that is still loading is shown
        /// first). Returns at once.
        /// </summary>
        public static void SetForeground(IntPtr hWnd)
        {
            Thread thread = new Thread(delegate() { Foreground(hWnd); });
            thread.IsBackground = true;
            thread.Name = "Foreground";
            thread.Start();
        }

        private static readonly object foregroundLock = new object();
        private static IntPtr foregroundDisplay;

        /// <summary>
        /// Waits up to two seconds for the top-level X window holding the window handle to be
        /// viewable, then raises it, focuses it and sets it as _NET_ACTIVE_WINDOW of the root.
        /// Under a window manager the focus goes to the program's own window that it manages (the
        /// one carrying WM_STATE), not to the manager's frame around it.
        /// </summary>
        private static void Foreground(IntPtr handle)
        {
            lock (foregroundLock)
            {
                IntPtr display = ForegroundDisplay();
                if (display == IntPtr.Zero)
                {
                    return;
                }
                IntPtr root = XDefaultRootWindow(display);
                IntPtr wmState = XInternAtom(display, "WM_STATE", false);
                IntPtr top = handle;
                IntPtr managed = IntPtr.Zero;
                while (true)
                {
                    IntPtr treeRoot, parent, children, type, items, after, property;
                    int count, format;
                    XGetWindowProperty(display, top, wmState, IntPtr.Zero, IntPtr.Zero, false, IntPtr.Zero, out type, out format, out items, out after, out property);
                    if (property != IntPtr.Zero)
                    {
                        XFree(property);
                    }
                    if (managed == IntPtr.Zero && type != IntPtr.Zero)
                    {
                        managed = top;
                    }
                    if (XQueryTree(display, top, out treeRoot, out parent, out children, out count) == 0)
                    {
                        return;
                    }
                    if (children != IntPtr.Zero)
                    {
                        XFree(children);
                    }
                    if (parent == root || parent == IntPtr.Zero)
                    {
                        break;
                    }
                    top = parent;
                }
                XWindowAttributes attributes = new XWindowAttributes();
                for (int i = 0; i < 100; i++)
                {
                    if (XGetWindowAttributes(display, top, ref attributes) == 0)
                    {
                        return;
                    }
                    if (attributes.map_state == IsViewable)
                    {
                        break;
                    }
                    Thread.Sleep(20);
                }
                if (attributes.map_state != IsViewable)
                {
                    return;
                }
                XRaiseWindow(display, top);
                XSetInputFocus(display, managed != IntPtr.Zero ? managed : top, RevertToParent, IntPtr.Zero);
                IntPtr activeWindow = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
                IntPtr[] data = { top };
                XChangeProperty(display, root, activeWindow, XA_WINDOW, 32, PropModeReplace, data, 1);
                XSync(display, false);
            }
        }

        /// <summary>
        /// The display connection of the foreground and button calls, opened on first use; zero
        /// when the display cannot be opened. Callers hold foregroundLock.
        /// </summary>
        private static IntPtr ForegroundDisplay()
        {
            if (foregroundDisplay == IntPtr.Zero)
            {
                foregroundDisplay = XOpenDisplay(IntPtr.Zero);
            }
            return foregroundDisplay;
        }

        /// <summary>
        /// Presses (down) or releases the left mouse button where the pointer is, through the X
        /// server's XTEST extension: the press enters the display's input stream, and the window
        /// under the pointer gets it as from the mouse.
        /// </summary>
        public static void LeftButton(bool down)
        {
            lock (foregroundLock)
            {
                IntPtr display = ForegroundDisplay();
                if (display == IntPtr.Zero)
                {
                    return;
                }
                XTestFakeButtonEvent(display, 1, down, IntPtr.Zero);
                XSync(display, false);
            }
        }

        /// <summary>
        /// Grabs the key vk with the modifiers (MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8) on
        /// the whole display for hWnd under id. Fails when this program already holds that key
        /// combination, when vk has no key here, or when the display cannot be opened.
        /// </summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, uint modifiers, uint vk)
        {
            const uint MOD_ALT = 0x1, MOD_CONTROL = 0x2, MOD_SHIFT = 0x4, MOD_WIN = 0x8;
            uint mask = 0;
            if ((modifiers & MOD_SHIFT) != 0)
            {
                mask |= ShiftMask;
            }
            if ((modifiers & MOD_CONTROL) != 0)
            {
                mask |= ControlMask;
            }
            if ((modifiers & MOD_ALT) != 0)
            {
                mask |= Mod1Mask;
            }
            if ((modifiers & MOD_WIN) != 0)
            {
                mask |= Mod4Mask;
            }
            long keysym = KeysymOf(vk);
            if (keysym == 0)
            {
                return false;
            }
            lock (hotKeys)
            {
                foreach (HotKeyGrab held in hotKeys)
                {
                    if (held.Mask == mask && held.Keysym == keysym)
                    {
                        return false;
                    }
                }
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    return false;
                }
                HotKeyGrab grab = new HotKeyGrab();
                grab.HWnd = hWnd;
                grab.Id = id;
                grab.Mask = mask;
                grab.Keysym = keysym;
                grab.Display = display;
                grab.Root = XDefaultRootWindow(display);
                grab.Keycode = XKeysymToKeycode(display, new IntPtr(keysym));
                if (grab.Keycode == 0)
                {
                    XCloseDisplay(display);
                    return false;
                }
                // The grab must also hold with CapsLock and NumLock on. The keyboard stays frozen
                // from the press until the listener lets it go, so no key that follows is lost.
                foreach (uint locks in LockCombinations)
                {
                    XGrabKey(display, grab.Keycode, mask | locks, grab.Root, false, GrabModeAsync, GrabModeSync);
                }
                XSync(display, false);
                hotKeys.Add(grab);
                Thread thread = new Thread(grab.Listen);
                thread.IsBackground = true;
                thread.Name = "HotKey " + id;
                thread.Start();
                return true;
            }
        }

        /// <summary>
        /// Releases every hot key registered for hWnd under id; false when there is none.
        /// </summary>
        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            bool found = false;
            lock (hotKeys)
            {
                for (int i = hotKeys.Count - 1; i >= 0; i--)
                {
                    if (hotKeys[i].HWnd == hWnd && hotKeys[i].Id == id)
                    {
                        hotKeys[i].Stop = true;
                        hotKeys.RemoveAt(i);
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// The X keysym of a Windows virtual-key code: letters, digits and F1 to F24.
        /// </summary>
        private static long KeysymOf(uint vk)
        {
            if (vk >= 'A' && vk <= 'Z')
            {
                return vk - 'A' + 'a';
            }
            if (vk >= '0' && vk <= '9')
            {
                return vk;
            }
            if (vk >= 0x70 && vk <= 0x87)
            {
                return 0xFFBE + (vk - 0x70);
            }
            return 0;
        }

        private sealed class HotKeyGrab
        {
            public IntPtr HWnd;
            public int Id;
            public uint Mask;
            public long Keysym;
            public IntPtr Display;
            public IntPtr Root;
            public int Keycode;
            public volatile bool Stop;

            /// <summary>
            /// Runs on the grab's own thread, the only user of its display connection after
            /// registration: turns each key press into WM_HOTKEY for the registered window, and on
            /// unregistration releases the grab and the connection.
            /// </summary>
            public void Listen()
            {
                const int WM_HOTKEY = 0x0312;
                IntPtr xevent = Marshal.AllocHGlobal(XEventSize);
                try
                {
                    while (!Stop)
                    {
                        if (XPending(Display) == 0)
                        {
                            Thread.Sleep(20);
                            continue;
                        }
                        XNextEvent(Display, xevent);
                        if (Marshal.ReadInt32(xevent) == KeyPress)
                        {
                            // Only the press is the hot key's: the keyboard is let go at once, so
                            // the releases of the key and its modifiers reach the focused window.
                            XUngrabKeyboard(Display, IntPtr.Zero);
                            XSync(Display, false);
                            Post(FormFromHandle(HWnd), WM_HOTKEY, (IntPtr)Id, IntPtr.Zero);
                        }
                    }
                    foreach (uint locks in LockCombinations)
                    {
                        XUngrabKey(Display, Keycode, Mask | locks, Root);
                    }
                    XSync(Display, false);
                }
                finally
                {
                    XCloseDisplay(Display);
                    Marshal.FreeHGlobal(xevent);
                }
            }
        }

        private const uint ShiftMask = 1 << 0;
        private const uint LockMask = 1 << 1;
        private const uint ControlMask = 1 << 2;
        private const uint Mod1Mask = 1 << 3;
        private const uint Mod2Mask = 1 << 4;
        private const uint Mod4Mask = 1 << 6;
        private static readonly uint[] LockCombinations = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };
        private const int GrabModeSync = 0;
        private const int GrabModeAsync = 1;
        private const int IsViewable = 2;
        private const int RevertToParent = 2;
        private const int PropModeReplace = 0;
        private static readonly IntPtr XA_WINDOW = (IntPtr)33;

        [StructLayout(LayoutKind.Sequential)]
        private struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }
        private const int KeyPress = 2;
        private static readonly int XEventSize = 24 * IntPtr.Size; // XEvent is a union padded to 24 longs

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr displayName);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        [DllImport("libX11.so.6")]
        private static extern int XGrabKey(IntPtr display, int keycode, uint modifiers, IntPtr grabWindow, bool ownerEvents, int pointerMode, int keyboardMode);

        [DllImport("libX11.so.6")]
        private static extern int XUngrabKey(IntPtr display, int keycode, uint modifiers, IntPtr grabWindow);

        [DllImport("libX11.so.6")]
        private static extern int XUngrabKeyboard(IntPtr display, IntPtr time);

        [DllImport("libX11.so.6")]
        private static extern int XSync(IntPtr display, bool discard);

        [DllImport("libX11.so.6")]
        private static extern int XPending(IntPtr display);

        [DllImport("libX11.so.6")]
        private static extern int XNextEvent(IntPtr display, IntPtr xevent);

        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11.so.6")]
        private static extern int XFree(IntPtr data);

        [DllImport("libX11.so.6")]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr reqType, out IntPtr actualType, out int actualFormat, out IntPtr items, out IntPtr bytesAfter, out IntPtr data);

        [DllImport("libX11.so.6")]
        private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, ref XWindowAttributes attributes);

        [DllImport("libX11.so.6")]
        private static extern int XRaiseWindow(IntPtr display, IntPtr window);

        [DllImport("libX11.so.6")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string atomName, bool onlyIfExists);

        [DllImport("libXtst.so.6")]
        private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool isPress, IntPtr delay);

        [DllImport("libX11.so.6")]
        private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int elements);
    }
}
