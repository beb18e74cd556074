using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using HIDSP15;

namespace HIDSP15.Tests
{
    /// <summary>
    /// An X display of its own for programs started as child processes, so their hot keys and windows do not meet
    /// the shared MainForm's.
    /// </summary>
    public sealed class ChildDisplay : IDisposable
    {
        private readonly Process xvfb;

        public ChildDisplay()
        {
            var psi = new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1920x1080x24 -nolisten tcp")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            xvfb = Process.Start(psi);
            Name = ":" + xvfb.StandardOutput.ReadLine().Trim();
        }

        public string Name { get; }

        public void Dispose()
        {
            xvfb.Kill();
            xvfb.WaitForExit(5000);
        }
    }

    /// <summary>
    /// The program run as a process of its own (mono HIDSP15.exe from src/bin/&lt;configuration&gt;/net48), with a
    /// home and a touches file of its own, for the jobs that end or restart the process; it is watched from outside:
    /// its processes (found by their touches file, since a restart starts a new one), its windows and its files.
    /// </summary>
    public sealed class ChildProgram : IDisposable
    {
        public const string Title = "Optical Touch 16";

        private readonly string display;

        public ChildProgram(ChildDisplay display, string device = null)
        {
            this.display = display.Name;
            Home = Path.Combine(Path.GetTempPath(), "hidsp15-child-" + Guid.NewGuid().ToString("N"));
            TouchFile = Path.Combine(Home, "touches.txt");
            Directory.CreateDirectory(Home);
            File.WriteAllText(TouchFile, "");

            var tests = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(ChildProgram).Assembly.CodeBase).LocalPath));
            string root = tests.Parent.Parent.Parent.Parent.Parent.FullName;
            string folder = Path.Combine(root, "src", "bin", tests.Parent.Name, tests.Name);
            var psi = new ProcessStartInfo("/bin/sh", "-c \"exec mono HIDSP15.exe >> '" + Path.Combine(Home, "out.txt") + "' 2>&1\"")
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            psi.EnvironmentVariables["DISPLAY"] = this.display;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["LANG"] = "en_US.UTF-8";
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Home;
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Home;
            psi.EnvironmentVariables["HIDSP15_TOUCHES"] = TouchFile;
            psi.EnvironmentVariables.Remove("HIDSP15_DEVICE");
            if (device != null)
            {
                psi.EnvironmentVariables["HIDSP15_DEVICE"] = device;
            }
            First = Process.Start(psi).Id;
        }

        public string Home { get; }
        public string TouchFile { get; }

        /// <summary>The process started first.</summary>
        public int First { get; }

        /// <summary>The live processes of this program: those whose environment names its touches file.</summary>
        public int[] Pids()
        {
            var pids = new List<int>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                {
                    continue;
                }
                try
                {
                    string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                    if (stat.Substring(stat.LastIndexOf(')') + 2, 1) != "Z"
                        && File.ReadAllText(Path.Combine(dir, "environ")).Split('\0').Contains("HIDSP15_TOUCHES=" + TouchFile))
                    {
                        pids.Add(pid);
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                }
            }
            return pids.ToArray();
        }

        /// <summary>The program's largest shown window with the given title, or null (a form is shown once its Load has run).</summary>
        public (string Id, int Width, int Height)? Window(string title = Title)
        {
            var found = new List<(string, int, int)>();
            foreach (string id in Xdotool(display, "search", "--onlyvisible", "--name", "^" + title + "$").Split('\n').Where(s => s.Length > 0))
            {
                var shell = Xdotool(display, "getwindowgeometry", "--shell", id).Split('\n')
                    .Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
                if (shell.ContainsKey("WIDTH"))
                {
                    found.Add((id, int.Parse(shell["WIDTH"]), int.Parse(shell["HEIGHT"])));
                }
            }
            return found.Count == 0 ? null : found.OrderByDescending(w => w.Item2 * w.Item3).First();
        }

        /// <summary>Presses keys on the program's display, e.g. "ctrl+q".</summary>
        public void Key(string keys) => Xdotool(display, "key", keys);

        /// <summary>A left click at a point of a window, in its client coordinates.</summary>
        public void Click(string window, int x, int y) =>
            Xdotool(display, "mousemove", "--window", window, x.ToString(), y.ToString(), "click", "1");

        /// <summary>Asks a window to close as a window manager does (its close box, Alt+F4): the ICCCM WM_DELETE_WINDOW message.</summary>
        public void CloseFromWindowManager(string window)
        {
            IntPtr x = XOpenDisplay(display);
            // An XClientMessageEvent as longs: type ClientMessage, serial, send_event, display, window, message_type, format, data.
            var message = new IntPtr[24];
            message[0] = (IntPtr)33;
            message[4] = (IntPtr)long.Parse(window);
            message[5] = XInternAtom(x, "WM_PROTOCOLS", false);
            message[6] = (IntPtr)32;
            message[7] = XInternAtom(x, "WM_DELETE_WINDOW", false);
            XSendEvent(x, message[4], false, IntPtr.Zero, message);
            XCloseDisplay(x);
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr eventMask, IntPtr[] xevent);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>A line added to the touches file, e.g. "unplug".</summary>
        public void Touch(string line) => File.AppendAllText(TouchFile, line + "\n");

        /// <summary>The program's settings file (user.config), or "" while there is none.</summary>
        public string Settings()
        {
            string file = Directory.GetFiles(Home, "user.config", SearchOption.AllDirectories).FirstOrDefault();
            return file == null ? "" : File.ReadAllText(file);
        }

        /// <summary>Runs xdotool on a display and returns what it prints.</summary>
        public static string Xdotool(string display, params string[] args)
        {
            var psi = new ProcessStartInfo("xdotool", string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["DISPLAY"] = display;
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            foreach (int pid in Pids())
            {
                try
                {
                    Process.GetProcessById(pid).Kill();
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
                {
                }
            }
            ProgramHost.WaitFor(() => Pids().Length == 0, 5000);
            try
            {
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
