/*
 * Exercises the program's start, restart, reload, close and window drag. Some facts act on the
 * shared in-process instance held by ProgramHost: they read controls on its UI thread through
 * app.Ui and reach private members through app.Get and app.Call. The others launch a separate
 * process through ChildProgram on the ChildDisplay screen, then watch its windows, process ids and
 * saved user.config from outside. ProgramHost.WaitFor polls a condition until it holds or times
 * out, so every check on a child waits rather than reading once. Tests that change the shared
 * instance put it back in finally blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>
    /// The "program" collection hands this class the same ProgramHost as the other classes in it
    /// and keeps them from running in parallel against one form; the class fixture supplies the
    /// display the child processes draw on.
    /// </summary>
    [Collection("program")]
    public class LifeCycleTests : IClassFixture<ChildDisplay>
    {
        private readonly ProgramHost app;
        private readonly ChildDisplay display;

        public LifeCycleTests(ProgramHost app, ChildDisplay display)
        {
            this.app = app;
            this.display = display;
        }

        [Fact]
        public void StartFindsTheDeviceAndAppliesItsSettings()
        {
            // The title, the size text in label18 and the enabled tab control all come from what
            // the in-process instance applied when it found the device at start.
            Assert.Equal("Optical Touch 16", app.Ui(() => app.Form.Text));
            Assert.Equal("1920x1080", app.Text("label18"));
            Assert.True(app.Ui(() => app.Get<Control>("tabControl1").Enabled));
            Assert.Contains(">>", app.Msg);
        }

        [Fact]
        public void StartWithoutADeviceStaysUpWithNothingToDo()
        {
            using (var child = new ChildProgram(display, "none"))
            {
                Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window");
                // The watchdog saves GGcounter 0 only when the start ran to its end (StartOK).
                Assert.True(ProgramHost.WaitFor(() => Regex.IsMatch(child.Settings(), "\"GGcounter\"[^<]*<value>0</value>")), "the start did not finish");
                // A start without a device must not leave PIDFIND saved as True.
                Assert.DoesNotMatch("\"PIDFIND\"[^<]*<value>True</value>", child.Settings());
                // Only the first process runs: the start neither restarted nor spawned another
                // instance.
                Assert.Equal(new[] { child.First }, child.Pids());
                // Without a device the engineer hot key does nothing.
                child.Key("ctrl+q");
                // Here a false result is the goal: the dialog must not appear within 1.5 seconds.
                Assert.False(ProgramHost.WaitFor(() => child.Window("engineer Tool") != null, 1500));
            }
        }

        [Fact]
        public void HidAttributesAreListedThroughTheVendorWildcard()
        {
            // The three list boxes belong to the shared form, so their items and the VID selection
            // are copied here and put back in finally.
            var lists = new[] { "VID_List", "PID_List", "SN_List" };
            var saved = app.Ui(() => lists.Select(l => app.Get<ListBox>(l).Items.Cast<object>().ToArray()).ToArray());
            int selected = app.Ui(() => app.Get<ListBox>("VID_List").SelectedIndex);
            // Ids always sets version 0x0100, the value that later shows up in SN_List.
            Win32Api.HIDD_ATTRIBUTES Ids(ushort vid, ushort pid) => new Win32Api.HIDD_ATTRIBUTES { VendorID = vid, ProductID = pid, VersionNumber = 0x0100 };
            // Show calls the private ShowHIDAttributes with a compare pattern and a found device;
            // its bool tells whether the device counted as found.
            bool Show(Win32Api.HIDD_ATTRIBUTES compare, Win32Api.HIDD_ATTRIBUTES found, bool deviceType = false) =>
                (bool)app.Call("ShowHIDAttributes", compare, found, deviceType);
            string[] Items(string list) => app.Ui(() => app.Get<ListBox>(list).Items.Cast<object>().Select(o => o.ToString()).ToArray());
            var sp15 = Ids(0x1c4d, 0x0503);
            var other = Ids(0x0451, 0x0503);
            try
            {
                // The lists start empty so each assertion sees only what these calls added.
                app.Ui(() => Array.ForEach(lists, l => app.Get<ListBox>(l).Items.Clear()));

                // VendorID 0 matches any device: its VendorID is listed, once however often it is seen, but not found.
                Assert.False(Show(Ids(0, 0), other));
                Assert.False(Show(Ids(0, 0), sp15));
                Assert.False(Show(Ids(0, 0), other));
                // Three calls, two vendors: items keep first-seen order and the repeated 0x0451 is
                // not added again.
                Assert.Equal(new[] { "0x1c4d", "0x0451" }, Items("VID_List"));

                // A set VendorID must match: another vendor's device is neither listed nor found.
                Assert.False(Show(Ids(0x1c4d, 0), other));
                Assert.False(Show(sp15, other));
                Assert.Empty(Items("PID_List"));
                Assert.Empty(Items("SN_List"));

                // The vendor matched and ProductID 0 lists the ProductID; both matched find the device and list its
                // version, unless the device type is shown; another ProductID is not found.
                Assert.False(Show(Ids(0x1c4d, 0), sp15));
                Assert.Equal(new[] { "0x0503" }, Items("PID_List"));
                // With deviceType true the device is still found, but no version goes into
                // SN_List.
                Assert.True(Show(sp15, sp15, true));
                Assert.Empty(Items("SN_List"));
                Assert.True(Show(sp15, sp15));
                Assert.Equal(new[] { "0x0100" }, Items("SN_List"));
                // A different ProductID from the same vendor is not found and adds no version, so
                // SN_List keeps its one entry.
                Assert.False(Show(sp15, Ids(0x1c4d, 0x0407)));
                Assert.Single(Items("SN_List"));
            }
            finally
            {
                app.Ui(() =>
                {
                    for (int i = 0; i < lists.Length; i++)
                    {
                        var list = app.Get<ListBox>(lists[i]);
                        list.Items.Clear();
                        // Items are restored in list order, matching the saved array built from
                        // the same names.
                        list.Items.AddRange(saved[i]);
                    }
                    app.Get<ListBox>("VID_List").SelectedIndex = selected;
                });
            }
        }

        /// <summary>
        /// The restart after "unplug" starts without the device; "plug" then restarts it again (through the branch
        /// for an absent device, since an instance started without one never learns the device's PID).
        /// </summary>
        [Fact]
        public void UnplugAndPlugEachRestartTheProgram()
        {
            // Each pass waits for the current process's window, sends a line through Touch, then
            // waits until exactly one process runs and its id differs from the last, which is how
            // a restart shows from outside.
            using (var child = new ChildProgram(display))
            {
                int current = child.First;
                foreach (string line in new[] { "unplug", "plug" })
                {
                    Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window before " + line);
                    child.Touch(line);
                    int before = current;
                    // current is updated inside the condition, so the next pass compares against
                    // the restarted process rather than the first one.
                    Assert.True(ProgramHost.WaitFor(() => child.Pids() is int[] p && p.Length == 1 && (current = p[0]) != before), "no restart after " + line);
                }
                Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window after the last restart");
            }
        }

        /// <summary>
        /// Reload (J3), here through the engineer dialog closed without the password: a new process shows the compact
        /// window and the old one ends.
        /// </summary>
        [Fact]
        public void AWrongEngineerPasswordReloadsTheProgram()
        {
            using (var child = new ChildProgram(display))
            {
                Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window");
                child.Key("ctrl+q");
                Assert.True(ProgramHost.WaitFor(() => child.Window("engineer Tool") != null), "no engineer dialog");
                // The click at (465, 210) inside the engineer dialog closes it without a password
                // being given.
                child.Click(child.Window("engineer Tool").Value.Id, 465, 210);
                Assert.True(ProgramHost.WaitFor(() => child.Pids() is int[] p && p.Length == 1 && p[0] != child.First), "no reload");
                Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window after the reload");
                // The reloaded window is the compact one, 648 pixels wide.
                Assert.Equal(648, child.Window().Value.Width);
            }
        }

        [Fact]
        public void TheClosePictureAndAWindowManagerCloseEndTheProgram()
        {
            // Both close paths run in turn, each against a fresh child process.
            foreach (bool fromWindowManager in new[] { false, true })
            {
                using (var child = new ChildProgram(display))
                {
                    Assert.True(ProgramHost.WaitFor(() => child.Window() != null), "no window");
                    if (fromWindowManager)
                    {
                        // Before the window-manager close, the test waits for the start to finish,
                        // seen as GGcounter 0 in the saved settings.
                        Assert.True(ProgramHost.WaitFor(() => Regex.IsMatch(child.Settings(), "\"GGcounter\"[^<]*<value>0</value>")), "the start did not finish");
                        child.CloseFromWindowManager(child.Window().Value.Id);
                    }
                    else
                    {
                        // (615, 15) is where the close picture sits in the window.
                        child.Click(child.Window().Value.Id, 615, 15);
                    }
                    // Up to 5 seconds for every process of the child to end.
                    Assert.True(ProgramHost.WaitFor(() => child.Pids().Length == 0, 5000), "the program is still running");
                }
            }
        }

        [Fact]
        public void TheTitlePanelDragsTheWindow()
        {
            // The drag moves the shared window, so its location is remembered and restored in
            // finally.
            Point home = app.Ui(() => app.Form.Location);
            try
            {
                // A free spot of the title panel, dragged 40 right and 30 down with the mouse.
                Point grip = app.Ui(() =>
                {
                    var panel = app.Get<Control>("Userpanel");
                    // Probes points 5 pixels apart along y = 8 from x = 300 (300, 305, 310, ...)
                    // and takes the first with no child control on it, so the press reaches the
                    // panel itself; First throws if all 40 are covered.
                    var free = Enumerable.Range(0, 40).Select(i => new Point(300 + i * 5, 8)).First(p => panel.GetChildAtPoint(p) == null);
                    return panel.PointToScreen(free);
                });
                // xdotool drives the real pointer on the X display named by DISPLAY; app.Settle
                // follows each step so the press, move and release are handled in order.
                string screen = Environment.GetEnvironmentVariable("DISPLAY");
                ChildProgram.Xdotool(screen, "mousemove", grip.X.ToString(), grip.Y.ToString(), "mousedown", "1");
                app.Settle();
                ChildProgram.Xdotool(screen, "mousemove", (grip.X + 40).ToString(), (grip.Y + 30).ToString());
                app.Settle();
                ChildProgram.Xdotool(screen, "mouseup", "1");
                app.Settle();
                // The window moved by exactly the mouse offset: home plus (40, 30).
                Assert.Equal(new Point(home.X + 40, home.Y + 30), app.Ui(() => app.Form.Location));
            }
            finally
            {
                app.Ui(() => app.Form.Location = home);
            }
        }
    }
}
