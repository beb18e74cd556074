namespace HIDSP15
{
    using System;

    /// <summary>
    /// System-wide hot keys. A registered key sends WM_HOTKEY with its id in WParam to the window
    /// it was registered for, wherever the focus is.
    /// </summary>
    public static class HotKey
    {
        /// <summary>
        /// Registers the key vk with the modifiers (1 Alt, 2 Ctrl, 4 Shift, 8 Win) for hWnd under id.
        /// Returns false when the key combination is taken.
        /// </summary>
        public static bool RegKey(IntPtr hWnd, int id, int modifiers, int vk)
        {
            return Win32Api.RegisterHotKey(hWnd, id, (uint)modifiers, (uint)vk);
        }

        /// <summary>
        /// Frees the hot key registered for hWnd under id.
        /// </summary>
        public static bool UnRegKey(IntPtr hWnd, int id)
        {
            return Win32Api.UnregisterHotKey(hWnd, id);
        }
    }
}
