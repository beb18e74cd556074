namespace HIDSP15
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The data block of WM_COPYDATA: dwData is a free number, lpData points at cbData bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }

    /// <summary>
    /// One entry of SendInput. Only mouse input is used, so the union holds the mouse part alone.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct INPUT
    {
        public uint type;
        public MOUSEINPUT mi;
    }

    /// <summary>
    /// Mouse part of INPUT. With MOUSEEVENTF_ABSOLUTE, dx and dy run 0..65535 across the primary
    /// screen.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINPUT
    {
        public int dx;
        public int dy;
        public uint mouseData;
        public uint dwFlags;
        public uint time;
        public IntPtr dwExtraInfo;
    }

    /// <summary>
    /// Values of INPUT.type.
    /// </summary>
    public static class InputType
    {
        public const uint INPUT_MOUSE = 0;
    }

    /// <summary>
    /// Bits of MOUSEINPUT.dwFlags. They are plain numbers because dwFlags is also given literals.
    /// </summary>
    public static class MouseFlag
    {
        public const uint MOUSEEVENTF_MOVE = 0x0001;
        public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
        public const uint MOUSEEVENTF_LEFTUP = 0x0004;
        public const uint MOUSEEVENTF_ABSOLUTE = 0x8000;
    }

    public partial class MainForm
    {
        /// <summary>
        /// Display settings passed to ChangeDisplaySettings, in the full ANSI layout (156 bytes),
        /// since the callee reads the structure size from dmSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public int dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// Projection modes of SetDisplayMode: external screen only, internal screen only,
        /// extended desktop, or duplicated desktop.
        /// </summary>
        public enum DisplayMode
        {
            External,
            Internal,
            Extend,
            Duplicate
        }
    }
}
