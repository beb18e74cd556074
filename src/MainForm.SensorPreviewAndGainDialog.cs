/*
 * Runs the sensor preview tasks and the gain-calibration dialog from the main form. Each preview
 * runs on a MainForm.Worker thread, and the UI thread polls that worker until it reports 255 or a
 * pass limit is reached. The quick preview then crops one 64x64 cell of the image and stores its
 * thresholded mean grey in DetectAvgGray. button6_Click creates installGainDialog and wires up its
 * handlers. buttonPCancel_Click closes and disposes that dialog, resets the touch arrays and
 * restores the driver mode.
 */
using AForge.Video.DirectShow;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Captures a preview on a worker, crops the 64x64 cell at grid position (StartQX, StartQY)
        /// and stores the mean of its qualifying pixels in DetectAvgGray. Cells outside the
        /// accepted range give 0.
        /// </summary>
        private void buttonquickPreview_Click(object sender, System.EventArgs e)
        {

            StartKiller3(500);

            UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language, EDIGeneric);
            // Only columns 0..9 and rows 0..7 pass, so the crop rectangle ends at most at x=640,
            // y=512. Bitmap.Clone throws if the preview image is smaller than that.
            if (StartQX < 10 && StartQY < 8)
            {

                // When PenMode is 1, checkBoxBG is cleared for the capture and set again at the
                // end of this branch.
                if (PenMode == 1)
                {
                    checkBoxBG.Checked = false;
                }

                // The cell coordinates are narrowed to bytes, which the range check above keeps in
                // bounds.
                MainForm.Worker w = new MainForm.Worker(USBDevicePID, (byte)numericUpDownPreview.Value, (byte)StartQX, (byte)StartQY, (byte)0);
                Thread t = new Thread(new ThreadStart(w.DoPreviewQuickShrunkImageWork)); //為新執行緒繫結要執行的方法

                t.Start();                                                       //啟動執行緒

                while (!(t.IsAlive) && !t.Join(0)) ;                                              //以迴圈等待子執行緒已經執行起來

                byte rbyte = 0;
                int count = 0;
                // Each pass sleeps CmdTimeout and shows the worker's current image. The loop ends
                // when RequestWait returns 255. Once count exceeds 10, on the eleventh pass, the
                // worker is told to stop and the loop exits with whatever image it has.
                while (rbyte != 255)
                {
                    rbyte = w.RequestWait();
                    System.Threading.Thread.Sleep(CmdTimeout); count++;

                    this.pictureBox1.Image = w.RequestFullImageValue();
                    pictureBox1.Refresh();
                    if (count > 10)
                    {
                        w.RequestStop();
                        break;
                    }
                }
                // The crop is taken from a clone so the worker's image is left untouched. It is
                // copied onto a black 24bpp 64x64 bitmap, so the reads below use a fixed format.
                Bitmap image2 = (Bitmap)w.RequestFullImageValue().Clone();
                Bitmap DetectgrayArea = new Bitmap(64, 64, PixelFormat.Format24bppRgb);
                using (Graphics grayAreaGraphics = Graphics.FromImage(DetectgrayArea))
                {
                    grayAreaGraphics.Clear(Color.Black);
                    // Example: StartQX=2 and StartQY=3 give a rectangle starting at (128,192) that
                    // spans 64 pixels each way.
                    Rectangle RectAreaCentralgraybox = new Rectangle(StartQX * 64, StartQY * 64, 64, 64);

                    using (Bitmap grayArea = image2.Clone(RectAreaCentralgraybox, PixelFormat.Undefined))
                    {
                        grayAreaGraphics.DrawImage(grayArea, 0, 0);
                    }
                }
                image2.Dispose();
                textBoxMSG.Text = "Full Preview >> Done ";

                int meanGreyVal1 = 0, sumGreyVal = 0;
                int sumPixelNum = 0;


                // FirstX and FirstY are class fields, so these loops leave both at 64 for any
                // other code that reads them.
                for (FirstY = 0; FirstY < 64; FirstY++)
                    for (FirstX = 0; FirstX < 64; FirstX++)
                    {

                        // Only the green channel is taken as the grey value. Pixels below
                        // numeric_TH are skipped rather than counted as zero.
                        int greyVal = DetectgrayArea.GetPixel(FirstX, FirstY).G;
                        if (greyVal >= numeric_TH.Value)
                        {
                            sumGreyVal += greyVal;
                            sumPixelNum++;
                        }
                    }

                DetectgrayArea.Dispose();
                // Integer division truncates, so 100, 120 and 141 give 361/3 = 120. If no pixel
                // reaches the threshold, the mean is set to 0 instead of dividing by zero.
                if (sumPixelNum != 0)
                    meanGreyVal1 = sumGreyVal / sumPixelNum;
                else
                    meanGreyVal1 = 0;


                DetectAvgGray = meanGreyVal1;
                // The worker thread is aborted once the value is stored, whether the poll loop
                // ended on 255 or on the pass limit.
                t.Abort();                                                         //終止執行緒

                if (PenMode == 1)
                {
                    checkBoxBG.Checked = true;
                }

            }
            else
            {
                DetectAvgGray = 0;
            }
        }
        /// <summary>
        /// Runs the worker's stop-preview routine on its own thread and polls it the same way as
        /// the quick preview. It allows up to 201 passes before forcing a stop, then shows the
        /// final image.
        /// </summary>
        private void buttonRetuenP_Click(object sender, System.EventArgs e)
        {
            MainForm.Worker w = new MainForm.Worker(USBDevicePID);
            Thread RetP = new Thread(new ThreadStart(w.DoStopPreviewFullShrunkImageWork)); //為新執行緒繫結要執行的方法
            RetP.Start();                                                       //啟動執行緒

            while (!(RetP.IsAlive) && !RetP.Join(0)) ;                                              //以迴圈等待子執行緒已經執行起來

            byte rbyte = 0;
            int count = 0;
            while (rbyte != 255)
            {
                rbyte = w.RequestWait();
                System.Threading.Thread.Sleep(CmdTimeout); count++;

                this.pictureBox1.Image = w.RequestFullImageValue();
                pictureBox1.Refresh();
                if (count > 200)
                {
                    w.RequestStop();
                    break;
                }
            }
            pictureBox1.Image = w.RequestFullImageValue();
            textBoxMSG.Text = "Stop Full Preview >> Done ";
            RetP.Abort();
            pictureBox1.Refresh();
        }
        /// <summary>
        /// When MaskOrCalibration is 4, this only resets it to 0 and closes multilangDialog.
        /// Otherwise, with a device on, it switches to mouse mode, signals an external window and
        /// opens a new gain calibration dialog.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (MaskOrCalibration == 4)
            {
                MaskOrCalibration = 0;

                multilangDialog.Close();
            }
            else
            {
                if (b_IsDeviceOn)
                {
                    buttonMouseMode_Click(null, null);
                    // Message 32790 goes to the first of the two window titles that is found.
                    // buttonPCancel_Click sends 32791 to the same two titles when the dialog is
                    // cancelled.
                    IntPtr dongleWnd = Win32Api.FindWindow(null, "LightPenIII");
                    if (dongleWnd != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(dongleWnd, 32790u, IntPtr.Zero, IntPtr.Zero);
                    }
                    else
                    {
                        dongleWnd = Win32Api.FindWindow(null, "LightPen Plus");
                        if (dongleWnd != IntPtr.Zero)
                        {
                            Win32Api.SendMessage(dongleWnd, 32790u, IntPtr.Zero, IntPtr.Zero);
                        }
                    }

                    // The screen size is stored in fields before the dialog is created and any of
                    // its handlers can run.
                    screenWidth = Screen.PrimaryScreen.Bounds.Width;
                    screenHeight = Screen.PrimaryScreen.Bounds.Height;

                    // A fresh dialog is built on each call, so the handlers below attach only to
                    // this instance and never pile up on an earlier one.
                    installGainDialog = new GainCalibrationForm();
                    installGainDialog.Load += new EventHandler(this.installGainDialog_Load);
                    installGainDialog.buttonPCancel.Click += new EventHandler(this.buttonPCancel_Click);
                    installGainDialog.buttonPSave.Click += new EventHandler(this.buttonPSave_Click);
                    installGainDialog.Paint += new System.Windows.Forms.PaintEventHandler(this.installGainDialog_Paint);
                    // Each of the 24 point buttons gets its own MouseDown handler. The count
                    // matches the slots 1..24 that buttonPCancel_Click clears.
                    installGainDialog.buttonGP1S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP1S_MouseDown);
                    installGainDialog.buttonGP2S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP2S_MouseDown);
                    installGainDialog.buttonGP3S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP3S_MouseDown);
                    installGainDialog.buttonGP4S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP4S_MouseDown);
                    installGainDialog.buttonGP5S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP5S_MouseDown);
                    installGainDialog.buttonGP6S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP6S_MouseDown);
                    installGainDialog.buttonGP7S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP7S_MouseDown);
                    installGainDialog.buttonGP8S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP8S_MouseDown);
                    installGainDialog.buttonGP9S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP9S_MouseDown);
                    installGainDialog.buttonGP10S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP10S_MouseDown);
                    installGainDialog.buttonGP11S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP11S_MouseDown);
                    installGainDialog.buttonGP12S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP12S_MouseDown);
                    installGainDialog.buttonGP13S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP13S_MouseDown);
                    installGainDialog.buttonGP14S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP14S_MouseDown);
                    installGainDialog.buttonGP15S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP15S_MouseDown);
                    installGainDialog.buttonGP16S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP16S_MouseDown);
                    installGainDialog.buttonGP17S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP17S_MouseDown);
                    installGainDialog.buttonGP18S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP18S_MouseDown);
                    installGainDialog.buttonGP19S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP19S_MouseDown);
                    installGainDialog.buttonGP20S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP20S_MouseDown);
                    installGainDialog.buttonGP21S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP21S_MouseDown);
                    installGainDialog.buttonGP22S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP22S_MouseDown);
                    installGainDialog.buttonGP23S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP23S_MouseDown);
                    installGainDialog.buttonGP24S.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonGP24S_MouseDown);
                    // The dialog is shown owned by this form and then made TopMost, so it stays
                    // above other windows.
                    installGainDialog.Show(this);
                    installGainDialog.TopMost = true;
                }
            }
        }
        /// <summary>
        /// Save only raises UpdateMask and Savedone and enables timerLoadRegion. The dialog stays
        /// open.
        /// </summary>
        private void buttonPSave_Click(object sender, System.EventArgs e)
        {
            UpdateMask = true;
            timerLoadRegion.Enabled = true;
            Savedone = true;
        }
        /// <summary>
        /// The driver box always changes first and the hook box follows after a 100 ms pause on the
        /// calling thread. checkBoxDriver ends as the opposite of flag and checkBoxHook equal to
        /// it.
        /// </summary>
        void SetTargrtPointMode(bool flag)
        {
            checkBoxDriver.Checked = !flag;
            System.Threading.Thread.Sleep(100);
            checkBoxHook.Checked = (flag);
        }

        /// <summary>
        /// Reverses button6_Click. It stops timerCheckDownLoop, sends 32791 to whichever window is
        /// found and returns to touch mode. It then closes and disposes the dialog, so a later open
        /// must create a new one, and sets hook off and driver on.
        /// </summary>
        private void buttonPCancel_Click(object sender, System.EventArgs e)
        {
            timerCheckDownLoop.Stop();
            IntPtr dongleWnd = Win32Api.FindWindow(null, "LightPenIII");
            if (dongleWnd != IntPtr.Zero)
            {
                Win32Api.SendMessage(dongleWnd, 32791u, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                dongleWnd = Win32Api.FindWindow(null, "LightPen Plus");
                if (dongleWnd != IntPtr.Zero)
                {
                    Win32Api.SendMessage(dongleWnd, 32791u, IntPtr.Zero, IntPtr.Zero);
                }
            }
            buttonTouchMode_Click(null, null);
            this.installGainDialog.Close();
            this.installGainDialog.Dispose();
            checkBoxHook.Checked = (false);
            checkBoxDriver.Checked = (true);
            displayuiflag = false;
            // Slots 1 through 24 of the three touch arrays are zeroed and slot 0 is left as is, so
            // each array needs at least 25 elements.
            for (int i = 1; i < 25; i++)
            {
                PArrayDown[i] = 0;
                ArrayTouchDownCount[i] = 0;
                ArrayTouchDownTotal[i] = 0;
            }

        }
    }
}
