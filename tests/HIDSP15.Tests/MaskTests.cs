using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HIDSP15.Tests
{
    [Collection("program")]
    public class MaskTests
    {
        private readonly ProgramHost app;

        public MaskTests(ProgramHost app)
        {
            this.app = app;
        }

        [Fact]
        public void InstallationDialogMovesAPointOnTheLiveViewAndStoresTheMask()
        {
            Point[] before = ReadMask();
            TInstallForm dialog = null;
            try
            {
                app.Post(() => app.Call("pictureBoxS5_Click", null, EventArgs.Empty));
                dialog = (TInstallForm)app.WaitForm(f => f is TInstallForm, 20000);
                Assert.NotNull(dialog);
                Assert.Equal("Installation", app.Ui(() => dialog.Text));
                app.Until(() => dialog.picturePreviewBox.Image != null, "a camera frame in the preview");

                // a second start while the dialog is open does nothing (the Doit flag)
                app.Call("pictureBoxS5_Click", null, EventArgs.Empty);
                Assert.Equal(1, app.Ui(() => Application.OpenForms.OfType<TInstallForm>().Count()));

                app.Ui(() => dialog.buttonP2.PerformClick());
                app.Ui(() => dialog.buttonP1.PerformClick());
                app.Ui(() => MaskCamSteps.Drag(dialog.picturePreviewBox, 100, 150, 120, 165));
                app.Post(() => dialog.buttonICancel.PerformClick());

                // the finish box shows and closes itself
                Assert.NotNull(app.WaitForm(f => f.Text == "Anto Info.", 30000));
                app.Until(() => !Application.OpenForms.Cast<Form>().Any(f => f.Text == "Anto Info." || f is TInstallForm), "the dialogs to close");
                // the pen/touch mode is put back and saved last
                app.Until(() => app.Msg == "Save Parameter >> OK", "the closing save");

                // (120,165) in the preview is (1920,3520) in sensor units; the close pulls it by N = -10 around the centre
                Assert.Equal("1726,3500", app.Text("labelM1"));
                Assert.Equal(new Point(1726, 3500), ReadMask()[0]);
                Assert.StartsWith("Mask >> 1 , 1726,3500|", app.Msg);
            }
            finally
            {
                if (dialog != null && app.Ui(() => dialog.Visible))
                {
                    app.Ui(() => dialog.buttonICancel.PerformClick());
                }
                SendMask(before);
            }
        }

        [Fact]
        public void MaskCheckBoxSendsTheMaskOnOrOff()
        {
            try
            {
                app.Ui(() => app.Get<CheckBox>("checkBoxMask").Checked = false);
                Assert.StartsWith("Mask Mode >> 0 , ", app.Msg);
                app.Call("buttonGetMask_Click", null, EventArgs.Empty);
                Assert.StartsWith("Mask >> 0 , ", app.Msg);
            }
            finally
            {
                app.Ui(() => app.Get<CheckBox>("checkBoxMask").Checked = true);
            }
            Assert.StartsWith("Mask Mode >> 1 , ", app.Msg);
            app.Call("buttonGetMask_Click", null, EventArgs.Empty);
            Assert.StartsWith("Mask >> 1 , ", app.Msg);
        }

        [Fact]
        public void GetMaskShowsThePointsStoredInTheDevice()
        {
            Point[] before = ReadMask();
            var sent = (Point[])before.Clone();
            sent[0] = new Point(111, 222);
            sent[7] = new Point(333, 444);
            SendMask((Point[])sent.Clone());
            try
            {
                app.Set("MaskBuffer", new Point[8]);
                app.Ui(() => app.Get<Label>("labelM8").Text = "");

                app.Call("buttonGetMask_Click", null, EventArgs.Empty);

                Assert.Equal("Mask >> 1 , 111,222|" + Join(sent, 1, 3), app.Msg);
                Assert.Equal("333,444", app.Text("labelM8"));
            }
            finally
            {
                SendMask(before);
            }
        }

        [Fact]
        public void MaskCorrectionMovesPointsAroundTheCentreAndClampsThemToTheSensor()
        {
            Point[] before = ReadMask();
            // near the top-left corner, beyond the bottom-right corner, on the bottom edge, inside the reference radius
            Point[] points = { new Point(50, 50), new Point(10200, 7600), new Point(5120, 7600), new Point(8000, 5000) };
            try
            {
                // opening the mask editor: N = +10 (outer points out, inner points in), clamped to 16..10240 x 16..7680
                Assert.Equal("16,16|10240,7680|5120,7426|7817,4926", Reduce(points, true));
                // closing it: N = -10, the other way round, clamped the same
                Assert.Equal("317,250|9933,7403|5120,7680|8182,5073", Reduce(points, false));
            }
            finally
            {
                SendMask(before);
            }
        }

        [Fact]
        public void ReducedMaskSendsTheMaskPulledTowardTheCentre()
        {
            Point[] before = ReadMask();
            Point[] points = { new Point(1000, 1000), new Point(9000, 6500), new Point(5120, 7000), new Point(8000, 5000) };
            try
            {
                app.Set("MaskBuffer", points.Concat(points).ToArray());
                app.Call("button3_Click", null, EventArgs.Empty);
                // N = +5 and no clamping; the program's own mask stays as it was
                Assert.Equal(points.Concat(points), app.Get<Point[]>("MaskBuffer"));
                Point[] reduced = { new Point(1009, 1006), new Point(8969, 6479), new Point(5120, 6902), new Point(7908, 4963) };
                Assert.Equal(reduced.Concat(reduced), ReadMask());
            }
            finally
            {
                SendMask(before);
            }
        }

        /// <summary>The mask corrected as the editor does it, then sent with the mask check box's own handler.</summary>
        private string Reduce(Point[] points, bool entering)
        {
            app.Set("MaskBuffer", points.Concat(points).ToArray());
            app.Call("ManualReduceMask", entering);
            app.Call("checkBoxMask_CheckedChanged", null, EventArgs.Empty);
            Assert.StartsWith("Mask Mode >> 1 , ", app.Msg);
            return app.Msg.Substring("Mask Mode >> 1 , ".Length);
        }

        private static string Join(Point[] points, int from, int count) =>
            string.Join("|", points.Skip(from).Take(count).Select(p => p.X + "," + p.Y));

        /// <summary>The mask put in MaskBuffer and sent with the mask check box's own handler.</summary>
        private void SendMask(Point[] mask)
        {
            app.Set("MaskBuffer", mask);
            app.Call("checkBoxMask_CheckedChanged", null, EventArgs.Empty);
        }

        private Point[] ReadMask()
        {
            app.Call("buttonGetMask_Click", null, EventArgs.Empty);
            return (Point[])app.Get<Point[]>("MaskBuffer").Clone();
        }
    }
}
