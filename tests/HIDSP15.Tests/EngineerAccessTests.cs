/*
 * Checks the hidden engineer access: Ctrl+Q, sent to the X display with xdotool, opens a password
 * dialog titled "engineer Tool", and the right password switches the main window between the user
 * and engineer layouts. It also checks that the hot key does nothing while calibrating and opens
 * only one dialog at a time, and that the curtain-type and light-source radio handlers reach the
 * device and read back. Every test ends in LeaveEngineerMode, which closes a leftover dialog with
 * the password and forces the user layout, so later tests in the shared program start from it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    [Collection("program")]
    public class EngineerAccessTests
    {
        private readonly ProgramHost app;

        public EngineerAccessTests(ProgramHost app)
        {
            this.app = app;
        }

        /// <summary>Ctrl+Q pressed on the display; the engineer dialog it opens (modal, inside WndProc), or null.</summary>
        private PasswordForm PressCtrlQ(int ms = 10000)
        {
            // xdotool sends the key through the X display named in DISPLAY, as a user's key press
            // would arrive.
            ChildProgram.Xdotool(Environment.GetEnvironmentVariable("DISPLAY"), "key", "ctrl+q");
            // The dialog opens modally inside the window procedure, so it is looked for among open
            // forms rather than returned by the key press.
            return (PasswordForm)app.WaitForm(f => f.Text == "engineer Tool", ms);
        }

        private void Enter(PasswordForm tool, string password)
        {
            // Text and click happen in one UI call; Settle then lets the handler's layout change
            // finish.
            app.Ui(() =>
            {
                tool.textBox1.Text = password;
                tool.button1.PerformClick();
            });
            app.Settle();
        }

        /// <summary>
        /// Closes a dialog left open (only the password closes it without a reload) and puts back the user layout.
        /// </summary>
        private void LeaveEngineerMode()
        {
            var open = app.Ui(() => Application.OpenForms.OfType<PasswordForm>().FirstOrDefault());
            if (open != null)
            {
                Enter(open, "4641");
            }
            // Whatever the password toggled, the flag and DisplayEngineerMode(false) force the
            // user layout.
            app.Set("displayuiflag", false);
            app.Call("DisplayEngineerMode", false);
        }

        /// <summary>Runs an engineer dialog handler and closes its finish box; the box's text.</summary>
        private string Finish(string handler)
        {
            // Posted because the handler ends in the modal "Info." box, which is found, read and
            // closed below.
            app.Post(() => app.Call(handler, null, EventArgs.Empty));
            var box = app.WaitForm(f => f.Text == "Info.");
            Assert.NotNull(box);
            string text = app.Ui(() => box.Controls.OfType<Label>().First().Text);
            // The box's AcceptButton closes it as its OK button would.
            app.Ui(() => ((Button)box.AcceptButton).PerformClick());
            app.Settle();
            return text;
        }

        [Fact]
        public void ThePasswordTogglesTheEngineerLayout()
        {
            try
            {
                var tool = PressCtrlQ();
                Assert.NotNull(tool);
                // Before any password the dialog already shows a version text holding "M :".
                Assert.Contains("M :", app.Ui(() => tool.labelVer.Text));
                Enter(tool, "4641");
                Assert.True(app.Ui(() => app.Get<Control>("splitContainer1").Visible));
                // 1541 wide, with the dialog border Mono adds to it.
                Assert.InRange(app.Ui(() => app.Form.Width), 1541, 1560);

                // The same password a second time returns the user layout.
                Enter(PressCtrlQ(), "4641");
                Assert.False(app.Ui(() => app.Get<Control>("splitContainer1").Visible));
                // 648 wide, less the dialog border: the border style goes back after the size.
                Assert.InRange(app.Ui(() => app.Form.Width), 630, 648);
            }
            finally
            {
                LeaveEngineerMode();
            }
        }

        [Fact]
        public void HotKeysActOnlyWhenIdleAndOpenOneEngineerToolAtATime()
        {
            try
            {
                app.Set("MaskOrCalibration", (int)MaskOrCalibrationState.AUTO_CALIBARTION);
                // While auto calibration runs, the hot key opens nothing within 1.5 s.
                Assert.Null(PressCtrlQ(1500));

                app.Set("MaskOrCalibration", (int)MaskOrCalibrationState.NORMAL);
                var tool = PressCtrlQ();
                Assert.NotNull(tool);
                // A second press while the dialog is open; only the press matters, and 1.5 s later
                // there must still be one dialog.
                PressCtrlQ(0);
                app.Settle(1500);
                Assert.Equal(1, app.Ui(() => Application.OpenForms.Cast<Form>().Count(f => f.Text == "engineer Tool")));
            }
            finally
            {
                app.Set("MaskOrCalibration", (int)MaskOrCalibrationState.NORMAL);
                LeaveEngineerMode();
            }
        }

        [Fact]
        public void TheCurtainTypeIsToldToTheDeviceAndReadBack()
        {
            // GetLaserStatus reads the curtain type from the device: 0 after CT, 1 after EDI.
            byte before = (byte)app.Call("GetLaserStatus");
            try
            {
                Assert.Equal(app.Get<string>("AutoFinishStr"), Finish("radioButtonCT_Click"));
                Assert.Equal(0, (byte)app.Call("GetLaserStatus"));
                Assert.Equal(app.Get<string>("AutoFinishStr"), Finish("radioButtonEDI_Click"));
                Assert.Equal(1, (byte)app.Call("GetLaserStatus"));
            }
            finally
            {
                // The test ends on EDI (1), so only a device that was on CT (0) needs it back.
                if (before == 0)
                {
                    Finish("radioButtonCT_Click");
                }
            }
        }

        [Fact]
        public void TheLightSourceMarksByteZeroOfTheRegionGainTable()
        {
            byte[] before = (byte[])app.Call("GetRegionGainByteValue");
            try
            {
                // Laser marks byte 0 with 11 and lamp with 10; every other byte must stay as read
                // before.
                foreach (var (radio, mark) in new[] { ("radioButtonLaser_Click", 11), ("radioButtonLamp_Click", 10) })
                {
                    Assert.Equal(app.Get<string>("AutoFinishStr"), Finish(radio));
                    byte[] table = (byte[])app.Call("GetRegionGainByteValue");
                    Assert.Equal(mark, table[0]);
                    Assert.Equal(before.Skip(1), table.Skip(1));
                }
            }
            finally
            {
                // The loop ends on lamp (10), so the saved table is written back only when byte 0
                // was something else.
                if (before[0] != 10)
                {
                    app.Call("SetRegionGainTable", 0, before, false);
                }
            }
        }
    }
}
