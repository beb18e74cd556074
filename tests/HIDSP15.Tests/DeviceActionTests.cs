/*
 * Exercises the device-wide engineer actions against the program's device: restoring defaults,
 * saving parameters, resetting USB, and the touch reader's end when its device goes away. All
 * tests share one running program, so each puts back the saved settings, the threshold and a
 * working read thread in finally; ResendStartSettings replays the threshold and exposure writes
 * after the device was reset or restored. The reader tests go through RestartReadThread so the
 * thread they watch is a fresh one.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace HIDSP15.Tests
{
    /// <summary>The device-wide actions of the engineer panel: restore defaults, save parameters, reset USB.</summary>
    [Collection("program")]
    public class DeviceActionTests
    {
        private readonly ProgramHost app;

        public DeviceActionTests(ProgramHost app)
        {
            this.app = app;
        }

        /// <summary>What the program itself writes to the device at start, written again after the device restarted.</summary>
        private void ResendStartSettings(decimal threshold)
        {
            // NumericUpDown raises ValueChanged only when the value changes, so an equal value is
            // resent by calling the handler itself.
            if (app.Value("numeric_TH") != threshold)
            {
                app.SetValue("numeric_TH", threshold);
            }
            else
            {
                app.Call("numeric_TH_ValueChanged", null, EventArgs.Empty);
            }
            // The exposure handler is called with the spinner as it stands, resending the current
            // exposure.
            app.Call("numeric_exposure_ValueChanged", null, EventArgs.Empty);
        }

        [Fact]
        public void RestoreDefaultsResetsTheDeviceAndTheSavedSettings()
        {
            var settings = DeviceSteps.Settings;
            object resetDefault = settings["ResetDefault"], sensitivity = settings["Sensitivity"], penOrTouch = settings["PenOrTouch"];
            decimal threshold = app.Value("numeric_TH");
            try
            {
                // Values other than the defaults checked below (5 and 1), and a threshold of 77,
                // so the restore is seen to change each of them.
                settings["Sensitivity"] = 2;
                settings["PenOrTouch"] = 0;
                app.SetValue("numeric_TH", 77);

                app.Click("buttonDefault_Click");

                Assert.Equal("Default >> OK ", app.Msg);
                Assert.Equal(true, settings["ResetDefault"]);
                Assert.Equal(5, settings["Sensitivity"]);
                Assert.Equal(1, settings["PenOrTouch"]);
                // The threshold set before is the device's default again (120) when read back.
                app.ClickBusy("buttonGetTH_Click_1");
                Assert.Equal(120m, app.Value("numeric_TH"));
            }
            finally
            {
                settings["ResetDefault"] = resetDefault;
                settings["Sensitivity"] = sensitivity;
                settings["PenOrTouch"] = penOrTouch;
                // The restored values are saved before the device gets its start settings again.
                settings.Save();
                ResendStartSettings(threshold);
            }
        }

        [Fact]
        public void SaveParametersWritesTheDevicesSaveFile()
        {
            string folder = Path.Combine(ProgramHost.Home, "HIDSP15");
            // Old save files are deleted first, so the check after the click passes only on a file
            // written by it.
            if (Directory.Exists(folder))
            {
                foreach (string old in Directory.GetFiles(folder, "StandInDevice-*.bin"))
                {
                    File.Delete(old);
                }
            }

            app.Click("buttonSaveparam_Click");

            Assert.Equal("Save Parameter >> OK", app.Msg);
            Assert.True(Directory.Exists(folder) && Directory.GetFiles(folder, "StandInDevice-*.bin").Any(), "no save file under " + folder);
        }

        [Fact]
        public void TheTouchReaderClosesTheDeviceAndEndsWhenItsReadsFail()
        {
            // A fresh reader thread, so the test ends one it started itself.
            app.RestartReadThread();
            Thread reader = app.Get<Thread>("Read_Write_Thread");
            try
            {
                // Waits until the reader is blocked (WaitSleepJoin), then a further 300 ms, so the
                // device is closed while the reader waits for reports.
                Assert.True(ProgramHost.WaitFor(() => (reader.ThreadState & ThreadState.WaitSleepJoin) != 0, 5000), "the reader does not wait for reports");
                Thread.Sleep(300);
                // The reader's device goes away under it, so every further read fails.
                app.Get<HIDDev>("Globaldev").Close();
                Assert.True(reader.Join(3000), "the touch-report reader still runs");
            }
            finally
            {
                if (reader.IsAlive)
                {
                    // Aborted only if the reader outlived the 3 s join; RestartReadThread then
                    // gives the program a working reader again.
                    reader.Abort();
                }
                app.RestartReadThread();
            }
        }

        [Fact]
        public void ResetUsbRestartsTheDeviceAndStopsTheTouchReader()
        {
            decimal threshold = app.Value("numeric_TH");
            // The reader from before the reset; it must end within 3 s of the reset.
            Thread reader = app.Get<Thread>("Read_Write_Thread");
            try
            {
                // Not saved, so the restarted device no longer has it.
                app.SetValue("numeric_TH", 77);

                app.Click("buttonResetUSB_Click");

                Assert.Equal("Reser USB >> Done ", app.Msg);
                Assert.True(reader.Join(3000), "the touch-report reader still runs");
                // Read back after the restart: any value but 77 shows the unsaved write was lost.
                app.ClickBusy("buttonGetTH_Click_1");
                Assert.NotEqual(77m, app.Value("numeric_TH"));
            }
            finally
            {
                // A new reader replaces the ended one before the start settings go back to the
                // restarted device.
                app.RestartReadThread();
                ResendStartSettings(threshold);
            }
        }
    }
}
