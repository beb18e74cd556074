/*
 * Handles rear-mounting selection, the diagnostic viewer dialog and the manual mask workflow for
 * the camera-based device. A mounting choice starts a HID worker thread, polls it until it reports
 * done or times out, and shows the mode values it returns. The mask and calibration entries
 * connect the UVC camera, post a message to another application found by its window title, and
 * then open either auto calibration or the installation dialog built by ManualMaskProcess. Left
 * clicks in that dialog's preview are checked against a screen region for the current point and
 * stored, scaled, into MaskBuffer. MaskOrCalibration, ManualMaskPointIndex, Doit and Passflag are
 * shared across these handlers and set the order in which they take effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using Microsoft.Win32;

using System.Drawing.Imaging;

using System.Diagnostics.Contracts;
using System.IO.Ports;
using System.Management;
using AForge;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging;
using System.Security.Cryptography;


namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Sets the ceiling mounting mode on the device by running Worker.DoSetCMOSModeWork on its
        /// own thread while the UI thread polls it. It then shows the two mode bytes the worker
        /// hands back, and the worker thread is stopped whether or not it finished.
        /// </summary>
        private void radioRearCeiling_CheckedChanged(object sender, EventArgs e)
        {

            // CheckedChanged is raised both when the button gains and when it loses its check;
            // only the button that becomes checked sends its mode.
            if (VID_List.Items.Count > 0 && radioRearCeiling.Checked)
            {
                // Selects the first entry in the device list before the HID enumeration below, so
                // that entry is the device the handle is opened for.
                VID_List.SelectedIndex = 0;

                // Opens the HID device for both read and write, which leaves the handle in
                // OpenHIDHandle for the Worker constructed next.
                ListForHidDevice(CompareDevice, DeviceType_List.Text,
                    Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);

                // The second argument is 1 here and 0 in the desktop handler; it is the only
                // difference between the two handlers.
                Worker worker = new Worker(OpenHIDHandle, 1, 0);
                // DoSetCMOSModeWork runs on a separate thread, and the UI thread talks to it only
                // through RequestWait, RequestStop and RequestSetValue.
                Thread mWorkerThread = new Thread(worker.DoSetCMOSModeWork);
                // The empty loop that follows spins until the thread is alive or has already
                // ended, so RequestWait is not polled before the worker has started.
                mWorkerThread.Start();
                while (!mWorkerThread.IsAlive && !mWorkerThread.Join(0)) ;

                /* Wait Worker */
                byte RetData = 0x00;
                // Counts polls of about one millisecond or more each, so the timeout below is
                // measured in polls rather than in exact milliseconds.
                int WaitCnt = 0;

                // The value 0xFF from RequestWait marks completion. Any other value keeps the loop
                // going until the poll count passes CmdTimeout.
                while (RetData != 0xFF)
                {
                    RetData = worker.RequestWait();
                    Thread.Sleep(1);
                    WaitCnt++;

                    // For example, with CmdTimeout at 100, the loop gives up on the 101st poll,
                    // asks the worker to stop, and still reads back values below.
                    if (WaitCnt > CmdTimeout)
                    {
                        /* Wait Timeout then Break ! */
                        worker.RequestStop();
                        break;
                    }
                }

                // Both bytes start at 0, so a worker that set nothing still leaves 0 in each to be
                // shown.
                byte FRMModel = 0x00;
                byte DCMode = 0x00;

                // Fills DCMode and FRMModel through ref parameters. This also runs after a
                // timeout, so the text shows whatever the worker holds at that moment.
                worker.RequestSetValue(ref DCMode, ref FRMModel);
                textBoxMSG.Text = "Set CMOS >> D/C :" + DCMode.ToString() + " ,F/R :" + FRMModel.ToString();

                // Ends the worker thread unconditionally, covering the case where the timeout
                // broke the loop before the worker finished.
                mWorkerThread.Abort();
            }

        }
        /// <summary>
        /// Same sequence as the ceiling handler, but the Worker gets 0 as its second argument. It
        /// runs only on the transition to checked, because CheckedChanged also fires on the button
        /// that loses its check.
        /// </summary>
        private void radioRearDesktop_CheckedChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0 && radioRearDesktop.Checked)
            {
                VID_List.SelectedIndex = 0;

                ListForHidDevice(CompareDevice, DeviceType_List.Text,
                Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                Worker worker = new Worker(OpenHIDHandle, 0, 0);
                Thread mWorkerThread = new Thread(worker.DoSetCMOSModeWork);
                mWorkerThread.Start();
                while (!mWorkerThread.IsAlive && !mWorkerThread.Join(0)) ;

                /* Wait Worker */
                byte RetData = 0x00;
                int WaitCnt = 0;

                while (RetData != 0xFF)
                {
                    RetData = worker.RequestWait();
                    Thread.Sleep(1);
                    WaitCnt++;

                    if (WaitCnt > CmdTimeout)
                    {
                        /* Wait Timeout then Break ! */
                        worker.RequestStop();
                        break;
                    }
                }

                byte FRMModel = 0x00;
                byte DCMode = 0x00;

                worker.RequestSetValue(ref DCMode, ref FRMModel);
                textBoxMSG.Text = "Set CMOS >> D/C :" + DCMode.ToString() + " ,F/R :" + FRMModel.ToString();

                mWorkerThread.Abort();
            }
        }
         
        /// <summary>
        /// Starts automatic calibration only if the UVC camera connects. With no camera, nothing
        /// changes, including MaskOrCalibration.
        /// </summary>
        private void autoToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (UVCConnect())
            {
                // The value 2 marks automatic calibration. picturePreviewBox_MouseUp records
                // points only when this value is 1, so preview clicks are ignored here.
                MaskOrCalibration = 2;

                // Looks for a window by its exact title and sends it message 0x8016. If the first
                // title is not found, the second title is tried, and if neither exists the message
                // is skipped.
                IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");

                if (hwnd != IntPtr.Zero)
                {
                    Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    hwnd = Win32Api.FindWindow(null, "LightPen Plus");

                    if (hwnd != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                    }
                } 

                // Runs after the other application has been messaged, so that application has
                // already received the notice when calibration begins.
                AutoCalibration();
            }
        }

        private void buttonSetTestMask_Click(object sender, EventArgs e)
        {
            ManualCalibrationReduceMaskSP15();
        }

        private void buttonGetCMOS_Click(object sender, EventArgs e)
        { 
            GetCMOSMode();
        }

        /// <summary>
        /// Shows the background value and then the driver lens mode in two separate message boxes,
        /// one after the other.
        /// </summary>
        private void button2_Click_3(object sender, EventArgs e)
        {
            MessageBox.Show("BG=" + GetBackGround().ToString());
            MessageBox.Show("Lens=" + GetDriverLensMode().ToString());
        }

        

        /// <summary>
        /// Does nothing unless the device is on. Index 0 selects pen mode 0, and every other index
        /// selects 1.
        /// </summary>
        private void comboBoxS2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (b_IsDeviceOn)
            {
                if (comboBoxS2.SelectedIndex == 0)
                {
                    this.PenMode = 0;
                }
                else
                {
                    this.PenMode = 1;
                }

                // PenMode is stored first so that the value sent here stays in the field for later
                // calls that pass this.PenMode.
                SwitchPenTouchMode(this.PenMode, false);
            }
        }
         
        private void button3_Click(object sender, EventArgs e)
        {
            ManualCalibrationReduceMaskSP15();
        }

        private void toolStripMenuItemViewer_Click(object sender, EventArgs e)
        {
           
        }

         

        /// <summary>
        /// While the video device is running, each tick copies the latest captured frame into the
        /// viewer's preview box. When the device is stopped, the preview keeps its last image.
        /// </summary>
        private void Viewtimer1_Tick(object sender, EventArgs e)
        {
            if (videoDevice != null && videoDevice.IsRunning == true)
            {
                // Keeps the shown frame in _UVCnoPointBmp as well as in the preview box. The field
                // therefore holds the same bitmap reference as NewFrameTest at that moment.
                _UVCnoPointBmp = NewFrameTest;

                troubleDialg.picturePreviewBox.Image = _UVCnoPointBmp;
                troubleDialg.picturePreviewBox.Update();

                // Set on every tick, which keeps the viewer above other windows for as long as
                // frames arrive.
                troubleDialg.TopMost = true;

            }
        }

        private void troubleDialg_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Sets up the viewer's text, fonts and layout when it loads. The panel is centered in the
        /// dialog, and four status pictures are placed in a row just below it.
        /// </summary>
        private void troubleDialg_Load(object sender, EventArgs e)
        {
            troubleDialg.buttonCancel.Text = CloseStr;

            // Language 6 gets size 9 and all others size 10. The Language 5 check comes after this
            // one, so it overrides that choice with the other font family.
            if (Language == 6)
            {
                troubleDialg.label1.Font = new System.Drawing.Font(defaultLangFont, 9);
            }
            else
            {
                troubleDialg.label1.Font = new System.Drawing.Font(defaultLangFont, 10);
            }

            if (Language == 5)
            {
                troubleDialg.label1.Font = new System.Drawing.Font(defaultKOLangFont, 10);
            }

            troubleDialg.label1.Text = VeiwerStr;

            // An alpha of 0 makes the back color fully transparent, and the flat style with a zero
            // border leaves only the background image visible.
            troubleDialg.buttonCancel.BackColor = System.Drawing.Color.FromArgb(0, 230, 230, 231);
            troubleDialg.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            troubleDialg.buttonCancel.FlatAppearance.BorderSize = 0;

            troubleDialg.ExposuretrackBar.Value = 4;

            // Centers the panel using integer division. For a 600 by 400 dialog with a 300 by 200
            // panel, the panel lands at (150, 100).
            troubleDialg.panel1.Location = new System.Drawing.Point((troubleDialg.Width) / 2 - troubleDialg.panel1.Width / 2, (troubleDialg.Height) / 2 - troubleDialg.panel1.Height / 2);
            // The four pictures sit 10 pixels below the panel, offset by 1/10, 3/10, 5/10 and 7/10
            // of its width. For a panel at X 100 and 505 wide, 505/10 truncates to 50, giving X
            // values 150, 250, 350 and 450.
            troubleDialg.pictureBoxOK.Location = new System.Drawing.Point((troubleDialg.panel1.Location.X + (troubleDialg.panel1.Width) / 10), troubleDialg.panel1.Location.Y + troubleDialg.panel1.Height + 10);
            troubleDialg.pictureBoxNG.Location = new System.Drawing.Point((troubleDialg.panel1.Location.X + (troubleDialg.panel1.Width) / 10 * 3), troubleDialg.panel1.Location.Y + troubleDialg.panel1.Height + 10);
            troubleDialg.pictureBoxNG2.Location = new System.Drawing.Point((troubleDialg.panel1.Location.X + (troubleDialg.panel1.Width) / 10 * 5), troubleDialg.panel1.Location.Y + troubleDialg.panel1.Height + 10);
            troubleDialg.pictureBoxNG3.Location = new System.Drawing.Point((troubleDialg.panel1.Location.X + (troubleDialg.panel1.Width) / 10 * 7), troubleDialg.panel1.Location.Y + troubleDialg.panel1.Height + 10);


        }

        /// <summary>
        /// The key code is cast to byte and compared with 27, the Escape key code, which closes the
        /// viewer the same way as the cancel button.
        /// </summary>
        private void troubleDialg_KeyUp(object sender, KeyEventArgs e)
        {
            if ((byte)e.KeyCode == 27)//ESC
            {
                // Passes null for sender and args because buttonCancel_Click reads neither.
                buttonCancel_Click(null, null);
            }
        }

        /// <summary>
        /// Closes the viewer. It sends message 0x8017 to the same window titles that got 0x8016 on
        /// entry, sets mask photo mode 4, disconnects the camera, waits, leaves image photo mode,
        /// closes the dialog and re-enables the main form's functions.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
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

            MaskPhotoMode(4);
            disconnectButton_Click(null, null);
            // Blocks the UI thread for CmdTimeout times 5 milliseconds between disconnecting and
            // leaving image photo mode.
            System.Threading.Thread.Sleep(CmdTimeout * 5);

            ImagePhotoMode(false);
            troubleDialg.Close();
            EnableFunction(true);
        }

        /// <summary>
        /// Swaps between the pressed and released background images to show the button state.
        /// </summary>
        private void buttonCancel_MouseUp(object sender, MouseEventArgs e)
        {
            troubleDialg.buttonCancel.BackgroundImage = global::HIDSP15.Properties.Resources.close_off2;
        }

        private void buttonCancel_MouseDown(object sender, MouseEventArgs e)
        {
            troubleDialg.buttonCancel.BackgroundImage = global::HIDSP15.Properties.Resources.close_on2;
        }

      

        /// <summary>
        /// Brings the window titled ModelName to the front if it exists. The click then either ends
        /// a MaskOrCalibration 4 session or starts manual masking.
        /// </summary>
        private void pictureBoxS5_Click(object sender, EventArgs e)
        {
            IntPtr modelHandle = Win32Api.FindWindow(null, ModelName);
            if (modelHandle != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(modelHandle);
            }

            // The value 4 means the multilanguage dialog session is active. This click closes it,
            // resets MaskOrCalibration to 0 and clears Doit.
            if (MaskOrCalibration == 4)
            {
                MaskOrCalibration = 0;
                multilangDialog.Close();
                if (b_IsDeviceOn)
                {
                    EnableFunction(true);
                }

                Doit = false;
            }
            else
            {
                // Doit is set true as soon as a masking sequence starts, so later clicks do
                // nothing here until it is cleared again.
                if (b_IsDeviceOn && (Doit == false))
                {
                    // FPGAVersion 4 uses StartKiller3 with 500, a 300 ms pause, and messages the
                    // two-title pair. Other versions use StartKiller2, a 500 ms pause, and a
                    // single window title.
                    if (FPGAVersion == 4)
                    {
                        Doit = true;
                        StartKiller3(500);
                        UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language, EDIGeneric);

                        // Enters image photo mode before connecting. The short sleep that follows
                        // runs before UVCConnect is attempted.
                        ImagePhotoMode(true);
                        Thread.Sleep(300);
                        // UVCConnect is evaluated first. The camera is therefore opened even when
                        // MaskOrCalibration is not 0, and in that case control goes to the else
                        // branch, which disconnects and connects again.
                        if (UVCConnect() && MaskOrCalibration == 0)
                        {
                            MaskOrCalibration = 1;

                            IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");

                            if (hwnd != IntPtr.Zero)
                            {
                                Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                            }
                            else
                            {
                                hwnd = Win32Api.FindWindow(null, "LightPen Plus");

                                if (hwnd != IntPtr.Zero)
                                {
                                    Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                                }
                            }  
                        // Waits one second after messaging the other application, then disables
                        // the main form's functions before the mask dialog opens.
                        Thread.Sleep(1000);
                            EnableFunction(false);
                        // Only SPType 12 turns the shutter checkbox on before masking starts.
                        if (SPType == 12)
                        {
                            checkBoxShutter.Checked = true;
                        }
                            // Must come last, because it opens installationDialg, whose preview
                            // clicks depend on MaskOrCalibration already being 1.
                            ManualMaskProcess();
                        }
                        else
                        {
                            // Second attempt: disconnect, wait CmdTimeout times 5 ms, and try
                            // UVCConnect once more. This attempt does not require
                            // MaskOrCalibration to be 0.
                            disconnectButton_Click(null, null);
                            Thread.Sleep(CmdTimeout * 5);

                            if (UVCConnect())
                            {
                                MaskOrCalibration = 1;
                                IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");

                                if (hwnd != IntPtr.Zero)
                                {
                                    Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                                }
                                else
                                {
                                    hwnd = Win32Api.FindWindow(null, "LightPen Plus");

                                    if (hwnd != IntPtr.Zero)
                                    {
                                        Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                                    }
                                }  
                                // Unlike the first-attempt path of this FPGA branch, the retry
                                // also unchecks the driver checkbox before masking.
                                checkBoxDriver.Checked = false;
                                EnableFunction(false);
                            if (SPType == 12)
                            {
                                checkBoxShutter.Checked = true;
                            }

                            ManualMaskProcess();
                            }
                            else
                            {
                                // When the retry also fails, the code disconnects, leaves photo
                                // mode, and restores the pen or touch mode held in PenMode before
                                // it shows the failure box. Doit stays true on this path.
                                disconnectButton_Click(null, null);
                                Thread.Sleep(500);

                                ImagePhotoMode(false);

                                Thread.Sleep(500);

                                SwitchPenTouchMode(PenMode, false);

                                UserResetBoxFail("Info.", Msg_UVCERROR, OKStr, CancelStr, false, Language);
                            }
                        }
                    }
                    else
                    {
                        Doit = true;
                        // Unlike StartKiller3 above, this call takes no delay argument.
                        StartKiller2();

                        UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, true, Language, EDIGeneric);

                        ImagePhotoMode(true);
                        Thread.Sleep(500);
                        if (UVCConnect() && MaskOrCalibration == 0)
                        {
                            MaskOrCalibration = 1;

                            // Only one window title is tried on this branch. If it is absent, no
                            // message is sent.
                            IntPtr hwnd = Win32Api.FindWindow(null, "Touch Painter");
                            if (hwnd != IntPtr.Zero)
                            {
                                Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                            }
                            Thread.Sleep(500);

                            // On this branch both the first and the retry paths uncheck the driver
                            // checkbox before masking.
                            checkBoxDriver.Checked = false;
                            EnableFunction(false);
                        if (SPType == 12)
                        {
                            checkBoxShutter.Checked = true;
                        }
                            ManualMaskProcess();
                        }
                        else
                        {
                            disconnectButton_Click(null, null);
                            Thread.Sleep(CmdTimeout * 5);

                            if (UVCConnect())
                            {
                                MaskOrCalibration = 1;

    
                                IntPtr hwnd = Win32Api.FindWindow(null, "Touch Painter");
                                if (hwnd != IntPtr.Zero)
                                {
                                    Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                                }

                                checkBoxDriver.Checked = false;
                                EnableFunction(false);
                        if (SPType == 12)
                        {
                            checkBoxShutter.Checked = true;
                        }

                                ManualMaskProcess();
                            }
                            else
                            {
                                // This failure path leaves photo mode before disconnecting, which
                                // is the reverse of the FPGAVersion 4 branch, and it does not
                                // restore the pen or touch mode.
                                ImagePhotoMode(false);

                                disconnectButton_Click(null, null);
                                UserResetBoxFail("Info.", Msg_UVCERROR, OKStr, CancelStr, false, Language);
                            }
                        }
                    }
                }
            }
        }

        
        private void button4_Click(object sender, EventArgs e)
        {

        }

        private void ThresholdtrackBar_ValueChanged(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// Connects the camera, sets MaskOrCalibration to 1 so preview clicks are recorded, loads
        /// the mask with GetMask, messages the other application, and opens the manual mask dialog.
        /// If the connection fails, none of this happens.
        /// </summary>
        private void comboBoxS5_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (UVCConnect())
            {
                MaskOrCalibration = 1;
                GetMask();

                IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");

                if (hwnd != IntPtr.Zero)
                {
                    Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    hwnd = Win32Api.FindWindow(null, "LightPen Plus");

                    if (hwnd != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(hwnd, 0x8016, IntPtr.Zero, IntPtr.Zero);
                    }
                } 

                ManualMaskProcess();
            }
        }

        /// <summary>
        /// Builds a fresh installation dialog on each call and shows it modeless above the main
        /// form. Its preview mouse handlers, P1 to P8 buttons, timer and exposure bar drive the
        /// point editing.
        /// </summary>
        private void ManualMaskProcess()
        {

            // A new AutoMsgForm is created with its Start button and Load handlers attached. This
            // method displays only installationDialg.
            autoMsgDialg = new AutoMsgForm();
            autoMsgDialg.buttonStart.Click += new EventHandler(buttonStart_Click);
            autoMsgDialg.buttonStart.MouseDown += new MouseEventHandler(buttonStart_MouseDown);
            autoMsgDialg.buttonStart.MouseUp += new MouseEventHandler(buttonStart_MouseUp);
            autoMsgDialg.Load += new EventHandler(autoMsgDialg_Load);

            Thread.Sleep(200);

            // Each call replaces installationDialg with a new instance, so every handler below is
            // attached once per instance.
            installationDialg = new TInstallForm();
            installationDialg.buttonICancel.Click += new EventHandler(buttonICancel_Click);
            installationDialg.buttonICancel.MouseDown += new MouseEventHandler(buttonICancel_MouseDown);
            installationDialg.buttonICancel.MouseUp += new MouseEventHandler(buttonICancel_MouseUp);

            installationDialg.pictureBoxlight.Click += new EventHandler(installpictureBoxlight_Click);
            installationDialg.pictureBoxdark.Click += new EventHandler(installpictureBoxdark_Click);
            // The timer drives ViewMasktimer1_Tick, which refreshes the preview while the dialog
            // is open. It is started just before Show.
            installationDialg.timer1.Tick += new EventHandler(ViewMasktimer1_Tick);
            installationDialg.Load += new EventHandler(installationDialg_Load);

            // The form and preview Paint handlers draw over the image, and Refresh at the end of
            // picturePreviewBox_MouseUp triggers them after a point changes.
            installationDialg.Paint += installationDialg_Paint;
            installationDialg.picturePreviewBox.Paint += picturePreviewBox_Paint;
            // A click sets MaskOrCalibration to 1, and MouseUp records a point only while that
            // value is 1.
            installationDialg.picturePreviewBox.Click += new EventHandler(picturePreviewBox_Click);
            installationDialg.picturePreviewBox.MouseDown += new MouseEventHandler(picturePreviewBox_MouseDown);
            installationDialg.picturePreviewBox.MouseMove += new MouseEventHandler(picturePreviewBox_MouseMove);
            installationDialg.picturePreviewBox.MouseUp += new MouseEventHandler(picturePreviewBox_MouseUp);

            // Buttons P1 to P8 correspond to the eight mask points. The point being edited is the
            // one at ManualMaskPointIndex, which MouseUp uses.
            installationDialg.buttonP1.Click += new EventHandler(buttonP1_Click);
            installationDialg.buttonP2.Click += new EventHandler(buttonP2_Click);
            installationDialg.buttonP3.Click += new EventHandler(buttonP3_Click);
            installationDialg.buttonP4.Click += new EventHandler(buttonP4_Click);
            installationDialg.buttonP5.Click += new EventHandler(buttonP5_Click);
            installationDialg.buttonP6.Click += new EventHandler(buttonP6_Click);
            installationDialg.buttonP7.Click += new EventHandler(buttonP7_Click);
            installationDialg.buttonP8.Click += new EventHandler(buttonP8_Click);

            installationDialg.ExposuretrackBar.ValueChanged += new EventHandler(ExposuretrackBar_ValueChanged);
            // KeyPreview lets the form's KeyUp handler see keys even when a child control has
            // focus.
            installationDialg.KeyPreview = true;
            installationDialg.KeyUp += new KeyEventHandler(installationDialg_KeyUp); 

            // Runs when the dialog closes, whether it was closed from its cancel button or in
            // another way.
            installationDialg.FormClosed += new FormClosedEventHandler(installationDialg_FormClosed);

            // Language 5 uses the other font family at size 11. All other languages use the
            // default font at size 10.
            if (Language != 5)
            {
                installationDialg.label1.Font = new System.Drawing.Font(defaultLangFont, 10);
                installationDialg.label2.Font = new System.Drawing.Font(defaultLangFont, 10);
                installationDialg.buttonICancel.Font = new System.Drawing.Font(defaultLangFont, 10);
            }
            else
            {
                installationDialg.label1.Font = new System.Drawing.Font(defaultKOLangFont, 11);
                installationDialg.label2.Font = new System.Drawing.Font(defaultKOLangFont, 11);
                installationDialg.buttonICancel.Font = new System.Drawing.Font(defaultKOLangFont, 11);
            } 

            installationDialg.timer1.Start();
            // Show with this as owner keeps the dialog tied to the main form. The call returns at
            // once, so this method ends while the dialog is still open.
            installationDialg.Show(this);
            // Set after Show so the dialog stays above other windows, including the owner.
            installationDialg.TopMost = true;
        }

        /// <summary>
        /// Only arms recording. The point itself is taken in picturePreviewBox_MouseUp.
        /// </summary>
        private void picturePreviewBox_Click(object sender, EventArgs e)
        {
            
            MaskOrCalibration = 1;

        }

        /// <summary>
        /// Stores the clicked point into MaskBuffer at slot ManualMaskPointIndex minus 1. Unless
        /// KitModle is true, the click must fall in the region allowed for that point, or the slot
        /// is reset to MaskBufferTemp. The point is then scaled from preview pixels to device
        /// units.
        /// </summary>
        private void picturePreviewBox_MouseUp(object sender, MouseEventArgs e)
        {
          
            // Y is always divided by 0.75. X is divided by 0.5 only when SPType is not 15.
            float YRatio = 0.75f;
            float XRatio = 0.5f;
            // Accepts only a left-button release inside the preview bounds, edges included, and
            // only while MaskOrCalibration is 1.
            if (((e.Button == MouseButtons.Left) &&
                ((e.X >= 0) && (e.Y >= 0) && (e.X <= installationDialg.picturePreviewBox.Width) && (e.Y <= installationDialg.picturePreviewBox.Height)))
                && (MaskOrCalibration == 1))
            {


                float ZoomRatio = 0;
                // A primary screen 800 wide or less, or 600 high or less, uses ZoomRatio 0.7. Any
                // larger screen uses 1.
                Rectangle resolution = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                if (resolution.Width <= 800 || System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height <= 600)
                {
                    ZoomRatio = 0.7f;

                }
                else
                {
                    ZoomRatio = 1;

                }

                // When KitModle is false, each point index has a required region. An index with no
                // case below leaves Passflag unchanged.
                if (!KitModle)
                {
                    // CMOSProjectorMode 0 and every other value use different region tables. The
                    // SPType 15 tables have eight points, while the others have four, one per
                    // quadrant.
                    if (CMOSProjectorMode == 0)
                    {

                        if (SPType == 15)
                        {
                            // Limits are from integer halves and quarters of the box size. Edges
                            // count as out of region whenever the test uses greater-or-equal or
                            // less-or-equal.
                            if ((ManualMaskPointIndex == 1))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 2))
                            {
                                // Point 2 must lie in the top half and between the quarter marks
                                // across. In a 400 by 300 box that means X from 101 to 299 and Y
                                // below 150.
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 4)) || (e.X >= (installationDialg.picturePreviewBox.Width * 3 / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 3))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 4))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 5))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 6))
                            {
                                // Point 6 must lie in the center block between the quarter marks
                                // on both axes.
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 4)) || (e.X >= (installationDialg.picturePreviewBox.Width * 3 / 4)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 7))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 8))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                        }else{
                    // With SPType other than 15, points 1 to 4 go in the top-left, top-right,
                    // bottom-right and bottom-left quadrants, in that order.
                    if ((ManualMaskPointIndex == 1))
                    {
                        if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }

                    }
                    else if ((ManualMaskPointIndex == 2))
                    {
                        if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                    else if ((ManualMaskPointIndex == 3))
                    {
                        if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                    else if ((ManualMaskPointIndex == 4))
                    {
                        if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                        }

                    }
                    else
                    {
                        // In this mode the SPType 15 regions differ from the mode 0 table. Points
                        // 1 to 3 sit in the middle vertical band, points 5 to 7 in the bottom
                        // half, and points 4 and 8 in the right and left halves.
                        if (SPType == 15)
                        {
                            if ((ManualMaskPointIndex == 1))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 2))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 4)) || (e.X >= (installationDialg.picturePreviewBox.Width * 3 / 4)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 3))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 4)) || (e.Y >= (installationDialg.picturePreviewBox.Height * 3 / 4)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 4))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 5))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                            else if ((ManualMaskPointIndex == 6))
                            {
                                if ((e.X <= (installationDialg.picturePreviewBox.Width / 4)) || (e.X >= (installationDialg.picturePreviewBox.Width * 3 / 4)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 7))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }

                            }
                            else if ((ManualMaskPointIndex == 8))
                            {
                                if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)))
                                {
                                    Passflag = false;
                                }
                                else
                                {
                                    Passflag = true;
                                }
                            }
                        }else{
                    // This table is identical to the non-15 table for CMOSProjectorMode 0.
                    if ((ManualMaskPointIndex == 1))
                    {
                        if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }

                    }
                    else if ((ManualMaskPointIndex == 2))
                    {
                        if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y >= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                    else if ((ManualMaskPointIndex == 3))
                    {
                        if ((e.X <= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                    else if ((ManualMaskPointIndex == 4))
                    {
                        if ((e.X >= (installationDialg.picturePreviewBox.Width / 2)) || (e.Y <= (installationDialg.picturePreviewBox.Height / 2)))
                        {
                            Passflag = false;
                        }
                        else
                        {
                            Passflag = true;
                        }
                    }
                        }
                    }
                }

                // ManualMaskPointIndex is used one-based, so its value minus 1 selects the
                // MaskBuffer slot.
                if (!KitModle)
                {
                    if (SPType == 15)
                    {
                        if (Passflag == true)
                        {
                            // e.X times 16 is computed in integers, then divided by ZoomRatio and
                            // truncated. For example, X 100 with zoom 1 gives 1600, and with zoom
                            // 0.7 gives 2285.
                            this.MaskBuffer[ManualMaskPointIndex - 1].X = (int)(e.X * 16 / ZoomRatio);
                            // Y is divided by 0.75 before scaling. For example, Y 75 with zoom 1
                            // gives 75 / 0.75 * 16 = 1600.
                            this.MaskBuffer[ManualMaskPointIndex - 1].Y = (int)(((double)e.Y / YRatio) * 16.0 / ZoomRatio);
                                

                        }
                        else
                        {
                            // A click outside the region puts MaskBufferTemp back into the slot in
                            // place of the clicked position.
                            MaskBuffer[ManualMaskPointIndex - 1] = this.MaskBufferTemp;
                        }
                    }
                    else
                    {
                    if (Passflag == true)
                    {
                        // Dividing by XRatio 0.5 doubles X. For example, X 100 with zoom 1 gives
                        // 100 / 0.5 * 16 = 3200.
                        this.MaskBuffer[ManualMaskPointIndex - 1].X = (int)(e.X / XRatio * 16 / ZoomRatio);
                        this.MaskBuffer[ManualMaskPointIndex - 1].Y = (int)(((double)e.Y / YRatio) * 16.0 / ZoomRatio);


                    }
                    else
                    {
                        MaskBuffer[ManualMaskPointIndex - 1] = this.MaskBufferTemp;
                    }
                    }

                    // Reset to true after every handled click, so a later index without a region
                    // case is accepted.
                    Passflag = true;
                }
                else
                {
                    // KitModle skips the region checks, so any in-bounds click is stored using the
                    // same scaling as the other path.
                    Passflag = true;

                    if (SPType == 15)
                    {
                        this.MaskBuffer[ManualMaskPointIndex - 1].X = (int)(e.X * 16 / ZoomRatio);
                        this.MaskBuffer[ManualMaskPointIndex - 1].Y = (int)(((double)e.Y / YRatio) * 16.0 / ZoomRatio);
                    }
                    else
                    {
                    this.MaskBuffer[ManualMaskPointIndex - 1].X = (int)(e.X / XRatio * 16 / ZoomRatio);
                    this.MaskBuffer[ManualMaskPointIndex - 1].Y = (int)(((double)e.Y / YRatio) * 16.0 / ZoomRatio);
                    }

                }

                // Repaints the preview so the Paint handlers show the updated MaskBuffer.
                installationDialg.picturePreviewBox.Refresh();
            }
       }
     
       
    }
}
