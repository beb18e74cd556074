/*
 * Runs the camera-pen auto-calibration for the MainForm partial class. AutoCalibration first shows
 * a modal prompt. If the user confirms, it switches several device checkboxes off (or on), then
 * builds a borderless black full-screen form with nine white dots in a 3×3 grid. It hands off to a
 * point-collection routine and may start a redo thread. If the user cancels, it messages another
 * window found by title and returns to the video view. The file also has a background
 * screen-capture helper, two debug writers that save point coordinates as PNG files, and a
 * per-pixel merge that keeps the brighter green value of two images. State is shared through
 * MainForm fields: SPType, CMOSProjectorMode, calibrationMargin, screenWidth/screenHeight,
 * ImageCalibrationForm and ReadyforAuto, which the calibration form's Load handler sets after
 * Show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging;
using AForge;
using System.Reflection.Emit;
using System.Threading;
using System.Management;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Entry point of a calibration run. The outcome depends on the modal AutoMsgForm result.
        /// Only a non-Cancel result builds and shows the target form; Cancel tears the session back
        /// down to the video view.
        /// </summary>
        private void AutoCalibration()
        {
            // A fresh prompt is built on every call and stored in the autoMsgDialg field, so the
            // button handlers wired below work against this instance.
            autoMsgDialg = new AutoMsgForm();

            //set button 
            autoMsgDialg.buttonStart.Click += new EventHandler(buttonStart_Click);

            // Press and release of the start button get separate handlers, in addition to Click,
            // so the button can react to each phase of the press.
            autoMsgDialg.buttonStart.MouseDown += new MouseEventHandler(buttonStart_MouseDown);
            autoMsgDialg.buttonStart.MouseUp += new MouseEventHandler(buttonStart_MouseUp);

            autoMsgDialg.Load += new EventHandler(autoMsgDialg_Load);

            // Korean text uses its own font family at 11 pt; every other language uses the default
            // family at 10 pt. Each Font created here is released right after the dialog closes.
            if (Language != (int)Strings.Language.KOREAN)
            {
                autoMsgDialg.label1.Font = new Font(defaultLangFont, 10);
                autoMsgDialg.label2.Font = new Font(defaultLangFont, 10);
                autoMsgDialg.buttonStart.Font = new Font(defaultLangFont, 10);
            }
            else
            {
                autoMsgDialg.label1.Font = new Font(defaultKOLangFont, 11);
                autoMsgDialg.label2.Font = new Font(defaultKOLangFont, 11);
                autoMsgDialg.buttonStart.Font = new Font(defaultKOLangFont, 11);
            }


            // Only SPType 15 and 12 change the title; any other value leaves the designer text in
            // place.
            if (SPType == 15)
            {
                autoMsgDialg.labelTitle.Text = WellaroSP15;
            }
            else if (SPType == 12)
            {
                autoMsgDialg.labelTitle.Text = WellaroSP12;
            }


            // The Cancel default only matters until ShowDialog returns; ShowDialog blocks here
            // until the prompt closes.
            DialogResult result = DialogResult.Cancel;
            result = autoMsgDialg.ShowDialog(this);
            // The fonts and the dialog are released only after ShowDialog has returned, so the
            // result read below is already captured in a local.
            autoMsgDialg.label1.Font.Dispose();
            autoMsgDialg.label2.Font.Dispose();
            autoMsgDialg.buttonStart.Font.Dispose();
            autoMsgDialg.Dispose();

            // Any result other than Cancel (for example OK) starts calibration.
            if (result != DialogResult.Cancel)
            {
                //開始校正之前，先把紅外線關閉 (因為關掉了影像處理，position x y 還有效)
                checkBoxLaserSync.Checked = false;
                // The sleeps after these checkbox changes run on the calling thread, for
                // CmdTimeout × 3 milliseconds each, so the device commands fired by the checkbox
                // handlers are spaced out.
                checkBoxDriver.Checked = false;

                //需要等待USB回應，才能繼續下一個command
                Thread.Sleep(CmdTimeout * 3);

                // for SP12
                if (SPType == 12)
                {
                    // Only the SP12 model gets the shutter checkbox switched on, with its own wait
                    // afterwards.
                    checkBoxShutter.Checked = true;
                    
                    //需要等待USB回應，才能繼續下一個command
                    Thread.Sleep(CmdTimeout * 3);
                }
                
                // Filled later from the working area of whichever screen hosts the calibration
                // form, and then used as the form size.
                Rectangle WindowsAreaSize = new Rectangle();
                bool MultiScreens = false;

                // A new calibration form is made per run and kept in a field, so the KeyDown, Load
                // and Paint handlers attached below, and other members, reach this instance.
                ImageCalibrationForm = new AutoCalibrationForm();
                //*******EVT3 for AutoCali
                ImageCalibrationForm.Owner = this;
                // 進入校正模式
                IntoCalibration = true;
                //游標鎖定
                cursorControl = false;
                //true 為多螢幕 false 為單螢幕
                //取得螢幕尺寸
                if (MultiScreens)
                {
                    // With several screens, each non-primary screen overwrites the size, so the
                    // last non-primary screen in AllScreens order decides screenWidth and
                    // screenHeight.
                    foreach (Screen myScreen in Screen.AllScreens)
                    {
                        if (myScreen.Primary == false)
                        {
                            //不是主螢幕的話就取得寬和高
                            screenWidth = myScreen.Bounds.Width;
                            screenHeight = myScreen.Bounds.Height;
                        }
                    }
                }
                else
                {
                    // In single-screen mode the grid is laid out on the primary screen's full
                    // bounds, taskbar included.
                    screenWidth = Screen.PrimaryScreen.Bounds.Width;
                    screenHeight = Screen.PrimaryScreen.Bounds.Height;
                }


                //設定顯示位置
                ImageCalibrationForm.Opacity = 0;
                ImageCalibrationForm.WindowState = FormWindowState.Normal;
                ImageCalibrationForm.FormBorderStyle = FormBorderStyle.None;
                ImageCalibrationForm.BackColor = Color.Black;
                // The dot diameter in pixels comes from the primary screen width: 80 when it is
                // 1920 or wider, otherwise 60 (for example 60 for 1366 or 1024 wide).
                int radius = 60;
                //設定target物件內容
                Rectangle r = Screen.PrimaryScreen.Bounds;

                // Example: a 2560-wide screen gives 80; 1920 also gives 80; 1919 gives 60.
                if (r.Width >= 1920)
                {
                    radius = 80;
                }
                else if ((r.Width >= 1280) && (r.Width < 1920))
                {
                    radius = 60;
                }
                else
                {
                    radius = 60;
                }

                // One square ARGB bitmap, radius pixels on a side, starts fully transparent. It
                // becomes the shared dot image for all nine targets.
                Bitmap drawArea = new Bitmap(radius, radius, PixelFormat.Format32bppArgb);
                Graphics drawingArea = Graphics.FromImage(drawArea);
                Pen whitePen = new Pen(Color.White, 3);
                Pen whitePen2 = new Pen(Color.White, 2);
                drawingArea.SmoothingMode = SmoothingMode.AntiAlias;
                // The ellipse is inset by one pixel on each side (diameter radius−2), so
                // anti-aliased edges stay inside the bitmap; with radius 80 it spans pixels 1 to
                // 78.
                drawingArea.FillEllipse(Brushes.White, new Rectangle(1, 1, radius-2, radius-2));
                drawingArea.Dispose();
                whitePen.Dispose();
                whitePen2.Dispose();
                

                //*******EVT3
                ImageCalibrationForm.target.BackColor = Color.Transparent;
                // With transparent backgrounds only the white circle shows; the corners of each
                // PictureBox outside the circle let the black form show through.
                ImageCalibrationForm.target2.BackColor = Color.Transparent;
                ImageCalibrationForm.target3.BackColor = Color.Transparent;
                ImageCalibrationForm.target4.BackColor = Color.Transparent;
                ImageCalibrationForm.target5.BackColor = Color.Transparent;
                ImageCalibrationForm.target6.BackColor = Color.Transparent;
                ImageCalibrationForm.target7.BackColor = Color.Transparent;
                ImageCalibrationForm.target8.BackColor = Color.Transparent;
                ImageCalibrationForm.target9.BackColor = Color.Transparent;

                //旁圖縮小
                float PicScale = 0f;

                // Each extra factor of 0.85 shrinks a dot a step further. Positions get 0.85
                // raised to 0, 1, 2 or 3, which gives four dot sizes across the grid.
                float PicScaleMore = 0.85f;

                // Screens 800 wide or less, or 600 tall or less, get every dot at 70 %. Otherwise
                // dots start at the full bitmap size.
                if (Screen.PrimaryScreen.Bounds.Width <= 800 || Screen.PrimaryScreen.Bounds.Height <= 600)
                    PicScale = 0.7f;
                else
                    PicScale = 1;

                //--- 
                if (SPType == 12)
                {
                    // CMOSProjectorMode 0 makes the top-left dot the largest and the bottom row
                    // the smallest. Any other mode uses the same sizes rotated 180°, with the
                    // bottom-right largest.
                    if (CMOSProjectorMode == 0)
                    {
                        // Sizes are truncated to int after scaling. With radius 80 and PicScale 1:
                        // 80, then 68, 57 (57.8) and 49 (49.13); with radius 60: 60, 51, 43 and
                        // 36.
                        ImageCalibrationForm.target.Height = (int)(drawArea.Size.Height * PicScale);
                        ImageCalibrationForm.target.Width = (int)(drawArea.Size.Width * PicScale);
                        ImageCalibrationForm.target.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target.Image = drawArea;
                        //--
                        ImageCalibrationForm.target2.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target2.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target2.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target2.Image = drawArea;
                        //--
                        ImageCalibrationForm.target3.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target3.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target3.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target3.Image = drawArea;
                        //--
                        ImageCalibrationForm.target4.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target4.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target4.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target4.Image = drawArea;
                        //--
                        ImageCalibrationForm.target5.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target5.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target5.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target5.Image = drawArea;
                        //--
                        ImageCalibrationForm.target6.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target6.Image = drawArea;
                        ///--
                        ImageCalibrationForm.target7.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target7.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target7.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target7.Image = drawArea;
                        //--
                        ImageCalibrationForm.target8.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target8.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target8.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target8.Image = drawArea;
                        //--
                        ImageCalibrationForm.target9.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target9.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target9.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target9.Image = drawArea;
                    }
                    else
                    {
                        //---
                        ImageCalibrationForm.target4.Height = (int)(drawArea.Size.Height * PicScale);
                        // Rotated layout: bottom-right (target4) full size, bottom-left and
                        // bottom-middle at 0.85, centre, top-left and right-middle at 0.85²,
                        // top-right and top-middle at 0.85³.
                        ImageCalibrationForm.target4.Width = (int)(drawArea.Size.Width * PicScale);
                        ImageCalibrationForm.target4.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target4.Image = drawArea;
                        //---
                        ImageCalibrationForm.target3.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target3.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target3.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target3.Image = drawArea;
                        //---
                        ImageCalibrationForm.target2.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target2.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target2.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target2.Image = drawArea;
                        //---
                        ImageCalibrationForm.target.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target.Image = drawArea;
                        //---
                        ImageCalibrationForm.target7.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target7.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target7.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target7.Image = drawArea;
                        //---
                        ImageCalibrationForm.target6.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target6.Image = drawArea;
                        //---
                        ImageCalibrationForm.target5.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target5.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target5.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target5.Image = drawArea;
                        //---
                        ImageCalibrationForm.target9.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target9.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target9.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target9.Image = drawArea;
                        //---
                        ImageCalibrationForm.target8.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target8.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target8.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target8.Image = drawArea;
                    }
                }
                else
                {
                    // The other model uses the same per-position factors as the SP12 branch for
                    // both CMOSProjectorMode cases.
                    if (CMOSProjectorMode == 0)
                    {
                        ImageCalibrationForm.target.Height = (int)(drawArea.Size.Height * PicScale);
                        ImageCalibrationForm.target.Width = (int)(drawArea.Size.Width * PicScale);
                        ImageCalibrationForm.target.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target.Image = drawArea;
                        //---
                        ImageCalibrationForm.target2.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target2.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target2.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target2.Image = drawArea;
                        //---
                        ImageCalibrationForm.target3.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target3.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target3.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target3.Image = drawArea;
                        //---
                        ImageCalibrationForm.target4.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target4.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target4.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target4.Image = drawArea;
                        //---
                        ImageCalibrationForm.target5.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target5.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target5.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target5.Image = drawArea;
                        //---
                        ImageCalibrationForm.target6.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target6.Image = drawArea;
                        //---
                        ImageCalibrationForm.target7.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target7.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target7.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target7.Image = drawArea;
                        //---
                        ImageCalibrationForm.target8.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target8.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target8.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target8.Image = drawArea;
                        //---
                        ImageCalibrationForm.target9.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target9.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target9.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target9.Image = drawArea;
                    }
                    else
                    {
                        //---
                        ImageCalibrationForm.target4.Height = (int)(drawArea.Size.Height * PicScale);
                        ImageCalibrationForm.target4.Width = (int)(drawArea.Size.Width * PicScale);
                        ImageCalibrationForm.target4.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target4.Image = drawArea;
                        //---
                        ImageCalibrationForm.target3.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target3.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target3.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target3.Image = drawArea;
                        //---
                        ImageCalibrationForm.target2.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target2.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target2.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target2.Image = drawArea;
                        //---
                        ImageCalibrationForm.target.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target.Image = drawArea;
                        //---
                        ImageCalibrationForm.target7.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target7.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target7.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target7.Image = drawArea;
                        //---
                        ImageCalibrationForm.target6.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target6.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target6.Image = drawArea;
                        //---
                        ImageCalibrationForm.target5.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target5.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target5.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target5.Image = drawArea;
                        //---
                        ImageCalibrationForm.target9.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore);
                        ImageCalibrationForm.target9.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore);
                        ImageCalibrationForm.target9.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target9.Image = drawArea;
                        //---
                        ImageCalibrationForm.target8.Height = (int)(drawArea.Size.Height * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target8.Width = (int)(drawArea.Size.Width * PicScale * PicScaleMore * PicScaleMore * PicScaleMore);
                        ImageCalibrationForm.target8.SizeMode = PictureBoxSizeMode.StretchImage;
                        ImageCalibrationForm.target8.Image = drawArea;
                    }
                }

                //---
                ImageCalibrationForm.target.Location = new Point((int)(screenWidth * calibrationMargin) - ImageCalibrationForm.target.Width / 2, (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target.Height / 2);
                // Each Location subtracts half the box size, so the dot's centre, not its corner,
                // sits on a grid point inset by calibrationMargin of the screen from each edge.
                // For example, with width 1920, a margin of 0.1 and an 80-pixel box, target lands
                // at x = 192 − 40 = 152. Right and bottom points use width − (margin × width +
                // half box).
                ImageCalibrationForm.target2.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target2.Width / 2)), (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target2.Height / 2);
                ImageCalibrationForm.target3.Location = new Point((int)(screenWidth * calibrationMargin - (ImageCalibrationForm.target3.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target3.Height / 2)));
                ImageCalibrationForm.target4.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target4.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target4.Height / 2)));
                // target5 and target7 sit on the vertical centre line at the left and right
                // margins; target6 is the screen centre.
                ImageCalibrationForm.target5.Location = new Point((int)(screenWidth * calibrationMargin) - ImageCalibrationForm.target5.Width / 2, (int)(screenHeight * 0.5f) - ImageCalibrationForm.target5.Height / 2);
                ImageCalibrationForm.target6.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target6.Width / 2)), (int)(screenHeight - (screenHeight * 0.5 + ImageCalibrationForm.target6.Height / 2)));
                ImageCalibrationForm.target7.Location = new Point((int)(screenWidth - (screenWidth * calibrationMargin + ImageCalibrationForm.target7.Width / 2)), (int)(screenHeight * 0.5f) - ImageCalibrationForm.target7.Height / 2);
                // target8 and target9 sit on the horizontal centre line at the top and bottom
                // margins.
                ImageCalibrationForm.target8.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target8.Width / 2)), (int)(screenHeight * calibrationMargin) - ImageCalibrationForm.target8.Height / 2);
                ImageCalibrationForm.target9.Location = new Point((int)(screenWidth - (screenWidth * 0.5 + ImageCalibrationForm.target9.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + ImageCalibrationForm.target9.Height / 2)));

                // The Load handler finds this window with FindWindow by this exact title, so the
                // two strings must stay identical.
                ImageCalibrationForm.Text = "Auto Calibtation";
                //顯示msg位置
                ImageCalibrationForm.DisplayMSG.Location = new Point((int)(screenWidth * 0.3f + ImageCalibrationForm.target.Width / 2), (int)(screenHeight * 0.955f));
                // The message label shows the current margin value as text.
                ImageCalibrationForm.DisplayMSG.Text = calibrationMargin.ToString();
                //add keydown event for debug
                ImageCalibrationForm.KeyDown += new KeyEventHandler(ImageCalibrationForm_KeyDown);

                ////*******EVT3
                ImageCalibrationForm.Paint += new PaintEventHandler(ImageCalibrationForm_Paint);
                // Load fires on the first Show, which brings the window to the foreground and sets
                // ReadyforAuto.
                ImageCalibrationForm.Load += new EventHandler(ImageCalibrationForm_Load);

                // Show is modeless, so AutoCalibration keeps running while the form is visible.
                // Bounds and window state are applied after showing it.
                ImageCalibrationForm.Show();
                // Form.Opacity treats 1 and above as fully opaque, so the form turns from
                // invisible to fully visible here.
                ImageCalibrationForm.Opacity = 100;

                // With several screens the form's left edge moves to the primary screen's width,
                // onto the screen placed right of the primary. Its size comes from that screen's
                // working area.
                if (MultiScreens)
                {
                    foreach (Screen myScreen in Screen.AllScreens)
                    {
                        if (myScreen.Primary == false)
                        {
                            //----設定由左往右數來的第一個螢幕為校正螢幕
                            ImageCalibrationForm.Left = Screen.PrimaryScreen.Bounds.Width;
                            //----取得工作區的大小
                            WindowsAreaSize = Screen.GetWorkingArea(ImageCalibrationForm);
                        }
                    }
                }
                else
                {
                    //----取得工作區的大小
                    WindowsAreaSize = Screen.GetWorkingArea(ImageCalibrationForm);
                    //----設定由左往右數來的第一個螢幕為校正螢幕
                    ImageCalibrationForm.Left = 0;
                }

                // The form is pinned to the top edge before being sized to the working area.
                ImageCalibrationForm.Top = 0;

                //----Set校正視窗的大小
                ImageCalibrationForm.Size = new Size(WindowsAreaSize.Width, WindowsAreaSize.Height);
                // After the explicit size, the form is maximized and kept above other windows, so
                // the dots cover the whole screen during capture.
                ImageCalibrationForm.WindowState = FormWindowState.Maximized;
                ImageCalibrationForm.TopMost = true;

                // Cursor.Hide is counted by Windows, so each call must be balanced by a
                // Cursor.Show elsewhere for the pointer to reappear.
                Cursor.Hide();


                //設定各點光點的座標
                if (FPGAVersion == 4)
                {
                    // FPGAVersion 4 uses the 16-suffixed routine; every other version uses the
                    // standard one. Both fill AutoPoints through the ref parameter.
                    ImageCalibrationProcess16(ref AutoPoints);
                }
                else
                {
                    ImageCalibrationProcess(ref AutoPoints);
                }

                //重新D校正
                if (RedoCaliflag)
                {
                    // The flag is cleared before the worker starts, so a later pass does not start
                    // a second redo from the same request.
                    RedoCaliflag = false;

                    if (SimpleCalibrationMode == false)
                    {
                        // Without the simple mode the redo runs jobRedoMask on a new thread; in
                        // simple mode it runs jobRedoCalibration. The threads are not joined, so
                        // AutoCalibration returns at once.
                        Thread jobRedoMask_Thread = new Thread(new ThreadStart(this.jobRedoMask));
                        jobRedoMask_Thread.Start();
                    }
                    else
                    {
                        Thread jobRedoCali_Thread = new Thread(new ThreadStart(this.jobRedoCalibration));
                        jobRedoCali_Thread.Start();
                    }
                }
            }
            else if (result == DialogResult.Cancel)
            {
                // On Cancel the first window titled with the first name gets message 0x8017. Only
                // when it is not found is the second title tried, so at most one window is
                // messaged.
                IntPtr currentWindow = Win32Api.FindWindow(null, "LightPenIII");
                if (currentWindow != IntPtr.Zero)
                {
                    Win32Api.SendMessage(currentWindow, 0x8017, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    //----Find LightPen+
                    currentWindow = Win32Api.FindWindow(null, "LightPen Plus");
                    if (currentWindow != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(currentWindow, 0x8017, IntPtr.Zero, IntPtr.Zero);
                    }
                }

                // The procedure step goes back to None before the video view is restored.
                MaskOrCalibration = (int)Strings.ProcedureModeStep.None;
                //----Show Video Image
                disconnectButton_Click(null, null);

                // ImagePhotoMode(false) runs one second after the disconnect handler, on the same
                // thread.
                Thread.Sleep(1000);
                ImagePhotoMode(false);
            }



        }




        /// <summary>
        /// The primary screen is captured on a BackgroundWorker, so the UI thread does not wait for
        /// the copy. The bitmap is handed over as args.Result, which reaches RunWorkerCompleted as
        /// e.Result, where it is released.
        /// </summary>
        public void DoStuff(bool OnOff)
        {
            // Each call makes its own worker; the OnOff argument is not read in this method.
            System.ComponentModel.BackgroundWorker bgw = new System.ComponentModel.BackgroundWorker();
            bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(
                (object sender, System.ComponentModel.DoWorkEventArgs args) =>
                {
                    // Only the primary screen is copied; its Bounds origin may be non-zero, so X
                    // and Y are passed as the source offset while the target starts at 0,0.
                    Rectangle bounds = Screen.PrimaryScreen.Bounds;
                    Bitmap img = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                    using (Graphics g = Graphics.FromImage(img))
                    {
                        // SourceCopy copies the screen pixels unchanged into the 32-bit bitmap.
                        g.CopyFromScreen(bounds.X, bounds.Y, 0, 0, bounds.Size, CopyPixelOperation.SourceCopy);
                    }

                    // Result carries the bitmap to the completion handler, which runs after DoWork
                    // has finished.
                    args.Result = img;

                    return;


                }
                );
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // Reading e.Result after DoWork threw raises an exception, so the bitmap is
                    // disposed only when Error is null.
                    if (e.Error == null)
                    {
                        ((Bitmap)e.Result).Dispose();
                    }
                    return;
                }
                );
            // RunWorkerAsync returns at once; capture and disposal happen later.
            bgw.RunWorkerAsync();
        }


        /// <summary>
        /// Runs when the calibration form first shows. It raises the form above other windows and
        /// then tells the rest of MainForm that the dots are on screen.
        /// </summary>
        private void ImageCalibrationForm_Load(object sender, EventArgs e)
        {
            // The title searched here is the Text set in AutoCalibration; if none matches, only
            // the flag is set.
            IntPtr currentWindow = Win32Api.FindWindow(null, "Auto Calibtation");
            if (currentWindow != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(currentWindow);
            }

            // ReadyforAuto is set even when the window lookup fails.
            ReadyforAuto = true; //--- To set UUT x,y points positin
        }

        private void ImageCalibrationForm_Paint(object sender, PaintEventArgs e)
        {

        }

        //DEBUG test
        private void DrawSrcXYPoint(float[] x, float[] y)
        {
            //new Bitmap
            Bitmap drawArea = new Bitmap(640, 480);
            // DrawSrcXYPoint writes the first nine x/y pairs as text onto a transparent 640×480
            // image. Both arrays need at least nine entries. Each value is divided by 16 and
            // truncated, so x = 3200 and y = 1608 print as "200,100" at that spot.
            Graphics drawingArea = Graphics.FromImage(drawArea);

            ////paint 9 points
            for (int i = 0; i < 9; i++)
            {
                // The pen is created and disposed per point without being drawn with; only the
                // text is drawn.
                using (Pen redPen = new Pen(Color.Yellow, 1))
                {
                    //change to Point
                    Point p1 = new Point((int)(x[i] / 16f), (int)(y[i] / 16f));
                    string pvalue = p1.X + "," + p1.Y;
                    //draw cordinates
                    using (Font font = new Font("Arial", 10))
                    {
                        // Each label's top-left corner is at the point itself, in black Arial 10.
                        drawingArea.DrawString(pvalue, font, Brushes.Black, p1);
                    }
                }
            }
            drawingArea.Dispose();
            // The PNG goes next to the executable and overwrites the file from any earlier run.
            drawArea.Save(Application.StartupPath + "\\-SrcResult.PNG");
            drawArea.Dispose();
        }

        /// <summary>
        /// Same debug output as DrawSrcXYPoint, but it takes any number of already-scaled points
        /// with no division, and saves to a separate file. Points outside 640×480 fall off the
        /// image.
        /// </summary>
        private void DrawSortPoint(List<Point> PointArray)
        {
            //new Bitmap
            Bitmap drawArea = new Bitmap(640, 480);
            Graphics drawingArea = Graphics.FromImage(drawArea);

            ////paint 9 points
            for (int i = 0; i < PointArray.Count; i++)
            {
                using (Pen redPen = new Pen(Color.Yellow, 1))
                {
                    //change to Point, no over 640 * 480
                    Point p1 = new Point(PointArray[i].X, PointArray[i].Y);
                    // The label text is "X,Y", such as "320,240", drawn at that point.
                    string pvalue = p1.X + "," + p1.Y;
                    //draw cordinates
                    using (Font font = new Font("Arial", 10))
                    {
                        drawingArea.DrawString(pvalue, font, Brushes.Black, p1);
                    }
                }
            }
            drawingArea.Dispose();
            // Each call overwrites the PNG, so only the last sorted set remains on disk.
            drawArea.Save(Application.StartupPath + "\\-SortResult.PNG");
            drawArea.Dispose();
        }

        // Do mask image 裡的compare
        public System.Drawing.Bitmap LoadMaskImageALLSP12New(Bitmap pic1, Bitmap pic2)
        {
            // LoadMaskImageALLSP12New merges two images into a grey mask. For each pixel it keeps
            // the larger green value of the two inputs and writes it to all three channels. The
            // result has pic1's size, and pic2 must be at least as wide and tall as pic1.
            System.Drawing.Bitmap picture1 = pic1;
            System.Drawing.Bitmap picture2 = pic2;
            System.Drawing.Bitmap bit;

            // Both model branches create a bitmap of pic1's size and default format.
            if (SPType == 12)
            {
                bit = new Bitmap(picture1.Width, picture1.Height);
            }
            else //SP15
            {
                bit = new Bitmap(picture1.Width, picture1.Height);
            }

            // If either input is null, or anything inside throws, the bitmap built above is still
            // returned: blank, or filled up to the failing point.
            try
            {
                // Locking as Format24bppRgb has GDI+ present every image as three bytes per pixel
                // in blue, green, red order, whatever its stored format.
                if (pic1 != null && pic2 != null)
                {
                    //---picture1 lock bitmap memory 
                    BitmapData dataA = picture1.LockBits(new Rectangle(0, 0, picture1.Width, picture1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    //---picture2 lock bitmap memory
                    BitmapData dataB = picture2.LockBits(new Rectangle(0, 0, picture2.Width, picture2.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    //---result lock bitmap memory
                    BitmapData dataC = bit.LockBits(new Rectangle(0, 0, bit.Width, bit.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    // nextA, nextB and nextC are the padding bytes at the end of each row. For
                    // example, width 641 needs 1923 bytes, a stride of 1924 gives 1 padding byte
                    // to skip.
                    unsafe
                    {
                        //---
                        byte* pointerA = (byte*)(void*)dataA.Scan0;
                        //---
                        int nextA = dataA.Stride - picture1.Width * 3;
                        //---
                        byte* pointerB = (byte*)(void*)dataB.Scan0;
                        //---
                        int nextB = dataB.Stride - picture2.Width * 3;
                        //---
                        byte* pointerC = (byte*)(void*)dataC.Scan0;
                        //---
                        int nextC = dataC.Stride - bit.Width * 3;
                        //---
                        for (int i = 0; i < dataA.Height; ++i)
                        {
                            //---
                            for (int j = 0; j < dataA.Width; ++j)
                            {
                                // Index 1 is the green byte. With green 120 in A and 200 in B, the
                                // output pixel becomes 200,200,200; on a tie B's value is used,
                                // which is the same number.
                                if (pointerA[1] > pointerB[1])
                                {
                                    pointerC[0] = pointerC[1] = pointerC[2] = pointerA[1];
                                }
                                else
                                {
                                    pointerC[0] = pointerC[1] = pointerC[2] = pointerB[1];
                                }
                                // Each pointer moves one 24-bit pixel.
                                pointerA += 3;
                                pointerB += 3;
                                pointerC += 3;
                            }
                            //---
                            pointerA += nextA;
                            // At row end each pointer skips its own image's padding, so rows stay
                            // aligned even when the three strides differ.
                            pointerB += nextB;
                            pointerC += nextC;
                        }
                        //---
                        picture1.UnlockBits(dataA);
                        // All three images are unlocked only on the normal path; the catch below
                        // returns without unlocking.
                        picture2.UnlockBits(dataB);
                        bit.UnlockBits(dataC);
                    }
                }
                // The caller receives a new bitmap and owns it; pic1 and pic2 are left as they
                // were.
                return bit;
            }
            catch (Exception)
            {
                // Any exception still yields the partly written bitmap instead of propagating.
                return bit;
            }
        }


    }
}
