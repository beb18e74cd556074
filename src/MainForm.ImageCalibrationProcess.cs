/*
 * Runs one automatic camera calibration pass for the main form. It sends keystrokes to the
 * foreground window to step through a pattern sequence and grabs camera frames after each one.
 * Control runs in a fixed order: an exposure check with reconnect retries, an exposure mode
 * choice, ON and OFF frame capture, a screen region search in the white frame, and a point search
 * in the ON/OFF difference. Finally nine points are scaled, offset and sent as calibration data.
 * Bitmaps, the image shift flag, errorcounter and many mode flags are form fields shared across
 * the partial class, so the capture steps depend on running in this order. Results show up through
 * dialogs, through debug images saved when OutputResult is set, and through form state that is
 * reset at the end.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using AForge;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging;
using AForge.Imaging.Filters;
using System.IO.Ports;
using System.Management;
using HIDSP15;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Needs a running video device and a photo mode that can be switched on. Every exit
        /// returns b_fail, which stays false, so callers learn the outcome from RedoCaliflag, the
        /// dialogs and the data passed to SetDriverLessCalibrationData.
        /// </summary>
        private bool ImageCalibrationProcess(ref Point[] _Points)
        {
            bool b_fail = false;

            // Pause in milliseconds used after each keystroke, between paired frame grabs and
            // between the reconnect steps.
            int par_delay = 500;

            // With no running camera no frame can be read, so the method returns before any
            // pattern key or mode command is sent.
            if (!videoDevice.IsRunning)//no Camera connect...
            {
                return false;
            }

            // Photo mode has to switch on first; if that fails nothing else is attempted.
            if (!ImagePhotoMode(true))
            {
                return false;
            }

            // Mean green level of the white sample zone, 0 to 255. A reading of 0 keeps the retry
            // loop going, and the final value picks the exposure mode below.
            int pic_white_gain2 = 0;

            // Each pass shows the white pattern, measures it, and on a zero reading reconnects the
            // camera before trying again. A nonzero reading leaves at once through break;
            // otherwise the loop ends once errorcounter reaches 3. errorcounter is not set to 0
            // before this loop, so counts already held carry in.
            do
            {
                // The frames read after the W keystroke are treated as the white image.
                SendKeys.SendWait("W");
                Thread.Sleep(par_delay);
                // NewFrameTest is read ten times, and only the tenth read stays in _UVCWhiteBmp.
                for (int i = 0; i < 10; i++)
                {
                    _UVCWhiteBmp = NewFrameTest;
                }
                // The flag is cleared before this pass's frames are judged, so a shift found in an
                // earlier pass does not carry into this one.
                imageshift = false;

                // Two frames taken par_delay apart are combined by LoadMaskImageALLSP12New into
                // the white image that the checks below use.
                _UVCPointBmpTemp1 = NewFrameTest;

                Thread.Sleep(par_delay);

                _UVCPointBmpTemp2 = NewFrameTest;

                _UVCWhiteBmp = this.LoadMaskImageALLSP12New(_UVCPointBmpTemp1, _UVCPointBmpTemp2);

                // The bottom row (y 479) works as a marker. Green 0 at column 0 and 255 at column
                // 1 means the frame is aligned; any other pair sets imageshift, and the later ON
                // and OFF captures are then moved down two rows. The bitmap needs at least 480
                // rows and 2 columns for these reads.
                int Pixel_G_object = _UVCWhiteBmp.GetPixel(0, 479).G;
                int Pixel_G_R_frist_Column = _UVCWhiteBmp.GetPixel(1, 479).G;
                if (Pixel_G_object == 0 && Pixel_G_R_frist_Column == 255)
                {
                    imageshift = false;

                }
                else
                {
                    imageshift = true;
                }

                // The shifted copy of the white image is built only inside this debug branch, so
                // when OutputResult is off _UVCWhiteBmp keeps its original rows.
                if (OutputResult)
                {
                    if (imageshift)
                    {
                        // Shift correction: rows 0 to 477 are drawn at y = 2 on a black 640x480
                        // canvas. Source row 100 lands on row 102, the top two rows stay black,
                        // and the last two source rows are dropped.
                        Bitmap newBitmap2_white = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        Graphics g4 = Graphics.FromImage(newBitmap2_white);
                        g4.Clear(Color.Black);
                        Rectangle recVerticalClone4 = new Rectangle(0, 0, 640, 478);
                        using (Bitmap part = _UVCWhiteBmp.Clone(recVerticalClone4, System.Drawing.Imaging.PixelFormat.Undefined))
                        {
                            g4.DrawImage(part, 0, 2);
                        }
                        g4.Dispose();
                        _UVCWhiteBmp = newBitmap2_white;
                        // The file name tells apart a frame that needed the shift from one that
                        // did not.
                        _UVCWhiteBmp.Save(Application.StartupPath + "\\Shift-White.PNG");
                    }
                    else
                    {
                        _UVCWhiteBmp.Save(Application.StartupPath + "\\White.PNG");
                    }
                }
                //驗證曝光量正確與否
                float pic_white_gain = 0;
                // The sample zone depends on the device type. SPType 15 reads a 10x10 square at
                // (315,195) and SPType 12 one at (635,245). Both CMOSProjectorMode branches pick
                // the same square, and any other type clones the full 640x480 frame.
                Rectangle myzone_ = new Rectangle(0, 0, 640, 480);
                if (SPType == 15)
                {
                    if (CMOSProjectorMode == 0)
                    {
                        myzone_ = new Rectangle(315, 195, 10, 10);
                    }
                    else
                    {
                        myzone_ = new Rectangle(315, 195, 10, 10);
                    }
                }
                else if (SPType == 12)
                {
                    if (CMOSProjectorMode == 0)
                    {
                        myzone_ = new Rectangle(635, 245, 10, 10);
                    }
                    else
                    {
                        myzone_ = new Rectangle(635, 245, 10, 10);
                    }
                }

                Bitmap newBitmap2 = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                newBitmap2.Dispose();

                // The clone holds only the sample zone, so the loops below index it from its own
                // origin.
                newBitmap2 = _UVCWhiteBmp.Clone(myzone_, System.Drawing.Imaging.PixelFormat.Undefined);

                // Both loops start at 1, so the zone's first row and column are skipped and 9 x 9
                // = 81 green values are summed. x and y are not declared in this method, so these
                // loops write members that the rest of the form can see.
                for (y = 1; y < 10; y++)
                {
                    for (x = 1; x < 10; x++)
                    {
                        pic_white_gain = pic_white_gain + (float)newBitmap2.GetPixel(x, y).G;
                    }
                }
                newBitmap2.Dispose();


                // Example: a sum of 16200 gives 16200 / 81 = 200. Because of integer truncation,
                // any mean below 1 also counts as zero and sends the pass into the reconnect path.
                pic_white_gain2 = (int)(pic_white_gain / 81);
                if (pic_white_gain2 != 0)
                {
                    // A nonzero mean means the camera sees the white pattern, so the reconnect
                    // steps and the outer errorcounter increase are skipped.
                    break;
                }

                // Cycles photo mode and disconnects. It repeats until UVCConnect succeeds; each
                // failed UVCConnect counts in errorcounter, so a camera that stays away ends the
                // retries.
                do
                {
                    this.ImagePhotoMode(false);
                    Thread.Sleep(par_delay);
                    this.ImagePhotoMode(true);
                    disconnectButton_Click(null, null);
                    Thread.Sleep(par_delay);
                } while (!this.UVCConnect() && ++errorcounter < 3);

                // This increase comes on top of any counts added by the inner reconnect loop, so
                // one failed pass can use up more than one of the three attempts.
                errorcounter = errorcounter + 1;

            } while (errorcounter < 3);

            // A mean still at zero after the retries means the white pattern never showed up in
            // the camera image.
            if (pic_white_gain2 == 0)
            {
                // errorcounter is cleared here. If the dialog returns anything but OK, the method
                // carries on with a brightness of 0, which falls into the first exposure band
                // below.
                errorcounter = 0;

                System.Windows.Forms.Cursor.Show();
                DialogResult UserSelection = UserResetBoxFail("Info.", Msg_UVCERROR, OKStr, CancelStr, false, Language);
                if (UserSelection == DialogResult.OK)
                {
                    // OK ends calibration: the form is minimized, the camera is disconnected, the
                    // calibration form is closed and disposed, the flags return to normal pen or
                    // touch mode, and calibrationState is cleared after a 1 s pause.
                    this.WindowState = FormWindowState.Minimized;
                    disconnectButton_Click(null, null);
                    ImageCalibrationForm.timershow.Enabled = true;
                    ImageCalibrationForm.Close();
                    ImageCalibrationForm.Dispose();
                    MaskOrCalibration = 0;
                    cursorControl = true;
                    IntoCalibration = false;
                    SwitchPenTouchMode(this.PenMode, false);
                    Thread.Sleep(1000);
                    calibrationState = 0;
                    return b_fail;
                }
            }

            // Exposure mode from the brightness mean. For 0 to 180, SPType 15 gets 2 plus one step
            // for every full 20 levels below 180, and SPType 12 gets 3. For 181 to 245 the mode is
            // 2, for 246 to 254 it is 1, and for 255 it is 0. Other SPType values keep 0 in the
            // first three bands. Example for SPType 15: a mean of 100 gives 2 + 80 / 20 = 6, and a
            // mean of 175 gives 2 + 0 = 2.
            int model = 0;
            if (pic_white_gain2 <= 180)
            {
                if (SPType == 15)
                {
                    model = 2 + (int)((180 - pic_white_gain2) / 20);
                }
                else if (SPType == 12)
                {
                    model = 3;
                }

                // The mode command is sent twice with a 200 ms pause after each, and then the
                // white frame is read again under the new mode. This re-read frame does not get
                // the two-row shift.
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                _UVCWhiteBmp = NewFrameTest;
            }
            else if (pic_white_gain2 > 180 && pic_white_gain2 <= 245)
            {
                if (SPType == 15)
                {
                    model = 2;
                }
                else if (SPType == 12)
                {
                    model = 2;
                }
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                _UVCWhiteBmp = NewFrameTest;
            }
            else if (pic_white_gain2 > 245 && pic_white_gain2 < 255)
            {
                if (SPType == 15)
                {
                    model = 1;
                }
                else if (SPType == 12)
                {
                    model = 1;
                }
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                _UVCWhiteBmp = NewFrameTest;
            }
            else if (pic_white_gain2 == 255)
            {
                model = 0;
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                this.MaskPhotoMode((byte)model);
                System.Threading.Thread.Sleep(200);
                _UVCWhiteBmp = NewFrameTest;
            }


            // The frames read after the S keystroke form the ON image, saved with the ON suffix.
            SendKeys.SendWait("S");

            Thread.Sleep(par_delay);

            // Five reads, a second pause, then one more read; only that last frame is kept.
            for (int i = 0; i < 5; i++)
            {
                _UVCPointBmp = NewFrameTest;
            }


            Thread.Sleep(par_delay);

            _UVCPointBmp = NewFrameTest;

            // Same two-row downward shift as for the white image, applied only when the marker
            // check flagged a shift.
            if (imageshift)
            {

                Bitmap newBitmap2_clone = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics g4_1 = Graphics.FromImage(newBitmap2_clone);
                g4_1.Clear(Color.Black);
                Rectangle recVerticalClone4 = new Rectangle(0, 0, 640, 478);
                using (Bitmap part = _UVCPointBmp.Clone(recVerticalClone4, System.Drawing.Imaging.PixelFormat.Undefined))
                {
                    g4_1.DrawImage(part, 0, 2);
                }
                g4_1.Dispose();
                _UVCPointBmp = newBitmap2_clone;
            }

            // Levels stretch: inputs from 30 to 250 are spread over the full 0 to 255 output in
            // each channel. Values at or below 30 become 0, and values at or above 250 become 255.
            // Example: an input of 140 maps to about (140 - 30) * 255 / 220 = 127.
            LevelsLinear levelsFilter = new LevelsLinear();
            // set color ranges to stretch

            levelsFilter.InRed = new IntRange(30, 250);

            levelsFilter.InGreen = new IntRange(30, 250);

            levelsFilter.InBlue = new IntRange(30, 250);

            // apply the filter

            if (EnableStretchfilter)
            {
                // The same filter goes on both the ON and the OFF frame, so both frames get the
                // same mapping before their difference is taken.
                levelsFilter.ApplyInPlace(_UVCPointBmp);
            }

            // H comes last. The frame read after it is the OFF image, which both difference steps
            // below subtract.
            SendKeys.SendWait("H");

            Thread.Sleep(par_delay);

            // Unlike the ON capture, only one read follows the pause here.
            _UVCnoPointBmp = NewFrameTest;

            if (imageshift)
            {

                Bitmap newBitmap2_clone2 = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics g4_2 = Graphics.FromImage(newBitmap2_clone2);
                g4_2.Clear(Color.Black);
                Rectangle recVerticalClone5 = new Rectangle(0, 0, 640, 478);
                using (Bitmap part = _UVCnoPointBmp.Clone(recVerticalClone5, System.Drawing.Imaging.PixelFormat.Undefined))
                {
                    g4_2.DrawImage(part, 0, 2);
                }
                g4_2.Dispose();
                _UVCnoPointBmp = newBitmap2_clone2;
            }



            if (EnableStretchfilter)
            {
                levelsFilter.ApplyInPlace(_UVCnoPointBmp);
            }


            // The name prefix joins month, day, hour, minute and second without padding or
            // separators, so the debug images of one run share a prefix.
            DateTime dtNow = DateTime.Now;
            string myday = dtNow.Month.ToString() + dtNow.Day.ToString() + dtNow.Hour.ToString() + dtNow.Minute.ToString() + dtNow.Second.ToString();

            if (OutputResult)
            {
                // The white file name carries the exposure mode, and the ON and OFF names carry
                // the brightness mean.
                _UVCWhiteBmp.Save(Application.StartupPath + "\\" + myday + "_" + model.ToString() + "-White.PNG");
                _UVCPointBmp.Save(Application.StartupPath + "\\" + myday + "-" + pic_white_gain2 + "-ON.PNG");
                _UVCnoPointBmp.Save(Application.StartupPath + "\\" + myday + "-" + pic_white_gain2 + "-OFF.PNG");
            }


            // All frames are in memory by this point, so photo mode is switched off before
            // processing.
            ImagePhotoMode(false);
            this.ReadyforAuto = false;
            this.checkBoxLens.Checked = true;

            IntPtr readyptr;
            // Message 0x8017 is sent to the first window found under two fixed titles, checked in
            // order. SendMessage waits for that window to handle it, and if neither window exists
            // nothing is sent.
            readyptr = Win32Api.FindWindow(null, "LightPenIII");
            if (readyptr != IntPtr.Zero)
            {
                Win32Api.SendMessage(readyptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {

                readyptr = Win32Api.FindWindow(null, "LightPen Plus");

                if (readyptr != IntPtr.Zero)
                {

                    Win32Api.SendMessage(readyptr, 0x8017, IntPtr.Zero, IntPtr.Zero);

                }
            }



            // Processing needs both the ON and the OFF frame. If either is null, the method
            // returns without the state reset at the end of this block.
            if (_UVCnoPointBmp != null && _UVCPointBmp != null)
            {

                GraphicsPath pPath = new GraphicsPath();
                Point[] PStartAreaPoints = new Point[4];

                // Region search: the white image minus the OFF image with threshold 30 marks the
                // lit area. Median(2) smooths it, one erosion removes small specks, and three
                // dilations grow what is left.
                ResearchPICGain = this.PreImageDeltaProcess(_UVCWhiteBmp, _UVCnoPointBmp, 30);

                AForge.Imaging.Filters.Median filter__ = new Median(2);
                ResearchPICGain = filter__.Apply(ResearchPICGain);

                AForge.Imaging.Filters.Erosion filter__2 = new AForge.Imaging.Filters.Erosion();
                ResearchPICGain = filter__2.Apply(ResearchPICGain);
                AForge.Imaging.Filters.Dilatation filter__3 = new AForge.Imaging.Filters.Dilatation();
                ResearchPICGain = filter__3.Apply(ResearchPICGain);
                ResearchPICGain = filter__3.Apply(ResearchPICGain);
                ResearchPICGain = filter__3.Apply(ResearchPICGain);

                // Blobs narrower or shorter than 100 pixels are dropped, and the rest are ordered
                // by size. Because the loop breaks on its first match, only one blob is used. The
                // loop's test is strict, so a blob exactly 100 wide or high is passed over.
                AForge.Imaging.BlobCounter blobCounter__ = new BlobCounter();
                blobCounter__.MinHeight = 100;
                blobCounter__.MinWidth = 100;
                blobCounter__.ObjectsOrder = ObjectsOrder.Size;
                blobCounter__.ProcessImage(ResearchPICGain);
                Rectangle[] rects__ = blobCounter__.GetObjectsRectangles();
                int SizeTemp = 100;
                int matchrec__ = 0;
                foreach (Rectangle recs__ in rects__)
                {

                    // Only the blob's rectangle is stored, in Active_recs. The search polygon
                    // comes from fixed coordinates chosen by SPType and CMOSProjectorMode, not
                    // from the blob's bounds.
                    if (recs__.Width > SizeTemp && recs__.Height > SizeTemp)
                    {
                        // only do when object area is bigger than ...
                        Active_recs = recs__;
                        // SPType 15 uses a band 640 wide, rows 60 to 380 in mode 0 and rows 100 to
                        // 420 otherwise. SPType 12 uses a band 1280 wide from row 50 to row 430.
                        if (SPType == 15)
                        {
                            if (CMOSProjectorMode == 0)
                            {
                                PStartAreaPoints[0].X = 0;
                                PStartAreaPoints[0].Y = 60;
                                PStartAreaPoints[1].X = 640;
                                PStartAreaPoints[1].Y = 60;
                                PStartAreaPoints[2].X = 640;
                                PStartAreaPoints[2].Y = 380;
                                PStartAreaPoints[3].X = 0;
                                PStartAreaPoints[3].Y = 380;
                            }
                            else
                            {
                                PStartAreaPoints[0].X = 0;
                                PStartAreaPoints[0].Y = 100;
                                PStartAreaPoints[1].X = 640;
                                PStartAreaPoints[1].Y = 100;
                                PStartAreaPoints[2].X = 640;
                                PStartAreaPoints[2].Y = 420;
                                PStartAreaPoints[3].X = 0;
                                PStartAreaPoints[3].Y = 420;

                            }

                        }
                        else if (SPType == 12)
                        {
                            if (CMOSProjectorMode == 0)
                            {

                                PStartAreaPoints[0].X = 0;
                                PStartAreaPoints[0].Y = 50;
                                PStartAreaPoints[1].X = 1280;
                                PStartAreaPoints[1].Y = 50;
                                PStartAreaPoints[2].X = 1280;
                                PStartAreaPoints[2].Y = 430;
                                PStartAreaPoints[3].X = 0;
                                PStartAreaPoints[3].Y = 430;
                            }
                            else
                            {
                                PStartAreaPoints[0].X = 0;
                                PStartAreaPoints[0].Y = 50;
                                PStartAreaPoints[1].X = 1280;
                                PStartAreaPoints[1].Y = 50;
                                PStartAreaPoints[2].X = 1280;
                                PStartAreaPoints[2].Y = 430;
                                PStartAreaPoints[3].X = 50;
                                PStartAreaPoints[3].Y = 430;

                            }

                        }
                        // pPath gets a polygon only when a blob qualifies. With no match, pPath
                        // stays empty and PStartAreaPoints stays all (0,0), and that is what the
                        // debug drawing then shows.
                        pPath.AddPolygon(PStartAreaPoints);
                        matchrec__ = matchrec__ + 1; // find area!
                        break;
                    }
                }
                // Debug image of the region mask with the search polygon drawn in yellow.
                if (OutputResult)
                {
                    Graphics g123 = Graphics.FromImage(ResearchPICGain);
                    using (Pen pen111 = new Pen(Color.Yellow, 1F))
                    {
                        g123.DrawPolygon(pen111, PStartAreaPoints);
                    }
                    g123.Dispose();
                    ResearchPICGain.Save(Application.StartupPath + "\\" + myday + "-Region.PNG");

                }

                List<Point> PTSort = new List<Point>();
                // Point search: ON minus OFF with threshold imagedelta, a median of size
                // imagefilter, and two dilations. RectCenter gets this image together with pPath
                // and fills PTSort.
                ResearchPIC = this.PreImageDeltaProcess(_UVCPointBmp, _UVCnoPointBmp, imagedelta);

                AForge.Imaging.Filters.Median filter_ = new Median(imagefilter);
                ResearchPIC = filter_.Apply(ResearchPIC);

                AForge.Imaging.Filters.Dilatation filter_2 = new AForge.Imaging.Filters.Dilatation();
                ResearchPIC = filter_2.Apply(ResearchPIC);
                ResearchPIC = filter_2.Apply(ResearchPIC);

                // The value RectCenter returns decides the result below: the point mapping runs
                // only when it equals 9.
                int pointPTemp = RectCenter(ResearchPIC, ref pPath, ref PTSort);

                IntPtr ptr = Win32Api.FindWindow(null, "Auto Calibtation");

                // When a window with this title is open, the calibration form is closed the same
                // way as on the zero-brightness path. Here, though, the mode flags are reset only
                // after the result handling.
                if (ptr != IntPtr.Zero)
                {
                    this.WindowState = FormWindowState.Minimized;
                    disconnectButton_Click(null, null);
                    System.Windows.Forms.Cursor.Show();
                    ImageCalibrationForm.timershow.Enabled = true;
                    ImageCalibrationForm.Close();
                    ImageCalibrationForm.Dispose();

                    Thread.Sleep(1000);
                    calibrationState = 0;
                }

                if (checkBoxShutter.Checked)
                {
                    checkBoxShutter.Checked = false;
                }

                if (OSVersionNum <= 61)
                {
                    this.StartKiller();
                    UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, false, Language, EDIGeneric);
                }

                // Exactly nine points are required. Any other count, more or fewer, leads to the
                // failure dialog.
                if (pointPTemp == 9)
                {
                    // The arrays hold 30 entries, but only slots 0 to 8 are filled; the rest stay
                    // 0 and are passed along unchanged.
                    float[] pic_xPosStart2 = new float[30];
                    float[] pic_yPosStart2 = new float[30];

                    // PTSort goes through SortPointToList before any index into it is used. The
                    // fixed index mapping below relies on the order it leaves.
                    this.SortPointToList(true, PTSort);

                    if (OutputResult)
                    {
                        this.DrawSortPoint(PTSort);
                    }

                    // Outside SimpleCalibrationMode, the automatic mask is applied from the nine
                    // points and the code waits three command timeouts before the points are
                    // converted.
                    if (!SimpleCalibrationMode)
                    {
                        this.DoAutoMask(PTSort);
                        checkBoxMask_CheckedChanged(null, null);
                        Thread.Sleep(CmdTimeout * 3);
                    }

                    // Each pass waits 2 * CmdTimeout and then stores one point. In every branch,
                    // sorted index goes to output slot as 0 to 0, 1 to 5, 2 to 6, 3 to 1, 4 to 4,
                    // 5 to 7, 6 to 2, 7 to 3, and 8 to 8. Coordinates are multiplied by 16 and
                    // then shifted by a per-branch offset. Example (SPType 15, mode 0): PTSort[0]
                    // at (40,30) gives x = 640 - 18 = 622 and y = 480 + 5 = 485.
                    for (int i = 0; i < 9; i++)
                    {
                        Thread.Sleep(CmdTimeout * 2);

                        // For SPType 12 the offsets also depend on NewDistortion, so there are
                        // four offset sets for that type.
                        if (SPType == 12)
                        {
                            if (CMOSProjectorMode == 0)
                            {
                                if (i == 0)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[0] = PTSort[0].X * 16 - 25;
                                        pic_yPosStart2[0] = PTSort[0].Y * 16 + 6;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[0] = PTSort[0].X * 16 - 10;
                                        pic_yPosStart2[0] = PTSort[0].Y * 16 + 12;
                                    }
                                }
                                if (i == 2)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[6] = PTSort[2].X * 16 - 1;
                                        pic_yPosStart2[6] = PTSort[2].Y * 16 - 3;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[6] = PTSort[2].X * 16 - 1;
                                        pic_yPosStart2[6] = PTSort[2].Y * 16 + 1;
                                    }
                                }
                                if (i == 6)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[2] = PTSort[6].X * 16 + 0;
                                        pic_yPosStart2[2] = PTSort[6].Y * 16 + 0;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[2] = PTSort[6].X * 16 + 0;
                                        pic_yPosStart2[2] = PTSort[6].Y * 16 + 0;
                                    }
                                }

                                if (i == 8)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[8] = PTSort[8].X * 16 - 15;
                                        pic_yPosStart2[8] = PTSort[8].Y * 16 - 10;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[8] = PTSort[8].X * 16 - 10;
                                        pic_yPosStart2[8] = PTSort[8].Y * 16;
                                    }
                                }

                                if (i == 1)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[5] = PTSort[1].X * 16 - 5;
                                        pic_yPosStart2[5] = PTSort[1].Y * 16 - 10;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[5] = PTSort[1].X * 16 + 0;
                                        pic_yPosStart2[5] = PTSort[1].Y * 16 + 10;
                                    }
                                }

                                if (i == 3)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[1] = PTSort[3].X * 16 - 20;
                                        pic_yPosStart2[1] = PTSort[3].Y * 16 + 5;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[1] = PTSort[3].X * 16 - 15;
                                        pic_yPosStart2[1] = PTSort[3].Y * 16 + 35;
                                    }

                                }

                                if (i == 4)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[4] = PTSort[4].X * 16 - 5;
                                        pic_yPosStart2[4] = PTSort[4].Y * 16 + 10;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[4] = PTSort[4].X * 16 + 0;
                                        pic_yPosStart2[4] = PTSort[4].Y * 16 + 0;
                                    }

                                }

                                if (i == 5)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[7] = PTSort[5].X * 16 - 10;
                                        pic_yPosStart2[7] = PTSort[5].Y * 16 + 10;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[7] = PTSort[5].X * 16 - 10;
                                        pic_yPosStart2[7] = PTSort[5].Y * 16 + 10;
                                    }

                                }

                                if (i == 7)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[3] = PTSort[7].X * 16 - 15;
                                        pic_yPosStart2[3] = PTSort[7].Y * 16 + 0;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[3] = PTSort[7].X * 16 + 0;
                                        pic_yPosStart2[3] = PTSort[7].Y * 16 + 0;
                                    }
                                }

                            }
                            else
                            {

                                if (i == 0)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[0] = PTSort[0].X * 16 - 14;
                                        pic_yPosStart2[0] = PTSort[0].Y * 16 + 14;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[0] = PTSort[0].X * 16 + 0;
                                        pic_yPosStart2[0] = PTSort[0].Y * 16 + 0;
                                    }
                                }
                                if (i == 2)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[6] = PTSort[2].X * 16 - 15;
                                        pic_yPosStart2[6] = PTSort[2].Y * 16 + 5;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[6] = PTSort[2].X * 16 - 15;
                                        pic_yPosStart2[6] = PTSort[2].Y * 16 + 5;
                                    }
                                }
                                if (i == 6)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[2] = PTSort[6].X * 16 - 25;
                                        pic_yPosStart2[2] = PTSort[6].Y * 16 + 45;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[2] = PTSort[6].X * 16 - 17;
                                        pic_yPosStart2[2] = PTSort[6].Y * 16 + 10;
                                    }
                                }

                                if (i == 8)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[8] = PTSort[8].X * 16 + 30;
                                        pic_yPosStart2[8] = PTSort[8].Y * 16 + 35;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[8] = PTSort[8].X * 16 - 10;
                                        pic_yPosStart2[8] = PTSort[8].Y * 16 + 13;
                                    }
                                }

                                if (i == 1)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[5] = PTSort[1].X * 16 + 15;
                                        pic_yPosStart2[5] = PTSort[1].Y * 16 + 5;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[5] = PTSort[1].X * 16 + 0;
                                        pic_yPosStart2[5] = PTSort[1].Y * 16 + 0;
                                    }

                                }

                                if (i == 3)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[1] = PTSort[3].X * 16 - 35;
                                        pic_yPosStart2[1] = PTSort[3].Y * 16 + 20;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[1] = PTSort[3].X * 16 - 13;
                                        pic_yPosStart2[1] = PTSort[3].Y * 16 + 11;
                                    }
                                }

                                if (i == 4)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[4] = PTSort[4].X * 16 + 0;
                                        pic_yPosStart2[4] = PTSort[4].Y * 16 + 0;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[4] = PTSort[4].X * 16 + 0;
                                        pic_yPosStart2[4] = PTSort[4].Y * 16 + 0;
                                    }
                                }

                                if (i == 5)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[7] = PTSort[5].X * 16 - 10;
                                        pic_yPosStart2[7] = PTSort[5].Y * 16 + 10;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[7] = PTSort[5].X * 16 - 10;
                                        pic_yPosStart2[7] = PTSort[5].Y * 16 + 10;
                                    }
                                }

                                if (i == 7)
                                {
                                    if (NewDistortion)
                                    {
                                        pic_xPosStart2[3] = PTSort[7].X * 16 + 10;
                                        pic_yPosStart2[3] = PTSort[7].Y * 16 + 35;
                                    }
                                    else
                                    {
                                        pic_xPosStart2[3] = PTSort[7].X * 16 - 0;
                                        pic_yPosStart2[3] = PTSort[7].Y * 16 + 10;
                                    }
                                }

                            }



                        }
                        else
                        {


                            // Every type other than 12 lands here and uses one offset set per
                            // CMOSProjectorMode; NewDistortion is not consulted.
                            if (CMOSProjectorMode == 0)
                            {
                                if (i == 0)
                                {
                                    pic_xPosStart2[0] = PTSort[0].X * 16 - 18;
                                    pic_yPosStart2[0] = PTSort[0].Y * 16 + 5;
                                }
                                if (i == 2)
                                {
                                    pic_xPosStart2[6] = PTSort[2].X * 16 + 2;
                                    pic_yPosStart2[6] = PTSort[2].Y * 16 + 3;
                                }
                                if (i == 6)
                                {
                                    pic_xPosStart2[2] = PTSort[6].X * 16 - 14;
                                    pic_yPosStart2[2] = PTSort[6].Y * 16 - 1;
                                }

                                if (i == 8)
                                {
                                    pic_xPosStart2[8] = PTSort[8].X * 16 - 7;
                                    pic_yPosStart2[8] = PTSort[8].Y * 16 - 2;
                                }

                                if (i == 1)
                                {
                                    pic_xPosStart2[5] = PTSort[1].X * 16 - 2;
                                    pic_yPosStart2[5] = PTSort[1].Y * 16 - 3;

                                }

                                if (i == 3)
                                {
                                    pic_xPosStart2[1] = PTSort[3].X * 16 - 10;
                                    pic_yPosStart2[1] = PTSort[3].Y * 16 + 9;

                                }

                                if (i == 4)
                                {
                                    pic_xPosStart2[4] = PTSort[4].X * 16 + 0;
                                    pic_yPosStart2[4] = PTSort[4].Y * 16 + 0;

                                }

                                if (i == 5)
                                {
                                    pic_xPosStart2[7] = PTSort[5].X * 16 - 3;
                                    pic_yPosStart2[7] = PTSort[5].Y * 16 + 2;

                                }

                                if (i == 7)
                                {
                                    pic_xPosStart2[3] = PTSort[7].X * 16 + 0;
                                    pic_yPosStart2[3] = PTSort[7].Y * 16 + 5;
                                }

                            }
                            else
                            {
                                if (i == 0)
                                {
                                    pic_xPosStart2[0] = PTSort[0].X * 16 - 40;
                                    pic_yPosStart2[0] = PTSort[0].Y * 16 + 0;
                                }
                                if (i == 2)
                                {
                                    pic_xPosStart2[6] = PTSort[2].X * 16 + 13;
                                    pic_yPosStart2[6] = PTSort[2].Y * 16 - 1;
                                }
                                if (i == 6)
                                {
                                    pic_xPosStart2[2] = PTSort[6].X * 16 - 28;
                                    pic_yPosStart2[2] = PTSort[6].Y * 16 + 15;
                                }

                                if (i == 8)
                                {
                                    pic_xPosStart2[8] = PTSort[8].X * 16 + 0;
                                    pic_yPosStart2[8] = PTSort[8].Y * 16 + 31;
                                }

                                if (i == 1)
                                {
                                    pic_xPosStart2[5] = PTSort[1].X * 16 - 13;
                                    pic_yPosStart2[5] = PTSort[1].Y * 16 + 3;

                                }

                                if (i == 3)
                                {
                                    pic_xPosStart2[1] = PTSort[3].X * 16 - 30;
                                    pic_yPosStart2[1] = PTSort[3].Y * 16 + 15;

                                }

                                if (i == 4)
                                {
                                    pic_xPosStart2[4] = PTSort[4].X * 16 - 8;
                                    pic_yPosStart2[4] = PTSort[4].Y * 16 + 5;

                                }

                                if (i == 5)
                                {
                                    pic_xPosStart2[7] = PTSort[5].X * 16 + 13;
                                    pic_yPosStart2[7] = PTSort[5].Y * 16 + 18;

                                }

                                if (i == 7)
                                {
                                    pic_xPosStart2[3] = PTSort[7].X * 16 - 8;
                                    pic_yPosStart2[3] = PTSort[7].Y * 16 + 28;
                                }
                            }


                        }

                    }


                    {

                        // Outside SimpleCalibrationMode, a gain table is loaded
                        // (SetManualGainTable_New2 for SPType 12, SetManualGainTableCitrine
                        // otherwise). DynamaicGain is set, the table is applied through the region
                        // gain handler, and the code waits three command timeouts.
                        if (!SimpleCalibrationMode)
                        {
                            if (SPType == 12)
                            {

                                this.SetManualGainTable_New2(CurtainType, CTProjector, 12);
                                DynamaicGain = true;

                            }
                            else
                            {
                                this.SetManualGainTableCitrine();
                                DynamaicGain = true;
                            }
                            buttonRegionGain_Click(null, null);
                            System.Threading.Thread.Sleep(CmdTimeout * 3);
                        }


                        if (OutputResult)
                        {
                            this.DrawSrcXYPoint(pic_xPosStart2, pic_yPosStart2);
                        }
                        // The calibration record gets 9 points and a margin byte of
                        // calibrationMargin * 100; for example, 0.05 becomes 5.
                        SetDriverLessCalibrationData(9, (byte)(calibrationMargin * 100), pic_xPosStart2, pic_yPosStart2, true);

                        // jobSave runs on a new thread that is not marked as background, so it
                        // keeps running while the finish dialog below is open.
                        Thread thJobServer = new Thread(new ThreadStart(jobSave));
                        thJobServer.Start();

                        // In PenMode 1 a successful calibration also turns laser sync on.
                        if (PenMode == 1)
                        {
                            checkBoxLaserSync.Checked = true;
                        }

                        // The form is restored and taken out of top-most before the finish dialog
                        // opens.
                        this.WindowState = FormWindowState.Normal;
                        TopMost = false;

                        System.Threading.Thread.Sleep(500);
                        this.StartKiller3(800);
                        UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);
                    }



                }
                else
                {
                    // Failure path: only OK sets RedoCaliflag. The last argument to
                    // UserResetBoxFail is true only outside SimpleCalibrationMode.
                    this.WindowState = FormWindowState.Normal;
                    TopMost = false;
                    DialogResult UserSelection = DialogResult.Cancel;
                    if (SimpleCalibrationMode)
                    {
                        UserSelection = UserResetBoxFail("Info.", AutoFailStr, OKStr, CancelStr, false, Language);
                    }
                    else
                    {
                        UserSelection = UserResetBoxFail("Info.", AutoFailStr, OKStr, CancelStr, true, Language);
                    }

                    if (UserSelection == DialogResult.OK)
                    {
                        RedoCaliflag = true;
                    }
                }
                // Runs after both the success and the failure branch. The form leaves calibration
                // and mask mode and returns to the current pen or touch mode.
                MaskOrCalibration = 0;
                cursorControl = true;
                IntoCalibration = false;
                SwitchPenTouchMode(this.PenMode, false);

            }

            return b_fail;

        }
    }
}
