/*
 * Finds calibration dots in camera images, switches the camera in and out of photo mode, and
 * drives the full-screen target display and the automatic-process prompt. PreImageDeltaProcess
 * turns two frames into a black and white difference image. RectCenter runs an AForge blob search
 * on an image, keeps blob centers that fall inside a given path, and fills a caller-owned point
 * list. SortPointToList reorders such a list into rows. Camera settings are changed only by
 * setting checkbox and numeric controls, with Thread.Sleep pauses between changes, and the job
 * helpers marshal work back to the UI thread with Invoke. SPType, FPGAVersion, MaskOrCalibration
 * and OutputResult are shared state that select branches throughout.
 */
using AForge.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        #region Mask & Calibration

        /// <summary>
        /// Reorders centerPoint in place into row-major order, top row first and left to right
        /// within each row. It bubble-sorts the whole list by Y, cuts it into rows of side points,
        /// and bubble-sorts each row by X. For example, 9 points give side 3: the three smallest-Y
        /// points become row 0 and are then ordered by X. Swaps happen only on a strict less-than,
        /// so points with equal coordinates keep their relative order. SameMode is not read.
        /// </summary>
        private void SortPointToList(bool SameMode, List<Point> centerPoint)
        {
            int i = 0;


            // The grid is taken as square. A count that is not a perfect square truncates: 27
            // points give side 5, so only the first 25 after the Y sort are row-sorted and the
            // last 2 stay in Y order. An empty list gives side 0 and nothing is reordered.
            int side = (int)Math.Sqrt(centerPoint.Count);
            // flagArr is reallocated on every call and serves only as scratch space holding one
            // row while it is sorted.
            this.flagArr = new Point[side];

            // Each outer pass bubbles the largest remaining Y to the end, so the inner bound
            // shrinks by one per pass. With n points this is O(n²) comparisons.
            for (int j = 1; j <= centerPoint.Count - 1; j++)
            {
                for (int k = 1; k <= centerPoint.Count - j; k++)
                {
                    if (centerPoint[k].Y < centerPoint[k - 1].Y)
                    {
                        Point point = centerPoint[k];
                        centerPoint[k] = centerPoint[k - 1];
                        centerPoint[k - 1] = point;
                    }
                }
            }
            // Each block of side consecutive points is taken as one row. This only matches the
            // physical rows if every row's Y values sit below the next row's, i.e. if the dots are
            // not tilted by more than the row spacing.
            while (i < side)
            {
                // Copies row i, which is the slice starting at side * i, into the scratch array.
                for (int j = 0; j < this.flagArr.Length; j++)
                {
                    this.flagArr[j] = centerPoint[side * i + j];
                }
                // This is the same bubble sort as above, applied only within the row and keyed on
                // X.
                for (int j = 1; j <= this.flagArr.Length - 1; j++)
                {
                    for (int k = 1; k <= this.flagArr.Length - j; k++)
                    {
                        if (this.flagArr[k].X < this.flagArr[k - 1].X)
                        {
                            Point point = this.flagArr[k];
                            this.flagArr[k] = this.flagArr[k - 1];
                            this.flagArr[k - 1] = point;
                        }
                    }
                }
                // Writes the X-ordered row back over the same slice, so rows never mix.
                for (int j = 0; j < side; j++)
                {
                    centerPoint[side * i + j] = this.flagArr[j];
                }
                i++;
            }
        }

        /// <summary>
        /// Detects blobs in a copy of MaskImg, keeps those between 5 and 49 pixels on each side
        /// whose integer center lies inside Mypath, and stores those centers in centerPoint. The
        /// return value equals the number of points added, because count and the list grow
        /// together. The copy is annotated with boxes, coordinate labels and a reference rectangle.
        /// It can be saved for inspection and is always disposed, so MaskImg itself is never drawn
        /// on.
        /// </summary>
        private int RectCenter(Bitmap MaskImg, ref GraphicsPath Mypath, ref List<Point> centerPoint)
        {
            BlobCounter blobCounter = new BlobCounter();
            int rate = 1;
            int count = 0;

            // set filtering options 
            blobCounter.MinHeight = 30;
            blobCounter.MinWidth = 30;
            // Blobs come out largest first, so centerPoint is in size order, not position order,
            // until something like SortPointToList reorders it.
            blobCounter.ObjectsOrder = ObjectsOrder.Size;
            // process binary image
            Bitmap TempPic = picSizeChanged(MaskImg, rate);
            // rate is 1, so picSizeChanged returns a same-size copy. Scaling up to this point is
            // what keeps the drawing below off the caller's bitmap.
            blobCounter.ProcessImage(TempPic);
            Rectangle[] rects = blobCounter.GetObjectsRectangles();
            // Clearing the list first means that on return it holds only this image's detections,
            // even when nothing is found.
            centerPoint.Clear();
            // process each rectangle
            foreach (Rectangle rect in rects)
            {
                // make Dot rule 1
                if (rect.Width > 4 * rate && rect.Height > 4 * rate &&
                     rect.Width < 50 * rate && rect.Height < 50 * rate)
                {
                    // Draw Dots Check Point
                    Graphics g = Graphics.FromImage(TempPic);
                    Pen pen = new Pen(Color.Yellow, 1);
                    try
                    {
                        // draw rectangle around derected object
                        g.DrawRectangle(pen, rect);
                        PointF point = new PointF(rect.X, rect.Y);
                        // The center uses integer division, so the result rounds down: a blob at X
                        // 100 with width 15 gives center X 107.
                        int X = rect.X + rect.Width / 2;
                        int Y = rect.Y + rect.Height / 2;
                        // Defined using point to determine saved point range
                        if (Mypath.IsVisible(X, Y))
                        {
                            // Only centers inside the path are counted. Boxes for blobs outside it
                            // are still drawn, but those blobs get no label and are not counted.
                            count++;
                            centerPoint.Add(new Point(X, Y));

                            // Draw center detect point X,Y String 
                            PointF point2 = new PointF(rect.X, rect.Y + rect.Height + 2 * rate);
                            string info = null;
                            info = "X= " + X.ToString() + "\n  Y= " + Y.ToString() + "\nSize=" + rect.Width + ", " + rect.Height;
                            using (Font font = new Font("Arial", 10))
                            {
                                g.DrawString(info, font, Brushes.LightSkyBlue, point2);
                            }

                            // The reference rectangle is 634 by 320 pixels in both modes.
                            // CMOSProjectorMode 0 places its top at Y 60, and any other value
                            // places it at Y 100. It is redrawn at the same place for every kept
                            // dot.
                            Point[] ptArr = new Point[4];
                            if (this.CMOSProjectorMode == 0)
                            {
                                ptArr[0].X = 2;
                                ptArr[0].Y = 60;

                                ptArr[1].X = 636;
                                ptArr[1].Y = 60;

                                ptArr[2].X = 636;
                                ptArr[2].Y = 380;

                                ptArr[3].X = 2;
                                ptArr[3].Y = 380;
                            }
                            else
                            {
                                ptArr[0].X = 2;
                                ptArr[0].Y = 100;

                                ptArr[1].X = 636;
                                ptArr[1].Y = 100;

                                ptArr[2].X = 636;
                                ptArr[2].Y = 420;

                                ptArr[3].X = 2;
                                ptArr[3].Y = 420;
                            }
                            // Width and height come from the corner differences: 636 − 2 = 634 and
                            // 380 − 60 = 320, or 420 − 100 = 320 in the other mode.
                            Rectangle rectade = new Rectangle(ptArr[0].X, ptArr[0].Y, ptArr[1].X - ptArr[0].X, ptArr[3].Y - ptArr[0].Y);
                            g.DrawRectangle(pen, rectade);
                        }
                    }
                    finally
                    {
                        // dispose pen
                        pen.Dispose();
                    }
                    // dispose graphics
                    g.Dispose();
                }
            }
            // With OutputResult set, the annotated copy is written as -Result.PNG in the startup
            // folder, replacing the previous file of that name.
            if (OutputResult)
            {
                TempPic.Save(Application.StartupPath + "\\-Result.PNG");
            }
            TempPic.Dispose();
            // TempPic is disposed before returning, so nothing drawn on it survives beyond the
            // saved file.
            return count;
        }

        /// <summary>
        /// Uses the same blob filter and path test as the overload above. It differs in three ways:
        /// it draws no reference rectangle, it writes X and Y on one label line, and it prefixes
        /// the saved file with rawindex. For example, rawindex 3 writes 3-Result.PNG, so captures
        /// with different indexes do not overwrite each other.
        /// </summary>
        private int RectCenter(Bitmap MaskImg, ref GraphicsPath Mypath, ref List<Point> centerPoint, int rawindex)
        {
            BlobCounter blobCounter = new BlobCounter();
            int rate = 1;
            int count = 0;

            // set filtering options 
            blobCounter.MinHeight = 30;
            blobCounter.MinWidth = 30;
            blobCounter.ObjectsOrder = ObjectsOrder.Size;
            // process binary image
            Bitmap TempPic = picSizeChanged(MaskImg, rate);
            blobCounter.ProcessImage(TempPic);
            Rectangle[] rects = blobCounter.GetObjectsRectangles();
            centerPoint.Clear();
            // process each rectangle
            foreach (Rectangle rect in rects)
            {
                // make Dot rule 1
                if (rect.Width > 4 * rate && rect.Height > 4 * rate &&
                     rect.Width < 50 * rate && rect.Height < 50 * rate)
                {
                    // Draw Dots Check Point
                    Graphics g = Graphics.FromImage(TempPic);
                    Pen pen = new Pen(Color.Yellow, 1);
                    try
                    {
                        // draw rectangle around derected object
                        g.DrawRectangle(pen, rect);
                        PointF point = new PointF(rect.X, rect.Y);
                        int X = rect.X + rect.Width / 2;
                        int Y = rect.Y + rect.Height / 2;
                        // Defined using point to determine saved point range
                        if (Mypath.IsVisible(X, Y))
                        {
                            count++;
                            centerPoint.Add(new Point(X, Y));
                            // Draw center detect point X,Y String 
                            PointF point2 = new PointF(rect.X, rect.Y + rect.Height + 2 * rate);
                            string info = null;
                            // The label goes 2 × rate pixels below the blob's box so it does not
                            // cover the box outline.
                            info = "X= " + X.ToString() + "  Y= " + Y.ToString() + "\nSize=" + rect.Width + ", " + rect.Height;
                            using (Font font = new Font("Arial", 10))
                            {
                                g.DrawString(info, font, Brushes.LightSkyBlue, point2);
                            }
                        }
                    }
                    finally
                    {
                        // dispose pen
                        pen.Dispose();
                    }
                    // dispose graphics
                    g.Dispose();
                }
            }
            if (OutputResult)
            {
                // The file is written to the application startup folder, so that folder must be
                // writable when OutputResult is on.
                TempPic.Save(Application.StartupPath + "\\" + rawindex.ToString() + "-Result.PNG");
            }
            TempPic.Dispose();
            return count;
        }

        /// <summary>
        /// Returns a new bitmap resized by the factor iSize, with high-quality interpolation. The
        /// caller owns and must dispose the result, and originBmp is only read.
        /// </summary>
        public Bitmap picSizeChanged(Bitmap originBmp, double iSize)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 641 ×
            // 0.5 = 320.5 gives 320.
            int newW = Convert.ToInt32(originBmp.Width * iSize);
            int newH = Convert.ToInt32(originBmp.Height * iSize);
            // The new bitmap uses the default 32-bit ARGB format, whatever the source's format
            // was.
            Bitmap newBitMap = new Bitmap(newW, newH);
            Graphics g = Graphics.FromImage(newBitMap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.DrawImage(originBmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);
            g.Dispose();
            return newBitMap;
        }

        /// <summary>
        /// Switches photo mode on (type true) or off (type false) by changing form controls in a
        /// fixed order, pausing between changes. The exposure and digital values depend on
        /// FPGAVersion and SPType, and SPType values other than 15 and 12 skip those settings. Only
        /// the switch-on path returns true. The switch-off path starts job, which turns
        /// checkBoxDriver back on about one second later on the UI thread.
        /// </summary>
        private bool ImagePhotoMode(bool type)
        {
            bool bRet = false;
            // FPGAVersion 4 uses its own ordering and values. Other versions turn photo mode on
            // before writing exposure, and they call SetPhotoModeAgain.
            if (FPGAVersion == 4)
            {
                if (type == true)
                {
                    // Driver mode is unchecked before photo mode is checked, with a CmdTimeout
                    // pause between the two changes.
                    checkBoxDriver.Checked = false;
                    Thread.Sleep(CmdTimeout);
                    if (SPType == 15)
                    {
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 0;
                    }
                    else if (SPType == 12)
                    {
                        numericexposure.Value = 1;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 32;
                    }

                    // On this path, photo mode is checked only after the exposure and digital
                    // values have been written.
                    checkBoxPM.Checked = true;
                    bRet = true;
                }
                else
                {
                    if (SPType == 15)
                    {
                        Thread.Sleep(500);
                        numericDigital.Value = 0;
                    }
                    else if (SPType == 12)
                    {
                        numericexposure.Value = 1;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 32;
                    }

                    Thread.Sleep(500);
                    checkBoxPM.Checked = false;
                    Thread.Sleep(500);
                    // The driver re-enable runs on a separate thread that sleeps and then uses
                    // Invoke, so this method returns without waiting for it.
                    Thread t = new Thread(job);
                    t.Start();
                }
            }
            else
            {
                // Here photo mode is checked first, and the SPType-specific values are applied
                // after SetPhotoModeAgain.
                if (type == true)
                {
                    checkBoxDriver.Checked = false;
                    Thread.Sleep(CmdTimeout);
                    checkBoxPM.Checked = true;
                    Thread.Sleep(CmdTimeout);
                    // This call sits between checking photo mode and writing the SPType values, so
                    // those values are applied after it.
                    SetPhotoModeAgain();
                    if (SPType == 15)
                    {
                        numericexposure.Value = 3;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 1;
                    }
                    else if (SPType == 12)
                    {
                        numericexposure.Value = 1;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 32;
                    }

                    bRet = true;
                }
                else
                {
                    // Before leaving photo mode, the values are put back to the defaults for this
                    // SPType: exposure 1 with digital 1 for 15, and exposure 1 with digital 32 for
                    // 12.
                    if (SPType == 15)
                    {//write back default value 
                        numericexposure.Value = 1;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 1;
                    }
                    else if (SPType == 12)
                    {//write back default value 
                        numericexposure.Value = 1;
                        Thread.Sleep(CmdTimeout);
                        numericDigital.Value = 32;
                    }

                    Thread.Sleep(CmdTimeout);
                    checkBoxPM.Checked = false;
                    Thread.Sleep(CmdTimeout);
                    Thread t = new Thread(job);
                    t.Start();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Delegate target for job. It is run on the UI thread through Invoke.
        /// </summary>
        private void SetDriverless(bool onoff)
        {
            checkBoxDriver.Checked = onoff;
        }

        /// <summary>
        /// Passes null sender and args to the save-button handler, so that handler must not use
        /// either one.
        /// </summary>
        private void SetDriverSave()
        {
            buttonSaveparam_Click(null, null);
        }

        /// <summary>
        /// Runs the mask step through the picture box click handler with null sender and args.
        /// </summary>
        private void DoMask()
        {
            pictureBoxS5_Click(null, null);
        }

        /// <summary>
        /// Selecting manual mode before calling the start handler ensures that handler sees the
        /// manual option as checked.
        /// </summary>
        private void DoCalibration()
        {
            radioButtonManual.Checked = true;
            buttonStart_Click_1(null, null);
        }

        /// <summary>
        /// Meant for a worker thread. It waits one second and then blocks until the save has run on
        /// the UI thread.
        /// </summary>
        private void jobSave()
        {
            Thread.Sleep(1000);
            this.Invoke(new SaveHandler(SetDriverSave));
        }

        /// <summary>
        /// Thread body started by ImagePhotoMode when leaving photo mode. Invoke marshals
        /// SetDriverless(true) onto the UI thread after the one-second wait.
        /// </summary>
        private void job()
        {
            Thread.Sleep(1000);
            this.Invoke(new ChgLabelHandler(SetDriverless), true);
        }

        /// <summary>
        /// Invoke blocks the calling thread until DoMask has finished on the UI thread.
        /// </summary>
        private void jobRedoMask()
        {
            this.Invoke(new RedomaskHandler(DoMask));
        }

        private void jobRedoCalibration()
        {
            // Reuses the RedomaskHandler delegate type, since DoCalibration has the same
            // no-argument void signature.
            this.Invoke(new RedomaskHandler(DoCalibration));
        }


        /// <summary>
        /// Maps an exposure level to camera controls, but only while photo mode is checked. It
        /// returns the level actually applied after clamping to 10, or 0 when photo mode is off or
        /// SPType is neither 15 nor 12. Under SPType 15 with FPGAVersion 4, values below 5 go to
        /// numeric_exposure × 100 with digital 0, and higher values set digital to level − 4. Under
        /// SPType 12, exposure is fixed at 1 and digital is level × 10.
        /// </summary>
        private byte MaskPhotoMode(byte setvalue)
        {
            byte lastexposure = 0;
            if (SPType == 15)
            {
                if (checkBoxPM.Checked)
                {
                    if (FPGAVersion == 4)
                    {
                        if (checkBoxPM.Checked)
                        {
                            // For example, a level of 3 sets digital to 0 and numeric_exposure to
                            // 300, and the method returns 3.
                            if (setvalue < 5)
                            {
                                numericDigital.Value = 0;
                                Thread.Sleep(500);
                                numeric_exposure.Value = setvalue * 100;
                                if (MaskOrCalibration == 1)
                                {
                                    installationDialg.ExposuretrackBar.Enabled = true;
                                }
                            }
                            else
                            {
                                if (setvalue > 10)
                                {
                                    setvalue = 10;
                                }
                                // For example, a level of 7 gives digital 3, and a level of 15 is
                                // clamped to 10 and gives digital 6.
                                numericDigital.Value = setvalue - 4;
                                if (MaskOrCalibration == 1)
                                {
                                    installationDialg.ExposuretrackBar.Enabled = true;
                                }
                            }
                            lastexposure = setvalue;
                        }
                    }
                    else
                    {
                        // On other FPGA versions, a level of 0 picks exposure 3 with digital 0.
                        // Any other level is written straight to the exposure control after
                        // clamping to 10.
                        if (setvalue == 0)
                        {
                            numericDigital.Value = 0;
                            numericexposure.Value = 3;
                        }
                        else
                        {
                            if (setvalue > 10)
                            {
                                setvalue = 10;
                            }
                            numericexposure.Value = setvalue;
                        }
                        if (MaskOrCalibration == 1)
                        {
                            installationDialg.ExposuretrackBar.Enabled = true;
                        }
                        lastexposure = setvalue;
                    }
                }
            }
            else if (SPType == 12)
            {
                if (checkBoxPM.Checked)
                {
                    if (setvalue > 10)
                    {
                        setvalue = 10;
                    }
                    // For example, a level of 4 gives digital 40, and a level of 12 is clamped to
                    // 10 and gives digital 100.
                    numericexposure.Value = 1;
                    numericDigital.Value = setvalue * 10;
                    lastexposure = setvalue;
                }
            }
            // The returned value lets the caller keep the level that was applied, which can be
            // lower than the one requested.
            return lastexposure;
        }

        /// <summary>
        /// Builds a black and white difference image the size of pic1. A pixel is white when the
        /// two inputs differ by at least delta, and black otherwise. For example, with delta 30,
        /// values 200 and 160 differ by 40 and give white. If either input is null, or any step
        /// throws, the result is an all-black bitmap, 640x480 when pic1 is null.
        /// </summary>
        private Bitmap PreImageDeltaProcess(Bitmap pic1, Bitmap pic2, int delta)
        {
            // pic2 is read with pic1's width and height, so it must be at least that large.
            Bitmap pic = pic1;
            Bitmap pic_init = pic2;
            // The result is black before any comparison runs, so a null input or an exception
            // returns an all-black image.
            Bitmap Delta_Pic = new Bitmap(pic != null ? pic.Width : 640, pic != null ? pic.Height : 480, PixelFormat.Format24bppRgb);
            Graphics g = System.Drawing.Graphics.FromImage(Delta_Pic);
            g.Clear(Color.Black);
            g.Dispose();
            try
            {
                if (pic1 != null && pic2 != null)
                {
                    //從影像檔來的bmp，目前不是像素處理的格式
                    //Format24bppRgb格式不會去動影像的Alpha值
                    //24bit的格式不會等bit值的值被填滿，因為我們用Bitmap的時候，他的格式是像素格式在跑
                    BitmapData TBmpD = pic.LockBits(new Rectangle(0, 0, pic.Width, pic.Height)
                        , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    BitmapData IBmpD = pic_init.LockBits(new Rectangle(0, 0, pic_init.Width, pic_init.Height)
                        , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    BitmapData DBmpD = Delta_Pic.LockBits(new Rectangle(0, 0, Delta_Pic.Width, Delta_Pic.Height)
                        , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    unsafe
                    {
                        byte* T = (byte*)TBmpD.Scan0;
                        // Stride can include padding bytes at the end of each row. This offset
                        // skips that padding so each new row starts at its true first pixel.
                        int Toffset = TBmpD.Stride - pic.Width * 3;
                        byte* I = (byte*)IBmpD.Scan0;
                        int Ioffset = IBmpD.Stride - pic_init.Width * 3;
                        byte* D = (byte*)DBmpD.Scan0;
                        int Doffset = DBmpD.Stride - Delta_Pic.Width * 3;
                        for (int y = 0; y < TBmpD.Height; y++)
                        {
                            for (int x = 0; x < TBmpD.Width; x++)
                            {
                                // Only the byte at offset 1 is compared, which is the green
                                // channel in the blue-green-red byte order of 24-bit data. The red
                                // and blue channels are ignored.
                                if (Math.Abs(*(T + 1) - *(I + 1)) >= delta)
                                    *(D) = *(D + 1) = *(D + 2) = 255;
                                else
                                    *(D) = *(D + 1) = *(D + 2) = 0;
                                T += 3;
                                I += 3;
                                D += 3;
                            }
                            // After a row's pixels, each pointer jumps over its own bitmap's
                            // padding, so bitmaps with different strides stay aligned row by row.
                            T += Toffset;
                            I += Ioffset;
                            D += Doffset;
                        }
                        //pic is bitmap and have bitmapdata
                        pic.UnlockBits(TBmpD);
                        pic_init.UnlockBits(IBmpD);
                        Delta_Pic.UnlockBits(DBmpD);
                    }
                }
            }
            catch (Exception)
            {
            }
            // The caller owns the returned bitmap. pic1 and pic2 are only read.
            return Delta_Pic;
        }


        /// <summary>
        /// Changes which calibration targets are visible, and the background color, on
        /// ImageCalibrationForm. H hides all targets on black. S shows all nine and calls
        /// DoStuff(true). Keys 1, 2 and 3 show the top, middle and bottom rows of three. W hides
        /// all targets on a mid-gray background.
        /// </summary>
        private void ImageCalibrationForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape returns early, so no key case changes the display.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                return;
            }
            switch (e.KeyCode)
            {
                // Only visibility and color change here. Target positions come from
                // UpdatePointLocation.
                case Keys.H:
                    ImageCalibrationForm.BackColor = Color.Black;
                    ImageCalibrationForm.target.Visible = false;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = false;                       //righttop  
                    ImageCalibrationForm.target3.Visible = false;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = false;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = false;                       //left 
                    ImageCalibrationForm.target6.Visible = false;                       //center
                    ImageCalibrationForm.target7.Visible = false;                       //right
                    ImageCalibrationForm.target8.Visible = false;                       //top
                    ImageCalibrationForm.target9.Visible = false;                       //bottom
                    break;
                case Keys.S:

                    ImageCalibrationForm.BackColor = Color.Black;
                    ImageCalibrationForm.target.Visible = true;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = true;                       //righttop  
                    ImageCalibrationForm.target3.Visible = true;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = true;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = true;                       //left 
                    ImageCalibrationForm.target6.Visible = true;                       //center
                    ImageCalibrationForm.target7.Visible = true;                       //right
                    ImageCalibrationForm.target8.Visible = true;                       //top
                    ImageCalibrationForm.target9.Visible = true;                       //bottom

                    // S is the only key here that does more than change visibility and color.
                    DoStuff(true);

                    break;
                // Key 1 shows the three top-row targets: target, target2 and target8.
                case Keys.D1:
                    ImageCalibrationForm.target.Visible = true;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = true;                       //righttop  
                    ImageCalibrationForm.target3.Visible = false;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = false;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = false;                       //left 
                    ImageCalibrationForm.target6.Visible = false;                       //center
                    ImageCalibrationForm.target7.Visible = false;                       //right
                    ImageCalibrationForm.target8.Visible = true;                       //top
                    ImageCalibrationForm.target9.Visible = false;                       //bottom

                    ImageCalibrationForm.BackColor = Color.Black;
                    break;
                // Key 2 shows the middle row: target5, target6 and target7.
                case Keys.D2:
                    ImageCalibrationForm.target.Visible = false;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = false;                       //righttop  
                    ImageCalibrationForm.target3.Visible = false;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = false;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = true;                       //left 
                    ImageCalibrationForm.target6.Visible = true;                       //center
                    ImageCalibrationForm.target7.Visible = true;                       //right
                    ImageCalibrationForm.target8.Visible = false;                       //top
                    ImageCalibrationForm.target9.Visible = false;                       //bottom

                    ImageCalibrationForm.BackColor = Color.Black;
                    break;
                // Key 3 shows the bottom row: target3, target4 and target9.
                case Keys.D3:
                    ImageCalibrationForm.target.Visible = false;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = false;                       //righttop  
                    ImageCalibrationForm.target3.Visible = true;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = true;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = false;                       //left 
                    ImageCalibrationForm.target6.Visible = false;                       //center
                    ImageCalibrationForm.target7.Visible = false;                       //right
                    ImageCalibrationForm.target8.Visible = false;                       //top
                    ImageCalibrationForm.target9.Visible = true;                       //bottom

                    ImageCalibrationForm.BackColor = Color.Black;
                    break;
                case Keys.W:
                    ImageCalibrationForm.target.Visible = false;                        //lefttop  
                    ImageCalibrationForm.target2.Visible = false;                       //righttop  
                    ImageCalibrationForm.target3.Visible = false;                       //leftbottom 
                    ImageCalibrationForm.target4.Visible = false;                       //rightbottom

                    ImageCalibrationForm.target5.Visible = false;                       //left 
                    ImageCalibrationForm.target6.Visible = false;                       //center
                    ImageCalibrationForm.target7.Visible = false;                       //right
                    ImageCalibrationForm.target8.Visible = false;                       //top
                    ImageCalibrationForm.target9.Visible = false;                       //bottom
                    // In either SPType case the background becomes RGB 100, 100, 100.
                    if (SPType == 15)
                        ImageCalibrationForm.BackColor = Color.FromArgb(100, 100, 100);
                    else
                        ImageCalibrationForm.BackColor = Color.FromArgb(100, 100, 100);
                    break;

                // The arrow keys match cases here but change nothing.
                case Keys.Up:
                    break;
                case Keys.Down:
                    break;
                case Keys.Left:
                    break;
            }
        }

        /// <summary>
        /// Places the nine targets so their centers sit at calibrationMargin of the screen from the
        /// edges, or at the screen's middle. It also shows the margin value in DisplayMSG. For
        /// example, with screenWidth 1920, a margin of 0.1 and 40-pixel targets, the left column's
        /// X is 192 − 20 = 172 and the right column's X is 1920 − (192 + 20) = 1708. Both centers
        /// end up 192 pixels from their edge.
        /// </summary>
        private void UpdatePointLocation()
        {
            ImageCalibrationForm.DisplayMSG.Text = calibrationMargin.ToString();
            // The right and bottom positions are mirrored from the far edge, so the corner targets
            // are placed symmetrically.
            ImageCalibrationForm.target.Location = new Point((int)(screenWidth * calibrationMargin) - ImageCalibrationForm.target.Width / 2, (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target.Height / 2);                              //lefttop  
            ImageCalibrationForm.target2.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target2.Width / 2)), (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target2.Height / 2);                             //righttop 
            ImageCalibrationForm.target3.Location = new Point((int)(screenWidth * calibrationMargin - ImageCalibrationForm.target3.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target3.Height / 2)));                               //leftbottom  
            ImageCalibrationForm.target4.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target4.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target4.Height / 2)));                               //rightbottom

            // Several targets are centered using another target's size. That centering matches
            // only while all targets are the same size.
            ImageCalibrationForm.target5.Location = new Point((int)(screenWidth * calibrationMargin) - ImageCalibrationForm.target.Width / 2, (int)(screenHeight * 0.5f) - ImageCalibrationForm.target.Height / 2);                              //left 
            // For the center target, 1920 − (960 + 20) = 940 with a 40-pixel width, which puts its
            // middle at 960.
            ImageCalibrationForm.target6.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target5.Width / 2)), (int)(screenHeight - (screenHeight * 0.5 + ImageCalibrationForm.target5.Height / 2)));                                    //center
            ImageCalibrationForm.target7.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target2.Width / 2)), (int)(screenHeight * 0.5f) - ImageCalibrationForm.target.Height / 2);                                //right
            ImageCalibrationForm.target8.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target5.Width / 2)), (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target.Height / 2);                                   //top
            ImageCalibrationForm.target9.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target5.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target4.Height / 2)));   

        }


        #endregion
        // Button "Go On" event handler 
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // The Go On button only closes the dialog. What happens next depends on whoever showed
            // it.
            autoMsgDialg.Close();
        }

        /// <summary>
        /// Lays out the automatic-process prompt. Its second line reads AutoProcess2Str when
        /// MaskOrCalibration is 2 and AutoProcess3Str otherwise. Every part of the dialog shows the
        /// ESCStr tooltip.
        /// </summary>
        private void autoMsgDialg_Load(object sender, EventArgs e)
        {
            autoMsgDialg.Size = new Size(493, 153);
            autoMsgDialg.panel1.Size = new Size(493, 153);
            autoMsgDialg.buttonStart.Text = StartStr;
            if (MaskOrCalibration == 2)
            {
                autoMsgDialg.label2.Text = AutoProcess2Str;
            }
            else
            {
                autoMsgDialg.label2.Text = AutoProcess3Str;
            }
            autoMsgDialg.label1.Text = AutoProcessStr;

            autoMsgDialg.buttonStart.Size = new Size(75, 30);
            this.autoMsgDialg.toolTip1.SetToolTip(this.autoMsgDialg.buttonStart, ESCStr);
            this.autoMsgDialg.toolTip1.SetToolTip(this.autoMsgDialg.panel1, ESCStr);
            this.autoMsgDialg.toolTip1.SetToolTip(this.autoMsgDialg.label1, ESCStr);
            this.autoMsgDialg.toolTip1.SetToolTip(this.autoMsgDialg.label2, ESCStr);

            autoMsgDialg.toolTip1.ForeColor = Color.Blue;
            autoMsgDialg.toolTip1.BackColor = Color.LightGray;
            autoMsgDialg.toolTip1.AutoPopDelay = 5000;

            // The start button begins disabled, so the dialog cannot be dismissed with it until
            // something else enables it.
            autoMsgDialg.buttonStart.Enabled = false;
            autoMsgDialg.StartPosition = FormStartPosition.Manual;
            // The dialog is centered on the primary screen using panel1's size. On a 1920 × 1080
            // screen that gives 960 − 246 = 714 and 540 − 76 = 464.
            autoMsgDialg.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - autoMsgDialg.panel1.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 - autoMsgDialg.panel1.Height / 2);
            // The button is centered horizontally with its bottom 20 pixels above the panel's
            // bottom: X = 246 − 37 = 209 and Y = 153 − 50 = 103.
            autoMsgDialg.buttonStart.Location = new Point((autoMsgDialg.panel1.Width / 2) - autoMsgDialg.buttonStart.Width / 2, autoMsgDialg.panel1.Height - (autoMsgDialg.buttonStart.Height + 20));
            autoMsgDialg.panel1.Location = new Point(0, 0);
            // Form opacity runs from 0 to 1, and values above 1 are clamped, so 100 leaves the
            // dialog fully opaque.
            autoMsgDialg.Opacity = 100;

        }
    }
}
