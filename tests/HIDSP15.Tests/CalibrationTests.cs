using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    [Collection("program")]
    public class CalibrationTests
    {
        private readonly ProgramHost app;

        public CalibrationTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void ManualCalibrationStoresTheTappedTargetsInTheDevice()
        {
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            try
            {
                var form = StartManualCalibration();

                // Where the sensor saw each tap, in its own units, as the program decoded it.
                var seen = new Point[9];
                for (int n = 1; n <= 9; n++)
                {
                    TapTarget(form, n + "/9", n < 9 ? (n + 1) + "/9" : null);
                    seen[n - 1] = new Point(app.Get<int>("FirstX"), app.Get<int>("FirstY"));
                }
                Assert.True(ProgramHost.WaitFor(() => app.Msg.Contains("Save Parameter >> OK"), 10000), app.Msg);
                Assert.Null(app.WaitForm(f => f.Text == "CalibrationForm", 100));

                app.Call("buttonGet9Point_Click", null, EventArgs.Empty);
                Assert.Equal("Calibration >> 9", app.Msg);
                // the targets go down the columns; the labels take them in the device's order
                string[] labels = { "Pt1_list", "labelML", "Pt3_list", "labelMB", "labelMC", "labelMU", "Pt2_list", "labelMR", "Pt4_list" };
                for (int i = 0; i < 9; i++)
                {
                    Assert.Equal("(" + seen[i].X + "," + seen[i].Y + ")", app.Text(labels[i]));
                }
                // the fifth target is the centre of the screen
                Assert.InRange(seen[4].X, 5020, 5220);
                Assert.InRange(seen[4].Y, 3740, 3940);
            }
            finally
            {
                app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = oldIndex);
            }
        }

        [Fact]
        public void ManualCalibrationInTouchModeTakesOneTapPerTarget()
        {
            int oldMode = app.Ui(() => app.Get<ComboBox>("comboBoxS2").SelectedIndex);
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            try
            {
                app.Ui(() => app.Get<ComboBox>("comboBoxS2").SelectedIndex = 1);
                Assert.Equal(1, app.Get<int>("PenMode"));
                // the switch retunes the device on its timer's tick; the calibration starts after it
                app.Until(() => app.Ui(() => !app.Get<System.Windows.Forms.Timer>("_TimersTimerUI").Enabled), "the mode switch");
                var form = StartManualCalibration();
                for (int n = 1; n <= 9; n++)
                {
                    TapTarget(form, n + "/9", n < 9 ? (n + 1) + "/9" : null, 1);
                }
                Assert.True(ProgramHost.WaitFor(() => app.Msg.Contains("Save Parameter >> OK"), 10000), app.Msg);
            }
            finally
            {
                app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = oldIndex);
                app.Ui(() => app.Get<ComboBox>("comboBoxS2").SelectedIndex = oldMode);
                app.Settle();
            }
        }

        [Fact]
        public void ManualCalibrationTakesTheLastPointOfAShortPenTouch()
        {
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            Assert.Equal(0, app.Get<int>("PenMode"));
            var form = StartManualCalibration();
            try
            {
                Assert.True(ProgramHost.WaitFor(() => app.Ui(() => form.DisplayText.Text) == "1/9", 5000), "target 1/9 did not show");
                // Five reports of a pen at one point, fewer than the 29 samples a touch keeps, then its release.
                var touch = new byte[65];
                touch[1] = 0x01;
                touch[4] = 1;
                touch[7] = 1234 & 0xff;
                touch[8] = 1234 >> 8;
                touch[9] = 2345 & 0xff;
                touch[10] = 2345 >> 8;
                var release = new byte[65];
                release[1] = 0x01;
                app.Ui(() =>
                {
                    for (int i = 0; i < 5; i++)
                    {
                        app.Call("ShowHIDData", (byte[])touch.Clone());
                    }
                    app.Call("ShowHIDData", release);
                });
                Assert.Equal("2/9", app.Ui(() => form.DisplayText.Text));
                Assert.Equal(1234f, app.Get<float[]>("srcX")[0]);
                Assert.Equal(2345f, app.Get<float[]>("srcY")[0]);
            }
            finally
            {
                // Past the screen's 2 s timer that turns the driver off, Esc cancels the calibration.
                Thread.Sleep(2500);
                app.Call("CalibrationForm_KeyDown", form, new KeyEventArgs(Keys.Escape));
                app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = oldIndex);
            }
        }

        /// <summary>Picks "Manual" in the calibration combo at medium accuracy and returns the target form it opens.</summary>
        private MyCalibrationForm StartManualCalibration()
        {
            app.Call("radioButtonAC_Medium_Click", null, EventArgs.Empty);
            app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = 1);
            app.Call("comboBoxS1_SelectionChangeCommitted", null, EventArgs.Empty);
            var form = (MyCalibrationForm)app.WaitForm(f => f.Text == "CalibrationForm");
            Assert.NotNull(form);
            return form;
        }

        [Fact]
        public void StoredTwentyFivePointCalibrationReadsBack()
        {
            // The three pages the 25-point calibration sends when it finishes.
            float[] xs = Enumerable.Range(0, 30).Select(i => (float)(1000 + 37 * i)).ToArray();
            float[] ys = Enumerable.Range(0, 30).Select(i => (float)(500 + 53 * i)).ToArray();
            app.Set("srcX", xs);
            app.Set("srcY", ys);
            foreach (byte page in new byte[] { 0, 10, 20 })
            {
                app.Call("SetDriverLessCalibrationData25P", page, (byte)5, xs, ys, false);
            }
            app.Set("srcX", new float[30]);
            app.Set("srcY", new float[30]);

            app.Call("buttonGet25Point_Click", null, EventArgs.Empty);
            Assert.Equal("Calibration25 >> Type 20", app.Msg);
            for (int i = 0; i < 25; i++)
            {
                Assert.Equal("(" + (1000 + 37 * i) + "," + (500 + 53 * i) + ")", app.Text("Pt" + (i + 1) + "_list25"));
            }
        }

        [Fact]
        public void AccuracyTestMarksEachCheckPointAndSavesTheResults()
        {
            app.Post(() => app.Call("button1_Click", null, EventArgs.Empty));
            var test = (TestForm)app.WaitForm(f => f is TestForm);
            Assert.NotNull(test);
            string saved = null;
            try
            {
                Point[] checks = app.Get<Point[]>("CheckPointPos");
                // The auto range is 10 pixels: 3 off the first point passes, 14 off the second fails.
                Click(checks[0].X + 3, checks[0].Y);
                app.Ui(() => test.buttonNextP.PerformClick());
                Click(checks[1].X, checks[1].Y - 14);
                Assert.Equal(new[] { 1, 2, 0 }, app.Get<int[]>("checkPointflag").Take(3));

                string[] before = Directory.GetFiles(app.Get<string>("MyDocumentsfildir"), "AccuracyTest_*.txt");
                app.Post(() => test.buttonSave.PerformClick());
                Form box = app.WaitForm(f => f != test && f != app.Form && f.Modal);
                Assert.NotNull(box);
                saved = Directory.GetFiles(app.Get<string>("MyDocumentsfildir"), "AccuracyTest_*.txt").Except(before).Single();
                app.Ui(() => box.Close());
                string[] lines = File.ReadAllLines(saved);
                Assert.Equal("Range,10", lines[0]);
                Assert.Equal("1," + checks[0].X + "," + checks[0].Y + ",OK,3", lines[2]);
                Assert.Equal("2," + checks[1].X + "," + checks[1].Y + ",NG,14", lines[3]);
                Assert.Equal("3," + checks[2].X + "," + checks[2].Y + ",-,0", lines[4]);
                Assert.Equal("Max delta,14", lines.Last());
            }
            finally
            {
                app.Ui(() => test.buttonClose.PerformClick());
                if (saved != null)
                {
                    File.Delete(saved);
                }
            }
            Assert.Null(app.WaitForm(f => f is TestForm, 1000));
        }

        [Fact]
        public void TouchReportIsDecodedAndClampedToTenPoints()
        {
            bool oldFlag = app.Get<bool>("displayuiflag");
            app.Set("displayuiflag", true);
            try
            {
                // A report claiming 12 points; the ten slots hold little-endian words 6 bytes apart.
                var report = new byte[65];
                report[1] = 0x01;
                report[4] = 12;
                string points = "";
                for (int i = 0; i < 10; i++)
                {
                    int x = 0x1234 + i, y = 0x0456 + 16 * i;
                    report[7 + 6 * i] = (byte)x;
                    report[8 + 6 * i] = (byte)(x >> 8);
                    report[9 + 6 * i] = (byte)y;
                    report[10 + 6 * i] = (byte)(y >> 8);
                    points += x + " ," + y + "   ";
                }
                app.Call("ShowHIDData", report);
                Assert.Equal(10, report[4]);
                Assert.Equal(0x1234, app.Get<int>("FirstX"));
                Assert.Equal(0x0456, app.Get<int>("FirstY"));
                string line = app.Ui(() => (string)app.Get<ListBox>("listBox2").Items[0]);
                Assert.Matches(@"^\d{4}    10 points   __\d+__" + points + "$", line);

                // An empty report ends the touch and is listed with no points.
                var empty = new byte[65];
                empty[1] = 0x01;
                app.Call("ShowHIDData", empty);
                line = app.Ui(() => (string)app.Get<ListBox>("listBox2").Items[0]);
                Assert.Matches(@"^\d{4}    0 points   $", line);
            }
            finally
            {
                app.Set("displayuiflag", oldFlag);
            }
        }

        [Theory]
        [InlineData(0, 1, 100, 100, 100, 100, false, 2)] // the first target takes any touch
        [InlineData(0, 2, 100, 100, 140, 100, false, 2)] // 4 points: 40 units along X is the same target
        [InlineData(0, 2, 100, 100, 160, 100, false, 3)] // 4 points: 60 units along X is the next one
        [InlineData(0, 3, 100, 100, 100, 160, false, 4)] // 4 points: the third corner moves along Y
        [InlineData(1, 2, 100, 100, 100, 125, false, 2)] // 9 points: 25 units is too little
        [InlineData(1, 2, 100, 100, 100, 135, false, 3)] // 9 points: 35 units moves on
        [InlineData(1, 2, 100, 100, 100, 135, true, 2)]  // 9 points: not while the delay timer runs
        [InlineData(1, 4, 100, 100, 135, 100, false, 5)] // 9 points: a new column moves along X
        [InlineData(2, 2, 100, 100, 100, 140, false, 2)] // 25 points: 40 units is too little
        [InlineData(2, 2, 100, 100, 100, 160, true, 3)]  // 25 points: 60 units, the delay timer does not matter
        [InlineData(2, 6, 100, 100, 160, 100, false, 7)] // 25 points: a new column moves along X
        public void CalibrationStepTakesATouchOnlyWhenItMovedFarEnough(int accuracy, int state, int refX, int refY, int x, int y, bool delayRunning, int expected)
        {
            int oldAccuracy = app.Get<int>("CalibrationAccuracy");
            object oldForm = app.Get<object>("CalibrationForm");
            float[] oldX = app.Get<float[]>("srcX"), oldY = app.Get<float[]>("srcY");
            app.Set("srcX", Enumerable.Repeat((float)refX, 30).ToArray());
            app.Set("srcY", Enumerable.Repeat((float)refY, 30).ToArray());
            // No calibration screen: the step changes without placing a target or sending anything.
            app.Set("CalibrationForm", null);
            try
            {
                int after = app.Ui(() =>
                {
                    app.Set("CalibrationAccuracy", accuracy);
                    app.Set("calibrationState", state);
                    var delay = app.Get<System.Windows.Forms.Timer>("timerdelaytriger");
                    delay.Enabled = delayRunning;
                    app.Call("calibrationstateNew", new Point(x, y));
                    delay.Enabled = false;
                    return app.Get<int>("calibrationState");
                });
                Assert.Equal(expected, after);
            }
            finally
            {
                app.Set("calibrationState", 0);
                app.Set("CalibrationAccuracy", oldAccuracy);
                app.Set("CalibrationForm", oldForm);
                app.Set("srcX", oldX);
                app.Set("srcY", oldY);
            }
        }

        [Fact]
        public void AutoCalibrationFindsDotsInsideThePathAndSortsThemIntoRows()
        {
            using (var image = new Bitmap(640, 480))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Black);
                    g.FillRectangle(Brushes.White, 100, 100, 21, 21); // a dot: centre (110, 110)
                    g.FillRectangle(Brushes.White, 300, 100, 3, 3);   // too small
                    g.FillRectangle(Brushes.White, 400, 100, 60, 60); // too large
                    g.FillRectangle(Brushes.White, 560, 400, 21, 21); // outside the path
                }
                var path = new GraphicsPath();
                path.AddRectangle(new Rectangle(50, 50, 450, 300));
                var centres = new List<Point> { new Point(1, 1) };
                object[] args = { image, path, centres };
                int found = app.Ui(() => (int)typeof(MainForm).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .First(m => m.Name == "RectCenter" && m.GetParameters().Length == 3).Invoke(app.Form, args));
                Assert.Equal(1, found);
                Assert.Equal(new[] { new Point(110, 110) }, centres);
            }

            // Nine dots of a slightly tilted grid, in detection order, come back row by row.
            var dots = new List<Point>
            {
                new Point(500, 405), new Point(100, 100), new Point(300, 250), new Point(500, 110),
                new Point(100, 395), new Point(300, 95), new Point(500, 255), new Point(100, 245), new Point(300, 400),
            };
            app.Call("SortPointToList", true, dots);
            Assert.Equal(new[]
            {
                new Point(100, 100), new Point(300, 95), new Point(500, 110),
                new Point(100, 245), new Point(300, 250), new Point(500, 255),
                new Point(100, 395), new Point(300, 400), new Point(500, 405),
            }, dots);
        }

        [Fact]
        public void EscapeCancelsCalibrationWithoutSendingIt()
        {
            app.Call("calibrationToolStripMenuItem_Click", null, EventArgs.Empty);
            var form = (MyCalibrationForm)app.WaitForm(f => f.Text == "CalibrationForm");
            Assert.NotNull(form);
            Assert.False(app.Ui(() => app.Get<CheckBox>("checkBoxDriver").Checked));
            // Past the screen's 2 s timer that turns the driver off again.
            Thread.Sleep(2500);
            app.Call("CalibrationForm_KeyDown", form, new KeyEventArgs(Keys.Escape));

            Assert.True(app.Ui(() => form.IsDisposed));
            Assert.False(app.Get<bool>("IntoCalibration"));
            Assert.True(app.Ui(() => app.Get<CheckBox>("checkBoxDriver").Checked));
            Assert.StartsWith("Driver Free >> :1", app.Msg);
            Thread.Sleep(1500);
            Assert.DoesNotContain("Calibration", app.Msg);
        }

        [Fact]
        public void CalibrationDoesNothingWithoutADevice()
        {
            string msg = app.Msg;
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            app.Set("b_IsDeviceOn", false);
            try
            {
                foreach (int index in new[] { 0, 1 })
                {
                    app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = index);
                    app.Call("comboBoxS1_SelectionChangeCommitted", null, EventArgs.Empty);
                }
                app.Call("buttonStart_Click_1", null, EventArgs.Empty);
                app.Settle(1500);
                Assert.Null(app.WaitForm(f => f.Text == "CalibrationForm" || f.Text == "Anto Info." || f is AutoMsgForm, 100));
                Assert.True(app.Ui(() => app.Get<CheckBox>("checkBoxDriver").Checked));
                Assert.Equal(msg, app.Msg);
            }
            finally
            {
                app.Set("b_IsDeviceOn", true);
                app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = oldIndex);
            }
        }

        [Fact]
        public void AutomaticCalibrationFindsTheNineDotsAndStoresThem()
        {
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            try
            {
                var start = StartAutomaticCalibration();
                app.Ui(() => start.buttonStart.PerformClick());
                string finish = app.Get<string>("AutoFinishStr");
                // The run ends in the finish box, or in a failure box titled "Info.".
                Form end = app.WaitForm(f => (f.Text == "Anto Info." && f.Controls.Cast<Control>().Any(c => c.Text == finish)) || (f.Text == "Info." && f.Modal), 90000);
                Assert.NotNull(end);
                Assert.True(end.Text == "Anto Info.", app.Ui(() => string.Join(" ", end.Controls.Cast<Control>().Select(c => c.Text))));
                Assert.True(ProgramHost.WaitFor(() => app.Msg.Contains("Save Parameter >> OK"), 10000), app.Msg);
                app.Call("buttonGet9Point_Click", null, EventArgs.Empty);
                Assert.Equal("Calibration >> 137", app.Msg);
            }
            finally
            {
                EndAutomaticRun(oldIndex);
            }
        }

        /// <summary>Picks "Automatic" in the calibration combo and returns its start dialog once the camera sends frames.</summary>
        private AutoMsgForm StartAutomaticCalibration()
        {
            app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = 0);
            app.Post(() => app.Call("comboBoxS1_SelectionChangeCommitted", null, EventArgs.Empty));
            var start = (AutoMsgForm)app.WaitForm(f => f is AutoMsgForm, 15000);
            Assert.NotNull(start);
            Assert.True(ProgramHost.WaitFor(() => app.Ui(() => start.buttonStart.Enabled), 10000), "no camera frames");
            return start;
        }

        /// <summary>
        /// Ends an automatic run still going as a user would, and puts the calibration combo back: a failure box
        /// left open is answered with OK after "no camera view", and with Cancel (no retry) after "not nine dots".
        /// </summary>
        private void EndAutomaticRun(int oldIndex)
        {
            string fail = app.Get<string>("AutoFailStr");
            ProgramHost.WaitFor(() =>
            {
                Form box = app.WaitForm(f => f.Text == "Info." && f.Modal, 100);
                if (box != null)
                {
                    app.Ui(() => box.DialogResult = box.Controls.Cast<Control>().Any(c => c.Text == fail) ? DialogResult.Cancel : DialogResult.OK);
                }
                return box == null && app.WaitForm(f => f is AutoCalibrationForm || f is AutoMsgForm, 100) == null;
            }, 60000);
            app.Ui(() => app.Form.WindowState = FormWindowState.Normal);
            app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex = oldIndex);
        }

        [Fact]
        public void AutomaticCalibrationGivesUpWhenTheCameraStopsAndIsNotFoundAgain()
        {
            int oldIndex = app.Ui(() => app.Get<ComboBox>("comboBoxS1").SelectedIndex);
            string oldPid = app.Get<string>("USBUVCDevicePID");
            try
            {
                var start = StartAutomaticCalibration();
                // From here on no camera of the device is found.
                app.Set("USBUVCDevicePID", "pid_none");
                app.Ui(() => start.buttonStart.PerformClick());
                // The camera stops while the screen shows its white frame (the UI thread is busy, so
                // this is watched from here).
                Assert.True(ProgramHost.WaitFor(() =>
                {
                    var screen = app.Get<AutoCalibrationForm>("ImageCalibrationForm");
                    return screen != null && !screen.IsDisposed && screen.BackColor == Color.FromArgb(100, 100, 100);
                }, 15000), "no white frame");
                app.Get<AForge.Video.DirectShow.VideoCaptureDevice>("videoDevice").SignalToStop();

                // The retries end in the "camera error" box; a UI thread that never answers fails here.
                string error = app.Get<string>("Msg_UVCERROR");
                Form box = null;
                DateTime end = DateTime.Now.AddSeconds(30);
                while (box == null && DateTime.Now < end)
                {
                    IAsyncResult ask = app.Form.BeginInvoke(new Func<Form>(() => Application.OpenForms.Cast<Form>()
                        .FirstOrDefault(f => f.Text == "Info." && f.Modal && f.Controls.Cast<Control>().Any(c => c.Text == error))));
                    if (!ask.AsyncWaitHandle.WaitOne(TimeSpan.FromTicks(Math.Max(0, (end - DateTime.Now).Ticks))))
                    {
                        break;
                    }
                    box = (Form)app.Form.EndInvoke(ask);
                    Thread.Sleep(200);
                }
                Assert.True(box != null, "the camera retries did not end");
                app.Ui(() => box.DialogResult = DialogResult.OK);
                app.Until(() => !Application.OpenForms.Cast<Form>().Any(f => f is AutoCalibrationForm), "the calibration screen to close");
                Assert.False(app.Get<bool>("IntoCalibration"));
            }
            finally
            {
                // The camera is found again.
                app.Set("USBUVCDevicePID", oldPid);
                EndAutomaticRun(oldIndex);
            }
        }

        /// <summary>
        /// Waits for the target numbered as given to come to rest, taps its centre, and taps again as a
        /// user would, up to the given number of taps, until the next number shows (or the screen closes after
        /// the last one).
        /// </summary>
        private void TapTarget(MyCalibrationForm form, string counter, string next, int taps = 3)
        {
            Point centre = Point.Empty;
            Assert.True(ProgramHost.WaitFor(() =>
            {
                Point before = Centre(form);
                Thread.Sleep(150);
                centre = Centre(form);
                return app.Ui(() => form.DisplayText.Text) == counter && centre == before;
            }, 5000), "target " + counter + " did not show");
            for (int attempt = 0; attempt < taps; attempt++)
            {
                app.Tap(centre.X, centre.Y);
                if (ProgramHost.WaitFor(() => next == null ? app.Ui(() => form.IsDisposed) : app.Ui(() => form.DisplayText.Text) == next, 3000))
                {
                    // The next target takes no touch while the 1 s delay after this one runs.
                    Thread.Sleep(1100);
                    return;
                }
            }
            throw new Xunit.Sdk.XunitException("target " + counter + " was not taken");
        }

        private Point Centre(MyCalibrationForm form) => app.Ui(() => form.IsDisposed ? Point.Empty :
            form.PointToScreen(new Point(form.target.Left + form.target.Width / 2, form.target.Top + form.target.Height / 2)));

        /// <summary>A click of the pointer at a point of the screen.</summary>
        private void Click(int x, int y)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + x + " " + y + " click 1") { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
            app.Settle(200);
        }
    }
}
