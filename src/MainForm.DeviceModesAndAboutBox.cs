/*
 * Runs MainForm's camera view, device commands and about dialogs. Most device commands select the
 * first VID_List entry, call ListForHidDevice, build a Worker, run one of its Do…Work methods on a
 * new thread, poll RequestWait about once a millisecond until Command.Stop or CmdTimeout polls,
 * read results through Request… getters into textBoxMSG or labels, then abort the thread. Polling
 * runs on the UI thread, so the form waits until each command ends. MaskBuffer, srcX and srcY are
 * shared fields that the mask and calibration readers overwrite. Frames go to pictureBox1, a timer
 * reports the frame count, and disconnect swaps in a green background.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using HIDSP15.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes a fixed eight-point mask into MaskBuffer, the same buffer GetMask fills from the
        /// device, so calling either replaces what the other stored. The points trace the border of
        /// a rectangle: three on the low-Y edge (left, middle, right), one on the right edge, three
        /// on the high-Y edge going right to left, and one on the left edge. CMOSProjectorMode
        /// chooses between the two tables.
        /// </summary>
        private void DoDefaultMask(int FPGA)
        {
            Point p1, p2, p3, p4, p5, p6, p7, p8; 
            // Mode 0 worked out: X values are 0, 4*1280 = 5120 and 4*2560 = 10240; Y spans 4*240 =
            // 960 to 4*1520 = 6080, and the two side points sit at 4*760 = 3040.
            if (CMOSProjectorMode == 0)
            {

                 p1 = new Point(0, 4*240);
                 p2 = new Point(4 * 1280, 4 * 240);
                 p3 = new Point(4 * 2560, 4 * 240);
                 p4 = new Point(4 * 2560, 4 * 760);
                 p5 = new Point(4 * 2560, 4 * 1520);
                 p6 = new Point(4 * 1280, 4 * 1520);
                 p7 = new Point(0, 4 * 1520);
                 p8 = new Point(0, 4 * 760);
            }
            else
            {
                // Any other mode keeps the same X values and the side-point Y of 3040, but Y spans
                // 4*400 = 1600 to 4*1680 = 6720, the same height of 5120 shifted 640 toward larger
                // Y.
                p1 = new Point(0, 4 * 400);
                p2 = new Point(4 * 1280, 4 * 400);
                p3 = new Point(4 * 2560, 4 * 400);
                p4 = new Point(4 * 2560, 4 * 760);
                p5 = new Point(4 * 2560, 4 * 1680);
                p6 = new Point(4 * 1280, 4 * 1680);
                p7 = new Point(0, 4 * 1680);
                p8 = new Point(0, 4 * 760);
            }
            // Indices 0 to 7 receive p1 to p8 in order; GetMask shows these same slots in labelM1
            // to labelM8, so the order here and there has to match.
            MaskBuffer[0] = new Point(p1.X, p1.Y);
            MaskBuffer[1] = new Point(p2.X, p2.Y);
            MaskBuffer[2] = new Point(p3.X, p3.Y);
            MaskBuffer[3] = new Point(p4.X, p4.Y);
            MaskBuffer[4] = new Point(p5.X, p5.Y);
            MaskBuffer[5] = new Point(p6.X, p6.Y);
            MaskBuffer[6] = new Point(p7.X, p7.Y);
            MaskBuffer[7] = new Point(p8.X, p8.Y);
        }
        /// <summary>
        /// Pushes the frame held in NewFrameTest into pictureBox1 and repaints at once with Refresh
        /// instead of waiting for the next paint message, then shows the redpoints count. It sets
        /// control properties, so it has to run on the UI thread.
        /// </summary>
        public void UpdatePIC()
        {
            pictureBox1.Image = NewFrameTest;
            pictureBox1.Refresh();
            labelPOINT.Text = (redpoints.ToString());
            
        }
        /// <summary>
        /// Stops the camera stream first and only then paints the green placeholder, so the last
        /// live frame does not stay on screen.
        /// </summary>
        private void disconnectButton_Click(object sender, EventArgs e)
        {
            UVCdisconnect();
            ClearBackground();
        }
        /// <summary>
        /// Replaces pictureBox1's image with a 640x480 bitmap filled solid green. After a
        /// disconnect this is what the snapshot button saves, and because the image is not null
        /// that button opens the save dialog instead of showing the stopped message.
        /// </summary>
        private void ClearBackground()
        {
            Pen redpen = new Pen(Brushes.Blue, 1);
            Pen whitepen = new Pen(Brushes.White, 2);
            Pen greenpen = new Pen(Brushes.Green, 1);
            Pen blackpen = new Pen(Brushes.Black, 1);
            Bitmap bmp = new Bitmap(640, 480, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.Green);
            g.Dispose();
            redpen.Dispose();
            whitepen.Dispose();
            greenpen.Dispose();
            blackpen.Dispose();
            pictureBox1.Image = bmp;
            pictureBox1.Refresh();
        }
        
        /// <summary>
        /// Acts only while videoDevice reports it is running: timer1 is stopped first so its tick
        /// no longer reads the device, the status texts change, CloseOldVideoSource closes the
        /// stream and the connection controls are enabled again. When the device is not running
        /// nothing happens.
        /// </summary>
        private void UVCdisconnect()
        {
            try
            {                
                if (videoDevice.IsRunning)
                {
                    timer1.Enabled = false;
                    textBoxMSG.Text = "UVC OFF >>";
                    label14.Text = "裝置停止中";
                    CloseOldVideoSource();
                    EnableConnectionControls(true);
                }
            }
            catch (Exception) 
            {
                // Any exception in the block ends here, including the one raised when videoDevice
                // is null and IsRunning cannot be read, so a failed disconnect closes the program
                // through Exit.
                Exit();
            }
        }

        /// <summary>
        /// Saves whatever pictureBox1 currently shows; with no image it only writes the stopped
        /// message to textBoxMSG.
        /// </summary>
        private void buttonSnapShot_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            if (pictureBox1.Image != null)
            {
                bmp = (Bitmap)pictureBox1.Image;
                DateTime dt = DateTime.Now;
                String filename;
                // The suggested name joins year, month, day, hour and minute with no separators or
                // zero padding, so hour 9 and minute 5 add the digits 95.
                filename = (dt.Year.ToString()) + (dt.Month.ToString()) + (dt.Day.ToString()) + (dt.Hour.ToString()) + (dt.Minute.ToString());
                saveFileDialog1.FileName = filename;
                saveFileDialog1.Filter = "PNG|*.png|BMP|*.bmp|Gif |*.gif|JPG|*.jpg";
                // The file is saved from the picture box's current image, so it holds whatever
                // frame or background was last shown, in the format of the chosen filter.
                if (bmp != null && saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex is 1-based, so subtracting one picks the format in the same
                    // order as the Filter string: 1 gives PNG, 2 BMP, 3 GIF, 4 JPEG. The saved
                    // format follows the chosen filter, not the extension typed into the name.
                    bmp.Save(saveFileDialog1.FileName, new ImageFormat[] { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Jpeg }[saveFileDialog1.FilterIndex - 1]);
                }
            }
            else
            {
                textBoxMSG.Text = "UVC Live Viewer >> 裝置停止中";
            }           
        }

        /// <summary>
        /// Runs on each timer1 tick while the stream is up. The FramesReceived count is shown as
        /// the FPS figure and also gates the auto dialog's start button, so starting is possible
        /// only while frames arrive. Any exception, such as from a dialog not yet created, shows
        /// Msg_UVCERROR in a message box.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            try
            {
                if (videoDevice != null && videoDevice.IsRunning)
                {
                    int FPS = 0;
                    FPS = videoDevice.FramesReceived;
                    label14.Text = (FPS.ToString()) + " FPS";

                    // A disabled button with a nonzero count is enabled; a zero count disables it.
                    // An already enabled button with frames arriving matches neither branch and
                    // keeps its state.
                    if ((autoMsgDialg.buttonStart.Enabled == false)
                        && (FPS != 0))
                    {
                        autoMsgDialg.buttonStart.Enabled = true;
                    }
                    else if (FPS == 0)
                    {
                        autoMsgDialg.buttonStart.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Msg_UVCERROR,"Info.");
            }
        }

        /// <summary>
        /// Restarts the program: the tray icon is hidden and disposed so no stale icon stays in the
        /// notification area, Program.Run is closed, Read_Write_Thread is aborted,
        /// Application.Restart launches a new instance and the current process is killed so it does
        /// not keep running beside it. If any step throws, the catch repeats the sequence without
        /// the thread abort.
        /// </summary>
        private void btn_reload_Click(object sender, EventArgs e)
        {
            try
            {
                if (notifyIcon1.Icon != null)
                {
                    notifyIcon1.Visible = false;
                    notifyIcon1.Icon.Dispose();
                }
                Program.Run.Close();
                Read_Write_Thread.Abort();
                Application.Restart();
                System.Diagnostics.Process ExePID = System.Diagnostics.Process.GetCurrentProcess();
                ExePID.Kill();
            }
            catch (Exception)
            {
                if (notifyIcon1.Icon != null)
                {
                    notifyIcon1.Visible = false;
                    notifyIcon1.Icon.Dispose();
                }
                Program.Run.Close();
                Application.Restart();
                System.Diagnostics.Process ExePID = System.Diagnostics.Process.GetCurrentProcess();
                ExePID.Kill();
            }
        }

        /// <summary>
        /// Sends the laser sync setting: the Worker gets the open HID handle, the checkbox state
        /// and CurtainType, and DoLaserSyncModeWork runs the exchange on its own thread. The
        /// handler fires on both check and uncheck, so either state is sent, and nothing is sent
        /// when VID_List is empty.
        /// </summary>
        private void checkBoxLaserSync_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                // Every command in this file that uses OpenHIDHandle first selects the first
                // VID_List entry and calls ListForHidDevice with the same arguments, and only then
                // builds the Worker from the handle.
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle, checkBoxLaserSync.Checked, CurtainType);
                // After Start, the empty do-while spins until the thread reports IsAlive or
                // Join(0) shows it has already ended, so polling starts only once the worker has
                // begun or finished.
                Thread workerThread = new Thread(workerObject.DoLaserSyncModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                // Polls RequestWait about once a millisecond until it returns Command.Stop. The
                // loop breaks on the poll after the count passes CmdTimeout, e.g. CmdTimeout = 500
                // gives 501 polls, and Sleep(1) can last longer than 1 ms, so the count sets a
                // minimum wait rather than an exact one. On timeout RequestStop is sent and the
                // loop exits with value not equal to Stop.
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }

                byte Type1 = 0, Type2 = 0;
                // RequestSetValue is read whether the loop ended on Stop or on timeout, and the
                // message does not say which of the two happened.
                workerObject.RequestSetValue(ref Type1, ref Type2);
                textBoxMSG.Text = "Laser Sync. >> :" + Type1.ToString() + "   Laser Type  (0x01=EDI 0x00=CT) : "+Type2.ToString();
                // Request the worker thread to stop.
                workerThread.Abort();

            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Resets the stored settings before talking to the device: ResetDefault is flagged,
        /// Sensitivity goes back to DefaultSensivity and PenOrTouch to 1, and Save persists them.
        /// This happens even when VID_List is empty and no command is sent.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)//restore default
        {
            HIDSP15.Properties.Settings.Default.ResetDefault = true;
            HIDSP15.Properties.Settings.Default.Sensitivity = DefaultSensivity;
            HIDSP15.Properties.Settings.Default.PenOrTouch = 1;
            HIDSP15.Properties.Settings.Default.Save();
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                // This Worker gets only the handle; the values just saved to Settings are not
                // passed to the device by this call.
                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoSetDefaultWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                // The text is set after the loop in every case, so it reads OK after a timeout
                // too; in this file only buttonSaveparam_Click tells the two outcomes apart.
                textBoxMSG.Text = "Default >> OK ";
                // Request the worker thread to stop.
                workerThread.Abort();
            }
        }
        private void buttonGetMask_Click(object sender, EventArgs e)//get Mask
        {
            GetMask();
        }
        //To Get Laser ON/OFF Status.
        public byte GetLaserStatus()
        {
            // Returns 0 when no device is listed; otherwise the byte RequestValue gives back after
            // DoGetCurtainWork, so a 0 result alone does not show that a device answered.
            byte value = 0;
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoGetCurtainWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte getValue;
                int timeoutcount = 0;
                getValue = 0;
                while (getValue != (byte)Command.Stop)
                {
                    getValue = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                value = workerObject.RequestValue();
                // Request the worker thread to stop.
                workerThread.Abort();
            }
            return value;
        }
        /// <summary>
        /// Reads the mask from the device and shows it: textBoxMSG gets the mask type with the
        /// first four points, and labelM1 to labelM8 get all eight.
        /// </summary>
        private void GetMask()
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoGetMaskWork);
                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));
                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                // Both reads happen after the loop whether it ended on Stop or on timeout.
                // MaskBuffer is passed by ref, so RequestMask can fill the shared array or assign
                // a new one to the field.
                byte MaskType = workerObject.RequestValue();
                workerObject.RequestMask(ref MaskBuffer);
                textBoxMSG.Text = "Mask >> " + MaskType.ToString() +
                    " , " + MaskBuffer[0].X.ToString() + "," + MaskBuffer[0].Y.ToString() +
                    "|" + MaskBuffer[1].X.ToString() + "," + MaskBuffer[1].Y.ToString() +
                    "|" + MaskBuffer[2].X.ToString() + "," + MaskBuffer[2].Y.ToString() +
                    "|" + MaskBuffer[3].X.ToString() + "," + MaskBuffer[3].Y.ToString();

                labelM1.Text = MaskBuffer[0].X.ToString() + "," + MaskBuffer[0].Y.ToString();
                labelM2.Text = MaskBuffer[1].X.ToString() + "," + MaskBuffer[1].Y.ToString();
                labelM3.Text = MaskBuffer[2].X.ToString() + "," + MaskBuffer[2].Y.ToString();
                labelM4.Text = MaskBuffer[3].X.ToString() + "," + MaskBuffer[3].Y.ToString();
                labelM5.Text = MaskBuffer[4].X.ToString() + "," + MaskBuffer[4].Y.ToString();
                labelM6.Text = MaskBuffer[5].X.ToString() + "," + MaskBuffer[5].Y.ToString();
                labelM7.Text = MaskBuffer[6].X.ToString() + "," + MaskBuffer[6].Y.ToString();
                labelM8.Text = MaskBuffer[7].X.ToString() + "," + MaskBuffer[7].Y.ToString();
                // Request the worker thread to stop.
                workerThread.Abort();
            }
        }
        /// <summary>
        /// Switches the device through DoSetTouchModeWork and shows the mode byte read back with
        /// RequestValue; the message legend reads it as 0 for mouse and 2 for touch.
        /// </summary>
        private void buttonTouchMode_Click(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoSetTouchModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                textBoxMSG.Text = "Interactive Mode >> " + workerObject.RequestValue().ToString() + "<< 0-Mouse ,2-Touch";
                // Request the worker thread to stop.
                workerThread.Abort();
            }

        }
        /// <summary>
        /// Same exchange as the touch mode handler but through DoSetXPModeWork, with the returned
        /// mode shown using the same 0/2 legend.
        /// </summary>
        private void buttonMouseMode_Click(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoSetXPModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                textBoxMSG.Text = "Interactive Mode >> " + workerObject.RequestValue().ToString() + "  << 0-Mouse ,2-Touch";
                // Request the worker thread to stop.
                workerThread.Abort();
            }
        }
        /// <summary>
        /// Asks the device to store its parameters through DoSaveParamWork.
        /// </summary>
        private void buttonSaveparam_Click(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoSaveParamWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                // The result compares the last polled value with Command.Stop, so the loop ending
                // on timeout shows Timeout and ending on Stop shows OK.
                textBoxMSG.Text = "Save Parameter >> " + (value == (byte)Command.Stop ? "OK" : "Timeout");
                // Request the worker thread to stop.
                workerThread.Abort();
            }
        }
        /// <summary>
        /// Reads the nine calibration points into srcX and srcY, then forces pictureBoxCalibration
        /// to repaint at once now that the arrays have changed.
        /// </summary>
        private void buttonGet9Point_Click(object sender, EventArgs e)
        {
             Get9Point();

             pictureBoxCalibration.Refresh();
        }

        /// <summary>
        /// Reads one block of the 25-point calibration into the shared srcX and srcY. The Worker is
        /// built from USBDevicePID, not the HID handle, and the VID_List check and ListForHidDevice
        /// call used by the other commands are skipped. calibrationpoins picks both the block asked
        /// for and the labels refreshed: Point25P_1 shows indices 0 to 9, Point25P_2 indices 10 to
        /// 19, Point25P_3 indices 20 to 24; any other value updates no labels.
        /// </summary>
        private void Get25Point(byte calibrationpoins)
        {
            Worker workerObject = new Worker(USBDevicePID, calibrationpoins);
            Thread workerThread = new Thread(workerObject.DoGetDriverLessCalibrationData25P);
            // Start the worker thread.
            workerThread.Start();
            //Get Data
            do
            {
                //wait thread to run
            } while (workerThread.IsAlive != true && !workerThread.Join(0));
            byte value;
            int timeoutcount = 0;
            value = 0;
            while (value != (byte)Command.Stop)
            {
                value = workerObject.RequestWait();
                Thread.Sleep(1);
                timeoutcount++;
                if (timeoutcount > CmdTimeout) //timeout
                {
                    workerObject.RequestStop();
                    break;
                }
            }

            // calibrationpoins goes to RequestCalibration25 as well, and the labels below index up
            // to 24, so srcX and srcY need at least 25 entries.
            workerObject.RequestCalibration25(ref srcX, ref srcY, calibrationpoins);
            textBoxMSG.Text = "Calibration25 >> Type " + calibrationpoins.ToString();


            switch (calibrationpoins)
            {

                case (byte)Calibration25Points.Point25P_1:
                    Pt1_list25.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
                    Pt2_list25.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
                    Pt3_list25.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
                    Pt4_list25.Text = "(" + srcX[3].ToString() + "," + srcY[3].ToString() + ")";
                    Pt5_list25.Text = "(" + srcX[4].ToString() + "," + srcY[4].ToString() + ")";
                    Pt6_list25.Text = "(" + srcX[5].ToString() + "," + srcY[5].ToString() + ")";
                    Pt7_list25.Text = "(" + srcX[6].ToString() + "," + srcY[6].ToString() + ")";
                    Pt8_list25.Text = "(" + srcX[7].ToString() + "," + srcY[7].ToString() + ")";
                    Pt9_list25.Text = "(" + srcX[8].ToString() + "," + srcY[8].ToString() + ")";
                    Pt10_list25.Text = "(" + srcX[9].ToString() + "," + srcY[9].ToString() + ")";
                    break;
                case (byte)Calibration25Points.Point25P_2:
                    Pt11_list25.Text = "(" + srcX[10].ToString() + "," + srcY[10].ToString() + ")";
                    Pt12_list25.Text = "(" + srcX[11].ToString() + "," + srcY[11].ToString() + ")";
                    Pt13_list25.Text = "(" + srcX[12].ToString() + "," + srcY[12].ToString() + ")";
                    Pt14_list25.Text = "(" + srcX[13].ToString() + "," + srcY[13].ToString() + ")";
                    Pt15_list25.Text = "(" + srcX[14].ToString() + "," + srcY[14].ToString() + ")";
                    Pt16_list25.Text = "(" + srcX[15].ToString() + "," + srcY[15].ToString() + ")";
                    Pt17_list25.Text = "(" + srcX[16].ToString() + "," + srcY[16].ToString() + ")";
                    Pt18_list25.Text = "(" + srcX[17].ToString() + "," + srcY[17].ToString() + ")";
                    Pt19_list25.Text = "(" + srcX[18].ToString() + "," + srcY[18].ToString() + ")";
                    Pt20_list25.Text = "(" + srcX[19].ToString() + "," + srcY[19].ToString() + ")";
                    break;

                case (byte)Calibration25Points.Point25P_3:
                    Pt21_list25.Text = "(" + srcX[20].ToString() + "," + srcY[20].ToString() + ")";
                    Pt22_list25.Text = "(" + srcX[21].ToString() + "," + srcY[21].ToString() + ")";
                    Pt23_list25.Text = "(" + srcX[22].ToString() + "," + srcY[22].ToString() + ")";
                    Pt24_list25.Text = "(" + srcX[23].ToString() + "," + srcY[23].ToString() + ")";
                    Pt25_list25.Text = "(" + srcX[24].ToString() + "," + srcY[24].ToString() + ")";
                    break;
            }
            // The thread is aborted here however the poll loop ended.
            workerThread.Abort();
        }
        /// <summary>
        /// Reads the nine calibration points with DoGetCalibtationWork and shows them; the labels
        /// do not follow array order.
        /// </summary>
        private void Get9Point()
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoGetCalibtationWork);
                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));
                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                workerObject.RequestCalibration(ref srcX, ref srcY);
                textBoxMSG.Text = "Calibration >> " + workerObject.RequestValue().ToString();

                // Index to label mapping: 0 to Pt1, 6 to Pt2, 2 to Pt3, 8 to Pt4, then 1 to ML, 4
                // to MC, 7 to MR, 5 to MU, 3 to MB. A change in the order the Worker fills srcX
                // and srcY would need this table changed as well.
                Pt1_list.Text = "(" + srcX[0].ToString() + "," + srcY[0].ToString() + ")";
                Pt2_list.Text = "(" + srcX[6].ToString() + "," + srcY[6].ToString() + ")";
                Pt3_list.Text = "(" + srcX[2].ToString() + "," + srcY[2].ToString() + ")";
                Pt4_list.Text = "(" + srcX[8].ToString() + "," + srcY[8].ToString() + ")";
                labelML.Text = "(" + srcX[1].ToString() + "," + srcY[1].ToString() + ")";
                labelMC.Text = "(" + srcX[4].ToString() +  "," + srcY[4].ToString() + ")";
                labelMR.Text = "(" + srcX[7].ToString()  + "," + srcY[7].ToString() + ")";
                labelMU.Text = "(" + srcX[5].ToString()  + "," + srcY[5].ToString() + ")";
                labelMB.Text = "(" + srcX[3].ToString()  + "," + srcY[3].ToString() + ")";

                // Request the worker thread to stop.
                workerThread.Abort();
            }

        }

        private void radioFrontDesktop_CheckedChanged(object sender, EventArgs e)
        {
           
            // CheckedChanged fires both when a radio is checked and when it is unchecked, so the
            // command is sent only for a checked radio, or for the Desktop menu item, which calls
            // this with no sender.
            if (VID_List.Items.Count > 0 && (sender == null || radioFrontDesktop.Checked))
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                // The front desktop variant passes 0 and front ceiling passes 1 as the first
                // value. Both pass 1 as the second.
                Worker workerObject = new Worker(OpenHIDHandle,0,1);
                Thread workerThread = new Thread(workerObject.DoSetCMOSModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                byte DCMode = 0, FRMModel = 0;
                workerObject.RequestSetValue(ref DCMode, ref FRMModel);
                // DCMode and FRMModel are the bytes the Worker reports after the set, shown so
                // they can be checked against what was sent.
                textBoxMSG.Text = "Set CMOS >> D/C :" + DCMode.ToString() + " ,F/R :" + FRMModel.ToString();
                // Request the worker thread to stop.
                workerThread.Abort();

                // Marks the chosen mounting option green and clears the other three, so one radio
                // is highlighted after a command has run; with no device listed the colours stay
                // as they were.
                radioFrontDesktop.BackColor = Color.Green;
                radioFrontCeiling.BackColor = radioRearCeiling.BackColor = radioRearDesktop.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Reads the mounting mode from the device with DoGetCMOSModeWork. RequestGetValue returns
        /// a status byte and fills DCMode and FRMModel by ref; all three start at 0xff before the
        /// call.
        /// </summary>
        private byte GetCMOSMode()
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle);
                Thread workerThread = new Thread(workerObject.DoGetCMOSModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                byte DCMode = 0xff, FRMModel = 0xff, result = 0xff;

                result = workerObject.RequestGetValue(ref DCMode, ref FRMModel);


                textBoxMSG.Text =  "0=OK: "+ result.ToString()+ " Get CMOS >> D/C :" + DCMode.ToString() + " ,F/R :" + FRMModel.ToString();

                // Request the worker thread to stop.
                workerThread.Abort();
                // A zero result is treated as success. The serial box then becomes "5" followed by
                // the D/C byte, e.g. DCMode = 1 gives "51". It is written through the button
                // handler with null sender and args, so that handler must not use them.
                if (result == 0)
                {
                    textBoxSerial.Text = "5" + DCMode.ToString();
                    buttonWriteSN_Click(null, null);
                }
                // DCMode is returned whatever result was. The no-device path also returns 0, so
                // callers cannot tell it from a D/C value of 0.
                return DCMode;
            }
            return 0;
        }

        /// <summary>
        /// Same exchange as the front desktop handler but with 1 as the first value, and the green
        /// highlight moves to radioFrontCeiling.
        /// </summary>
        private void radioFrontCeiling_CheckedChanged(object sender, EventArgs e)
        {

            if (VID_List.Items.Count > 0 && (sender == null || radioFrontCeiling.Checked))
            {
                VID_List.SelectedIndex = 0;
                ListForHidDevice(CompareDevice, DeviceType_List.Text, NativeMethods.GENERIC_READ | NativeMethods.GENERIC_WRITE, 3
                    , false, false, 1);

                Worker workerObject = new Worker(OpenHIDHandle, 1, 1);
                Thread workerThread = new Thread(workerObject.DoSetCMOSModeWork);

                // Start the worker thread.
                workerThread.Start();
                //Get Data
                do
                {
                    //wait thread to run
                } while (workerThread.IsAlive != true && !workerThread.Join(0));

                byte value;
                int timeoutcount = 0;
                value = 0;
                while (value != (byte)Command.Stop)
                {
                    value = workerObject.RequestWait();
                    Thread.Sleep(1);
                    timeoutcount++;
                    if (timeoutcount > CmdTimeout) //timeout
                    {
                        workerObject.RequestStop();
                        break;
                    }
                }
                byte DCMode = 0, FRMModel = 0;
                workerObject.RequestSetValue(ref DCMode, ref FRMModel);
                textBoxMSG.Text = "Set CMOS >> D/C :" + DCMode.ToString() + " ,F/R :" + FRMModel.ToString();
                // Request the worker thread to stop.
                workerThread.Abort();

                radioFrontCeiling.BackColor = Color.Green;
                radioRearDesktop.BackColor = radioRearCeiling.BackColor = radioFrontDesktop.BackColor = Color.Transparent;
            }


        }

        #region DisPlayAbout
        /// <summary>
        /// Closing goes through Exit, the same routine UVCdisconnect falls back to when it catches
        /// an exception.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            Exit();
        }
        /// <summary>
        /// Opens the about box by calling the picture box click handler with null arguments, so
        /// that handler must not rely on sender or e.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {

            pictureBox2_Click(null, null);

        }
        /// <summary>
        /// Builds and shows a borderless modal dialog with a title label, a prompt label and an OK
        /// button, and returns its DialogResult. It is static and uses no form state. Langindex
        /// picks the fonts: TChinese gets the Traditional Chinese font at size 11, anything else
        /// Arial at 10. Positions are fixed in pixels: title at (40,25), prompt at (40,55), OK at
        /// (289,100) in a 398x156 client area.
        /// </summary>
        public static DialogResult UserAboutBox(string title, string promptText, string OKText,int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            TextBox textBox = new TextBox();
           
            string FontStr = "Arial";
            string FontMSJ =  "新細明體";

            Button buttonOk = new Button();
            FontFamily family = new FontFamily("Arial");
            Font Verfont = new Font(family, 10);

            if (Langindex != (int)LanguageMode.TChinese)
            {
                label2.Font = new Font(FontStr, 10);
                label3.Font = new Font(FontStr, 10);
                buttonOk.Font = new Font(FontStr, 10);
            }
            else
            {
                 label2.Font = new Font(FontMSJ, 11);
                label3.Font = new Font(FontMSJ, 11);
                buttonOk.Font = new Font(FontMSJ, 11);
            }
            label2.AutoSize = true;
            label3.AutoSize = true;
            label4.AutoSize = true;
            label2.Text = promptText;
            label2.BackColor = Color.Transparent;
            label2.SetBounds(40, 55, 372, 13);
            int spaceHigh=25;
            label.AutoSize = true;
            // This overload leaves the name label empty; the other overload puts SPName here.
            label.Text = "" ;
            label.BackColor = Color.Transparent;
            label.SetBounds(120, spaceHigh, 372, 13);
            label.Font = Verfont;


            label4.Text = "2016-4-27";
            label4.BackColor = Color.Transparent;
            label4.SetBounds(180, spaceHigh, 372, 13);
            label4.Font = Verfont;
            // This label is added to the form but hidden, so it takes no visible space.
            label4.Visible = false;

            label3.Text = title + " :";
            label3.BackColor = Color.Transparent;
            label3.SetBounds(40, spaceHigh, 372, 13);


            buttonOk.Text = OKText;
            buttonOk.ForeColor = Color.Black;
            buttonOk.BackColor = Color.FromArgb(0, 255, 255, 255);
            buttonOk.Image = Resources.btn_ok_p;
            // With DialogResult set on the button, a click closes the modal dialog with OK, and
            // AcceptButton below makes Enter do the same. With no border and no control box these
            // are the visible ways to close it.
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.SetBounds(289, 100, 72, 30);
            buttonOk.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));

            form.ClientSize = new Size(398, 156);
            form.Controls.AddRange(new Control[] { label, label4,label2, label3,  buttonOk });
            // The width grows to fit the prompt: with AutoSize the prompt label's Right follows
            // its text, so a prompt ending at x = 500 gives a client width of 510, and one ending
            // before 388 keeps 398.
            form.ClientSize = new Size(Math.Max(398, label2.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Resources.win_popup_warning_1;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;
            form.KeyPreview = true;
            // KeyPreview sends key events to the form first, but form_KeyUp is empty, so key
            // releases change nothing.
            form.KeyUp += new KeyEventHandler(form_KeyUp);

            DialogResult dialogResult = form.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so it is disposed here once the
            // result has been taken.
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Same dialog as the overload above, with SPName shown in the label beside the title and
        /// ShowInTaskbar set false so the dialog gets no taskbar button.
        /// </summary>
        public static DialogResult UserAboutBox(string title, string promptText,string SPName, string OKText, int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            TextBox textBox = new TextBox();

            string FontStr = "Arial";
            string FontMSJ = "新細明體";

            Button buttonOk = new Button();
            FontFamily family = new FontFamily("Arial");
            Font Verfont = new Font(family, 10);

            if (Langindex != (int)LanguageMode.TChinese)
            {
                label2.Font = new Font(FontStr, 10);
                label3.Font = new Font(FontStr, 10);
                buttonOk.Font = new Font(FontStr, 10);
            }
            else
            {
                label2.Font = new Font(FontMSJ, 11);
                label3.Font = new Font(FontMSJ, 11);
                buttonOk.Font = new Font(FontMSJ, 11);
            }
            label2.AutoSize = true;
            label3.AutoSize = true;
            label4.AutoSize = true;
            label2.Text = promptText;
            label2.BackColor = Color.Transparent;
            label2.SetBounds(40, 55, 372, 13);
            int spaceHigh = 25;
            label.AutoSize = true;
            label.Text = SPName;
            label.BackColor = Color.Transparent;
            label.SetBounds(120, spaceHigh, 372, 13);
            label.Font = Verfont;


            label4.Text = "2016-4-27";
            label4.BackColor = Color.Transparent;
            label4.SetBounds(180, spaceHigh, 372, 13);
            label4.Font = Verfont;
            label4.Visible = false;

            label3.Text = title + " :";
            label3.BackColor = Color.Transparent;
            label3.SetBounds(40, spaceHigh, 372, 13);


            buttonOk.Text = OKText;
            buttonOk.ForeColor = Color.Black;
            buttonOk.BackColor = Color.FromArgb(0, 255, 255, 255);
            buttonOk.Image = Resources.btn_ok_p;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.SetBounds(289, 100, 72, 30);
            buttonOk.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));

            form.ClientSize = new Size(398, 156);
            form.Controls.AddRange(new Control[] { label, label4, label2, label3, buttonOk });
            form.ClientSize = new Size(Math.Max(398, label2.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Resources.win_popup_warning_1;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;
            form.KeyPreview = true;
            form.KeyUp += new KeyEventHandler(form_KeyUp);
            form.ShowInTaskbar = false;

            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }
        private static void form_KeyUp(object sender, KeyEventArgs e)
        {
        }

         #endregion

        /// <summary>
        /// Sends the new gain to the camera each time the control's value changes, using
        /// USBDevicePID instead of the HID handle and without checking VID_List. The decimal Value
        /// is cast to byte, which drops any fraction and throws OverflowException outside 0 to 255;
        /// the message reads the range as 0 to 15.
        /// </summary>
        private void numericGain4_ValueChanged(object sender, EventArgs e)
        {
            Worker workerObject = new Worker(USBDevicePID,(byte)numericGain4.Value);
            Thread workerThread = new Thread(workerObject.DoSetGain4Work);

            // Start the worker thread.
            workerThread.Start();
            //Get Data
            do
            {
                //wait thread to run
            } while (workerThread.IsAlive != true && !workerThread.Join(0));

            byte value;
            int timeoutcount = 0;
            value = 0;
            while (value != (byte)Command.Stop)
            {
                value = workerObject.RequestWait();
                Thread.Sleep(1);
                timeoutcount++;
                if (timeoutcount > CmdTimeout) //timeout
                {
                    workerObject.RequestStop();
                    break;
                }
            }
            // The shown value comes from RequestValue, read whether the loop ended on Stop or on
            // timeout.
            textBoxMSG.Text = "UVC Gain >> (0~15) :" + workerObject.RequestValue().ToString();
            // Request the worker thread to stop.
            workerThread.Abort();
        }

    }
}
