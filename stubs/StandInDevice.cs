// Stand-in for the optical touch sensor on the USB bus: one SP15 (or SP12) device with a HID
// interface of 65-byte reports and a UVC camera. HIDSP15_DEVICE picks what is on the bus: sp15
// (the default), sp12 or none. This file holds the bus side: connections and handles, the order in
// which reports reach them, and the file named by HIDSP15_TOUCHES, whose lines are what happens
// to the sensor: "x y" is a tap seen at that screen point, "unplug" and "plug" take the device off
// and back on the bus. StandInDevice.Commands.cs holds the device's state and its replies.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    internal sealed partial class StandInDevice
    {
        /// <summary>
        /// One open path to the device, as a handle or an HIDDev has it. Replies to the commands
        /// written through it come before every input report, so a reply is always the next
        /// report its sender reads.
        /// </summary>
        internal sealed class Connection
        {
            public readonly Queue<byte[]> Replies = new Queue<byte[]>();
            public readonly Queue<byte[]> Reports = new Queue<byte[]>();
            public bool Open = true;
        }

        // Guards the bus, every connection and the device state; readers wait on it.
        static readonly object sync = new object();
        // The device that exists, plugged in or not; null when HIDSP15_DEVICE is none.
        static StandInDevice device;
        static bool plugged;
        static readonly Dictionary<IntPtr, Connection> handles = new Dictionary<IntPtr, Connection>();
        static long nextHandle = 0x100;
        // Input reports a connection keeps before the oldest is lost, as the HID driver's default
        // ring of input buffers.
        const int InputBuffers = 32;
        // A tap is seen in this many frames, then released for this many, one report per frame.
        const int TapFrames = 40;
        const int ReleaseFrames = 20;
        const int FrameMilliseconds = 8;

        readonly List<Connection> connections = new List<Connection>();
        readonly string pid;

        static StandInDevice()
        {
            string kind = Environment.GetEnvironmentVariable("HIDSP15_DEVICE");
            if (kind == "none")
            {
                return;
            }
            device = new StandInDevice(kind == "sp12" ? "sp12" : "sp15");
            plugged = true;
            string touches = Environment.GetEnvironmentVariable("HIDSP15_TOUCHES");
            if (!string.IsNullOrEmpty(touches))
            {
                StartTouchFile(touches);
            }
        }

        StandInDevice(string model)
        {
            Model = model;
            pid = model == "sp12" ? "0407" : "0503";
            LoadState();
        }

        /// <summary>The device on the bus now; null when there is none or it is unplugged.</summary>
        public static StandInDevice Current
        {
            get
            {
                lock (sync)
                {
                    return plugged ? device : null;
                }
            }
        }

        public string Model { get; private set; }

        public string UvcId
        {
            get { return "vid_1c4d&pid_" + pid + "&mi_03"; }
        }

        public string HidPath
        {
            get { return @"\\?\hid#vid_1c4d&pid_" + pid + @"&mi_01#7&1a2b3c&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}"; }
        }

        public ushort VendorId
        {
            get { return 0x1C4D; }
        }

        public ushort ProductId
        {
            get { return Convert.ToUInt16(pid, 16); }
        }

        public ushort VersionNumber
        {
            get { return 0x0100; }
        }

        /// <summary>Opens a connection to the device with this path; null when it is not on the bus.</summary>
        public static Connection Connect(string path)
        {
            lock (sync)
            {
                if (!plugged || device == null || !string.Equals(path, device.HidPath, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                Connection connection = new Connection();
                device.connections.Add(connection);
                return connection;
            }
        }

        /// <summary>
        /// Hands one output report to the device. Whatever the connection still holds is dropped
        /// first, so the reply is the next report read from it.
        /// </summary>
        public static bool Send(Connection connection, byte[] report)
        {
            if (connection == null)
            {
                return false;
            }
            // An output report takes a few USB frames to reach the device.
            Thread.Sleep(8);
            byte[] request = new byte[65];
            Array.Copy(report, request, Math.Min(report.Length, request.Length));
            // The camera is looked at before the bus is locked: capturing the screen takes a while.
            Grey view = null;
            if (device != null && IsTileRequest(request))
            {
                view = device.View();
            }
            lock (sync)
            {
                if (!connection.Open)
                {
                    return false;
                }
                connection.Replies.Clear();
                connection.Reports.Clear();
                device.Answer(request, connection.Replies, view);
                Monitor.PulseAll(sync);
                return true;
            }
        }

        /// <summary>Waits for the next report on the connection; false once it is closed or unplugged.</summary>
        public static bool Receive(Connection connection, byte[] report)
        {
            if (connection == null)
            {
                return false;
            }
            lock (sync)
            {
                while (connection.Open && connection.Replies.Count == 0 && connection.Reports.Count == 0)
                {
                    Monitor.Wait(sync);
                }
                if (!connection.Open)
                {
                    return false;
                }
                byte[] next = connection.Replies.Count > 0 ? connection.Replies.Dequeue() : connection.Reports.Dequeue();
                Array.Copy(next, report, Math.Min(next.Length, report.Length));
                return true;
            }
        }

        public static void Disconnect(Connection connection)
        {
            lock (sync)
            {
                connection.Open = false;
                if (device != null)
                {
                    device.connections.Remove(connection);
                }
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>A new handle on the device with this path, or -1 when it is not on the bus.</summary>
        public static IntPtr OpenHandle(string path)
        {
            Connection connection = Connect(path);
            if (connection == null)
            {
                return new IntPtr(-1);
            }
            lock (sync)
            {
                IntPtr handle = new IntPtr(nextHandle);
                nextHandle += 4;
                handles[handle] = connection;
                return handle;
            }
        }

        /// <summary>The connection behind a handle, or null for a handle never handed out.</summary>
        public static Connection ByHandle(IntPtr handle)
        {
            lock (sync)
            {
                Connection connection;
                handles.TryGetValue(handle, out connection);
                return connection;
            }
        }

        /// <summary>The device behind a handle that is still open, else null.</summary>
        public static StandInDevice DeviceOf(IntPtr handle)
        {
            lock (sync)
            {
                Connection connection = ByHandle(handle);
                return connection != null && connection.Open ? device : null;
            }
        }

        public static bool CloseHandle(IntPtr handle)
        {
            Connection connection;
            lock (sync)
            {
                if (!handles.TryGetValue(handle, out connection))
                {
                    return false;
                }
                handles.Remove(handle);
            }
            Disconnect(connection);
            return true;
        }

        /// <summary>Puts an input report in every open connection, as Windows gives it to every handle.</summary>
        void Broadcast(byte[] report)
        {
            lock (sync)
            {
                foreach (Connection connection in connections)
                {
                    if (connection.Reports.Count == InputBuffers)
                    {
                        connection.Reports.Dequeue();
                    }
                    connection.Reports.Enqueue((byte[])report.Clone());
                }
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// Takes the device off the bus or puts it back. Off, every connection fails; back on, the
        /// device starts from what it saved. Every open window then hears that the devices changed.
        /// </summary>
        static void SetPlugged(bool on)
        {
            lock (sync)
            {
                if (plugged == on)
                {
                    return;
                }
                plugged = on;
                if (on)
                {
                    device.LoadState();
                }
                else
                {
                    foreach (Connection connection in device.connections)
                    {
                        connection.Open = false;
                    }
                    device.connections.Clear();
                    Monitor.PulseAll(sync);
                }
            }
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                StandInWindows.Post(form, Win32Api.WM_DEVICECHANGE, (IntPtr)Win32Api.DBT_DEVNODES_CHANGED, IntPtr.Zero);
            }
        }

        /// <summary>
        /// A tap at a screen point: the sensor sees it for a while, then sees nothing, and reports
        /// both in the kind its driver mode asks for (byte 6 of fe 01 10): 0 raw points in camera
        /// pixels x 16 (report 0x01), 3 points in 0..32768 of the screen (report 0x32), 1 nothing
        /// to the program, since the device is then a touch screen of its own.
        /// </summary>
        void Tap(int x, int y)
        {
            byte driver;
            lock (sync)
            {
                driver = Setting(0xFE, 0x10)[6];
            }
            byte kind = driver == 0 ? (byte)0x01 : driver == 3 ? (byte)0x32 : (byte)0;
            if (kind == 0)
            {
                return;
            }
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            int px, py;
            if (kind == 0x01)
            {
                Size frame = CameraView.FrameSize(Model);
                Rectangle area = CameraView.ScreenArea(frame);
                px = (area.X * 16) + ((x - screen.Left) * area.Width * 16 / screen.Width);
                py = (area.Y * 16) + ((y - screen.Top) * area.Height * 16 / screen.Height);
            }
            else
            {
                px = (x - screen.Left) * 32768 / screen.Width;
                py = (y - screen.Top) * 32768 / screen.Height;
            }
            byte[] seen = new byte[65];
            seen[1] = kind;
            seen[4] = 1;
            seen[6] = 1;
            seen[7] = (byte)(px & 0xff);
            seen[8] = (byte)((px >> 8) & 0xff);
            seen[9] = (byte)(py & 0xff);
            seen[10] = (byte)((py >> 8) & 0xff);
            byte[] released = new byte[65];
            released[1] = kind;
            for (int i = 0; i < TapFrames; i++)
            {
                Broadcast(seen);
                Thread.Sleep(FrameMilliseconds);
            }
            for (int i = 0; i < ReleaseFrames; i++)
            {
                Broadcast(released);
                Thread.Sleep(FrameMilliseconds);
            }
        }

        /// <summary>
        /// Watches the touch file. What it already holds happened before the program started:
        /// only its last plug or unplug still counts. Every line added later is acted on.
        /// </summary>
        static void StartTouchFile(string path)
        {
            if (!File.Exists(path))
            {
                File.WriteAllText(path, "");
            }
            byte[] before = File.ReadAllBytes(path);
            int end = Array.LastIndexOf(before, (byte)'\n') + 1;
            foreach (string line in Encoding.UTF8.GetString(before, 0, end).Split('\n'))
            {
                if (line.Trim() == "unplug")
                {
                    plugged = false;
                }
                else if (line.Trim() == "plug")
                {
                    plugged = true;
                }
            }
            Thread watcher = new Thread(() => WatchTouchFile(path, end));
            watcher.IsBackground = true;
            watcher.Start();
        }

        static void WatchTouchFile(string path, long position)
        {
            string pending = "";
            while (true)
            {
                Thread.Sleep(50);
                byte[] added;
                using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    if (stream.Length < position)
                    {
                        position = 0;
                        pending = "";
                    }
                    stream.Position = position;
                    added = new byte[stream.Length - position];
                    int read = 0;
                    while (read < added.Length)
                    {
                        int n = stream.Read(added, read, added.Length - read);
                        if (n == 0)
                        {
                            break;
                        }
                        read += n;
                    }
                    position += read;
                    pending += Encoding.UTF8.GetString(added, 0, read);
                }
                int newline;
                while ((newline = pending.IndexOf('\n')) >= 0)
                {
                    string line = pending.Substring(0, newline).Trim();
                    pending = pending.Substring(newline + 1);
                    Happen(line);
                }
            }
        }

        static void Happen(string line)
        {
            if (line == "unplug")
            {
                SetPlugged(false);
                return;
            }
            if (line == "plug")
            {
                SetPlugged(true);
                return;
            }
            string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int x, y;
            if (parts.Length == 2
                && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out x)
                && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out y))
            {
                StandInDevice current = Current;
                if (current != null)
                {
                    current.Tap(x, y);
                }
            }
        }
    }
}
