/*
 * Runs a camera-based automatic calibration pass driven by keystrokes and frame grabs. The method
 * sends W, S and H with SendKeys and reads NewFrameTest after each pause. This gives a reference
 * (White) frame, a frame with dots and a frame without dots. The reference frame's green level
 * picks an exposure level for MaskPhotoMode. The reference and dot-free frames are differenced and
 * cleaned to find a large blob, which allows a fixed search band to be used. The dot and dot-free
 * frames are then differenced so RectCenter can find dot centers inside that band. Nine sorted
 * centers are scaled, shifted by per-model offsets and passed to SetDriverLessCalibrationData, and
 * a background thread runs jobSave. Form fields such as errorcounter, x, y and the bitmap fields
 * act as shared state that each step reads and overwrites in a fixed order.
 */
namespace HIDSP15
{
    using AForge.Imaging;
    using AForge.Imaging.Filters;
    using AForge.Video.DirectShow;
    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO.Ports;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs one automatic calibration pass: white-frame brightness check, exposure choice,
        /// screen region, nine-point detection, per-model offsets, then writes calibration and gain
        /// data. The failed flag is never set to true, so the method always returns false; the
        /// outcome is reported only through dialogs and RedoCaliflag. The _Points argument is not
        /// read or written.
        /// </summary>
        private bool ImageCalibrationProcess16(ref Point[] _Points)
        {
            bool failed = false;
            // Pause in milliseconds used between a keystroke and the grab that follows it, and
            // between disconnect and reconnect; one pass with a good first frame already sleeps at
            // least five of these, about five seconds.
            int settleDelay = 1000;

            // Short-circuit: ImagePhotoMode(true) is only called when the capture device is
            // running, and if either test fails the method returns at once without touching any
            // calibration field.
            if (this.videoDevice.IsRunning && this.ImagePhotoMode(true))
            {
                float greenSum;
                Rectangle sampleArea;
                Bitmap sample;
                int brightness;

                // errorcounter is a form field, so the full three tries depend on it being zero on
                // entry; it is reset to zero right after the loop for the same reason.
                do
                {
                    // SendKeys.SendWait delivers the key to whichever window has focus and waits
                    // for it to be processed; the frames grabbed after the pause become the
                    // reference image.
                    SendKeys.SendWait("W");
                    System.Threading.Thread.Sleep(settleDelay);
                    _UVCWhiteBmp = NewFrameTest;
                    imageshift = false;
                    this._UVCPointBmpTemp1 = NewFrameTest;
                    System.Threading.Thread.Sleep(settleDelay);
                    this._UVCPointBmpTemp2 = NewFrameTest;
                    // The two grabs taken a second apart are merged by LoadMaskImageALLSP12New,
                    // and the result replaces the single frame assigned at the start of this
                    // attempt.
                    this._UVCWhiteBmp = this.LoadMaskImageALLSP12New(this._UVCPointBmpTemp1, this._UVCPointBmpTemp2);
                    // Bitmap.Save to the same fixed name replaces the previous run's White.PNG; a
                    // timestamped copy is written later in the pass.
                    if (OutputResult)
                    {
                        this._UVCWhiteBmp.Save(Application.StartupPath + "\\White.PNG");
                    }
                    greenSum = 0;
                    // The default area is a whole 640x480 frame, but the loop below only reads
                    // pixels 1 to 9 of the clone, so for models other than 15 and 12 the top-left
                    // corner of the frame is what gets averaged.
                    sampleArea = new Rectangle(0, 0, 640, 480);
                    // Both projector modes choose the same 10x10 patch for a given model: it
                    // starts at (315,195) for model 15 and at (635,245) for model 12, which is
                    // mid-width of the 1280-wide band used for model 12 later.
                    if (SPType == 15)
                    {
                        if (CMOSProjectorMode == 0)
                        {
                            sampleArea = new Rectangle(315, 195, 10, 10);
                        }
                        else
                        {
                            sampleArea = new Rectangle(315, 195, 10, 10);
                        }
                    }
                    else if (SPType == 12)
                    {
                        if (CMOSProjectorMode == 0)
                        {
                            sampleArea = new Rectangle(635, 245, 10, 10);
                        }
                        else
                        {
                            sampleArea = new Rectangle(635, 245, 10, 10);
                        }
                    }

                    // This bitmap is released and replaced straight away by the clone, so the
                    // 10x10 image created here is never used.
                    sample = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    sample.Dispose();
                    sample = this._UVCWhiteBmp.Clone(sampleArea, System.Drawing.Imaging.PixelFormat.Undefined);

                    // Indices start at 1, so a 9x9 block of 81 pixels is summed, matching the
                    // divisor below; x and y are form fields, not locals, and this loop leaves
                    // both at 10.
                    for (y = 1; y < 10; y++)
                    {
                        for (x = 1; x < 10; x++)
                        {
                            greenSum += sample.GetPixel(x, y).G;
                        }
                    }
                    // Only the clone is released here; the merged reference frame stays in
                    // _UVCWhiteBmp and is used again later.
                    sample.Dispose();

                    // The green average is truncated to an int. Example: a sum of 16,239 gives
                    // 200.48, so brightness is 200. Any sum below 81 truncates to 0 and is handled
                    // as a black frame.
                    brightness = (int)(greenSum / 81);
                    if (brightness != 0)
                    {
                        break;
                    }
                    // A black frame is taken to mean the camera stream has stalled. The camera is
                    // reconnected before the next attempt; each failed UVCConnect counts as an
                    // attempt too, so a camera that stays away ends the retries.
                    do
                    {
                        this.UVCdisconnect();
                        System.Threading.Thread.Sleep(settleDelay);
                    } while (!this.UVCConnect() && ++errorcounter < 3);
                    // After a successful reconnect the inner loop leaves errorcounter unchanged,
                    // so this increment counts the attempt. Example: three black frames with good
                    // reconnects take the counter to 1, 2 and then 3, and the loop ends with
                    // brightness still 0.
                    errorcounter = errorcounter + 1;
                }
                while (errorcounter < 3);
                // Cleared so the next use of the shared counter starts from zero.
                errorcounter = 0;

                // Only an OK answer tears calibration down and returns. Any other answer falls
                // through, and the pass continues with brightness 0, which selects exposure level
                // 5 below.
                if (brightness == 0)
                {
                    System.Windows.Forms.Cursor.Show();
                    if (UserResetBoxFail("Info.", this.Msg_UVCERROR, this.OKStr, this.CancelStr, false, this.Language) == DialogResult.OK)
                    {//exit
                        // The teardown minimises the form and disconnects. It re-enables timershow
                        // before closing and disposing the calibration form, clears the
                        // calibration flags, leaves photo mode and restores pen or touch mode.
                        // Only after that does it run the USB reset handler.
                        this.WindowState = FormWindowState.Minimized;
                        this.disconnectButton_Click(null, null);
                        this.ImageCalibrationForm.timershow.Enabled = true;
                        this.ImageCalibrationForm.Close();
                        this.ImageCalibrationForm.Dispose();
                        MaskOrCalibration = 0;
                        cursorControl = true;
                        IntoCalibration = false;
                        System.Threading.Thread.Sleep(500);
                        this.ImagePhotoMode(false);
                        System.Threading.Thread.Sleep(500);
                        this.SwitchPenTouchMode(PenMode, false);
                        System.Threading.Thread.Sleep(settleDelay * 1);
                        this.calibrationState = 0;
                        this.buttonResetUSB_Click(null, null);
                        return failed;
                    }
                }

                // Xx keeps the exposure level given to MaskPhotoMode, and it also appears in the
                // name of the saved reference image.
                int Xx = 0;
                // The exposure level is chosen from the brightness: 0-150 gives 5, 151-190 gives
                // 4, 191-244 gives 3, and 245-255 gives 2. A brighter image gets a lower value. A
                // value of 0 still lands in the first branch, so Xx stays 0 only if brightness is
                // outside 0..255, which the average cannot produce.
                if (brightness <= 150)
                {
                    Xx = 5;
                    MaskPhotoMode((byte)Xx);
                    System.Threading.Thread.Sleep(200);
                    // After the level changes, a 200 ms wait is followed by a fresh grab that
                    // replaces the merged reference frame, so region detection uses a frame taken
                    // at the new level; brightness 200, for example, takes the third branch and
                    // level 3.
                    _UVCWhiteBmp = NewFrameTest;
                }
                else if ((brightness > 150) && (brightness <= 190))
                {
                    Xx = 4;
                    MaskPhotoMode((byte)Xx);
                    System.Threading.Thread.Sleep(200);
                    _UVCWhiteBmp = NewFrameTest;
                }
                else if ((brightness > 190) && (brightness < 245))
                {
                    Xx = 3;
                    MaskPhotoMode((byte)Xx);
                    System.Threading.Thread.Sleep(200);
                    _UVCWhiteBmp = NewFrameTest;
                }
                else if ((brightness >= 245) && (brightness <= 255))
                {
                    Xx = 2;
                    MaskPhotoMode((byte)Xx);
                    System.Threading.Thread.Sleep(200);
                    _UVCWhiteBmp = NewFrameTest;
                }

                // StartKiller3 is called with 4000 before the wait dialog is opened; the same
                // pairing, with 1500, comes before the finishing dialog.
                StartKiller3(4000);
                UserProcessBoxOK("Anto Info.", this.WaitStr, this.OKStr, this.CancelStr, false, this.Language, this.EDIGeneric);
                // After S, two grabs are taken a second apart and only the second is kept, so the
                // dot frame is fixed two pauses after the keystroke.
                SendKeys.SendWait("S");
                System.Threading.Thread.Sleep(settleDelay);
                this._UVCPointBmp = NewFrameTest;
                System.Threading.Thread.Sleep(settleDelay );
                this._UVCPointBmp = NewFrameTest;

                // LevelsLinear maps input 30..250 on each channel to the full 0..255 output:
                // values at or below 30 become 0, values at or above 250 become 255, and 140 lands
                // near half scale, about 127. The dot and dot-free frames get the same stretch, so
                // their difference stays comparable. The reference frame is not stretched.
                LevelsLinear filterLevlinear = new LevelsLinear();
                filterLevlinear.InRed = new AForge.IntRange(30, 250);
                filterLevlinear.InGreen = new AForge.IntRange(30, 250);
                filterLevlinear.InBlue = new AForge.IntRange(30, 250);
                if (EnableStretchfilter)
                {
                    filterLevlinear.ApplyInPlace(_UVCPointBmp);
                }
                // After H, one grab is taken after a single pause; this dot-free frame is
                // differenced against both the reference frame and the dot frame below.
                SendKeys.SendWait("H");
                System.Threading.Thread.Sleep(settleDelay);
                this._UVCnoPointBmp = NewFrameTest;
                if (EnableStretchfilter)
                {
                    filterLevlinear.ApplyInPlace(_UVCnoPointBmp);
                }

                // The stamp joins month, day, hour, minute and second without zero padding. For
                // example, 3 March at 09:05:07 gives 33957, so the stamp's length varies with the
                // date and time.
                DateTime now = DateTime.Now;
                string stamp = string.Concat(new string[]
                {
                    now.Month.ToString(),
                    now.Day.ToString(),
                    now.Hour.ToString(),
                    now.Minute.ToString(),
                    now.Second.ToString()
                });

                if (OutputResult)
                {
                    // The reference image name carries the exposure level after an underscore,
                    // while the dot and dot-free names carry the measured brightness after a
                    // hyphen.
                    this._UVCWhiteBmp.Save(Application.StartupPath + "\\" + stamp + "_" + Xx.ToString() + "-White.PNG");
                    this._UVCPointBmp.Save(Application.StartupPath + "\\" + stamp + "-" + brightness.ToString() + "-ON.PNG");
                    this._UVCnoPointBmp.Save(Application.StartupPath + "\\" + stamp + "-" + brightness.ToString() + "-OFF.PNG");
                }

                // Before image processing starts, automatic mode is cleared and the connection is
                // closed through disconnectButton_Click.
                this.ReadyforAuto = false;
                this.disconnectButton_Click(null, null);
                // The code looks for a top-level window by one title and then by a second. It
                // sends message 0x8017 with zero parameters to the first window found. SendMessage
                // blocks until that window's procedure returns, and nothing is sent when neither
                // title exists.
                IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");
                if (hwnd != IntPtr.Zero)
                {
                    Win32Api.SendMessage(hwnd, 0x8017, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    hwnd = Win32Api.FindWindow(null, "LightPen Plus");
                    if (hwnd != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(hwnd, 0x8017, IntPtr.Zero, IntPtr.Zero);
                    }
                }


                // Everything from the region search to the final flag reset sits inside this
                // check, so if either frame is null the method returns without resetting
                // MaskOrCalibration, cursorControl or IntoCalibration.
                if ((this._UVCnoPointBmp != null) && (this._UVCPointBmp != null))
                {
                    GraphicsPath path = new GraphicsPath();
                    Point[] regionCorners = new Point[4];

                    // The region mask compares the reference frame with the dot-free frame,
                    // passing 30 as the third argument, and then applies a median pass, one
                    // erosion and three dilations. The erosion removes isolated specks first, so
                    // the dilations only widen areas that survived it.
                    this.ResearchPICGain = this.PreImageDeltaProcess(this._UVCWhiteBmp, this._UVCnoPointBmp, 30);
                    Median median = new Median(2);
                    this.ResearchPICGain = median.Apply(this.ResearchPICGain);
                    Erosion erosion = new Erosion();
                    this.ResearchPICGain = erosion.Apply(this.ResearchPICGain);
                    Dilatation regionDilatation = new Dilatation();
                    this.ResearchPICGain = regionDilatation.Apply(this.ResearchPICGain);
                    this.ResearchPICGain = regionDilatation.Apply(this.ResearchPICGain);
                    this.ResearchPICGain = regionDilatation.Apply(this.ResearchPICGain);
                    // With ObjectsOrder.Size the largest blobs come first, and the loop below
                    // takes the first one that is wider and taller than 100 pixels; a 120x90 blob,
                    // for example, fails the height test and the next blob is tried.
                    BlobCounter counter = new BlobCounter();
                    counter.MinHeight = 100;
                    counter.MinWidth = 100;
                    counter.ObjectsOrder = AForge.Imaging.ObjectsOrder.Size;
                    counter.ProcessImage(this.ResearchPICGain);
                    Rectangle[] objectsRectangles = counter.GetObjectsRectangles();
                    int minBlobSize = 100;
                    int regionCount = 0;
                    foreach (Rectangle blob in objectsRectangles)
                    {
                        // The detected rectangle is stored, but the search polygon is a fixed band
                        // per model and mode, not the blob outline. If no blob qualifies, the path
                        // stays empty and regionCorners stays all zeros.
                        if ((blob.Width > minBlobSize) && (blob.Height > minBlobSize))
                        {
                            this.Active_recs = blob;
                            // Model 15 bands span the full 640 width and are 320 rows high: y
                            // 60..380 in mode 0 and y 100..420 otherwise. Model 12 bands span 1280
                            // wide, y 50..430. For any other SPType the corners stay at zero and
                            // that degenerate polygon is still added.
                            if (SPType == 15)
                            {
                                if (CMOSProjectorMode == 0)
                                {
                                    regionCorners[0].X = 0;
                                    regionCorners[0].Y = 60;
                                    regionCorners[1].X = 640;
                                    regionCorners[1].Y = 60;
                                    regionCorners[2].X = 640;
                                    regionCorners[2].Y = 380;
                                    regionCorners[3].X = 0;
                                    regionCorners[3].Y = 380;
                                }
                                else
                                {
                                    regionCorners[0].X = 0;
                                    regionCorners[0].Y = 100;
                                    regionCorners[1].X = 640;
                                    regionCorners[1].Y = 100;
                                    regionCorners[2].X = 640;
                                    regionCorners[2].Y = 420;
                                    regionCorners[3].X = 0;
                                    regionCorners[3].Y = 420;
                                }
                            }
                            else if (SPType == 12)
                            {
                                if (CMOSProjectorMode == 0)
                                {
                                    regionCorners[0].X = 0;
                                    regionCorners[0].Y = 50;
                                    regionCorners[1].X = 1280;
                                    regionCorners[1].Y = 50;
                                    regionCorners[2].X = 1280;
                                    regionCorners[2].Y = 430;
                                    regionCorners[3].X = 0;
                                    regionCorners[3].Y = 430;
                                }
                                else
                                {
                                    regionCorners[0].X = 0;
                                    regionCorners[0].Y = 50;
                                    regionCorners[1].X = 1280;
                                    regionCorners[1].Y = 50;
                                    regionCorners[2].X = 1280;
                                    regionCorners[2].Y = 430;
                                    // In this mode the bottom-left corner starts at x 50 instead
                                    // of 0, so the band's left edge slants.
                                    regionCorners[3].X = 50;
                                    regionCorners[3].Y = 430;
                                }
                            }

                            // The band goes into path, which RectCenter receives later, and the
                            // break stops at the first qualifying blob, so regionCount ends at 0
                            // or 1.
                            path.AddPolygon(regionCorners);
                            regionCount++;
                            break;
                        }
                    }
                    // The outline is drawn in yellow directly onto ResearchPICGain, so the field
                    // keeps the outline after the -Region.PNG file is saved.
                    if (OutputResult)
                    {
                        Graphics graphics = Graphics.FromImage(this.ResearchPICGain);
                        Pen pen = new Pen(System.Drawing.Color.Yellow, 1f);
                        try
                        {
                            graphics.DrawPolygon(pen, regionCorners);
                        }
                        finally
                        {
                            if (pen != null)
                            {
                                pen.Dispose();
                            }
                        }
                        graphics.Dispose();
                        this.ResearchPICGain.Save(Application.StartupPath + "\\" + stamp + "-Region.PNG");
                    }

                    List<Point> squares = new List<Point>();

                    // The dot frame is differenced against the dot-free frame with imagedelta. The
                    // result is median-filtered with imagefilter as the size and dilated twice,
                    // which grows every bright area before RectCenter looks for centers.
                    this.ResearchPIC = this.PreImageDeltaProcess(this._UVCPointBmp, this._UVCnoPointBmp, imagedelta);

                    Median dotMedian = new Median(imagefilter);
                    this.ResearchPIC = dotMedian.Apply(this.ResearchPIC);
                    Dilatation dilatation = new Dilatation();
                    this.ResearchPIC = dilatation.Apply(this.ResearchPIC);
                    this.ResearchPIC = dilatation.Apply(this.ResearchPIC);

                    // RectCenter gets the band path and fills squares with the centers it finds;
                    // its return value, not squares.Count, decides success below.
                    int dotCount = this.RectCenter(this.ResearchPIC, ref path, ref squares);

                    // If a window with this exact title is open, the calibration form is closed
                    // and photo mode is turned off. Setting Checked on a WinForms CheckBox raises
                    // CheckedChanged when the value changes, so the lens box handler runs here if
                    // it was unchecked.
                    IntPtr calibrationWindow = Win32Api.FindWindow(null, "Auto Calibtation");
                    if (calibrationWindow != IntPtr.Zero)
                    {
                        this.WindowState = FormWindowState.Minimized;
                        System.Windows.Forms.Cursor.Show();
                        this.ImageCalibrationForm.timershow.Enabled = true;
                        this.ImageCalibrationForm.Close();
                        this.ImageCalibrationForm.Dispose();
                        System.Threading.Thread.Sleep(settleDelay);
                        this.ImagePhotoMode(false);
                        checkBoxLens.Checked = true;
                        this.calibrationState = 0;
                    }
                    // The guard assigns only when the box is checked, so the shutter box's
                    // CheckedChanged handler fires only for a real change.
                    if (this.checkBoxShutter.Checked)
                    {
                        this.checkBoxShutter.Checked = false;
                    }
                    // Exactly nine centers are required; any other count, including more than
                    // nine, goes to the failure dialog.
                    if (dotCount == 9)
                    {
                        // Thirty slots are allocated, but only indices 0..8 are written; the
                        // remaining slots stay 0 when the arrays are passed on.
                        float[] pointsX = new float[30];
                        float[] pointsY = new float[30];
                        // squares is ordered before indexing. Every branch below then maps sorted
                        // index to output slot the same way: 0 to 0, 1 to 5, 2 to 6, 3 to 1, 4 to
                        // 4, 5 to 7, 6 to 2, 7 to 3 and 8 to 8.
                        this.SortPointToList(true, squares);
                        if (OutputResult)
                        {
                            this.DrawSortPoint(squares);
                        }

                        // Outside simple mode, the mask is built from the nine centers and the
                        // mask checkbox handler is called directly. The code then waits three
                        // command timeouts.
                        if (!SimpleCalibrationMode)
                        {
                            DoAutoMask(squares);
                            this.checkBoxMask_CheckedChanged(null, null);
                            System.Threading.Thread.Sleep(CmdTimeout * 3);
                        }

                        // Each pass waits two command timeouts and fills exactly one output slot,
                        // so the loop sleeps 18 command timeouts in total, for example 1.8 s with
                        // CmdTimeout at 100. Coordinates are multiplied by 16 and then shifted by
                        // a fixed per-point offset.
                        for (int i = 0; i < 9; i++)
                        {
                            System.Threading.Thread.Sleep(CmdTimeout * 2);
                            // Model 12 chooses offsets by projector mode and then by
                            // NewDistortion; every other SPType, model 15 included, chooses only
                            // by projector mode and never reads NewDistortion.
                            if (SPType == 12)
                            {
                                if (CMOSProjectorMode == 0)
                                {
                                    if (i == 0)
                                    {
                                        if (NewDistortion)
                                        {
                                            // Example: squares[0] at (40,30) with NewDistortion
                                            // gives (40*16-25, 30*16+6), which is (615, 486).
                                            pointsX[0] = squares[0].X * 16 - 25;
                                            pointsY[0] = squares[0].Y * 16 + 6;
                                        }
                                        else
                                        {
                                            pointsX[0] = (squares[0].X * 16) - 10;
                                            pointsY[0] = (squares[0].Y * 16) + 12;
                                        }
                                    }
                                    if(i==2)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[6] = squares[2].X * 16 - 1;
                                            pointsY[6] = squares[2].Y * 16 - 3;
                                        }
                                        else
                                        {
                                            pointsX[6] = (squares[2].X * 16) - 1;
                                            pointsY[6] = (squares[2].Y * 16) + 1;
                                        }
                                    }
                                    if(i==6)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[2] = (squares[6].X * 16) ;
                                            pointsY[2] = (squares[6].Y * 16) ;
                                        }
                                        else
                                        {
                                            pointsX[2] = squares[6].X * 16;
                                            pointsY[2] = squares[6].Y * 16;
                                        }
                                    }
                                    if(i==8)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[8] = (squares[8].X * 16) - 15;
                                            pointsY[8] = (squares[8].Y * 16) - 10;
                                        }
                                        else
                                        {
                                            pointsX[8] = (squares[8].X * 16) - 10;
                                            pointsY[8] = squares[8].Y * 16;
                                        }
                                    }
                                    if (i == 1)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[5] = (squares[1].X * 16) - 5;
                                            pointsY[5] = squares[1].Y * 16 - 10;
                                        }
                                        else
                                        {
                                            pointsX[5] = squares[1].X * 16;
                                            pointsY[5] = squares[1].Y * 16+10;
                                        }
                                    }
                                    if (i == 3)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[1] = squares[3].X * 16 - 20;
                                            pointsY[1] = squares[3].Y * 16 + 5;
                                        }
                                        else
                                        {
                                            pointsX[1] = (squares[3].X * 16) - 15;
                                            pointsY[1] = (squares[3].Y * 16) + 35;
                                        }
                                    }
                                    if (i == 4)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[4] = squares[4].X * 16 - 5;
                                            pointsY[4] = (squares[4].Y * 16) + 10;
                                        }
                                        else
                                        {
                                            pointsX[4] = squares[4].X * 16;
                                            pointsY[4] = squares[4].Y * 16;
                                        }
                                    }
                                    if (i == 5)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[7] = (squares[5].X * 16) - 10;
                                            pointsY[7] = (squares[5].Y * 16) + 10;
                                        }
                                        else
                                        {
                                            pointsX[7] = (squares[5].X * 16) - 10;
                                            pointsY[7] = (squares[5].Y * 16) + 10;
                                        }

                                    }
                                    if (i == 7)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[3] = squares[7].X * 16 - 15;
                                            pointsY[3] = squares[7].Y * 16;
                                        }
                                        else
                                        {
                                            pointsX[3] =squares[7].X * 16;
                                            pointsY[3] = squares[7].Y * 16;
                                        }

                                    }
                                }
                                else
                                {
                                    // In this mode without NewDistortion, slots 0, 5 and 4 get no
                                    // offset, so they hold the plain 16x scaled centers.
                                    if (i == 0)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[0] = squares[0].X * 16 - 14;
                                            pointsY[0] = squares[0].Y * 16 + 14;
                                        }
                                        else
                                        {
                                            pointsX[0] = (squares[0].X * 16) + 0;
                                            pointsY[0] = (squares[0].Y * 16) + 00;
                                        }
                                    }
                                    if (i == 2)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[6] = squares[2].X * 16 - 15;
                                            pointsY[6] = squares[2].Y * 16 + 5;
                                        }
                                        else
                                        {
                                            pointsX[6] = (squares[2].X * 16) - 15;
                                            pointsY[6] = (squares[2].Y * 16) + 5;
                                        }
                                    }
                                    if (i == 6)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[2] = (squares[6].X * 16) - 25;
                                            pointsY[2] = (squares[6].Y * 16) + 45;
                                        }
                                        else
                                        {
                                            pointsX[2] = (squares[6].X * 16) - 17;
                                            pointsY[2] = (squares[6].Y * 16) + 10;
                                        }
                                    }
                                    if (i == 8)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[8] = (squares[8].X * 16) + 30;
                                            pointsY[8] = (squares[8].Y * 16) + 35;
                                        }
                                        else
                                        {
                                            pointsX[8] = (squares[8].X * 16) - 10;
                                            pointsY[8] = (squares[8].Y * 16) + 13;
                                        }
                                    }
                                    if (i == 1)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[5] = (squares[1].X * 16) + 15;
                                            pointsY[5] = squares[1].Y * 16 + 5;
                                        }
                                        else
                                        {
                                            pointsX[5] = squares[1].X * 16;
                                            pointsY[5] = squares[1].Y * 16;
                                        }
                                    }
                                    if (i == 3)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[1] = squares[3].X * 16 - 35;
                                            pointsY[1] = squares[3].Y * 16 + 20;
                                        }
                                        else
                                        {
                                            pointsX[1] = (squares[3].X * 16) - 13;
                                            pointsY[1] = (squares[3].Y * 16) + 11;
                                        }
                                    }
                                    if (i == 4)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[4] = squares[4].X * 16;
                                            pointsY[4] = squares[4].Y * 16;
                                        }
                                        else
                                        {
                                            pointsX[4] = squares[4].X * 16;
                                            pointsY[4] = squares[4].Y * 16;
                                        }
                                    }
                                    if (i == 5)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[7] = (squares[5].X * 16) - 10;
                                            pointsY[7] = (squares[5].Y * 16) + 10;
                                        }
                                        else
                                        {
                                            pointsX[7] = (squares[5].X * 16) - 10;
                                            pointsY[7] = (squares[5].Y * 16) + 10;
                                        }

                                    }
                                    if (i == 7)
                                    {
                                        if (NewDistortion)
                                        {
                                            pointsX[3] = (squares[7].X * 16) + 10;
                                            pointsY[3] = (squares[7].Y * 16) + 35;
                                        }
                                        else
                                        {
                                            pointsX[3] = (squares[7].X * 16) - 0;
                                            pointsY[3] = (squares[7].Y * 16) + 10;
                                        }

                                    }
                                }
                            }
                            else if(CMOSProjectorMode==0)
                            {
                                // This branch serves every SPType other than 12 in projector mode
                                // 0.
                                if (i == 0)
                                {
                                    pointsX[0] = (squares[0].X * 16) - 18;
                                    pointsY[0] = (squares[0].Y * 16) + 5;
                                }
                                if (i == 2)
                                {
                                    pointsX[6] = (squares[2].X * 16) + 2;
                                    pointsY[6] = (squares[2].Y * 16) + 3;
                                }
                                if (i == 6)
                                {
                                    pointsX[2] = (squares[6].X * 16) - 14;
                                    pointsY[2] = (squares[6].Y * 16) + 4;
                                }
                                if (i == 8)
                                {
                                    pointsX[8] = (squares[8].X * 16) - 7;
                                    pointsY[8] = (squares[8].Y * 16) + 3;
                                }
                                if (i == 1)
                                {
                                    pointsX[5] = (squares[1].X * 16) - 2;
                                    pointsY[5] = squares[1].Y * 16 - 3;
                                }
                                if (i == 3)
                                {
                                    pointsX[1] = (squares[3].X * 16) - 10;
                                    pointsY[1] = (squares[3].Y * 16) + 9;
                                }
                                if (i == 4)
                                {
                                    // Example: a center at (320,240) gives pointsX[4] = 5120 and
                                    // pointsY[4] = 3840 + 10 = 3850.
                                    pointsX[4] = squares[4].X * 16;
                                    pointsY[4] = squares[4].Y * 16 + 10;
                                }
                                if (i == 5)
                                {
                                    pointsX[7] = (squares[5].X * 16) - 3;
                                    pointsY[7] = (squares[5].Y * 16) + 2;
                                }
                                if (i == 7)
                                {
                                    pointsX[3] = (squares[7].X * 16);
                                    pointsY[3] = (squares[7].Y * 16) + 15;
                                }

                            }
                            else
                            {
                                if (i == 0)
                                {
                                    // Example: squares[0] at (40,30) gives (640-40, 480+0), which
                                    // is (600, 480).
                                    pointsX[0] = (squares[0].X * 16) - 40;
                                    pointsY[0] = (squares[0].Y * 16) + 0;
                                }
                                if (i == 2)
                                {
                                    pointsX[6] = (squares[2].X * 16) + 13;
                                    pointsY[6] = (squares[2].Y * 16) - 1;
                                }
                                if (i == 6)
                                {
                                    pointsX[2] = (squares[6].X * 16) - 28;
                                    pointsY[2] = (squares[6].Y * 16) + 35;
                                }
                                if (i == 8)
                                {
                                    pointsX[8] = (squares[8].X * 16) + 5;
                                    pointsY[8] = (squares[8].Y * 16) + 38;
                                }
                                if (i == 1)
                                {
                                    pointsX[5] = (squares[1].X * 16) - 13;
                                    pointsY[5] = squares[1].Y * 16 + 3;
                                }
                                if (i == 3)
                                {
                                    pointsX[1] = (squares[3].X * 16) - 35;
                                    pointsY[1] = (squares[3].Y * 16) + 15;
                                }
                                if (i == 4)
                                {
                                    pointsX[4] = squares[4].X * 16 - 8;
                                    pointsY[4] = squares[4].Y * 16 + 5;
                                }
                                if (i == 5)
                                {
                                    pointsX[7] = (squares[5].X * 16) + 13;
                                    pointsY[7] = (squares[5].Y * 16) + 18;
                                }
                                if (i == 7)
                                {
                                    pointsX[3] = (squares[7].X * 16) - 8;
                                    pointsY[3] = (squares[7].Y * 16) + 32;
                                }
                            }
                        }
                        // Outside simple mode a gain table is loaded. Model 12 uses
                        // SetManualGainTable_New2 with the curtain and projector settings, and
                        // every other model uses SetManualGainTableCitrine. Both paths set
                        // DynamaicGain, and then the region-gain button handler runs directly,
                        // followed by a wait of three command timeouts.
                        if (!SimpleCalibrationMode)
                        {
                            if (SPType == 12)
                            {
                                SetManualGainTable_New2(CurtainType, CTProjector, 12);
                                DynamaicGain = true;
                            }
                            else
                            {
                                this.SetManualGainTableCitrine();
                                DynamaicGain = true;
                            }
                            this.buttonRegionGain_Click(null, null);
                            System.Threading.Thread.Sleep(CmdTimeout * 3);
                        }
                        this.WindowState = FormWindowState.Normal;
                        if (OutputResult)
                        {
                            this.DrawSrcXYPoint(pointsX, pointsY);
                        }

                        // The nine points are sent with the margin scaled to a byte, so a
                        // calibrationMargin of 0.05 gives 5. The cast truncates toward zero, so a
                        // product such as 4.9999 becomes 4.
                        this.SetDriverLessCalibrationData(9, (byte)(calibrationMargin * 100f), pointsX, pointsY, true);

                        // jobSave runs on a new thread that is never joined, so the checkbox
                        // change and the finishing dialog below proceed while it runs.
                        Thread job = new Thread(this.jobSave);
                        job.Start();
                        // With PenMode 1 the laser-sync box is checked, which raises its
                        // CheckedChanged handler if it was unchecked before.
                        if (PenMode == 1)
                        {
                            this.checkBoxLaserSync.Checked = true;
                        }
                        this.TopMost = false;
                        this.StartKiller3(1500);
                        // The finishing dialog opens only after the background save has started,
                        // with StartKiller3 given 1500 first.
                        UserResetBoxOK("Anto Info.", this.AutoFinishStr, this.OKStr, this.CancelStr, false, this.Language);
                    }
                    else
                    {
                        // On the failure path, the fifth UserResetBoxFail argument is false in
                        // simple mode and true otherwise; only an OK answer sets RedoCaliflag,
                        // which this method does not read.
                        this.WindowState = FormWindowState.Normal;
                        this.TopMost = false;
                        DialogResult result = DialogResult.Cancel;
                        if (SimpleCalibrationMode)
                        {
                            result = UserResetBoxFail("Info.", this.AutoFailStr, this.OKStr, this.CancelStr, false, this.Language);
                        }
                        else
                        {
                            result = UserResetBoxFail("Info.", this.AutoFailStr, this.OKStr, this.CancelStr, true, this.Language);
                        }
                        if (result == DialogResult.OK)
                        {
                            this.RedoCaliflag = true;
                        }
                    }
                    // This runs after both the nine-point and failure branches: the calibration
                    // flags are cleared, cursor control is restored, and pen or touch mode is
                    // switched back using PenMode.
                    this.MaskOrCalibration = 0;
                    this.cursorControl = true;
                    this.IntoCalibration = false;
                    this.SwitchPenTouchMode(PenMode, false);
                }
            }
            return failed;
        }

    }
}
