/*
 * Drives the program's camera handlers against the device's UVC camera and checks what a user
 * would see: live frames and their rate, a snapshot saved through the file dialog, the no-camera
 * message, the sensor preview and one-cell sample over HID, and the trouble viewer. Every test
 * shares the one running program through the "program" collection, so xUnit runs them one after
 * another, and each test puts back any field, control value or window it changed in a finally
 * block. Connect and Disconnect bracket camera use, and Disconnect acts only while a capture
 * device is running.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using Xunit;

namespace HIDSP15.Tests
{
    [Collection("program")]
    public class CameraTests
    {
        private readonly ProgramHost app;

        public CameraTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void LiveViewShowsTheCameraFramesAndTheirRate()
        {
            Connect();
            try
            {
                // The image shown before the camera starts; a frame counts as new only when the
                // shown image is a different object of the camera's 640 x 480 size.
                Image first = app.Ui(() => Picture.Image);
                app.Until(() => Picture.Image != first && Picture.Image.Size == new Size(640, 480), "a new frame");
                // The rate label needs a whole positive number, so "0 FPS" or any other text keeps
                // the wait going.
                app.Until(() => Regex.IsMatch(app.Get<Label>("label14").Text, "^[1-9][0-9]* FPS$"), "the frame rate");
            }
            finally
            {
                Disconnect();
            }
            // Checked after Disconnect: stopping sets this message, and label14 switches to the
            // same stopped text that the snapshot handler reports when no picture is shown.
            Assert.Equal("UVC OFF >>", app.Msg);
            Assert.Equal("裝置停止中", app.Text("label14"));
        }

        [Fact]
        public void SnapshotSavesThePictureShownToTheChosenFile()
        {
            Connect();
            app.Until(() => Picture.Image != null && Picture.Image.Size == new Size(640, 480), "a frame");
            // The camera is stopped once a 640 x 480 frame is on show, so the picture the snapshot
            // saves is that frame.
            Disconnect();
            string file = Path.Combine(ProgramHost.Home, "snapshot.png");
            // Removed first so the File.Exists wait below can only be met by this snapshot.
            File.Delete(file);

            // Posted, not called: the handler opens the save dialog and stays in it until the
            // dialog is answered from the UI thread below.
            app.Post(() => app.Call("buttonSnapShot_Click", null, EventArgs.Empty));
            Form dialog = app.WaitForm(f => f.GetType().Name == "DialogForm");
            Assert.NotNull(dialog);
            app.Ui(() =>
            {
                // The file name box is the combo box holding a name of 9 to 12 digits; its text is
                // replaced with the full path in the test home.
                var name = Controls(dialog).OfType<ComboBox>().First(c => Regex.IsMatch(c.Text, "^[0-9]{9,12}$"));
                name.Text = file;
                // Button texts may carry a '&' mnemonic marker, so it is stripped before matching
                // "Save".
                Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
            // Waits for both the file and the hidden dialog before the file is opened as a Bitmap.
            app.Until(() => File.Exists(file) && !dialog.Visible, "the saved file");

            using (var saved = new Bitmap(file))
            {
                Assert.Equal(new Size(640, 480), saved.Size);
            }
        }

        [Fact]
        public void SnapshotWithoutAPictureSaysTheViewerIsStopped()
        {
            Image shown = app.Ui(() => Picture.Image);
            try
            {
                // Cleared on the UI thread; with no image the handler reports the stopped text and
                // opens no dialog, which the 500 ms wait confirms.
                app.Ui(() => Picture.Image = null);
                app.Call("buttonSnapShot_Click", null, EventArgs.Empty);
                Assert.Equal("UVC Live Viewer >> 裝置停止中", app.Msg);
                Assert.Null(app.WaitForm(f => f.GetType().Name == "DialogForm", 500));
            }
            finally
            {
                // The earlier picture, possibly null, is put back for later tests.
                app.Ui(() => Picture.Image = shown);
            }
        }

        [Fact]
        public void ConnectWithoutTheDevicesCameraSaysNoDeviceFound()
        {
            string camera = app.Get<string>("USBUVCDevicePID");
            try
            {
                // the camera id as the service dialog may leave it: no camera on the bus carries it
                app.Set("USBUVCDevicePID", "vid_1c4d&pid_ffff&mi_03");
                // With videoDevice cleared first, the null check at the end proves the handler
                // created no capture device.
                app.Set("videoDevice", null);
                // Posted because the handler shows a modal message box, which is found by its
                // label text and closed.
                app.Post(() => app.Call("connectButton_Click", null, EventArgs.Empty));
                Form box = app.WaitForm(f => Controls(f).Any(c => c is Label && c.Text == "No TouchDriver+ devices found."));
                Assert.NotNull(box);
                app.Ui(() => box.Close());
                // timer1 is read on the UI thread and must stay disabled when no camera is found.
                Assert.False(app.Ui(() => app.Get<System.Windows.Forms.Timer>("timer1").Enabled));
                Assert.Null(app.Get<VideoCaptureDevice>("videoDevice"));
            }
            finally
            {
                app.Set("USBUVCDevicePID", camera);
            }
        }

        [Fact]
        public void SensorPreviewOverHidShowsTheSensorImageUntilStopped()
        {
            Form white = ShowWhiteArea();
            try
            {
                // The worker shows the transfer time in a box of its own thread; the box stands after the handler is
                // done, until the user answers it, and then the main window takes input again.
                app.Post(() => app.Call("buttonfullPreview_Click", null, EventArgs.Empty));
                Form box = null;
                // Up to 30 s for the transfer time box, a visible MessageBoxForm found by TimeBox.
                Assert.True(ProgramHost.WaitFor(() => (box = TimeBox()) != null, 30000), "no transfer time box");
                app.Until(() => app.Msg == "Full Preview >> Done ", "the handler to finish");
                // A second's pause so that a late re-enable would show; the main window must still
                // refuse input while the box stands.
                app.Settle(1000);
                Assert.False(app.TakesInput(app.Form));
                // The box belongs to the worker's thread, so it is closed through BeginInvoke on
                // that thread.
                box.BeginInvoke(new Action(box.Close));
                Assert.True(ProgramHost.WaitFor(() => app.TakesInput(app.Form), 5000), "the main window stays disabled");

                // Cloned on the UI thread, so the pixels below are read from a copy the program
                // cannot swap out meanwhile.
                Bitmap image = app.Ui(() => (Bitmap)Picture.Image.Clone());
                // The sensor image is 1280 x 480; (233, 165) lies in columns 167..300 and rows
                // 113..216 where the white area is seen, and (233, 50) lies above it, so their
                // green channels read 255 and 0.
                Assert.Equal(new Size(1280, 480), image.Size);
                Assert.Equal(255, image.GetPixel(233, 165).G);
                Assert.Equal(0, image.GetPixel(233, 50).G);

                // Called directly: stopping opens no box, and the message reports the full preview
                // stopped.
                app.Call("buttonRetuenP_Click", null, EventArgs.Empty);
                Assert.Equal("Stop Full Preview >> Done ", app.Msg);
            }
            finally
            {
                app.Ui(() => white.Close());
            }
        }

        [Fact]
        public void QuickPreviewSamplesTheBrightnessOfOneCell()
        {
            Form white = ShowWhiteArea();
            try
            {
                // Nothing in the program picks the cell; the handler's own example, (3, 2), lies in the white area.
                app.Set("StartQX", 3);
                app.Set("StartQY", 2);
                app.Call("buttonquickPreview_Click", null, EventArgs.Empty);
                // 255 is full white: the sampled average of cell (3, 2), which lies in the white
                // area.
                Assert.Equal(255, app.Get<int>("DetectAvgGray"));
                // the sampled image stays on show
                Assert.Equal(255, app.Ui(() => ((Bitmap)Picture.Image).GetPixel(224, 160).G));

                // a cell beyond the image is not sampled
                app.Set("StartQX", 10);
                app.Call("buttonquickPreview_Click", null, EventArgs.Empty);
                // The value drops from 255 to 0, so the handler writes it even for a cell it does
                // not sample.
                Assert.Equal(0, app.Get<int>("DetectAvgGray"));
            }
            finally
            {
                // Cell (0, 0) and the screen without the white area are put back however far the
                // test got.
                app.Set("StartQX", 0);
                app.Set("StartQY", 0);
                app.Ui(() => white.Close());
            }
        }

        [Fact]
        public void TroubleViewerShowsTheLiveCameraViewUntilClosed()
        {
            // The two photo-mode spinners are read first so finally can restore them.
            decimal exposure = app.Ui(() => app.Get<NumericUpDown>("numericexposure").Value);
            decimal digital = app.Ui(() => app.Get<NumericUpDown>("numericDigital").Value);
            TroubleViewerForm viewer = null;
            try
            {
                // Posted: the handler opens the viewer, which is given up to 20 s to show.
                app.Post(() => app.Call("pictureBoxS6_Click", null, EventArgs.Empty));
                viewer = (TroubleViewerForm)app.WaitForm(f => f is TroubleViewerForm, 20000);
                Assert.NotNull(viewer);
                app.Until(() => viewer.picturePreviewBox.Image != null && viewer.picturePreviewBox.Image.Size == new Size(640, 480), "a camera frame in the viewer");
                // The viewer's label shows the VeiwerStr field's text, and comboBoxS5 stays
                // disabled while the viewer is open.
                Assert.Equal(app.Get<string>("VeiwerStr"), app.Ui(() => viewer.label1.Text));
                Assert.False(app.Ui(() => app.Get<Control>("comboBoxS5").Enabled));

                // Cancel closes the viewer; after it comboBoxS5 is enabled again and videoDevice
                // is null.
                app.Post(() => viewer.buttonCancel.PerformClick());
                app.Until(() => viewer.IsDisposed || !viewer.Visible, "the viewer to close");
                Assert.True(app.Ui(() => app.Get<Control>("comboBoxS5").Enabled));
                Assert.Null(app.Get<VideoCaptureDevice>("videoDevice"));
                // driver-free mode comes back a second after photo mode ends
                app.Until(() => app.Get<CheckBox>("checkBoxDriver").Checked, "driver-free mode back");
            }
            finally
            {
                // Cancel is pressed again only if a failed assertion left the viewer on screen.
                if (viewer != null && app.Ui(() => viewer.Visible))
                {
                    app.Ui(() => viewer.buttonCancel.PerformClick());
                }
                app.Ui(() => app.Get<NumericUpDown>("numericexposure").Value = exposure);
                app.Ui(() => app.Get<NumericUpDown>("numericDigital").Value = digital);
            }
        }

        /// <summary>
        /// A white area on top of the screen at (500, 50), 400 x 400, which the device's camera sees at columns 167..300
        /// and rows 113..216 of its view.
        /// </summary>
        private Form ShowWhiteArea()
        {
            Form white = app.Ui(() =>
            {
                var f = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    BackColor = Color.White,
                    StartPosition = FormStartPosition.Manual,
                    Bounds = new Rectangle(500, 50, 400, 400),
                    TopMost = true,
                    ShowInTaskbar = false,
                };
                f.Show();
                // Refresh paints the form at once; the Settle after it gives the screen time to
                // show it before any capture.
                f.Refresh();
                return f;
            });
            app.Settle(500);
            return white;
        }

        /// <summary>The full preview's box with the transfer time, once it is shown.</summary>
        private static Form TimeBox()
        {
            try
            {
                // OpenForms is copied with ToArray because the worker's thread may open or close
                // forms meanwhile; a change during the copy throws InvalidOperationException,
                // which counts as no box yet.
                return Application.OpenForms.Cast<Form>().ToArray()
                    .FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && f.Visible);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Read through app on every use, so it always gives the form's current pictureBox1.
        /// </summary>
        private PictureBox Picture => app.Get<PictureBox>("pictureBox1");

        private void Connect()
        {
            // Called directly: connecting opens no dialog, so the message and the running device
            // are checked right after it.
            app.Call("connectButton_Click", null, EventArgs.Empty);
            Assert.Equal("UVC ON >>", app.Msg);
            Assert.True(app.Ui(() => app.Get<VideoCaptureDevice>("videoDevice").IsRunning));
        }

        /// <summary>Disconnect only with a camera running: without one the handler ends the program.</summary>
        private void Disconnect()
        {
            VideoCaptureDevice camera = app.Ui(() => app.Get<VideoCaptureDevice>("videoDevice"));
            // A null device and a stopped one both skip the handler.
            if (camera?.IsRunning == true)
            {
                app.Call("disconnectButton_Click", null, EventArgs.Empty);
                // the capture thread may still show the frame it holds; no frame comes once it has ended
                Assert.True(ProgramHost.WaitFor(() => !camera.IsRunning), "the camera did not stop");
            }
        }

        /// <summary>
        /// Flattens a control tree depth-first, each control before its children: a form with a
        /// panel holding a button gives [panel, button].
        /// </summary>
        private static Control[] Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c))).ToArray();
    }
}
