/*
 * Drives the user-facing settings of the shared in-process program the way a user would: it raises
 * control events through their protected On... methods by reflection, clicks tray menu items, or
 * calls private handlers through app.Call. Results are checked three ways: the texts textBoxMSG
 * shows, captured in order by MsgLog while subscribed; the controls' state, read on the UI thread;
 * and the values the program wrote to user.config, read back by SavedSetting. Every fact puts the
 * program back as it found it in a finally block, so the shared instance is unchanged for the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>
    /// The everyday settings of the user panel and the tray: language, About box, pen/touch mode, sensitivity,
    /// touch-area size, mouse/touch report mode and projector mounting.
    /// </summary>
    [Collection("program")]
    public class UserSettingsTests
    {
        /// <summary>
        /// The line textBoxMSG shows after a save; tests wait for it to know a change has been
        /// written.
        /// </summary>
        private const string Saved = "Save Parameter >> OK";
        private readonly ProgramHost app;

        public UserSettingsTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void LanguageChoiceReloadsTheTextsAndIsSaved()
        {
            using (var log = new MsgLog(app))
            {
                try
                {
                    // Clicking pictureBoxS3 opens the language menu; the cast gives access to its
                    // language controls.
                    Raise("pictureBoxS3", "OnClick", EventArgs.Empty);
                    var menu = (LangsForm)app.WaitForm(f => f.Text == "LangsForm");
                    Assert.NotNull(menu);
                    app.Ui(() =>
                    {
                        // The box is cleared on the UI thread right before the click, so the log
                        // gets an entry separating earlier output from this choice's.
                        app.Get<Control>("textBoxMSG").Text = "";
                        Raise(menu.LangFrench, "OnClick", EventArgs.Empty);
                    });
                    log.WaitFor(l => l.Contains(Saved));

                    // The menu closes by itself once a language is chosen.
                    Assert.Null(app.WaitForm(f => f.Text == "LangsForm", 500));
                    Assert.Equal("Langue", app.Text("labelLanguage"));
                    Assert.Equal("Quitter", app.Ui(() => app.Get<ToolStripItem>("toolStripMenuItemExit").Text));
                    Assert.Equal("À propos", app.Ui(() => app.Get<ToolStripItem>("aboutToolStripMenuItem").Text));
                    // French is saved as ActiveLanguage 13, English (below) as 1.
                    Assert.Equal("13", SavedSetting("ActiveLanguage"));
                }
                finally
                {
                    // Switching back goes through the same menu, so the texts are reloaded too,
                    // not only the setting.
                    Raise("pictureBoxS3", "OnClick", EventArgs.Empty);
                    var menu = (LangsForm)app.WaitForm(f => f.Text == "LangsForm");
                    app.Ui(() =>
                    {
                        app.Get<Control>("textBoxMSG").Text = "";
                        Raise(menu.LangENG, "OnClick", EventArgs.Empty);
                    });
                    // the save after this choice, not the one before it
                    log.WaitFor(l => l.LastIndexOf(Saved) > l.LastIndexOf(""));
                }
                Assert.Equal("Language", app.Text("labelLanguage"));
                Assert.Equal("1", SavedSetting("ActiveLanguage"));
            }
        }

        [Fact]
        public void LanguageMenuOpensOnlyWhenIdleAndClosesOnEscOrASecondClick()
        {
            var trayItem = app.Get<ToolStripMenuItem>("toolStripMenuItemLanguage");
            try
            {
                // With MaskOrCalibration at 2 the tray item must not open the menu; at 0 it does.
                app.Set("MaskOrCalibration", 2);
                app.Ui(() => trayItem.PerformClick());
                Assert.Null(app.WaitForm(f => f.Text == "LangsForm", 500));
                app.Set("MaskOrCalibration", 0);

                app.Ui(() => trayItem.PerformClick());
                var menu = app.WaitForm(f => f.Text == "LangsForm");
                Assert.NotNull(menu);
                // Esc closes the menu and leaves MaskOrCalibration at 0.
                app.Ui(() => Raise(menu, "OnKeyDown", new KeyEventArgs(Keys.Escape)));
                Assert.Null(app.WaitForm(f => f.Text == "LangsForm", 500));
                Assert.Equal(0, app.Get<int>("MaskOrCalibration"));

                Raise("pictureBoxS3", "OnClick", EventArgs.Empty);
                Assert.NotNull(app.WaitForm(f => f.Text == "LangsForm"));
                // A second click on the same picture closes the open menu rather than opening
                // another.
                Raise("pictureBoxS3", "OnClick", EventArgs.Empty);
                Assert.Null(app.WaitForm(f => f.Text == "LangsForm", 500));
                Assert.Equal(0, app.Get<int>("MaskOrCalibration"));
                // After the menu closes, the pen/touch combo is enabled again.
                Assert.True(app.Ui(() => app.Get<Control>("comboBoxS2").Enabled));
            }
            finally
            {
                app.Set("MaskOrCalibration", 0);
                // A 10 ms look finds a menu left open by a failed assertion so it can be closed.
                var stray = app.WaitForm(f => f.Text == "LangsForm", 10);
                app.Ui(() => stray?.Close());
            }
        }

        [Fact]
        public void AboutBoxShowsTheAppAndFirmwareVersion()
        {
            // The click is posted without waiting for it to finish; WaitAboutBox then looks for
            // the box among the open forms.
            app.Post(() => Raise("pictureBox2", "OnClick", EventArgs.Empty));
            var box = WaitAboutBox();
            Assert.NotNull(box);
            try
            {
                var texts = app.Ui(() => box.Controls.OfType<Label>().Select(l => l.Text).ToList());
                // FWStr followed by the M and F parts, with nothing after F, since the About box
                // asks without the build code.
                string fw = app.Get<string>("FWStr") + ":     M :1.0.3.15     F :2.05  ";
                Assert.Contains(fw, texts);
                Assert.Contains("5.1.1  pid_0503", texts);
                Assert.Contains(app.Get<string>("VerStr") + " :", texts);
                // Opening the box also read the firmware version, which is echoed in the message
                // box.
                Assert.Equal("Get FW Version >> " + fw, app.Msg);
            }
            finally
            {
                app.Ui(() => box.Close());
            }
        }

        [Fact]
        public void FirmwareVersionTextIsBuiltFromTheReplyBytesWithTheBuildCodeOnRequest()
        {
            // The stand-in sensor answers 15 3 0 1 in bytes 5-8, 5 2 in bytes 9-10 and 0x19 6 0x19 0x20 in bytes 13-16:
            // M is bytes 8.7.6.5, F is byte 10 and byte 9 in two digits, the build code bytes 16 15 (hex) - 14 (two
            // digits) - 13 (hex). Without the request the text ends after F (see the About box).
            string fw = app.Get<string>("FWStr") + ":     M :1.0.3.15     F :2.05  2019-06-19";
            // Passing true asks for the build code, which the text gets after F.
            Assert.Equal(fw, app.Call("GetFWVersion", true));
            Assert.Equal("Get FW Version >> " + fw, app.Msg);
        }

        [Fact]
        public void PenTouchChoiceRetunesTheDeviceAndTheTray()
        {
            int start = app.Ui(() => app.Get<ComboBox>("comboBoxS2").SelectedIndex);
            try
            {
                // 1 - start flips 0 and 1, so the test switches to the other mode and finally
                // back.
                ChoosePenTouch(1 - start);
            }
            finally
            {
                ChoosePenTouch(start);
            }
        }

        /// <summary>Picks pen (0) or touch (1) in the mode combo as a user does, and checks what the switch did.</summary>
        private void ChoosePenTouch(int mode)
        {
            using (var log = new MsgLog(app))
            {
                // The combo change is posted so the test thread can go on to find the info box the
                // switch opens.
                app.Post(() =>
                {
                    var combo = app.Get<ComboBox>("comboBoxS2");
                    combo.SelectedIndex = mode;
                    Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
                });
                Assert.NotNull(app.WaitForm(f => f.Text == "Syvebex Info."));
                // The current sensitivity step picks the threshold from the mode's table; for
                // example step 2 in pen mode expects THModeSP15_Pen[2] to be sent.
                int step = app.Ui(() => app.Get<TrackBar>("ThresholdtrackBar").Value);
                int[] thresholds = app.Get<int[]>(mode == 0 ? "THModeSP15_Pen" : "THModeSP15_Touch");
                int exposure = app.Get<int>(mode == 0 ? "PenModeExposure" : "TouchModeExposure");
                // The threshold line and a later save line must both appear.
                bool retuned = log.WaitForSaveAfter("Threshold >> TH :" + thresholds[step]);
                Assert.True(retuned, string.Join(" | ", log.Lines));

                // the box closes by itself, and the panel takes input again
                app.Until(() => !Application.OpenForms.Cast<Form>().Any(f => f.Text == "Syvebex Info."), "the info box to close");
                Assert.True(ProgramHost.WaitFor(() => app.TakesInput(app.Form), 5000), "the panel stays disabled");

                Assert.Contains("Exposure >> " + exposure, log.Lines);
                Assert.Equal(mode == 0 ? app.Get<string>("PenModeStr") : app.Get<string>("TouchModeStr"), app.Text("comboBoxS2"));
                Assert.Equal(mode.ToString(), SavedSetting("PenOrTouch"));
                // The Size tray item is available only in touch mode.
                Assert.Equal(mode == 1, app.Ui(() => app.Get<ToolStripItem>("toolStripMenuItemSize").Available));
                // The tray icon is compared pixel by pixel with the mode's icon resource.
                Assert.True(SameIcon(app.Ui(() => app.Get<NotifyIcon>("notifyIcon1").Icon), mode == 0 ? "ConnectPen.ico" : "ConnectTouch.ico"));
            }
        }

        [Fact]
        public void SensitivityStepSetsTheThresholdAndIsSaved()
        {
            var bar = app.Get<TrackBar>("ThresholdtrackBar");
            int start = app.Ui(() => bar.Value);
            // Moves one step from the current position, down unless already at 0: start 0 gives
            // step 1, start 4 gives 3.
            int step = start == 0 ? 1 : start - 1;
            try
            {
                using (var log = new MsgLog(app))
                {
                    app.Ui(() =>
                    {
                        bar.Value = step;
                        Raise(bar, "OnScroll", EventArgs.Empty);
                    });
                    Assert.True(log.WaitForSaveAfter("Threshold >> TH :" + app.Get<int[]>("THMode")[step]), string.Join(" | ", log.Lines));
                    // The label and the saved Sensitivity are one-based: step 3 shows and saves
                    // "4".
                    Assert.Equal((step + 1).ToString(), app.Text("labelSensivity"));
                    Assert.Equal((step + 1).ToString(), SavedSetting("Sensitivity"));
                }
            }
            finally
            {
                using (var log = new MsgLog(app))
                {
                    app.Ui(() =>
                    {
                        bar.Value = start;
                        Raise(bar, "OnScroll", EventArgs.Empty);
                    });
                    // The restore waits for its own save, so the next test starts with the
                    // threshold written.
                    log.WaitForSaveAfter("Threshold >> TH :" + app.Get<int[]>("THMode")[start]);
                }
            }
        }

        [Fact]
        public void TouchAreaSizeSetsTheExposureAndTheCheckMark()
        {
            string[] items = { "toolStripMenuItemsmall", "toolStripMenuItemmiddle", "toolStripMenuItemLarge" };
            // One exposure preset per touch-area size, indexed like items: small, middle, large.
            int[] presets = app.Get<int[]>("ExposuseMode");
            int userMode = app.Get<int>("UserMode");
            int touchExposure = app.Get<int>("TouchModeExposure");
            int ctExposure = app.Get<int>("TouchModeExposureSP15CT");
            decimal exposure = app.Ui(() => app.Get<NumericUpDown>("numeric_exposure").Value);
            // Picks the first size that is neither the current UserMode nor already at the shown
            // exposure, so the click must change both the check mark and the exposure; with
            // UserMode 0 and presets[1] equal to the current value, size 2 is chosen. First throws
            // if no size qualifies.
            int size = Enumerable.Range(0, 3).First(i => i != userMode && presets[i] != exposure);
            try
            {
                app.Ui(() => app.Get<ToolStripMenuItem>(items[size]).PerformClick());
                // The exposure sent is the preset of the chosen size.
                Assert.Equal("Exposure >> " + presets[size], app.Msg);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(i == size, app.Ui(() => app.Get<ToolStripMenuItem>(items[i]).Checked));
                }
                Assert.Equal(size.ToString(), SavedSetting("UserMode"));
            }
            finally
            {
                app.Ui(() =>
                {
                    app.Get<ToolStripMenuItem>(items[userMode]).PerformClick();
                    app.Get<NumericUpDown>("numeric_exposure").Value = exposure;
                });
                // The stored touch exposures are put back from the copies taken before the click.
                app.Set("TouchModeExposure", touchExposure);
                app.Set("TouchModeExposureSP15CT", ctExposure);
            }
        }

        [Fact]
        public void LeftClickOnTheTrayIconShowsItsMenu()
        {
            var menu = app.Get<ContextMenuStrip>("contextMainMenu");
            try
            {
                // Calling the handler directly with a left-button click must make the context menu
                // visible.
                app.Call("notifyIcon1_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(app.Ui(() => menu.Visible));
            }
            finally
            {
                app.Ui(() => menu.Close());
            }
        }

        [Fact]
        public void ReportModeSwitchesBetweenMouseAndTouchFromTheTray()
        {
            var on = app.Get<ToolStripMenuItem>("oNToolStripMenuItem");
            var off = app.Get<ToolStripMenuItem>("oFFToolStripMenuItem");
            // The check marks are captured first and set back directly after the restoring click.
            bool onChecked = app.Ui(() => on.Checked), offChecked = app.Ui(() => off.Checked);
            try
            {
                using (var log = new MsgLog(app))
                {
                    app.Ui(() => on.PerformClick());
                    // ON selects mouse reporting (mode 0); the log must hold exactly the mode line
                    // and then the save, nothing else.
                    Assert.Equal(new[] { "Interactive Mode >> 0  << 0-Mouse ,2-Touch", Saved }, log.Lines);
                    Assert.True(app.Ui(() => on.Checked && !off.Checked));
                    // The touch device flag is cleared in mouse mode.
                    Assert.False(app.Get<bool>("TouchDeviceFlag"));
                }
            }
            finally
            {
                using (var log = new MsgLog(app))
                {
                    app.Ui(() => off.PerformClick());
                    // OFF selects touch reporting, mode 2.
                    Assert.Equal(new[] { "Interactive Mode >> 2<< 0-Mouse ,2-Touch", Saved }, log.Lines);
                    Assert.True(app.Ui(() => off.Checked && !on.Checked));
                }
                app.Ui(() =>
                {
                    on.Checked = onChecked;
                    off.Checked = offChecked;
                });
            }
        }

        [Fact]
        public void ProjectorMountingIsSetAndReadBackFromTheDevice()
        {
            string[] radios = { "radioFrontDesktop", "radioFrontCeiling", "radioRearDesktop", "radioRearCeiling" };
            var desktop = app.Get<ToolStripMenuItem>("DesktopToolStripMenuItem");
            var ceiling = app.Get<ToolStripMenuItem>("CeilingToolStripMenuItem");
            bool desktopChecked = app.Ui(() => desktop.Checked), ceilingChecked = app.Ui(() => ceiling.Checked);
            // The serial number is read from the device here and written back at the end, around
            // the mounting changes.
            app.Call("buttonReadSN_Click", null, EventArgs.Empty);
            string serial = app.Text("textBoxSerial");
            using (var log = new MsgLog(app))
            {
                try
                {
                    // All four radios are cleared first; a WinForms radio raises no change when
                    // set to the value it already has, so checking Rear Ceiling always fires.
                    app.Ui(() =>
                    {
                        foreach (string r in radios)
                        {
                            app.Get<RadioButton>(r).Checked = false;
                        }
                        app.Get<RadioButton>("radioRearCeiling").Checked = true;
                    });
                    // The change is sent at once; Get CMOS below must read the same two values
                    // back.
                    Assert.Equal("Set CMOS >> D/C :1 ,F/R :0", app.Msg);
                    Raise("buttonGetCMOS", "OnClick", EventArgs.Empty);
                    Assert.Contains("0=OK: 0 Get CMOS >> D/C :1 ,F/R :0", log.Lines);

                    // Choosing another mounting sends that mounting alone, not also the one it unchecks.
                    var choices = new[] { ("radioRearDesktop", "0 ,F/R :0"), ("radioRearCeiling", "1 ,F/R :0") };
                    // Each choice unchecks the other radio, yet only the chosen mounting may be
                    // sent.
                    foreach (var (radio, mode) in choices)
                    {
                        app.SetMsg("");
                        int before = log.Lines.Count;
                        app.Ui(() => app.Get<RadioButton>(radio).Checked = true);
                        // Of the lines logged since this choice, those starting with Set CMOS must
                        // be exactly the chosen one's.
                        Assert.Equal(new[] { "Set CMOS >> D/C :" + mode }, log.Lines.Skip(before).Where(l => l.StartsWith("Set CMOS")));
                    }

                    app.Ui(() => app.Get<RadioButton>("radioRearCeiling").Checked = false);
                    // The tray Ceiling item sets the mounting and reads it back; that read shows
                    // F/R 1.
                    app.Ui(() => ceiling.PerformClick());
                    Assert.Contains("0=OK: 0 Get CMOS >> D/C :1 ,F/R :1", log.Lines);
                    Assert.True(app.Ui(() => ceiling.Checked && !desktop.Checked));
                }
                finally
                {
                    app.Ui(() => desktop.PerformClick());
                    // Desktop from the tray reads back as D/C 0 with F/R still 1.
                    Assert.Equal("0=OK: 0 Get CMOS >> D/C :0 ,F/R :1", log.Lines.Last(t => t.Contains("Get CMOS")));
                    Assert.True(app.Ui(() => desktop.Checked && !ceiling.Checked));
                    app.Ui(() =>
                    {
                        desktop.Checked = desktopChecked;
                        ceiling.Checked = ceilingChecked;
                        app.Get<TextBox>("textBoxSerial").Text = serial;
                    });
                    // Writes the serial read at the start back to the device.
                    app.Call("buttonWriteSN_Click", null, EventArgs.Empty);
                }
            }
        }

        [Fact]
        public void WithNoDeviceOnTheSettingsDoNothingAndAboutShowsOnlyTheAppVersion()
        {
            var on = app.Get<ToolStripMenuItem>("oNToolStripMenuItem");
            var ceiling = app.Get<ToolStripMenuItem>("CeilingToolStripMenuItem");
            bool onChecked = app.Ui(() => on.Checked), ceilingChecked = app.Ui(() => ceiling.Checked);
            int penMode = app.Get<int>("PenMode");
            string sensitivity = app.Text("labelSensivity");
            var bar = app.Get<TrackBar>("ThresholdtrackBar");
            int step = app.Ui(() => bar.Value);
            Form box = null;
            // With b_IsDeviceOn false, every trigger below must leave the program's state
            // untouched.
            app.Set("b_IsDeviceOn", false);
            try
            {
                using (var log = new MsgLog(app))
                {
                    // All triggers run in one posted step: the combo commit, the trigger timer
                    // tick, a trackbar release, and both tray items.
                    app.Post(() =>
                    {
                        bar.Value = step == 0 ? 1 : step - 1;
                        Raise(app.Get<Control>("comboBoxS2"), "OnSelectionChangeCommitted", EventArgs.Empty);
                        app.Call("timerSTriger_Tick", null, EventArgs.Empty);
                        app.Call("ThresholdtrackBar_MouseUp", bar, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        on.PerformClick();
                        ceiling.PerformClick();
                    });
                    // No info box within a second shows the pen/touch switch did not run.
                    Assert.Null(app.WaitForm(f => f.Text == "Syvebex Info.", 1000));
                    Assert.Equal(penMode, app.Get<int>("PenMode"));
                    Assert.Equal(sensitivity, app.Text("labelSensivity"));
                    Assert.Equal(onChecked, app.Ui(() => on.Checked));
                    Assert.Equal(ceilingChecked, app.Ui(() => ceiling.Checked));

                    app.Post(() => Raise(app.Get<Control>("pictureBox2"), "OnClick", EventArgs.Empty));
                    box = WaitAboutBox();
                    Assert.NotNull(box);
                    var texts = app.Ui(() => box.Controls.OfType<Label>().Select(l => l.Text).ToList());
                    Assert.Contains("5.1.1", texts);
                    // Without a device the About box shows the app version but no firmware M part.
                    Assert.DoesNotContain(texts, t => t.Contains("M :"));
                    // Only save lines may have appeared; no device command reached the message
                    // box.
                    Assert.DoesNotContain(log.Lines, t => t != Saved);
                }
            }
            finally
            {
                // The device flag is restored before closing the forms.
                app.Set("b_IsDeviceOn", true);
                var stray = app.WaitForm(f => f.Text == "Syvebex Info.", 10);
                app.Ui(() =>
                {
                    box?.Close();
                    stray?.Close();
                    bar.Value = step;
                });
            }
        }

        /// <summary>Raises a control's event through its protected On... method, as the control does for a user.</summary>
        private void Raise(string control, string method, EventArgs e) => app.Ui(() => Raise(app.Get<Control>(control), method, e));

        /// <summary>
        /// Searches the control's public and non-public instance methods for the first one with
        /// this name and a single parameter that accepts e, then invokes it; First throws if none
        /// exists.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(e))
                .Invoke(control, new object[] { e });

        /// <summary>The About box: a plain form whose label shows the application version.</summary>
        private Form WaitAboutBox() =>
            app.WaitForm(f => f.GetType() == typeof(Form) && f.Controls.OfType<Label>().Any(l => l.Text.StartsWith("5.1.1")));

        /// <summary>A setting as the program saved it in its user.config.</summary>
        private static string SavedSetting(string name) =>
            Directory.GetFiles(ProgramHost.Home, "user.config", SearchOption.AllDirectories)
                .Select(XDocument.Load)
                .SelectMany(d => d.Descendants("setting"))
                .Where(s => (string)s.Attribute("name") == name)
                .Select(s => s.Element("value").Value.Trim())
                .FirstOrDefault();

        /// <summary>Whether an icon shows the same picture as one of the program's icon resources.</summary>
        private static bool SameIcon(Icon icon, string resource)
        {
            // The resource icon is rescaled to the tray icon's size before both become bitmaps, so
            // equal pictures also have equal sizes.
            using (var want = new Icon(new Icon(typeof(MainForm), resource), icon.Size))
            using (Bitmap a = icon.ToBitmap(), b = want.ToBitmap())
            {
                // Index i maps to pixel (i % width, i / width); with width 16, i = 35 gives (3,
                // 2).
                return a.Size == b.Size && Enumerable.Range(0, a.Width * a.Height).All(i => a.GetPixel(i % a.Width, i / a.Width) == b.GetPixel(i % a.Width, i / a.Width));
            }
        }

        /// <summary>Every text textBoxMSG shows while it is subscribed, in order.</summary>
        private sealed class MsgLog : IDisposable
        {
            private readonly ProgramHost app;
            private readonly List<string> lines = new List<string>();
            /// <summary>
            /// The handler is kept so Dispose can remove the same delegate.
            /// </summary>
            private readonly EventHandler changed;

            public MsgLog(ProgramHost app)
            {
                this.app = app;
                changed = (s, e) =>
                {
                    // TextChanged fires on the UI thread while the test thread reads Lines, so
                    // both sides lock the list.
                    lock (lines)
                    {
                        lines.Add(((Control)s).Text);
                    }
                };
                app.Ui(() => app.Get<Control>("textBoxMSG").TextChanged += changed);
            }

            public List<string> Lines
            {
                get
                {
                    lock (lines)
                    {
                        // A copy is returned so callers can enumerate it while new texts arrive.
                        return new List<string>(lines);
                    }
                }
            }

            /// <summary>Waits until the texts shown so far satisfy done; false if they did not in time.</summary>
            public bool WaitFor(Func<List<string>, bool> done, int ms = 10000)
            {
                // The poll's result is ignored; after settling, done is checked once more on the
                // latest lines and that answer is returned.
                ProgramHost.WaitFor(() => done(Lines), ms);
                app.Settle();
                return done(Lines);
            }

            /// <summary>Waits for a text and the save that follows it.</summary>
            public bool WaitForSaveAfter(string text) => WaitFor(l => l.IndexOf(text) >= 0 && l.Skip(l.IndexOf(text)).Contains(Saved));

            /// <summary>
            /// Unsubscribes on the UI thread; without it the handler stays attached to the shared
            /// text box.
            /// </summary>
            public void Dispose() => app.Ui(() => app.Get<Control>("textBoxMSG").TextChanged -= changed);
        }
    }
}
