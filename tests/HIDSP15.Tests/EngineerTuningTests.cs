/*
 * Runs each engineer tuning job through the control a user would change, then compares the
 * program's status message and, where the device can report it, the value read back. The tests
 * share one running program and device, so each records the spinner, check box, field or device
 * table it touches and restores it in finally. Handlers that raise boxes are posted inside
 * WhileBusy and their boxes found and closed by the test; ReadBack wraps the two-box read-back
 * button, and the serial helpers wrap the write and read buttons around textBoxSerial.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>The engineer panel's tuning jobs: each is set through its control and read where the user reads it.</summary>
    [Collection("program")]
    public class EngineerTuningTests
    {
        private readonly ProgramHost app;

        public EngineerTuningTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void ThresholdIsSetAndReadBack()
        {
            decimal before = app.Value("numeric_TH");
            try
            {
                app.SetValue("numeric_TH", 77);
                Assert.Equal("Threshold >> TH :77", app.Msg);

                // Cleared so that the same text after the read can only come from the read-back.
                app.SetMsg("");
                app.ClickBusy("buttonGetTH_Click_1");
                Assert.Equal("Threshold >> TH :77", app.Msg);
                // The read-back also puts the device's value into the spinner.
                Assert.Equal(77m, app.Value("numeric_TH"));
            }
            finally
            {
                app.SetValue("numeric_TH", before);
            }
        }

        [Fact]
        public void PixelThresholdIsSet()
        {
            decimal before = app.Value("numeric_Pixelsthreshold");
            try
            {
                app.SetValue("numeric_Pixelsthreshold", 9);
                Assert.Equal("Pixels TH >> 9", app.Msg);
            }
            finally
            {
                app.SetValue("numeric_Pixelsthreshold", before);
            }
        }

        [Fact]
        public void ExposureAndGainsAreSet()
        {
            // Indices 0, 1, 2 and 4 are set with SetValue; 3 (SNR) and 5 (UVC gain) are assigned
            // by a post inside WhileBusy, and finally restores each group the same way.
            string[] spinners = { "numeric_exposure", "numeric_AGain", "numericUpGAGC", "numericUpSNRGain", "numericUpAWBHigh", "numericGain4" };
            decimal[] before = spinners.Select(app.Value).ToArray();
            try
            {
                app.SetValue("numeric_exposure", 300);
                Assert.Equal("Exposure >> 300", app.Msg);
                app.SetMsg("");
                // GetExposure, run through CallBusy, must return the 300 just written and repeat
                // the set message.
                Assert.Equal(300, app.CallBusy("GetExposure"));
                Assert.Equal("Exposure >> 300", app.Msg);

                app.SetValue("numeric_AGain", 7);
                Assert.Equal("A Gain >> Gain :7", app.Msg);
                app.SetValue("numericUpGAGC", 9);
                // The GAGC and SNR messages carry the high gain just set and the low gain from the
                // paired second spinner as it stands.
                Assert.Equal("GAGC Gain >> Gain (high) :9 Gain (low) :" + app.Value("numericUpGAGC2"), app.Msg);
                app.WhileBusy(() => app.Post(() => app.Get<NumericUpDown>("numericUpSNRGain").Value = 5));
                Assert.Equal("SNR Gain >> Gain (high) :5 Gain (low) :" + app.Value("numericUpSNRGain2"), app.Msg);
                app.SetValue("numericUpAWBHigh", 1000);
                Assert.Equal("AWB Gain >> 1000", app.Msg);
                app.WhileBusy(() => app.Post(() => app.Get<NumericUpDown>("numericGain4").Value = 6));
                // UVC gain is reported with its 0..15 range.
                Assert.Equal("UVC Gain >> (0~15) :6", app.Msg);
            }
            finally
            {
                foreach (int i in new[] { 0, 1, 2, 4 })
                {
                    app.SetValue(spinners[i], before[i]);
                }
                foreach (int i in new[] { 3, 5 })
                {
                    app.WhileBusy(() => app.Post(() => app.Get<NumericUpDown>(spinners[i]).Value = before[i]));
                }
                // Settle lets the posted restores run before the next test.
                app.Settle();
            }
        }

        [Fact]
        public void PhotoModeIsSwitchedWithItsExposureAndDigitalGain()
        {
            decimal exposure = app.Value("numericexposure"), digital = app.Value("numericDigital");
            try
            {
                // The two photo-mode spinners are set directly, before the check box; both values
                // then appear in the message for either mode.
                app.Ui(() =>
                {
                    app.Get<NumericUpDown>("numericexposure").Value = 12;
                    app.Get<NumericUpDown>("numericDigital").Value = 3;
                });
                app.SetChecked("checkBoxPM", true);
                Assert.Equal("Photo Mode >> 1, A Gain :12 D Gain :3", app.Msg);
                app.SetChecked("checkBoxPM", false);
                Assert.Equal("Photo Mode >> 0, A Gain :12 D Gain :3", app.Msg);
            }
            finally
            {
                app.SetChecked("checkBoxPM", false);
                app.Ui(() =>
                {
                    app.Get<NumericUpDown>("numericexposure").Value = exposure;
                    app.Get<NumericUpDown>("numericDigital").Value = digital;
                });
            }
        }

        /// <summary>The engineer read-back button: a box with the background mode, then one with the lens mode.</summary>
        private string[] ReadBack()
        {
            app.SetMsg("");
            app.WhileBusy(() => app.Post(() => app.Call("button2_Click_3", null, EventArgs.Empty)));
            string bg, lens;
            // WaitMessageBox gives the box and its text; the message is read while the box is
            // still up.
            Form box = app.WaitMessageBox(out bg);
            string bgMsg = app.Msg;
            // Closing the first box starts the second read.
            app.WhileBusy(() => app.Ui(() => box.Close()));
            box = app.WaitMessageBox(out lens);
            string lensMsg = app.Msg;
            app.Ui(() => box.Close());
            // In order: the background box's text, the message then, the lens box's text, the
            // message then.
            return new[] { bg, bgMsg, lens, lensMsg };
        }

        [Fact]
        public void BackgroundModeAndFramesAreSetAndReadBack()
        {
            bool on = app.Ui(() => app.Get<CheckBox>("checkBoxBG").Checked);
            decimal frames = app.Value("numeric_Background");
            try
            {
                app.SetChecked("checkBoxBG", true);
                // The check box and the spinner word the message differently (",Frame" against ",
                // Frame"); each is checked as it is written.
                Assert.Equal("BG Mode >> :1 ,Frame :" + frames, app.Msg);
                app.SetValue("numeric_Background", 3);
                Assert.Equal("BG Mode >> :1 , Frame :3", app.Msg);

                string[] read = ReadBack();
                // The device's mode shows in the first box, and the read-back message uses the
                // check box's wording with the 3 frames set above.
                Assert.Equal("BG=1", read[0]);
                Assert.Equal("BG Mode >> :1 ,Frame :3", read[1]);
            }
            finally
            {
                app.SetValue("numeric_Background", frames);
                // The box did not show the device's background mode at start; the device keeps it.
                app.SetCheckedQuietly("checkBoxBG", "checkBoxBG_CheckedChanged", on);
            }
        }

        [Fact]
        public void RegionGainIsSwitched()
        {
            bool before = app.Ui(() => app.Get<CheckBox>("checkBoxRegionGain").Checked);
            try
            {
                // Toggled from whatever state it had; the message gives the new state as 1 or 0.
                app.SetChecked("checkBoxRegionGain", !before);
                Assert.Equal("Region Gain >> :" + (before ? 0 : 1), app.Msg);
            }
            finally
            {
                app.SetChecked("checkBoxRegionGain", before);
            }
        }

        [Fact]
        public void RegionGainTableIsWrittenAndShownAsGreyImage()
        {
            // The calibration's gain map and weights and the device's current table are kept for
            // finally.
            byte[,] gains = app.Get<byte[,]>("NewRegionGain");
            float[] citrine = app.Get<float[]>("DataArrayCitrine");
            byte[] table = (byte[])app.CallBusy("GetRegionGainByteValue");
            try
            {
                // A gain map as the calibration leaves it: 128 columns by 64 rows.
                byte[,] map = new byte[64, 128];
                float[] weights = new float[8192];
                byte[] expected = new byte[8192];
                for (int row = 0; row < 64; row++)
                {
                    for (int column = 0; column < 128; column++)
                    {
                        // Cell (row, column) holds row + column, at most 63 + 127 = 190, so it
                        // fits a byte; row 2, column 5 holds 7 at index 2 * 128 + 5 = 261.
                        map[row, column] = (byte)(row + column);
                        // With every weight 1 the test expects the map itself, row after row, as
                        // the table the device holds.
                        weights[row * 128 + column] = 1f;
                        expected[row * 128 + column] = map[row, column];
                    }
                }
                app.Set("NewRegionGain", map);
                app.Set("DataArrayCitrine", weights);

                decimal threshold = app.Value("numeric_TH");
                app.Click("buttonRegionGain_Click");
                // Another command while the table is written opens a handle of its own; the writer's stays open.
                Thread.Sleep(500);
                // The threshold is changed and put back during the write; 78 is used when it
                // already is 77, so the value really changes and the handler runs.
                app.SetValue("numeric_TH", threshold == 77 ? 78 : 77);
                app.SetValue("numeric_TH", threshold);
                // Read again and again, for up to 15 s, until all 8192 bytes match.
                Assert.True(ProgramHost.WaitFor(() => ((byte[])app.CallBusy("GetRegionGainByteValue")).SequenceEqual(expected), 15000), "the table was not written whole");

                app.WhileBusy(() => app.Post(() => app.Call("buttonGetRegionGain_Click", null, EventArgs.Empty)));
                // The get handler ends with a "finish" box and reports raw:64.
                Assert.Equal("finish", app.TakeMessageBox());
                Assert.Equal("GetRegionGainTable >> raw:64", app.Msg);
                Color[] pixels = app.Ui(() =>
                {
                    Bitmap grey = (Bitmap)app.Get<PictureBox>("pictureBoxGray").Image;
                    return new[] { grey.GetPixel(0, 0), grey.GetPixel(5, 2), grey.GetPixel(127, 63) };
                });
                // The grey image is laid out with x as the column and y as the row: (0, 0) is 0,
                // (5, 2) is 7 and (127, 63) is 190, each as equal red, green and blue.
                Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), pixels[0].ToArgb());
                Assert.Equal(Color.FromArgb(7, 7, 7).ToArgb(), pixels[1].ToArgb());
                Assert.Equal(Color.FromArgb(190, 190, 190).ToArgb(), pixels[2].ToArgb());
            }
            finally
            {
                app.Set("NewRegionGain", gains);
                app.Set("DataArrayCitrine", citrine);
                // The device's table from before the test is written back.
                app.Call("SetRegionGainTable", 0, table, false);
            }
        }

        [Fact]
        public void GainCalibrationZoneFinishesByItselfAfterItsSamples()
        {
            // displayuiflag is saved here and put back in finally.
            bool engineer = app.Get<bool>("displayuiflag");
            app.Click("button6_Click");
            GainCalibrationForm dialog = (GainCalibrationForm)app.WaitForm(f => f is GainCalibrationForm);
            Assert.NotNull(dialog);
            try
            {
                // The first press on zone 1, with the pointer on it, starts recording; touches at its centre are counted.
                app.Ui(() => Cursor.Position = dialog.buttonGP1S.PointToScreen(new Point(dialog.buttonGP1S.Width / 2, dialog.buttonGP1S.Height / 2)));
                // MouseDown is called with a left-button event as the button would raise it;
                // PArrayDown[1] of 1 then marks zone 1 as recording.
                app.Call("buttonGP1S_MouseDown", dialog.buttonGP1S, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(1, app.Get<int[]>("PArrayDown")[1]);
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                // (width / 12, height / 8) is the screen point the test touches for zone 1.
                app.Tap(screen.Width / 12, screen.Height / 8);
                // A percentage from 10% to 90% shows samples are counted before the zone is done.
                app.Until(() => Regex.IsMatch(dialog.labelV1.Text, "^[1-9]0%$"), "a percentage in zone 1");

                // A press on zone 2 meanwhile is not taken: zone 1 goes on recording, zone 2 gets no result.
                app.Post(() => app.Call("buttonGP2S_MouseDown", dialog.buttonGP2S, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                app.Settle();
                Assert.Equal(0, app.Get<int[]>("PArrayDown")[2]);
                Assert.Equal(1, app.Get<int>("DownPintIndex"));

                // After ten samples the program presses the zone itself, which finishes it.
                Form done = null;
                // Each round taps once and waits 500 ms for the "Anto Info." box, for up to 30 s
                // in all.
                Assert.True(ProgramHost.WaitFor(() =>
                {
                    app.Tap(screen.Width / 12, screen.Height / 8);
                    return (done = app.WaitForm(f => f.Text == "Anto Info.", 500)) != null;
                }, 30000), "zone 1 did not finish: " + app.Ui(() => dialog.labelV1.Text));
                Assert.Equal("100%", app.Ui(() => dialog.labelV1.Text));
                app.Ui(() => done.Close());
                // PArrayDown[1] of 2 or more with TouchDown cleared marks zone 1's result as
                // taken.
                app.Until(() => app.Get<int[]>("PArrayDown")[1] >= 2 && !app.Get<bool>("TouchDown"), "the result of zone 1");
            }
            finally
            {
                app.Click("buttonPCancel_Click");
                // Cancel leaves the recording flags of an unfinished zone set; they are cleared as a finished zone clears them.
                app.Set("TouchDown", false);
                app.Set("InProcess", false);
                app.Set("DownPercent", 0);
                app.Set("DetectAvgGray", 0);
                app.Set("displayuiflag", engineer);
            }
            // After cancel the dialog is gone and driver-free mode is on without hook mode.
            Assert.False(app.Ui(() => Application.OpenForms.Cast<Form>().Any(f => f is GainCalibrationForm)));
            Assert.True(app.Ui(() => app.Get<CheckBox>("checkBoxDriver").Checked && !app.Get<CheckBox>("checkBoxHook").Checked));
        }

        [Fact]
        public void LaserSyncIsSwitchedWithTheCurtainType()
        {
            bool before = app.Ui(() => app.Get<CheckBox>("checkBoxLaserSync").Checked);
            try
            {
                app.SetChecked("checkBoxLaserSync", true);
                // The message appends the CurtainType field, 0x01 for EDI or 0x00 for CT.
                Assert.Equal("Laser Sync. >> :1   Laser Type  (0x01=EDI 0x00=CT) : " + app.Get<byte>("CurtainType"), app.Msg);
            }
            finally
            {
                // The box did not show the device's laser sync at start (on); the device keeps it.
                app.SetCheckedQuietly("checkBoxLaserSync", "checkBoxLaserSync_CheckedChanged", before);
            }
        }

        [Fact]
        public void ShutterIsSwitched()
        {
            bool before = app.Ui(() => app.Get<CheckBox>("checkBoxShutter").Checked);
            try
            {
                // Toggled from the state it had; the message gives the new state as 1 or 0.
                app.SetChecked("checkBoxShutter", !before);
                Assert.Equal("Shutter Open >> :" + (before ? 0 : 1), app.Msg);
            }
            finally
            {
                app.SetChecked("checkBoxShutter", before);
            }
        }

        [Fact]
        public void DriverFreeLensAndSmoothingAreSetAndReadBack()
        {
            decimal smooth = app.Value("numericUpDownSM");
            try
            {
                app.SetChecked("checkBoxLens", false);
                // Each message carries the current smoothing value; the lens message writes it
                // after ": " and the driver-free one after ":".
                Assert.Equal("Lens Compensation Mode >> :0 , Smooth : " + smooth, app.Msg);
                app.SetChecked("checkBoxDriver", false);
                Assert.Equal("Driver Free >> :0  , Smooth :" + smooth, app.Msg);
                app.SetValue("numericUpDownSM", 5);
                Assert.Equal("Smooth >> :5", app.Msg);

                string[] read = ReadBack();
                Assert.Equal("Lens=0", read[2]);
                // The two read messages come joined with no separator.
                Assert.Equal("Get Lens Compensation Mode >> :0Get Driver Free >> :0", read[3]);
                // The read-back also reloads the smoothing spinner with 5.
                Assert.Equal(5m, app.Value("numericUpDownSM"));
            }
            finally
            {
                app.SetValue("numericUpDownSM", smooth);
                // Lens compensation and driver-free mode both end switched on.
                app.SetChecked("checkBoxLens", true);
                app.SetChecked("checkBoxDriver", true);
            }
        }

        [Fact]
        public void HookModeListsTheDevicesPointReports()
        {
            try
            {
                app.SetChecked("checkBoxDriver", false);
                // Hook mode is switched on with driver-free off; the message then shows
                // driver-free mode 3 and MouseorPoint becomes true.
                app.SetChecked("checkBoxHook", true);
                Assert.Equal("Driver Free >> :3  , Smooth :" + app.Value("numericUpDownSM"), app.Msg);
                Assert.True(app.Get<bool>("MouseorPoint"));

                // The centre of the screen is 16384, 16384 in the report's 0..32768 units.
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                app.Tap(screen.Width / 2, screen.Height / 2);
                app.Until(() => app.Get<ListBox>("listBox2").Items.Cast<object>().Any(l => l.ToString().Contains("1 points   16384 ,16384")), "the point report listed");
            }
            finally
            {
                app.SetChecked("checkBoxHook", false);
                app.SetChecked("checkBoxDriver", true);
            }
        }

        [Fact]
        public void LensOffsetsAreSetAndReadBack()
        {
            decimal x = app.Value("numericUpDownX"), y = app.Value("numericUpDownY");
            try
            {
                app.SetValue("numericUpDownX", -5);
                // Each offset message also shows the other offset's current value.
                Assert.Equal("X Offset >> -5 , Y Offset >> " + y, app.Msg);
                app.SetValue("numericUpDownY", 7);
                Assert.Equal("X Offset >> -5 , Y Offset >> 7", app.Msg);

                app.SetMsg("");
                // buttonGetTH_Click, not the threshold's _1 button, reads the offsets back into
                // the message and textBoxXYMSG.
                app.ClickBusy("buttonGetTH_Click");
                Assert.Equal("X Offset >> -5 , Y Offset >> 7", app.Msg);
                Assert.Equal("X Offset >> -5 , Y Offset >> 7", app.Text("textBoxXYMSG"));
            }
            finally
            {
                app.SetValue("numericUpDownX", x);
                app.SetValue("numericUpDownY", y);
            }
        }

        private void SetSerialText(string text) => app.Ui(() => app.Get<TextBox>("textBoxSerial").Text = text);

        /// <summary>The serial number shown in textBoxSerial, up to its first zero byte.</summary>
        private string SerialText() => app.Text("textBoxSerial").Split('\0')[0];

        /// <summary>Writes a serial number from textBoxSerial and reads it back into it, as the two buttons do.</summary>
        private string WriteAndReadSerial(string text)
        {
            SetSerialText(text);
            app.Click("buttonWriteSN_Click");
            SetSerialText("");
            app.Click("buttonReadSN_Click");
            return SerialText();
        }

        /// <summary>
        /// The device's serial as it stands, read without writing anything.
        /// </summary>
        private string DeviceSerial()
        {
            app.Click("buttonReadSN_Click");
            return SerialText();
        }

        [Fact]
        public void SerialNumberIsWrittenAndReadBack()
        {
            string shown = app.Text("textBoxSerial");
            string before = DeviceSerial();
            try
            {
                SetSerialText("HX-2024-0042");
                app.Click("buttonWriteSN_Click");
                // The message carries the zero padding, so only the text before the first zero
                // byte is compared.
                Assert.Equal("SaveDeviceSerial >> :HX-2024-0042", app.Msg.Split('\0')[0]);

                SetSerialText("");
                app.Click("buttonReadSN_Click");
                Assert.Equal("HX-2024-0042", SerialText());
                Assert.Equal("GetDeviceSerial >> :HX-2024-0042", app.Msg.Split('\0')[0]);
            }
            finally
            {
                WriteAndReadSerial(before);
                SetSerialText(shown);
            }
        }

        [Fact]
        public void SerialNumberIsAsciiCutAt60AndPaddedWithZeros()
        {
            string shown = app.Text("textBoxSerial");
            string before = DeviceSerial();
            try
            {
                // Non-ASCII becomes '?'.
                Assert.Equal("SN-?1", WriteAndReadSerial("SN-\u00e91"));
                // Longer than 60 bytes is cut, not refused (the device reads back 16 of them).
                string longText = string.Concat(Enumerable.Range(0, 70).Select(i => (char)('A' + i % 26)));
                Assert.Equal(longText.Substring(0, 16), WriteAndReadSerial(longText));
                // Shorter is padded with zeros: nothing of the longer one before is left.
                Assert.Equal("AB", WriteAndReadSerial("AB"));
            }
            finally
            {
                WriteAndReadSerial(before);
                SetSerialText(shown);
            }
        }

        [Fact]
        public void SerialReplyIsUsedOnlyWhenItIsTheSerialsReply()
        {
            // Another report (the firmware version's reply) reaches the handle between the serial request and its
            // reply: what is shown is zeros, not that report's bytes.
            Type device = typeof(MainForm).Assembly.GetType("HIDSP15.StandInDevice");
            MethodInfo byHandle = device.GetMethod("ByHandle", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            string shown = app.Text("textBoxSerial");
            // The read opens a handle of its own, so a non-zero handle other than this one marks
            // the request under way.
            IntPtr old = app.Get<IntPtr>("OpenHIDHandle");
            app.Post(() => app.Call("buttonReadSN_Click", null, EventArgs.Empty));
            DateTime end = DateTime.Now.AddSeconds(5);
            bool injected = false;
            // Polls without pause for up to 5 s; once that connection holds replies, the request
            // was seen and the other report is written in ahead of them.
            while (DateTime.Now < end && !injected)
            {
                IntPtr handle = app.Get<IntPtr>("OpenHIDHandle");
                object connection = handle == old || handle == IntPtr.Zero ? null : byHandle.Invoke(null, new object[] { handle });
                var replies = connection == null ? null : (System.Collections.ICollection)connection.GetType().GetField("Replies").GetValue(connection);
                if (replies != null && replies.Count > 0)
                {
                    // 65 bytes: byte 0 is the report ID and byte 1 the 0x04 of the other reply.
                    byte[] firmware = new byte[65];
                    firmware[1] = 0x04;
                    uint written;
                    injected = Win32Api.WriteFile(handle, firmware, 65, out written, IntPtr.Zero);
                }
            }
            Assert.True(injected, "the serial request was not seen");
            app.Settle(300);
            // Both the shown serial and the message are empty: the other report's bytes were not
            // taken as a serial.
            Assert.Equal("", SerialText());
            Assert.Equal("GetDeviceSerial >> :", app.Msg.Split('\0')[0]);
            SetSerialText(shown);
        }

        [Fact]
        public void WithoutListedDeviceTheHandlersSendNothing()
        {
            var settings = DeviceSteps.Settings;
            object resetDefault = settings["ResetDefault"], sensitivity = settings["Sensitivity"], penOrTouch = settings["PenOrTouch"];
            decimal threshold = app.Value("numeric_TH");
            // The listed devices are copied so finally can put them back.
            object[] listed = app.Ui(() => app.Get<ListBox>("VID_List").Items.Cast<object>().ToArray());
            try
            {
                app.Ui(() => app.Get<ListBox>("VID_List").Items.Clear());
                // A marker message: still "-" afterwards means no handler reported anything.
                app.SetMsg("-");
                settings["Sensitivity"] = 2;

                app.SetValue("numeric_TH", 61);
                app.Click("buttonDefault_Click");

                Assert.Equal("-", app.Msg);
                // Restore defaults still resets the saved settings.
                Assert.Equal(5, settings["Sensitivity"]);
            }
            finally
            {
                app.Ui(() => app.Get<ListBox>("VID_List").Items.AddRange(listed));
                settings["ResetDefault"] = resetDefault;
                settings["Sensitivity"] = sensitivity;
                settings["PenOrTouch"] = penOrTouch;
                settings.Save();
            }
            // The device still has the threshold it had: neither 61 nor its default was sent.
            app.ClickBusy("buttonGetTH_Click_1");
            Assert.Equal(threshold, app.Value("numeric_TH"));
        }

        [Fact]
        public void DebugViewerListsTouchReportsAndCopiesTheSelection()
        {
            bool engineer = app.Get<bool>("displayuiflag");
            ListBox list = app.Get<ListBox>("listBox2");
            try
            {
                // Engineer display on and driver-free off, so raw touch reports are listed in
                // listBox2.
                app.Set("displayuiflag", true);
                app.SetChecked("checkBoxDriver", false);

                // Raw units are camera pixels x 16: the centre of the 640x480 camera view is 5120, 3840.
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                app.Tap(screen.Width / 2, screen.Height / 2);
                // A listed report is a four-digit number, the point count, a number between double
                // underscores, then the raw position.
                app.Until(() => list.Items.Cast<object>().Any(l => Regex.IsMatch(l.ToString(), @"^\d{4}    1 points   __\d+__5120 ,3840   $")), "the touch report listed");

                // The user selects a line and copies it.
                string line = app.Ui(() =>
                {
                    // The first touch line is selected alone, copied by the handler and its text
                    // returned, all in one UI call.
                    int index = list.Items.Cast<object>().ToList().FindIndex(l => l.ToString().Contains("1 points   __"));
                    list.ClearSelected();
                    list.SetSelected(index, true);
                    app.Click("buttonDebugViewer_Click");
                    return list.Items[index].ToString();
                });
                // The clipboard holds the selected line followed by CRLF.
                Assert.Equal(line + "\r\n", app.Ui(() => Clipboard.GetText()));
            }
            finally
            {
                app.Ui(() => list.ClearSelected());
                app.SetChecked("checkBoxDriver", true);
                app.Set("displayuiflag", engineer);
            }
        }

        [Fact]
        public void SourceCommandTimesOutWithoutTheOtherDevice()
        {
            app.SetMsg("");
            // With no other device answering, the source command ends and reports 0.
            app.ClickBusy("pictureBoxSource_Click");
            Assert.Equal("Source >> 0", app.Msg);
        }
    }
}
